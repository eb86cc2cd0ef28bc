/*
 * Reports that no compensation was found for a reduced rest. It stores the period and a minute
 * count, which appears in the text as hours and minutes.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_TUR_msg_NenalezenaNahradaOdpocinku : n_TUR_message
    {

        double _Minut;

        public override AetrMessage.AetrMessageClass ErrorClass
        {
            get { return AetrMessage.AetrMessageClass.DobaOdpocinkuTydenni; }
        }

        public double Minut
        {
            get { return _Minut; }
            set { _Minut = value; }
        }

        public n_TUR_msg_NenalezenaNahradaOdpocinku()
        {
        }

        public n_TUR_msg_NenalezenaNahradaOdpocinku(DateTime CAS_OD, DateTime CAS_DO, double minut)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // Unlike most messages here, the constructor does not call VypoctiProcenta, and the
            // minute count has no effect on severity.
            Minut = minut;
        }

        public override string Text
        {
            get { return ((string)n_TUR_LNG.n_TUR_msg_NenalezenaNahradaOdpocinku).PrepareParams(Minut.MinToHHMMStr()); }
        }

        /// <summary>
        /// Fixed severity, independent of Minut.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost => AetrMessage.AetrMessageZavaznost.Zavazne;
        public override AetrMessage.AetrMessageType Type
        {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek => a.cz.늩다();

        public override string Odstavec => a.cz.늍();


    }

}
