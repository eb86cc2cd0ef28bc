/*
 * Describes one daily-rest finding (class DobaOdpocinkuDenni) as an Error of fixed severity
 * Zavazne, tied to Clanek "81" and Odstavec "2". It keeps only the time span it covers, so Text
 * returns the localized string as is, with no value passed through PrepareParams.
 */
using lornerex.Welmerio.AetrIII.Core;
namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_2021_msg_DobaOdpocinkuPod11HodinVeDvouDnech : n_462_MHD_message
    {

        public n_462_MHD_2021_msg_DobaOdpocinkuPod11HodinVeDvouDnech()
        {
        }

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;
            }
        }

        /// <summary>
        /// Stores only the start and end of the flagged span; no measured duration is kept, which
        /// is why Zavaznost cannot scale with the shortfall.
        /// </summary>
        public n_462_MHD_2021_msg_DobaOdpocinkuPod11HodinVeDvouDnech(System.DateTime CAS_OD, System.DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public override string Text
        {
            get
            {
                return n_462_MHD_2021_LNG.n_462_MHD_2021_msg_DobaOdpocinkuPod11HodinVeDvouDnech;
            }
        }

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
