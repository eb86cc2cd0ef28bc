/*
 * Displays and edits the detail fields of one control record: reference data, obligation flags,
 * notes and the fine amount. MakeReport loads the user, car and trailer links, seeds the user's
 * name fields once per driver control under a completion key, then reloads the template and
 * renders. UpdateReport writes control values into fixed blocks and adds the two optional
 * obligation blocks only while their flags are set. Clicks edit values on kontrola through modal
 * text, combo, toggle and numeric dialogs, and every click ends with a full re-render.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;


namespace lornerex.Welmerio.Reports
{
    public class r913Detail : milaBexReport
    {
        #region PRIVATE
        #region FORM
        /// <summary>
        /// It is initialized here but replaced by reportparams.DataDriver in MakeReport.
        /// </summary>
        private bbDataIVRidic driverData = new bbDataIVRidic();
        private bbKONTROLA kontrola = null;
        private bbKONTROLARIDICI driverControl = null;
        private bbKONTROLAVOZIDLA carControl = null;
        private bbKONTROLAVOZIDLA trailerControl = null;
        private bbKONTROLAUZIVATEL user = null;
        private long carId = 0;
        private long trailerId = 0;
        private bool userChanged = false;
        private bbDBAppInfo info = null;
        /// <summary>
        /// Passed as the step to the numeric fine dialog; nothing in this class assigns it, so it
        /// keeps its initial 0.
        /// </summary>
        private int fineIncrement = 0;
        #endregion
        #endregion



        #region CONSTRUCTOR
        public r913Detail()
        {
        }

        /// <summary>
        /// Loads the template at construction time; MakeReport reloads it anyway.
        /// </summary>
        public r913Detail(bbLng lng)
        {
            this.FncInit();
        }
        #endregion

        #region INIT
        /// <summary>
        /// Replaces Template with a fresh localized copy of the resource, so each call discards
        /// earlier content.
        /// </summary>
        private void FncInit()
        {
            this.Template=bbReportItemDocument.LoadFromResource(Resource.R913DETAIL);
            this.Template.Localize(this.GetType(), null);
        }
        #endregion

        #region REPORT PROPERTIES
        public override string ReportID
        {
            get
            {
                return bbStrings.R913DETAIL;
            }
        }

        public override string ReportName
        {
            get
            {
                return bbStrings.R913DETAIL_name;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return bbStrings.R913DETAIL_inf;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                string[] ret={ bbStrings.GR_171 };
                return ret;
            }
        }

        /// <summary>
        /// Returns true only for bbStrings.ImageLng_CS.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            if (language == bbStrings.ImageLng_CS)
                return true;

            return false;
        }

        public override Image ReportIcon
        {
            get
            {
                return Resource.FormCheckIcon;
            }
        }
        #endregion

        #region REPORT CONTROLS
        /// <summary>
        /// MakeReport reads all four of these parameters without null checks.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                milaBexReportParams.ReportParamType[] ret =
                { 
                    milaBexReportParams.ReportParamType.AppInfo
                    , milaBexReportParams.ReportParamType.Kontrola
                    , milaBexReportParams.ReportParamType.KontrolaRidici
                    , milaBexReportParams.ReportParamType.DataRidic
                };

                return ret;
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.info = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.driverControl = reportparams.KontrolaRidici;
            this.driverData = reportparams.DataDriver;

            using (bbDBCommander df = this.info.Database.CreateCommander())
            {
                this.user = r9XX.LoadUser(df, this.kontrola);
                this.carControl = r9XX.LoadCar(df, this.driverControl, ref this.carId);
                this.trailerControl = r9XX.LoadTrailer(df, this.driverControl, ref this.trailerId);

                // The seeding runs once per driver control: once bbStrings.true_n is stored under
                // ReportID + bbStrings._completed, later runs skip FirstInitText.
                if (this.driverControl.Params.GetString(this.ReportID + bbStrings._completed) == string.Empty)
                {
                    r9XX.FirstInitText(
                        this.info
                        , this.kontrola
                        , this.user
                        , new string[] { bbStrings.dtpIVRidic_NAME_CLOV, bbStrings.dtpIVRidic_NAME_POLI }               
                        , ref this.userChanged);

                    this.driverControl.Params.SetString(this.ReportID + bbStrings._completed, bbStrings.true_n);
                }
            }

            this.FncInit();
            this.UpdateReport();
        }

        public void UpdateReport()
        {
            // Pages are cleared first, so each call rebuilds all blocks from the current kontrola
            // values.
            rXXX.TestExpiredGroup(this);
            this.Pages.ClearDocument();            

            this.AddBlock(bbStrings.Block_Det_1);

            this.SetValue(bbStrings.KON_CJ, bbStrings.db, this.kontrola.CJ);
            // The date is formatted with the current culture's short date pattern.
            this.SetValue(bbStrings.KON_DATPOIS, bbStrings.db, this.kontrola.CAS.ToShortDateString());        
            this.SetValue(bbStrings.GROUPResult, bbStrings.db, this.kontrola.GetParamOld(bbStrings.dtpKON_ZAKAZ));
            this.SetValue(bbStrings.GROUPBezp, bbStrings.db, this.kontrola.GetParamOld(bbStrings.GROUPBezp));
        
            this.SetValue(bbStrings.xLabel_1, bbStrings.db, this.kontrola.STR_FIRMA);
            this.SetValue(bbStrings.xLabel_2, bbStrings.db, this.kontrola.STR_RIDIC);
            this.SetValue(bbStrings.xLabel_3, bbStrings.db, this.kontrola.STR_VOZIDLO);
            this.SetValue(bbStrings.GROUPV192_2, bbStrings.db, this.kontrola.GetParamOld(bbStrings.GROUPV192_2));
            this.SetValue(bbStrings.xLabel_4, bbStrings.db, this.kontrola.STR_PRIVES);
        
            // The stored flag bbStrings.true_s is displayed as the marker bbStrings.true_n; any
            // other stored value shows an empty cell.
            if (this.kontrola.GetParamOld(bbStrings.dtpKON_POVINSTV) == bbStrings.true_s)
                this.SetValue(bbStrings.GROUPOSTIN, bbStrings.db, bbStrings.true_n);
            else
                this.SetValue(bbStrings.GROUPOSTIN, bbStrings.db, string.Empty);

            if (this.kontrola.GetParamOld(bbStrings.dtpKON_POVINSTVOPE) == bbStrings.true_s)
                this.SetValue(bbStrings.GROUPOPER, bbStrings.db, bbStrings.true_n);
            else
                this.SetValue(bbStrings.GROUPOPER, bbStrings.db, string.Empty);

            this.AddBlock(bbStrings.Block_Det_2);

            // The current date is written on each render and is not stored on kontrola.
            this.SetValue(bbStrings.Label1, bbStrings.db, System.DateTime.Now.ToLongDateString());

            // The same flag that drives GROUPOSTIN also adds Block_Det_3, so toggling it inserts
            // or removes that block on the next render.
            if (this.kontrola.GetParamOld(bbStrings.dtpKON_POVINSTV) == bbStrings.true_s)
            {
                this.AddBlock(bbStrings.Block_Det_3);
                this.SetValue(bbStrings.dtpKONTROLA_POZN_POVINNOST, bbStrings.db, this.kontrola.GetParamOld(bbStrings.dtpKONTROLA_POZN_POVINNOST));
            }

            // Block_Det_4 and its two note values appear only while dtpKON_POVINSTVOPE equals
            // bbStrings.true_s.
            if (this.kontrola.GetParamOld(bbStrings.dtpKON_POVINSTVOPE) == bbStrings.true_s)
            {
                this.AddBlock(bbStrings.Block_Det_4);
                this.SetValue(bbStrings.dtpKONTROLA_POZN_POVINNOSTOPER, bbStrings.db, this.kontrola.GetParamOld(bbStrings.dtpKONTROLA_POZN_POVINNOSTOPER));
                this.SetValue(bbStrings.dtpKONTROLA_POZN_POVINNOSTVZ, bbStrings.db, this.kontrola.GetParamOld(bbStrings.dtpKONTROLA_POZN_POVINNOSTVZ));
            }

            this.AddBlock(bbStrings.Block_Det_5);

            this.SetValue(bbStrings.dtpKON_POZNNAL, bbStrings.db, this.kontrola.GetParamOld(bbStrings.dtpKON_POZNNAL));
            // The fine is shown through ToString with the current culture.
            this.SetValue(bbStrings.lblPOK, bbStrings.db, this.kontrola.POKUTA.ToString());
            this.SetValue(bbStrings.Label4, bbStrings.db, this.kontrola.GetParamOld(bbStrings.dtpKON_ZAZNPOIS));
        }

        /// <summary>
        /// Only BlockDet_odsel receives an image; every other name returns null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if(name == bbStrings.BlockDet_odsel)
            {
                return Resource.DialogButton;
            }
            
            return null;
        }

        /// <summary>
        /// Toggles a flag on kontrola: bbStrings.true_s becomes empty, and any other value,
        /// including empty or unexpected text, becomes bbStrings.true_s.
        /// </summary>
        public void XCheck(string name)
        {
            if (this.kontrola.GetParamOld(name) == bbStrings.true_s)
			{
				this.kontrola.SetParamOld(name, string.Empty);
			}
			else
			{
				this.kontrola.SetParamOld(name, bbStrings.true_s);
			}
        }

        /// <summary>
        /// The dialog opens prefilled with the stored value; only OK writes the edited text back,
        /// and cancel leaves the value unchanged.
        /// </summary>
        public void XText(string name)
		{
			using (frmbbReportEditText df = new frmbbReportEditText(this.kontrola.GetParamOld(name)))
			{
				if (df.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.kontrola.SetParamOld(name, df.TEXT);
				}
			}
		}

        /// <summary>
        /// The chosen ITEM is written only on OK; the item name doubles as the parameter key.
        /// </summary>
        public void XCombo(string name, string[] items)
        {
            using(frmReportCombo df = new frmReportCombo(name, items))
            {
                df.Visible = false;
                
                if(df.ShowDialog()==System.Windows.Forms.DialogResult.OK)
                {
                    this.kontrola.SetParamOld(name, df.ITEM);
                }
            }
        }

        /// <summary>
        /// On OK, the dialog's TIMESPAN value is written to kontrola.POKUTA.
        /// </summary>
        public void XNumeric(double oldvalue, double increment)
        {
            using (frmReportNumeric df = new frmReportNumeric(oldvalue, increment, bbStrings.str857kc))
            {
                if (df.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.kontrola.POKUTA = df.TIMESPAN;
                }
            }
        }

        /// <summary>
        /// Each handler writes to kontrola, and UpdateReport then runs for every click, even one
        /// that matches no branch.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if(item.Name == bbStrings.GROUPResult)
            {
                // Clicking the GROUPResult display edits dtpKON_ZAKAZ, which is the parameter
                // UpdateReport shows under GROUPResult.
                this.XText(bbStrings.dtpKON_ZAKAZ);
            }

            if(item.Name == bbStrings.GROUPV192_2)
            {
                this.XCombo(item.Name, new string[] { bbStrings.Cmb_POVinn_Item_1, bbStrings.Cmb_POVinn_Item_2 });
            }

            if(item.Name == bbStrings.GROUPBezp)
            {
                this.XCombo(item.Name, new string[] { bbStrings.Cmb_POvinnOper_Item_1, bbStrings.Cmb_POvinnOper_Item_2, bbStrings.Cmb_POvinnOper_Item_3, bbStrings.Cmb_POvinnOper_Item_4 });
            }

            if(item.Name == bbStrings.dtpKON_POZNNAL)
            {
                this.XCombo(item.Name, new string[] { bbStrings.Cmb_tblPozn_PureTvar, bbStrings.Cmb_tblPOzn_Vindicikami, bbStrings.Cmb_tblPOzn_Priznanim, bbStrings.Cmb_tblPOzn_Jinak, bbStrings.Cmb_tblPOzn_OdPriznani, bbStrings.Cmb_tblPOzn_Materialy });
            }

            if(item.Name == bbStrings.GROUPOSTIN)
            {
                // The clicked GROUPOSTIN item toggles dtpKON_POVINSTV, not a parameter named after
                // the item.
                this.XCheck(bbStrings.dtpKON_POVINSTV);
            }

            if(item.Name == bbStrings.GROUPOPER)
            {
                this.XCheck(bbStrings.dtpKON_POVINSTVOPE);
            }

            if(item.Name == bbStrings.lblPOK)
            {
                // The current fine is the dialog's starting value.
                this.XNumeric(this.kontrola.POKUTA, this.fineIncrement);
            }

            this.UpdateReport();
        }
        #endregion

        #region ADDITIONAL
        /// <summary>
        /// Maps 0 to Cmb_POVinn_Item_1 and 1 to KONTROLA_NAKO; every other value, negatives
        /// included, gives an empty string.
        /// </summary>
        private string SymbolStream(int d)
        {
            if (d == 0)
                return bbStrings.Cmb_POVinn_Item_1;

            if (d == 1)
                return bbStrings.KONTROLA_NAKO;

            return string.Empty;
        }
        #endregion
    }
}
