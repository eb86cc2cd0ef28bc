/*
 * Error created by BezpecnostniPrestavky589.VyhlasPoruseni from the break-check state. It keeps
 * the work and break minutes and turns them into planning corrections and a severity.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_NedodrzeniPrestavkyVRizeni : n_589_MHD_message
    {
        double minutRizeni;
        double prestavka;

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.BezpecnostniPrestavky; } }
        public double MinutRizeni { get => minutRizeni; set => minutRizeni = value; }
        public double Prestavka { get => prestavka; set => prestavka = value; }

        public n_589_MHD_msg_NedodrzeniPrestavkyVRizeni()
        {
        }

        public n_589_MHD_msg_NedodrzeniPrestavkyVRizeni(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            this.Prestavka = Prestavka;
        }

        public override string Zakon => (string)n_589_MHD_LNG.norma589;
        /// <summary>
        /// When work exceeds 240 minutes, the correction is the negative excess, so 260 gives -20.
        /// At 240 or less, the base value applies.
        /// </summary>
        public override double PlanKorekceRizeni { get { if (minutRizeni > 240) return 240 - minutRizeni; return base.PlanKorekceRizeni; } }
        /// <summary>
        /// Requests the break minutes still missing up to 30. For example, 0 gives 30 and 12 gives
        /// 18.
        /// </summary>
        public override double PlanPozadavekPrestavky { get { if (prestavka == 0) return 30; return 30 - Prestavka; } }
        public override string Text => AetrUtils.PrepareParams((string)n_589_MHD_LNG.n_589_MHD_msg_NedodrzeniPrestavkyVRizeni, AetrUtils.MinToHHMMStr(MinutRizeni));
        /// <summary>
        /// Severity depends only on the work minutes. Below 270 it is Mirne, below 300 it is
        /// Zavazne, and anything else is VelmiZavazne. For example, 285 gives Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutRizeni < 270) return AetrMessage.AetrMessageZavaznost.Mirne; if (MinutRizeni < 300) return AetrMessage.AetrMessageZavaznost.Zavazne; return AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;
        public override string Clanek => a.cz.뉮뉸();
        public override string Odstavec => a.cz.늍();
    }
}
