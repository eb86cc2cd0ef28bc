/*
 * Defines the rule n_165 and the fixed set of violation messages tied to it. The rule class only
 * supplies identity: its name and localization code, a localized description, and a work group.
 * Its day and TOD hooks return null or do nothing, and it emits no messages itself. Each of the 22
 * concrete message classes derives from the abstract n_165_message, which fixes the law text and
 * code. Each class then supplies a localized Text, a severity, a type and article and paragraph
 * strings, and a few also set a validity cutoff or a letter.
 */
using System;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// The rule's identity is supplied only through overridden properties, and there is no instance
    /// state. Any two instances therefore behave the same.
    /// </summary>
    public class n_165 : AetrNorma
    {

        /// <summary>
        /// Name and LocCode return the same literal, so renaming one without the other makes the
        /// two keys disagree.
        /// </summary>
        public override string Name
        {
            get
            {
                return "n_165";
            }
        }

        public override string LocCode
        {
            get
            {
                return "n_165";
            }
        }

        /// <summary>
        /// Reads the same resource entry that n_165_message.Zakon returns, so the rule description
        /// and each message's law text show identical localized wording.
        /// </summary>
        public override string Description
        {
            get
            {
                return n_165_LNG.norma;
            }
        }

        /// <summary>
        /// A new AGPrace is created on every read, so two reads never give the same reference.
        /// Compare groups by type or value, not by identity.
        /// </summary>
        public override AetrNormaGroup Group { get { return new AGPrace(); } }

        /// <summary>
        /// Returns null for every input, so this rule offers no day to the search that calls it.
        /// The three replacement hooks below are likewise empty.
        /// </summary>
        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return null;
        }
        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
        }
        public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {

        }
        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {

        }

        /// <summary>
        /// Static version markers, built once when the type is first used. Both are public and not
        /// readonly, and they share the same second argument.
        /// </summary>
        public static bbVersionText v00 = new bbVersionText("1.0", "1.4.2016");
        public static bbVersionText v01 = new bbVersionText("1.1", "1.4.2016");

    }

    /// <summary>
    /// Common base for every message in this file: it pins Zakon and ZakonKod so subclasses only
    /// state Text, severity, type and location. Being abstract with a protected constructor, it is
    /// only ever instantiated through a concrete subclass.
    /// </summary>
    public abstract class n_165_message : AetrMessage
    {
        public override string Zakon { get { return n_165_LNG.norma; } }
        /// <summary>
        /// This code string is shared by all 22 messages below. Changing it moves every one of them
        /// to a different code at once.
        /// </summary>
        public override string ZakonKod { get { return "Gov.milaBex.AETRIII.165"; } }

        /// <summary>
        /// Adds nothing beyond calling the base constructor; it is kept protected so that only
        /// subclasses can construct.
        /// </summary>
        protected n_165_message() : base()
        {

        }
    }

    /// <summary>
    /// The only message here whose Type is Error rather than UserError. Its Clanek and Odstavec are
    /// empty strings, unlike every other message in the file.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NedolozeneRezimyCinnostiRidice : n_165_message
    {
        /// <summary>
        /// Every message reads its Text from an n_165_LNG entry named exactly like its class, so
        /// renaming a class means renaming the resource entry too.
        /// </summary>
        public override String Text { get { return n_165_LNG.n_165_msg_NedolozeneRezimyCinnostiRidice; } }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get
            {
                return AetrMessageType.Error;
            }
        }

        public override string Clanek
        {
            get
            {
                return "";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// Overrides the validity cutoff with a fixed DateTime built on each read. Only three
        /// message classes in this file override PLATNOST_DO.
        /// </summary>
        public override DateTime PLATNOST_DO { get { return new DateTime(2010, 1, 1); } }
    }
    /// <summary>
    /// Cites Clanek "5" with Odstavec "1.c)" and also carries a fixed PLATNOST_DO cutoff, sharing
    /// the same cutoff value as the message above.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NepredlozenSpravnyPocetListyVytisku : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NepredlozenSpravnyPocetListyVytisku; } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        /// <summary>
        /// Marks the violation as a user error, as do all messages here except the first.
        /// </summary>
        public override AetrMessageType Type
        {
            get
            {
                return AetrMessageType.UserError;
            }
        }

        public override string Clanek
        {
            get
            {
                return "5";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "1.c)";
            }
        }
        /// <summary>
        /// Same cutoff value as n_165_msg_NedolozeneRezimyCinnostiRidice; the two expire together.
        /// </summary>
        public override DateTime PLATNOST_DO { get { return new DateTime(2010, 1, 1); } }
    }

    /// <summary>
    /// Cites Clanek "4", Odstavec "2" with severity VelmiZavazne. It has no PLATNOST_DO override,
    /// so the base class value applies.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NespravnyDruhCinnosti : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NespravnyDruhCinnosti; } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type
        {
            get
            {
                return AetrMessageType.UserError;
            }
        }

        public override string Clanek
        {
            get
            {
                return "4";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "2";
            }
        }
    }

    /// <summary>
    /// One of only two messages with severity Zavazne. It matches n_165_msg_DruhyRidicChybneVlozeni
    /// in every property except Text, so code that must tell them apart has to use the type or the
    /// Text.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_OsadkaNespravnyList : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_OsadkaNespravnyList; } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessageZavaznost.Zavazne;
            }
        }
        public override AetrMessageType Type
        {
            get
            {
                return AetrMessageType.UserError;
            }
        }

        public override string Clanek
        {
            get
            {
                return "4";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "6";
            }
        }
    }

    /// <summary>
    /// Identical to n_165_msg_OsadkaNespravnyList in severity, type, Clanek "4" and Odstavec "6";
    /// only the localized Text differs.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_DruhyRidicChybneVlozeni : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_DruhyRidicChybneVlozeni; } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessageZavaznost.Zavazne;
            }
        }
        public override AetrMessageType Type
        {
            get
            {
                return AetrMessageType.UserError;
            }
        }

        public override string Clanek
        {
            get
            {
                return "4";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "6";
            }
        }
    }

    /// <summary>
    /// Shares Clanek "4" and Odstavec "1.d)" with the next message. It has no Pismeno or
    /// PLATNOST_DO override, so those come from the base.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NedoplnilZaznamyNaList : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NedoplnilZaznamyNaList; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "1.d)"; } }
    }

    /// <summary>
    /// Differs from n_165_msg_NedoplnilZaznamyNaList only by its Text, its Pismeno "A" and its
    /// cutoff. A consumer grouping by Clanek and Odstavec alone would merge the two.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NedoplnilZaznamyNaKartu : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NedoplnilZaznamyNaKartu; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "1.d)"; } }
        /// <summary>
        /// The only message in this file that overrides Pismeno.
        /// </summary>
        public override string Pismeno { get { return "A"; } }
        /// <summary>
        /// Its cutoff value differs from the one used by the two earlier messages that override
        /// PLATNOST_DO.
        /// </summary>
        public override DateTime PLATNOST_DO { get { return new DateTime(2000, 1, 1); } }
    }

    /// <summary>
    /// Matches n_165_msg_PouzitiZnecistenePoskozeneKarty in severity, type, Clanek "4" and Odstavec
    /// "2.a)"; only the Text tells them apart.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_PouzitiPoskozenychZaznamovychListu : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_PouzitiPoskozenychZaznamovychListu; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "2.a)"; } }
    }

    [AetrManualMessage]
    public class n_165_msg_PouzitiZnecistenePoskozeneKarty : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_PouzitiZnecistenePoskozeneKarty; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "2.a)"; } }
    }

    /// <summary>
    /// This message and the next three all cite Clanek "4", Odstavec "1.c)" with severity
    /// VelmiZavazne and type UserError, so only the type and Text distinguish them.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_ListPouzivanDeleJak24 : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_ListPouzivanDeleJak24; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }

    [AetrManualMessage]
    public class n_165_msg_NepouzityZaznamovyList : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NepouzityZaznamovyList; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }

    [AetrManualMessage]
    public class n_165_msg_NeopravneneVyjmutiKarty : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NeopravneneVyjmutiKarty; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }

    [AetrManualMessage]
    public class n_165_msg_RizeniBezKartyRidice : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_RizeniBezKartyRidice; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }

    /// <summary>
    /// Cites Clanek "5", Odstavec "2.a)". The same pair is used by
    /// n_165_msg_NepredlozenaKartaRidiceDigi further down.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_VytiskyVeSpatnemStavu : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_VytiskyVeSpatnemStavu; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "5"; } }
        public override string Odstavec { get { return "2.a)"; } }
    }

    [AetrManualMessage]
    public class n_165_msg_ChybejiciPlomby : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_ChybejiciPlomby; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.Nejzavaznejsi; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "15"; } }
        public override string Odstavec { get { return "2"; } }
    }

    /// <summary>
    /// Cites Clanek "14", the only use of that value in this file.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NeprovedenaDvouletaKontrola : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NeprovedenaDvouletaKontrola; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "14"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }
    /// <summary>
    /// Has top severity Nejzavaznejsi although it shares Clanek "4" and Odstavec "2.a)" with
    /// VelmiZavazne messages. Severity is therefore set per class and does not follow from the
    /// cited location.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NeopravnenePouzitiKarty : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NeopravnenePouzitiKarty; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.Nejzavaznejsi; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "2.a)"; } }
    }
    /// <summary>
    /// Shares Clanek "4" and Odstavec "2.a)" with n_165_msg_PouzitiPoskozenychZaznamovychListu and
    /// n_165_msg_PouzitiZnecistenePoskozeneKarty, at the same severity.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_RidicMaViceKaret : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_RidicMaViceKaret; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "4"; } }
        public override string Odstavec { get { return "2.a)"; } }
    }
    /// <summary>
    /// Same Clanek, Odstavec, severity and type as n_165_msg_VytiskyVeSpatnemStavu; only the Text
    /// differs.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NepredlozenaKartaRidiceDigi : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NepredlozenaKartaRidiceDigi; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "5"; } }
        public override string Odstavec { get { return "2.a)"; } }
    }

    /// <summary>
    /// Matches n_165_msg_NespravneKalibrovanyTachograf in every property but Text: Clanek "15",
    /// Odstavec "1.c)", severity Nejzavaznejsi.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NespravneOpravenyTachograf : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NespravneOpravenyTachograf; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.Nejzavaznejsi; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "15"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }

    /// <summary>
    /// Shares Clanek "15" with n_165_msg_ChybejiciPlomby, but the Odstavec differs ("1.c)" versus
    /// "2").
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_NespravneKalibrovanyTachograf : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_NespravneKalibrovanyTachograf; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.Nejzavaznejsi; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "15"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }

    /// <summary>
    /// Cites Clanek "13", used only here, and has severity VelmiZavazne. Like most messages, it
    /// relies on the base class for Pismeno and PLATNOST_DO.
    /// </summary>
    [AetrManualMessage]
    public class n_165_msg_RidicNezajistilFungovaniAPouziti : n_165_message
    {
        public override String Text { get { return n_165_LNG.n_165_msg_RidicNezajistilFungovaniAPouziti; } }
        public override AetrMessageZavaznost Zavaznost { get { return AetrMessageZavaznost.VelmiZavazne; } }
        public override AetrMessageType Type { get { return AetrMessageType.UserError; } }

        public override string Clanek { get { return "13"; } }
        public override string Odstavec { get { return "1.c)"; } }
    }
}
