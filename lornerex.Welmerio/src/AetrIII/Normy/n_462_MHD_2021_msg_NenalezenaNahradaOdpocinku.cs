/*
 * Carries a daily-rest finding with one minute count, Minut, which Text shows as hours and
 * minutes. Its severity is the fixed value Zavazne whatever Minut holds, so the count affects only
 * the text.
 */
using lornerex.Welmerio.AetrIII.Core;
namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_2021_msg_NenalezenaNahradaOdpocinku : n_462_MHD_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;
            }
        }



        private double _Minut;
        public double Minut
        {
            get
            {
                return _Minut;
            }
            set
            {
                _Minut = value;
            }
        }

        public n_462_MHD_2021_msg_NenalezenaNahradaOdpocinku()
        {
        }
        public n_462_MHD_2021_msg_NenalezenaNahradaOdpocinku(System.DateTime CAS_OD, System.DateTime CAS_DO, double minut)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            // Set through the property, which only stores the value; Minut is not checked for sign
            // or range here.
            Minut = minut;
        }

        public override string Text
        {
            get
            {
                // PrepareParams receives the formatted minutes as the single parameter of the
                // localized string.
                return Libs.AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_NenalezenaNahradaOdpocinku, Libs.AetrUtils.MinToHHMMStr(Minut));
            }
        }




        /// <summary>
        /// Returns Zavazne for every instance; unlike the 6-hour and weekly messages, no threshold
        /// is applied.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                return AetrMessage.AetrMessageZavaznost.Zavazne;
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
