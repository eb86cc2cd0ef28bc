/*
 * Warning added by TestDay when a day's summed rest is under 660 minutes. It keeps that sum for
 * its text and severity, and TestKalendWeek counts these messages per week.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_DobaOdpocinkuPod11Hodin : n_589_MHD_message
    {
        double minutOdpocinku;

        public double MinutOdpocinku { get => minutOdpocinku; set => minutOdpocinku = value; }

        public n_589_MHD_msg_DobaOdpocinkuPod11Hodin()
        {
        }

        public n_589_MHD_msg_DobaOdpocinkuPod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
        }

        /// <summary>
        /// Replaces the family's default Zakon with norma589.
        /// </summary>
        public override string Zakon => (string)n_589_MHD_LNG.norma589;
        public override string Text => AetrUtils.PrepareParams((string)n_589_MHD_LNG.n_589_MHD_msg_DobaOdpocinkuPod11Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
        /// <summary>
        /// Above 600 minutes it is Mirne, above 510 it is Zavazne, and anything else is
        /// VelmiZavazne. For example, 550 gives Zavazne and exactly 510 gives VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutOdpocinku > 600) return AetrMessage.AetrMessageZavaznost.Mirne; if (MinutOdpocinku > 510) return AetrMessage.AetrMessageZavaznost.Zavazne; return AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Warning;
        public override string Clanek => a.cz.뉮늪();
        public override string Odstavec => a.cz.늩다();
    }
}
