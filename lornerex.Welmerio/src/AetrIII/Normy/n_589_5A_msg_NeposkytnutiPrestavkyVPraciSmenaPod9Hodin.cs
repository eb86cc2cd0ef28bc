/*
 * Message of the 5A rule family, with class PrestavkyVPraci and type Error, that stores a shift
 * length in minutes and derives its text and severity from that value.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;


namespace lornerex.Welmerio.AetrIII.Normy
{

    public class n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin : n_589_5A_message
    {
        double minutDelkySmeny;

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.PrestavkyVPraci; } }
        public double MinutDelkySmeny { get => minutDelkySmeny; set => minutDelkySmeny = value; }

        /// <summary>
        /// Leaves CAS_OD, CAS_DO and MinutDelkySmeny at their defaults; they can be set later
        /// through the properties.
        /// </summary>
        public n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin()
        {
        }

        public n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        /// <summary>
        /// MinToHHMMStr formats the stored minutes as hours and minutes, and PrepareParams puts
        /// that text into the template.
        /// </summary>
        public override string Text => AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny));
        /// <summary>
        /// Severity grows with the shift length: below 390 it is Mirne, from 390 to below 420 it is
        /// Zavazne, and 420 or more is VelmiZavazne. For example, 400 minutes gives Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost { get { if (MinutDelkySmeny < 390) return AetrMessage.AetrMessageZavaznost.Mirne; if (MinutDelkySmeny < 420) return AetrMessage.AetrMessageZavaznost.Zavazne; return AetrMessage.AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;
        public override string Clanek => a.cz.뉮늿();
        public override string Odstavec => a.cz.늩다();

        public override string Zakon => n_589_5A_LNG.normaZakonikPrace;
    }
}
