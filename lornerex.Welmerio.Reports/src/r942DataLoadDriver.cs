/*
 * Builds a report of the data read from a driver's tachograph card downloads, with one group of
 * sections for each distinct download, and rebuilds it after each click. MakeReport stores the
 * parameter objects in fields, loads the user and the template, then calls UpdateReport.
 * UpdateReport clears the page and writes every block again from those fields, so it and
 * ActiveItemClicked depend on MakeReport having run first. Each import gets collapsible sections
 * for card identification, the last control, documents and vehicles used, plus GNSS places when
 * the card carries G2 data. Expanded sections are kept in string lists keyed by the download time
 * text, and ActiveItemClicked toggles those keys or the two show-all flags before calling
 * UpdateReport again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.App;


namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// The expansion lists and flags live only as long as this instance, so the open or closed
    /// layout survives rebuilds but not a new report object.
    /// </summary>
    public class r942DataLoadDriver : milaBexReport
    {
        /// <summary>
        /// The four parameter objects below are assigned only in MakeReport, so they are null until
        /// it has run.
        /// </summary>
        private bbDBAppInfo info;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI kontrolaridic;
        private bbDataIVRidic datdriver;
        /// <summary>
        /// Loaded in MakeReport from the database and passed by ref to r9XX.UpdateUser, which may
        /// replace it during a rebuild.
        /// </summary>
        private bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Passed by ref to the r9XX and rXXX helpers, which can set it; when it is true, the next
        /// UpdateReport first calls r9XX.UpdateUser.
        /// </summary>
        private bool processing = false;
        /// <summary>
        /// Download time keys whose card identification section is expanded. This list and the four
        /// below all start empty, so every section opens collapsed.
        /// </summary>
        List<string> BlockCas = new List<string>();
        /// <summary>
        /// Keys toggled by clicks on XZVUC; a key opens the vehicles-used list of the download with
        /// that time.
        /// </summary>
        List<string> CasOpen = new List<string>();
        /// <summary>
        /// Keys toggled by clicks on XDataEF; a key opens the last control record.
        /// </summary>
        List<string> RidicCasOpen = new List<string>();
        /// <summary>
        /// Keys toggled by clicks on XDK; a key opens the document list.
        /// </summary>
        List<string> DriverCasOpen = new List<string>();
        /// <summary>
        /// Keys toggled by clicks on XCHUTN; a key opens the GNSS list, which is offered only for
        /// G2 cards.
        /// </summary>
        List<string> DriverCardCasOpen = new List<string>();
        /// <summary>
        /// One flag shared by all imports: when true, every document is listed and those outside
        /// the checked interval are shown in silver; when false, only documents overlapping the
        /// interval are listed.
        /// </summary>
        bool OpenCards = false;
        /// <summary>
        /// Same show-all rule as OpenCards, applied to the vehicle records of every open vehicles
        /// section.
        /// </summary>
        bool OpenRidic = false;
        /// <summary>
        /// Recomputed at the start of each UpdateReport from the stored parameter and passed to
        /// every DateFinal and ToShortDateTimeString call.
        /// </summary>
        bool FCcasUTC = false;
        /// <summary>
        /// Set by rXXX.XSet when XCloseItem is clicked; while it is true, the click handler skips
        /// the rebuild and then clears it.
        /// </summary>
        bool CloseItem = false;

        /// <summary>
        /// Does not load the template. MakeReport calls Init before rendering, so an instance built
        /// here still works once MakeReport runs.
        /// </summary>
        public r942DataLoadDriver()
        {
        }

        public r942DataLoadDriver(bbLng lng)
        {
            Init();
        }

        /// <summary>
        /// Loads the layout from the embedded resource and localizes it against this type.
        /// MakeReport calls it again, replacing any template loaded by the constructor.
        /// </summary>
        private void Init()
        {
            Template = bbReportItemDocument.LoadFromResource(RPT.r942);
            Template.Localize(GetType());
        }

        /// <summary>
        /// Identifikátor přehledu.
        /// </summary>
        public override string ReportID => "RID0942";

        /// <summary>
        /// Název přehledu.
        /// </summary>
        public override string ReportName => REPLNG.r942;

        /// <summary>
        /// popis přehledu
        /// </summary>
        public override string ReportDescription => "Načtená data o řidiči";

        /// <summary>
        /// Grupa přehledu
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new grpCard();

        /// <summary>
        /// Pracovní grupa
        /// </summary>
        public override string[] WorkGroups => new string[] { REPLNG.gSEC };

        /// <summary>
        /// Ikona přehledu.
        /// </summary>
        public override System.Drawing.Image ReportIcon => RESIVR.reportICO;


        /// <summary>
        /// Specifikace požadovaných parametrů.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams =>
            new milaBexReportParams.ReportParamType[]
            {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
                milaBexReportParams.ReportParamType.DataRidic,
            };





        /// <summary>
        /// Vytvoření sestavy.
        /// </summary>
        /// <param name="reppar">Param</param>
        public override void MakeReport(milaBexReportParams reppar)
        {
            // These four objects match the RequiredParams list and are read again by every later
            // rebuild.
            info = reppar.Info;
            kontrola = reppar.Kontrola;
            kontrolaridic = reppar.KontrolaRidici;
            datdriver = reppar.DataDriver;

            // The commander is disposed as soon as the user lookup finishes.
            using (var c = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, kontrola);
            }
            // An empty value under the key ReportID plus strreportIDUSERI marks the first run for
            // this driver check. The default texts are initialised once, and the key is then set
            // to RPT.ChatText so later calls skip this block.
            if (kontrolaridic.Params.GetString(ReportID + RESLNG.strreportIDUSERI) == String.Empty)
            {
                r9XX.FirstInitText(info, kontrola, user, new[] { RPT.XcbDisplayOnlySelectedTimeAnyData, RPT.XchatText }, ref processing);
                kontrolaridic.Params.SetString(ReportID + RESLNG.strreportIDUSERI, RPT.ChatText);
            }
            // Init runs after the first-run setup and before UpdateReport, so rendering always
            // starts from a freshly loaded template.
            Init();
            UpdateReport();

        }

        /// <summary>
        /// Aktualizace protokolu.
        /// </summary>
        public void UpdateReport()
        {
            // Everything is redrawn from scratch on each call; section state survives only in the
            // lists and flags.
            Pages.ClearDocument();

            // A helper run from the click handler may have set processing; the user is then
            // refreshed before its values are written into the header.
            if (processing == true)
            {
                r9XX.UpdateUser(info, ref user, ref processing);

            }

            AddBlock(RPT.Common);

            SetValue(RPT.XINFO, RPT.Color, kontrola.CJ);

            r9XX.UserSet(this, user);
            r9XX.SetValue(this, user, RPT.XchatText);

            SetValue(RPT.XCoordinates, RPT.Color, kontrola.FRM_NAZEV);

            // Only an exact match with RPT.ChatText selects UTC; any other stored value, including
            // an empty one, gives local time.
            if (kontrolaridic.Params.GetString(ReportID + RPT.XcbUTCToLocalTime) == RPT.ChatText)
            {
                FCcasUTC = true;
                SetValue(RPT.XrbUtc, RPT.Color, REPLNG.strUTCtime);
            }
            else
            {
                FCcasUTC = false;
                SetValue(RPT.XrbUtc, RPT.Color, REPLNG.strLOCALtime);
            }
            SetValue(RPT.XDriver, RPT.Color, kontrolaridic.STR_RIDIC);
            SetValue(RPT.XCARDnumber, RPT.Color, kontrolaridic.CISLOKARTY);

            // The checked interval printed here, CAS_OD to CAS_DO, is the same one used below to
            // filter or grey out documents and vehicle records.
            Fmt.SetReportInterval(this, kontrolaridic.CAS_OD, kontrolaridic.CAS_DO, FCcasUTC);
            
            rXXX.FootService(this, info);

            // Imports are collected in VycteniKaret order. An import is then kept only if no
            // already kept import satisfies the predicate rXXX.ImportII builds for it, so among
            // imports that predicate treats as equal, the first one wins.
            List<bbDigitachImportII> importy = new List<bbDigitachImportII>();
            List<bbDigitachImportII> originImports = new List<bbDigitachImportII>();
            foreach (bbDataIVImport VLDimport in datdriver.VycteniKaret.Items)
            {
                originImports.Add(VLDimport.GetImport());
            }
            foreach (bbDigitachImportII originImport in originImports)
            {
                if (!importy.Exists(rXXX.ImportII(originImport)))
                {
                    importy.Add(originImport);
                }
            }
            // The second sort decides the final order, by CAS_DO ascending. List.Sort is not a
            // stable sort, so imports with equal CAS_DO are not guaranteed to keep the CAS_OD
            // order from the first sort.
            importy.Sort((c, d) => c.DataRange.CAS_OD.CompareTo(d.DataRange.CAS_OD));
            importy.Sort((c, d) => c.DataRange.CAS_DO.CompareTo(d.DataRange.CAS_DO));


            foreach (bbDigitachImportII VLD in importy)
            {
                // Header block for one import, filled with its data range start, its end and its
                // download time.
                AddBlock(RESLNG.doVLDmaxcasloop);

                SetValue(RESLNG.XINFOVLDmax1, RPT.Color, rXXX.DateFinal(VLD.DataRange.CAS_OD, FCcasUTC).ToString());

                SetValue(RESLNG.XINFOVLDmin1, RPT.Color, rXXX.DateFinal(VLD.DataRange.CAS_DO, FCcasUTC).ToString());

                SetValue(RESLNG.XINFOVLDstaz1, RPT.Color, rXXX.DateFinal(VLD.DataRange.CasStazeni, FCcasUTC).ToString());



                AddBlock(RESLNG.r022CardKeyInfo);


                // The download time text is written into the clickable item's Tag and is also the
                // key looked up in BlockCas. Two imports with the same download time therefore
                // open and close together.
                SetValue(RESLNG.XTimeDownloadNTextDobaStazeni, REPLNG.Tag, VLD.DataRange.CasStazeni.ToString());
                
                // A missing key means collapsed, and only the header item is coloured. A present
                // key clears that colour and writes the identification blocks.
                if (!BlockCas.Contains(VLD.DataRange.CasStazeni.ToString()))
                {
                    SetValue(RESLNG.XTimeDownloadNTextDobaStazeni, RPT.Color, RESLNG.strcolorColor);
                }
                else
                {
                    SetValue(RESLNG.XTimeDownloadNTextDobaStazeni, RPT.Color, RESLNG.strcolorColorTranparent);
                    AddBlock(RESLNG.XDriverCardIdentification); //<>paměťová karta řidiče

                    SetValue(RESLNG.XTEXTIdentifikacekartyridice, RPT.Color, REPLNG.stridentifikaceridice);


                    // Identification is written only for driver card data. G2 is preferred, and
                    // the G1 branch runs only when G2 is null.
                    if (VLD.Zdroj.DataKarty is dtCardII_DriverCard)
                    {
                        dtCardII_DriverCard ridickarta = VLD.Zdroj.DataKarty as dtCardII_DriverCard;

                        if (ridickarta.G2 != null)
                        {
                            dtCardII_DriverCard_G2 ridC = ridickarta.G2;
                            SetValue(RESLNG.strcardident1, RPT.Color, ridC.EF_Identification.CardIdentification.CardNumber.DriverIdentification);
                            SetValue(RESLNG.strcardident11, RPT.Color, ridC.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString());
                            SetValue(RESLNG.strcardident111, RPT.Color, ridC.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString());
                            SetValue(RESLNG.strcardident2, RPT.Color, ridC.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name);
                            SetValue(RESLNG.strcardident3, RPT.Color, Fmt.ToShortDateTimeString(ridC.EF_Identification.CardIdentification.CardIssueDate.Value, FCcasUTC));
                            SetValue(RESLNG.strcardident4, RPT.Color, Fmt.ToShortDateTimeString(ridC.EF_Identification.CardIdentification.CardValidityBegin.Value, FCcasUTC));
                            SetValue(RESLNG.strcardident5, RPT.Color, Fmt.ToShortDateTimeString(ridC.EF_Identification.CardIdentification.CardExpiryDate.Value, FCcasUTC));

                            // Each added block receives its own values. strcardident6 is set again
                            // after XPacketIdentification2 is added, this time with the licence
                            // issuing authority.
                            AddBlock(RESLNG.XPacketIdentification);
                            SetValue(RESLNG.strcardident6, RPT.Color, ridC.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString());
                            // The birth date goes through DateFinal with the same UTC flag as the
                            // other times and is then cut to a short date.
                            SetValue(RESLNG.strcardident7, RPT.Color, rXXX.DateFinal(ridC.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value(), FCcasUTC).ToShortDateString());
                            SetValue(RESLNG.strcardident8, RPT.Color, ridC.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value);

                            AddBlock(RESLNG.XPacketIdentification2);
                            SetValue(RESLNG.strcardident6, RPT.Color, ridC.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name);
                            SetValue(RESLNG.strdrivernameissuingnation, RPT.Color, ridC.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToString());
                            SetValue(RESLNG.strdrivernametext3, RPT.Color, ridC.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber);
                        }
                        else if (ridickarta.G1 != null)
                        {
                            dtCardII_DriverCard_G1 ridC = ridickarta.G1;
                            SetValue(RESLNG.strcardident1, RPT.Color, ridC.EF_Identification.CardIdentification.CardNumber.DriverIdentification);
                            SetValue(RESLNG.strcardident11, RPT.Color, ridC.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString());
                            SetValue(RESLNG.strcardident111, RPT.Color, ridC.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString());
                            SetValue(RESLNG.strcardident2, RPT.Color, ridC.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name);
                            SetValue(RESLNG.strcardident3, RPT.Color, Fmt.ToShortDateTimeString(ridC.EF_Identification.CardIdentification.CardIssueDate.Value, FCcasUTC));
                            SetValue(RESLNG.strcardident4, RPT.Color, Fmt.ToShortDateTimeString(ridC.EF_Identification.CardIdentification.CardValidityBegin.Value, FCcasUTC));
                            SetValue(RESLNG.strcardident5, RPT.Color, Fmt.ToShortDateTimeString(ridC.EF_Identification.CardIdentification.CardExpiryDate.Value, FCcasUTC));

                            AddBlock(RESLNG.XPacketIdentification);
                            SetValue(RESLNG.strcardident6, RPT.Color, ridC.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString());
                            SetValue(RESLNG.strcardident7, RPT.Color, rXXX.DateFinal(ridC.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value(), FCcasUTC).ToShortDateString());
                            SetValue(RESLNG.strcardident8, RPT.Color, ridC.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value);

                            AddBlock(RESLNG.XPacketIdentification2);
                            SetValue(RESLNG.strcardident6, RPT.Color, ridC.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name);
                            SetValue(RESLNG.strdrivernameissuingnation, RPT.Color, ridC.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToString());
                            SetValue(RESLNG.strdrivernametext3, RPT.Color, ridC.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber);

                        }
                    }
                }



                // Last control section; it uses the same download time key, checked against
                // RidicCasOpen.
                AddBlock(RESLNG.XCSZT);

                SetValue(RESLNG.XDataEF, REPLNG.Tag, VLD.DataRange.CasStazeni.ToString());
                
                if (!RidicCasOpen.Contains(VLD.DataRange.CasStazeni.ToString()))
                {
                    SetValue(RESLNG.XDataEF, RPT.Color, RESLNG.strcolorColor);
                }
                else
                {
                    SetValue(RESLNG.XDataEF, RPT.Color, RESLNG.strcolorColorTranparent);

                    if (VLD.Zdroj.DataKarty is dtCardII_DriverCard)
                    {
                        dtCardII_DriverCard ridickarta = VLD.Zdroj.DataKarty as dtCardII_DriverCard;

                        // Unlike the identification section, G1 and G2 are two independent checks
                        // here, so a card carrying both generations writes two control record
                        // groups.
                        if (ridickarta.G1 != null)
                        {
                            dtCardII_DriverCard_G1 ridC = ridickarta.G1;

                            // A control time in 1970 or earlier counts as no recorded control, and
                            // nothing is added.
                            if (ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value.Year > 1970)
                            {

                                AddBlock(RESLNG.ControlCardActivityDataRecord);
                                AddBlock(RESLNG.ControlCardActivityDataRecordII);


                                SetValue(RESLNG.casZamestnaniI, RPT.Color, rXXX.DateFinal(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value, FCcasUTC).ToString());

                                SetValue(RESLNG.stravcontroltypex, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlType.ToString());

                                // The period is printed as begin, strbecaras, end only when the
                                // begin year is after 1990 and the end year is before 2100;
                                // otherwise strOUTINvalues is shown instead. For example, a begin
                                // year of exactly 1990 already falls to the placeholder.
                                if ((ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value.Year > 1990) && (ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value.Year < 2100))
                                {
                                    SetValue(RESLNG.strsdownloadperiod, RPT.Color, rXXX.DateFinal(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value, FCcasUTC).ToString() + REPLNG.strbecaras + rXXX.DateFinal(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value, FCcasUTC).ToString());
                                }
                                else
                                {
                                    SetValue(RESLNG.strsdownloadperiod, RPT.Color, REPLNG.strOUTINvalues);
                                }
                                SetValue(RESLNG.XZVUCG1x, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNumber.Value);
                                // The nation is turned into a state code and then into a state
                                // name through bbSTAT.STR_STAT. The vehicles-used list below
                                // prints the nation's ToString directly instead.
                                SetValue(RESLNG.strvehregnation, RPT.Color, lornerex.Welmerio.Objects.bbSTAT.STR_STAT(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNation.ToStateCode()));
                                SetValue(RESLNG.strtypecont, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardType.ToString());
                                SetValue(RESLNG.strcontrolcardident, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.DriverIdentification);
                                SetValue(RESLNG.strcontrolcardnation, RPT.Color, lornerex.Welmerio.Objects.bbSTAT.STR_STAT(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardIssuingMemberState.ToStateCode()));
                            }
                        }
                        if (ridickarta.G2 != null)
                        {
                            dtCardII_DriverCard_G2 ridC = ridickarta.G2;
                            // Same year filters and fields as the G1 record above, read from the
                            // G2 structure.
                            if (ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value.Year > 1970)
                            {
                                AddBlock(RESLNG.ControlCardActivityDataRecord);
                                AddBlock(RESLNG.ControlCardActivityDataRecordII);

                                SetValue(RESLNG.casZamestnaniI, RPT.Color, rXXX.DateFinal(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value, FCcasUTC).ToString());

                                SetValue(RESLNG.stravcontroltypex, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlType.ToString());

                                if ((ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value.Year > 1990) && (ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value.Year < 2100))
                                {
                                    SetValue(RESLNG.strsdownloadperiod, RPT.Color, rXXX.DateFinal(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value, FCcasUTC).ToString() + REPLNG.strbecaras + rXXX.DateFinal(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value, FCcasUTC).ToString());
                                }
                                else
                                {
                                    SetValue(RESLNG.strsdownloadperiod, RPT.Color, REPLNG.strOUTINvalues);
                                }

                                SetValue(RESLNG.XZVUCG1x, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNumber.Value);
                                SetValue(RESLNG.strvehregnation, RPT.Color, lornerex.Welmerio.Objects.bbSTAT.STR_STAT(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNation.ToStateCode()));
                                SetValue(RESLNG.strtypecont, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardType.ToString());
                                SetValue(RESLNG.strcontrolcardident, RPT.Color, ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.DriverIdentification);
                                SetValue(RESLNG.strcontrolcardnation, RPT.Color, lornerex.Welmerio.Objects.bbSTAT.STR_STAT(ridC.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardIssuingMemberState.ToStateCode()));
                            }
                        }
                    }
                }

                // Documents section. The header shows the document count between two texts, and
                // the download time key in DriverCasOpen decides whether the list follows.
                AddBlock(RESLNG.XPMK);

                SetValue(RESLNG.XDK, REPLNG.Tag, VLD.DataRange.CasStazeni.ToString());
                SetValue(RESLNG.strdocsdisplay, RPT.Color, REPLNG.stridokladysvztahem + VLD.Doklady.Items.Count.ToString() + REPLNG.stridokladysvztahem2);

                // While the section is collapsed, the show-all switch XDKSTBC is disabled; when it
                // is open, the switch label reflects OpenCards.
                if (!DriverCasOpen.Contains(VLD.DataRange.CasStazeni.ToString()))
                {
                    SetValue(RESLNG.XDK, RPT.Color, RESLNG.strcolorColor);
                    SetValue(RESLNG.XDKSTBC, REPLNG.Enabled, false);
                }
                else
                {
                    SetValue(RESLNG.XDK, RPT.Color, RESLNG.strcolorColorTranparent);
                    if (OpenCards == true)
                    {
                        SetValue(RESLNG.XDKSTBC, RPT.Color, RESLNG.still);
                    }
                    else
                    {
                        SetValue(RESLNG.XDKSTBC, RPT.Color, REPLNG.strolding);
                    }

                    // Worked example for a check from 1 to 10 March: a document from 8 to 12 March
                    // overlaps and is listed in both modes. A document from 11 to 15 March is
                    // listed in silver only when OpenCards is true and is left out otherwise.
                    foreach (bbDigitachDoklad doklad in VLD.Doklady.Items)
                    {
                        if (OpenCards == true)
                        {
                            AddBlock(RESLNG.doVLDdoklady);
                            // Aktivita documents show only their start; other types show start,
                            // strbecaras, end.
                            if (doklad.Typ == bbDigitachDokladTyp.Aktivita)
                            {
                                SetValue(RESLNG.casZamestnaniI, RPT.Color, rXXX.DateFinal(doklad.CAS_OD, FCcasUTC).ToString());
                            }
                            else
                            {
                                SetValue(RESLNG.casZamestnaniI, RPT.Color, rXXX.DateFinal(doklad.CAS_OD, FCcasUTC).ToString() + REPLNG.strbecaras + rXXX.DateFinal(doklad.CAS_DO, FCcasUTC).ToString());
                            }
                            SetValue(RESLNG.stravcontroltypex, RPT.Color, doklad.Typ.ToString());
                            // A document is outside the interval when it starts after the check
                            // end or ends before the check start; both of its fields are then
                            // recoloured silver.
                            if ((doklad.CAS_OD > kontrolaridic.CAS_DO) || (doklad.CAS_DO < kontrolaridic.CAS_OD))
                            {
                                SetValue(RESLNG.casZamestnaniI, RESLNG.strcolortr, Color.Silver);
                                SetValue(RESLNG.stravcontroltypex, RESLNG.strcolortr, Color.Silver);
                            }
                        }
                        else
                        {
                            // This overlap test is the exact negation of the greying test above,
                            // so both modes agree on which documents belong to the interval.
                            if ((doklad.CAS_OD <= kontrolaridic.CAS_DO) && (doklad.CAS_DO >= kontrolaridic.CAS_OD))
                            {
                                AddBlock(RESLNG.doVLDdoklady);
                                if (doklad.Typ == bbDigitachDokladTyp.Aktivita)
                                {
                                    SetValue(RESLNG.casZamestnaniI, RPT.Color, rXXX.DateFinal(doklad.CAS_OD, FCcasUTC).ToString());
                                }
                                else
                                {

                                    SetValue(RESLNG.casZamestnaniI, RPT.Color, rXXX.DateFinal(doklad.CAS_OD, FCcasUTC).ToString() + REPLNG.strbecaras + rXXX.DateFinal(doklad.CAS_DO, FCcasUTC).ToString());
                                }
                                SetValue(RESLNG.stravcontroltypex, RPT.Color, doklad.Typ.ToString());
                            }
                        }
                    }
                }

                //<>cards vozidel
                AddBlock(RESLNG.XVKZM);

                // Vehicles-used section, keyed by CasOpen. The header text is the same
                // RESLNG.strvehiclesused string that is used below as the odometer substitute.
                SetValue(RESLNG.XZVUC, REPLNG.Tag, VLD.DataRange.CasStazeni.ToString());
                SetValue(RESLNG.strdocsdisplay, RPT.Color, RESLNG.strvehiclesused);

                // While collapsed, the XZVUCSOT switch is disabled. When open, its label follows
                // OpenRidic, and the column header block XPVDCA is added before any record.
                if (!CasOpen.Contains(VLD.DataRange.CasStazeni.ToString()))
                {
                    SetValue(RESLNG.XZVUC, RPT.Color, RESLNG.strcolorColor);
                    SetValue(RESLNG.XZVUCSOT, REPLNG.Enabled, false);
                }
                else
                {
                    SetValue(RESLNG.XZVUC, RPT.Color, RESLNG.strcolorColorTranparent);
                    if (OpenRidic == true)
                    {
                        SetValue(RESLNG.XZVUCSOT, RPT.Color, RESLNG.still);
                    }
                    else
                    {
                        SetValue(RESLNG.XZVUCSOT, RPT.Color, RESLNG.strolding2);
                    }

                    AddBlock(RESLNG.XPVDCA);

                    // The G1 and G2 vehicle lists are both written when both generations are
                    // present, using the same block and the same fields.
                    if ((VLD.Zdroj.DataKarty as dtCardII_DriverCard) != null)
                    {
                        dtCardII_DriverCard ridickarta = VLD.Zdroj.DataKarty as dtCardII_DriverCard;

                        if(ridickarta.G1 != null)
                        {
                            dtCardII_DriverCard_G1 ridC = ridickarta.G1;
                            foreach (ValbevoCardVehicleRecord pouzitodatekarty in ridC.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                            {
                                // Records whose first or last use is not later than the date
                                // parsed from REPLNG.datecasnoDate are skipped in both modes.
                                // Convert.ToDateTime parses that text with the current culture.
                                if ((pouzitodatekarty.VehicleFirstUse.Value > Convert.ToDateTime(REPLNG.datecasnoDate)) && (pouzitodatekarty.VehicleLastUse.Value > Convert.ToDateTime(REPLNG.datecasnoDate )))
                                {
                                    if (OpenRidic == true)
                                    {
                                        AddBlock(RESLNG.XZVUCG1x);

                                        SetValue(RESLNG.casPrvniPouziti, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleFirstUse.Value, FCcasUTC)));
                                        SetValue(RESLNG.casZamestnaniII, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleLastUse.Value, FCcasUTC)));
                                        SetValue(RESLNG.stvrG1zav2, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNumber.Value);
                                        SetValue(RESLNG.stvrG1zav4, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNation.ToString());
                                        SetValue(RESLNG.stvrG1OdometrB, RPT.Color, pouzitodatekarty.VehicleOdometerBegin.Value.ToString());

                                        // An end odometer above 16000000 is not printed as a
                                        // number; the strvehiclesused text is shown instead.
                                        if (pouzitodatekarty.VehicleOdometerEnd.Value > 16000000)
                                        {
                                            SetValue(RESLNG.stvrG1OdometrE, RPT.Color, RESLNG.strvehiclesused);
                                        }
                                        else
                                        {
                                            SetValue(RESLNG.stvrG1OdometrE, RPT.Color, pouzitodatekarty.VehicleOdometerEnd.Value.ToString());
                                        }
                                        // Same interval rule as for documents. When OpenRidic is
                                        // true, records lying wholly before or after the check are
                                        // kept, but all six of their fields are shown in silver.
                                        if ((pouzitodatekarty.VehicleFirstUse.Value > kontrolaridic.CAS_DO) || (pouzitodatekarty.VehicleLastUse.Value < kontrolaridic.CAS_OD))
                                        {
                                            SetValue(RESLNG.casPrvniPouziti, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.casZamestnaniII, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1zav2, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1zav4, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1OdometrB, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1OdometrE, RESLNG.strcolortr, Color.Silver);
                                        }
                                    }
                                    else
                                    {
                                        // With OpenRidic false, only records overlapping the
                                        // checked interval are added, and they are never greyed.
                                        if ((pouzitodatekarty.VehicleFirstUse.Value <= kontrolaridic.CAS_DO) && (pouzitodatekarty.VehicleLastUse.Value >= kontrolaridic.CAS_OD))
                                        {
                                            AddBlock(RESLNG.XZVUCG1x);

                                            SetValue(RESLNG.casPrvniPouziti, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleFirstUse.Value, FCcasUTC)));
                                            SetValue(RESLNG.casZamestnaniII, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleLastUse.Value, FCcasUTC)));
                                            SetValue(RESLNG.stvrG1zav2, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNumber.Value);
                                            SetValue(RESLNG.stvrG1zav4, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNation.ToString());
                                            SetValue(RESLNG.stvrG1OdometrB, RPT.Color, pouzitodatekarty.VehicleOdometerBegin.Value.ToString());
                                            if (pouzitodatekarty.VehicleOdometerEnd.Value > 16000000)
                                            {
                                                SetValue(RESLNG.stvrG1OdometrE, RPT.Color, RESLNG.strvehiclesused);
                                            }
                                            else
                                            {
                                                SetValue(RESLNG.stvrG1OdometrE, RPT.Color, pouzitodatekarty.VehicleOdometerEnd.Value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if(ridickarta.G2 != null)
                        {
                            dtCardII_DriverCard_G2 ridC = ridickarta.G2;
                            // Mirrors the G1 loop above, using the G2 record type and the same
                            // filters, threshold and silver rule.
                            foreach (ValbevoCardVehicleRecord_G2 pouzitodatekarty in ridC.EF_Vehicles_Used.CardVehiclesUsed.CardVehicleRecords)
                            {
                                if ((pouzitodatekarty.VehicleFirstUse.Value > Convert.ToDateTime(REPLNG.datecasnoDate )) && (pouzitodatekarty.VehicleLastUse.Value > Convert.ToDateTime(REPLNG.datecasnoDate )))
                                {
                                    if (OpenRidic == true)
                                    {
                                        AddBlock(RESLNG.XZVUCG1x);

                                        SetValue(RESLNG.casPrvniPouziti, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleFirstUse.Value, FCcasUTC)));
                                        SetValue(RESLNG.casZamestnaniII, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleLastUse.Value, FCcasUTC)));
                                        SetValue(RESLNG.stvrG1zav2, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNumber.Value);
                                        SetValue(RESLNG.stvrG1zav4, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNation.ToString());
                                        SetValue(RESLNG.stvrG1OdometrB, RPT.Color, pouzitodatekarty.VehicleOdometerBegin.Value.ToString());

                                        if (pouzitodatekarty.VehicleOdometerEnd.Value > 16000000)
                                        {
                                            SetValue(RESLNG.stvrG1OdometrE, RPT.Color, RESLNG.strvehiclesused);
                                        }
                                        else
                                        {
                                            SetValue(RESLNG.stvrG1OdometrE, RPT.Color, pouzitodatekarty.VehicleOdometerEnd.Value.ToString());
                                        }
                                        if ((pouzitodatekarty.VehicleFirstUse.Value > kontrolaridic.CAS_DO) || (pouzitodatekarty.VehicleLastUse.Value < kontrolaridic.CAS_OD))
                                        {
                                            SetValue(RESLNG.casPrvniPouziti, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.casZamestnaniII, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1zav2, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1zav4, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1OdometrB, RESLNG.strcolortr, Color.Silver);
                                            SetValue(RESLNG.stvrG1OdometrE, RESLNG.strcolortr, Color.Silver);
                                        }
                                    }
                                    else
                                    {
                                        if ((pouzitodatekarty.VehicleFirstUse.Value <= kontrolaridic.CAS_DO) && (pouzitodatekarty.VehicleLastUse.Value >= kontrolaridic.CAS_OD))
                                        {
                                            AddBlock(RESLNG.XZVUCG1x);

                                            SetValue(RESLNG.casPrvniPouziti, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleFirstUse.Value, FCcasUTC)));
                                            SetValue(RESLNG.casZamestnaniII, RPT.Color, Fmt.ToShortDateTimeString(rXXX.DateFinal(pouzitodatekarty.VehicleLastUse.Value, FCcasUTC)));
                                            SetValue(RESLNG.stvrG1zav2, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNumber.Value);
                                            SetValue(RESLNG.stvrG1zav4, RPT.Color, pouzitodatekarty.VehicleRegistration.VehicleRegistrationNation.ToString());
                                            SetValue(RESLNG.stvrG1OdometrB, RPT.Color, pouzitodatekarty.VehicleOdometerBegin.Value.ToString());
                                            if (pouzitodatekarty.VehicleOdometerEnd.Value > 16000000)
                                            {
                                                SetValue(RESLNG.stvrG1OdometrE, RPT.Color, RESLNG.strvehiclesused);
                                            }
                                            else
                                            {
                                                SetValue(RESLNG.stvrG1OdometrE, RPT.Color, pouzitodatekarty.VehicleOdometerEnd.Value.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // The GNSS section header is added only for G2 driver card data, so imports
                // without G2 data have no XCHUTN item to click.
                if ((VLD.Zdroj.DataKarty as dtCardII_DriverCard) != null)
                {
                    dtCardII_DriverCard ridickarta = VLD.Zdroj.DataKarty as dtCardII_DriverCard;

                    if (ridickarta.G2 != null)
                    {
                        AddBlock(RESLNG.doUserid);

                        SetValue(RESLNG.XCHUTN, REPLNG.Tag, VLD.DataRange.CasStazeni.ToString());
                        SetValue(RESLNG.strdocsdisplay, RPT.Color, REPLNG.strfirstusage2);

                        // A download time key present in DriverCardCasOpen adds the XstartCS
                        // header and one block for each record that passes the date filter.
                        if (!DriverCardCasOpen.Contains(VLD.DataRange.CasStazeni.ToString()))
                        {
                            SetValue(RESLNG.XCHUTN, RPT.Color, RESLNG.strcolorColor);
                        }
                        else
                        {
                            SetValue(RESLNG.XCHUTN, RPT.Color, RESLNG.strcolorColorTranparent);

                            AddBlock(RESLNG.XstartCS);

                            
                            dtCardII_DriverCard_G2 ridC = ridickarta.G2;
                            foreach (ValbevoGNSSAccumulatedDrivingRecord_G2 record in ridC.EF_GNSS_Places.GNSSAccumulatedDriving.GNSSContinuousDrivingRecords)
                            {
                                

                                // Records stamped on or before 1 January 1971 are skipped. The
                                // time shown comes from GNSSPlaceRecord.timeStamp, not from the
                                // TimeStamp tested here.
                                if (record.TimeStamp.Value > new DateTime(1971, 1, 1))
                                {
                                    AddBlock(RESLNG.doCasovaOsa);
                                    double lng = 0;
                                    double lat = 0;

                                    SetValue(RESLNG.strxezamestnaniEL, RPT.Color, record.GNSSPlaceRecord.timeStamp.ToString());
                                    // ParseNativeValue fills both outputs from one native value.
                                    // It is called once with the latitude value and once with the
                                    // longitude value, and each resulting pair is printed as first
                                    // number, strlatlong, second number, strlatlong2.
                                    record.GNSSPlaceRecord.geoCoordinates.ParseNativeValue(record.GNSSPlaceRecord.geoCoordinates.nativeLatitude, out lat, out lng);
                                    SetValue(RESLNG.stravcondisploc, RPT.Color, lat.ToString() + REPLNG.strlatlong + lng.ToString() + REPLNG.strlatlong2);
                                    record.GNSSPlaceRecord.geoCoordinates.ParseNativeValue(record.GNSSPlaceRecord.geoCoordinates.nativeLongitude, out lat, out lng);
                                    SetValue(RESLNG.stravcondisploc2, RPT.Color, lat.ToString() + REPLNG.strlatlong + lng.ToString() + REPLNG.strlatlong2);
                                    SetValue(RESLNG.strOGModometrendid, RPT.Color, record.VehicleOdometerValue.Value.ToString());
                                }

                            }
                        }

                    }
                }
            }


        }

        /// <summary>
        /// Supplies the Excel icon for the name strexcel; any other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == RESLNG.strexcel)
                return RESIVR.excelsmall;

            return null;
        }

        /// <summary>
        /// Each name check is independent, so one click can trigger several actions. After all of
        /// them the report is rebuilt, unless CloseItem has been raised.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == RPT.XCoordinates)
            {
                DoReportEvent(REPLNG.strdriverhandmanual1, null);
            }
            if (item.Name == RESLNG.strblockvehicle)
            {
                DoReportEvent(REPLNG.strdriverhandmanual, null);
            }
            // The text helpers may set processing, which the rebuild below then acts on through
            // r9XX.UpdateUser.
            if (item.Name == RPT.XchatText)
            {
                rXXX.XTextDB(info, user, RPT.XchatText, ref processing);
            }
            if (item.Name == RESLNG.XTEXTDRIVERC)
            {
                rXXX.XTextDB(info, user, RPT.XcbDisplayOnlySelectedTimeAnyData, ref processing);
            }
            if (item.Name == RESLNG.XTEXTDRIVERCdelete)
            {
                r9XX.ItemDeleteDB(info, user, RPT.XcbDisplayOnlySelectedTimeAnyData, ref processing);
            }
            // Changes the stored UTC choice; the rebuild reads it back into FCcasUTC.
            if (item.Name == RPT.XrbUtc)
            {
                r9XX.XComboUTC(kontrolaridic, ReportID);
            }

            if (item.Name == RESLNG.XZVUC)
            {
                // The clicked header's LockID is added to CasOpen if missing and removed if
                // present. The rebuild compares these entries with each import's download time
                // text, so a second click on the same header collapses it again.
                if (CasOpen.Contains(item.LockID))
                {
                    CasOpen.Remove(item.LockID);
                }
                else
                {
                    CasOpen.Add(item.LockID);
                }
            }

            if (item.Name == RESLNG.XZVUCSOT)
            {
                // Show-all switch for vehicles; it applies to every open vehicles section at once.
                OpenRidic = !OpenRidic;
            }

            if (item.Name == RESLNG.XTimeDownloadNTextDobaStazeni)
            {
                // Same add-or-remove toggle, for the identification section.
                if (BlockCas.Contains(item.LockID))
                {
                    BlockCas.Remove(item.LockID);
                }
                else
                {
                    BlockCas.Add(item.LockID);
                }
            }

            if (item.Name == RESLNG.XDataEF)
            {
                // Same toggle, for the last control section.
                if (RidicCasOpen.Contains(item.LockID))
                {
                    RidicCasOpen.Remove(item.LockID);
                }
                else
                {
                    RidicCasOpen.Add(item.LockID);
                }
            }

            if (item.Name == RESLNG.XDK)
            {
                // Same toggle, for the documents section.
                if (DriverCasOpen.Contains(item.LockID))
                {
                    DriverCasOpen.Remove(item.LockID);
                }
                else
                {
                    DriverCasOpen.Add(item.LockID);
                }
            }

            if (item.Name == RESLNG.XDKSTBC)
            {
                // Show-all switch for documents, shared by every open documents section.
                OpenCards = !OpenCards;
            }
            if (item.Name == RESLNG.XCHUTN)
            {
                // Same toggle, for the GNSS section.
                if (DriverCardCasOpen.Contains(item.LockID))
                {
                    DriverCardCasOpen.Remove(item.LockID);
                }
                else
                {
                    DriverCardCasOpen.Add(item.LockID);
                }
            }

            if (item.Name == RESLNG.XCloseItem)
            {
                // rXXX.XSet receives CloseItem by ref and may raise it.
                rXXX.XSet(new string[] { RESLNG.vltermsofuse }, ref CloseItem);
            }

            // When CloseItem is true, the rebuild is skipped once and the flag is cleared, so the
            // next click redraws normally.
            if (CloseItem != true)
            {
                UpdateReport();
            }
            else
            {
                CloseItem = false;
            }


        }
    }
}
