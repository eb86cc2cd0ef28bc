/*
 * Builds a multi-block report for one kontrolaridici that combines the user's bank data, images
 * and signatures with vehicle data and norm messages from the driver data. MakeReport stores the
 * parameters and loads the user, the vehicle and the trailer. On the first run it seeds the user's
 * and the record's defaults, then caches five images and renders. UpdateReport refreshes whatever
 * the flags or changed IDs mark as stale, then rebuilds the document block by block in a fixed
 * order. GetImage serves the cached images to the renderer by name. ActiveItemClicked edits values
 * through helpers and redraws unless a help item was shown.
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
    public class r988OZNN : milaBexReport
    {
        bbDBAppInfo appInfo;
        bbKONTROLA kontrola;
        /// <summary>
        /// Passed by ref to the image and file helpers; while it is true, UpdateReport reloads all
        /// five images from kontrolauzivatel.
        /// </summary>
        bool objectmapped;
        bbKONTROLARIDICI kontrolaridici;
        bbKONTROLAVOZIDLA kontrolaVOZIDLA;
        bbKONTROLAVOZIDLA kontrolaVlek;
        bbKONTROLAUZIVATEL kontrolauzivatel;
        /// <summary>
        /// Replaced in MakeReport by the DataDriver parameter, whose Aetr data supplies the norms
        /// and messages.
        /// </summary>
        lornerex.Welmerio.Data.bbDataIVRidic dataIVRidic = new lornerex.Welmerio.Data.bbDataIVRidic();
        milaBexReportParams reportParams;
        /// <summary>
        /// Filled by rXXX.PrepareNorms on each UpdateReport; aetrResult is the one chosen norm
        /// result, if any, and aetrResults holds all of them.
        /// </summary>
        AetrResult aetrResult;
        AetrResults aetrResults = new AetrResults();
        /// <summary>
        /// Set after a vehicle or trailer selection event so the next UpdateReport calls UpdateCar
        /// or UpdateTrailer.
        /// </summary>
        bool reportEventCalledCar = false;
        bool reportEventCalledWag = false;

        bool reportEventCalledUser = false;
        bool reportEventCalledHelp = false;

        /// <summary>
        /// IDs of the vehicle and trailer last loaded; UpdateReport compares them with
        /// kontrolaridici.ID_KVOZIDLO and ID_KPRIVES to see whether the selection has changed.
        /// </summary>
        long vozidla;
        long privesy;

        /// <summary>
        /// Cached images keyed by strpecivat, strpecicont, strsigna1, strsigna2 and strblank, in
        /// that order; a null image hides the matching strif item.
        /// </summary>
        System.Drawing.Image img1 = null;
        System.Drawing.Image img2 = null;
        System.Drawing.Image img3 = null;
        System.Drawing.Image img4 = null;
        System.Drawing.Image imgstamp = null;

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before it renders.
        /// </summary>
        public r988OZNN() : base()
        {
        }

        public r988OZNN(bbLng lng)
            : base()
        {
            InitalizeReport();
        }
        
        /// <summary>
        /// Loads and localizes the template resource, discarding whatever the previous build drew.
        /// </summary>
        private void InitalizeReport()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r988OZNN);
            Template.Localize(GetType(), null);
        }

        public override string ReportID
        {
            get { return REP.strr988OZNN; }
        }

        public override string ReportName
        {
            get { return (string)REPLNG.strpostoupenioznameni; }
        }

        public override string ReportDescription
        {
            get { return REP.strr988;  }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { REP.strworkgroupconfirm }; }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            return (language == REP.strlngc);
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.reports; }
        }

        /// <summary>
        /// Adds DataRidic to the basic three parameters, since MakeReport reads
        /// reportparams.DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaridici = reportparams.KontrolaRidici;
            dataIVRidic = reportparams.DataDriver;
            reportParams = reportparams;

            using (bbDBCommander c = appInfo.Database.CreateCommander())
            {
                this.kontrolauzivatel = r9XX.LoadUser(c, this.kontrola);
                // LoadCar and LoadTrailer also write the loaded IDs into vozidla and privesy by
                // ref, which later serve for change detection.
                this.kontrolaVOZIDLA = r9XX.LoadCar(c, this.kontrolaridici, ref this.vozidla);
                this.kontrolaVlek = r9XX.LoadTrailer(c, this.kontrolaridici, ref this.privesy);
            }

            // Same first-run marker as in the other reports: an empty value under ReportID +
            // struz983reportinitialized means this record has not been prepared yet.
            if (kontrolaridici.Params.GetString(ReportID + REP.struz983reportinitialized) == String.Empty)
            {
                // The first array lists the user text keys and the second the five image keys that
                // GetImage serves; objectmapped is passed by ref so the image loads below can see
                // the seeded data.
                r9XX.FirstInit(appInfo, kontrola, kontrolauzivatel,
                    new string[] { REP.strbannumber, REP.strbankcode, REP.strvarsymbol, REP.strsignpole, REP.strurcovac, REP.strdefectxtname },
                    new string[] { REP.strpecivat, REP.strpecicont, REP.strsigna1, REP.strsigna2, REP.strblank },
                    ref reportEventCalledUser, ref objectmapped);

                r9XX.FirstInitText(appInfo, kontrola, kontrolaridici,
                    new string[] { REP.strdefectxt });

                kontrolaridici.Params.SetString(ReportID + REP.struz983reportinitialized, REP.strpapv);
            }

            // The images are read only after the first-run block, so defaults seeded there are
            // already included.
            this.img1 = r9XX.GetImageBlob(kontrolauzivatel, REP.strpecivat, ref objectmapped);
            this.img2 = r9XX.GetImageBlob(kontrolauzivatel, REP.strpecicont, ref objectmapped);
            this.img3 = r9XX.GetImageBlob(kontrolauzivatel, REP.strsigna1, ref objectmapped);
            this.img4 = r9XX.GetImageBlob(kontrolauzivatel, REP.strsigna2, ref objectmapped);
            this.imgstamp = r9XX.GetImageBlob(kontrolauzivatel, REP.strblank, ref objectmapped);

            InitalizeReport();
            UpdateReport();
        }

        public void UpdateReport()
        {
            if (this.reportEventCalledUser)
                r9XX.UpdateUser(this.appInfo, ref this.kontrolauzivatel, ref this.reportEventCalledUser);

            if (this.objectmapped)
            {
                this.img1 = r9XX.GetImageBlob(kontrolauzivatel, REP.strpecivat, ref objectmapped);
                this.img2 = r9XX.GetImageBlob(kontrolauzivatel, REP.strpecicont, ref objectmapped);
                this.img3 = r9XX.GetImageBlob(kontrolauzivatel, REP.strsigna1, ref objectmapped);
                this.img4 = r9XX.GetImageBlob(kontrolauzivatel, REP.strsigna2, ref objectmapped);
                this.imgstamp = r9XX.GetImageBlob(kontrolauzivatel, REP.strblank, ref objectmapped);
            }

            // A vehicle ID that no longer matches the one loaded triggers a reload; the flagged
            // call below can run as well in the same pass.
            if (vozidla != kontrolaridici.ID_KVOZIDLO)
                r9XX.UpdateCar(this.appInfo, this.kontrolaridici, ref this.kontrolaVOZIDLA, ref this.vozidla, ref this.reportEventCalledCar);

            // After a selection event the vehicle is refreshed again, but only if one is loaded;
            // the trailer below follows the same two steps.
            if (this.reportEventCalledCar && kontrolaVOZIDLA != null)
                r9XX.UpdateCar(this.appInfo, this.kontrolaridici, ref this.kontrolaVOZIDLA, ref this.vozidla, ref this.reportEventCalledCar);

            if (privesy != kontrolaridici.ID_KPRIVES)
                r9XX.UpdateTrailer(this.appInfo, this.kontrolaridici, ref this.kontrolaVlek, ref this.privesy, ref this.reportEventCalledWag);

            if (this.reportEventCalledWag && kontrolaVlek != null)
                r9XX.UpdateTrailer(this.appInfo, this.kontrolaridici, ref this.kontrolaVlek, ref this.privesy, ref this.reportEventCalledWag);

            // Blocks are added in the order they appear in the document, so moving an AddBlock or
            // the helper call that follows it moves that section.
            Pages.ClearDocument();

            AddBlock(REP.strblor);

            userInfo();
            
            AddBlock(REP.strblsta);

            rXXX.PrepareNorms(this, this.dataIVRidic, this.kontrolaridici, ref this.aetrResult, ref this.aetrResults);

            AetrMessages messBool = new AetrMessages();
            AetrMessages messBoolUser = new AetrMessages();

            messBool = rXXX.GetMessOnce(dataIVRidic.Aetr.Results, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO);
            messBoolUser = rXXX.GetMessOnceUser(dataIVRidic.Aetr, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO);

            // The norm item is shown only when at least one norm result exists.
            if (this.aetrResults.Count > 0)
                SetValue(REP.strequire, REP.strvisible, true);
            else
                SetValue(REP.strequire, REP.strvisible, false);

            // A chosen norm result supplies the description and its own messages, with duplicates
            // removed.
            if (this.aetrResult != null)
            {
                SetValue(REP.strequire, REP.strvalue, this.aetrResult.Norma.Description);
                messBool = rXXX.GetMessOnce(this.aetrResult.Messages, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO);
                messBool = Common.ReportHelper.DistinctMessages(messBool);
            }
            else
            {
                // With exactly one result the item is hidden but still filled with that norm's
                // description; with none or several, a combined description from
                // rXXX.GetNormsDescription is used.
                if (this.aetrResults.Count == 1)
                {
                    SetValue(REP.strequire, REP.strvisible, false);
                    SetValue(REP.strequire, REP.strvalue, this.aetrResults[0].Norma.Description);
                    messBool = rXXX.GetMessOnce(this.aetrResults[0].Messages, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO);
                }
                else
                {
                    SetValue(REP.strequire, REP.strvalue, rXXX.GetNormsDescription(this.aetrResults));
                }

                // In this branch the final message set always comes from all of aetrResults within
                // CAS_OD..CAS_DO, with duplicates removed.
                messBool = rXXX.GetMessOnce(this.aetrResults, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO);
                messBool = Common.ReportHelper.DistinctMessages(messBool);
            }

            // The user messages come separately from the driver data's Aetr for the same time
            // window.
            messBoolUser = rXXX.GetMessOnceUser(dataIVRidic.Aetr, kontrolaridici.CAS_OD, kontrolaridici.CAS_DO);

            Common.ReportHelper.SetCarrier(this, kontrola);
            Common.ReportHelper.SetViolationText(this, kontrola);
            Common.ReportHelper.SetVehicles(this, this.kontrolaVOZIDLA, this.kontrolaVlek);
            Common.ReportHelper.SetHeader(this, kontrola, kontrolaridici, kontrolauzivatel);

            AddBlock(REP.strblkon);
            userSet();

            // Both message sets are sorted by strMEmps with the flag true; the rest of the
            // document lists the system messages first, then the user messages.
            Array mArray = rXXX.Sort(messBool, REP.strMEmps, true);
            Array mArrayUser = rXXX.Sort(messBoolUser, REP.strMEmps, true);

            // Each message gets its own strblokonref block, so the number of rows equals the
            // number of messages.
            foreach (AetrMessage mes in mArray)
            {
                AddBlock(REP.strblokonref);
                SetValue(REP.strtypsanction, REP.strvalue, rXXX.StrMess(mes));
            }

            foreach (AetrMessage mes in mArrayUser)
            {
                AddBlock(REP.strblokonref);
                SetValue(REP.strtypsanction, REP.strvalue, rXXX.StrMess(mes));
            }
            
            AddBlock(REP.strblcon);

            r9XX.SetValue(this, kontrolaridici, REP.strnomberaetr);

            AddBlock(REP.strblfoo);

            Common.ReportHelper.SetFooter(this, kontrola, kontrolaridici, kontrolauzivatel);
        }

        /// <summary>
        /// Writes the user's three bank fields and shows strif1 through strif3 only when images 1
        /// through 3 exist.
        /// </summary>
        private void userInfo()
        {
            r9XX.SetValue(this, kontrolauzivatel, new string[] { REP.strbannumber, REP.strbankcode, REP.strvarsymbol });

            if (this.img1 == null)
                SetValue(REP.strif1, REP.strvisible, false);
            else
                SetValue(REP.strif1, REP.strvisible, true);

            if (this.img2 == null)
                SetValue(REP.strif2, REP.strvisible, false);
            else
                SetValue(REP.strif2, REP.strvisible, true);

            if (this.img3 == null)
                SetValue(REP.strif3, REP.strvisible, false);
            else
                SetValue(REP.strif3, REP.strvisible, true);
        }

        /// <summary>
        /// Writes the signature text and shows strif5 and strif6 only when img4 and imgstamp exist.
        /// </summary>
        private void userSet()
        {
            r9XX.SetValue(this, kontrolauzivatel, REP.strsignpole);

            if (this.img4 == null)
                SetValue(REP.strif5, REP.strvisible, false);
            else
                SetValue(REP.strif5, REP.strvisible, true);

            if (this.imgstamp == null)
                SetValue(REP.strif6, REP.strvisible, false);
            else
                SetValue(REP.strif6, REP.strvisible, true);
        }

        /// <summary>
        /// Serves the cached image for the renderer; any other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == REP.strpecivat)
                return this.img1;

            if (name == REP.strpecicont)
                return this.img2;

            if (name == REP.strsigna1)
                return this.img3;

            if (name == REP.strsigna2)
                return this.img4;

            if (name == REP.strblank)
                return this.imgstamp;

            return null;
        }

        /// <summary>
        /// The checks are separate ifs, so every matching branch runs; the click on strcarstr,
        /// straddcar or straddprives sets no flag, so for those the reload relies on the ID
        /// comparison in UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REP.strcarstr || item.Name == REP.straddcar)
                DoReportEvent(REP.strvolbasoferoptv, null);

            if (item.Name == REP.straddvozidlo)
            {
                DoReportEvent(REP.strvolbavozidla, null);
                reportEventCalledCar = true;
            }

            if (item.Name == REP.straddvlek)
            {
                DoReportEvent(REP.strvolbavleku, null);
                reportEventCalledWag = true;
            }

            if (item.Name == REP.straddprives)
                DoReportEvent(REP.strvolbasoferoptpriv, null);

            // Each image item goes to XFileDB with its own cached field by ref, so the helper can
            // replace the image and set the user and mapping flags.
            if (item.Name == REP.strpecivat)
                r9XX.XFileDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.img1, ref this.reportEventCalledUser, ref this.objectmapped);

            if (item.Name == REP.strpecicont)
                r9XX.XFileDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.img2, ref this.reportEventCalledUser, ref this.objectmapped);

            if (item.Name == REP.strsigna1)
                r9XX.XFileDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.img3, ref this.reportEventCalledUser, ref this.objectmapped);

            if (item.Name == REP.strsigna2)
                r9XX.XFileDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.img4, ref this.reportEventCalledUser, ref this.objectmapped);

            if (item.Name == REP.strblank)
                r9XX.XFileDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.imgstamp, ref this.reportEventCalledUser, ref this.objectmapped);

            // Deletion items map to image keys as follows: strif1 to strpecivat, strif2 to
            // strpecicont, strif3 to strsigna1, strif5 to strsigna2, strif6 to strblank.
            if (item.Name == REP.strif1)
                r9XX.XFileDel(this.appInfo, this.kontrolauzivatel, REP.strpecivat, ref this.objectmapped, ref this.reportEventCalledUser);

            if (item.Name == REP.strif2)
                r9XX.XFileDel(this.appInfo, this.kontrolauzivatel, REP.strpecicont, ref this.objectmapped, ref this.reportEventCalledUser);

            if (item.Name == REP.strif5)
                r9XX.XFileDel(this.appInfo, this.kontrolauzivatel, REP.strsigna2, ref this.objectmapped, ref this.reportEventCalledUser);

            if (item.Name == REP.strif3)
                r9XX.XFileDel(this.appInfo, this.kontrolauzivatel, REP.strsigna1, ref this.objectmapped, ref this.reportEventCalledUser);

            if (item.Name == REP.strif6)
                r9XX.XFileDel(this.appInfo, this.kontrolauzivatel, REP.strblank, ref this.objectmapped, ref this.reportEventCalledUser);

            if (item.Name == REP.strbannumber)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);

            if (item.Name == REP.strbankcode)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);

            if (item.Name == REP.strvarsymbol)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);
            
            if (item.Name == REP.strsignpole)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);

            // Stores the current date and time of day in the kontrola's strDATUMDEFAULT.
            if (item.Name == REP.strsign1)
                kontrola.Params.SetDateTime(REP.strDATUMDEFAULT, System.DateTime.Now);

            // Matched on LockID, not Name, so any item locked to strDATUMDEFAULT opens the date
            // editor.
            if (item.LockID == REP.strDATUMDEFAULT)
                r9XX.XDate(kontrola, item.LockID, REP.strekdatumdefault);

            if (item.Name == REP.stradelete)
                r9XX.XDateClear(kontrola, REP.strDATUMDEFAULT);

            if (item.Name == REP.strurcovac)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);

            // The item name differs from the key being edited: strspiszn writes the value under
            // strspisznacka.
            if (item.Name == REP.strspiszn)
                rXXX.XText(kontrolaridici, REP.strspisznacka);

            if (item.Name == REP.strCISLOJEDNACI)
                r9XX.XDate(kontrolaridici, item.Name);

            if (item.Name == REP.strdefectok)
                rXXX.XText(kontrolaridici, item.Name);

            if (item.Name == REP.strpopis)
                rXXX.XText(kontrolaridici, item.Name);

            // These three items edit the kontrola parameters, not those of kontrolaridici.
            if (item.Name == REP.strvyrokrozhodnuti)
                rXXX.XText(kontrola, item.Name);
            if (item.Name == REP.strextdatekdo)
                rXXX.XText(kontrola, item.Name);
            if (item.Name == REP.strextdatereg)
                r9XX.XDate(kontrola, item.Name);

            if (item.Name == REP.strnomberaetr)
                rXXX.XText(kontrolaridici, item.Name);

            if (item.Name == REP.strpoznamka)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);

            if (item.Name == REP.strsamplename)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, REP.strnavod, ref this.reportEventCalledUser);

            if (item.Name == REP.strdeletestr)
                r9XX.ItemDeleteDB(this.appInfo, this.kontrolauzivatel, REP.strnavod, ref this.reportEventCalledUser);

            if (item.Name == REP.strdefectxtname)
                rXXX.XTextDB(this.appInfo, this.kontrolauzivatel, item.Name, ref this.reportEventCalledUser);

            if (item.Name == REP.strdefectxt)
                rXXX.XText(this.kontrolaridici, item.Name);

            // Offers a choice of the norms found in this build, stored under strnormlabel for the
            // next PrepareNorms.
            if (item.Name == REP.strequire)
                r9XX.XCombo(kontrolaridici, REP.strnormlabel, rXXX.GetNormsList(ReportID, this.aetrResult, this.aetrResults));

            if (item.Name == REP.stradddigitalsignhelp)
                rXXX.XHelp(REP.strhelpusr2, ref this.reportEventCalledHelp);

            if (item.Name == REP.strhelpzak)
                rXXX.XHelp(REP.strhelpRBR2, ref this.reportEventCalledHelp);

            // Help items set reportEventCalledHelp, so no redraw happens; clearing it afterwards
            // lets the next click redraw again.
            if (!reportEventCalledHelp)
                UpdateReport();

            reportEventCalledHelp = false;
        }
    }
}
