/*
 * Messages raised by the 589_2002 norm. Each threshold message stores its interval and a minute
 * count. It formats its text through AetrUtils.PrepareParams with the minutes as HH:MM, and grades
 * severity as mild, serious or very serious by fixed minute steps above the limit. The two rest
 * messages show no count; they take their severity from the 561 or AETR message they wrap and keep
 * that message as their detail. Every class also has a parameterless constructor, which leaves the
 * minutes at 0 or the severity at mild.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public abstract class n_589_PD_CR_message : AetrMessage
    {
        /// <summary>
        /// Law name and code shared by every message of this norm unless a subclass overrides them.
        /// </summary>
        public override string Zakon { get { return n_589_PD_CR_LNG.norma; } }
        public override string ZakonKod { get { return AetrZakonikPrace.Kod_589_2002; } }

        /// <summary>
        /// Protected, so only the concrete message classes below can be created.
        /// </summary>
        protected n_589_PD_CR_message() { }
    }

    public class n_589_PD_CR_msg_PracDobaVTydnuViceNez40Hodin : n_589_PD_CR_message
    {
        /// <summary>
        /// This is the only message here with ErrorClass None and type Warning; all the others are
        /// errors with their own class.
        /// </summary>
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.None; } }

        public n_589_PD_CR_msg_PracDobaVTydnuViceNez40Hodin() { }

        double _MinutPracovniDoby;

        public n_589_PD_CR_msg_PracDobaVTydnuViceNez40Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public double MinutPracovniDoby
        {
            get { return _MinutPracovniDoby; }
            set { _MinutPracovniDoby = value; }
        }

        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_PracDobaVTydnuViceNez40Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby)); } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Thresholds are 2460 and 3000 minutes: 2430 (40:30) is mild, 2460 (41 h) is
                // serious, and 3000 (50 h) or more is very serious.
                if (MinutPracovniDoby < 41 * 60) return AetrMessageZavaznost.Mirne;
                if (MinutPracovniDoby < 50 * 60) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type { get { return AetrMessageType.Warning; } }
        public override string Clanek { get { return AetrZakonikPrace.Clanek341141342; } }
        public override string Odstavec { get { return AetrConsts.Odstavec4; } }
        /// <summary>
        /// Overrides the base Zakon, so this message names the labour-code text instead of the norm
        /// description.
        /// </summary>
        public override string Zakon { get { return n_589_PD_CR_LNG.normaZakonikPrace; } }
    }

    public class n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin : n_589_PD_CR_message
    {
        /// <summary>
        /// Unlike the 40-hour message, this one is an Error in the weekly working-time class.
        /// </summary>
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.PracovniDobaTydenni; } }

        public n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin() { }

        double _MinutPracovniDoby;

        public n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public double MinutPracovniDoby
        {
            get { return _MinutPracovniDoby; }
            set { _MinutPracovniDoby = value; }
        }

        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby)); } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Thresholds are 3660 and 4200 minutes: 3650 is mild, 3660 is serious, and 4200
                // (70 h) or more is very serious.
                if (MinutPracovniDoby < 61 * 60) return AetrMessageZavaznost.Mirne;
                if (MinutPracovniDoby < 70 * 60) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type { get { return AetrMessageType.Error; } }
        public override string Clanek { get { return AetrZakonikPrace.Clanek3419; } }
        public override string Odstavec { get { return AetrConsts.Odstavec4; } }
    }

    public class n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin : n_589_PD_CR_message
    {
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.DelkaSmeny; } }

        public n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin() { }

        /// <summary>
        /// Holds the whole shift length in minutes, breaks included, as summed in TestDay.
        /// </summary>
        double _MinutDelkySmeny;

        public n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public double MinutDelkySmeny
        {
            get { return _MinutDelkySmeny; }
            set { _MinutDelkySmeny = value; }
        }

        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }
        /// <summary>
        /// Shift minutes are compared against 840 and 900. Anything below 840 minutes (14 h) is
        /// mild, 840 to 899 is serious, and 900 (15 h) or more is very serious.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 14 * 60) return AetrMessageZavaznost.Mirne;
                if (MinutDelkySmeny < 15 * 60) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type { get { return AetrMessageType.Error; } }
        public override string Clanek { get { return AetrZakonikPrace.Clanek3419; } }
        public override string Odstavec { get { return AetrConsts.Odstavec3; } }
    }

    public class n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin : n_589_PD_CR_message
    {
        /// <summary>
        /// Raised only for shifts that contain night minutes, so it uses its own night-shift error
        /// class.
        /// </summary>
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.DelkaSmenyVNoci; } }

        public n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin() { }

        double _MinutDelkySmeny;

        public n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public double MinutDelkySmeny
        {
            get { return _MinutDelkySmeny; }
            set { _MinutDelkySmeny = value; }
        }

        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Thresholds are 630 and 660 minutes: 620 is mild, 640 is serious, and 660 (11 h)
                // or more is very serious.
                if (MinutDelkySmeny < 10.5 * 60) return AetrMessageZavaznost.Mirne;
                if (MinutDelkySmeny < 11 * 60) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type { get { return AetrMessageType.Error; } }
        public override string Clanek { get { return AetrZakonikPrace.Clanek3419; } }
        public override string Odstavec { get { return AetrConsts.Odstavec3; } }
    }

    public class n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami : n_589_PD_CR_message
    {
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.DobaOdpocinkuDenni; } }

        public n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami() { }

        /// <summary>
        /// Stays mild when the parameterless constructor is used; the full constructor copies the
        /// wrapped message's severity.
        /// </summary>
        AetrMessageZavaznost _Zavaznost = AetrMessageZavaznost.Mirne;
        public n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami(DateTime CAS_OD, DateTime CAS_DO, AetrMessageZavaznost zavaznost, AetrMessage detailMessage)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            _Zavaznost = zavaznost;
            // The wrapped message from the other norm is kept as detail, so its own data remains
            // reachable.
            this.DetailMessages.Add(detailMessage);
        }
        /// <summary>
        /// The text takes no parameters; the times come from CAS_OD and CAS_DO.
        /// </summary>
        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami, null); } }
        public override AetrMessageZavaznost Zavaznost { get { return _Zavaznost; } }
        public override AetrMessageType Type { get { return AetrMessageType.Error; } }
        public override string Clanek { get { return AetrZakonikPrace.Clanek384; } }
        public override string Odstavec { get { return AetrConsts.Odstavec1; } }
    }

    public class n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu : n_589_PD_CR_message
    {
        /// <summary>
        /// Same shape as the between-shift rest message, but in the weekly rest class and citing a
        /// different article.
        /// </summary>
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.DobaOdpocinkuTydenni; } }

        public n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu() { }

        AetrMessageZavaznost _Zavaznost = AetrMessageZavaznost.Mirne;
        public n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu(DateTime CAS_OD, DateTime CAS_DO, AetrMessageZavaznost zavaznost, AetrMessage detailMessage)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            _Zavaznost = zavaznost;
            this.DetailMessages.Add(detailMessage);
        }
        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu, null); } }
        public override AetrMessageZavaznost Zavaznost { get { return _Zavaznost; } }
        public override AetrMessageType Type { get { return AetrMessageType.Error; } }
        public override string Clanek { get { return AetrZakonikPrace.Clanek38; } }
        public override string Odstavec { get { return AetrConsts.Odstavec1; } }
    }

    public class n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin : n_589_PD_CR_message
    {
        public override AetrMessageClass ErrorClass { get { return AetrMessageClass.PrestavkyVPraci; } }

        public n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin() { }

        /// <summary>
        /// Holds the work minutes summed by the break walk (state.SumPrace), not the shift length.
        /// </summary>
        double _MinutDelkySmeny;

        public n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public double MinutDelkySmeny
        {
            get { return _MinutDelkySmeny; }
            set { _MinutDelkySmeny = value; }
        }

        public override string Text { get { return AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Thresholds are 390 and 420 minutes: 380 is mild, 400 is serious, and 420 (7 h)
                // or more is very serious.
                if (MinutDelkySmeny < 6.5 * 60) return AetrMessageZavaznost.Mirne;
                if (MinutDelkySmeny < 7 * 60) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type { get { return AetrMessageType.Error; } }
        /// <summary>
        /// Cites the same article and paragraph constant as the 40-hour weekly message.
        /// </summary>
        public override string Clanek { get { return AetrZakonikPrace.Clanek341141342; } }
        public override string Odstavec { get { return AetrConsts.Odstavec4; } }
    }
}
