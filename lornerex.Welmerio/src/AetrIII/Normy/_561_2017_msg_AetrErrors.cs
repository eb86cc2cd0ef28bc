/*
 * Defines the error messages for the n_561_2017 family. Each class derives from n_561_2017_message
 * and takes its state through a constructor: the period CAS_OD..CAS_DO and, for most automatic
 * checks, a minute count. That count is compared with a reference of 540, 660, 3360 or 5400
 * minutes, and VypoctiProcenta receives that reference and the value. The inherited members Text,
 * Zavaznost, Type, ErrorClass, Clanek and Odstavec are overridden and read the stored state each
 * time they are called. Text fills an n_561_2017_LNG resource, with any minute count formatted by
 * AetrUtils.MinToHHMMStr. Classes marked AetrManualMessage store nothing, return their resource
 * text directly, report Type UserError and have a fixed severity.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using a;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Error whose minute count is measured against a 540-minute reference (9 × 60). It stores the
    /// rest minutes, grades them in Zavaznost and formats them into Text. Its ErrorClass,
    /// DobaOdpocinkuDenni, is shared with the two 660-minute classes that follow.
    /// </summary>
    public class n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod9Hodin : n_561_2017_message
    {
        /// <summary>
        /// The rest is held in minutes as a double, so fractional minutes reach MinToHHMMStr and
        /// the severity comparisons as given.
        /// </summary>
        private double m_MinutOdpocinku;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;

        public double MinutOdpocinku
        {
            get { return m_MinutOdpocinku;  }
            set { m_MinutOdpocinku = value; }
        }

        /// <summary>
        /// The parameterless form leaves CAS_OD, CAS_DO and MinutOdpocinku at their defaults. With
        /// 0 minutes, Zavaznost reports VelmiZavazne (0 &lt; 420) until the property is set.
        /// </summary>
        public n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod9Hodin()
            : base()
        { }

        /// <summary>
        /// The period and minutes are stored first, then VypoctiProcenta receives the 540-minute
        /// reference with the measured value. Unlike the two 660-minute variants below, this
        /// constructor takes no detail messages.
        /// </summary>
        public n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;

            VypoctiProcenta(540, MinutOdpocinku);
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                // The measured rest is inserted into the resource as a string from MinToHHMMStr,
                // not as a raw minute number.
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod9Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity bands with exclusive upper bounds: below 420 minutes (7 h) is
                // VelmiZavazne, 420 to below 480 (8 h) is Zavazne, and 480 or more is Mirne. For
                // example, 450 gives Zavazne and exactly 480 gives Mirne.
                if (MinutOdpocinku < 7 * 60)
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else if (MinutOdpocinku < 8 * 60)
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        #endregion

        #region Implementace polí normy
        /// <summary>
        /// This Clanek/Odstavec pair is also returned by both 660-minute rest messages.
        /// </summary>
        public override string Clanek { get { return cz.닒닁(); } }
        public override string Odstavec { get { return cz.늩늞(); } }
        #endregion
    }

    /// <summary>
    /// Same shape as the 540-minute message, but measured against 660 minutes (11 × 60). It also
    /// carries a list of detail messages passed in at construction.
    /// </summary>
    public class n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin : n_561_2017_message
    {
        private double m_MinutOdpocinku;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;

        public double MinutOdpocinku
        {
            get { return m_MinutOdpocinku;  }
            set { m_MinutOdpocinku = value; }
        }

        public n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin()
            : base()
        { }

        /// <summary>
        /// After VypoctiProcenta runs with the 660-minute reference, every entry of detailMessages
        /// is appended to the inherited DetailMessages collection. The caller's list is read but
        /// not stored.
        /// </summary>
        public n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku, List<AetrMessage> detailMessages)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;

            VypoctiProcenta(660, MinutOdpocinku);
            this.DetailMessages.AddRange(detailMessages);
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity bands with exclusive upper bounds: below 510 minutes (8 h 30) is
                // VelmiZavazne, 510 to below 600 (10 h) is Zavazne, and 600 or more is Mirne. For
                // example, 500 gives VelmiZavazne and exactly 600 gives Mirne.
                if (MinutOdpocinku < (8 * 60 + 30))
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else if (MinutOdpocinku < (10 * 60))
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒닁(); } }
        public override string Odstavec { get { return cz.늩늞(); } }
        #endregion
    }

    /// <summary>
    /// This class matches n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin in fields, constructor,
    /// 660-minute reference and severity bands; only the Text resource differs. Because they are
    /// separate types, changing the thresholds in one leaves the other as it is.
    /// </summary>
    public class n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod11Hodin : n_561_2017_message
    {
        private double m_MinutOdpocinku;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;

        public double MinutOdpocinku
        {
            get { return m_MinutOdpocinku;  }
            set { m_MinutOdpocinku = value; }
        }

        public n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod11Hodin()
            : base()
        { }

        /// <summary>
        /// Like the previous class, it appends the caller's detail messages after VypoctiProcenta
        /// has run.
        /// </summary>
        public n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku, List<AetrMessage> detailMessages)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;

            VypoctiProcenta(660, MinutOdpocinku);
            this.DetailMessages.AddRange(detailMessages);
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod11Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Uses the same 510/600-minute bands as the previous class. For example, 540
                // minutes grades as Zavazne.
                if (MinutOdpocinku < (8 * 60 + 30))
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else if (MinutOdpocinku < (10 * 60))
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒닁(); } }
        public override string Odstavec { get { return cz.늩늞(); } }
        #endregion
    }

    /// <summary>
    /// Error described by its period alone: no measured amount is stored, severity comes from the
    /// inherited MinuteLength, and ErrorClass is None. Both constructors attach a CommentMsg as
    /// Poznamka.
    /// </summary>
    public class n_561_2017_msg_PorusenaOsadkaRizenim : n_561_2017_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.None;

        public n_561_2017_msg_PorusenaOsadkaRizenim()
            : base()
        {
            // Attaching the comment here as well means instances built without a period also carry
            // a Poznamka.
            this.Poznamka = new CommentMsg();
        }

        public n_561_2017_msg_PorusenaOsadkaRizenim(DateTime CAS_OD, DateTime CAS_DO)
            : base()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Poznamka = new CommentMsg();
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                // PrepareParams receives only the resource, because this text has no value to
                // insert.
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_PorusenaOsadkaRizenim);
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity bands with exclusive lower bounds: more than 60 minutes is
                // VelmiZavazne, more than 30 up to 60 is Zavazne, and 30 or less is Mirne. For
                // example, exactly 60 gives Zavazne and exactly 30 gives Mirne.
                if (MinuteLength > 60)
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else if (MinuteLength > 30)
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        #endregion

        #region Implementace polí normy
        /// <summary>
        /// Unlike the other classes in this file, this one also supplies Pismeno alongside Clanek
        /// and Odstavec.
        /// </summary>
        public override string Clanek { get { return cz.닒늃(); } }
        public override string Odstavec { get { return cz.늍(); } }
        public override string Pismeno { get { return cz.닒늀(); } }
        #endregion

        /// <summary>
        /// Nested comment type attached through Poznamka. Its text is a fixed n_561_2017_LNG
        /// resource and does not depend on the owning message.
        /// </summary>
        public class CommentMsg : AetrMessageComment
        {
            public override string Text
            {
                get { return n_561_2017_LNG.n_561_2017_cmt_RozhodnutiKontrolora; }
            }
        }

    }

    /// <summary>
    /// Error for driving time measured against 56 hours (3360 minutes). It stores the driving
    /// minutes, grades them in four bands and derives planning values from the same limit.
    /// </summary>
    public class n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin : n_561_2017_message
    {
        /// <summary>
        /// Driving time in minutes. Zavaznost reads this field directly, while Text and
        /// PlanKorekceRizeni go through Rizeni, which returns the same value.
        /// </summary>
        private double m_Rizeni;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaRizeniTydenni;

        public double Rizeni
        {
            get { return m_Rizeni;  }
            set { m_Rizeni = value; }
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin, AetrUtils.MinToHHMMStr(Rizeni));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Bands are checked from the top down with inclusive lower bounds: 4200 or more
                // (70 h) is Nejzavaznejsi, 3900 or more (65 h) is VelmiZavazne, and 3600 or more
                // (60 h) is Zavazne. Anything lower is Mirne. For example, 3700 gives Zavazne and
                // 3500 gives Mirne.
                if ((m_Rizeni) >= (70 * 60))
                    return AetrMessage.AetrMessageZavaznost.Nejzavaznejsi;
                else if ((m_Rizeni) >= (65 * 60))
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else if ((m_Rizeni) >= (60 * 60))
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }

        /// <summary>
        /// The 3360-minute limit minus the recorded driving. For 3600 minutes the result is -240,
        /// so the value is negative by the excess whenever the limit is passed.
        /// </summary>
        public override double PlanKorekceRizeni => 56 * 60 - Rizeni;

        /// <summary>
        /// Returns the inherited value unchanged.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            {
                return base.PlanPozadavekPrestavky;
            }
        }

        /// <summary>
        /// The planned end of the requested break is the end of the checked period, CAS_DO.
        /// </summary>
        public override DateTime PlanPozadavekKoncePrestavky
        {
            get
            {
                return (this.CAS_DO);
            }
        }
        #endregion

        /// <summary>
        /// The parameterless form leaves Rizeni at 0, which grades as Mirne and gives
        /// PlanKorekceRizeni 3360.
        /// </summary>
        public n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin()
            : base()
        { }

        public n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Rizeni = rizeni;
            // VypoctiProcenta receives the same 3360-minute limit that PlanKorekceRizeni subtracts
            // from.
            VypoctiProcenta(56 * 60, rizeni);
        }

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늓(); } }
        public override string Odstavec { get { return cz.늩늞(); } }
        #endregion
    }

    /// <summary>
    /// Counterpart of the weekly driving message with a 90-hour (5400-minute) limit and ErrorClass
    /// DobaRizeniDvouTydenni.
    /// </summary>
    public class n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin : n_561_2017_message
    {
        private double m_Rizeni;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaRizeniDvouTydenni;

        public double Rizeni
        {
            get { return m_Rizeni;  }
            set { m_Rizeni = value; }
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin, AetrUtils.MinToHHMMStr(Rizeni));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Bands are checked from the bottom up with exclusive upper bounds: below 6000
                // (100 h) is Mirne, below 6300 (105 h) is Zavazne, and below 6750 (112 h 30) is
                // VelmiZavazne. Anything higher is Nejzavaznejsi. For example, exactly 6300 gives
                // VelmiZavazne.
                if ((m_Rizeni) < (100 * 60))
                    return AetrMessage.AetrMessageZavaznost.Mirne;
                else if ((m_Rizeni) < (105 * 60))
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                else if ((m_Rizeni) < (112.5 * 60))
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                else
                    return AetrMessage.AetrMessageZavaznost.Nejzavaznejsi;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        /// <summary>
        /// 5400 minus the recorded driving. For example, 6000 minutes gives -600.
        /// </summary>
        public override double PlanKorekceRizeni => 90 * 60 - Rizeni;

        /// <summary>
        /// As in the weekly message, the break is planned to end at CAS_DO. PlanPozadavekPrestavky
        /// is not overridden in this class, so the inherited value applies.
        /// </summary>
        public override DateTime PlanPozadavekKoncePrestavky
        {
            get
            {
                return (this.CAS_DO);
            }
        }

        #endregion

        public n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin()
            : base()
        { }

        public n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Rizeni = rizeni;
            // VypoctiProcenta receives the 5400-minute limit that PlanKorekceRizeni also uses.
            VypoctiProcenta(90 * 60, rizeni);
        }

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늓(); } }
        public override string Odstavec { get { return cz.늩닄(); } }
        #endregion
    }

    /// <summary>
    /// Error that stores a minute count only for its text. It is graded Zavazne whatever the count,
    /// and VypoctiProcenta is never called.
    /// </summary>
    public class n_561_2017_msg_NenalezenaNahradaOdpocinku : n_561_2017_message
    {
        private double m_Minut;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni;

        public double Minut
        {
            get { return m_Minut;  }
            set { m_Minut = value; }
        }

        /// <summary>
        /// This constructor does not name base() explicitly, but C# still runs the parameterless
        /// base constructor first.
        /// </summary>
        public n_561_2017_msg_NenalezenaNahradaOdpocinku()
        { }

        public n_561_2017_msg_NenalezenaNahradaOdpocinku(DateTime CAS_OD, DateTime CAS_DO, double minut)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Minut = minut;
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                // Minut is formatted by MinToHHMMStr and inserted into the message resource.
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_NenalezenaNahradaOdpocinku, AetrUtils.MinToHHMMStr(this.Minut));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒닁(); } }
        public override string Odstavec { get { return cz.닒늓(); } }
        #endregion
    }

    /// <summary>
    /// Error with fixed severity Zavazne and a text with no parameters. Its constructor records
    /// only the period.
    /// </summary>
    public class n_561_2017_msg_ChybneUmisteniNahradyVeCtyrtydennimCyklu : n_561_2017_message
    {
        private double m_Minut;

        public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni;

        public double Minut
        {
            get { return m_Minut;  }
            set { m_Minut = value; }
        }

        public n_561_2017_msg_ChybneUmisteniNahradyVeCtyrtydennimCyklu()
        { }

        /// <summary>
        /// No minute count is passed in, and Text inserts none.
        /// </summary>
        public n_561_2017_msg_ChybneUmisteniNahradyVeCtyrtydennimCyklu(DateTime CAS_OD, DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Minut = m_Minut;
        }

        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_561_2017_LNG.n_561_2017_msg_ChybneUmisteniNahradyVeCtyrtydennimCyklu);
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒닁(); } }
        public override string Odstavec { get { return cz.닒늓(); } }
        #endregion
    }

    /// <summary>
    /// Manually raised finding, marked AetrManualMessage. It returns its resource without
    /// PrepareParams, has Type UserError and fixed severity Mirne, and stores no period or amount.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NespravnyRucniNeboDigitalniZaznam : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NespravnyRucniNeboDigitalniZaznam;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늓(); } }
        public override string Odstavec { get { return cz.닒늷(); } }
        /// <summary>
        /// PLATNOST_DO is overridden with a fixed date instead of the inherited value.
        /// NepredlozeniRozpisuSluzeb and NespravnyRucniZaznam carry the same override.
        /// </summary>
        public override DateTime PLATNOST_DO => new DateTime(2016, 3, 1);
        #endregion

        public n_561_2017_msg_NespravnyRucniNeboDigitalniZaznam()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding with the same shape as the previous class but without a PLATNOST_DO override,
    /// so the inherited value applies.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NepredlozeniZaznamuOPrestupku : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NepredlozeniZaznamuOPrestupku;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒닐(); } }
        public override string Odstavec { get { return cz.늩늞(); } }
        #endregion

        public n_561_2017_msg_NepredlozeniZaznamuOPrestupku()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Mirne that also overrides PLATNOST_DO with a fixed date.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NepredlozeniRozpisuSluzeb : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NepredlozeniRozpisuSluzeb;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒닀(); } }
        public override string Odstavec { get { return cz.늩닄(); } }
        public override DateTime PLATNOST_DO => new DateTime(2016, 3, 1);
        #endregion

        public n_561_2017_msg_NepredlozeniRozpisuSluzeb()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Mirne with a fixed PLATNOST_DO. Its Clanek/Odstavec pair is also used
    /// by ChybiRucneDuvodList and ChybiRucneDuvodVytisk.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NespravnyRucniZaznam : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NespravnyRucniZaznam;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Mirne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늖(); } }
        public override string Odstavec { get { return cz.늍(); } }
        public override DateTime PLATNOST_DO => new DateTime(2016, 3, 1);
        #endregion

        public n_561_2017_msg_NespravnyRucniZaznam()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Zavazne. It shares Clanek and Odstavec with NeprovedenRucniZaznamDigi
    /// and NespravnyRucniNeboDigitalniZaznam, but unlike the latter it has no PLATNOST_DO override
    /// and a higher severity.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NeprovedenRucniZapisAnalog : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NeprovedenRucniZapisAnalog;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늓(); } }
        public override string Odstavec { get { return cz.닒늷(); } }
        #endregion

        public n_561_2017_msg_NeprovedenRucniZapisAnalog()
            : base()
        { }
    }

    /// <summary>
    /// Counterpart of the previous class with its own text resource; severity, type, Clanek and
    /// Odstavec are identical.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NeprovedenRucniZaznamDigi : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NeprovedenRucniZaznamDigi;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늓(); } }
        public override string Odstavec { get { return cz.닒늷(); } }
        #endregion

        public n_561_2017_msg_NeprovedenRucniZaznamDigi()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Zavazne. It shares its Clanek with JizdaOutNeniJinePrace but has a
    /// different Odstavec.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_DobaNaCesteJakoPrestavka : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_DobaNaCesteJakoPrestavka;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늻(); } }
        public override string Odstavec { get { return cz.늩늞(); } }
        #endregion

        public n_561_2017_msg_DobaNaCesteJakoPrestavka()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Zavazne, with the same Odstavec as the two-week driving message.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_JizdaOutNeniJinePrace : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_JizdaOutNeniJinePrace;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늻(); } }
        public override string Odstavec { get { return cz.늩닄(); } }
        #endregion

        public n_561_2017_msg_JizdaOutNeniJinePrace()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Zavazne. It and ChybiRucneDuvodVytisk differ only in their text
    /// resource.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_ChybiRucneDuvodList : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_ChybiRucneDuvodList;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늖(); } }
        public override string Odstavec { get { return cz.늍(); } }
        #endregion

        public n_561_2017_msg_ChybiRucneDuvodList()
            : base()
        { }
    }

    [AetrManualMessage()]
    public class n_561_2017_msg_ChybiRucneDuvodVytisk : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_ChybiRucneDuvodVytisk;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늖(); } }
        public override string Odstavec { get { return cz.늍(); } }
        #endregion

        public n_561_2017_msg_ChybiRucneDuvodVytisk()
            : base()
        { }
    }

    /// <summary>
    /// Manual finding graded Zavazne whose Clanek value is used by no other class in this file.
    /// </summary>
    [AetrManualMessage()]
    public class n_561_2017_msg_NespravnyTyptachografu : n_561_2017_message
    {
        #region Implementace abstrak members

        public override string Text
        {
            get
            {
                return n_561_2017_LNG.n_561_2017_msg_NespravnyTyptachografu;
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.UserError;
            }
        }
        #endregion

        #region Implementace polí normy
        public override string Clanek { get { return cz.닒늧(); } }
        public override string Odstavec { get { return cz.늍(); } }
        #endregion

        public n_561_2017_msg_NespravnyTyptachografu()
            : base()
        { }
    }

}
