/*
 * Carries the weekly working-time Warning that n_462_MHD_PD.TestKalendWeek adds, alongside the
 * 48-hour one, when a calendar week's summed minutes pass 3600. It stores the week span and that
 * sum under class PracovniDobaTydenni.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Libs;
using System;
using static lornerex.Welmerio.AetrIII.Normy.n_462_MHD_PD_LNG;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin : n_462_MHD_PD_message
    {


        public override AetrMessageClass ErrorClass
        {
            // Unlike the 48-hour warning, which uses None, this one carries a class.
            get { return AetrMessageClass.PracovniDobaTydenni; }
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

        public n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin()
        {
        }
        public n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin(System.DateTime CAS_OD, System.DateTime CAS_DO, double MinutPracovniDoby)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public override string Text
        {
            get
            {
                // Shows the stored sum formatted as hours and minutes through MinToHHMMStr.
                return AetrUtils.PrepareParams(n_462_MHD_PD_LNG.n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby));
            }
        }

        /// <summary>
        /// Grading starts above the 3600-minute trigger. Below 3900 (65 h) is Mirne, from 3900 to
        /// under 4200 (70 h) is Zavazne, and 4200 or more is VelmiZavazne; 66 hours (3960) is
        /// Zavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 60 * 65)
                    return AetrMessageZavaznost.Mirne;
                if (MinutPracovniDoby < 60 * 70)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get
            {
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
