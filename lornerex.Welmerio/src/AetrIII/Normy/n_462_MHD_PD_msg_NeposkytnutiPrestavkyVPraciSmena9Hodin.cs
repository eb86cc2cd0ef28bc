/*
 * Carries the break finding that n_462_MHD_PD's over-9-hour calculator raises, with state.SumPrace
 * stored as MinutDelkySmeny under class PrestavkyVPraci. Text shows those minutes as hours and
 * minutes, and Zavaznost grades them.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Libs;
using System;
using static lornerex.Welmerio.AetrIII.Normy.n_462_MHD_PD_LNG;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin : n_462_MHD_PD_message
    {


        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.PrestavkyVPraci; }
        }


        private double _MinutDelkySmeny;
        public double MinutDelkySmeny
        {
            get
            {
                return _MinutDelkySmeny;
            }
            set
            {
                _MinutDelkySmeny = value;
            }
        }

        public n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin()
        {
        }
        public n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(System.DateTime CAS_OD, System.DateTime CAS_DO, double MinutDelkySmeny)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            // Goes through the setter, which only stores the value.
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_462_MHD_PD_LNG.n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny));
            }
        }

        /// <summary>
        /// Below 390 minutes (6.5 hours) is Mirne, from 390 to under 420 is Zavazne, and 420 or
        /// more is VelmiZavazne. For example, 400 minutes fails the first test and passes the
        /// second, so it is Zavazne.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 6.5 * 60)
                    return AetrMessageZavaznost.Mirne;
                if (MinutDelkySmeny < 7 * 60)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get
            {
                return AetrMessageType.Error;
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
