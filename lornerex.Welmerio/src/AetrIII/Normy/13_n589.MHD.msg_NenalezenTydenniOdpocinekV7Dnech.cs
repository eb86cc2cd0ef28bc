/*
 * Records one finding over a span together with a minute count kept in MinutMeziTOD. Text shows
 * those minutes in hours-and-minutes form. Zavaznost grades them against whole-day thresholds,
 * while PlanPozadavekPrestavky reports a fixed figure that ignores the stored count. The
 * legal-reference properties return fixed values.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech
        : n_589_MHD_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni; }
        }


        /// <summary>
        /// Minutes, compared below against multiples of 24 * 60.
        /// </summary>
        private double _MinutMeziTOD;
        public double MinutMeziTOD
        {
            get { return _MinutMeziTOD; }
            set { _MinutMeziTOD = value; }
        }

        public n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech() : base() { }

        public n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // Assigns the field directly, which has the same effect as the public setter.
            this._MinutMeziTOD = minutMeziTOD;
        }


        /// <summary>
        /// Fixed at 24 * 60 = 1440 minutes whatever MinutMeziTOD holds.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            {
                return 24 * 60;
            }
        }


        public override string Zakon
        {
            get { return (string)n_589_MHD_LNG.norma589; }
        }

        public override string Text
        {
            get
            {
                string text = (string)n_589_MHD_LNG.n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech;
                text = AetrUtils.PrepareParams(text, AetrUtils.MinToHHMMStr(this.MinutMeziTOD));
                return text;
            }
        }

        /// <summary>
        /// Thresholds are whole days in minutes: below 10080 (7 days) gives Mirne, below 11520 (8
        /// days) gives Zavazne, and anything else gives VelmiZavazne. For example, 10500 minutes,
        /// about 7.3 days, lands in Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutMeziTOD < 7 * 24 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutMeziTOD < 8 * 24 * 60) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_036(); }
        }

        public override string Odstavec
        {
            get { return n_589_MHD_cls.n_589_MHD_cls017_3(); }
        }
    }
}
