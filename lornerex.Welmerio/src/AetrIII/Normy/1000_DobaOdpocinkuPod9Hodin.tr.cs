/*
 * Reports a daily rest shorter than 9 hours (540 minutes). The constructor stores the period and
 * the measured rest, then passes 540 and the rest to the base VypoctiProcenta helper. Text,
 * severity and the planned break requirement are all derived from the stored minute count.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_TUR_msg_DobaOdpocinkuPod9Hodin : n_TUR_message
    {

        double _Minut;

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuDenni; }
        }


        public double MinutOdpocinku
        {
            get { return _Minut; }
            set { _Minut = value; }
        }

        public n_TUR_msg_DobaOdpocinkuPod9Hodin()
        {
        }

        public n_TUR_msg_DobaOdpocinkuPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
            // The 540 here must match PlanPozadavekPrestavky below, so change both together.
            VypoctiProcenta(540, MinutOdpocinku);
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_DobaDobaOdpocinkuMene9Hodin).PrepareParams(MinutOdpocinku.MinToHHMMStr()); }
        }

        public override double PlanPozadavekPrestavky => 540;// minut

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Shorter rest is worse. For example, 450 minutes is not above 480 but is above
                // 420, so it is Zavazne; 420 or less is VelmiZavazne.
                if (MinutOdpocinku > 480) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutOdpocinku > 420) return AetrMessage.AetrMessageZavaznost.Zavazne;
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
