/*
 * Describes one finding over a two-week span. The constructor stores the span in CAS_OD and CAS_DO
 * and the counted minutes in MinutRizeni, and every other value is derived from those minutes on
 * read. Text fills the n_589_MHD_LNG template with the minutes formatted by
 * AetrUtils.MinToHHMMStr. Zavaznost grades the same count, and PlanKorekceRizeni measures it
 * against a 6000-minute figure. The legal-reference properties return fixed values.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin
        : n_589_MHD_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaRizeniDvouTydenni; }
        }

        /// <summary>
        /// Held in minutes, not hours, so every threshold below is multiplied by 60 to match.
        /// </summary>
        private double _MinutRizeni;
        public double MinutRizeni
        {
            get { return _MinutRizeni; }
            set { _MinutRizeni = value; }
        }

        public n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin() : base() { }

        public n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni) : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
        }

        /// <summary>
        /// 100 * 60 = 6000 minutes minus the stored count. For 6300 stored minutes the result is
        /// -300, so any count above 6000 yields a negative value.
        /// </summary>
        public override double PlanKorekceRizeni
        {
            get
            {
                return 100 * 60 - _MinutRizeni;
            }
        }

        public override string Text
        {
            get
            {
                string text = (string)n_589_MHD_LNG.n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin;
                text = AetrUtils.PrepareParams(text,
                    AetrUtils.MinToHHMMStr(this.MinutRizeni));
                return text;
            }
        }

        /// <summary>
        /// Grades the same minutes: 6450 is below 6600 and gives Mirne, 6900 is below 7200 and
        /// gives Zavazne, and 7200 or more gives VelmiZavazne. The bounds are strict, so exactly
        /// 6600 already falls into Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutRizeni < 110 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutRizeni < 120 * 60) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Zakon
        {
            get { return (string)n_589_MHD_LNG.norma478; }
        }

        public override string Clanek
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_034(); }
        }

        public override string Odstavec
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_018(); }
        }

    }
}
