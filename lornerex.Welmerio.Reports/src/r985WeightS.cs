/*
 * Builds a fillable report from an embedded template, drawing on the control record K, driver KR,
 * vehicle KV, trailer KZ and user KU. It also stores the driver data and a user list loaded for
 * the control. MakeReport captures the parameters, loads the template and then loads the user,
 * user list, car and trailer on one database commander. On the first run for a driver record it
 * seeds two user text fields. UpdateReport refreshes the cached user, car and trailer, then clears
 * and rebuilds two blocks. ActiveItemClicked turns clicks into form events, parameter or database
 * edits and help, then rebuilds the document unless help was shown.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Text;
using a;

namespace lornerex.Welmerio.Reports
{
    public class r985WeightS : milaBexReport
    {
        /// <summary>
        /// Passed by ref to rXXX.XHelp; a true value after a click skips the rebuild once and is
        /// reset.
        /// </summary>
        private bool isHelp = false;

        private bbDBAppInfo appInfo;
        private bbKONTROLA K;
        private bbKONTROLARIDICI KR;
        private bbKONTROLAVOZIDLA KV;
        private bbKONTROLAVOZIDLA KZ;
        /// <summary>
        /// Taken from the DataDriver parameter, which RequiredParams lists as required.
        /// </summary>
        private lornerex.Welmerio.Data.bbDataIVRidic dataDriver;
        private milaBexReportParams reportParams;
        /// <summary>
        /// Loaded in MakeReport for the control id and user id of K.
        /// </summary>
        private bbKONTROLAUZIVATEL[] KUs;
        private bbKONTROLAUZIVATEL KU;
        /// <summary>
        /// Compared with KR.ID_KVOZIDLO on each update; a mismatch triggers UpdateCar, which
        /// updates KV and this id by ref.
        /// </summary>
        private long carId;
        /// <summary>
        /// Trailer counterpart of carId, compared with KR.ID_KPRIVES.
        /// </summary>
        private long trailerId;
        /// <summary>
        /// Set by clicks on vehicle items and passed by ref to XNumericDB and UpdateCar; while true
        /// and KV is non-null, the car is refreshed again.
        /// </summary>
        private bool KRNeedUpdate = false;
        /// <summary>
        /// Passed by ref to every helper that writes KU fields to the database; when true,
        /// UpdateReport reloads KU before drawing.
        /// </summary>
        private bool userUpdate = false;
        /// <summary>
        /// Set by clicks on trailer items and passed by ref to XComboDB and UpdateTrailer; it
        /// drives a second trailer refresh while KZ is non-null.
        /// </summary>
        private bool KZNeedUpdate = false;


        public r985WeightS() { }

        public r985WeightS(bbLng lng)
        {
            InitReport();
        }

        /// <summary>
        /// Loads and localizes the template from the embedded resource; each call replaces the
        /// current Template.
        /// </summary>
        private void InitReport()
        {
            Template = bbReportItemDocument.LoadFromResource(global::Resource.Resource.r985_Weight_13);
            Template.Localize(this.GetType());
        }

        public override string ReportID
        {
            get { return bm.춢췇(); }
        }

        public override string ReportName
        {
            get { return bm.춶췉(); }
        }

        public override string ReportDescription
        {
            get { return bm.춢춴(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { bm.췉춰() }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return global::Resource.PIC.mat_r984(); }
        }


        protected override bool LanguageEnabledCode(string language)
        {
            return language == bm.췳춟();
        }

        /// <summary>
        /// Unlike a three-item list, DataRidic is also required here, because MakeReport reads
        /// DataDriver.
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

        /// <summary>
        /// The template is loaded before any data, so UpdateReport, called last, draws on it.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.appInfo = reportparams.Info;
            this.K = reportparams.Kontrola;
            this.dataDriver = reportparams.DataDriver;
            this.KR = reportparams.KontrolaRidici;
            this.reportParams = reportparams;
            this.InitReport();
            // All four loads share this commander, which is disposed when the block ends.
            using (bbDBCommander c = appInfo.Database.CreateCommander())
            {
                this.KU = r9XX.LoadUser(c, this.K);
                this.KUs = bbKONTROLAUZIVATEL.Load(c, this.K.ID_KONTROLA, this.K.ID_UZIVATEL);
                this.KV = r9XX.LoadCar(c, this.KR, ref this.carId);
                this.KZ = r9XX.LoadTrailer(c, this.KR, ref this.trailerId);
            }
            // The key is ReportID plus a suffix; an empty value means the first run for this
            // driver record. Two user fields are seeded, and the marker then stops later runs from
            // seeding again.
            if (this.KR.Params.GetString(this.ReportID + bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(this.appInfo, this.K, this.KU, new string[] { bm.췗춦(), bm.췰축() }, ref userUpdate);
                this.KR.Params.SetString(this.ReportID + bm.춲췦(), bm.춐());
            }

            UpdateReport();
        }

        /// <summary>
        /// The user, car and trailer are refreshed before the pages are cleared, so the rebuilt
        /// document reflects edits made by the last click.
        /// </summary>
        public void UpdateReport()
        {
            if (userUpdate)
            { r9XX.UpdateUser(this.appInfo, ref this.KU, ref this.userUpdate); }

            if (this.carId != this.KR.ID_KVOZIDLO)
            { r9XX.UpdateCar(this.appInfo, this.KR, ref this.KV, ref this.carId, ref this.KRNeedUpdate); }

            if ((this.KRNeedUpdate) && (this.KV != null))
            { r9XX.UpdateCar(this.appInfo, this.KR, ref this.KV, ref this.carId, ref this.KRNeedUpdate); }

            // Same id check as for the car, using the trailer id on KR and the cached trailerId.
            if (this.trailerId != this.KR.ID_KPRIVES)
            { r9XX.UpdateTrailer(this.appInfo, this.KR, ref this.KZ, ref this.trailerId, ref this.KZNeedUpdate); }

            if ((this.KZNeedUpdate) && (this.KZ != null))
            { r9XX.UpdateTrailer(this.appInfo, this.KR, ref this.KZ, ref this.trailerId, ref this.KZNeedUpdate); }

            // Clearing here keeps repeated rebuilds from stacking blocks.
            this.Pages.ClearDocument();
            // hlavička
            this.AddBlock(bm.췎춞());
            this.SetValue(bm.췰축(), bm.췥(), this.KU.Params.GetString(bm.췰축()));
            this.SetValue(bm.춺췕(), bm.췥(), this.K.CJ);

            this.SetValue(bm.춌(), bm.췥(), this.K.MISTO_KONTROLY);

            // With no override stored (MinValue), the control time K.CAS is converted to local
            // time and shown with two format strings, and the boolean item is false. With an
            // override, the stored value is shown as is, without ToLocalTime, and the item is
            // true. Clicking that item clears the override and brings back the K.CAS display.
            if (this.K.Params.GetDateTime(bm.춺()) == DateTime.MinValue)
            {
                this.SetValue(bm.췖(), bm.췥(), this.K.CAS.ToLocalTime().ToString(bm.췰()));
                this.SetValue(bm.춺(), bm.췥(), this.K.CAS.ToLocalTime().ToString(bm.췎()));
                this.SetValue(bm.춻(), bm.췊(), false);
            }
            else
            {
                this.SetValue(bm.췖(), bm.췥(), this.K.Params.GetDateTime(bm.춺()).ToString(bm.췰()));
                this.SetValue(bm.춺(), bm.췥(), this.K.Params.GetDateTime(bm.춺()).ToString(bm.췎()));
                this.SetValue(bm.춻(), bm.췊(), true);
            }

            r9XX.SetValue(this, this.KU, new string[] { bm.춝춣(), bm.춝춤(), bm.춯췂() });
            r9XX.SetValueDateTime(this, this.KU, bm.춝춆());
            // Reads back the text just written by SetValueDateTime, so this must run after it: an
            // empty date gives false, and any date gives true. Clicking the boolean item deletes
            // that date from KU.
            if (this.GetValue(bm.춝춆(), bm.췥()) == String.Empty)
            { this.SetValue(bm.춝춡(), bm.췊(), false); }
            else
            { this.SetValue(bm.춝춡(), bm.췊(), true); }

            // When KR is null, the driver name and the three driver table items are blanked
            // instead of read.
            if (this.KR != null)
            {
                this.SetValue(bm.춺춟(), bm.췥(), this.KR.STR_RIDIC);
                r9XX.SetValueTable(this, bm.춲췴(), new string[] { this.KR.ULICE, this.KR.MESTO, this.KR.PSC });
                r9XX.SetValueTable(this, bm.춲췫(), this.KR.STR_STAT);
                r9XX.SetValueTable(this, bm.춲췋(), this.KR.DATNAROZ);
            }
            else
            {
                this.SetValue(bm.춺춟(), bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { bm.춲췴(), bm.춲췫(), bm.춲췋() });
            }

            // The vehicle state string comes from bbSTAT.STR_STAT on KV.STATEVID. Without a car,
            // the plate, make/type and state are blanked, and the numeric item edited through
            // XNumericDB is deactivated.
            if (this.KV != null)
            {
                this.SetValue(bm.췖췈(), bm.췥(), this.KV.SPZ);
                r9XX.SetValueTable(this, bm.춲췅(), new string[] { this.KV.ZNACKA, this.KV.TYP });
                r9XX.SetValueTable(this, bm.춲췺(), bbSTAT.STR_STAT(this.KV.STATEVID));
                r9XX.SetValueDoubleKmActive(this, this.KV, bm.췥췬());
            }
            else
            {
                this.SetValue(bm.췖췈(), bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { bm.춲췅(), bm.춲췺() });
                r9XX.SetValueDeActive(this, bm.췥췬());
            }

            // The parameter 춫췎 from KZ is written through r9XX and then copied into a second item.
            // Without a trailer, that parameter is deactivated instead.
            if (this.KZ != null)
            {
                this.SetValue(bm.춲췙(), bm.췥(), this.KZ.SPZ);
                r9XX.SetValueTable(this, bm.춲춸(), new string[] { this.KZ.ZNACKA, this.KZ.TYP });
                r9XX.SetValue(this, this.KZ, bm.춫췎());
                this.SetValue(bm.춝춥(), bm.췥(), this.KZ.Params.GetString(bm.춫췎()));
            }
            else
            {
                this.SetValue(bm.춲췙(), bm.췥(), string.Empty);
                r9XX.SetValueEmpty((bbReport)this, bm.춲춸());
                r9XX.SetValueDeActive(this, bm.춫췎());
            }

            // Company name, address and ID number are read directly from the control record K.
            this.SetValue(bm.춲춉(), bm.췥(), this.K.FRM_NAZEV);
            r9XX.SetValueTable(this, bm.춲췬(), new string[] { this.K.FRM_ULICE, this.K.FRM_MESTO, this.K.FRM_PSC, this.K.FRM_STAT_STR });
            r9XX.SetValueTable(this, bm.춲춬(), this.K.FRM_ICO_NOGUID);
            r9XX.SetValue(this, this.KR, new string[] { bm.춝췽(), bm.춝췡(), bm.춝췄(), bm.춝춷() });

            // The second block draws driver text fields from KR. The two fields passed to
            // SetValueNoEmpty use that helper instead of SetValue.
            this.AddBlock(bm.췎충());
            r9XX.SetValue(this, this.KR, new string[] { bm.춝췹(), bm.춝춖(), bm.춝췟(), bm.췕췼(), bm.췕췈(), bm.췕췙() });
            rXXX.SetValueNoEmpty(this, this.KR, bm.춢췆());
            rXXX.SetValueNoEmpty(this, this.KR, bm.춢췗());

            // Same override pattern as the header time, but with its own key 춝췿 and items;
            // clicking 춯춈 clears only this override.
            if (this.K.Params.GetDateTime(bm.춝췿()) == DateTime.MinValue)
            {
                this.SetValue(bm.춯춊(), bm.췥(), this.K.CAS.ToLocalTime().ToString(bm.췰()));
                this.SetValue(bm.춯췲(), bm.췥(), this.K.CAS.ToLocalTime().ToString(bm.췎()));
                this.SetValue(bm.춯춈(), bm.췊(), false);
            }
            else
            {
                this.SetValue(bm.춯춊(), bm.췥(), this.K.Params.GetDateTime(bm.춝췿()).ToString(bm.췰()));
                this.SetValue(bm.춯췲(), bm.췥(), this.K.Params.GetDateTime(bm.춝췿()).ToString(bm.췎()));
                this.SetValue(bm.춯춈(), bm.췊(), true);
            }
            r9XX.UserSet(this, this.KU);
            this.SetValue(bm.춝췑(), bm.췥(), this.KU.Params.GetString(bm.춝췑()));
            rXXX.SetValue(this, this.KR, bm.춝췞());
            // The driver name item is written again, this time inside the second block.
            this.SetValue(bm.춺춟(), bm.췥(), this.KR.STR_RIDIC);
        }

        /// <summary>
        /// Each test is an independent if, so every matching branch runs. Form events come first;
        /// clicks on car or trailer items also set the matching need-update flag, so the next
        /// rebuild reloads that record.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            #region volani formuláře
            if ((item.Name == bm.춲춉()) || (item.Name == bm.춲췬()) || (item.Name == bm.춲춬()))
            { DoReportEvent(bm.춯충()); }

            if ((item.Name == bm.춺춟()) || (item.Name == bm.춲췫()) || (item.Name == bm.춲췴()) || (item.Name == bm.춲췋()))
            { DoReportEvent(bm.춯췐()); }

            if ((item.Name == bm.췖췈()) || (item.Name == bm.춲췺()) || (item.Name == bm.춲췅()))
            { DoReportEvent(bm.춤췸()); this.KRNeedUpdate = true; }

            if ((item.Name == bm.춲췙()) || (item.Name == bm.춲춸()))
            { DoReportEvent(bm.춯춿()); this.KZNeedUpdate = true; }

            #endregion

            if (item.Name == bm.춌())
            { DoReportEvent(bm.춯춋()); }

            if (item.Name == bm.춺췕())
            { DoReportEvent(bm.춯췀()); }

            // The header time override: the "now" item stamps it, an item with LockID 춺 edits it,
            // and the boolean item clears it.
            if (item.Name == bm.춯춦()) { this.K.Params.SetDateTime(bm.춺(), DateTime.Now); }
            if (item.LockID == bm.춺()) { r9XX.XDate(this.K, item.LockID, bm.췧췅()); }
            if (item.Name == bm.춻()) { r9XX.XDateClear(this.K, bm.춺()); }
            // Fields passed with appInfo and userUpdate go through the database helpers on KU, so
            // UpdateReport reloads the user afterwards.
            if (item.Name == bm.췰축()) { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }
            if (item.Name == bm.춝춣()) { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }
            if (item.Name == bm.춝춤()) { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }
            if (item.Name == bm.춝춆()) { rXXX.XDateDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }
            if (item.Name == bm.춝춡()) { r9XX.ItemDeleteDB(this.appInfo, this.KU, bm.춝춆(), ref this.userUpdate); }
            if (item.Name == bm.춯췂()) { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }
            // The trailer combo and the car numeric each pass their own need-update flag, so the
            // edited record is refreshed on the rebuild.
            if (item.Name == bm.춫췎()) { r9XX.XComboDB(this.appInfo, this.KZ, item.Name, ref this.KZNeedUpdate); }
            if (item.Name == bm.췥췬()) { r9XX.XNumericDB(this.appInfo, this.KV, item.Name, ref this.KRNeedUpdate); }
            // These text fields are edited on KR without a database flag; the next UpdateReport
            // redraws them from KR.
            if (item.Name == bm.춝췽()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝췡()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝췄()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝춷()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝췹()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.췕췼()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝춖()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.췕췈()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝췟()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.췕췙()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춢췆()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춢췗()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝췞()) { rXXX.XText(this.KR, item.Name); }
            if (item.Name == bm.춝췑()) { rXXX.XTextDB(this.appInfo, this.KU, item.Name, ref this.userUpdate); }

            // Second time override, key 춝췿: stamp, edit by LockID, and clear.
            if (item.Name == bm.춯췝()) { this.K.Params.SetDateTime(bm.춝췿(), DateTime.Now); }
            if (item.LockID == bm.춝췿()){ r9XX.XDate(this.K, item.LockID, bm.췧췅()); }
            if (item.Name == bm.춯춈()) { r9XX.XDateClear(this.K, bm.춝췿()); }


            // Both items act on the same user field key that MakeReport seeds on the first run,
            // one editing it and one deleting it.
            if (item.Name == bm.췰췕()) { rXXX.XTextDB(this.appInfo, this.KU, bm.췗춦(), ref this.userUpdate); }
            if (item.Name == bm.췱춻()) { r9XX.ItemDeleteDB(this.appInfo, this.KU, bm.췗춦(), ref this.userUpdate); }

            // Every help branch sets isHelp by ref. The last one matches by LockID, and any of
            // them stops the rebuild below once.
            if (item.Name == bm.춯췘()) { rXXX.XHelp(bm.췥춢(), ref this.isHelp); }
            if (item.Name == bm.춯춲()) { rXXX.XHelp(bm.췥췐(), ref this.isHelp); }
            if (item.Name == bm.췰춬()) { rXXX.XHelp(bm.췥췉(), ref this.isHelp); }

            if (item.Name == bm.춯춯()) { rXXX.XHelp(bm.췥츃(), ref this.isHelp); }
            if (item.LockID == bm.췥춘()) { rXXX.XHelp(item.LockID, ref this.isHelp); }

            // vrací výstup průběžně aktualizovaný pomocí parametrů
            if (!isHelp)
            { UpdateReport(); }
            else
            { isHelp = false; }
        }
    }
}
