/*
 * Declares norm 3821 as an AetrNorma in the Prace group, together with the message classes that
 * belong to it. The norm defines no days of its own, and its three day and TOD hooks are empty. As
 * a result, it contributes only a name, a code, a description and a group. Its messages share a
 * base class that ties them to the norm through the same Name call and fixes their validity
 * window. Each concrete message then supplies its own text, severity, type and article references.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// (EHS) č. 3821
    /// o tachografu v silniční dopravě
    /// </summary>
    public class n_3821 : AetrNorma
    {

        #region AetrNorma overrides

        /// <summary>
        /// Returns the same value as n_3821_message.ZakonKod, so the norm and its messages carry a
        /// matching code.
        /// </summary>
        public override string Name { get { return a.cz.늂늍(); } }

        public override string LocCode { get { return a.cz.늿뉬(); } }

        /// <summary>
        /// Název normy
        /// </summary>
        public override string Description { get { return n_3821_LNG.norma; } }

        /// <summary>
        /// Patří do skupiny Práce
        /// </summary>
        public override AetrNormaGroup Group { get { return new AGPrace(); } }

        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return null;    // SOU nema definice dnu
        }

        /// <summary>
        /// These overrides have empty bodies, so the steps do nothing for this norm whatever day or
        /// TOD is passed.
        /// </summary>
        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day) { }

        public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod) { }

        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod) { }

        #endregion
    }

    /// <summary>
    /// Base class for this norm's messages. The text and code come from the same members the norm
    /// itself uses, and the validity window is fixed by two constant DateTime values rather than
    /// computed.
    /// </summary>
    public abstract class n_3821_message : AetrMessage
    {
        #region AetrMessage overrides

        public override string Zakon { get { return n_3821_LNG.norma; } }

		public override string ZakonKod { get { return a.cz.늂늍(); } }

        public override DateTime PLATNOST_OD { get { return new DateTime(2000, 1, 1); } }

		public override DateTime PLATNOST_DO { get { return new DateTime(2016, 3, 3); } }

        #endregion
    }

    /// <summary>
    /// Both concrete messages are Zavazne UserError entries that cite the same article call. They
    /// differ only in text and paragraph.
    /// </summary>
    [AetrManualMessage]
    public class n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla : n_3821_message
    {
        public override string Text { get { return n_3821_LNG.n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla; } }

        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.Zavazne; } }

        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return a.cz.닒닙(); } }

        public override string Odstavec { get { return a.cz.닒늙(); } }
    }

    [AetrManualMessage]
    public class n_3821_msg_DruhyRidicPoruseniSpravnehoVlozeniKarty : n_3821_message
    {
        public override string ID { get { return a.cz.닒늶(); } }

        public override string Text { get { return n_3821_LNG.n_3821_msg_DruhyRidicPoruseniSpravnehoVlozeniKarty; } }

        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.Zavazne; } }

        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return a.cz.닒닙(); } }

        public override string Odstavec { get { return a.cz.늩늞(); } }
    }
}
