/*
 * Records a day whose total work time, summed by TestDay in n_589_MHD_PD with no night part,
 * exceeded 780 minutes. CAS_OD and CAS_DO receive the day's AetrStart and AetrDODStart. The stored
 * minutes feed both the text, formatted with AetrUtils.MinToHHMMStr, and the three-step grading in
 * Zavaznost.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin
        : n_589_MHD_PD_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DelkaSmeny; }
        }

        private double _DelkaSmeny;
        /// <summary>Délka směny v minutách.</summary>
        public double DelkaSmeny
        {
            get { return _DelkaSmeny; }
            set { _DelkaSmeny = value; }
        }

        public n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin() : base() { }

        public n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin(DateTime CAS_OD, DateTime CAS_DO, double DelkaSmeny)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.DelkaSmeny = DelkaSmeny;
        }


        public override string Text
        {
            get
            {
                string text = (string)n_589_MHD_PD_LNG.n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin;
                text = AetrUtils.PrepareParams(text,
                    AetrUtils.MinToHHMMStr(this.DelkaSmeny));
                return text;
            }
        }

        /// <summary>
        /// When raised by TestDay the value is above 780, so Mirne covers 781 to 839, Zavazne
        /// covers 840 to 959, and VelmiZavazne covers 960 and up. A 900-minute day is therefore
        /// Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (DelkaSmeny < 14 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (DelkaSmeny < 16 * 60) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_017(); }
        }

        public override string Odstavec
        {
            get { return n_589_MHD_cls.n_589_MHD_cls017_3a(); }
        }
    }

}
