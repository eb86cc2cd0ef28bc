/*
 * Records one finding that gathers several other messages. The constructor takes a span and an
 * AetrMessages collection, stores its count in Kolikrat and copies the messages into
 * DetailMessages. Text prints that count as a whole number, and Zavaznost grades it. The
 * legal-reference properties, Pismeno included, return fixed values that match those of
 * n_589_MHD_msg_NenalezenaNahradaOdpocinku.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne
        : n_589_MHD_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni; }
        }


        /// <summary>
        /// A count kept as a double; it is cast to int only for display.
        /// </summary>
        private double _Kolikrat;
        public double Kolikrat
        {
            get { return _Kolikrat; }
            set { _Kolikrat = value; }
        }

        public n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne() : base() { }

        public n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne(DateTime CAS_OD, DateTime CAS_DO, AetrMessages msgs)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // Kolikrat is taken from msgs.Count at this moment only. Setting Kolikrat later does
            // not touch DetailMessages, so the two can drift apart.
            this.Kolikrat = msgs.Count;
            this.DetailMessages.AddRange(msgs);
        }


        public override string Zakon
        {
            get { return (string)n_589_MHD_LNG.norma589; }
        }

        public override string Text
        {
            get
            {
                string text = (string)n_589_MHD_LNG.n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne;
                // The cast drops any fraction that a directly set Kolikrat might hold, so 4.0
                // prints as 4.
                text = AetrUtils.PrepareParams(text, ((int)this.Kolikrat).ToString());
                return text;
            }
        }

        /// <summary>
        /// For whole counts, 4 or fewer gives Mirne, exactly 5 gives Zavazne, and 6 or more gives
        /// VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (this._Kolikrat <= 4) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (this._Kolikrat <= 5) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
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
