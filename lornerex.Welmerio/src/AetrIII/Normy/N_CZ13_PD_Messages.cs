/*
 * Defines the violation messages the norm adds. Each one stores its time span in CAS_OD and CAS_DO
 * plus one minute figure. It formats that figure as hours and minutes into a localized text and
 * grades severity in three steps from that same figure. The shared base class supplies the law
 * fields, whose code is the same a.cz call as the norm's Name. Each subclass then fixes its error
 * class, article, paragraph and thresholds. Every message reports itself as an Error.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;


namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Base for every message of this norm. ZakonKod returns the same code as n_CZ13_PD.Name, which
    /// ties each message to the norm.
    /// </summary>
    public abstract class n_CZ13_PD_message : AetrMessage
    {
        public override string Zakon => n_CZ13_PD_LNG.norma262;
        public override string ZakonKod => a.cz.늂닓();
        public override string ZakonHtmlID => a.cz.늂늵();
    }

    public class n_CZ13_PD_msg_NeposkytnutiPrestavkyVPraci : n_CZ13_PD_message
    {
        /// <summary>
        /// Summed work minutes of the block without a sufficient break, as passed in by
        /// VyhlasPoruseni.
        /// </summary>
        double minutDelkySmeny;

        public override AetrMessageClass ErrorClass => AetrMessageClass.PrestavkyVPraci;
        public double MinutDelkySmeny { get => minutDelkySmeny; set => minutDelkySmeny = value; }

        public n_CZ13_PD_msg_NeposkytnutiPrestavkyVPraci()
        {
        }

        public n_CZ13_PD_msg_NeposkytnutiPrestavkyVPraci(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text
        {
            get
            {
                // Fills the localized template with the minutes converted by MinToHHMMStr. The
                // other messages build their text the same way.
                return
                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_CZ13_PD_msg_NeposkytnutiPrestavkyVPraci,
                        AetrUtils.MinToHHMMStr(MinutDelkySmeny));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Grades by how far the block passed the 360-minute limit: under 390 is mild,
                // under 420 serious, and anything longer very serious. E.g. 400 minutes is
                // serious.
                if (MinutDelkySmeny < 390)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (MinutDelkySmeny < 420)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => a.cz.뉮늿();
        public override string Odstavec => a.cz.늩다();
    }


    /// <summary>
    /// Raised by Test when less than 1440 rest minutes fall in the 168 hours after a TOD.
    /// </summary>
    public class n_5CZ13_PD_msg_NepretrzityOdpocinekVTydnuMeneNez24 : n_CZ13_PD_message
    {
        /// <summary>
        /// Total rest minutes found in the 168-hour window.
        /// </summary>
        double minutOdpocinku;

        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaOdpocinkuTydenni;
        public double MinutOdpocinku { get => minutOdpocinku; set => minutOdpocinku = value; }

        public n_5CZ13_PD_msg_NepretrzityOdpocinekVTydnuMeneNez24()
        {
        }

        public n_5CZ13_PD_msg_NepretrzityOdpocinekVTydnuMeneNez24(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Text
        {
            get
            {
                return
                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_5CZ13_PD_msg_NepretrzityOdpocinekVTydnuMeneNez24,
                        AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // The two bounds are 1380 and 1200, i.e. 60 and 240 minutes short of 1440. More
                // than 1380 is mild, more than 1200 serious, and the rest very serious. E.g. 1300
                // minutes is serious.
                if (MinutOdpocinku > 2040-660)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (MinutOdpocinku > 1860-660)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => a.cz.뉮늂();
        public override string Odstavec => a.cz.늩닄();
    }


    /// <summary>
    /// Raised by Test when less than 4200 rest minutes fall in the 336 hours after a TOD.
    /// </summary>
    public class n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70 : n_CZ13_PD_message
    {
        double minutOdpocinku;

        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaOdpocinkuDvouTydenni;
        public double MinutOdpocinku { get => minutOdpocinku; set => minutOdpocinku = value; }

        public n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70()
        {
        }

        public n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Text
        {
            get
            {
                return
                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70,
                        AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // The weekly message's margins (60 and 240 minutes short) under the 70 h limit:
                // more than 4140 is mild, more than 3960 serious. E.g. 2100 minutes is very serious.
                if (MinutOdpocinku > 4200-60)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (MinutOdpocinku > 4200-240)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        /// <summary>
        /// Uses the same article and paragraph as the 168-hour rest message.
        /// </summary>
        public override string Clanek => a.cz.뉮늂();
        public override string Odstavec => a.cz.늩닄();
    }



    /// <summary>
    /// Raised by TestDay when the continuous rest in a day's window is under 480 minutes.
    /// </summary>
    public class n_5CZ13_PD_msg_NepretrzityOdpocinekMeziSmenamiMeneNez8H : n_CZ13_PD_message
    {
        double minutOdpocinku;

        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaOdpocinkuDenni;
        public double MinutOdpocinku { get => minutOdpocinku; set => minutOdpocinku = value; }

        public n_5CZ13_PD_msg_NepretrzityOdpocinekMeziSmenamiMeneNez8H()
        {
        }

        public n_5CZ13_PD_msg_NepretrzityOdpocinekMeziSmenamiMeneNez8H(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Text
        {
            get
            {
                return
                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_5CZ13_PD_msg_NepretrzityOdpocinekMeziSmenamiMeneNez8H,
                        AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // More than 450 (at most 30 short) is mild and more than 360 serious. E.g. 420
                // minutes is serious, because it is not above 450.
                if (MinutOdpocinku > 480-30)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (MinutOdpocinku > 390 - 30)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => a.cz.뉮닒();
        public override string Odstavec => a.cz.늩늞();
    }

    /// <summary>
    /// Holds how many minutes the next day's rest fell short of 720 plus the earlier shortfall, as
    /// computed in TestDay.
    /// </summary>
    public class n_5CZ13_PD_msg_NenahrazenZkracenyOdpocinek : n_CZ13_PD_message
    {
        double chybiMinutOdpocinku;

        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaOdpocinkuDenni;
        public double ChybiMinutOdpocinku { get => chybiMinutOdpocinku; set => chybiMinutOdpocinku = value; }

        public n_5CZ13_PD_msg_NenahrazenZkracenyOdpocinek()
        {
        }

        public n_5CZ13_PD_msg_NenahrazenZkracenyOdpocinek(DateTime CAS_OD, DateTime CAS_DO, double ChybiMinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.ChybiMinutOdpocinku = ChybiMinutOdpocinku;
        }

        public override string Text
        {
            get
            {
                return
                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_5CZ13_PD_msg_NenahrazenZkracenyOdpocinek,
                        AetrUtils.MinToHHMMStr(ChybiMinutOdpocinku));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Under 30 missing minutes is mild, under 60 serious. E.g. the 60 missing minutes
                // from a 600-minute rest followed by a 780-minute one is very serious, since 60 is
                // not under 60.
                if (ChybiMinutOdpocinku < 30)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (ChybiMinutOdpocinku < 60)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => a.cz.뉮닒();
        public override string Odstavec => a.cz.늩늞();
    }

    


    /// <summary>
    /// Raised by TestDay when work in a 7-day window from a day start exceeds 2400 minutes.
    /// </summary>
    public class n_CZ13_PD_msg_PracovniDobaVTydnuViceNez40h : n_CZ13_PD_message
    {
        double minutPrace;

        public override AetrMessageClass ErrorClass => AetrMessageClass.PracovniDobaTydenni;
        public double MinutPrace { get => minutPrace; set => minutPrace = value; }

        public n_CZ13_PD_msg_PracovniDobaVTydnuViceNez40h()
        {
        }

        public n_CZ13_PD_msg_PracovniDobaVTydnuViceNez40h(DateTime CAS_OD, DateTime CAS_DO, double MinutPrace)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPrace = MinutPrace;
        }

        public override string Text
        {
            get
            {
                return

                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_CZ13_PD_msg_PracovniDobaVTydnuViceNez40h,
                        AetrUtils.MinToHHMMStr(MinutPrace));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Under 2460 (less than an hour over 40 h) is mild, under 2700 serious. E.g. 2500
                // minutes is serious.
                if (MinutPrace < 41 * 60)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (MinutPrace < 45 * 60)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => a.cz.뉮늰();
        public override string Odstavec => a.cz.늩다();
    }


    /// <summary>
    /// Raised by TestDay when one shift sums to more than 720 minutes. The same message is also
    /// used for a night shift over 600 minutes.
    /// </summary>
    public class n_CZ13_PD_msg_DelkaSmenyDelsiNez12Hodin : n_CZ13_PD_message
    {
        double minutSmeny;

        public override AetrMessageClass ErrorClass => AetrMessageClass.DelkaSmeny;
        public double MinutSmeny { get => minutSmeny; set => minutSmeny = value; }

        public n_CZ13_PD_msg_DelkaSmenyDelsiNez12Hodin()
        {
        }

        public n_CZ13_PD_msg_DelkaSmenyDelsiNez12Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutSmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutSmeny = MinutSmeny;
        }

        public override string Text
        {
            get
            {
                return
                    AetrUtils.PrepareParams(
                        n_CZ13_PD_LNG.n_CZ13_PD_msg_DelkaSmenyDelsiNez12Hodin,
                        AetrUtils.MinToHHMMStr(MinutSmeny));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Under 780 is mild, under 840 serious. E.g. an 800-minute shift is serious, and a
                // 650-minute night shift is mild.
                if (MinutSmeny < 13 * 60)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                if (MinutSmeny < 14 * 60)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => a.cz.뉮뉮();
        public override string Odstavec => a.cz.늍();
    }


}
