/*
 * Records a calendar week whose summed work time, computed by TestKalendWeek in n_589_MHD_PD,
 * exceeded 2400 minutes. CAS_OD and CAS_DO are that week's UTC calendar bounds. The total is
 * printed with AetrUtils.MinToHHMMStr and graded in three steps.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_PD_msg_PracovniDobaVTydnuDelsiJak40Hodin
        : n_589_MHD_PD_message
    {
        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.PracovniDobaTydenni; }
        }

        private double _MinutPracovniDoby;
        /// <summary>Doba pracovní v minutách.</summary>
        public double MinutPracovniDoby
        {
            get { return _MinutPracovniDoby; }
            set { _MinutPracovniDoby = value; }
        }

        public n_589_MHD_PD_msg_PracovniDobaVTydnuDelsiJak40Hodin() : base() { }

        public n_589_MHD_PD_msg_PracovniDobaVTydnuDelsiJak40Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }


        public override string Text
        {
            get
            {
                string text = (string)n_589_MHD_PD_LNG.n_589_MHD_PD_msg_PracovniDobaVTydnuDelsiJak40Hodin;
                text = AetrUtils.PrepareParams(text,
                    AetrUtils.MinToHHMMStr(this.MinutPracovniDoby));
                return text;
            }
        }

        /// <summary>
        /// Starting from TestKalendWeek's floor of 2400, values below 2460 (41 h) give Mirne, below
        /// 2700 (45 h) give Zavazne, and anything else gives VelmiZavazne. A 2520-minute week is
        /// therefore Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 41 * 60) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutPracovniDoby < 45 * 60) return AetrMessage.AetrMessageZavaznost.Zavazne;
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

        /// <summary>
        /// The only one of the three PD messages whose Odstavec comes from n_589_MHD_cls018c rather
        /// than n_589_MHD_cls017_3a.
        /// </summary>
        public override string Odstavec
        {
            get { return n_589_MHD_cls.n_589_MHD_cls018c(); }
        }
    }


}
