/*
 * Four weekly-level messages: a missing weekly rest, two consecutive shortened weekly rests,
 * weekly driving over 56 hours, and two-week driving over 90 hours. Each stores its period (CAS_OD
 * to CAS_DO) plus the measured values it needs. Severity and the planning properties are then
 * computed from those stored values. The driving messages express their planning correction as the
 * limit minus the measured driving, in minutes.
 */
using System;
using System.Windows.Forms;
using lornerex.Welmerio.AetrIII.Normy.Common;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Carries no measured value, so severity is always VelmiZavazne and the text takes no
    /// parameters.
    /// </summary>
    public class n_TUR_msg_NenalezenTydenniOdpocinek : n_TUR_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni; }
        }

        public n_TUR_msg_NenalezenTydenniOdpocinek()
        {
        }

        public n_TUR_msg_NenalezenTydenniOdpocinek(DateTime CAS_OD, DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        /// <summary>
        /// 24 * 60 = 1440 minutes of required break.
        /// </summary>
        public override double PlanPozadavekPrestavky => 24 * 60;

        public override string Text => ((string)n_TUR_LNG.n_TUR_msg_NenalezenTydenniOdpocinek).PrepareParams();

        public override AetrMessage.AetrMessageZavaznost Zavaznost => AetrMessage.AetrMessageZavaznost.VelmiZavazne;

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek => a.cz.닒닁();
        public override string Odstavec => a.cz.닒늓();


    }

    /// <summary>
    /// Two shortened weekly rests. The two AetrTOD objects are kept for Details, and their lengths
    /// are kept as plain minute counts for the text and severity.
    /// </summary>
    public class n_TUR_msg_DvaZkraceneTOD : n_TUR_message
    {
        double _Tod1;
        double _Tod2;
        AetrTOD _tod1;
        AetrTOD _tod2;


        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni; }
        }


        public double Tod1Minutes
        {
            get { return _Tod1; }
            set { _Tod1 = value; }
        }
        public double Tod2Minutes
        {
            get { return _Tod2; }
            set { _Tod2 = value; }
        }

        public AetrTOD TOD1
        {
            get { return _tod1; }
            set { _tod1 = value; }
        }
        public AetrTOD TOD2
        {
            get { return _tod2; }
            set { _tod2 = value; }
        }


        public n_TUR_msg_DvaZkraceneTOD()
        {
        }

        public n_TUR_msg_DvaZkraceneTOD(DateTime CAS_OD, DateTime CAS_DO, AetrTOD TOD1, AetrTOD TOD2)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.TOD1 = TOD1;
            this.TOD2 = TOD2;
            // The constructor reads MinuteLength from both arguments, so it needs non-null TOD1
            // and TOD2. The lengths are stored as numbers at construction time; assigning TOD1 or
            // TOD2 later does not update Tod1Minutes or Tod2Minutes.
            this.Tod1Minutes = TOD1.MinuteLength;
            this.Tod2Minutes = TOD2.MinuteLength;
        }

        public override double PlanPozadavekPrestavky
        {
            // 45 * 60 = 2700 minutes.
            get { return 45 * 60; }
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_DvaZkraceneTOD).PrepareParams(Tod1Minutes.MinToHHMMStr(), Tod2Minutes.MinToHHMMStr()); }
        }

        public override string Details
        {
            get
            {
                // The parameterless constructor leaves both TOD fields unset, so this falls back
                // to the base Details when either is null.
                if (TOD1 != null && TOD2 != null)
                {
                    return ToString() + a.cz.늰늯() + TOD1.ToString() + a.cz.닒늝() + TOD2.ToString() + a.cz.닌늯();
                }
                else
                {
                    return base.Details;
                }
            }
        }
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity is driven by the longer of the two rests. For example, rests of 40 h
                // and 30 h give a maximum of 2400 minutes; that is below 2520 (42 h) but at least
                // 2160 (36 h), so the result is Zavazne.
                double Minut = Tod1Minutes;

                if (Tod2Minutes > Minut) Minut = Tod2Minutes;

                if (Minut >= 42 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (Minut >= 36 * 60) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek => a.cz.닒닁();

        public override string Odstavec => a.cz.닒늓();
    }

    /// <summary>
    /// Weekly driving above 56 hours. Rizeni holds the measured driving time in minutes.
    /// </summary>
    public class n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin : n_TUR_message
    {
        private double _Rizeni;
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaRizeniTydenni; }
        }


        public double Rizeni
        {
            get { return _Rizeni; }
            set { _Rizeni = value; }
        }


        /// <summary>
        /// The limit of 3360 minutes minus the driving time. It is negative when the limit is
        /// exceeded; for example, 3600 minutes of driving gives -240.
        /// </summary>
        public override double PlanKorekceRizeni => 56 * 60 - _Rizeni;

        public override double PlanPozadavekPrestavky
        {
            get
            {
                // Returns the base value unchanged.
                return base.PlanPozadavekPrestavky;
            }
        }

        public override DateTime PlanPozadavekKoncePrestavky
        {
            get
            {
                // The planned break is taken to end at the end of the reported period.
                return CAS_DO;
            }
        }

        public n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin()
        {
        }

        public n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Rizeni = rizeni;
            VypoctiProcenta(56 * 60, rizeni);
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin).PrepareParams(Rizeni.MinToHHMMStr()); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // The bands are: below 3600 minutes (60 h) Mirne, above 4200 minutes (70 h)
                // VelmiZavazne, and otherwise Zavazne. For example, 3900 is Zavazne, and exactly
                // 4200 is still Zavazne.
                if (_Rizeni < 60 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;

                if (_Rizeni > 70 * 60) return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek => a.cz.늩다();

        public override string Odstavec => a.cz.늍();


    }

    /// <summary>
    /// Same structure as the weekly driving message, with a two-week limit of 5400 minutes.
    /// </summary>
    public class n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin : n_TUR_message
    {
        private double _Rizeni;
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaRizeniDvouTydenni; }
        }

        public double Rizeni
        {
            get { return _Rizeni; }
            set { _Rizeni = value; }
        }

        /// <summary>
        /// For example, 5700 minutes of driving gives 5400 - 5700 = -300.
        /// </summary>
        public override double PlanKorekceRizeni => 90 * 60 - _Rizeni;

        public override DateTime PlanPozadavekKoncePrestavky
        {
            get
            {
                return CAS_DO;
            }
        }
        public n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin()
        {
        }

        public n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(DateTime CAS_OD, DateTime CAS_DO, double rizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Rizeni = rizeni;
            VypoctiProcenta(90 * 60, rizeni);
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin).PrepareParams(Rizeni.MinToHHMMStr()); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // The bands are: below 6000 minutes (100 h) Mirne, above 6750 minutes (112.5 h)
                // VelmiZavazne, and otherwise Zavazne. For example, 6500 is Zavazne.
                if (_Rizeni < 100 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;

                if (_Rizeni > 112.5 * 60) return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                return AetrMessage.AetrMessageZavaznost.Zavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek => a.cz.늩다();

        public override string Odstavec => a.cz.늍();


    }
}
