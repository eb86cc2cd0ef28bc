/*
 * Records a day with night work whose total work time, summed by TestDay in n_589_MHD_PD, exceeded
 * 600 minutes. The stored value is the whole-day total, not only the night part. That value drives
 * both the text, formatted with AetrUtils.MinToHHMMStr, and the grading.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_PD_msg_DelkaSmenyVNociDelsiNez10Hodin
        : n_589_MHD_PD_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DelkaSmenyVNoci; }
        }

        private double _DelkaSmeny;
        /// <summary>Délka směny v minutách.</summary>
        public double DelkaSmeny
        {
            get { return _DelkaSmeny; }
            set { _DelkaSmeny = value; }
        }

        public n_589_MHD_PD_msg_DelkaSmenyVNociDelsiNez10Hodin() : base() { }

        public n_589_MHD_PD_msg_DelkaSmenyVNociDelsiNez10Hodin(DateTime CAS_OD, DateTime CAS_DO, double DelkaSmeny)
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
                string text = (string)n_589_MHD_PD_LNG.n_589_MHD_PD_msg_DelkaSmenyVNociDelsiNez10Hodin;
                text = AetrUtils.PrepareParams(text, AetrUtils.MinToHHMMStr(this.DelkaSmeny));
                return text;
            }
        }

        /// <summary>
        /// Given TestDay's floor of 600, values above 600 and below 660 give Mirne, 660 up to 780
        /// gives Zavazne, and 780 and above gives VelmiZavazne. A 700-minute night day is therefore
        /// Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (DelkaSmeny < 11 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (DelkaSmeny < 13 * 60) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        /// <summary>
        /// Shares its Clanek and Odstavec values with n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin.
        /// </summary>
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
