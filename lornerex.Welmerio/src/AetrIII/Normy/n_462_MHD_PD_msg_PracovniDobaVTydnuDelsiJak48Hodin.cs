/*
 * Carries the weekly working-time Warning that n_462_MHD_PD.TestKalendWeek adds when a calendar
 * week's summed minutes pass 2880. It stores the week span and that sum with ErrorClass None, and
 * Text shows the sum as hours and minutes.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Libs;
using System;
using static lornerex.Welmerio.AetrIII.Normy.n_462_MHD_PD_LNG;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin : n_462_MHD_PD_message
    {


        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.None; }
        }


        private double _MinutPracovniDoby;
        public double MinutPracovniDoby
        {
            get
            {
                return _MinutPracovniDoby;
            }
            set
            {
                _MinutPracovniDoby = value;
            }
        }

        public n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin()
        {
        }
        public n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin(System.DateTime CAS_OD, System.DateTime CAS_DO, double MinutPracovniDoby)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_462_MHD_PD_LNG.n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby));
            }
        }

        /// <summary>
        /// Grading starts above the caller's 2880-minute trigger. Below 3000 (50 h) is Mirne, from
        /// 3000 to under 3300 (55 h) is Zavazne, and 3300 or more is VelmiZavazne; 52 hours (3120)
        /// is Zavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 60 * 50)
                    return AetrMessageZavaznost.Mirne;
                if (MinutPracovniDoby < 60 * 55)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get
            {
                // A Warning rather than an Error, unlike the break message of the same norm.
                return AetrMessageType.Warning;
            }
        }

        public override string Clanek
        {
            get
            {
                return "81";
            }
        }

        public override string Odstavec
        {
            get
            {
                return "6";
            }
        }
    }
}
