/*
 * Builds an interactive report of a driver's tachograph card downloads. The driver and the report
 * interval come from the parameters given to MakeReport, and each distinct card import in the
 * driver data becomes one group of collapsible sections. UpdateReport rebuilds the whole document
 * from scratch each time. ActiveItemClicked changes the instance state (the five expansion lists,
 * the two show-all flags, or report parameters through helper dialogs) and then calls UpdateReport
 * again. Expansion state is keyed by each import's download time written as a string, so sections
 * of different imports open and close independently.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using lornerex.DBII;
using lornerex.Libs.Report;

using lornerex.App;
using lornerex.Libs.License;
using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;

using lornerex.Welmerio.Digitach.CardII;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Layout comes from template blocks named by REPIDs. AddBlock appends a block and the SetValue
    /// calls after it fill that block's items, so the order of calls in UpdateReport is the order
    /// of the output.
    /// </summary>
    public class r300CardDataLoad : milaBexReport
    {
        #region nove promenne

        /// <summary>
        /// Report interval start and end, copied from the parameters in MakeReport. Both are used
        /// for the displayed interval and for the overlap tests that decide which error records and
        /// vehicle rows are listed or greyed. Both stay DateTime.MinValue until MakeReport runs.
        /// </summary>
        private DateTime C_OD = DateTime.MinValue;
        private DateTime C_DO = DateTime.MinValue;
        /// <summary>
        /// Application context from the parameters. It supplies the database used to load the
        /// driver and the current user name, and it is passed to the helper dialogs in
        /// ActiveItemClicked.
        /// </summary>
        private bbDBAppInfo INFO;

        /// <summary>
        /// Set on every rebuild from the stored UTC parameter and passed to every date formatting
        /// call, so this one flag controls time display across the whole document.
        /// </summary>
        private bool bLocal;
        private long ID_RIDIC;
        /// <summary>
        /// Driver data whose VycteniKaret items supply the card imports listed in the report.
        /// </summary>
        private bbDataIVRidic DATA;
        /// <summary>
        /// Driver record loaded by ID in MakeReport; its name and card number fill the page header.
        /// </summary>
        private bbRIDIC RIDIC;

        /// <summary>
        /// Open identification sections, held as the download-time strings of their imports.
        /// Entries are added or removed only by header clicks and are never cleared here, so open
        /// sections stay open across rebuilds.
        /// </summary>
        List<string> RozbalenaHlavicka = new List<string>();
        /// <summary>
        /// Open control activity sections, keyed the same way.
        /// </summary>
        List<string> RozbalenaHlavickaA = new List<string>();
        /// <summary>
        /// Open downloaded-data (vehicle use) sections, keyed the same way.
        /// </summary>
        List<string> RozbalenyData = new List<string>();
        /// <summary>
        /// Open error record sections, keyed the same way.
        /// </summary>
        List<string> RozbalenyNespravne = new List<string>();
        /// <summary>
        /// Open GNSS sections, keyed the same way; used only for imports whose card carries G2
        /// data.
        /// </summary>
        List<string> RozbalenyGNSS = new List<string>();

        /// <summary>
        /// When true, an open errors section lists every record of the import and greys those
        /// outside the interval. When false, it lists only records that overlap the interval.
        /// Starts false and is flipped by the errors header button; one flag serves all imports.
        /// </summary>
        bool ZobrItemy;
        /// <summary>
        /// The same switch for the vehicle-use rows of the downloaded-data section, flipped by that
        /// section's header button.
        /// </summary>
        bool ZobrItemyRadky;
        #endregion


        /// <summary>
        /// Leaves Template unset; MakeReport loads it through INIT before anything is built.
        /// </summary>
        public r300CardDataLoad()
        {
        }
        /// <summary>
        /// The language argument is not used; the template is loaded at once.
        /// </summary>
        public r300CardDataLoad(bbLng lng)
        {
            INIT();
        }
        /// <summary>
        /// Assigns a freshly loaded layout from the embedded resource and localizes its items with
        /// this type's resources, replacing any Template loaded before.
        /// </summary>
        private void INIT()
        {
            Template = bbReportItemDocument.LoadFromResource(ResNfo.NecoDocument);
            // Muset be .srp in project output.
            Template.Localize(GetType(), null);     // Using this nodule resource file for report items localization.
        }

        /// <summary>
        /// UpdateReport also uses this identifier as the prefix of the UTC parameter key, and
        /// ActiveItemClicked passes it to the UTC choice dialog.
        /// </summary>
        public override string ReportID
        {
            get { return REPIDs.CardDataLoad_20; }
        }
        public override string ReportName { get { return REPLNG.r300CardDataLoad; } }
        public override string ReportDescription { get { return MSGS.r300CardDataLoadDES; } }

        /// <summary>
        /// A new group object is created on every read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpDriverDigi(); } }
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { REPGRPs.GR_ROZHRANI, REPGRPs.GR_KARTA };
            }
        }
        public override System.Drawing.Image ReportIcon
        {
            get { return ResIco.ICO_Analyza; }
        }

        /// <summary>
        /// The caller must fill these before MakeReport, which reads them as Info, CAS_OD and
        /// CAS_DO, ID_RIDICI, and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                    {
                        milaBexReportParams.ReportParamType.AppInfo,
                        milaBexReportParams.ReportParamType.Interval,
                        milaBexReportParams.ReportParamType.Ridic,
                        milaBexReportParams.ReportParamType.DataRidic
                    };
            }
        }

        /// <summary>
        /// Copies the parameters into fields, loads the driver and builds the document. Later
        /// clicks rebuild from these same fields without loading the driver again.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            INFO = reppar.Info;

            C_OD = reppar.CAS_OD;
            C_DO = reppar.CAS_DO;

            ID_RIDIC = reppar.ID_RIDICI;
            DATA = reppar.DataDriver;

            // The commander exists only for this lookup and is disposed when the using block ends.
            using (bbDBCommander cmd = INFO.Database.CreateCommander())
            {
                RIDIC = bbRIDIC.LoadByID(cmd, ID_RIDIC);
            }

            // If no driver is found, the method returns before INIT and UpdateReport, so the
            // document is neither reloaded nor rebuilt.
            if (RIDIC == null) return;
            // Loading the template here means a report made with the parameterless constructor
            // still has one before UpdateReport adds blocks.
            INIT();

            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the document from the fields: the header page, then one group of sections for
        /// each distinct import. Each section header is always added, except GNSS, which appears
        /// only for G2 cards. A section body is added only when the import's download-time string
        /// is in the matching expansion list.
        /// </summary>
        public void UpdateReport()
        {
            // Clearing first stops blocks from piling up when ActiveItemClicked calls this method
            // again.
            Pages.ClearDocument();

            AddBlock(REPIDs.CardDataLoad_20_PAGE_A);
            //                    Head service 
            rXXX.HeadService(this, INFO, LicenseInfo.MULTILICENSE);

            SetValue(REPIDs.CardDataLoad_20_UZ_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, INFO.Uzivatel.STR_UZIVATEL);
            // The UTC choice is a report parameter keyed by ReportID plus REPLNG.UTCPrez. It is
            // read again on every rebuild, so a change made in the UTC dialog shows at the next
            // UpdateReport.
            string RPA = REPParams.GetParam(ReportID + REPLNG.UTCPrez);
            // Only an exact match with REPLNG.j sets bLocal to true; any other stored value sets
            // it to false.
            if (RPA == REPLNG.j)           // Check UTC param.
            {
                bLocal = true;
                SetValue(REPIDs.CardDataLoad_20_UTC_VALUE, REPIDs.CardDataLoad_20_UTC_ITEM, REPLNG.strUTCtime);
            }
            else
            {
                bLocal = false;
                SetValue(REPIDs.CardDataLoad_20_UTC_VALUE, REPIDs.CardDataLoad_20_UTC_ITEM, REPLNG.strLOCALtime);
            }
            // Shows the interval using the same bLocal flag as every later date.
            Fmt.SetReportInterval(this, C_OD, C_DO, bLocal);



            SetValue(REPIDs.CardDataLoad_20_RIDIC_VALUE, REPIDs.CardDataLoad_20_RIDIC_ITEM, RIDIC.STR_RIDIC);
            SetValue(REPIDs.CardDataLoad_20_CARDNUMBER_VALUE, REPIDs.CardDataLoad_20_CARDNUMBER_ITEM, RIDIC.CISLOKARTY);




            //                    Status line service 
            rXXX.FootService(this, INFO);



            // CardIImports receives the distinct imports and drives the per-import loop.
            // CardIImportsIIs holds one import per VycteniKaret item, duplicates included.
            List<bbDigitachImportII> CardIImports = new List<bbDigitachImportII>(); //zdroje pro datovy tisk
            List<bbDigitachImportII> CardIImportsIIs = new List<bbDigitachImportII>(); //zdroje pro datovy tisk

            foreach (bbDataIVImport import in DATA.VycteniKaret.Items)
            {
                CardIImportsIIs.Add(import.GetImport());
            }

            //naplnim zdroje pro datovy tisk
            foreach (bbDigitachImportII ii in CardIImportsIIs)
            {
                // The predicate from rXXX.ImportII(ii) decides what counts as a duplicate. An
                // import is kept only if no import already kept matches it, so among equal imports
                // the first met in VycteniKaret order wins.
                if (!CardIImports.Exists(rXXX.ImportII(ii)))
                {
                    CardIImports.Add(ii);
                }
            }

            // This start-time order is not the final one, because the next sort reorders the whole
            // list.
            CardIImports.Sort(delegate (bbDigitachImportII c, bbDigitachImportII d) { return c.DataRange.CAS_OD.CompareTo(d.DataRange.CAS_OD); });
            // Sets the final order, ascending by end time. For example, imports ending 5 May and 3
            // May come out with 3 May first whatever their starts; ties in CAS_DO have no
            // guaranteed order.
            CardIImports.Sort(delegate (bbDigitachImportII c, bbDigitachImportII d) { return c.DataRange.CAS_DO.CompareTo(d.DataRange.CAS_DO); });

            foreach (bbDigitachImportII VII in CardIImports)
            {
                AddBlock(REPIDs.CardDataLoad_20_PAGE_I);

                //----------------------------------POROVNANI Header CAS_OD---------------------------------------
                ReportHelper.SetDateValue(this, REPIDs.CardDataLoad_20_CASOD_VALUE, VII.DataRange.CAS_OD, bLocal);
                ReportHelper.SetDateValue(this, REPIDs.CardDataLoad_20_CASDO_VALUE, VII.DataRange.CAS_DO, bLocal);
                ReportHelper.SetDateValue(this, REPIDs.CardDataLoad_20_CASEXPORT_VALUE, VII.DataRange.CasStazeni, bLocal);
                //----------------------------------POROVNANI Header CAS_OD---------------------------------------





                AddBlock(REPIDs.CardDataLoad_20_PAGE_H);
                // The header stores the download-time string under COLLAPSABLE, and the expansion
                // lists hold strings of the same form. ActiveItemClicked adds or removes the
                // clicked header's LockID, so a click opens or closes one import's section.
                SetValue(REPIDs.CardDataLoad_20_SUBHEADER_HEADER_VALUE, REPIDs.CardDataLoad_20_COLLAPSABLE, VII.DataRange.CasStazeni.ToString());

                // Bud omezeni nebo ne
                if (!RozbalenaHlavicka.Contains(VII.DataRange.CasStazeni.ToString()))
                {
                    // Collapsed: the header shows the plus marker and no body blocks are added.
                    SetValue(REPIDs.CardDataLoad_20_SUBHEADER_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_PLUS);
                }
                else
                {
                    // Expanded: the minus marker, then blocks J, K and L with the card
                    // identification.
                    SetValue(REPIDs.CardDataLoad_20_SUBHEADER_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_MINUS);

                    AddBlock(REPIDs.CardDataLoad_20_PAGE_J);
                    SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPLNG.stridentifikaceridice);
                    // Body content exists only for driver cards; for any other card data object
                    // the open section holds only its heading block.
                    if (VII.Zdroj.DataKarty is dtCardII_DriverCard)
                    {
                        dtCardII_DriverCard datakarty = (dtCardII_DriverCard)VII.Zdroj.DataKarty;

                        // Varianta G2
                        if (datakarty.G2 != null)
                        {
                            // G2 data takes precedence here: when both structures exist, only G2
                            // is shown. The control activity and downloaded-data sections show
                            // both.
                            dtCardII_DriverCard_G2 G2 = datakarty.G2;
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_POCERTIFIKATU_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Identification.CardIdentification.CardNumber.DriverIdentification);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_POREPLACEMENT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_PORENEWAL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_AUTHORITY_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASVYDANI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(G2.EF_Identification.CardIdentification.CardIssueDate.Value, bLocal));
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASOD_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(G2.EF_Identification.CardIdentification.CardValidityBegin.Value, bLocal));
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASDO_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(G2.EF_Identification.CardIdentification.CardExpiryDate.Value, bLocal));
                            AddBlock(REPIDs.CardDataLoad_20_PAGE_K);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_SURANE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString());
                            // The birth date goes through rXXX.DateFinal with bLocal and is shown
                            // as a short date without time.
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASNAROZENI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(G2.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value(), bLocal).ToShortDateString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_JAZYK_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value);
                            AddBlock(REPIDs.CardDataLoad_20_PAGE_L);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_SURANE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_STAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_INFO_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber);
                        }
                        else if (datakarty.G1 != null)
                        {
                            // Varianta G1
                            dtCardII_DriverCard_G1 G1 = datakarty.G1;
                            // Reached only when G2 is null; it uses the same blocks and fields as
                            // the G2 branch, read from the G1 structure.
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_POCERTIFIKATU_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Identification.CardIdentification.CardNumber.DriverIdentification);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_POREPLACEMENT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_PORENEWAL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_AUTHORITY_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASVYDANI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(G1.EF_Identification.CardIdentification.CardIssueDate.Value, bLocal));
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASOD_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(G1.EF_Identification.CardIdentification.CardValidityBegin.Value, bLocal));
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASDO_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(G1.EF_Identification.CardIdentification.CardExpiryDate.Value, bLocal));
                            AddBlock(REPIDs.CardDataLoad_20_PAGE_K);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_SURANE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_CASNAROZENI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(G1.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value(), bLocal).ToShortDateString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_JAZYK_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value);
                            AddBlock(REPIDs.CardDataLoad_20_PAGE_L);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_SURANE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name);
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_STAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToString());
                            SetValue(REPIDs.CardDataLoad_20_SUBHEADERIDENT_INFO_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber);
                        }
                    }
                }





                // Control activity section; when open, it shows the control record stored on the
                // card.
                AddBlock(REPIDs.CardDataLoad_20_PAGE_O);
                SetValue(REPIDs.CardDataLoad_20_ACTIV_HEADER_VALUE, REPIDs.CardDataLoad_20_COLLAPSABLE, VII.DataRange.CasStazeni.ToString());

                // Bud omezeni nebo ne
                if (!RozbalenaHlavickaA.Contains(VII.DataRange.CasStazeni.ToString()))
                {
                    SetValue(REPIDs.CardDataLoad_20_ACTIV_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_PLUS);
                }
                else
                {
                    SetValue(REPIDs.CardDataLoad_20_ACTIV_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_MINUS);

                    // No heading block is added under this header; blocks Q and V appear only for
                    // a control record that passes the year test.
                    if (VII.Zdroj.DataKarty is dtCardII_DriverCard)
                    {
                        dtCardII_DriverCard datakarty = (dtCardII_DriverCard)VII.Zdroj.DataKarty;
                        // Varianta G1
                        if (datakarty.G1 != null)
                        {
                            // A control time with year 1970 or earlier adds nothing for this
                            // structure; a year of 1971 or later adds blocks Q and V.
                            if (datakarty.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value.Year > 1970)
                            {
                                dtCardII_DriverCard_G1 G1 = datakarty.G1;
                                AddBlock(REPIDs.CardDataLoad_20_PAGE_Q);
                                AddBlock(REPIDs.CardDataLoad_20_PAGE_V);

                                SetValue(REPIDs.CardDataLoad_20_ACTIV_CASCONTROL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value, bLocal).ToString());
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_TYPKONTROLY_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlType.ToString());
                                // The download period is printed only when its start year is after
                                // 1990 and its end year is before 2100. For example, a start in
                                // 1985 fails and the error text is shown instead. Only the lower
                                // bound is checked on the start and only the upper bound on the
                                // end.
                                if (G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value.Year > 1990 && G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value.Year < 2100)
                                {
                                    SetValue(REPIDs.CardDataLoad_20_ACTIV_OBDOBI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value, bLocal).ToString() + MSGS.r300_21_do + rXXX.DateFinal(G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value, bLocal).ToString());
                                }
                                else
                                {
                                    SetValue(REPIDs.CardDataLoad_20_ACTIV_OBDOBI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_OBDOBI_chybaa);
                                }

                                SetValue(REPIDs.CardDataLoad_20_ACTIV_REGISTPOLOZKA_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNumber.Value);
                                // Nation values go through ToStateCode and bbSTAT.STR_STAT to give
                                // the shown state text; the same is done for the issuing member
                                // state below.
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_REGISTSTAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, bbSTAT.STR_STAT(G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNation.ToStateCode()));
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_TYPKARTY_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardType.ToString());
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_ISSUER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.DriverIdentification);
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_SUERSTAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, bbSTAT.STR_STAT(G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardIssuingMemberState.ToStateCode()));
                            }
                        }
                        // Varianta G2
                        if (datakarty.G2 != null)
                        {
                            // This is not an else. A card carrying both G1 and G2 with valid
                            // control times gets two sets of Q and V blocks, G1 first.
                            if (datakarty.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value.Year > 1970)
                            {

                                dtCardII_DriverCard_G2 G2 = datakarty.G2;
                                AddBlock(REPIDs.CardDataLoad_20_PAGE_Q);
                                AddBlock(REPIDs.CardDataLoad_20_PAGE_V);

                                SetValue(REPIDs.CardDataLoad_20_ACTIV_CASCONTROL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value, bLocal).ToString());
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_TYPKONTROLY_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlType.ToString());
                                if (G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value.Year > 1990 && G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value.Year < 2100)
                                {

                                    SetValue(REPIDs.CardDataLoad_20_ACTIV_OBDOBI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value, bLocal).ToString() + MSGS.r300_21_do + rXXX.DateFinal(G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value, bLocal).ToString());
                                }
                                else
                                {
                                    SetValue(REPIDs.CardDataLoad_20_ACTIV_OBDOBI_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_OBDOBI_chybaa);
                                }
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_REGISTPOLOZKA_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNumber.Value);
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_REGISTSTAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, bbSTAT.STR_STAT(G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNation.ToStateCode()));
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_TYPKARTY_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardType.ToString());
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_ISSUER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.DriverIdentification);
                                SetValue(REPIDs.CardDataLoad_20_ACTIV_SUERSTAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, bbSTAT.STR_STAT(G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardIssuingMemberState.ToStateCode()));
                            }
                        }
                    }
                }





                // Error record section. The header count covers all of the import's Doklady items,
                // not only those in the interval.
                AddBlock(REPIDs.CardDataLoad_20_PAGE_N);
                SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_VALUE, REPIDs.CardDataLoad_20_COLLAPSABLE, VII.DataRange.CasStazeni.ToString());
                // For example, 12 items give the first message text, then "12", then the second
                // message text.
                SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_VIEWALL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_zachyceneA0xx + VII.Doklady.Items.Count.ToString() + MSGS.r300_CDL_chybovychRadku);

                // Bud omezeni nebo ne
                if (!RozbalenyNespravne.Contains(VII.DataRange.CasStazeni.ToString()))
                {
                    SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_PLUS);
                    // While the section is collapsed, its toggle button is hidden by setting
                    // SHOWBUTTONS to false.
                    SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_BUTTON, REPIDs.CardDataLoad_20_SHOWBUTTONS, false);
                }
                else
                {
                    SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_MINUS);
                    // The button label follows ZobrItemy: strShowBtn while all records are listed,
                    // strHideBtn while only interval records are.
                    if (ZobrItemy == true)
                    {
                        SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_BUTTON, REPIDs.CardDataLoad_20_UZ_ITEM, REPLNG.strShowBtn);
                    }
                    else
                    {
                        SetValue(REPIDs.CardDataLoad_20_ERRORS_HEADER_BUTTON, REPIDs.CardDataLoad_20_UZ_ITEM, REPLNG.strHideBtn);
                    }

                    AddBlock(REPIDs.CardDataLoad_20_PAGE_P);

                    // For each record, the time cell depends on its type. _WrongData shows only
                    // CAS_OD as one date; other types show a from–to range of CAS_OD and CAS_DO.
                    foreach (bbDigitachDoklad doklad in VII.Doklady.Items)
                    {
                        if (ZobrItemy == true)      // volba zde
                        {
                            AddBlock(REPIDs.CardDataLoad_20_PAGE_W);

                            if (doklad.Typ == bbDigitachDokladTyp._WrongData)
                            {
                                ReportHelper.SetDateValue(this, REPIDs.CardDataLoad_20_ERRORS_CASOD_VALUE, doklad.CAS_OD, bLocal);
                            }
                            else
                            {
                                SetValue(REPIDs.CardDataLoad_20_ERRORS_CASOD_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(doklad.CAS_OD, bLocal).ToString() + MSGS.r300_21_do + rXXX.DateFinal(doklad.CAS_DO, bLocal).ToString());
                            }
                            SetValue(REPIDs.CardDataLoad_20_ERRORS_TYP_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, doklad.Typ.ToString());

                            // A record counts as outside when it starts after the interval end or
                            // ends before the interval start; it is still listed but greyed. For
                            // example, with an interval of 1–10 March, a record of 11–12 March
                            // starts after C_DO and is greyed. The test uses the raw times, not
                            // the DateFinal results shown.
                            if (doklad.CAS_OD > C_DO || doklad.CAS_DO < C_OD)
                            {
                                SetValue(REPIDs.CardDataLoad_20_ERRORS_CASOD_VALUE, REPIDs.OM, Color.Silver);
                                SetValue(REPIDs.CardDataLoad_20_ERRORS_TYP_VALUE, REPIDs.OM, Color.Silver);
                            }

                        }
                        else
                        {
                            // Exact complement of the grey test: only overlapping records are
                            // added, ends included. For example, a record ending exactly at C_OD
                            // is kept.
                            if (doklad.CAS_OD <= C_DO && doklad.CAS_DO >= C_OD)
                            {
                                AddBlock(REPIDs.CardDataLoad_20_PAGE_W);

                                if (doklad.Typ == bbDigitachDokladTyp._WrongData)
                                {
                                    ReportHelper.SetDateValue(this, REPIDs.CardDataLoad_20_ERRORS_CASOD_VALUE, doklad.CAS_OD, bLocal);
                                }
                                else
                                {
                                    SetValue(REPIDs.CardDataLoad_20_ERRORS_CASOD_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, rXXX.DateFinal(doklad.CAS_OD, bLocal).ToString() + MSGS.r300_21_do + rXXX.DateFinal(doklad.CAS_DO, bLocal).ToString());
                                }
                                SetValue(REPIDs.CardDataLoad_20_ERRORS_TYP_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, doklad.Typ.ToString());
                            }
                        }
                    }
                }





                // Downloaded-data section, listing vehicle-use rows from the card's vehicles-used
                // data.
                AddBlock(REPIDs.CardDataLoad_20_PAGE_R);
                SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_VALUE, REPIDs.CardDataLoad_20_COLLAPSABLE, VII.DataRange.CasStazeni.ToString());
                // The header's view-all text is the same message later printed in place of
                // odometer end values that are too large.
                SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_VIEWALL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_vypoctenychA070B070A080);
                // Bud omezeni nebo ne
                if (!RozbalenyData.Contains(VII.DataRange.CasStazeni.ToString()))
                {
                    SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_PLUS);
                    SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_BUTTON, REPIDs.CardDataLoad_20_SHOWBUTTONS, false);
                }
                else
                {
                    SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_MINUS);
                    // The label follows ZobrItemyRadky, in the same way the errors button follows
                    // ZobrItemy.
                    if (ZobrItemyRadky == true)
                    {
                        SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_BUTTON, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_zobrazeniTPastale);
                    }
                    else
                    {
                        SetValue(REPIDs.CardDataLoad_20_EVENTS_HEADER_BUTTON, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_zobrazeniT);
                    }

                    AddBlock(REPIDs.CardDataLoad_20_PAGE_S);

                    // When both structures exist, G1 and G2 rows are both listed under the single
                    // S block, G1 rows first.
                    if (VII.Zdroj.DataKarty is dtCardII_DriverCard)
                    {
                        dtCardII_DriverCard datakarty = (dtCardII_DriverCard)VII.Zdroj.DataKarty;
                        // Varianta G1
                        if (datakarty.G1 != null)
                        {
                            foreach (ValbevoCardVehicleRecord E1 in datakarty.G1.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                            {
                                // A row is skipped unless both first and last use are later than
                                // the date parsed from MSGS.r300_CDL_datum. Convert.ToDateTime
                                // parses with the current culture and throws FormatException on
                                // text it cannot read, which would stop the rebuild.
                                if (E1.VehicleFirstUse.Value > Convert.ToDateTime(MSGS.r300_CDL_datum) && E1.VehicleLastUse.Value > Convert.ToDateTime(MSGS.r300_CDL_datum))
                                {
                                    if (ZobrItemyRadky == true)
                                    {
                                        AddBlock(REPIDs.CardDataLoad_20_PAGE_U);

                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_POCATEK_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E1.VehicleFirstUse.Value, bLocal)));
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_KONEC_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E1.VehicleLastUse.Value, bLocal)));
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_REGISTRACE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleRegistration.VehicleRegistrationNumber.Value);
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_STAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleRegistration.VehicleRegistrationNation.ToString());
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStart_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleOdometerBegin.Value.ToString());
                                        // An odometer end above 16,000,000 is not printed; the
                                        // message text takes its place. For example, 16,000,001
                                        // shows the text and 16,000,000 prints the number. The
                                        // start value is always printed.
                                        if (E1.VehicleOdometerEnd.Value > 16000000)
                                        {
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_vypoctenychA070B070A080);
                                        }
                                        else
                                        {
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleOdometerEnd.Value.ToString());
                                        }
                                        // The same outside test as for error records, applied to
                                        // first and last use; all six cells of an outside row are
                                        // greyed.
                                        if (E1.VehicleFirstUse.Value > C_DO || E1.VehicleLastUse.Value < C_OD)
                                        {
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_POCATEK_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_KONEC_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_REGISTRACE_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_STAT_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStart_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.OM, Color.Silver);
                                        }
                                    }
                                    else
                                    {
                                        // With ZobrItemyRadky false, only rows overlapping the
                                        // interval are added, and none are greyed.
                                        if (E1.VehicleFirstUse.Value <= C_DO && E1.VehicleLastUse.Value >= C_OD)
                                        {
                                            AddBlock(REPIDs.CardDataLoad_20_PAGE_U);

                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_POCATEK_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E1.VehicleFirstUse.Value, bLocal)));
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_KONEC_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E1.VehicleLastUse.Value, bLocal)));
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_REGISTRACE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleRegistration.VehicleRegistrationNumber.Value);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_STAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleRegistration.VehicleRegistrationNation.ToString());
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStart_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleOdometerBegin.Value.ToString());
                                            if (E1.VehicleOdometerEnd.Value > 16000000)
                                            {
                                                SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_vypoctenychA070B070A080);
                                            }
                                            else
                                            {
                                                SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E1.VehicleOdometerEnd.Value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Varianta G2
                        if (datakarty.G2 != null)
                        {
                            // G2 rows use the same date filter, odometer rule and greying as the
                            // G1 rows above.
                            foreach (ValbevoCardVehicleRecord_G2 E2 in datakarty.G2.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                            {
                                if (E2.VehicleFirstUse.Value > Convert.ToDateTime(MSGS.r300_CDL_datum) && E2.VehicleLastUse.Value > Convert.ToDateTime(MSGS.r300_CDL_datum))
                                {
                                    if (ZobrItemyRadky == true)
                                    {
                                        AddBlock(REPIDs.CardDataLoad_20_PAGE_U);

                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_POCATEK_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E2.VehicleFirstUse.Value, bLocal)));
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_KONEC_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E2.VehicleLastUse.Value, bLocal)));
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_REGISTRACE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleRegistration.VehicleRegistrationNumber.Value);
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_STAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleRegistration.VehicleRegistrationNation.ToString());
                                        SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStart_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleOdometerBegin.Value.ToString());
                                        if (E2.VehicleOdometerEnd.Value > 16000000)
                                        {
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_vypoctenychA070B070A080);
                                        }
                                        else
                                        {
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleOdometerEnd.Value.ToString());
                                        }
                                        if (E2.VehicleFirstUse.Value > C_DO || E2.VehicleLastUse.Value < C_OD)
                                        {
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_POCATEK_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_KONEC_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_REGISTRACE_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_STAT_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStart_VALUE, REPIDs.OM, Color.Silver);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.OM, Color.Silver);
                                        }
                                    }
                                    else
                                    {
                                        if (E2.VehicleFirstUse.Value <= C_DO && E2.VehicleLastUse.Value >= C_OD)
                                        {
                                            AddBlock(REPIDs.CardDataLoad_20_PAGE_U);

                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_POCATEK_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E2.VehicleFirstUse.Value, bLocal)));
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_KONEC_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, Fmt.ToShortDateTimeString(rXXX.DateFinal(E2.VehicleLastUse.Value, bLocal)));
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_REGISTRACE_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleRegistration.VehicleRegistrationNumber.Value);
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_STAT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleRegistration.VehicleRegistrationNation.ToString());
                                            SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStart_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleOdometerBegin.Value.ToString());
                                            if (E2.VehicleOdometerEnd.Value > 16000000)
                                            {
                                                SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_vypoctenychA070B070A080);
                                            }
                                            else
                                            {
                                                SetValue(REPIDs.CardDataLoad_20_EVENTS_ODOMETERStop_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleOdometerEnd.Value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The GNSS section appears only for driver cards with G2 data. Otherwise not even
                // its header is added, unlike the other sections, whose headers are always
                // present.
                if (VII.Zdroj.DataKarty is dtCardII_DriverCard)
                {
                    dtCardII_DriverCard datakarty = (dtCardII_DriverCard)VII.Zdroj.DataKarty;

                    // Varianta G2
                    if (datakarty.G2 != null)
                    {
                        AddBlock(REPIDs.CardDataLoad_20_PAGE_X);

                        SetValue(REPIDs.CardDataLoad_20_GNSSFILE_HEADER_VALUE, REPIDs.CardDataLoad_20_COLLAPSABLE, VII.DataRange.CasStazeni.ToString());

                        SetValue(REPIDs.CardDataLoad_20_GNSSFILE_HEADER_VIEWALL_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, MSGS.r300_CDL_ziskanaGNSSdata);

                        // Bud omezeni nebo ne
                        if (!RozbalenyGNSS.Contains(VII.DataRange.CasStazeni.ToString()))
                        {
                            // Collapsed: only the plus marker; no GNSS rows are added.
                            SetValue(REPIDs.CardDataLoad_20_GNSSFILE_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_PLUS);
                        }
                        else
                        {
                            SetValue(REPIDs.CardDataLoad_20_GNSSFILE_HEADER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, REPIDs.CardDataLoad_20_COLLAPSABLE_MINUS);

                            AddBlock(REPIDs.CardDataLoad_20_PAGE_Y);

                            foreach (ValbevoGNSSAccumulatedDrivingRecord_G2 E2 in datakarty.G2.EF_GNSS_Places.GNSSAccumulatedDriving.GNSSContinuousDrivingRecords)
                            {
                                // Records stamped on or before 1 January 1971 00:00 are skipped.
                                if (E2.TimeStamp.Value > new DateTime(1971, 1, 1))
                                {
                                    AddBlock(REPIDs.CardDataLoad_20_PAGE_Br);

                                    double S1 = 0, S2 = 0;

                                    // The filter above uses E2.TimeStamp, but this cell shows the
                                    // place record's own timeStamp as produced by its ToString.
                                    SetValue(REPIDs.CardDataLoad_20_GNSSFILE_TIMESTAMP_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.GNSSPlaceRecord.timeStamp.ToString());
                                    // ParseNativeValue splits the stored latitude into two
                                    // numbers, shown with the degree and minute texts. S1 and S2
                                    // are reused for longitude below, and each call overwrites
                                    // both.
                                    E2.GNSSPlaceRecord.geoCoordinates.ParseNativeValue(E2.GNSSPlaceRecord.geoCoordinates.nativeLatitude, out S1, out S2);
                                    SetValue(REPIDs.CardDataLoad_20_GNSSFILE_LATIT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, S1.ToString() + MSGS.stupen + S2.ToString() + MSGS.minut);

                                    E2.GNSSPlaceRecord.geoCoordinates.ParseNativeValue(E2.GNSSPlaceRecord.geoCoordinates.nativeLongitude, out S1, out S2);
                                    SetValue(REPIDs.CardDataLoad_20_GNSSFILE_LONGIT_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, S1.ToString() + MSGS.stupen + S2.ToString() + MSGS.minut);

                                    // The odometer value is printed as stored, with no upper-limit
                                    // check.
                                    SetValue(REPIDs.CardDataLoad_20_GNSSFILE_ODOMETER_VALUE, REPIDs.CardDataLoad_20_UZ_ITEM, E2.VehicleOdometerValue.Value.ToString());
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Supplies the header background image for one item name; any other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPIDs.CardDataLoad_20_HEADER_BACKGROD) return ResIco.REPIMG_sablona;
            return null;
        }

        /// <summary>
        /// Matches the clicked item by name, updates state, then always rebuilds, so every click
        /// costs a full UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {

            // Opens ReportHelper's text parameter editor, keyed by this item's name.
            if (item.Name == REPIDs.CardDataLoad_20_ERRORS_HEADER_CASOD_VALUE)
            {
                ReportHelper.EditTextParam(INFO, item.Name);
            }
            // Opens the UTC choice dialog for this report; the rebuild at the end reads the UTC
            // parameter again.
            if (item.Name == REPIDs.CardDataLoad_20_UTC_VALUE)
            {
                r9XX.XComboUTC(INFO, ReportID);
            }
            // Toggles the header's LockID: the first click adds it and opens that import's
            // section, and a second click removes it and closes the section. The ERRORS, EVENTS,
            // ACTIV and GNSSFILE header branches below do the same with their own lists.
            if (item.Name == REPIDs.CardDataLoad_20_SUBHEADER_HEADER_VALUE)
            {
                if (RozbalenaHlavicka.Contains(item.LockID))
                {
                    RozbalenaHlavicka.Remove(item.LockID);
                }
                else
                {
                    RozbalenaHlavicka.Add(item.LockID);
                }
            }
            // Switches between listing all error records and only those in the interval. This
            // affects every import's errors section at once.
            if (item.Name == REPIDs.CardDataLoad_20_ERRORS_HEADER_BUTTON)
            {
                //output výpis
                ZobrItemy = !ZobrItemy;
            }
            if (item.Name == REPIDs.CardDataLoad_20_ERRORS_HEADER_VALUE)
            {
                if (RozbalenyNespravne.Contains(item.LockID))
                {
                    RozbalenyNespravne.Remove(item.LockID);
                }
                else
                {
                    RozbalenyNespravne.Add(item.LockID);
                }
            }
            // Switches the downloaded-data sections between all vehicle rows and only rows in the
            // interval, for every import.
            if (item.Name == REPIDs.CardDataLoad_20_EVENTS_HEADER_BUTTON)
            {
                //output výpis
                ZobrItemyRadky = !ZobrItemyRadky;
            }
            if (item.Name == REPIDs.CardDataLoad_20_EVENTS_HEADER_VALUE)
            {
                if (RozbalenyData.Contains(item.LockID))
                {
                    RozbalenyData.Remove(item.LockID);
                }
                else
                {
                    RozbalenyData.Add(item.LockID);
                }
            }
            if (item.Name == REPIDs.CardDataLoad_20_ACTIV_HEADER_VALUE)
            {
                if (RozbalenaHlavickaA.Contains(item.LockID))
                {
                    RozbalenaHlavickaA.Remove(item.LockID);
                }
                else
                {
                    RozbalenaHlavickaA.Add(item.LockID);
                }
            }
            if (item.Name == REPIDs.CardDataLoad_20_GNSSFILE_HEADER_VALUE)
            {
                if (RozbalenyGNSS.Contains(item.LockID))
                {
                    RozbalenyGNSS.Remove(item.LockID);
                }
                else
                {
                    RozbalenyGNSS.Add(item.LockID);
                }
            }



            // Runs after every click, including clicks on items that no branch above handles.
            UpdateReport();
        }

    }
}
