/*
 * Defines two error messages for rest-period violations: a daily rest whose substitution was not
 * found, and a weekly rest not found within seven days. Each message stores the affected span in
 * CAS_OD and CAS_DO and a minute count. It builds its text by putting that count, formatted as
 * HH:MM, into a localized template. The weekly message also grades its severity by how long the
 * gap is.
 */
using lornerex.Welmerio.AetrIII.Core;
using System;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.App;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_msg_NenalezenaNahradaOdpocinku : n_462_MHD_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaOdpocinkuDenni;

        /// <summary>
        /// Minute count that Text formats as HH:MM. The class itself does no other work with it.
        /// </summary>
        double minut;
        public double Minut { get => minut; set => minut = value; }

        public n_462_MHD_msg_NenalezenaNahradaOdpocinku() : base() { }
        public n_462_MHD_msg_NenalezenaNahradaOdpocinku(DateTime CAS_OD, DateTime CAS_DO, double minut)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Minut = minut;
        }

        /// <summary>
        /// PrepareParams fills the localized template with Minut formatted as hours and minutes, so
        /// 90 minutes reads as 01:30.
        /// </summary>
        public override string Text { get => AetrUtils.PrepareParams(n_462_MHD_LNG.n_462_MHD_msg_NenalezenaNahradaOdpocinku, AetrUtils.MinToHHMMStr(Minut)); }
        public override AetrMessageZavaznost Zavaznost => AetrMessageZavaznost.Zavazne;
        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => l.n__010__I__Denna_prac___denny_odpocinok;
        public override string Odstavec => l.API_3_0_1__Laws_SK;
    }

    public class n_462_MHD_msg_NenalezenTydenniOdpocinekV7Dnech : n_462_MHD_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaOdpocinkuTydenni;

        /// <summary>
        /// Minutes from the start of the plan period to the rest that finally began. The severity
        /// grading reads this value.
        /// </summary>
        private double minutMeziTOD;

        public double MinutMeziTOD { get => minutMeziTOD; set => minutMeziTOD = value; }

        public n_462_MHD_msg_NenalezenTydenniOdpocinekV7Dnech() : base() { }
        public n_462_MHD_msg_NenalezenTydenniOdpocinekV7Dnech(DateTime CAS_OD, DateTime CAS_DO, double minutMeziTOD)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.minutMeziTOD = minutMeziTOD;
        }

        /// <summary>
        /// Asks the planner for a 1440-minute break, which is one full day.
        /// </summary>
        public override double PlanPozadavekPrestavky => 24 * 60;

        public override string Text { get => AetrUtils.PrepareParams(n_462_MHD_LNG.n_462_MHD_msg_NenalezenTydenniOdpocinekV7Dnech, AetrUtils.MinToHHMMStr(MinutMeziTOD)); }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // 7*24*60 is 10080 minutes, seven days, and adding a day gives 11520. A gap of
                // 10500 minutes is between the two limits, so the message is Zavazne. A gap of
                // 11520 or more is VelmiZavazne.
                if (MinutMeziTOD < 7 * 24 * 60) return AetrMessageZavaznost.Mirne;
                if (MinutMeziTOD < 7 * 24 * 60 + 24 * 60) return AetrMessageZavaznost.Zavazne;
                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => l.n__010__II__Tydenni_ridici___odpocinek;
        public override string Odstavec => l.n__010__II__Tydenni_ridici___7_Odpocinkory;
    }
}
