/*
 * Defines the abstract base for rule messages: each subclass supplies its type, severity, law,
 * article, paragraph and text, and the base turns them into display strings, icons and flags.
 * Formatting builds up in layers, from ClanekOdstavec or ClanekOdstavecLong through
 * ZakonClanekOdstavec and TextPoznamka to ZakonClanekOdstavecPoruseni, which ToString and Details
 * return, so overriding one layer changes every layer above it. Each message also carries a time
 * span (CAS_OD, CAS_DO), a percentage set through VypoctiProcenta, grouping and print flags and a
 * note. IsTheSame and CompareTo let callers drop duplicates and sort by end time.
 */
using System;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Libs;
using System.Xml.Serialization;
using lornerex.Welmerio.AetrIII.Properties;
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Base class for rule messages. CompareTo sorts them by CAS_DO, latest first.
    /// </summary>
    public abstract partial class AetrMessage : IComparable
    {
        /// <summary>
        /// Only Error, Warning, Info, UserError and UserInfo are tested by the Error, Warning, Info
        /// and User properties and by TypeIMG; any other member makes all four flags false and
        /// shows the W icon, and the lowercase user member is not counted by User.
        /// </summary>
        public enum AetrMessageType
        {
            Error, 
            Warning, 
            Info,
            UserError,
            UserInfo,
            // Kinds the reports ask for (r007, r014, r016, r022, r907, r958) and no norm of 004 gives.
            ok, user, system, activity, work, MSG, ROZSIRIT, SECURITY, NORM, SERVICE, REST, PodlimitovaAnalyza, Unknow
        }


        /// <summary>
        /// Zadne and any value not handled in ZavaznostIMG show the unknown icon.
        /// </summary>
        public enum AetrMessageZavaznost
        {
            Zadne,
            Mirne,
            Zavazne,
            VelmiZavazne,
            Nejzavaznejsi,
        }


        /// <summary>
        /// New members go at the end so the existing members keep their numeric values.
        /// </summary>
        public enum AetrMessageClass
        {
            None,
            DobaRizeniDenni,
            DobaRizeniTydenni,
            DobaRizeniDvouTydenni,
            BezpecnostniPrestavky,
            PrestavkyVPraci,
            DobaOdpocinkuDenni,
            DobaOdpocinkuTydenni,
            DobaOdpocinkuDvouTydenni,
            DelkaSmeny,
            DelkaSmenyVNoci,
            PracovniDobaTydenni, 
            PracovniDobaTydenniNoc,

            DobaOdpocinkuTriTydenni
        }


        /// <summary>
        /// These are public, static and not read-only, so one assignment changes the prefixes for
        /// every message. They are joined into text by concatenation: the _long pair in
        /// ClanekOdstavecLong and the _zkratka pair in ClanekOdstavec.
        /// </summary>
        public static bbL
            clanek_long = new bbL("§ ", ""),
            clanek_zkratka = new bbL("§", "§"),
            odstavec_long = new bbL("odst. ", ""),
            odstavec_zkratka = new bbL("odst.", "odst."),
            uzivatelske = new bbL("Uživatelské", "");

        private AetrMessage _group;
        public AetrMessage Group
        {
            get { return _group; }
            set { _group = value; }
        }

        private Boolean _isGroupVisible;
        public Boolean IsGroupVisible
        {
            get { return _isGroupVisible; }
            set { _isGroupVisible = value; }
        }

        private Boolean _isGroupWarningVisible;
        public Boolean IsGroupWarningVisible
        {
            get { return _isGroupWarningVisible; }
            set { _isGroupWarningVisible = value; }
        }

        /// <summary>
        /// With no times set, a message spans MinValue..MaxValue.
        /// </summary>
        private DateTime _CAS_OD = DateTime.MinValue;
        /// <summary>
        /// Because CAS_DO starts at MaxValue, a message whose end is never set sorts before all
        /// others under CompareTo.
        /// </summary>
        private DateTime _CAS_DO = DateTime.MaxValue;

        /// <summary>
        /// -1 means no percentage, and Procent_STR then returns KOD_PRAZDNO.
        /// </summary>
        private Int32 _procent = -1;
        /// <summary>
        /// Each instance gets its own list, but MWClone shares it. That is why MakeTree gives each
        /// clone a new list.
        /// </summary>
        public AetrMessages DetailMessages = new AetrMessages();


        /// <summary>
        /// Subclasses must supply these, and every formatting property below reads them again on
        /// each call with nothing cached.
        /// </summary>
        public abstract AetrMessageType Type { get; }
        public abstract AetrMessageZavaznost Zavaznost { get; }
        public abstract String Clanek { get; }
        public abstract String Odstavec { get; }
        public abstract String Text { get; }
        /// <summary>
        /// May be null; TextPoznamka appends its text only when it is set.
        /// </summary>
        public AetrMessageComment Poznamka;
        public abstract String Zakon { get; }
        public abstract String ZakonKod { get; }

        private String _usertext = Res.KOD_PRAZDNO;


        /// <summary>
        /// This is a shallow copy, so Group, DetailMessages and Poznamka are shared with the
        /// original.
        /// </summary>
        public AetrMessage MWClone()
        {
            return MemberwiseClone() as AetrMessage;
        }


        protected AetrMessage()
        {
        }

        /// <summary>
        /// The base validity window is unbounded; a subclass can narrow it by overriding
        /// PLATNOST_OD and PLATNOST_DO.
        /// </summary>
        public virtual DateTime PLATNOST_OD
        {
            get { return DateTime.MinValue; }
        }


        public virtual DateTime PLATNOST_DO
        {
            get { return DateTime.MaxValue; }
        }


        public DateTime CAS_OD
        {
            get { return _CAS_OD; }
            set { _CAS_OD = value; }
        }


        public DateTime CAS_DO
        {
            get { return _CAS_DO; }
            set { _CAS_DO = value; }
        }


        /// <summary>
        /// Nothing checks the order of the two times, so a CAS_DO earlier than CAS_OD gives a
        /// negative length. With both times left at their defaults, the span from MinValue to
        /// MaxValue gives about 5.26 billion minutes.
        /// </summary>
        public double MinuteLength
        {
            get { return (CAS_DO - CAS_OD).TotalMinutes; }
        }


        public Int32 Procent
        {
            get { return _procent; }
            set { _procent = value; }
        }


        /// <summary>
        /// Built fresh on every read from the current CAS_OD and CAS_DO; since DateTime is a value
        /// type, an interval already taken does not follow later changes to the message.
        /// </summary>
        public AetrInterval Interval
        {
            get { return new AetrInterval(CAS_OD, CAS_DO); }
        }


        /// <summary>
        /// Uses the concrete subclass name without its namespace, so two subclasses with the same
        /// name in different namespaces give the same ID.
        /// </summary>
        public virtual String ID
        {
            get { return GetType().Name; }
        }


        /// <summary>
        /// The base returns None, so a subclass that does not override it is unclassified.
        /// </summary>
        public virtual AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.None; }
        }


        public Image TypeIMG
        {
            get
            {
                if (Type == AetrMessageType.Error || Type == AetrMessageType.UserError)
                {
                    return Resources.TMA_E;
                }
                else if (Type == AetrMessageType.Info || Type == AetrMessageType.UserInfo)
                {
                    return Resources.TMA_I;
                }
                else
                {
                    // Warning and any other type fall through to the W icon.
                    return Resources.TMA_W;
                }
            }
        }


        public Image ZavaznostIMG
        {
            // Zavazne reuses TMA_E, the same icon TypeIMG shows for errors.
            get
            {
                if (Zavaznost == AetrMessageZavaznost.Mirne)
                {
                    return Resources.TMA_manualrest_sanction;
                }
                else if (Zavaznost == AetrMessageZavaznost.Zavazne)
                {
                    return Resources.TMA_E;
                }
                else if (Zavaznost == AetrMessageZavaznost.VelmiZavazne)
                {
                    return Resources.TMA_WW;
                }
                else if (Zavaznost == AetrMessageZavaznost.Nejzavaznejsi)
                {
                    return Resources.TMA_EE;
                }
                else
                {
                    return Resources.TMA_unknown;
                }
            }
        }


        public virtual String Pismeno
        {
            get { return Res.KOD_PRAZDNO; }
        }


        public virtual Boolean RucniVlozeni
        {
            get { return false; }
        }


        public String UserText
        {
            get { return _usertext; }
            set { _usertext = value; }
        }


        public virtual String ZakonHtmlID
        {
            get
            {
                return ZakonKod;
            }
        }


        /// <summary>
        /// Both parts are padded to at least two characters and never cut. Example: Clanek "7" and
        /// Odstavec "2" give "P07_02".
        /// </summary>
        public virtual String ClanekOdstavecHtmlID
        {
            get
            {
                // Every § is removed before padding, and padding only adds leading zeros up to two
                // characters, so a three-digit article stays three digits.
                String C = Clanek.Replace("§", Res.KOD_PRAZDNO).PadLeft(2, '0');
                String O = Odstavec.PadLeft(2, '0');

                return "P" + C + "_" + O;
            }
        }


        /// <summary>
        /// The article prefix is added only when Clanek does not already start with "§", so it is
        /// never doubled. The paragraph is included only when both parts are non-empty.
        /// </summary>
        public virtual String ClanekOdstavecLong
        {
            get
            {
                // Comparing with Res.KOD_PRAZDNO decides which parts count as present; in the
                // first two branches a null Pismeno adds nothing, since C# string concatenation
                // treats null as empty.
                if (Clanek != Res.KOD_PRAZDNO && Odstavec != Res.KOD_PRAZDNO)
                {
                    if (Clanek.StartsWith("§"))
                    {
                        return Clanek + " " + odstavec_long + Odstavec + Pismeno;
                    }
                    else
                    {
                        return clanek_long + Clanek + " " + odstavec_long + Odstavec + Pismeno;
                    }
                }
                else if (Clanek != Res.KOD_PRAZDNO)
                {
                    if (Clanek.StartsWith("§"))
                    {
                        return Clanek + Pismeno;
                    }
                    else
                    {
                        return clanek_long + Clanek + Pismeno;
                    }
                }
                else
                {
                    // The ?? only replaces a null Pismeno; a non-null Pismeno is returned as it
                    // is, even with no article before it.
                    return Pismeno ?? Res.KOD_PRAZDNO;
                }
            }
        }


        /// <summary>
        /// Same layout as ClanekOdstavecLong, but with the abbreviated prefixes.
        /// </summary>
        public virtual String ClanekOdstavec
        {
            get
            {
                if (Clanek != Res.KOD_PRAZDNO && Odstavec != Res.KOD_PRAZDNO)
                {
                    if (Clanek.StartsWith("§"))
                    {
                        return Clanek + " " + odstavec_zkratka + Odstavec + Pismeno;
                    }
                    else
                    {
                        return clanek_zkratka + Clanek + " " + odstavec_zkratka + Odstavec + Pismeno;
                    }
                }
                else if (Clanek != Res.KOD_PRAZDNO)
                {
                    if (Clanek.StartsWith("§"))
                    {
                        return Clanek + Pismeno;
                    }
                    else
                    {
                        return clanek_zkratka + Clanek + Pismeno;
                    }
                }
                else
                {
                    return Pismeno ?? Res.KOD_PRAZDNO;
                }
            }
        }


        public virtual String ZakonClanekOdstavec
        {
            get
            {
                // Zakon and the space are always included, even when ClanekOdstavec carries
                // nothing from Clanek or Odstavec.
                return Zakon + " " + ClanekOdstavec;
            }
        }


        public virtual String TextPoznamka
        {
            get
            {
                // Text comes from the subclass; the note is joined with one space only when
                // Poznamka is not null.
                String text = Text;
                if (Poznamka != null)
                {
                    text = text + " " + Poznamka.Text;
                }
                return text;
            }
        }


        public virtual String ClanekOdstavecPoruseni
        {
            get
            {
                return ClanekOdstavec + " " + TextPoznamka;
            }
        }


        public virtual String ZakonClanekOdstavecPoruseni
        {
            get
            {
                return ZakonClanekOdstavec + " " + TextPoznamka;
            }
        }


        /// <summary>
        /// Returns the full chain built by ZakonClanekOdstavecPoruseni, and Details falls back to
        /// it unless a subclass overrides Details.
        /// </summary>
        public override String ToString()
        {
            return ZakonClanekOdstavecPoruseni;
        }


        public virtual String Details
        {
            get { return ToString(); }
        }


        public String Procent_STR
        {
            get
            {
                // Only exactly -1 counts as unset; any other value, including other negatives, is
                // printed. Example: 11 gives "11" followed by Res.KOD_PROCENT.
                if (_procent == -1)
                {
                    return Res.KOD_PRAZDNO;
                }
                else
                {
                    return _procent.ToString() + Res.KOD_PROCENT;
                }
            }
        }
        

        private Boolean _printable = true;
        public Boolean Printable
        {
            get { return _printable; }
            set { _printable = value; }
        }


        public Image PrintableIMG
        {
            get 
            {
                if (Printable)
                {
                    return Resources.PRINTABLE_yes;
                }
                else
                {
                    return Resources.PRINTABLE_no;
                }
            }
        }


        private Int64 _externID;
        /// <summary>
        /// Stays 0 until a caller sets it; nothing in this class reads it.
        /// </summary>
        public Int64 ExternID
        {
            get { return _externID; }
            set { _externID = value; }
        }
        
        
        public Boolean Error
        {
            // User overlaps both Error and Info, so a UserError is Error and User at once, and a
            // UserInfo is Info and User.
            get { return Type == AetrMessageType.Error || Type == AetrMessageType.UserError; }
        }


        public Boolean Warning
        {
            get { return Type == AetrMessageType.Warning; }
        }


        public Boolean Info
        {
            get { return Type == AetrMessageType.Info || Type == AetrMessageType.UserInfo; }
        }


        public Boolean User
        {
            get { return Type == AetrMessageType.UserInfo || Type == AetrMessageType.UserError; }
        }


        private Boolean _planMode;
        public Boolean PlanMode
        {
            get { return _planMode; }
            set { _planMode = value; }
        }


        /// <summary>
        /// Counts as a duplicate by concrete type and start time only; CAS_DO and the texts are not
        /// compared.
        /// </summary>
        public virtual Boolean IsTheSame(AetrMessage msg)
        {
            // A null msg throws NullReferenceException.
            return CAS_OD == msg.CAS_OD && GetType() == msg.GetType();
        }


        /// <summary>
        /// Stores how far value is from maxvalue as a rounded percentage of maxvalue, in either
        /// direction. Example: maxvalue 540 and value 600 give 60 / 5.4 = 11.1, stored as 11. When
        /// maxvalue is 0, Procent stays as it was.
        /// </summary>
        public void VypoctiProcenta(double maxvalue, double value)
        {
            // This guards the division below: with maxvalue 0, onepercent would be 0 and the
            // quotient infinite or NaN.
            if (maxvalue == 0)
            {
                return;
            }
            double onepercent = maxvalue / 100;
            double onevalue;
            if (value > maxvalue)
            {
                onevalue = value - maxvalue;
            }
            else
            {
                onevalue = maxvalue - value;
            }
            // Adding 0.5 and then truncating with the cast rounds halves up when maxvalue is
            // positive, since onevalue is never negative: 11.1 + 0.5 = 11.6 truncates to 11, while
            // 11.5 + 0.5 gives 12.
            _procent = (Int32)(onevalue / onepercent + 0.5);
        }


        /// <summary>
        /// The base plan values are 0, 0 and DateTime.MinValue; subclasses can override them.
        /// </summary>
        public virtual double PlanKorekceRizeni
        {
            get { return 0; }
        }


        public virtual double PlanPozadavekPrestavky
        {
            get { return 0; }
        }


        public virtual DateTime PlanPozadavekKoncePrestavky
        {
            get { return DateTime.MinValue; }
        }


        /// <summary>
        /// Negated to give descending order. obj must be an AetrMessage.
        /// </summary>
        public int CompareTo(object obj)
        {
            // The as cast gives null for an obj of another type, so that obj, or a null one,
            // throws NullReferenceException. Example: this ending at 10:00 and obj ending at 12:00
            // compare as -1, negated to 1, so the 12:00 message sorts first.
            return -this.CAS_DO.CompareTo((obj as AetrMessage).CAS_DO);
        }
    }
}
