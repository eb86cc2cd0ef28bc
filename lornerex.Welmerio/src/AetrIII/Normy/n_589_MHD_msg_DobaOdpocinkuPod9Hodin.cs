/*
 * Error message with class DobaOdpocinkuDenni that stores a rest sum in minutes. Unlike its
 * siblings, it also fills Pismeno besides Clanek and Odstavec.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_DobaOdpocinkuPod9Hodin : n_589_MHD_message
    {
        double minutOdpocinku;

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni; } }
        public double MinutOdpocinku { get => minutOdpocinku; set => minutOdpocinku = value; }

        public n_589_MHD_msg_DobaOdpocinkuPod9Hodin()
        {
        }

        public n_589_MHD_msg_DobaOdpocinkuPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Zakon => (string)n_589_MHD_LNG.norma589;
        public override string Text => AetrUtils.PrepareParams((string)n_589_MHD_LNG.n_589_MHD_msg_DobaOdpocinkuPod9Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
        /// <summary>
        /// Reports 540 as the break requirement for planning, whatever minutes are stored.
        /// </summary>
        public override double PlanPozadavekPrestavky => 540;
        /// <summary>
        /// Above 480 minutes it is Mirne, above 420 it is Zavazne, and anything else is
        /// VelmiZavazne. For example, exactly 480 gives Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutOdpocinku > 480) return AetrMessage.AetrMessageZavaznost.Mirne; if (MinutOdpocinku > 420) return AetrMessage.AetrMessageZavaznost.Zavazne; return AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;
        public override string Clanek => a.cz.뉮늪();
        public override string Odstavec => a.cz.늩늞();
        public override string Pismeno => a.cz.늌뉮();
    }
}
