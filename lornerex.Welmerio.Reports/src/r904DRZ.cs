/*
 * Builds and drives an interactive report form for one control (bbKONTROLA) and one checked driver
 * record (bbKONTROLARIDICI), both taken from milaBexReportParams. MakeReport stores those
 * parameters and loads the user, vehicle and trailer with one database commander. It then runs a
 * one-time text initialization keyed by ReportID, reloads the template, adds its single block and
 * calls UpdateReport. UpdateReport first reloads any user, vehicle or trailer whose id or change
 * flag moved, then writes every shown value through UpdateCar, UpdateDriver and UpdateText.
 * ActiveItemClicked turns clicks on template items into report events or parameter edits, sets the
 * change flags, and redraws unless help was shown.
 */
using System;
using System.Data;
using System.Drawing;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.DBII;
using 춧;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// UpdateReport and ActiveItemClicked read kontrolaRidici, kontrola and appInfo, which only
    /// MakeReport assigns, so MakeReport has to run first.
    /// </summary>
    public class r904DRZ : milaBexReport
    {      
        bbKONTROLA kontrola;
        bbDBAppInfo appInfo;
        bbKONTROLARIDICI kontrolaRidici;
        bbKONTROLAVOZIDLA car;
        bbKONTROLAVOZIDLA trailer;
        bbKONTROLAUZIVATEL user;

        /// <summary>
        /// Change flags. ActiveItemClicked sets them on vehicle and trailer clicks, and the
        /// r9XX/rXXX helpers receive them by ref. UpdateReport reads them to decide which records
        /// to reload.
        /// </summary>
        bool carChanged;
        bool trailerChanged;
        bool userChanged;
        /// <summary>
        /// Ids of the records now held in car and trailer, filled through ref by
        /// LoadCar/LoadTrailer. They are compared with ID_KVOZIDLO and ID_KPRIVES on kontrolaRidici
        /// to detect a switched vehicle or trailer.
        /// </summary>
        long carId;
        long trailerId;
        /// <summary>
        /// Set through ref by rXXX.XHelp. When it is true after a click, the redraw is skipped and
        /// the flag is reset.
        /// </summary>
        bool helpShown;

        public r904DRZ() { }
        /// <summary>
        /// The parameterless constructor loads no template itself. MakeReport loads one in either
        /// case.
        /// </summary>
        public r904DRZ(bbLng lng) { LoadTemplate(); }

        void LoadTemplate()
        {
            // Assigning a newly loaded document replaces the previous template object, so anything
            // added to the old one is no longer reachable through Template.
            base.Template = bbReportItemDocument.LoadFromResource(춧.췇.췧춐());
            base.Template.Localize(GetType(), null);
        }

        public override string ReportID { get { return a.bm.췷췞(); } }
        public override string ReportName { get { return REPLNG.strzadrzenikotoucku; } }
        public override string ReportDescription { get { return a.bm.췧춚(); } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        public override string[] WorkGroups { get { return new string[] { a.bm.췉춰() }; } }
        public override Image ReportIcon { get { return 춌.춆(); } }

        /// <summary>
        /// Exactly one language code enables this report. Any other code returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.췳춟();
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                    {
                        milaBexReportParams.ReportParamType.AppInfo,
                        milaBexReportParams.ReportParamType.Kontrola,
                        milaBexReportParams.ReportParamType.KontrolaRidici,
                    };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;

            // One commander serves all three loads and is disposed when the block ends. carId and
            // trailerId receive the loaded ids by ref.
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(cmd, kontrola);
                car = r9XX.LoadCar(cmd, kontrolaRidici, ref carId);
                trailer = r9XX.LoadTrailer(cmd, kontrolaRidici, ref trailerId);
            }

            // An empty value under ReportID plus a fixed suffix means this report has not been
            // initialized on this driver record. FirstInitText fills the two listed user items and
            // may set userChanged. Storing a value under the same key afterwards makes later calls
            // skip this block, as long as that value is not empty.
            if (kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(appInfo, kontrola, user, new string[]
                    {
                        a.bm.췗춦(),
                        a.bm.췰축()
                    },
                    ref userChanged);

                kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            }

            // The template is loaded after the data and just before AddBlock, so each MakeReport
            // call adds the block to a newly loaded document.
            LoadTemplate();
            AddBlock(a.bm.췎춞());

            UpdateReport();
        }

        /// <summary>
        /// Records are refreshed before any value is written, so the vehicle, trailer and user
        /// texts come from the current records.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);

            // userChanged may come from FirstInitText or from the XTextDB/ItemDeleteDB click
            // handlers. UpdateUser takes both the user and the flag by ref.
            if (userChanged)
            {
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            }

            // Example: carId is 12 and ID_KVOZIDLO is now 15, so the vehicle is reloaded through
            // ref. The next check handles an edit flagged on the same vehicle, and it is skipped
            // when no vehicle is loaded.
            if (carId != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            }

            if (carChanged && car != null)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            }

            // The same two-step check applies to the trailer, against ID_KPRIVES.
            if (trailerId != kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            }

            if (trailerChanged && trailer != null)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            }

            SelectBlock(a.bm.췎춞());

            SetValue(a.bm.춺췕(), a.bm.췥(), kontrola.CJ);

            // DateTime.MinValue means no date is stored yet. The control time, converted to local
            // time, is stored as the default before it is shown.
            if (kontrolaRidici.Params.GetDateTime(a.bm.췷췯()) == DateTime.MinValue)
            {
                kontrolaRidici.Params.SetDateTime(a.bm.췷췯(), kontrola.CAS.ToLocalTime());
            }
            r9XX.SetValueDateTime(this, kontrolaRidici, a.bm.췷췯());

            // The control date and time go into two separate items, using the current culture's
            // short date and short time patterns.
            SetValue(a.bm.췆췼(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToShortDateString());
            SetValue(a.bm.췆췈(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToShortTimeString());
            UpdateCar();
            UpdateDriver();
            UpdateText();
        }

        /// <summary>
        /// Vehicle and trailer are shown as ZNACKA and SPZ joined by a fixed separator, or as empty
        /// text when none is loaded. The two vehicle-bound items are activated only when a car
        /// exists.
        /// </summary>
        public void UpdateCar()
        {
            if (car != null)
            {
                SetValue(a.bm.췗(), a.bm.췥(), car.ZNACKA + a.bm.췧춾() + car.SPZ);
                r9XX.SetValueActive(this, car, a.bm.췱츁(), a.bm.췱췪());
            }
            else
            {
                SetValue(a.bm.췗(), a.bm.췥(), string.Empty);
                r9XX.SetValueDeActive(this, a.bm.췱츁(), a.bm.췱췪());
            }

            if (trailer != null)
            {
                SetValue(a.bm.췱(), a.bm.췥(), trailer.ZNACKA + a.bm.췧춾() + trailer.SPZ);
            }
            else
            {
                SetValue(a.bm.췱(), a.bm.췥(), string.Empty);
            }        
        }

        public void UpdateDriver()
        {
            // Name, birth date and address come straight from kontrolaRidici. The address passes
            // four fields to one table item.
            SetValue(a.bm.축(), a.bm.췥(), kontrolaRidici.STR_RIDIC);
            r9XX.SetValueTable(this, a.bm.췆춮(), kontrolaRidici.DATNAROZ);
            r9XX.SetValueTable(this, a.bm.췆춪(), kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC, kontrolaRidici.STR_STAT); 
        }

        /// <summary>
        /// This repeats UpdateCar's activation of the vehicle items, so calling it alone still
        /// matches that activation to whether a car is loaded.
        /// </summary>
        public void UpdateText()
        {
            r9XX.SetValue(this, user, a.bm.췰축());
            r9XX.SetValue(this, kontrolaRidici, a.bm.췱췤(), a.bm.췷출(), a.bm.췷췁());
            SetValue(a.bm.췆췙(), a.bm.췥(), kontrola.MISTO_KONTROLY);

            if (car != null)
            {
                r9XX.SetValueActive(this, car, a.bm.췱츁(), a.bm.췱췪());
            }
            else
            {
                r9XX.SetValueDeActive(this, a.bm.췱츁(), a.bm.췱췪());
            }

            r9XX.SetValue(this, kontrolaRidici, a.bm.췗춭(), a.bm.췗춙());
            r9XX.UserSet(this, user);
        }

        /// <summary>
        /// Looks up a record with bbKONTROLA.LoadPosledni by user id and control id. When one is
        /// found, it copies four parameters from it. The 췗춦 value is copied only when the current
        /// one is empty and the loaded one is not, so an existing entry is kept. When none is
        /// found, the four get REPLNG defaults and 췗춦 is left as it is.
        /// </summary>
        public void FirstInit(bbDBCommander cmd)
        {
            bbKONTROLA lastKontrola = bbKONTROLA.LoadPosledni(cmd, kontrola.ID_UZIVATEL, kontrola.ID_KONTROLA, string.Empty);            
            if (lastKontrola != null)
            {
                lastKontrola.LoadParamsAndObjectsOld(cmd);

                kontrola.SetParamOld(a.bm.췗춯(), lastKontrola.GetParamOld(a.bm.췗춯()));
                kontrola.SetParamOld(a.bm.췗충(), lastKontrola.GetParamOld(a.bm.췗충()));
                kontrola.SetParamOld(a.bm.춺축(), lastKontrola.GetParamOld(a.bm.춺축()));
                kontrola.SetParamOld(a.bm.췗췐(), lastKontrola.GetParamOld(a.bm.췗췐()));
                
                if (kontrola.GetParamOld(a.bm.췗춦()) == string.Empty && lastKontrola.GetParamOld(a.bm.췗춦()) != string.Empty)
                {
                    kontrola.SetParamOld(a.bm.췗춦(), lastKontrola.GetParamOld(a.bm.췗춦()));
                }
            }
            else
            {
                kontrola.SetParamOld(a.bm.췗춯(), REPLNG.initKontrolniOrgan);
                kontrola.SetParamOld(a.bm.췗충(), REPLNG.mesto);
                kontrola.SetParamOld(a.bm.춺축(), REPLNG.listy);
                kontrola.SetParamOld(a.bm.췗췐(), REPLNG.prilohy);
            }
        }

        /// <summary>
        /// Every test is its own if, not an else-if, so one click can match several branches. All
        /// matching branches run in order before the redraw decision at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.축() || item.Name == a.bm.췆춮() || item.Name == a.bm.췆춪())
            {
                DoReportEvent(a.bm.춯췐());
            }
               
            if (item.Name == a.bm.췗())
            {
                DoReportEvent(a.bm.춤췸());
                // Marks the car for reload in UpdateReport even when its id is unchanged.
                carChanged = true;
            }

            if (item.Name == a.bm.췱())
            {
                DoReportEvent(a.bm.춯춿());
                trailerChanged = true;
            }
              
            if (item.Name == a.bm.췆췙())
            {
                DoReportEvent(a.bm.춯춋());
            }

            if (item.Name == a.bm.췰축())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == a.bm.췱췤())
           {
                rXXX.XText(kontrolaRidici, item.Name);
            }
                
            if (item.Name == a.bm.췷출())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췷췁())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췱춗())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췱추())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췷췯())
            {
                r9XX.XDate(kontrolaRidici, item.Name);
            }

            // An item with this name also matched the earlier XText branch on kontrola, so both
            // handlers run for it.
            if (item.Name == a.bm.췰축())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            // Two different items act on the same user key 췗춦: one edits it and the other deletes
            // it. Both report through userChanged.
            if (item.Name == a.bm.췰췕())
            {
                rXXX.XTextDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }

            if (item.Name == a.bm.췱춻())
            {
               r9XX.ItemDeleteDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }

            if (item.Name == a.bm.췱츁())
            {
                rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }

            if (item.Name == a.bm.췱췪())
            {
                rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }

            if (item.Name == a.bm.췗춭())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춙())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.춯춲())
            {
                rXXX.XHelp(a.bm.췥췐(), ref helpShown);
            }

            if (item.Name == a.bm.췰춬())
            {
                rXXX.XHelp(a.bm.췥췉(), ref helpShown);
            }

            // This test matches on LockID rather than Name, so any item carrying that lock id
            // opens help keyed by that id.
            if (item.LockID == a.bm.췥춘())
            {
                rXXX.XHelp(item.LockID, ref helpShown);
            }

            // After a help view the form is left as it is, and the flag is cleared so the next
            // click redraws again.
            if (!helpShown)
            {
                UpdateReport();
            }
            else
            {
                helpShown = false;
            }
        }
    }
}
