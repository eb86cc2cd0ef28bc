/*
 * Reports an HUN-norm missing work break for a shift, with the same thresholds, article and
 * paragraph as n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin; only the localized text entry
 * differs. The shift length in minutes is set by constructor or property. It is formatted into the
 * text with AetrUtils.MinToHHMMStr and graded into severity on each read.
 */
using System;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin : n_PD_HUN_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.PrestavkyVPraci;

        /// <summary>
        /// Left at 0 by the parameterless constructor, which makes Zavaznost Mirne until the
        /// property is set.
        /// </summary>
        double minDelkySmeny = 0;

        public double MinutDelkySmeny { get => minDelkySmeny; set => minDelkySmeny = value; }

        public n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin() : base()
        {

        }

        public n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny) : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            this.MinutDelkySmeny = MinutDelkySmeny;
        }


        /// <summary>
        /// Text zpravy o chybe
        /// </summary>
        public override string Text => AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin, AetrUtils.MinToHHMMStr(this.MinutDelkySmeny) );


        /// <summary>
        /// Zavaznost informacni zpravy
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Bands are half-open: 389.9 minutes is Mirne, exactly 390 is Zavazne, and exactly
                // 420 is VelmiZavazne.
                if (MinutDelkySmeny < 390) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutDelkySmeny < 420) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;

            }
        }

        /// <summary>
        /// Typ zpravy
        /// </summary>
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;


        public override string Clanek => Sluzba.Norma.n_PD_HUN_text.sup.NEPSK_P_2;
        public override string Odstavec => Sluzba.Norma.n_PD_HUN_text.pod.NEPSK;
    }
}
