/*
 * Models one violation message about a missing work break in a shift, holding the shift's time
 * span and its length in minutes. The length is the one value that drives both the displayed text
 * and the severity grade, while the rule reference and message class are fixed constants.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy {
    public class n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin : n_462_MHD_PD_message {

        private double _MinutDelkySmeny;

        public override AetrMessage.AetrMessageClass ErrorClass {
            get { return AetrMessage.AetrMessageClass.PrestavkyVPraci; }
        }

        public double MinutDelkySmeny {
            get { return _MinutDelkySmeny; }
            set { _MinutDelkySmeny = value; }
        }

        public n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin()
            : base() {
        }

        /// <summary>
        /// Sets the CAS_OD and CAS_DO span inherited from the base class. The parameterless
        /// constructor leaves MinutDelkySmeny at 0, which grades as Mirne.
        /// </summary>
        public n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : base() {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text {
            get {
                // Fills the localized template with the shift length, converted by MinToHHMMStr
                // from minutes to an hours-and-minutes string.
                return AetrUtils.PrepareParams(n_462_MHD_PD_LNG.n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin,
                    AetrUtils.MinToHHMMStr(MinutDelkySmeny));
            }
        }

        public override AetrMessage.AetrMessageZavaznost Zavaznost {
            get {
                // The thresholds are in minutes. Below 390 is Mirne, from 390 up to but not
                // including 420 is Zavazne, and 420 or more is VelmiZavazne. For example, 400
                // gives Zavazne.
                if (MinutDelkySmeny < 6 * 60 + 30) {
                    return AetrMessage.AetrMessageZavaznost.Mirne;
                } else if (MinutDelkySmeny < 7 * 60) {
                    return AetrMessage.AetrMessageZavaznost.Zavazne;
                } else {
                    return AetrMessage.AetrMessageZavaznost.VelmiZavazne;
                }
            }
        }

        public override AetrMessage.AetrMessageType Type {
            get { return AetrMessage.AetrMessageType.Error; }
        }

        public override string Clanek {
            get { return n_462_MHD_PD_LNG.nařčlánek9; }
        }

        public override string Odstavec {
            get { return n_462_MHD_PD_LNG.nařč9odstavec3É; }
        }

    }

}
