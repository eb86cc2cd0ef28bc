/*
 * Defines a rule attribute and a set of message types that report breaches of the 561/2006 rules
 * on driving time, breaks and rest. Each message derives from n_561_message, which supplies the
 * law name and code. Each is built from the interval CAS_OD to CAS_DO plus measured minutes, and
 * most constructors also pass a limit in minutes and the measured value to VypoctiProcenta. After
 * that, the message answers through overridden properties: Text fills a localized n_561_LNG
 * template with minutes formatted by AetrUtils, Zavaznost grades the minutes against fixed
 * thresholds, and Type, ErrorClass and Clanek/Odstavec/Pismeno classify it. The parameterless
 * constructors leave the minute fields at their default of zero, so callers must set the
 * properties before reading severity or text.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    ///  Nepravidelná doprava (Nepravidelná vykonaní jízdní výkonu)
    /// </summary>
    public class n_561_nepravidelna : AetrNormaAttribute
    {
         
        /// <summary>
        /// Display name of the irregular-transport rule variant; the longer description comes from
        /// the localized resource below.
        /// </summary>
        public override string Name
        {
            get { return "Nepravidelná doprava"; }
        }

        public override string Description
        {
            get { return n_561_LNG.norma_nepravidelna; }
        }
    }


    /// <summary>
    /// Common base for every message in this set, so each subclass only has to supply its own ID,
    /// limits, severity and legal reference.
    /// </summary>
    public abstract class n_561_message : AetrMessage
    {
        public override string Zakon
        {
            get { return n_561_LNG.norma; }
        }
        public override string ZakonKod
        {
            get
            {
                // Fixed code of the regulation, shared by every subclass.
                return "561/2006";
            }
        }
        public override DateTime PLATNOST_DO
        {
            get
            {
                return new DateTime(2015L);
            }
        }
    }

    /// <summary>
    /// Reports a driving stretch longer than 270 minutes without the required break. It is graded
    /// by the measured driving minutes, and PlanPozadavekPrestavky depends on how much break was
    /// already taken.
    /// </summary>
    public class n_561_msg_NedodrzeniPrestavkyVRizeni : n_561_message
    {
        public override string ID
        {
            get
            {
                return "np5611";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.BezpecnostniPrestavky;
            }
        }

        /// <summary>
        /// Driving minutes in the stretch, used by the percentage, the correction, the severity and
        /// the text.
        /// </summary>
        double _MinutRizeni;
        public double MinutRizeni
        {
            get { return _MinutRizeni; }
            set { _MinutRizeni = value; }
        }

        /// <summary>
        /// Break minutes already taken in the stretch; only the exact values 0 and 15 change
        /// PlanPozadavekPrestavky.
        /// </summary>
        double _Prestavka;
        public double Prestavka
        {
            get { return _Prestavka; }
            set { _Prestavka = value; }
        }


        public n_561_msg_NedodrzeniPrestavkyVRizeni()
        {

        }

        public n_561_msg_NedodrzeniPrestavkyVRizeni(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            this.Prestavka = Prestavka;
            // The 270-minute limit and the measured minutes go to the base class, so the
            // percentage is relative to the same limit the correction below uses.
            VypoctiProcenta(270, MinutRizeni);
        }

        public override double PlanKorekceRizeni
        {
            get
            {
                // Only driving over the limit gives a correction, and it is negative: for 300
                // minutes this returns 270 - 300 = -30. At or below 270, the base value is used.
                if (MinutRizeni > 270)
                {
                    return 270 - MinutRizeni;
                }
                return base.PlanKorekceRizeni;
            }
        }
        public override double PlanPozadavekPrestavky
        {
            get
            {
                // No break taken means a full 45 minutes is needed. After a 15-minute part, only
                // 30 more are needed. Any other value, such as 20, falls through to the base class
                // because the comparisons are exact on a double.
                if (Prestavka == 0) return 45;
                if (Prestavka == 15) return 30;
                return base.PlanPozadavekPrestavky;
            }
        }


        public override string Text
        {
            // The template receives one parameter, the driving minutes as hours and minutes.
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_NedodrzeniPrestavkyVRizeni, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Grading by driving minutes: below 300 is mild, 300 to 359 is serious, and 360 or
                // more is very serious. For example, 320 minutes gives Zavazne.
                if (MinutRizeni < 300) return AetrMessageZavaznost.Mirne;
                if (MinutRizeni < 360) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "7"; }
        }
        public override string Odstavec
        {
            get { return "1"; }
        }
    }


    /// <summary>
    /// Irregular-transport variant of the missing-break message, with a 180-minute limit instead of
    /// 270. It takes the same inputs and works out the same break requirement.
    /// </summary>
    public class n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna : n_561_message
    {
         
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.BezpecnostniPrestavky;
            }
        }

        double _MinutRizeni;
        public double MinutRizeni
        {
            get { return _MinutRizeni; }
            set { _MinutRizeni = value; }
        }

        double _Prestavka;
        public double Prestavka
        {
            get { return _Prestavka; }
            set { _Prestavka = value; }
        }


        public n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna()
        {

        }

        public n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            this.Prestavka = Prestavka;
            // A limit of 180 minutes is passed here, so the percentage and the correction both
            // refer to 180.
            VypoctiProcenta(180, MinutRizeni);
        }

        public override double PlanKorekceRizeni
        {
            get
            {
                // For 200 minutes of driving this returns 180 - 200 = -20; at or below 180, the
                // base value is used.
                if (MinutRizeni > 180)
                {
                    return 180 - MinutRizeni;
                }
                return base.PlanKorekceRizeni;
            }
        }
        public override double PlanPozadavekPrestavky
        {
            get
            {
                if (Prestavka == 0) return 45;
                if (Prestavka == 15) return 30;
                return base.PlanPozadavekPrestavky;
            }
        }


        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 210 minutes is mild and below 270 is serious; for example, 240 minutes
                // gives Zavazne, and 270 or more gives VelmiZavazne.
                if (MinutRizeni < 210) return AetrMessageZavaznost.Mirne;
                if (MinutRizeni < 270) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "8"; }
        }
        public override string Odstavec
        {
            get { return "2"; }
        }
        public override string Pismeno
        {
            get { return "a"; }
        }
    }


    /// <summary>
    /// Reports daily driving beyond 600 minutes. It is graded one hour and two hours above that
    /// limit.
    /// </summary>
    public class n_561_msg_DobaRizeniDelsiJak10Hodin : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_8";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
             
            get
            {
                return AetrMessageClass.DobaRizeniDenni;
            }
        }

        double _MinutRizeni;
        public double MinutRizeni
        {
            get { return _MinutRizeni; }
            set { _MinutRizeni = value; }
        }


        public n_561_msg_DobaRizeniDelsiJak10Hodin()
        {

        }

        public n_561_msg_DobaRizeniDelsiJak10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            // 600 minutes is the limit used both for the percentage and for PlanKorekceRizeni.
            VypoctiProcenta(600, MinutRizeni);
        }

        public override double PlanKorekceRizeni
        {
            get
            {
                // Not guarded by a comparison, so the sign follows the input: for 650 minutes the
                // result is -50, and for 580 it would be +20.
                return 600 - MinutRizeni;
            }
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaRizeniDelsiJak10Hodin, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 660 minutes is mild and below 720 is serious; for example, 700 minutes
                // gives Zavazne.
                if (MinutRizeni < 660) return AetrMessageZavaznost.Mirne;
                if (MinutRizeni < 720) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

         

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "7"; }
        }
        public override string Odstavec
        {
            get { return "3a"; }
        }
    }
  
    /// <summary>
    /// Warning-type message for daily driving over 540 minutes. It uses the same grading pattern as
    /// the 600-minute error, shifted down one hour.
    /// </summary>
    public class n_561_msg_DobaRizeniProdlouzenaNad9Hodin : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_6";
            }
        }


        double _MinutRizeni;
        public double MinutRizeni
        {
            get { return _MinutRizeni; }
            set { _MinutRizeni = value; }
        }


        public n_561_msg_DobaRizeniProdlouzenaNad9Hodin()
        {

        }

        public n_561_msg_DobaRizeniProdlouzenaNad9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            // 540 minutes is passed as the limit for the percentage.
            VypoctiProcenta(540, MinutRizeni);
        }


        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaRizeniProdlouzenaNad9Hodin, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 600 minutes is mild and below 660 is serious; for example, 620 gives
                // Zavazne.
                if (MinutRizeni < 600) return AetrMessageZavaznost.Mirne;
                if (MinutRizeni < 660) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }



        public override AetrMessage.AetrMessageType Type
        {
            // Warning rather than Error, unlike the 600-minute message above.
            get { return AetrMessageType.Warning; }
        }


        public override string Clanek
        {
            get { return "7"; }
        }
        public override string Odstavec
        {
            get { return "3a"; }
        }
    }

    /// <summary>
    /// Reports a daily rest shorter than 540 minutes. Severity rises as the rest gets shorter, so
    /// its comparisons run the other way from the driving messages.
    /// </summary>
    public class n_561_msg_DobaOdpocinkuPod9Hodin : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_4";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaOdpocinkuDenni;
            }
        }

        /// <summary>
        /// Rest minutes actually taken, used for the percentage, the severity and the text.
        /// </summary>
        double _MinutOdpocinku;
        public double MinutOdpocinku
        {
            get { return _MinutOdpocinku; }
            set { _MinutOdpocinku = value; }
        }



        public n_561_msg_DobaOdpocinkuPod9Hodin()
        {

        }

        public n_561_msg_DobaOdpocinkuPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
            // Here the measured value is a shortfall under the 540-minute limit rather than an
            // excess over it.
            VypoctiProcenta(540, MinutOdpocinku);
        }
     

        public override string Text
        {
            // The resource key differs in wording from the class name but is the template used for
            // this message.
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaDobaOdpocinkuMene9Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku)); }
        }

        public override double PlanPozadavekPrestavky
        {
            get
            {
                // A planner is told to take a full 540-minute rest whatever was actually taken.
                return 540; 
            }
        }


        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // More than 480 minutes of rest is mild, more than 420 is serious, and anything at
                // or below 420 is very serious. For example, 450 minutes gives Zavazne.
                if (MinutOdpocinku > (60 * 8)) return AetrMessageZavaznost.Mirne;
                if (MinutOdpocinku > (60 * 7)) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }


        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }
        

        public override string Clanek
        {
            get { return "8"; }
        }
        public override string Odstavec
        {
            get { return "2a"; }
        }
    }


    /// <summary>
    /// Warning-type message for a daily rest shorter than 660 minutes, graded by how short the rest
    /// was.
    /// </summary>
    public class n_561_msg_DobaOdpocinkuPod11Hodin : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_1";
            }
        }


        double _MinutOdpocinku;
        public double MinutOdpocinku
        {
            get { return _MinutOdpocinku; }
            set { _MinutOdpocinku = value; }
        }



        public n_561_msg_DobaOdpocinkuPod11Hodin()
        {

        }

        public n_561_msg_DobaOdpocinkuPod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
            // 660 minutes is passed as the limit for the percentage.
            VypoctiProcenta(660, MinutOdpocinku);
        }


        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaOdpocinkuPod11Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // More than 600 minutes is mild and more than 510 (60 * 8 + 30) is serious. For
                // example, 540 gives Zavazne, while 510 itself already counts as VelmiZavazne
                // because the comparison is strict.
                if (MinutOdpocinku > (60 * 10)) return AetrMessageZavaznost.Mirne;
                if (MinutOdpocinku > (60 * 8) + 30) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }



        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Warning; }
        }


        public override string Clanek
        {
            get { return "7"; }
        }
        public override string Odstavec
        {
            get { return "2a"; }
        }
    }


    /// <summary>
    /// Error for a rest shorter than 540 minutes that is reported under its own ID, resource
    /// template and legal reference. Its limit and grading are the same as those of the 540-minute
    /// rest message above.
    /// </summary>
    public class n_561_msg_DobaOdpocinku30Pod9Hodin : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_5";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaOdpocinkuDenni;
            }
        }

        double _MinutOdpocinku;
        public double MinutOdpocinku
        {
            get { return _MinutOdpocinku; }
            set { _MinutOdpocinku = value; }
        }



        public n_561_msg_DobaOdpocinku30Pod9Hodin()
        {

        }

        public n_561_msg_DobaOdpocinku30Pod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
            // Same 540-minute limit as the other short-rest error.
            VypoctiProcenta(540, MinutOdpocinku);
        }
        
        
        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaOdpocinku30Pod9Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku)); }
        }

      

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Identical thresholds to the other 540-minute rest check: above 480 is mild,
                // above 420 is serious, and 420 or less is very serious.
                if (MinutOdpocinku > (60 * 8)) return AetrMessageZavaznost.Mirne;
                if (MinutOdpocinku > (60 * 7)) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
       



        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "8"; }
        }
        public override string Odstavec
        {
            get { return "3a"; }
        }
    }

    /// <summary>
    /// Reports a breach found over an interval without any measured minutes. It is graded by the
    /// interval length from the base class, and it always carries a comment that is attached at
    /// construction.
    /// </summary>
    public class n_561_msg_PorusenaOsadkaRizenim : n_561_message
    {
        /// <summary>
        /// Fixed comment attached to this message; its text comes entirely from the localized
        /// resource.
        /// </summary>
        public class CommentMsg : AetrMessageComment
        {
            public override string Text
            {
                get { return n_561_LNG.n_561_cmt_RozhodnutiKontrolora; }
            }
        }
        public override string ID
        {
            get
            {
                return "n_561_3";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                // Not assigned to any of the time-based classes used by the other messages.
                return AetrMessageClass.None;
            }
        }



        public n_561_msg_PorusenaOsadkaRizenim()
        {
            // Both constructors attach the comment, so Poznamka is set however the message is
            // created.
            Poznamka = new CommentMsg();
        }

        public n_561_msg_PorusenaOsadkaRizenim(DateTime CAS_OD, DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Poznamka = new CommentMsg();
        }

        public override string Text
        {
            // The template is filled with no parameters, since this message carries no measured
            // minutes.
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_PorusenaOsadkaRizenim); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get 
            {
                // Uses MinuteLength of the whole interval: over 60 minutes is very serious, over
                // 30 is serious, and otherwise mild. For example, 45 minutes gives Zavazne.
                if (MinuteLength > 60) return AetrMessageZavaznost.VelmiZavazne;
                if (MinuteLength > 30) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.Mirne;
            }
        }
       

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "6"; }
        }
        public override string Odstavec
        {
            get { return "1"; }
        }
        public override string Pismeno
        {
            get { return "d"; }
        }
    }



    /// <summary>
    /// Reports an overlong gap between two weekly rests, measured in minutes. Its grading lies at 7
    /// and 8 days.
    /// </summary>
    public class n_561_msg_PrekrocenaDobaMeziTOD : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_0";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaOdpocinkuTydenni;
            }
        }

        /// <summary>
        /// Minutes between the two rests; this is the only input to the severity and the text.
        /// </summary>
        double _MinutMeziTOD;
        public double MinutMeziTOD
        {
            get { return _MinutMeziTOD; }
            set { _MinutMeziTOD = value; }
        }


        public n_561_msg_PrekrocenaDobaMeziTOD()
        {

        }

        public n_561_msg_PrekrocenaDobaMeziTOD(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            MinutMeziTOD = minutMeziTOD;
        }



        public override double PlanPozadavekPrestavky
        {
            get
            {
                // A planner is asked for a rest of 1440 minutes, which is one day.
                return 24 * 60;
            }
        }

        public override string Text
        {
            // MinToStr is used here instead of MinToHHMMStr, so this gap is formatted differently
            // from the driving and rest messages.
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_PrekrocenaDobaMeziTOD, AetrUtils.MinToStr(MinutMeziTOD)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 10080 minutes (7 days) is mild, below 11520 (8 days) is serious, and
                // otherwise very serious. For example, 10500 minutes gives Zavazne.
                if (MinutMeziTOD < 60 * 24 * 7) return AetrMessageZavaznost.Mirne;
                if (MinutMeziTOD < 60 * 24 * 8) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }


        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "8"; }
        }
        public override string Odstavec
        {
            get { return "3a"; }
        }

    }

    /// <summary>
    /// Irregular-transport variant of the gap between weekly rests, graded at 13 and 14 days
    /// instead of 7 and 8.
    /// </summary>
    public class n_561_msg_PrekrocenaDobaMeziTODnepravidelna : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_0_0";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
             
            get
            {
                return AetrMessageClass.DobaOdpocinkuTydenni;
            }
        }

        double _MinutMeziTOD;
        public double MinutMeziTOD
        {
            get { return _MinutMeziTOD; }
            set { _MinutMeziTOD = value; }
        }


        public n_561_msg_PrekrocenaDobaMeziTODnepravidelna()
        {

        }

        public n_561_msg_PrekrocenaDobaMeziTODnepravidelna(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            MinutMeziTOD = minutMeziTOD;
        }


        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_PrekrocenaDobaMeziTODnepravidelna, AetrUtils.MinToStr(MinutMeziTOD)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 18720 minutes (13 days) is mild and below 20160 (14 days) is serious. For
                // example, 19000 minutes gives Zavazne.
                if (MinutMeziTOD < 60 * 24 * 13) return AetrMessageZavaznost.Mirne;
                if (MinutMeziTOD < 60 * 24 * 14) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }


        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "8"; }
        }
        public override string Odstavec
        {
            get { return "3a"; }
        }
        public override string Pismeno
        {
            get { return "a"; }
        }
    }



    /// <summary>
    /// Reports two shortened weekly rests, keeping both rest objects and their lengths. Severity is
    /// judged on the longer of the two.
    /// </summary>
    public class n_561_msg_DvaZkraceneTOD: n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_2";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
             
            get
            {
                return AetrMessageClass.DobaOdpocinkuTydenni;
            }
        }

        /// <summary>
        /// Copied from TOD1.MinuteLength at construction, so later changes to TOD1 do not update
        /// it.
        /// </summary>
        double _Tod1Minutes;
        public double Tod1Minutes
        {
            get { return _Tod1Minutes; }
            set { _Tod1Minutes = value; }
        }

        double _Tod2Minutes;
        public double Tod2Minutes
        {
            get { return _Tod2Minutes; }
            set { _Tod2Minutes = value; }
        }

        /// <summary>
        /// Used only by Details for the printed ranges; it is null when the parameterless
        /// constructor was used.
        /// </summary>
        AetrTOD _TOD1;
        public AetrTOD TOD1
        {
            get { return _TOD1; }
            set { _TOD1 = value; }
        }
       
       AetrTOD _TOD2;
       public AetrTOD TOD2
        {
            get { return _TOD2; }
            set { _TOD2 = value; }
       }


       public n_561_msg_DvaZkraceneTOD()
        {

        }

        public n_561_msg_DvaZkraceneTOD(DateTime CAS_OD, DateTime CAS_DO, AetrTOD TOD1, AetrTOD TOD2)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.TOD1 = TOD1;
            this.TOD2 = TOD2;
            // Both TOD arguments are dereferenced here, so this constructor needs them to be
            // non-null.
            Tod1Minutes = TOD1.MinuteLength;
            Tod2Minutes = TOD2.MinuteLength;
        }

        public override double PlanPozadavekPrestavky
        {
            get
            {
                // 60 * 45 gives 2700 minutes, that is 45 hours of rest requested for planning.
                return 60 * 45;
            }
        }


        public override string Text
        {
            // Both rest lengths are passed to the template in order as hours and minutes.
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DvaZkraceneTOD, AetrUtils.MinToHHMMStr(Tod1Minutes), AetrUtils.MinToHHMMStr(Tod2Minutes)); }
        }

        public override string Details
        {
            get
            {
                // The null check covers messages made by the parameterless constructor. Without
                // both TODs, the base Details is returned instead of the listing of the two
                // ranges.
                if (TOD1 != null && TOD2 != null)
                {
                    return ToString() + " v rozmezí :\r\n" + 
                        TOD1.ToString() + " a \r\n" + 
                        TOD2.ToString() + "\r\n";
                }

                return base.Details;
            }
        }
       

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Only the longer of the two rests decides the severity.
                double max = Tod1Minutes;
                if (Tod2Minutes > max) max = Tod2Minutes;

                // At least 2520 minutes (42 hours) is mild and at least 2160 (36 hours) is
                // serious. For example, rests of 2400 and 2000 minutes give a maximum of 2400 and
                // so Zavazne.
                if (max >= 60 * 42) return AetrMessageZavaznost.Mirne;
                if (max >= 60 * 36) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }



        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "8"; }
        }
        public override string Odstavec
        {
            get { return "3a"; }
        }

    }

    /// <summary>
    /// Reports weekly driving above 3360 minutes (56 hours). It has a four-level grading and a
    /// planning correction toward that limit.
    /// </summary>
    public class n_561_msg_DobaRizeniVTydnuViceNez56Hodin : n_561_message
    {
        public override string ID
        {
            get
            {
                return "n_561_7";
            }
        }
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessageClass.DobaRizeniTydenni;
            }
        }

        /// <summary>
        /// Weekly driving minutes; the severity and the correction read this field directly.
        /// </summary>
        double _Rizeni;
        public double Rizeni
        {
            get { return _Rizeni; }
            set { _Rizeni = value; }
        }


        public override double PlanKorekceRizeni
        {
            get
            {
                // 56 * 60 = 3360, so 3500 minutes of weekly driving gives -140. The result is
                // positive when driving is under the limit.
                return 56 * 60 - _Rizeni;
            }
        }


        public override double PlanPozadavekPrestavky
        {
            get
            {
                return base.PlanPozadavekPrestavky;
            }
        }

        public override DateTime PlanPozadavekKoncePrestavky
        {
            get
            {
                // The planned end of the break is the end of the reported interval itself.
                return CAS_DO;
            }
        }

        public n_561_msg_DobaRizeniVTydnuViceNez56Hodin()
        {

        }

        public n_561_msg_DobaRizeniVTydnuViceNez56Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Rizeni = rizeni;
            // The weekly limit of 3360 minutes goes to the percentage calculation together with
            // the measured driving.
            VypoctiProcenta(56 * 60, rizeni);
        }


        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_561_LNG.n_561_msg_DobaRizeniVTydnuViceNez56Hodin, AetrUtils.MinToHHMMStr(Rizeni)); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 3600 minutes (60 h) is mild, below 3900 (65 h) serious, below 4200 (70 h)
                // very serious, and otherwise Nejzavaznejsi. For example, 4000 minutes gives
                // VelmiZavazne.
                if (_Rizeni < (60 * 60)) return AetrMessageZavaznost.Mirne;
                if (_Rizeni < (60 * 65)) return AetrMessageZavaznost.Zavazne;
                if (_Rizeni < (60 * 70)) return AetrMessageZavaznost.VelmiZavazne;
                return AetrMessageZavaznost.Nejzavaznejsi;
            }
        }



        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }


        public override string Clanek
        {
            get { return "7"; }
        }
        public override string Odstavec
        {
            get { return "2a"; }
        }
    }

     
}
