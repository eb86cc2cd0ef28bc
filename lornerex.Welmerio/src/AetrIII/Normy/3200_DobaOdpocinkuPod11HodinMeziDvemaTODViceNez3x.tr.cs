/*
 * Aggregates repeated short rests between two weekly rests into one message. The constructor takes
 * the collection of individual occurrences, records how many there are, and adds all of them to
 * DetailMessages. Severity then depends only on that count.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x : n_TUR_message
    {

        double _PocetKolikrat;

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni; }
        }

        public double Kolikrat
        {
            get { return _PocetKolikrat; }
            set { _PocetKolikrat = value; }
        }

        public n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x()
        {
        }



        public n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(DateTime CAS_OD, DateTime CAS_DO, AetrMessages msgs)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // The count is taken once here. Later changes to DetailMessages do not update
            // Kolikrat.
            Kolikrat = msgs.Count;
            DetailMessages.AddRange(msgs);
        }

        public override string Text
        {
            // The count is held as a double, so it is cast to Int32 to print without a fractional
            // part.
            get { return ((string)n_TUR_LNG.n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x).PrepareParams(((Int32)Kolikrat).ToString()); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // For example, 4 or fewer occurrences is Mirne, 5 is Zavazne, and 6 or more is
                // VelmiZavazne.
                if (_PocetKolikrat <= 4) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (_PocetKolikrat <= 5) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }


        public override string Clanek => a.cz.늩다();

        public override string Odstavec => a.cz.늍();


    }

}
