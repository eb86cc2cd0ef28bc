/*
 * Fills a template-driven inspection form for one vehicle check and keeps it in sync as the user
 * clicks its items. MakeReport loads the user, driver, trailer and vehicle in one database
 * session. On the first run for a vehicle check it also seeds default settings, then calls
 * UpdateReport. UpdateReport rebuilds every page from the vehicle check's Params, the user's
 * Params and the loaded records. ActiveItemClicked changes those Params or sets change flags, then
 * always calls UpdateReport, so MakeReport must run first because the fields it fills are null
 * until then.
 */
using lornerex.Welmerio.Forms;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report whose state lives mostly in vehicleControl.Params. The rendered document is thrown
    /// away and regenerated from that state after every change.
    /// </summary>
    public class r975STK : milaBexReport
    {
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Inspection record supplied by the caller; its place, time, company and eurolicence
        /// fields feed the header blocks.
        /// </summary>
        private bbKONTROLA control;
        /// <summary>
        /// Driver loaded for vehicleControl.ID_KRIDIC; stays null when there is none, and every use
        /// checks for that.
        /// </summary>
        private bbKONTROLARIDICI driver;
        private bbKONTROLAVOZIDLA vehicleControl;
        /// <summary>
        /// Set when a vehicle item is clicked, so that the next UpdateReport reloads the vehicle
        /// before drawing.
        /// </summary>
        private bool vehicleChanged;
        private bbKONTROLAVOZIDLA trailer;
        private bbKONTROLAUZIVATEL user;
        private bool userChanged;
        private bool driverChanged;
        /// <summary>
        /// Id of the driver currently held in driver; UpdateReport compares it with
        /// vehicleControl.ID_KRIDIC to detect a changed selection.
        /// </summary>
        private long driverId;
        private bool trailerChanged;
        /// <summary>
        /// Same role as driverId, compared with vehicleControl.ID_KPRIVES for the trailer.
        /// </summary>
        private long trailerId;
        /// <summary>
        /// Recomputed on every update: true while the relevance-hiding setting in Params is empty,
        /// and then each listed code shows its relevance.
        /// </summary>
        private bool showRelevance;
        /// <summary>
        /// Passed by reference to the help toggles so they share one on/off state across clicks.
        /// </summary>
        private bool helpState;
        private bbVOZIDLO vehicle = new bbVOZIDLO();
        private bbFIRMA company = new bbFIRMA();
        /// <summary>
        /// Page parents of the currently selected defect codes, rebuilt on each update and used at
        /// the end to tint their headings.
        /// </summary>
        private List<string> pageParents = new List<string>();
        private bbDataIVVozidlo ivVehicle = new bbDataIVVozidlo();

        public r975STK()
        {
        }

        public r975STK(lornerex.App.bbLng lng)
        {
            // This constructor loads the template at once; the parameterless one does not, and
            // relies on MakeReport loading it.
            this.LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Each call replaces Template with a fresh copy from the resource and then localizes
            // it for this report type.
            this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췓춖());
            this.Template.Localize(GetType());
        }

        public override string ReportID => a.bm.춟췰();

        public override string ReportName => REPLNG.r953STK;

        public override string ReportDescription => REPLNG.r953smernice + a.bm.춝췩();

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
                return new string[1]
                {
                    a.bm.춲췮()
                };
            }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.췳춟();
        }

        public override Image ReportIcon => global::춧.춌.춆();

        /// <summary>
        /// MakeReport reads exactly these three entries from its parameters: Info, Kontrola and
        /// KontrolaVozidla.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[3]
        {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaVozidla
        };

        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            control = reportparams.Kontrola;
            vehicleControl = reportparams.KontrolaVozidla;
            // All four loads share one commander, which the using block disposes before any
            // drawing starts.
            using (bbDBCommander bbDBCommander = appInfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(bbDBCommander, control);
                user.ParamsLoad(bbDBCommander);
                // The loaders write the id they resolved into driverId and trailerId. UpdateReport
                // later compares these ids with the vehicle check to spot a changed selection.
                driver = r9XX.LoadDriver(bbDBCommander, vehicleControl, ref driverId);
                trailer = r9XX.LoadTrailer(bbDBCommander, vehicleControl, ref trailerId);
                vehicle = bbVOZIDLO.LoadByID(bbDBCommander, vehicleControl.ID_VOZIDLA);
            }
            // An empty initialisation key means this vehicle check has never been opened with this
            // report. Setting the key right after seeding keeps the defaults from overwriting
            // later choices.
            if (vehicleControl.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(appInfo, control, user, new string[2]
                {
                    a.bm.췗춦(),
                    ReportID + a.bm.춯췻()
                }, ref userChanged);
                vehicleControl.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
                InitChecks();
            }
            // The template is reloaded even when a constructor already loaded it, so rendering
            // always starts from an unmodified template.
            this.LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Reloads any records flagged as changed, clears the document and redraws all blocks in
        /// order. While doing so it also rewrites the per-group check flags in
        /// vehicleControl.Params from the selected defect codes.
        /// </summary>
        public void UpdateReport()
        {
            if (vehicleChanged)
            {
                r9XX.UpdateVOZIDLO(appInfo, vehicleControl, ref vehicle, ref vehicleChanged);
            }
            if (userChanged)
            {
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            }
            // This call runs when the vehicle check now points at a different driver than the
            // cached one. The next call runs when a click flagged a driver edit and a driver
            // record exists. The trailer uses the same two-step check.
            if (driverId != vehicleControl.ID_KRIDIC)
            {
                r9XX.UpdateDriver(appInfo, vehicleControl, ref driver, ref driverId, ref driverChanged);
            }
            if (driverChanged && driver != null)
            {
                r9XX.UpdateDriver(appInfo, vehicleControl, ref driver, ref driverId, ref driverChanged);
            }
            if (trailerId != vehicleControl.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, vehicleControl, ref trailer, ref trailerId, ref trailerChanged);
            }
            if (trailerChanged && trailer != null)
            {
                r9XX.UpdateTrailer(appInfo, vehicleControl, ref trailer, ref trailerId, ref trailerChanged);
            }
            // Both the document and pageParents are refilled below. Without clearing them, blocks
            // would pile up and headings of removed codes would stay tinted.
            base.Pages.ClearDocument();
            pageParents.Clear();
            if (vehicleControl.Params.GetString(ReportID + a.bm.춯춠()) != string.Empty)
            {
                showRelevance = false;
            }
            else
            {
                showRelevance = true;
            }
            AddBlock(a.bm.췎춞());
            rXXX.SetValue(this, vehicleControl, ReportID + a.bm.춯춏());
            if (control.MISTO_KONTROLY != string.Empty)
            {
                base.SetValue(a.bm.춌(), a.bm.췥(), control.MISTO_KONTROLY);
            }
            base.SetValue(a.bm.췖(), a.bm.췥(), control.CAS.ToLocalTime().ToShortDateString());
            base.SetValue(a.bm.춺(), a.bm.췥(), control.CAS.ToLocalTime().ToShortTimeString());
            base.SetValue(a.bm.췖췈(), a.bm.췥(), bbSTAT.STR_STAT(vehicleControl.STATEVID) + a.bm.췍() + vehicleControl.SPZ);
            r9XX.SetValueTable(this, a.bm.춯춱(), new string[3]
            {
                vehicle.VYRCISVIN,
                vehicle.ZNACKA,
                vehicle.TYP
            });
            // Six vehicle-kind items. All are blanked first so that only the one matching
            // vehicleControl.DRUH ends up marked. When DRUH matches none of them, the separate
            // fallback item is marked instead.
            List<string> list = new List<string>
            {
                a.bm.춯췕(),
                a.bm.춯췵(),
                a.bm.춯춹(),
                a.bm.춯춒(),
                a.bm.춯춘(),
                a.bm.춯춐()
            };
            foreach (string item in list)
            {
                base.SetValue(item, a.bm.췥(), string.Empty);
            }
            if (list.Contains(vehicleControl.DRUH))
            {
                if (vehicleControl.DRUH != string.Empty)
                {
                    base.SetValue(vehicleControl.DRUH, a.bm.췥(), a.bm.춐());
                    base.SetValue(a.bm.춯춵(), a.bm.췥(), string.Empty);
                }
            }
            else
            {
                base.SetValue(a.bm.춯춵(), a.bm.췥(), a.bm.춐());
            }
            r9XX.SetValueDoubleKmActive(this, vehicleControl, a.bm.췥췬());
            StringBuilder stringBuilder = new StringBuilder();
            // The first part is the inspection's company text, or a fixed text when ID_FIRMY is 0.
            // When the vehicle belongs to a different non-zero company, that company is loaded in
            // a new session and appended after a separator.
            if (control.ID_FIRMY == 0)
            {
                stringBuilder.Append(a.bm.췎출());
            }
            else
            {
                stringBuilder.Append(Fmt.TextOddCarkou(new[] { control.FRM_NAZEV, control.FRM_STAT_STR, control.FRM_PSC, control.FRM_MESTO, control.FRM_ULICE }));
            }
            if (vehicle.ID_FIRMY != 0 && vehicle.ID_FIRMY != control.ID_FIRMY)
            {
                using (bbDBCommander bbDBCommander = appInfo.Database.CreateCommander())
                {
                    bbFIRMA bbFIRMA = bbFIRMA.LoadByID(bbDBCommander, vehicle.ID_FIRMY);
                    stringBuilder.Append(a.bm.춫춫() + Fmt.TextOddCarkou(new[] { bbFIRMA.NAZEV, bbFIRMA.STR_STAT, bbFIRMA.PSC, bbFIRMA.MESTO, bbFIRMA.ULICE }));
                }
            }
            base.SetValue(a.bm.춲춉(), a.bm.췥(), stringBuilder.ToString());
            // With no eurolicence on the inspection, the value stored in the parameters is shown
            // instead of the inspection's own value.
            if (control.FRM_EUROLICENCE == string.Empty)
            {
                r9XX.SetValue(this, control, a.bm.췗출());
            }
            else
            {
                r9XX.SetValueTable(this, a.bm.췗출(), control.FRM_EUROLICENCE);
            }
            if (driver != null)
            {
                base.SetValue(a.bm.춺춟(), a.bm.췥(), driver.STR_RIDIC);
                r9XX.SetValueTable(this, a.bm.춲췫(), driver.STR_STAT);
            }
            // The user-level setting decides which of the two paired check items appears ticked.
            // An empty value ticks the first one.
            if (user.Params.GetString(ReportID + a.bm.춯췻()) == string.Empty)
            {
                base.SetValue(a.bm.춯츃(), a.bm.췊(), true);
                base.SetValue(a.bm.춯췷(), a.bm.췊(), false);
            }
            else
            {
                base.SetValue(a.bm.춯츃(), a.bm.췊(), false);
                base.SetValue(a.bm.춯췷(), a.bm.췊(), true);
            }
            // Selected defect codes are stored as one delimited string. Remove(1) keeps only the
            // first character of a code as its group, so every code needs at least one character.
            // For example, codes "31" and "35" both fall in group "3".
            List<string> codes = r9XX.STR_LIST(vehicleControl.Params.GetString(ReportID + a.bm.춯췮()), a.bm.춵());
            List<string> codeGroups = new List<string>();
            foreach (string code in codes)
            {
                if (!codeGroups.Contains(code.Remove(1)))
                {
                    codeGroups.Add(code.Remove(1));
                }
            }
            // Groups 0 to 8 get their flags from the selected codes. A group holding any code is
            // forced into the state that XCheckNo sets, and its opposite flag is cleared. Groups
            // without codes only lose their code-present flag, and their yes/no choice is left
            // alone.
            for (int i = 0; i < 9; i++)
            {
                if (codeGroups.Contains(i.ToString()))
                {
                    // These keys are ReportID, a fixed part and the group digit i. The number
                    // arguments in XCheckYes and XCheckNo must produce the same suffix, or they
                    // will toggle different flags than the ones set here.
                    vehicleControl.Params.SetString(ReportID + a.bm.춯췦() + i, a.bm.춐());
                    vehicleControl.Params.SetString(ReportID + a.bm.췑춏() + i, a.bm.춐());
                    vehicleControl.Params.SetString(ReportID + a.bm.춯춝() + i, string.Empty);
                }
                else
                {
                    vehicleControl.Params.SetString(ReportID + a.bm.춯췦() + i, string.Empty);
                }
            }
            // UpdateCheck has to follow the loop above so that the template shows the flags just
            // written, not the earlier ones.
            UpdateCheck();
            StringBuilder codeList = new StringBuilder();
            List<string> relevances = new List<string>();
            // Each code is looked up in the STK catalogue to collect its distinct relevances and
            // page parents. The code is then appended to the displayed list, with its relevance
            // when showRelevance is on. With no codes, the caption item is never set and keeps its
            // template value.
            foreach (string code in codes)
            {
                STKErr defect = STK.GetCaption(ReportID, code);
                if (!relevances.Contains(defect.Relevance))
                {
                    relevances.Add(defect.Relevance);
                }
                if (!pageParents.Contains(defect.PageParent))
                {
                    pageParents.Add(defect.PageParent);
                }
                if (showRelevance)
                {
                    base.SetValue(a.bm.춯춢(), a.bm.췥(), a.bm.춯춍());
                    codeList = r9XX.STR_LISTAPP(codeList, defect.Kod + a.bm.춯췣() + defect.Relevance + a.bm.췗춸(), a.bm.췍());
                }
                else
                {
                    base.SetValue(a.bm.춯춢(), a.bm.췥(), a.bm.춯췩());
                    codeList = r9XX.STR_LISTAPP(codeList, defect.Kod, a.bm.췍());
                }
            }
            // When the static switch is off, both result items just show their stored values. When
            // it is on, they are derived from the relevances of the selected codes instead.
            if (!global::춧.췾.춼())
            {
                r9XX.SetValue(this, vehicleControl, a.bm.췉췎());
                r9XX.SetValue(this, vehicleControl, a.bm.췉춻());
            }
            else
            {
                if (relevances.Contains(a.bm.췊췜()))
                {
                    base.SetValue(a.bm.췉춻(), a.bm.췥(), a.bm.춐());
                    base.SetValue(a.bm.췉춻(), a.bm.췰췅(), Color.DarkOrange);
                }
                else
                {
                    r9XX.SetValue(this, vehicleControl, a.bm.췉춻());
                    base.SetValue(a.bm.췉춻(), a.bm.췰췅(), Color.Yellow);
                }
                // This check runs after the first relevance check and can override it. When both
                // relevances are present, the second item is marked orange while the first item's
                // text is cleared and its flag set false, though its orange colour stays.
                if (relevances.Contains(a.bm.췓춓()))
                {
                    base.SetValue(a.bm.췉췎(), a.bm.췥(), a.bm.춐());
                    base.SetValue(a.bm.췉췎(), a.bm.췰췅(), Color.DarkOrange);
                    base.SetValue(a.bm.췉춻(), a.bm.췥(), string.Empty);
                    base.SetValue(a.bm.췉춻(), a.bm.췊(), false);
                }
                else
                {
                    r9XX.SetValue(this, vehicleControl, a.bm.췉췎());
                    base.SetValue(a.bm.췉췎(), a.bm.췰췅(), Color.Yellow);
                }
            }
            // Generated code text goes in front of the user's own remark, joined by a separator.
            // For example, codes A and B with remark R render as the code list, the separator,
            // then R. With no codes, only the stored remark is shown.
            if (codeList.Length > 0)
            {
                base.SetValue(ReportID + a.bm.춲춥(), a.bm.췥(), codeList.ToString() + a.bm.췧춹() + vehicleControl.Params.GetString(ReportID + a.bm.춲춥()));
            }
            else
            {
                r9XX.SetValue(this, vehicleControl, ReportID + a.bm.춲춥());
            }
            // Only when this option holds the marker value does the extra numeric block get added.
            // The suffix is appended only after a non-empty number, so an empty field stays blank.
            if (vehicleControl.Params.GetString(ReportID + a.bm.춯췫()) == a.bm.춐())
            {
                base.SetValue(ReportID + a.bm.춯췫(), a.bm.췥(), a.bm.춯췋());
                AddBlock(a.bm.춯췅());
                r9XX.SetValueDouble(this, vehicleControl, ReportID + a.bm.춯췅());
                if (GetValue(ReportID + a.bm.춯췅(), a.bm.췥()) != string.Empty)
                {
                    base.SetValue(ReportID + a.bm.춯췅(), a.bm.췥(), GetValue(ReportID + a.bm.춯췅(), a.bm.췥()) + a.bm.춯췺());
                }
            }
            else
            {
                base.SetValue(ReportID + a.bm.춯췫(), a.bm.췥(), a.bm.춯춓());
            }
            AddBlock(a.bm.춯췼());
            r9XX.UserSet(this, user);
            if (driver != null)
            {
                base.SetValue(a.bm.춺춡(), a.bm.췥(), driver.STR_RIDIC);
            }
            else
            {
                base.SetValue(a.bm.춺춡(), a.bm.췥(), string.Empty);
            }
            // Two paired check items share the one Params key. An empty key ticks the first one;
            // otherwise the second is ticked and its companion text is filled in.
            if (vehicleControl.Params.GetString(a.bm.춯췈()) == string.Empty)
            {
                base.SetValue(a.bm.춯췈(), a.bm.췊(), true);
                base.SetValue(a.bm.춯췙(), a.bm.췊(), false);
            }
            else
            {
                base.SetValue(a.bm.춯췈(), a.bm.췊(), false);
                base.SetValue(a.bm.춯춸(), a.bm.췥(), a.bm.춯춪());
                base.SetValue(a.bm.춯췙(), a.bm.췊(), true);
            }
            AddBlock(a.bm.췎충());
            // The page-parent headings of selected codes get a Coral background, except the one
            // parent value that is excluded here.
            foreach (string pageParent in pageParents)
            {
                if (pageParent != a.bm.출춾())
                {
                    base.SetValue(a.bm.춯췃() + pageParent, a.bm.춺췫(), Color.Coral);
                }
            }
        }

        /// <summary>
        /// Runs only on the first MakeReport for a vehicle check. It puts all nine groups into the
        /// same starting state, picked by the user's saved setting: an empty setting sets the first
        /// per-group flag, otherwise the second.
        /// </summary>
        private void InitChecks()
        {
            string @string = user.Params.GetString(ReportID + a.bm.춯췻());
            for (int i = 0; i < 9; i++)
            {
                if (@string == string.Empty)
                {
                    vehicleControl.Params.SetString(ReportID + a.bm.춯춝() + i, a.bm.춐());
                }
                else
                {
                    vehicleControl.Params.SetString(ReportID + a.bm.췑춏() + i, a.bm.춐());
                }
            }
        }

        /// <summary>
        /// Pushes the three per-group flags for groups 0 to 8, 27 keys in all, from Params into the
        /// template items with the same names.
        /// </summary>
        public void UpdateCheck()
        {
            for (int i = 0; i < 9; i++)
            {
                r9XX.SetValue(this, vehicleControl, ReportID + a.bm.춯춝() + i.ToString());
                r9XX.SetValue(this, vehicleControl, ReportID + a.bm.췑춏() + i.ToString());
                r9XX.SetValue(this, vehicleControl, ReportID + a.bm.춯췦() + i.ToString());
            }
        }

        /// <summary>
        /// Toggles a group's "yes" item. Turning it off sets the group's 춯춝 flag, and if codes of
        /// that group are selected the user must confirm first. Cancel (btn2) leaves everything
        /// unchanged; OK removes those codes and keeps every code of other groups. Turning it on
        /// clears the 춯춝 flag.
        /// </summary>
        private void XCheckYes(string name, string number)
        {
            if (vehicleControl.Params.GetString(name) == a.bm.춐())
            {
                List<string> list = r9XX.STR_LIST(vehicleControl.Params.GetString(ReportID + a.bm.춯췮()), a.bm.춵());
                List<string> groupCodes = new List<string>();
                List<string> otherCodes = new List<string>();
                foreach (string item in list)
                {
                    // Only codes whose first character equals number count as the group's own.
                    // Duplicates of those are shown once in the warning, while codes of other
                    // groups are kept as they are.
                    if (item.Remove(1) == number)
                    {
                        if (!groupCodes.Contains(item))
                        {
                            groupCodes.Add(item);
                        }
                    }
                    else
                    {
                        otherCodes.Add(item);
                    }
                }
                if (groupCodes.Count > 0)
                {
                    if (TG_MESSAGE.Show(REPLNG.strwarning, a.bm.춯취() + r9XX.STR_LIST(groupCodes, a.bm.춵()), REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.btn2)
                    {
                        return;
                    }
                    vehicleControl.Params.SetString(ReportID + a.bm.춯췮(), r9XX.STR_LIST(otherCodes, a.bm.춵()));
                }
                vehicleControl.Params.SetString(name, string.Empty);
                vehicleControl.Params.SetString(ReportID + a.bm.춯춝() + number, a.bm.춐());
            }
            else
            {
                vehicleControl.Params.SetString(name, a.bm.춐());
                vehicleControl.Params.SetString(ReportID + a.bm.춯춝() + number, string.Empty);
            }
        }

        /// <summary>
        /// Mirror of XCheckYes for the group's "no" item and its 췑춏 flag. Here the confirmation and
        /// code removal happen when the item is being turned on. Turning it off just clears the
        /// item and sets the 췑춏 flag, with no prompt.
        /// </summary>
        public void XCheckNo(string name, string number)
        {
            if (vehicleControl.Params.GetString(name) == a.bm.춐())
            {
                vehicleControl.Params.SetString(name, string.Empty);
                vehicleControl.Params.SetString(ReportID + a.bm.췑춏() + number, a.bm.춐());
                return;
            }
            List<string> list = r9XX.STR_LIST(vehicleControl.Params.GetString(ReportID + a.bm.춯췮()), a.bm.춵());
            // An empty code list skips the prompt, and the item is simply switched on.
            if (list.Count > 0)
            {
                List<string> groupCodes = new List<string>();
                List<string> otherCodes = new List<string>();
                foreach (string item in list)
                {
                    if (item.Remove(1) == number)
                    {
                        if (!groupCodes.Contains(item))
                        {
                            groupCodes.Add(item);
                        }
                    }
                    else
                    {
                        otherCodes.Add(item);
                    }
                }
                if (groupCodes.Count > 0)
                {
                    if (TG_MESSAGE.Show(REPLNG.strwarning, a.bm.춯취() + r9XX.STR_LIST(groupCodes, a.bm.춵()), REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.btn2)
                    {
                        return;
                    }
                    vehicleControl.Params.SetString(ReportID + a.bm.춯췮(), r9XX.STR_LIST(otherCodes, a.bm.춵()));
                }
            }
            vehicleControl.Params.SetString(name, a.bm.춐());
            vehicleControl.Params.SetString(ReportID + a.bm.췑춏() + number, string.Empty);
        }

        /// <summary>
        /// Each test below is a separate if, not an else-if, so an item matching several names runs
        /// every matching branch. Every click, handled or not, ends in a full UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == a.bm.춺춟() || item.Name == a.bm.춲췫())
            {
                // The event lets the host edit the driver; the flag makes the next UpdateReport
                // reload the driver.
                DoReportEvent(a.bm.춯췐());
                driverChanged = true;
            }
            if (item.Name == a.bm.췖췈())
            {
                DoReportEvent(a.bm.춤췸());
                vehicleChanged = true;
            }
            if (item.Name == a.bm.춲춉() || item.Name == a.bm.췗출())
            {
                DoReportEvent(a.bm.춯충());
            }
            if (item.Name == a.bm.춌())
            {
                DoReportEvent(a.bm.춯춋());
            }
            if (item.Name == a.bm.춯춱())
            {
                DoReportEvent(a.bm.춤췸());
                vehicleChanged = true;
            }
            // Yes/No item pairs: each pair passes the same group number, so both toggle flags of
            // that one group.
            if (item.Name == ReportID + a.bm.춯춉())
            {
                XCheckNo(item.Name, a.bm.췖췽());
            }
            if (item.Name == ReportID + a.bm.춯췬())
            {
                XCheckNo(item.Name, a.bm.췓춱());
            }
            if (item.Name == ReportID + a.bm.춯춬())
            {
                XCheckNo(item.Name, a.bm.췓췕());
            }
            if (item.Name == ReportID + a.bm.춯춰())
            {
                XCheckNo(item.Name, a.bm.췓췵());
            }
            if (item.Name == ReportID + a.bm.춯췤())
            {
                XCheckNo(item.Name, a.bm.춯춗());
            }
            if (item.Name == ReportID + a.bm.춯추())
            {
                XCheckNo(item.Name, a.bm.춯츁());
            }
            if (item.Name == ReportID + a.bm.춯췪())
            {
                XCheckNo(item.Name, a.bm.춯춭());
            }
            if (item.Name == ReportID + a.bm.춯춙())
            {
                XCheckNo(item.Name, a.bm.춯췛());
            }
            if (item.Name == ReportID + a.bm.췉춧())
            {
                XCheckNo(item.Name, a.bm.췉췧());
            }
            if (item.Name == ReportID + a.bm.췉췓())
            {
                XCheckNo(item.Name, a.bm.춮췫());
            }
            if (item.Name == ReportID + a.bm.췉췜())
            {
                this.XCheckYes(item.Name, a.bm.췖췽());
            }
            if (item.Name == ReportID + a.bm.췉췾())
            {
                this.XCheckYes(item.Name, a.bm.췓춱());
            }
            if (item.Name == ReportID + a.bm.췉췍())
            {
                this.XCheckYes(item.Name, a.bm.췓췕());
            }
            if (item.Name == ReportID + a.bm.췉췳())
            {
                this.XCheckYes(item.Name, a.bm.췓췵());
            }
            if (item.Name == ReportID + a.bm.췉춫())
            {
                this.XCheckYes(item.Name, a.bm.춯춗());
            }
            if (item.Name == ReportID + a.bm.췉츅())
            {
                this.XCheckYes(item.Name, a.bm.춯츁());
            }
            if (item.Name == ReportID + a.bm.췉춌())
            {
                this.XCheckYes(item.Name, a.bm.춯춭());
            }
            if (item.Name == ReportID + a.bm.췉췥())
            {
                this.XCheckYes(item.Name, a.bm.춯췛());
            }
            if (item.Name == ReportID + a.bm.췉춺())
            {
                this.XCheckYes(item.Name, a.bm.췉췧());
            }
            if (item.Name == ReportID + a.bm.췉췖())
            {
                this.XCheckYes(item.Name, a.bm.춮췫());
            }
            // Most remaining branches edit a single Params key through the shared helpers; the
            // redraw at the end makes the change visible.
            if (item.Name == ReportID + a.bm.춯춏())
            {
                rXXX.XText(vehicleControl, item.Name);
            }
            if (item.Name == a.bm.춯춢())
            {
                rXXX.XCheck(vehicleControl, ReportID + a.bm.춯춠());
            }
            if (item.Name == a.bm.춺춙())
            {
                rXXX.XSet(new string[1] { a.bm.춫춓() }, ref helpState);
            }
            if (item.Name == a.bm.췥췬())
            {
                r9XX.XNumeric(vehicleControl, item.Name);
            }
            // Matched by LockID rather than name, so any item with this lock id opens the tree. On
            // OK, the list object passed to the dialog is joined and stored back as the selected
            // codes. Cancel changes nothing.
            if (item.LockID == a.bm.췉췰())
            {
                List<string> items = r9XX.STR_LIST(vehicleControl.Params.GetString(ReportID + a.bm.춯췮()), a.bm.춵());
                using (frmReportTree frmReportTree = new frmReportTree(GetValue(item.Name, a.bm.췥()), items, ReportID))
                {
                    if (frmReportTree.ShowDialog() == DialogResult.OK)
                    {
                        vehicleControl.Params.SetString(ReportID + a.bm.춯췮(), r9XX.STR_LIST(items, a.bm.춵()));
                    }
                }
            }
            // Both paired items toggle the same user-level key, so clicking either one flips which
            // of the two is shown ticked.
            if (item.Name == a.bm.춯츃())
            {
                r9XX.XCheckDB(appInfo, user, ReportID + a.bm.춯췻(), ref userChanged);
            }
            if (item.Name == a.bm.춯췷())
            {
                r9XX.XCheckDB(appInfo, user, ReportID + a.bm.춯췻(), ref userChanged);
            }
            if (item.Name == a.bm.췉췎())
            {
                rXXX.XCheck(vehicleControl, item.Name);
            }
            if (item.Name == a.bm.췉춻())
            {
                rXXX.XCheck(vehicleControl, item.Name);
            }
            if (item.Name == ReportID + a.bm.춲춥())
            {
                rXXX.XText(vehicleControl, item.Name);
            }
            if (item.Name == a.bm.췰췕())
            {
                rXXX.XTextDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }
            if (item.Name == a.bm.췱춻())
            {
                r9XX.ItemDeleteDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }
            if (item.Name == a.bm.춯췈())
            {
                rXXX.XCheck(vehicleControl, item.Name);
            }
            // Like the pair above, the second item toggles the first item's key, and UpdateReport
            // shows the pair from that one value.
            if (item.Name == a.bm.춯췙())
            {
                rXXX.XCheck(vehicleControl, a.bm.춯췈());
            }
            if (item.Name == ReportID + a.bm.춯췫())
            {
                rXXX.XCheck(vehicleControl, item.Name);
            }
            if (item.Name == ReportID + a.bm.춯췅())
            {
                r9XX.XNumeric(vehicleControl, item.Name);
            }
            if (item.Name == a.bm.췉췊())
            {
                rXXX.XHelp(a.bm.췥췴(), ref helpState);
            }
            if (item.Name == a.bm.췉춳())
            {
                rXXX.XHelp(a.bm.췥췮(), ref helpState);
            }
            if (item.Name == a.bm.춯춲())
            {
                rXXX.XHelp(a.bm.췥췐(), ref helpState);
            }
            if (item.Name == a.bm.췰춬())
            {
                rXXX.XHelp(a.bm.췥췉(), ref helpState);
            }
            // Matched by LockID, so this help text covers every item sharing that lock id.
            if (item.LockID == a.bm.췉췇())
            {
                rXXX.XHelp(a.bm.췥춱(), ref helpState);
            }
            // The redraw also reloads any driver, vehicle or trailer flagged above and re-derives
            // the group flags from the current codes.
            UpdateReport();
        }
    }
}
