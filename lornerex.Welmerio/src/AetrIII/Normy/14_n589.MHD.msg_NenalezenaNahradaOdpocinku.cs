/*
 * Records one finding over a span with a minute count in Minut, which appears only in the message
 * text. Text fills the n_589_MHD_LNG template with those minutes formatted by
 * AetrUtils.MinToHHMMStr. Unlike the other messages here, the severity ignores the stored value.
 * The Clanek, Odstavec and Pismeno values match those of
 * n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_NenalezenaNahradaOdpocinku
        : n_589_MHD_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni; }
        }

        /// <summary>
        /// Minutes, since Text passes this value to MinToHHMMStr.
        /// </summary>
        private double _Minut;
        public double Minut
        {
            get { return _Minut; }
            set { _Minut = value; }
        }

        public n_589_MHD_msg_NenalezenaNahradaOdpocinku() : base() { }

        public n_589_MHD_msg_NenalezenaNahradaOdpocinku(DateTime CAS_OD, DateTime CAS_DO, double minut) : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.Minut = minut;
        }


        public override string Zakon
        {
            get { return (string)n_589_MHD_LNG.norma589; }
        }

        public override string Text
        {
            get
            {
                string text = (string)n_589_MHD_LNG.n_589_MHD_msg_NenalezenaNahradaOdpocinku;
                text = AetrUtils.PrepareParams(text,
                    AetrUtils.MinToHHMMStr(this.Minut));
                return text;
            }
        }

        /// <summary>
        /// Constant Zavazne, so a Minut of 30 and a Minut of 600 are graded alike.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get { return AetrMessage.AetrMessageZavaznost.Zavazne; }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_035(); }
        }

        public override string Odstavec
        {
            get { return n_589_MHD_cls.n_589_MHD_cls017_3a(); }
        }

        public override string Pismeno
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_017f(); }
        }
    }
}
