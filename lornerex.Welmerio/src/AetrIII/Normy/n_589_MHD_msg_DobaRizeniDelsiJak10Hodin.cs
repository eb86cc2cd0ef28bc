/*
 * Error added by TestDay when the minutes summed before the daily rest exceed 600. It stores that
 * sum and cites norma478 instead of norma589.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_DobaRizeniDelsiJak10Hodin : n_589_MHD_message
    {
        double minutRizeni;

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.DobaRizeniDenni; } }
        public double MinutRizeni { get => minutRizeni; set => minutRizeni = value; }

        public n_589_MHD_msg_DobaRizeniDelsiJak10Hodin()
        {
        }

        public n_589_MHD_msg_DobaRizeniDelsiJak10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
        }

        /// <summary>
        /// The planning correction is the negative excess over 600. For example, 650 minutes gives
        /// -50.
        /// </summary>
        public override double PlanKorekceRizeni => 600 - minutRizeni;
        public override string Text => AetrUtils.PrepareParams((string)n_589_MHD_LNG.n_589_MHD_msg_DobaRizeniDelsiJak10Hodin, AetrUtils.MinToHHMMStr(MinutRizeni));
        /// <summary>
        /// Below 660 minutes it is Mirne, below 720 it is Zavazne, and anything else is
        /// VelmiZavazne. For example, 650 gives Mirne and 700 gives Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutRizeni < 660) return AetrMessage.AetrMessageZavaznost.Mirne; if (MinutRizeni < 720) return AetrMessage.AetrMessageZavaznost.Zavazne; return AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;
        public override string Zakon => (string)n_589_MHD_LNG.norma478;
        public override string Clanek => a.cz.뉮늕();
        public override string Odstavec => a.cz.닒늃();
    }
}
