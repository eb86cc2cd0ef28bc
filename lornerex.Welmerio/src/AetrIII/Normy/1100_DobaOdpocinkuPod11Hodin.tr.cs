/*
 * Two rest messages that share one pattern. Each constructor stores the period and the measured
 * rest minutes, then passes a baseline and those minutes to the base VypoctiProcenta helper.
 * Severity falls into bands, with shorter rest ranking as more serious.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Rest under 11 hours, measured against 660 minutes. It is the only rest message here that
    /// does not override ErrorClass, so the base value applies. It is also the one rest message
    /// reported as a Warning rather than an Error.
    /// </summary>
    public class n_TUR_msg_DobaOdpocinkuPod11Hodin : n_TUR_message
    {

        double _Minut;

        public double MinutOdpocinku
        {
            get { return _Minut; }
            set { _Minut = value; }
        }

        public n_TUR_msg_DobaOdpocinkuPod11Hodin()
        {
        }

        public n_TUR_msg_DobaOdpocinkuPod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
            VypoctiProcenta(660, MinutOdpocinku);
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_DobaOdpocinkuPod11Hodin).PrepareParams(MinutOdpocinku.MinToHHMMStr()); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // For example, 570 minutes is not above 600 but is above 510, so it is Zavazne;
                // 500 minutes is VelmiZavazne.
                if (MinutOdpocinku > 600) return AetrMessage.AetrMessageZavaznost.Mirne;
                if (MinutOdpocinku > 510) return AetrMessage.AetrMessageZavaznost.Zavazne;
                return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Warning; }
        }

        public override string Clanek => a.cz.늩다();

        public override string Odstavec => a.cz.늩능();


    }
    /// <summary>
    /// Uses the same 540-minute baseline and the same 480/420 severity bands as the 9-hour message,
    /// but has its own text key and no PlanPozadavekPrestavky override.
    /// </summary>
    public class n_TUR_msg_DobaOdpocinku30Pod8Hodin : n_TUR_message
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

        public n_TUR_msg_DobaOdpocinku30Pod8Hodin()
        {
        }

        public n_TUR_msg_DobaOdpocinku30Pod8Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutOdpocinku = MinutOdpocinku;
            VypoctiProcenta(540, MinutOdpocinku);
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_DobaOdpocinku30Pod8Hodin).PrepareParams(MinutOdpocinku.MinToHHMMStr()); }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                // For example, 490 minutes is Mirne, 430 is Zavazne, and 400 is VelmiZavazne.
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
