/*
 * Groups several shortened daily-rest messages into one finding. The constructor counts the passed
 * messages into Kolikrat and keeps them as DetailMessages; Text shows the count and Zavaznost
 * grades it.
 */
using lornerex.Welmerio.AetrIII.Core;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne : n_462_MHD_message
    {

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get
            {
                return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni;
            }
        }



        private double _Kolikrat;
        public double Kolikrat
        {
            get
            {
                return _Kolikrat;
            }
            set
            {
                _Kolikrat = value;
            }
        }

        public n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne()
        {
        }
        /// <summary>
        /// msgs must not be null, since its Count is read first; an empty list gives Kolikrat 0.
        /// The same message objects are appended to DetailMessages, not copies of them.
        /// </summary>
        public n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne(System.DateTime CAS_OD, System.DateTime CAS_DO, List<AetrMessage> msgs)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            Kolikrat = msgs.Count;
            this.DetailMessages.AddRange(msgs);
        }

        public override string Text
        {
            get
            {
                // The cast truncates the stored double toward zero before ToString.
                return Libs.AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne, ((int)Kolikrat).ToString());

            }
        }


        /// <summary>
        /// Reads the field directly. Up to 4 gives Mirne, above 4 up to 5 gives Zavazne, and more
        /// gives VelmiZavazne; for example, 6 shortened rests fails both tests and is VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {

                if (_Kolikrat <= 4)
                    return AetrMessage.AetrMessageZavaznost.Mirne;
                if (_Kolikrat <= 5)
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
