/*
 * Reports an HUN-norm missing work break for a shift, grading severity by the shift length in
 * minutes. The length comes from the three-argument constructor or the MinutDelkySmeny setter.
 * AetrUtils.MinToHHMMStr formats it as hours and minutes into the message text, and it is read
 * again on each Zavaznost access.
 */
using System;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin : n_PD_HUN_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.PrestavkyVPraci; 


        double minDelkySmeny = 0;

        /// <summary>
        /// Severity is computed from this value on every read, so changing it after construction
        /// also changes Zavaznost.
        /// </summary>
        public double MinutDelkySmeny { get => minDelkySmeny; set => minDelkySmeny = value; }

        public n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin() : base()
        {

        }

        public n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny) : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            this.MinutDelkySmeny = MinutDelkySmeny;
        }


        /// <summary>
        /// Text zpravy o chybe
        /// </summary>
        public override string Text => AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin, AetrUtils.MinToHHMMStr(this.MinutDelkySmeny) );


        /// <summary>
        /// Zavaznost informacni zpravy
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Example: 400 minutes is not below 390 but is below 420, so Zavazne; 420 or more
                // gives VelmiZavazne.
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
