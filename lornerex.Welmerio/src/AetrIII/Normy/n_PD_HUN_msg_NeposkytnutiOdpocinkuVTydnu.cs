/*
 * Reports an HUN-norm weekly rest violation as an error of the DobaOdpocinkuTydenni class, citing
 * fixed article and paragraph entries. Severity is Mirne unless the four-argument constructor
 * supplies another. That constructor also records the period and one detail message. The text
 * takes no parameters.
 */
using System;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_PD_HUN_msg_NeposkytnutiOdpocinkuVTydnu : n_PD_HUN_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni;

        /// <summary>
        /// Backing value for Zavaznost; a message built with the parameterless constructor keeps
        /// this Mirne default.
        /// </summary>
        AetrMessage.AetrMessageZavaznost zavaznost = AetrMessage.AetrMessageZavaznost.Mirne;

        public n_PD_HUN_msg_NeposkytnutiOdpocinkuVTydnu() : base()
        {

        }

        public n_PD_HUN_msg_NeposkytnutiOdpocinkuVTydnu(DateTime CAS_OD, DateTime CAS_DO, AetrMessage.AetrMessageZavaznost zavaznost,AetrMessage detailMessage ) : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            this.zavaznost = zavaznost;


            // Appends to the DetailMessages list inherited from n_PD_HUN_message.
            this.DetailMessages.Add(detailMessage);
        }



        /// <summary>
        /// Text zpravy o chybe
        /// </summary>
        public override string Text => AetrUtils.PrepareParams(n_PD_HUN_LNG.n_PD_HUN_msg_NeposkytnutiOdpocinkuVTydnu, null);

        /// <summary>
        /// Zavaznost informacni zpravy
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost => zavaznost;

        /// <summary>
        /// Typ zpravy
        /// </summary>
        public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;



        public override string Clanek => Sluzba.Norma.n_PD_HUN_text.sup.TYZEN_NEP_P;
        public override string Odstavec => Sluzba.Norma.n_PD_HUN_text.pod.TYZEN_NEP;
    }
}
