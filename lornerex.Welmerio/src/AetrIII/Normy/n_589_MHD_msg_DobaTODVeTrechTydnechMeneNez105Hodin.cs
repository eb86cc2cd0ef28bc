/*
 * Error added by TestKalendWeek when weekly rests over three calendar weeks sum to less than 6300
 * minutes. The stored sum feeds the text and severity.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin : n_589_MHD_message
    {
        double minutOdpocinku;

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.DobaOdpocinkuTriTydenni; } }
        public double MinutOdpocinku { get => minutOdpocinku; set => minutOdpocinku = value; }

        public n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin()
        {
        }

        public n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Zakon => (string)n_589_MHD_LNG.norma589;
        public override string Text => AetrUtils.PrepareParams((string)n_589_MHD_LNG.n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
        /// <summary>
        /// Above 6000 minutes it is Mirne, above 5400 it is Zavazne, and anything else is
        /// VelmiZavazne. For example, 5800 gives Zavazne and 5400 gives VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutOdpocinku > 6000) return AetrMessage.AetrMessageZavaznost.Mirne; if (MinutOdpocinku > 5400) return AetrMessage.AetrMessageZavaznost.Zavazne; return AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;
        public override string Clanek => a.cz.뉮늳();
        public override string Odstavec => a.cz.늍();
    }
}
