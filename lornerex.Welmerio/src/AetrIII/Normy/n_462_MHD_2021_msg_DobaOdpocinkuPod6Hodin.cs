/*
 * Carries a daily-rest finding together with the measured rest in minutes, whose severity grows as
 * that rest gets shorter. The creator passes the span and the minutes; Text renders the minutes as
 * hours and minutes through MinToHHMMStr, and Zavaznost grades them.
 */
using lornerex.Welmerio.AetrIII.Core;
namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_2021_msg_DobaOdpocinkuPod6Hodin : n_462_MHD_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;
            }
        }



        private double _MinutOdpocinku;
        public double MinutOdpocinku
        {
            get
            {
                return _MinutOdpocinku;
            }
            set
            {
                _MinutOdpocinku = value;
            }
        }

        public n_462_MHD_2021_msg_DobaOdpocinkuPod6Hodin()
        {
        }
        public n_462_MHD_2021_msg_DobaOdpocinkuPod6Hodin(System.DateTime CAS_OD, System.DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // Goes through the public setter, which only stores the value.
            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Text
        {
            get
            {
                return Libs.AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_DobaOdpocinkuPod6Hodin, Libs.AetrUtils.MinToHHMMStr(MinutOdpocinku));
            }
        }

        /// <summary>
        /// Reports 360 minutes (6 * 60) as the break requirement tied to this finding.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get { return 6 * 60; }
        }




        /// <summary>
        /// Grades the rest in minutes: above 300 gives Mirne, above 240 up to 300 gives Zavazne,
        /// and 240 or less gives VelmiZavazne. For example, 270 minutes fails the first test and
        /// passes the second, so it is Zavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutOdpocinku > 300)
                    return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutOdpocinku > 240)
                    return AetrMessage.AetrMessageZavaznost.Zavazne;

                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get
            {
                return AetrMessage.AetrMessageType.Error;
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
                return "2";
            }
        }
    }
}
