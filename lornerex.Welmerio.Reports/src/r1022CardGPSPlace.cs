/*
 * Builds a driver-card report: a header with the control, user, driver and time interval, then,
 * for each distinct card readout that holds a driver card, its card identification, holder and
 * driving licence fields. MakeReport must run first. It copies the parameter objects into fields,
 * loads the user, seeds first-run settings and then calls UpdateReport, which clears the pages and
 * rebuilds everything from those fields. ActiveItemClicked sends clicks on named report items to
 * helper calls that edit user text, the time mode or the export flag, and then redraws through
 * UpdateReport unless the export flag was raised.
 */
using System.Collections.Generic;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Header of report r1022CardGPSPlace
    /// </summary>
    public class r1022CardGPSPlace : milaBexReport
    {
        #region Constructor
        /// <summary>
        /// Set by MakeReport from the report parameters; UpdateReport and ActiveItemClicked read
        /// these fields, so neither may run before MakeReport.
        /// </summary>
        bbDBAppInfo           db_info;

        bbKONTROLA            k_controla;
        bbKONTROLARIDICI      kr_ridiC;
        bbDataIVRidic         d_iv;

        /// <summary>
        /// User record loaded in MakeReport and passed by ref to UpdateUser, which may replace it
        /// when DataCity is true.
        /// </summary>
        bbKONTROLAUZIVATEL    k_uziv;

        /// <summary>
        /// Passed by ref to the helpers that edit user or city text; while true, the next
        /// UpdateReport reloads k_uziv through UpdateUser.
        /// </summary>
        private bool          DataCity;
        /// <summary>
        /// Raised through XSet by a click on the strOldicit item; ActiveItemClicked then skips one
        /// redraw and clears it.
        /// </summary>
        private bool          ExportOff;

        /// <summary>
        /// Recomputed at the start of each UpdateReport from the stored parameter, and used by
        /// every date formatting call after that point.
        /// </summary>
        private bool          UTC;

        public r1022CardGPSPlace()
        {
        }

        /// <summary>
        /// The lng argument is not read; only the template is loaded. The parameterless constructor
        /// leaves Template unset until MakeReport calls InitReport.
        /// </summary>
        public r1022CardGPSPlace(bbLng lng)
        {
            this.InitReport();
        }

        /// <summary>
        /// Loads the embedded report template and localizes it for this type; MakeReport calls it
        /// again, so each run starts from a fresh template.
        /// </summary>
        private void InitReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.report_r1022CardGPSPlace);
            this.Template.Localize(this.GetType(), null);
        }
        #endregion

        #region réšenŽ reportu

        public override string    ReportID             { get { return REPLNG.r1022CardGPSPlaceID; } }

        public override string    ReportName           { get { return REPLNG.r1022CardGPSPlace; } }

        public override string    ReportDescription    { get { return REPLNG.r1022CardGPSPlaceDesc; } }

        public override milaBexReportGroupInfo ReportGroup { get { return new grpCard(); } }

        public override string[] WorkGroups
        {
            get
            {
                return new string[]
                {
                    REPLNG.r1022CardGPSPlaceDesc
                };
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.big_trips; }
        }

        /// <summary>
        /// MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from the parameters, so
        /// these four kinds must be supplied.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        public override void MakeReport(milaBexReportParams reppar)
        {
            this.db_info = reppar.Info;
            this.k_controla  = reppar.Kontrola;
            this.kr_ridiC    = reppar.KontrolaRidici;
            this.d_iv        = reppar.DataDriver;

            // The commander is disposed right after the user is loaded; later helper calls receive
            // db_info instead.
            using (bbDBCommander db = this.db_info.Database.CreateCommander())
            {
                this.k_uziv  = r9XX.LoadUser(db, this.k_controla);
            }

            // An empty UTC combo setting marks the first run of this report for the driver
            // control: the cities and user texts are seeded and the setting is stored as
            // strUTCyes, so this branch runs only once.
            if (this.kr_ridiC.Params.GetString(this.ReportID + REPLNG.strUTCcombo) == string.Empty)
            {
                r9XX.FirstInitText(this.db_info,
                                   this.k_controla,
                                   this.k_uziv,
                                   new string[] { REPLNG.strINITcities, REPLNG.strINITuser },
                                    ref this.DataCity);
                this.kr_ridiC.Params.SetString(this.ReportID + REPLNG.strUTCcombo, REPLNG.strUTCyes);
            }

            // The template is reloaded before the first rebuild, so any earlier rendering is
            // discarded.
            this.InitReport();
            this.UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the stored fields; it is called from MakeReport and
        /// after clicks, so it must not depend on content left from a previous run.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();

            // Reloads the user only when an edit helper has flagged changed text.
            if (this.DataCity == true)
                r9XX.UpdateUser(this.db_info, ref this.k_uziv, ref this.DataCity);

            this.AddBlock(REPLNG.strHead);
            this.SetValue(REPLNG.strKontrolaNumberCJ, REPLNG.strTextMono, this.k_controla.CJ);
            r9XX.UserSet(this, this.k_uziv);
            r9XX.SetValue(this, this.k_uziv, REPLNG.strINITuser);
            this.SetValue(REPLNG.strKontrola, REPLNG.strTextMono, this.k_controla.FRM_NAZEV);

            // Reads the strUTCparamDB key, not the strUTCcombo key checked in MakeReport; any
            // value other than strUTCyes gives local time.
            if (this.kr_ridiC.Params.GetString(this.ReportID + REPLNG.strUTCparamDB) == REPLNG.strUTCyes)
            {
                this.UTC = true;
                this.SetValue(REPLNG.strUTC, REPLNG.strTextMono, REPLNG.strUTCtime);
            }
            else
            {
                this.UTC = false;
                this.SetValue(REPLNG.strUTC, REPLNG.strTextMono, REPLNG.strLOCALtime);
            }

            this.SetValue(REPLNG.strDriverName, REPLNG.strTextMono, this.kr_ridiC.STR_RIDIC);
            this.SetValue(REPLNG.strDriverCardNo, REPLNG.strTextMono, this.kr_ridiC.CISLOKARTY);

            Fmt.SetReportInterval(this,
                                  this.kr_ridiC.CAS_OD,
                                  this.kr_ridiC.CAS_DO,
                                  this.UTC);


            rXXX.FootService(this, this.db_info);

            // si_list holds every import from the card readouts; r_list keeps the first of each
            // group of imports that rXXX.ImportII treats as matching.
            List<bbDigitachImportII> r_list = new List<bbDigitachImportII>();
            List<bbDigitachImportII> si_list = new List<bbDigitachImportII>();

            foreach (bbDataIVImport each in this.d_iv.VycteniKaret.Items)
                si_list.Add(each.GetImport());

            foreach (bbDigitachImportII each in si_list)
            {
                // rXXX.ImportII(each) supplies the predicate for Exists, and an import is added
                // only when no entry already in r_list matches it; with three readouts of which
                // two match, r_list ends with two.
                if (r_list.Exists(rXXX.ImportII(each)) == false)
                    r_list.Add(each);
            }

            // Only the second sort decides the final order, by DataRange.CAS_DO; List<T>.Sort is
            // not stable, so entries with equal CAS_DO need not keep the CAS_OD order produced
            // here.
            r_list.Sort(delegate(bbDigitachImportII x,
                                 bbDigitachImportII y)
                        {
                            return x.DataRange.CAS_OD.CompareTo(
                                y.DataRange.CAS_OD);
                        });

            r_list.Sort(delegate(bbDigitachImportII x,
                                 bbDigitachImportII y)
            {
                return x.DataRange.CAS_DO.CompareTo(
                    y.DataRange.CAS_DO);
            });

            // Imports whose card data is not a driver card are skipped; for a driver card the G2
            // data is used when present, otherwise G1, and a card with neither adds nothing.
            for (int i = 0; i < r_list.Count; i++)
            {
                if (r_list[i].Zdroj.DataKarty is lornerex.Welmerio.Digitach.CardII.dtCardII_DriverCard)
                {
                    var Card_Driv = r_list[i].Zdroj.DataKarty as lornerex.Welmerio.Digitach.CardII.dtCardII_DriverCard;

                    if (Card_Driv.G2 != null)
                    {
                        var CardInfo = Card_Driv.G2;
                        
                        // These identification values are set before AddBlock(strDriver), ahead of
                        // this card's own blocks; with several driver cards, each card sets the
                        // same item names again in sort order.
                        this.SetValue(REPLNG.strcardIdentification, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardNumber.DriverIdentification);
                        this.SetValue(REPLNG.strCardFrom, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString());
                        this.SetValue(REPLNG.strcardRenovace, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString());
                        this.SetValue(REPLNG.strcardIssueAuthName, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name);

                        // Issue, validity-begin and expiry dates follow the UTC flag chosen at the
                        // top of the rebuild.
                        this.SetValue(REPLNG.strCardIssueDate, REPLNG.strTextMono, Fmt.ToShortDateTimeString(CardInfo.EF_Identification.CardIdentification.CardIssueDate.Value, this.UTC));
                        this.SetValue(REPLNG.strCardValiditBegin, REPLNG.strTextMono, Fmt.ToShortDateTimeString(CardInfo.EF_Identification.CardIdentification.CardValidityBegin.Value, this.UTC)); 
                        this.SetValue(REPLNG.strCardValidityExpiry, REPLNG.strTextMono, Fmt.ToShortDateTimeString(CardInfo.EF_Identification.CardIdentification.CardExpiryDate.Value, this.UTC)); 

                        this.AddBlock(REPLNG.strDriver);

                        // Only the holder name and the licence issuing nation fall back to NO DATA
                        // when null; the other members in this branch are dereferenced without
                        // checks.
                        this.SetValue(REPLNG.strDriverName, REPLNG.strTextMono, CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderName == null ? "NO DATA" : CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString());
                        // The birth date goes through rXXX.DateFinal with the UTC flag and is
                        // shown as a short date only.
                        this.SetValue(REPLNG.strBithday, REPLNG.strTextMono, rXXX.DateFinal(CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value(), this.UTC).ToShortDateString());
                        this.SetValue(REPLNG.strPrefered, REPLNG.strTextMono, CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value);

                        this.AddBlock(REPLNG.strlicence);

                        this.SetValue(REPLNG.strLicenceName, REPLNG.strTextMono, CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name);
                        this.SetValue(REPLNG.strDrivingLicenceIssuingNation, REPLNG.strTextMono, CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation == null ? "NO DATA" : CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToString());
                        this.SetValue(REPLNG.strLicenceNumber, REPLNG.strTextMono, CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber);
                    }

                    else if (Card_Driv.G1 != null)
                    {
                        // Same fields, fallbacks and block order as the G2 branch, read from the
                        // G1 data.
                        var CardInfo = Card_Driv.G1;

                        this.SetValue(REPLNG.strcardIdentification, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardNumber.DriverIdentification);
                        this.SetValue(REPLNG.strCardFrom, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString());
                        this.SetValue(REPLNG.strcardRenovace, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString());
                        this.SetValue(REPLNG.strcardIssueAuthName, REPLNG.strTextMono, CardInfo.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name);

                        this.SetValue(REPLNG.strCardIssueDate, REPLNG.strTextMono, Fmt.ToShortDateTimeString(CardInfo.EF_Identification.CardIdentification.CardIssueDate.Value, this.UTC));
                        this.SetValue(REPLNG.strCardValiditBegin, REPLNG.strTextMono, Fmt.ToShortDateTimeString(CardInfo.EF_Identification.CardIdentification.CardValidityBegin.Value, this.UTC));
                        this.SetValue(REPLNG.strCardValidityExpiry, REPLNG.strTextMono, Fmt.ToShortDateTimeString(CardInfo.EF_Identification.CardIdentification.CardExpiryDate.Value, this.UTC));

                        this.AddBlock(REPLNG.strDriver);

                        this.SetValue(REPLNG.strDriverName, REPLNG.strTextMono, CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderName == null ? "NO DATA" : CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString());
                        this.SetValue(REPLNG.strBithday, REPLNG.strTextMono, rXXX.DateFinal(CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value(), this.UTC).ToShortDateString());
                        this.SetValue(REPLNG.strPrefered, REPLNG.strTextMono, CardInfo.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value);

                        this.AddBlock(REPLNG.strlicence);

                        this.SetValue(REPLNG.strLicenceName, REPLNG.strTextMono, CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name);
                        this.SetValue(REPLNG.strDrivingLicenceIssuingNation, REPLNG.strTextMono, CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation == null ? "NO DATA" : CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToString());
                        this.SetValue(REPLNG.strLicenceNumber, REPLNG.strTextMono, CardInfo.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber);
                    }
                }
            }
        }
        #endregion

        #region Kliknutí a zmŕna v reportu

        /// <summary>
        /// Supplies the logo only for strMainLogo; any other image name returns null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REPLNG.strMainLogo)
                return Resources.bitmap_logo_welmerio;

            return null;
        }

        /// <summary>
        /// Each item name is tested on its own, so a click runs the actions whose names match;
        /// after them the document is redrawn unless ExportOff was raised.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.strKontrola)
                base.DoReportEvent(REPLNG.strRequestContrl, null);

            if (item.Name == REPLNG.strKontrolaCJ)
                base.DoReportEvent(REPLNG.strRequestArchtv, null);

            // These helpers take DataCity by ref; if it is true afterwards, the following
            // UpdateReport reloads the user.
            if (item.Name == REPLNG.strINITuser)
                rXXX.XTextDB(this.db_info,
                             this.k_uziv,
                             REPLNG.strINITuser,
                             ref this.DataCity);

            if (item.Name == REPLNG.strINITcity)
                rXXX.XTextDB(this.db_info,
                             this.k_uziv,
                             REPLNG.strINITcities,
                             ref this.DataCity);

            if (item.Name == REPLNG.strINITdel)
                r9XX.ItemDeleteDB(this.db_info,
                                  this.k_uziv,
                                  REPLNG.strINITcities,
                                  ref this.DataCity);

            // Changes the time mode stored in the driver control parameters; the redraw below
            // picks it up.
            if (item.Name == REPLNG.strUTC)
                r9XX.XComboUTC(this.kr_ridiC, this.ReportID);

            if (item.Name == REPLNG.strOldicit)
                rXXX.XSet(new string[] { REPLNG.strOldicitlabel }, ref this.ExportOff);

            // When XSet left ExportOff true, this click skips the redraw and resets the flag, so
            // the next click redraws again.
            if (this.ExportOff == false)
                this.UpdateReport();
            else
                this.ExportOff = false;
        }

        #endregion
    }
}
