/*
 * Builds a vehicle analysis report from tachograph data and flags anomalies in red. MakeReport
 * stores the four required parameters in fields, loads the user record, seeds first-run settings,
 * reloads the template and calls UpdateReport. UpdateReport rebuilds the whole document: the
 * header, acceleration values over a threshold, cards that share a holder name but differ in card
 * identity, calibration records around a change of vehicle constants, and three event sections
 * filtered by event type. ActiveItemClicked handles clicks on active report items, updating
 * settings or the database, and then usually calls UpdateReport again so the document reflects the
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Digitach;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class whose fields are filled by MakeReport and then read by UpdateReport and
    /// ActiveItemClicked, so both of those need MakeReport to have run first.
    /// </summary>
    public class r957CarAnalysis : milaBexReport
    {
        /// <summary>
        /// Database and application context taken from the report parameters; ActiveItemClicked
        /// passes it to the text-editing helpers.
        /// </summary>
        private bbDBAppInfo info = null;
        private bbKONTROLA kontrola = null;
        private bbKONTROLAVOZIDLA kontrolaVozidla = null;
        private bbKONTROLAUZIVATEL uzivatel = null;
        /// <summary>
        /// Starts as an empty data object and is replaced by reportparams.DataCar in MakeReport;
        /// every analysis section in UpdateReport reads from it.
        /// </summary>
        private bbDataIVVozidlo dataCar = new bbDataIVVozidlo();
        private TG_WAIT waitForm = new TG_WAIT();
        /// <summary>
        /// Passed by ref to the helpers; when a helper sets it to true, the next UpdateReport
        /// reloads the user record through r9XX.UpdateUser.
        /// </summary>
        private bool resetText = false;
        /// <summary>
        /// Set by rXXX.XSet on a transponsoner click; when it is true at the end of
        /// ActiveItemClicked, that click does not rebuild the report.
        /// </summary>
        private bool horizontal = false;
        /// <summary>
        /// True when the vehicle parameters choose UTC time; it is recomputed on every UpdateReport
        /// and passed to every date formatting call.
        /// </summary>
        private bool utccas = false;

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before anything is drawn.
        /// </summary>
        public r957CarAnalysis() { }

        /// <summary>
        /// The lng argument is not used; only the template is loaded.
        /// </summary>
        public r957CarAnalysis(bbLng lng): base()
        {
            InitTemplate();
        }

        /// <summary>
        /// Loads the report layout from an embedded resource and localizes it for this type, which
        /// replaces any blocks that were added earlier.
        /// </summary>
        private void InitTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(R_1_IozidloCar_IoType.get());
            Template.Localize(GetType(), null);
        }

        public override string ReportID
        {
            get
            {
                return BMSmain.ANALYZACE_VOZIDLA957_ID();
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r957CarAnalysis;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return BMSmain.ANALYZACE_VOZIDLA957_DESC();
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpVUData();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { BMSmain.TACHOGRAF_WIIm1_Vozidlo_NAME() };
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return bbReportsimg.rr957CarAnalysis();
            }
        }

        /// <summary>
        /// These are the four parameters that MakeReport reads: Info, Kontrola, KontrolaVozidla and
        /// DataCar.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
				{
					milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
					milaBexReportParams.ReportParamType.KontrolaVozidla,
					milaBexReportParams.ReportParamType.DataVozidlo
				};
            }
        }

        /// <summary>
        /// Entry point of the report; the fields must be assigned before UpdateReport runs, because
        /// UpdateReport dereferences kontrolaVozidla, kontrola and dataCar without checks.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaVozidla = reportparams.KontrolaVozidla;
            dataCar = reportparams.DataCar;

            // The commander is only needed to load the user and is disposed as soon as LoadUser
            // returns.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                uzivatel = r9XX.LoadUser(c, kontrola);
            }

            // An empty colour parameter marks the first run for this vehicle check; default texts
            // are created and the parameter is set, so later runs skip this branch.
            if (kontrolaVozidla.Params.GetString(ReportID + BMSmain.VVREC_PARAMS_COLOUR()) == string.Empty)
            {
                r9XX.FirstInitText(info, kontrola, uzivatel, new string[] { REPLNG.strTACH_real }, ref resetText);
                kontrolaVozidla.Params.SetString(ReportID + BMSmain.VVREC_PARAMS_COLOUR(), BMSmain.DOUBLEOX());
            }

            // The template is reloaded so each MakeReport starts from a fresh layout.
            InitTemplate();	
			
            UpdateReport();
        }

        /// <summary>
        /// Regenerates the whole document from the current fields and parameters; it is called at
        /// the end of MakeReport and again after most clicks.
        /// </summary>
        public void UpdateReport()
        {
            // With no tachograph analysis it adds a single notice block and returns before the
            // document is cleared or any data is read.
            if (kontrolaVozidla.TACHOGRAF == bbEnums.CarTachoAnalyse.NO)
            {
                AddBlock(REPLNG.txtCarNoTAG);
                return;
            }

            // Clearing first keeps a rebuild from adding its blocks after those of the previous
            // run.
            Pages.ClearDocument();

            // A helper has flagged the user texts as changed, so the user record is refreshed
            // before its values are written into the header.
            if (resetText)
            {
                r9XX.UpdateUser(info, ref uzivatel, ref resetText);
            }	

            AddBlock(REPLNG.CarAppShterHead);

            SetValue(BMSmain.NAME_V1(), BMSmain.VAL_V1(), kontrola.CJ);
            r9XX.UserSet(this, uzivatel);
            r9XX.SetValue(this, uzivatel, REPLNG.userAXT);
            SetValue(BMSmain.NAME_V3(), BMSmain.VAL_V1(),
            kontrola.FRM_NAZEV);

            // The time mode is stored per report under ReportID plus the UTC key; only the
            // DOUBLEOX value selects UTC, and any other value, empty included, selects local time.
            if (kontrolaVozidla.Params.GetString(ReportID + BMSmain.uzitUTC()) == BMSmain.DOUBLEOX())
            {
                utccas = true;
                SetValue(BMSmain.NAME_V25(), BMSmain.VAL_V1(), REPLNG.strUTCtime);
            }
            else
            {
                utccas = false;
                SetValue(BMSmain.NAME_V25(), BMSmain.VAL_V1(), REPLNG.strLOCALtime);
            }

            SetValue(BMSmain.NAME_V4(), BMSmain.VAL_V1(), kontrolaVozidla.SPZ);

            SetValue(BMSmain.NAME_V5(), BMSmain.VAL_V1(), bbSTAT.STR_STAT(kontrolaVozidla.STATEVID));

            // The interval uses the UTC choice made just above, so this order must be kept.
            Fmt.SetReportInterval(this, kontrolaVozidla.CAS_OD, kontrolaVozidla.CAS_DO, utccas);            
            
            rXXX.FootService(this, info);

            AddBlock(REPLNG.CarAppShtaBody);

            // With no speed records only the plain block is shown and the acceleration check is
            // skipped.
            if (dataCar.Rychlosti.Items.Count == 0)
            {
                AddBlock(REPLNG.CarAppSlowBody);               
            }
            else
            {
                StringBuilder b = new StringBuilder();
                // Threshold for the absolute acceleration; for example, with a threshold of 2,
                // records with accel 2.5 or -3 are listed, while records with 2 or -1.9 are not.
                double posun = bbReport.GetAccel();

                foreach (bbDigitachSpeed item in dataCar.Rychlosti.Items)
                {
                    // Math.Abs lets both strong acceleration and strong braking pass the test.
                    if (Math.Abs(item.accel) > posun)
                    {
                        // The separator is put only between entries, so the first match has no
                        // leading separator; the two branches build the same text apart from that.
                        if (b.Length > 0)
                            b.Append(REPLNG.txtLinebWarningSep + rXXX.DateFinal(item.time, utccas).ToString() + REPLNG.CarAppSlowBody01 + item.accel.ToString(REPLNG.CarAppSlowBody02) + REPLNG.CarAppSlowBody03 + item.value.ToString()+ REPLNG.txtKMH);
                        else
                            b.Append(rXXX.DateFinal(item.time, utccas).ToString() + REPLNG.CarAppSlowBody01 + item.accel.ToString(REPLNG.CarAppSlowBody02) + REPLNG.CarAppSlowBody03 + item.value.ToString()+ REPLNG.txtKMH);
                    }
                }

                // The red heading and the detail block are added only when at least one record
                // passed the threshold.
                if (b.Length > 0)
                {
                    SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V1(), BMSmain.DOUBLECB());
                    SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V0(), System.Drawing.Color.Red);
                    AddBlock(REPLNG.CarAppSlowHead);

                    SetValue(BMSmain.NAME_V21(), BMSmain.VAL_V1(), REPLNG.CarAppSlowHead01 + posun.ToString() + REPLNG.txtKMH);

                    AddBlock(REPLNG.CarAppSlowError);
                    SetValue(BMSmain.NAME_V22(), BMSmain.VAL_V1(), b.ToString());
                }
            }

            AddBlock(REPLNG.CarAppCreShta);

            // Each pair of cards within one import is compared, including a card with itself; a
            // pair is kept when the holder names match but the driver identification, renewal
            // index or replacement index differ, so the self-pair is never kept. Example: the same
            // holder name with replacement index 0 and 1 adds both cards. Cards from different
            // imports are not compared with each other.
            List<bbDigitachKartaVeVozidle> shrnuti = new List<bbDigitachKartaVeVozidle>();
            foreach (bbDigitachImportII item in dataCar.VycteniVozidel)
            {
                foreach (bbDigitachKartaVeVozidle karta in item.Ridici.KartyVeVozidle)
                {
                        foreach (bbDigitachKartaVeVozidle karta2 in item.Ridici.KartyVeVozidle)
                        {
                            if (karta.IWRecord.CardHolderName.ToString() == karta2.IWRecord.CardHolderName.ToString())
                            {
                                if ((karta.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification != karta2.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification) ||
                                           (karta.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardRenewalIndex.Value != karta2.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardRenewalIndex.Value) ||
                                             (karta.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardReplacementIndex.Value != karta2.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardReplacementIndex.Value))
                                {
                                    // GetItem compares holder name and full card number text, so a
                                    // card found in several pairs is listed only once.
                                    if(GetItem(shrnuti, karta) == null)
                                       shrnuti.Add(karta);
                                    
                                    if (GetItem(shrnuti, karta2) == null)
                                       shrnuti.Add(karta2);
                                }
                            }
                        }
                    
                }            
            }
            // One red error heading followed by one line per collected card, showing holder name
            // and card number.
            if (shrnuti.Count > 0)
            {
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V1(), BMSmain.DOUBLECB());
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V0(), System.Drawing.Color.Red);
                AddBlock(REPLNG.CarAppCreError);
                foreach (bbDigitachKartaVeVozidle row in shrnuti)
                {
                    AddBlock(REPLNG.CarAppCreErrorLine);
                    SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), row.IWRecord.CardHolderName.ToString());
                    SetValue(BMSmain.NAME_V24(), BMSmain.VAL_V1(), row.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString());
                }                            
            }

            AddBlock(REPLNG.CarAppTimeShta);

            // Calibration records from all imports are merged into biger in import order, with
            // duplicates dropped by GetItem, and errors collects the records around each change.
            List<bbDigitachCalibration> biger = new List<bbDigitachCalibration>();
            List<bbDigitachCalibration> errors = new List<bbDigitachCalibration>();

            foreach (bbDigitachImportII item in dataCar.VycteniVozidel)
            {
                foreach (bbDigitachCalibration line in item.Kalibrace.Items)
                {
                    // The first record with a given old time and calibration purpose is kept and
                    // later copies are skipped.
                    if (GetItem(biger, line) == null)
                        biger.Add(line);
                }
            }

            // prew holds the previous record of the merged list and skip records that the last
            // comparison found a change, so the record after it is added as well.
            bbDigitachCalibration prew = null;
            bool skip = false;
            foreach (bbDigitachCalibration line in biger)
            {
                if (prew != null)
                {
                    // A change in any of tyre size, L, K or W counts as a difference between
                    // consecutive records.
                    if ((prew.Data.TyreSize.Value != line.Data.TyreSize.Value) ||
                         (prew.Data.LTyreCircumference.Value != line.Data.LTyreCircumference.Value) ||
                          (prew.Data.KConstantOfRecordingEquipment.Value != line.Data.KConstantOfRecordingEquipment.Value) ||
                           (prew.Data.WVehicleCharacteristicConstant.Value != line.Data.WVehicleCharacteristicConstant.Value))
                    {
                        // The record before the change is added here and the record after it is
                        // added on the next pass or after the loop. Example: A, then B with a new
                        // K, then C equal to B gives A and B; A, B and C all different gives A, B
                        // and C.
                        errors.Add(prew);
                        skip = true;

                        prew = line;
                    }
                    else if (skip)
                    {
                        // The record that followed a change matches the next one, so it is added
                        // once and the flag is cleared.
                        errors.Add(prew);
                        skip = false;
                    }
                }
                prew = line;
            }
            // A change between the last two records leaves skip true, so the last record is added
            // here.
            if (skip == true)
                errors.Add(prew);

            if (errors.Count > 0)
            {
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V1(), BMSmain.DOUBLECB());
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V0(), System.Drawing.Color.Red);
                AddBlock(REPLNG.txtCarTimeError);
                foreach (bbDigitachCalibration row in errors)
                {
                    AddBlock(REPLNG.txtCarTimeErrorLine);
                    ReportHelper.SetDateValue(this, REPLNG.StrDatumTime, row.Data.OldTimeValue.Value, utccas);
                    SetValue(BMSmain.NAMEclass(), BMSmain.VAL_V1(), row.Data.WorkshopName.Name);
                    SetValue(BMSmain.NAMEsize(), BMSmain.VAL_V1(), row.Data.KConstantOfRecordingEquipment.ToString());
                    // The stored L value is divided by 8 before the unit text is appended; for
                    // example, 12800 is shown as 1600.
                    SetValue(BMSmain.NAMEgarage(), BMSmain.VAL_V1(), (row.Data.LTyreCircumference.Value / 8).ToString() +REPLNG.LTyreCircumference);
                    SetValue(BMSmain.NAMEpolohova(), BMSmain.VAL_V1(), row.Data.WVehicleCharacteristicConstant.ToString());

                    SetValue(BMSmain.NAMEtype(), BMSmain.VAL_V1(), row.Data.TyreSize.Value.ToString());
                }
            }

            AddBlock(REPLNG.txtCarEventsTag);

            // This list is reused by the three event sections below and emptied after each of
            // them.
            List<bbDigitachEvent> wrongevents = new List<bbDigitachEvent>();

            AddBlock(REPLNG.CarAppEvasHead);

            // Events are matched by comparing the text of their type value with a localized name,
            // so only types whose text equals that string are selected.
            foreach (bbDigitachEvent row in dataCar.Udalosti.Items)
            {
                if (row.Typ.Value.ToString() == REPLNG.strTachoEventTypeNames_OverSpeeding)
                    wrongevents.Add(row);
            }

            if (wrongevents.Count > 0)
            {
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V1(), BMSmain.DOUBLECB());
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V0(), System.Drawing.Color.Red);
                AddBlock(REPLNG.CarAppEvasError);
                foreach (bbDigitachEvent line in wrongevents)
                {
                    AddBlock(REPLNG.CarAppEvasErrorLine);
                    // Both driver names are joined with the delimiter when either one is present;
                    // the placeholder text is used only when both are empty.
                    if(line.RidicVzniku.DBRidic.ToString() != string.Empty || line.RidicKonce.DBRidic.ToString() != string.Empty)
                        SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), line.RidicVzniku.DBRidic.ToString() + REPLNG.StrLineDelim + line.RidicKonce.DBRidic.ToString());
                    else
                        SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), REPLNG.strUzivatelNedodany);

                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineFrom(), BMSmain.VAL_V1(), rXXX.DateFinal(line.CasVzniku, utccas).ToString() + global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineTo() + rXXX.DateFinal(line.CasKonce, utccas).ToString());
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineEqua(), BMSmain.VAL_V1(), line.StejnychZaznamu.ToString());
                    // The duration is end minus start time, formatted as hours, minutes and
                    // seconds.
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorTime(), BMSmain.VAL_V1(), Fmt.DateTimeToHMSString((line.CasKonce - line.CasVzniku)));
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineType(), BMSmain.VAL_V1(), line.Typ.ToClassString() + " - " + line.Typ.ToDetailString());
                    if (line.SpolujezdecVzniku.DBRidic.STR_RIDIC != string.Empty || line.SpolujezdecKonce.DBRidic.STR_RIDIC != string.Empty)
                        SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLine2(), BMSmain.VAL_V1(), line.SpolujezdecVzniku.DBRidic.STR_RIDIC + REPLNG.StrLineDelim + line.SpolujezdecKonce.DBRidic.STR_RIDIC);
                    else
                        SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLine2(), BMSmain.VAL_V1(), REPLNG.strSpolujezdecNedodany);
                    SetValue(CarNames.NAMEcisloBMP(), BMSmain.VAL_V1(), line.Pricina.ToString());

                }
                // Emptying the list keeps these events out of the next section, which fills the
                // same list.
                wrongevents.Clear();
            }

            // Same layout as the section above, filtered by the second event type; only the
            // selection string differs.
            AddBlock(REPLNG.CarAppEemasHead);
    
            foreach (bbDigitachEvent row in dataCar.Udalosti.Items)
            {
                if (row.Typ.Value.ToString() == REPLNG.txtCarTachoEventTypeNamesThreeTimesSame)
                    wrongevents.Add(row);
            }

            if (wrongevents.Count > 0)
            {
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V1(), BMSmain.DOUBLECB());
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V0(), System.Drawing.Color.Red);
                AddBlock(REPLNG.CarAppEvasError);
                foreach (bbDigitachEvent line in wrongevents)
                {
                    AddBlock(REPLNG.CarAppEvasErrorLine);
                    if (line.RidicVzniku.DBRidic.ToString() != string.Empty || line.RidicKonce.DBRidic.ToString() != string.Empty)
                        SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), line.RidicVzniku.DBRidic.ToString() + REPLNG.StrLineDelim + line.RidicKonce.DBRidic.ToString());
                    else
                        SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), REPLNG.strUzivatelNedodany);

                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineFrom(), BMSmain.VAL_V1(), rXXX.DateFinal(line.CasVzniku, utccas).ToString() + global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineTo() + rXXX.DateFinal(line.CasKonce, utccas).ToString());
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineEqua(), BMSmain.VAL_V1(), line.StejnychZaznamu.ToString());
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorTime(), BMSmain.VAL_V1(), Fmt.DateTimeToHMSString((line.CasKonce - line.CasVzniku)));
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineType(), BMSmain.VAL_V1(), line.Typ.ToClassString() + " - " + line.Typ.ToDetailString());
                    if (line.SpolujezdecVzniku.DBRidic.STR_RIDIC != string.Empty || line.SpolujezdecKonce.DBRidic.STR_RIDIC != string.Empty)
                        SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLine2(), BMSmain.VAL_V1(), line.SpolujezdecVzniku.DBRidic.STR_RIDIC + REPLNG.StrLineDelim + line.SpolujezdecKonce.DBRidic.STR_RIDIC);
                    else
                        SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLine2(), BMSmain.VAL_V1(), REPLNG.strSpolujezdecNedodany);
                    SetValue(CarNames.NAMEcisloBMP(), BMSmain.VAL_V1(), line.Pricina.ToString());

                }
                wrongevents.Clear();
            }

            // Third event section with the same layout, filtered by the type whose text equals
            // CarAppFourthHead01.
            AddBlock(REPLNG.CarAppFourthHead);
    
            foreach (bbDigitachEvent row in dataCar.Udalosti.Items)
            {
                if (row.Typ.Value.ToString() == REPLNG.CarAppFourthHead01)
                    wrongevents.Add(row);
            }

            if (wrongevents.Count > 0)
            {
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V1(), BMSmain.DOUBLECB());
                SetValue(BMSmain.NAMEshowR(), BMSmain.VAL_V0(), System.Drawing.Color.Red);
                AddBlock(REPLNG.CarAppEvasError);
                foreach (bbDigitachEvent line in wrongevents)
                {
                    AddBlock(REPLNG.CarAppEvasErrorLine);
                    if (line.RidicVzniku.DBRidic.ToString() != string.Empty || line.RidicKonce.DBRidic.ToString() != string.Empty)
                        SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), line.RidicVzniku.DBRidic.ToString() + REPLNG.StrLineDelim + line.RidicKonce.DBRidic.ToString());
                    else
                        SetValue(BMSmain.NAME_V23(), BMSmain.VAL_V1(), REPLNG.strUzivatelNedodany);

                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineFrom(), BMSmain.VAL_V1(), rXXX.DateFinal(line.CasVzniku, utccas).ToString() + global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineTo() + rXXX.DateFinal(line.CasKonce, utccas).ToString());
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineEqua(), BMSmain.VAL_V1(), line.StejnychZaznamu.ToString());
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorTime(), BMSmain.VAL_V1(), Fmt.DateTimeToHMSString((line.CasKonce - line.CasVzniku)));
                    SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLineType(), BMSmain.VAL_V1(), line.Typ.ToClassString() + " - " + line.Typ.ToDetailString());
                    if (line.SpolujezdecVzniku.DBRidic.STR_RIDIC != string.Empty || line.SpolujezdecKonce.DBRidic.STR_RIDIC != string.Empty)
                        SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLine2(), BMSmain.VAL_V1(), line.SpolujezdecVzniku.DBRidic.STR_RIDIC + REPLNG.StrLineDelim + line.SpolujezdecKonce.DBRidic.STR_RIDIC);
                    else
                        SetValue(global::lornerex.Welmerio.Loger.bbSearchText.CarEvasErrorLine2(), BMSmain.VAL_V1(), REPLNG.strSpolujezdecNedodany);
                    SetValue(CarNames.NAMEcisloBMP(), BMSmain.VAL_V1(), line.Pricina.ToString());

                }
                wrongevents.Clear();
            }
        }

        /// <summary>
        /// Linear search used for de-duplication of calibration records; it returns the first
        /// stored record with the same old time value and calibration purpose, or null when none
        /// matches.
        /// </summary>
        private bbDigitachCalibration GetItem(List<bbDigitachCalibration> c, bbDigitachCalibration d)
        {
            foreach (bbDigitachCalibration item in c)
            {
                // Both fields must match; the same old time with a different purpose counts as a
                // separate record.
                if ((item.Data.OldTimeValue.Value == d.Data.OldTimeValue.Value) &&
                        (item.Data.CalibrationPurpose.Value == d.Data.CalibrationPurpose.Value))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Card lookup for de-duplication; it returns the first card with the same holder name text
        /// and card number text, or null.
        /// </summary>
        private bbDigitachKartaVeVozidle GetItem(List<bbDigitachKartaVeVozidle> c, bbDigitachKartaVeVozidle d)
        {
            foreach (bbDigitachKartaVeVozidle item in c)
            {
                if ((item.IWRecord.CardHolderName.ToString() == d.IWRecord.CardHolderName.ToString()) &&
                        (item.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString() == d.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString()))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Only the NAME_D14 item gets an image; every other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == BMSmain.NAME_D14())
                return bbReportsimg.rr876Report4();
            return null;
        }

        /// <summary>
        /// Handles clicks on the report; more than one branch can run for one click, since the
        /// tests are separate if statements.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == BMSmain.NAME_V3())
            {
                DoReportEvent(BMSmain.EditorKonVozSverejci_GRP(), null);
            }

            if (item.Name == BMSmain.NAME_V1())
            {
                DoReportEvent(BMSmain.EditorRidici_GRP(), null);
            }

            if (item.Name == REPLNG.userAXT)
            {
                rXXX.XTextDB(info, uzivatel, REPLNG.userAXT, ref resetText);
            }

            if (item.Name == BMSmain.NAME_C())
            {
                rXXX.XTextDB(info, uzivatel, REPLNG.strTACH_real, ref resetText);
            }

            if (item.Name == BMSmain.NAME_D())
            {
                r9XX.ItemDeleteDB(info, uzivatel, REPLNG.strTACH_real, ref resetText);
            }

            // The UTC choice is changed in the vehicle parameters, and the rebuild below reads it
            // again to set utccas.
            if (item.Name == BMSmain.NAME_V25())
            {
                r9XX.XComboUTC(kontrolaVozidla, ReportID);
            }
            // XSet may set horizontal to true through its ref argument, which decides whether the
            // rebuild below runs.
            if (item.Name == CarNames.NAMEtransponsoner())
            {
                rXXX.XSet(new string[] { CarNames.NAMEtransposoner() }, ref horizontal);
            }

            // horizontal starts false, so the first click rebuilds the report.
            // Clicks rebuild the report, except when XSet has set the flag to true;
            // such a click is skipped and the flag cleared again.
            if (horizontal == false)
            {
                UpdateReport();
            }
            else
            {
                horizontal = false;
            }
        }
    }
}
