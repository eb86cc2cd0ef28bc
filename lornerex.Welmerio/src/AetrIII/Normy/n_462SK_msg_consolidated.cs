/*
 * Defines eighteen message classes derived from n_462SK_message, each marked with
 * AetrManualMessage and each overriding the same seven read-only properties with fixed answers.
 * Every class takes its Text from the n_462SK_LNG member that has the same name as the class, and
 * it builds its article, paragraph and letter references from NormyStrings calls. These calls are
 * made again on each property read. All eighteen report severity Zavazne and type UserError, so
 * they differ only in text, paragraph and letter. No class holds fields, so instances carry no
 * state and the order of property reads does not matter.
 */
using System;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
	/// <summary>
	/// This class and the thirteen after it take their paragraph from OdstavecObecny. Only the last
	/// four classes in the file use OdstavecZaznamy.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_ChybiRucneDuvodVytisk : n_462SK_message
    {
		/// <summary>
		/// The public parameterless constructor only forwards to the base constructor and adds no
		/// setup of its own, so creating an instance does nothing beyond what n_462SK_message does.
		/// </summary>
		public n_462SK_msg_ChybiRucneDuvodVytisk() : base() { }
		/// <summary>
		/// The explicit cast converts the n_462SK_LNG member to a string on every read rather than
		/// once, so the instance never caches its text.
		/// </summary>
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_ChybiRucneDuvodVytisk; } }
		/// <summary>
		/// Severity and type are literal constants here and in every other class of the file, so a
		/// change to either has to be made class by class.
		/// </summary>
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		/// <summary>
		/// Clanek462SK is the single article source for all eighteen classes, so a message's
		/// reference differs from the others only through Odstavec and Pismeno.
		/// </summary>
		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		/// <summary>
		/// The letter is the one part of the reference that this class does not share with any
		/// other class in the file.
		/// </summary>
		public override string Pismeno { get { return NormyStrings.PismenoDuvodVytisk(); } }
	}

	/// <summary>
	/// This class and the next one both return PismenoRozpisSluzeb as their letter, so the two
	/// messages cite an identical reference and can only be told apart by Text.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_ChybiRozpisSluzeb : n_462SK_message
    {
		public n_462SK_msg_ChybiRozpisSluzeb() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_ChybiRozpisSluzeb; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		/// <summary>
		/// This letter call is repeated in the following class, so changing it here alone would
		/// make the pair cite different letters.
		/// </summary>
		public override string Pismeno { get { return NormyStrings.PismenoRozpisSluzeb(); } }
	}

	/// <summary>
	/// Apart from its own Text member and class name, this class matches the one above: same
	/// article, paragraph, letter, severity and type.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_ChybiRozpisSluzebDo50Km : n_462SK_message
    {
		public n_462SK_msg_ChybiRozpisSluzebDo50Km() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_ChybiRozpisSluzebDo50Km; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoRozpisSluzeb(); } }
	}

	/// <summary>
	/// The letter comes from PismenoZaznamOPrestupku, and no other class in the file uses it.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_NepredlozeniZaznamuOPrestupku : n_462SK_message
    {
		public n_462SK_msg_NepredlozeniZaznamuOPrestupku() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_NepredlozeniZaznamuOPrestupku; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoZaznamOPrestupku(); } }
	}

	/// <summary>
	/// The paragraph is still OdstavecObecny, and the letter comes from PismenoJinyZamestnavatel.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_ChybiJinyZamestnavatel : n_462SK_message
    {
		public n_462SK_msg_ChybiJinyZamestnavatel() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_ChybiJinyZamestnavatel; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoJinyZamestnavatel(); } }
	}

	/// <summary>
	/// This class and the next two all return PismenoCasJizdyAOdpocinku, so these three messages
	/// cite the same article, paragraph and letter and differ only in their Text member.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_LimitCasuJizdy : n_462SK_message
    {
		public n_462SK_msg_LimitCasuJizdy() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_LimitCasuJizdy; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoCasJizdyAOdpocinku(); } }
	}

	/// <summary>
	/// The second of the three classes that share the PismenoCasJizdyAOdpocinku letter.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_DobaOdpocinku : n_462SK_message
    {
		public n_462SK_msg_DobaOdpocinku() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_DobaOdpocinku; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoCasJizdyAOdpocinku(); } }
	}

	/// <summary>
	/// The last of the three classes sharing PismenoCasJizdyAOdpocinku. The following classes go
	/// back to letters of their own.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_Prestavky : n_462SK_message
    {
		public n_462SK_msg_Prestavky() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_Prestavky; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoCasJizdyAOdpocinku(); } }
	}

	/// <summary>
	/// The letter comes from PismenoDruhCinnosti, and the severity and type are the same constants
	/// as everywhere else in the file.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_NespravnyDruhCinnosti : n_462SK_message
    {
		public n_462SK_msg_NespravnyDruhCinnosti() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_NespravnyDruhCinnosti; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoDruhCinnosti(); } }
	}

	/// <summary>
	/// The letter comes from PismenoVymenaKarty. The paragraph is still the general OdstavecObecny.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_NevymenenaKarta : n_462SK_message
    {
		public n_462SK_msg_NevymenenaKarta() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_NevymenenaKarta; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoVymenaKarty(); } }
	}

	/// <summary>
	/// The letter comes from PismenoKradezKarty, which no other class here uses.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_NeoznamenaKradez : n_462SK_message
    {
		public n_462SK_msg_NeoznamenaKradez() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_NeoznamenaKradez; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoKradezKarty(); } }
	}

	/// <summary>
	/// The letter comes from PismenoOdmitnutiKontroly, while the article and paragraph are shared
	/// with the classes above.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_OdmitnutiKontroly : n_462SK_message
    {
		public n_462SK_msg_OdmitnutiKontroly() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_OdmitnutiKontroly; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoOdmitnutiKontroly(); } }
	}

	/// <summary>
	/// The letter comes from PismenoPoskytnutiKarty. Like every class here, it keeps no instance
	/// data, so two instances give identical answers.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_PoskytnutiKarty : n_462SK_message
    {
		public n_462SK_msg_PoskytnutiKarty() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_PoskytnutiKarty; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoPoskytnutiKarty(); } }
	}

	/// <summary>
	/// This is the last class whose paragraph is OdstavecObecny. The four classes that follow
	/// switch to OdstavecZaznamy.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_BezPracovnihoPomeru : n_462SK_message
    {
		public n_462SK_msg_BezPracovnihoPomeru() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_BezPracovnihoPomeru; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecObecny(); } }
		public override string Pismeno { get { return NormyStrings.PismenoPracovniPomer(); } }
	}

	/// <summary>
	/// From this class to the end of the file, the paragraph comes from OdstavecZaznamy instead of
	/// OdstavecObecny. The article, severity and type stay the same.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_VyhodaZaVzdalenost : n_462SK_message
    {
		public n_462SK_msg_VyhodaZaVzdalenost() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_VyhodaZaVzdalenost; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		/// <summary>
		/// OdstavecZaznamy is returned here and in the next three classes, so these four messages
		/// share an article and a paragraph but not a letter.
		/// </summary>
		public override string Odstavec { get { return NormyStrings.OdstavecZaznamy(); } }
		public override string Pismeno { get { return NormyStrings.PismenoVyhodaZaVzdalenost(); } }
	}

	/// <summary>
	/// The second class under OdstavecZaznamy. Its letter comes from PismenoManipulace.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_ManipulaceSeZaznamy : n_462SK_message
    {
		public n_462SK_msg_ManipulaceSeZaznamy() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_ManipulaceSeZaznamy; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecZaznamy(); } }
		public override string Pismeno { get { return NormyStrings.PismenoManipulace(); } }
	}

	/// <summary>
	/// The third class under OdstavecZaznamy. Its letter comes from PismenoFalsovani.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_Falsovani : n_462SK_message
    {
		public n_462SK_msg_Falsovani() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_Falsovani; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecZaznamy(); } }
		public override string Pismeno { get { return NormyStrings.PismenoFalsovani(); } }
	}

	/// <summary>
	/// This is the last class of the file and the fourth under OdstavecZaznamy. Its letter comes
	/// from PismenoHacking, and like the rest it declares no fields.
	/// </summary>
	[AetrManualMessage]
	public class n_462SK_msg_Hacking : n_462SK_message
    {
		public n_462SK_msg_Hacking() : base() { }
		public override string Text { get { return (string)n_462SK_LNG.n_462SK_msg_Hacking; } }
		public override AetrMessage.AetrMessageZavaznost Zavaznost { get { return AetrMessage.AetrMessageZavaznost.Zavazne; } }
		public override AetrMessage.AetrMessageType Type { get { return AetrMessage.AetrMessageType.UserError; } }

		public override string Clanek { get { return NormyStrings.Clanek462SK(); } }
		public override string Odstavec { get { return NormyStrings.OdstavecZaznamy(); } }
		public override string Pismeno { get { return NormyStrings.PismenoHacking(); } }
	}
}
