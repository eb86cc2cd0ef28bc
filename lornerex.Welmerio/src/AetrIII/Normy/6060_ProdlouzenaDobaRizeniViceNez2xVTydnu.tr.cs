/*
 * Aggregates repeated extended daily driving within a week into one message. The constructor
 * records the number of supplied occurrences as Kolikrat and keeps the occurrences themselves in
 * DetailMessages. Severity is banded on that count.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu : n_TUR_message
    {

        double _PocetKolikrat;

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaRizeniDenni; }
        }

        public double Kolikrat
        {
            get { return _PocetKolikrat; }
            set { _PocetKolikrat = value; }
        }

        public n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu()
        {
        }



        public n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(DateTime CAS_OD, DateTime CAS_DO, AetrMessages msgs)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // The count is a snapshot of msgs at construction time.
            Kolikrat = msgs.Count;
            DetailMessages.AddRange(msgs);
        }

        public override string Text
        {
            // Cast to Int32 so the count prints as a whole number.
            get { return ((string)n_TUR_LNG.n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu).PrepareParams(((Int32)Kolikrat).ToString()); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // For example, 3 or fewer occurrences is Mirne, 4 is Zavazne, and 5 or more is
                // VelmiZavazne.
                if (_PocetKolikrat <= 3) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (_PocetKolikrat <= 4) return AetrMessage.AetrMessageZavaznost.Zavazne;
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
