/*
 * Builds a one-page confirmation report for a single kontrolaridici record and lets the user edit
 * its fields by clicking items in the rendered document. MakeReport stores the supplied parameters
 * and loads the ridic and user records through one commander. On the first run for a record it
 * seeds defaults, then reloads the template and renders. UpdateReport clears the pages and redraws
 * header and content from kontrolaridici.Params. ActiveItemClicked routes each click to an editing
 * helper, records in the shared reportEventCalled* flags what must be reloaded, and redraws unless
 * a help item was shown.
 */
using System;
using System.Text;
using System.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Data;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    public class r986BAILT : milaBexReport
    {
        bbDBAppInfo appInfo;
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kontrolaridici;
        bbKONTROLAUZIVATEL kontrolauzivatel;
        milaBexReportParams reportParams;
        bbRIDIC ridic = null;
        /// <summary>
        /// Set once a driver-selection event has been raised; the next UpdateReport reloads ridic
        /// from the database and clears it.
        /// </summary>
        bool reportEventCalled = false;
        /// <summary>
        /// Passed by ref to the user-editing helpers; when it is set, UpdateReport refreshes
        /// kontrolauzivatel before drawing.
        /// </summary>
        bool reportEventCalledUser = false;
        /// <summary>
        /// Set by the help helpers so the click that showed help does not redraw; ActiveItemClicked
        /// clears it at the end of every call.
        /// </summary>
        bool reportEventCalledHelp = false;

        /// <summary>
        /// Leaves Template unset; MakeReport calls InitalizeReport itself, so this instance becomes
        /// usable only after MakeReport.
        /// </summary>
        public r986BAILT() : base()
        {
        }

        public r986BAILT(bbLng lng)
            : base()
        {
            InitalizeReport();
        }

        /// <summary>
        /// Loads the embedded template resource and localizes it for this type, so each call
        /// replaces any content drawn before.
        /// </summary>
        private void InitalizeReport()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r986BAILT);
            Template.Localize(GetType(), null);
        }

        public override string ReportID
        {
            get { return REP.strr986BAILT; }
        }

        public override string ReportName
        {
            get { return (string)REPLNG.strpotvrzenioprevzetikauce; }
        }

        public override string ReportDescription
        {
            get { return REP.strpotvrzenioprevzetikauceinfo; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpPCR(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { REP.strworkgroupconfirm }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.reports; }
        }

        /// <summary>
        /// The report is offered for the single language code REP.strlngc only.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return (language == REP.strlngc);
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportParam)
        {
            reportParams = reportParam;
            appInfo = reportParam.Info;
            kontrola = reportParam.Kontrola;
            kontrolaridici = reportParam.KontrolaRidici;

            using (bbDBCommander c = appInfo.Database.CreateCommander())
            {
                // The ridic record is loaded only when it is still null, so a later MakeReport on
                // the same instance keeps it; a reload happens through reportEventCalled in
                // UpdateReport.
                if (ridic == null)
                    ridic = bbRIDIC.LoadByID(c, kontrolaridici.ID_RIDICI);

                kontrolauzivatel = r9XX.LoadUser(c, kontrola);
            }

            // An empty value under the key ReportID + struz983reportinitialized marks a record
            // this report has not prepared yet; writing strpapv there makes later MakeReport calls
            // skip this block.
            if (kontrolaridici.Params.GetString(ReportID + REP.struz983reportinitialized) == String.Empty)
            {
                r9XX.FirstInitText(appInfo, kontrola, kontrolauzivatel, new string[] { REP.strnavod, REP.stralias }, ref reportEventCalledUser);
                kontrolaridici.Params.SetString(ReportID + REP.struz983reportinitialized, REP.strpapv);

                // Today's date is filled in only when the date is unset (DateTime.MinValue), so a
                // date entered earlier is kept.
                if (kontrolaridici.Params.GetDateTime(REP.str983DAT1) == DateTime.MinValue)
                    kontrolaridici.Params.SetDateTime(REP.str983DAT1, System.DateTime.Today);
            }

            InitalizeReport();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // The document is cleared first so that repeated calls from ActiveItemClicked rebuild
            // it rather than append a second copy of the blocks.
            Pages.ClearDocument();
            AddBlock(REP.strblsta);

            if (reportEventCalledUser)
                r9XX.UpdateUser(this.appInfo, ref this.kontrolauzivatel, ref this.reportEventCalledUser);

            if (reportEventCalled)
            {
                using (bbDBCommander c = appInfo.Database.CreateCommander())
                {
                    ridic = bbRIDIC.LoadByID(c, kontrolaridici.ID_RIDICI);
                }

                reportEventCalled = false;
            }

            makeHeader();
            makeContent();
        }

        private void makeHeader()
        {
            // With no kontrolaridici, the three header items are shown blank.
            if (kontrolaridici != null)
            {
                SetValue(REP.strRIDSTR, REP.strvalue, kontrolaridici.STR_RIDIC);
                r9XX.SetValueTable(this, REP.strGRADDT, new string[] { kontrolaridici.MESTO, kontrolaridici.PSC, kontrolaridici.ULICE });
                r9XX.SetValueTable(this, REP.strBDAY, kontrolaridici.DATNAROZ);
            }
            else
            {
                SetValue(REP.strRIDSTR, REP.strvalue, String.Empty);
                SetValue(REP.strGRADDT, REP.strvalue, String.Empty);
                SetValue(REP.strBDAY, REP.strvalue, String.Empty);
            }
            // If ridic is null, reading RODNECISLO throws; the catch then deactivates that item,
            // so the report still renders.
            try
            {
                r9XX.SetValueTable(this, REP.strRIDCIS, ridic.RODNECISLO);
            }
            catch
            {
                r9XX.SetValueDeActive(this, REP.strRIDCIS);
            }

        }

        private void makeContent()
        {
            r9XX.SetValue(this, this.kontrolauzivatel, REP.stralias);

            // A nonzero amount is printed with ToString() in the current culture plus the
            // strczkcent suffix (500 gives "500" followed by that suffix); zero prints
            // strczkcentnull instead.
            if (kontrolaridici.Params.GetDouble(REP.strAMOUNT) != 0)
                SetValue(REP.strAMOUNT, REP.strvalue, kontrolaridici.Params.GetDouble(REP.strAMOUNT).ToString() + REP.strczkcent);
            else
                SetValue(REP.strAMOUNT, REP.strvalue, REP.strczkcentnull);

            rXXX.SetValue(this, kontrolaridici, REP.strPOINTNO);
            r9XX.SetValueDateTime(this, kontrolaridici, REP.str983DAT1);
            rXXX.SetValue(this, kontrolaridici, ReportID + REP.strurcovac);

            // The point name is written only when one is stored; otherwise the item keeps the
            // template's text.
            if (kontrolaridici.Params.GetString(REP.strpointname) != String.Empty)
                SetValue(REP.strpointname, REP.strvalue, kontrolaridici.Params.GetString(REP.strpointname));

            r9XX.UserSet(this, kontrolauzivatel);

            // Exactly one item of each pair gets the strpapv mark: an empty stored value marks the
            // ...noRB item, any other value marks the ...poRB item.
            if (kontrolaridici.Params.GetString(REP.strzakazanapoRB) == String.Empty)
            {
                SetValue(REP.strzakazanapoRB, REP.strvalue, String.Empty);
                SetValue(REP.strzakazanaponoRB, REP.strvalue, REP.strpapv);
            }
            else
            {
                SetValue(REP.strzakazanaponoRB, REP.strvalue, String.Empty);
                SetValue(REP.strzakazanapoRB, REP.strvalue, REP.strpapv);
            }

            if (kontrolaridici.Params.GetString(REP.strvyhovujepoRB) == String.Empty)
            {
                SetValue(REP.strvyhovujepoRB, REP.strvalue, String.Empty);
                SetValue(REP.strnevyhovujepoRB, REP.strvalue, REP.strpapv);
            }
            else
            {
                SetValue(REP.strnevyhovujepoRB, REP.strvalue, String.Empty);
                SetValue(REP.strvyhovujepoRB, REP.strvalue, REP.strpapv);
            }
        }

        /// <summary>
        /// The checks are separate ifs, so every branch whose name matches runs; a UpdateReport at
        /// the end shows the result.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Any click on a driver item raises the selection event and flags it, so the redraw
            // below reloads ridic.
            if (item.Name == REP.strRIDICSTR || item.Name == REP.strRIDSTR || item.Name == REP.strGRADDT || item.Name == REP.strBDAY || item.Name == REP.strRIDCIS)
            {
                DoReportEvent(REP.strvolbasoferoptsto, null);
                reportEventCalled = true;
            }

            if (item.Name == REP.stralias)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, REP.stralias, ref this.reportEventCalledUser);

            // Both items of the pair toggle the same key, strzakazanapoRB, which makeContent reads
            // to decide which item is marked.
            if (item.Name == REP.strzakazanapoRB || item.Name == REP.strzakazanaponoRB)
            {
                rXXX.XCheck(kontrolaridici, REP.strzakazanapoRB);
            }

            if (item.Name == REP.strvyhovujepoRB || item.Name == REP.strnevyhovujepoRB)
            {
                rXXX.XCheck(kontrolaridici, REP.strvyhovujepoRB);
            }

            if (item.Name == REP.strAMOUNT)
                r9XX.XNum(kontrolaridici, item.Name);

            if (item.Name == REP.strPOINTNO)
                rXXX.XText(kontrolaridici, item.Name);

            if (item.Name == REP.strpointname)
                rXXX.XText(kontrolaridici, item.Name);

            if (item.Name == REP.strpointaddress)
                rXXX.XText(kontrolaridici, item.Name);

            if (item.Name == REP.str983DAT1)
                r9XX.XDate(kontrolaridici, item.Name);

            if (item.Name == REP.strsamplename)
                rXXX.XTextDB(appInfo, this.kontrolauzivatel, REP.strnavod, ref this.reportEventCalledUser);

            if (item.Name == REP.strdeletestr)
                r9XX.ItemDeleteDB(appInfo, this.kontrolauzivatel, REP.strnavod, ref this.reportEventCalledUser);

            if (item.Name == REP.strhelpzak)
                rXXX.XHelp(REP.strhelpRBR2, ref this.reportEventCalledHelp);

            if (item.Name == REP.strhelpamount)
                rXXX.XHelp(REP.strCZKCENT, ref this.reportEventCalledHelp);


            // Help items set reportEventCalledHelp by ref, so the document is not rebuilt for
            // them; the flag is cleared so the next click redraws again.
            if (!reportEventCalledHelp)
                UpdateReport();

            reportEventCalledHelp = false;
        }


    }
}
