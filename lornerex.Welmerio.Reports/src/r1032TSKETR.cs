/*
 * A report that takes its inputs from milaBexReportParams in MakeReport and loads the related
 * user, ridic, prives and vozidlo records with one database commander. UpdateReport then clears
 * the document and rebuilds it from the fields and from kontrolaVozidla.Params. It also writes
 * derived flags back into those Params, and later clicks read them. ActiveItemClicked dispatches
 * on the clicked item's Name or LockID, changes fields or Params, and finishes with UpdateReport
 * unless a validation branch returns early. MakeReport must run first, because UpdateReport
 * dereferences the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Fields persist across UpdateReport passes. Cached values such as mark, markType, ridicID and
    /// privesID are compared with kontrolaVozidla on each pass to decide whether anything must be
    /// reloaded or resolved again.
    /// </summary>
    public class r1032TSKETR : milaBexReport
    {     
        /// <summary>
        /// Assigned in MakeReport and null until then. UpdateReport and ActiveItemClicked
        /// dereference appInfo and kontrola directly.
        /// </summary>
        bbDBAppInfo appInfo = null;
        bbKONTROLA kontrola = null;
        /// <summary>
        /// ridic can be null after loading, so the code checks for null before reading STR_RIDIC,
        /// JMENO, PRIJMENI or STAT.
        /// </summary>
        bbKONTROLARIDICI ridic = null;
        bbKONTROLAVOZIDLA kontrolaVozidla = null;
        /// <summary>
        /// Set by clicks on vehicle-related items. The next UpdateReport passes it to
        /// r9XX.UpdateVOZIDLO and then clears it.
        /// </summary>
        bool vozidloChanged = false;
        bbKONTROLAVOZIDLA prives = null;
        bbKONTROLAUZIVATEL kontrolaUzivatel = null;
        bbUZIVATEL uzivatel = null;
        /// <summary>
        /// Passed by ref to FirstInitText, XTextDB and ItemDeleteDB. While it is true, UpdateReport
        /// calls r9XX.UpdateUser.
        /// </summary>
        bool userChanged = false;
        bool ridicChanged = false;
        /// <summary>
        /// Id recorded by r9XX.LoadDriver through ref, starting at 0. A mismatch with
        /// kontrolaVozidla.ID_KRIDIC makes UpdateReport call r9XX.UpdateDriver.
        /// </summary>
        long ridicID = 0;
        bool privesChanged = false;
        /// <summary>
        /// Same scheme as ridicID, but compared with kontrolaVozidla.ID_KPRIVES and handled through
        /// r9XX.UpdateTrailer.
        /// </summary>
        long privesID = 0;
        /// <summary>
        /// Recomputed on every pass. It is true only when the rMistoCheck param is empty.
        /// </summary>
        bool showRelevance = false;
        /// <summary>
        /// Toggled by clicks on r1016. While it is false, UpdateReport appends the rCR block and
        /// colours its page-parent items.
        /// </summary>
        bool crHidden = false;
        /// <summary>
        /// Re-read from kontrolaVozidla at the start of each UpdateReport. The r1007 click also
        /// sets it to true.
        /// </summary>
        bool relevant = false;        
        /// <summary>
        /// Set in UpdateReport. It decides whether the r1127 validation checks firma.NAZEV or
        /// kontrola.FRM_NAZEV.
        /// </summary>
        bool otherFirma = false;
        /// <summary>
        /// Passed by ref to rXXX.XHelp and rXXX.XSet.
        /// </summary>
        bool helpFlag = false;
        /// <summary>
        /// Cached result. UpdateReport queries LicenseInfo.Licensed only while this is false, so
        /// the clicks that reset it to false force a fresh query on the next pass.
        /// </summary>
        bool licensed = false;
        /// <summary>
        /// Set when ZNACKA or TYP no longer matches the cached mark or markType. It is cleared once
        /// a mark type is resolved or the user accepts the fallback, so a failed resolution is
        /// tried again on the next pass.
        /// </summary>
        bool markChanged = false;         
        bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();
        bbVOZIDLO vozidlo = new bbVOZIDLO();
        bbFIRMA firma = new bbFIRMA();
        List<string> relevances = new List<string>();
        /// <summary>
        /// Items whose value UpdateReport blanks on every pass.
        /// </summary>
        List<string> clearItems = new List<string>() { ReplaceXX.r1001, ReplaceXX.r1002, ReplaceXX.r1003, ReplaceXX.r1004, ReplaceXX.r1005, ReplaceXX.r1006 };
        List<string> selectedItems = new List<string>();
        /// <summary>
        /// Map searched by ETR.FindCenter. It is filled by ETR.StrediskoFill during first-time
        /// initialization in MakeReport, or in UpdateReport while it is empty.
        /// </summary>
        Dictionary<string, string> strediska = new Dictionary<string, string>();
        /// <summary>
        /// Rebuilt on each pass from STK.GetCaption results, holding each distinct PageParent once.
        /// </summary>
        List<string> pageParents = new List<string>();
        string centerCode = string.Empty;
        string center = string.Empty;
        /// <summary>
        /// Last resolved mark. It is compared with ZNACKA after ToUpper on both sides, so a
        /// difference only in letter case does not start a new lookup.
        /// </summary>
        string mark = string.Empty;
        /// <summary>
        /// Type list for the current mark, refreshed from ETR.PrepareMarkTypeByMark before each
        /// use.
        /// </summary>
        List<XVehicleMarkType> markTypes = new List<XVehicleMarkType>();
        string markType = string.Empty;

        /// <summary>
        /// Does not load the template. MakeReport calls ReportLoad itself, so a report built this
        /// way still gets a Template before the first UpdateReport.
        /// </summary>
        public r1032TSKETR() : base()
        {

        }

        /// <summary>
        /// Loads the template immediately, so Template is already set before MakeReport reloads it.
        /// </summary>
        public r1032TSKETR(bbLng lng)
        {
            ReportLoad();
        }

        /// <summary>
        /// Replaces Template with a fresh copy from the embedded resource and localizes it for this
        /// type. Calling it again discards every value set on the previous document.
        /// </summary>
        void ReportLoad()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.DATRES.r1032TSKETR);
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// Used as the prefix of Params keys such as ReportID + rMisto and ReportID + rNota, so a
        /// different value would make stored selections and the initialization marker unreachable.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return ReplaceXX.reportID;
            }
        }

        public override string ReportName
        {
            get { return REPLNG.r953STK; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.r953smernice + ReplaceXX.rDescription; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            // Each read returns a new grpExpired instance.
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { ReplaceXX.rWorkGrp }; }
        }

        /// <summary>
        /// Exactly one language value returns true; every other string, including empty, returns
        /// false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == ReplaceXX.r1014;
        }

        public override Image ReportIcon
        {
            get
            {
                return Properties.ICONS.r1032TSKETR;
            }
        }

        /// <summary>
        /// Lists the same four inputs that MakeReport reads from reportparams: Info, Kontrola,
        /// KontrolaVozidla and DataCar.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla, milaBexReportParams.ReportParamType.DataVozidlo};
            }
        }

        /// <summary>
        /// Copies the inputs into fields and loads the related records inside one using block, so
        /// the commander is disposed before any drawing. It then runs the first-time initialization
        /// when needed, reloads the template and draws with UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;            
            kontrolaVozidla = reportparams.KontrolaVozidla;
            dataVozidlo = reportparams.DataCar;
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                // The next line reads kontrolaUzivatel.ID_UZIVATEL, so a null result from LoadUser
                // would throw here.
                kontrolaUzivatel = r9XX.LoadUser(cmd, kontrola);
                uzivatel = bbUZIVATEL.LoadByID(cmd, kontrolaUzivatel.ID_UZIVATEL);
                // Loads the user's Params, which UpdateReport reads later, for example the r1008
                // value.
                kontrolaUzivatel.ParamsLoad(cmd);                    
                // ridicID and privesID are passed by ref so the loaders can record the ids they
                // loaded. UpdateReport compares those ids with ID_KRIDIC and ID_KPRIVES to detect
                // a later switch.
                ridic = r9XX.LoadDriver(cmd, kontrolaVozidla, ref ridicID);
                prives = r9XX.LoadTrailer(cmd, kontrolaVozidla, ref privesID);
                vozidlo = bbVOZIDLO.LoadByID(cmd, kontrolaVozidla.ID_VOZIDLA);
            }            
            // The marker key ReportID + rNota is empty only before the first initialization. The
            // SetString below stores r1013 there, so later MakeReport calls on the same
            // kontrolaVozidla skip this block.
            if (kontrolaVozidla.Params.GetString(ReportID + ReplaceXX.rNota) == string.Empty)
            {
                r9XX.FirstInitText(appInfo, kontrola, kontrolaUzivatel, new string[] { ReplaceXX.r1009, ReplaceXX.r1008, ReportID + ReplaceXX.r1072 }, ref userChanged);
                kontrolaVozidla.Params.SetString(ReportID + ReplaceXX.rNota, ReplaceXX.r1013);
                // Filled here only on first initialization. In every other case UpdateReport fills
                // strediska when its Count is 0.
                strediska = ETR.StrediskoFill(strediska);
            }
            // The template is reloaded just before drawing, so UpdateReport starts from an
            // unmodified document.
            ReportLoad();
            UpdateReport();
        }   

        /// <summary>
        /// Applies pending change flags through the r9XX helpers, then clears the document and
        /// rebuilds every block. Pages.ClearDocument at the start keeps repeated calls from
        /// stacking content. Besides drawing, it writes the check-group flags and the TSK flags
        /// into kontrolaVozidla.Params, and the click handlers read them there.
        /// </summary>
        public void UpdateReport()
        {            
            // Re-read from kontrolaVozidla on every pass, so the field reflects the stored value
            // at the start of each redraw.
            relevant = rXXX.GetBool(kontrolaVozidla, REPLNG.kontrRideRelevantni);
            rXXX.TestExpiredGroup(this);
            // The flag is passed by ref and also cleared explicitly afterwards. The next pass
            // therefore does not repeat the update, whatever value the helper leaves in it.
            if (vozidloChanged)
            {
                r9XX.UpdateVOZIDLO(appInfo, kontrolaVozidla, ref vozidlo, ref vozidloChanged);
                vozidloChanged = false;
            }   
            if (userChanged)
            {
                r9XX.UpdateUser(appInfo, ref kontrolaUzivatel, ref userChanged);
            }   
            // A different ID_KRIDIC means kontrolaVozidla now refers to another record. The helper
            // receives ridic, ridicID and ridicChanged by ref and can replace all three.
            if (ridicID != kontrolaVozidla.ID_KRIDIC)
            {
                r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref ridic, ref ridicID, ref ridicChanged);
            }
            // Covers a pending edit flagged by the r1035 click when the id has not changed. It is
            // skipped while ridic is null.
            if (ridicChanged && ridic != null)
            {
                r9XX.UpdateDriver(appInfo, kontrolaVozidla, ref ridic, ref ridicID, ref ridicChanged);
            }             
            // Same id comparison as for ridic, but for prives and ID_KPRIVES.
            if (privesID != kontrolaVozidla.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref prives, ref privesID, ref privesChanged);
            }   
            // Pending prives edit with an unchanged id; skipped while prives is null.
            if (privesChanged && prives != null)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaVozidla, ref prives, ref privesID, ref privesChanged);
            }            
            // The license is queried only while the cached value is false. A true result stays
            // cached until a click resets licensed.
            if (!licensed)
            {
                licensed = lornerex.Libs.License.LicenseInfo.Licensed;
            }
            //RebuildDoc
            Pages.ClearDocument();
            // Both lists are refilled from selectedItems further down. Clearing them here keeps
            // entries from the previous pass from affecting relevances, severity or the CR
            // colouring.
            pageParents.Clear();
            relevances.Clear();
            //New Texts
            if (kontrolaVozidla.Params.GetString(ReplaceXX.rMistoCheck) != string.Empty)
            {
                // A non-empty rMistoCheck param hides the relevance text in the error list. The
                // r1059 click hands that key to rXXX.XCheck.
                showRelevance = false;
            }
            else
            {
                showRelevance = true;
            }
            // First block after the document is cleared; the licence item below is set within it.
            AddBlock(ReplaceXX.r1073);
            //Licence
            if (licensed)
            {
                // Licensed: lime background and the licence text from bGlobal.LicenceText. Not
                // licensed: red background and the r1012 text.
                SetValue(ReplaceXX.r1011, ReplaceXX.rBGColor, Color.Lime);
                SetValue(ReplaceXX.r1011, ReplaceXX.rValue, ReplaceXX.r1074 + bGlobal.LicenceText());
            }
            else
            {
                SetValue(ReplaceXX.r1011, ReplaceXX.rBGColor, Color.Red);
                SetValue(ReplaceXX.r1011, ReplaceXX.rValue, ReplaceXX.r1012);
            }
            //OnNotRelevantChecked
            SetValue(ReplaceXX.r1007, ReplaceXX.r1075, !relevant);
            //Tester
            SetValue(ReplaceXX.r1008, ReplaceXX.rValue, kontrolaUzivatel.Params.GetString(ReplaceXX.r1008));
            // When crHidden is true, only this item's text changes and the rCR block at the end is
            // not added.
            if (crHidden)
            {
                SetValue(ReplaceXX.r1016, ReplaceXX.rValue, ReplaceXX.r1017);
            }
            //GUID
            rXXX.SetValue(this, kontrolaVozidla, ReplaceXX.r1018);
            //Kontrola.MISTO_KONTROLY
            if (kontrola.MISTO_KONTROLY != string.Empty)
            {
                // An empty MISTO_KONTROLY leaves the item without a value. The r1127 validation
                // rejects that state.
                SetValue(ReplaceXX.r1031, ReplaceXX.rValue, kontrola.MISTO_KONTROLY);
            }
            //Kontrola.CAS
            SetValue(ReplaceXX.r1027, ReplaceXX.rValue, kontrola.CAS.ToLocalTime().ToShortDateString());
            // CAS goes through ToLocalTime before formatting, so the date and time follow the
            // machine's time zone and culture. A DateTime of Unspecified kind is treated as UTC by
            // ToLocalTime.
            SetValue(ReplaceXX.r1028, ReplaceXX.rValue, kontrola.CAS.ToLocalTime().ToShortTimeString());
            //Vozidlo
            SetValue(ReplaceXX.r1029, ReplaceXX.rValue, kontrolaVozidla.STATEVID_STR + ReplaceXX.r1030 + kontrolaVozidla.SPZ);
            //VozidloIdentifikace
            r9XX.SetValueTable(this, ReplaceXX.r1019, new string[] { vozidlo.VYRCISVIN } );
            //MarkNameType
            if (kontrolaVozidla.ZNACKA != string.Empty)            
            {
                // Example: cached mark "ABC" and ZNACKA "abc" compare equal after ToUpper, so only
                // the TYP check in the else-if runs.
                if (kontrolaVozidla.ZNACKA.ToUpper() != mark.ToUpper())
                {
                    // While the cached mark is ReplaceXX.r1020, no lookup runs and markChanged
                    // keeps its value. That mark therefore stays until ZNACKA becomes empty or
                    // matches it.
                    if (mark != ReplaceXX.r1020)
                    {
                        // An empty result from ETR.FindMark opens a prompt. A tgmr1 answer takes
                        // ETR.FindMarkOther; any other answer leaves mark empty.
                        mark = ETR.FindMark(kontrolaVozidla.ZNACKA);
                        if (mark == string.Empty)
                        {
                            if (TG_MESSAGE.Show(REPLNG.strwarning, ReplaceXX.r1021 + kontrolaVozidla.ZNACKA + ReplaceXX.r1022, REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.tgmr1)
                            {
                                mark = ETR.FindMarkOther();
                            }
                            else
                            {
                                mark = string.Empty;
                            }
                        }
                        // Set whether or not the lookup succeeded, so type resolution below runs
                        // for the new mark.
                        markChanged = true;
                    }
                }
                else if (kontrolaVozidla.TYP != markType)
                {
                    // The mark is unchanged but TYP differs from the cached markType, so only the
                    // type is resolved again.
                    markChanged = true;                   
                }
            }
            else
            {
                // An empty ZNACKA resets mark, markType and markChanged together. The items below
                // then show the red placeholders.
                mark = string.Empty;
                markType = string.Empty;
                markChanged = false;
            }
            // Runs only with a pending change and a non-empty TYP. With an empty TYP, markChanged
            // stays true and resolution is tried on a later pass.
            if (markChanged && kontrolaVozidla.TYP != string.Empty)
            {
                if (mark != string.Empty)
                {
                    // The type list is built from the resolved mark, not from the raw ZNACKA.
                    markTypes = ETR.PrepareMarkTypeByMark(mark);
                    if (markTypes.Count > 0)
                    {
                        // A match clears markChanged. No match opens a prompt whose tgmr1 answer
                        // switches to the fallback pair.
                        markType = ETR.FindMarkType(kontrolaVozidla.TYP, markTypes);
                        if (markType == string.Empty)
                        {
                            if (TG_MESSAGE.Show(REPLNG.strwarning, ReplaceXX.r1023 + kontrolaVozidla.TYP + ReplaceXX.r1024, REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.tgmr1)
                            {
                                // Both the type and the mark become the fallback values, so the
                                // displayed pair stays consistent. Clearing markChanged stops
                                // further prompts.
                                markType = ETR.FindMarkTypeOther();
                                mark = ETR.FindMarkOther();
                                markChanged = false;
                            }
                            else
                            {
                                // On any other answer markChanged stays true, so the same lookup
                                // and prompt run again on the next UpdateReport, which every click
                                // triggers.
                                markType = string.Empty;
                            }
                        }
                        else
                        {
                            markChanged = false;
                        }
                    }
                    else
                    {
                        // The mark has no types at all. Same choice as above, but with the r1025
                        // message and no lookup.
                        if (TG_MESSAGE.Show(REPLNG.strwarning, ReplaceXX.r1025, REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.tgmr1)
                        {
                            markType = ETR.FindMarkTypeOther();
                            mark = ETR.FindMarkOther();
                            markChanged = false;
                        }
                        else
                        {
                            markType = string.Empty;
                        }
                    }
                }
                else
                {
                    // No resolved mark means there is nothing to search for a type.
                    markType = string.Empty;
                }
            }
            // Display rules: an empty mark gets red with r1026. The r1020 value is shown followed
            // by the raw ZNACKA between r1077 and r1078. Any other mark is shown alone. Both
            // non-empty cases get a lime background.
            if (mark != string.Empty)
            {
                if (mark != ReplaceXX.r1020)
                {
                    SetValue(ReplaceXX.r1032, ReplaceXX.rValue, mark);
                }
                else
                {
                    SetValue(ReplaceXX.r1032, ReplaceXX.rValue, mark + ReplaceXX.r1077 + kontrolaVozidla.ZNACKA + ReplaceXX.r1078);
                }
                SetValue(ReplaceXX.r1032, ReplaceXX.rBGColor, Color.Lime);
            }
            else
            {
                SetValue(ReplaceXX.r1032, ReplaceXX.rValue, ReplaceXX.r1026);
                SetValue(ReplaceXX.r1032, ReplaceXX.rBGColor, Color.Red);
            }
            // Same display rules for markType, using TYP, r1034 and item r1033.
            if (markType != string.Empty)
            {
                if (markType != ReplaceXX.r1020)
                {
                    SetValue(ReplaceXX.r1033, ReplaceXX.rValue, markType);
                }
                else
                {
                    SetValue(ReplaceXX.r1033, ReplaceXX.rValue, markType + ReplaceXX.r1077 + kontrolaVozidla.TYP + ReplaceXX.r1078);
                }
                SetValue(ReplaceXX.r1033, ReplaceXX.rBGColor, Color.Lime);
            }
            else
            {
                SetValue(ReplaceXX.r1033, ReplaceXX.rValue, ReplaceXX.r1034);
                SetValue(ReplaceXX.r1033, ReplaceXX.rBGColor, Color.Red);
            }            
            //Clear          
            foreach (string name in clearItems)
            {
                // Every name in clearItems is blanked on each pass, so nothing written into those
                // items on an earlier pass carries over.
                SetValue(name, ReplaceXX.rValue, string.Empty);
            }  
            //Vozidlo.POSLEDNIKM
            r9XX.SetValueDoubleKmActive(this, kontrolaVozidla, ReplaceXX.r1036);
            // Filled by exactly one of the two branches below, then written to item r1058.
            StringBuilder address = new StringBuilder();
            //Firma
            if (vozidlo.ID_FIRMY != 0 && vozidlo.ID_FIRMY != kontrola.ID_FIRMY)
            {
                // A non-zero vehicle ID_FIRMY that differs from kontrola's makes the address come
                // from a freshly loaded firma record. A zero ID_FIRMY falls back to kontrola's
                // FRM_ fields.
                otherFirma = true;
                using (bbDBCommander cmd = appInfo.Database.CreateCommander())
                {
                    firma = bbFIRMA.LoadByID(cmd, vozidlo.ID_FIRMY);
                    address.Append(Fmt.TextOddCarkou(new string[] { firma.NAZEV, firma.STR_STAT, firma.PSC, firma.MESTO, firma.ULICE }));
                }
            }
            else
            {
                otherFirma = false;
                // Five fields in the same order as in the firma branch, taken from kontrola. firma
                // keeps whatever it held before.
                address.Append(Fmt.TextOddCarkou(new string[] { kontrola.FRM_NAZEV, kontrola.FRM_STAT_STR, kontrola.FRM_PSC, kontrola.FRM_MESTO, kontrola.FRM_ULICE }));
            }
            //FirmaCoAdresa
            SetValue(ReplaceXX.r1058, ReplaceXX.rValue, address.ToString());
            //FirmaEuroLicence
            if (kontrola.FRM_EUROLICENCE == string.Empty)
            {
                // With no FRM_EUROLICENCE, r9XX.SetValue fills the item from kontrola. Otherwise
                // r9XX.SetValueTable writes the stored value.
                r9XX.SetValue(this, kontrola, ReplaceXX.r1015);
            }
            else
            {
                r9XX.SetValueTable(this, ReplaceXX.r1015, kontrola.FRM_EUROLICENCE);
            }            
            //Ridic
            if (ridic != null)
            {
                // With a null ridic, item r1035 keeps no value on this pass.
                SetValue(ReplaceXX.r1035, ReplaceXX.rValue, ridic.STR_RIDIC);
            }        
            // The selection is stored as one string under ReportID + rMisto, joined with separator
            // r1065, and is parsed again on every pass.
            selectedItems = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + ReplaceXX.rMisto), ReplaceXX.r1065);                        
            // groups collects the distinct first segments of the entries. relevantGroups collects
            // those with at least one entry whose STK.GetRelevance result is not r1067.
            List<string> groups = new List<string>();
            List<string> relevantGroups = new List<string>();
            foreach (string name in selectedItems)
            {
                // Split always returns at least one element, so parts[0] exists. An entry without
                // a dot counts as its own group.
                string[] parts = name.Split('.');
                if (!groups.Contains(parts[0])) { groups.Add(parts[0]); }
                if (STK.GetRelevance(ReportID, name) != ReplaceXX.r1067 && !relevantGroups.Contains(parts[0])) { relevantGroups.Add(parts[0]); }
            }
            // Handles only the group numbers 0 to 10. rCheckEnabled+i is set for every present
            // group and is never cleared here, while rChecked+i is set or cleared. Example:
            // selection {"3.1","3.2"} with only "3.1" relevant sets rCheckEnabled3 and rChecked3
            // and clears rChecked for the other ten numbers.
            for (int i = 0; i < 11; i++)
            {
                if (groups.Contains(i.ToString())) { kontrolaVozidla.Params.SetString(ReplaceXX.rCheckEnabled + i.ToString(), ReplaceXX.r1013); }                              
                if (relevantGroups.Contains(i.ToString())) { kontrolaVozidla.Params.SetString(ReplaceXX.rChecked + i.ToString(), ReplaceXX.r1013); }
                else { kontrolaVozidla.Params.SetString(ReplaceXX.rChecked + i.ToString(), string.Empty); }
            }
            // Must follow the loop, because UpdateCheck copies the Params just written into the
            // check items.
            UpdateCheck();
            //blok            
            StringBuilder errors = new StringBuilder();
            // The second pass over the same entries takes Kod, Relevance and PageParent from
            // STK.GetCaption to build the error text and the two lists.
            foreach (string name in selectedItems)
            {
                STKErr err = STK.GetCaption(ReportID, name);
                // A relevance is counted only if its PageParent is not r1063. Entries with that
                // parent still reach pageParents and the errors text.
                if (!relevances.Contains(err.Relevance) && err.PageParent != ReplaceXX.r1063)
                {
                    relevances.Add(err.Relevance);
                }                
                if (!pageParents.Contains(err.PageParent))
                {
                    pageParents.Add(err.PageParent);
                }
                // Item r1059 is set inside the loop, so with no selected entries it gets no value
                // on this pass. Each entry is appended with separator r1030, as Kod alone or as
                // Kod + r1061 + Relevance + r1079.
                if (showRelevance)
                {
                    SetValue(ReplaceXX.r1059, ReplaceXX.rValue, ReplaceXX.r1060);
                    errors = r9XX.STR_LISTAPP(errors, err.Kod + ReplaceXX.r1061 + err.Relevance + ReplaceXX.r1079, ReplaceXX.r1030);
                }
                else
                {
                    SetValue(ReplaceXX.r1059, ReplaceXX.rValue, ReplaceXX.r1066);
                    errors = r9XX.STR_LISTAPP(errors, err.Kod, ReplaceXX.r1030);                    
                }
            }
            // Without TSKAuto, the three TSK items show their stored Params. With it, they turn
            // dark orange and are derived from STK.
            if (!bGlobal.TSKAuto())
            {
                r9XX.SetValue(this, kontrolaVozidla, ReplaceXX.r1037);
                r9XX.SetValue(this, kontrolaVozidla, ReplaceXX.r1038);
                r9XX.SetValue(this, kontrolaVozidla, ReplaceXX.r1039);
            }
            else
            {
                SetValue(ReplaceXX.r1037, ReplaceXX.rBGColor, Color.DarkOrange);
                SetValue(ReplaceXX.r1038, ReplaceXX.rBGColor, Color.DarkOrange);
                SetValue(ReplaceXX.r1039, ReplaceXX.rBGColor, Color.DarkOrange);
                // Done and not bad stores r1037 alone. Done and bad stores r1038 and leaves r1039
                // untouched. Not done clears all three. Each case writes both the items and the
                // Params.
                if (STK.GetTSKDone(ReportID, kontrolaVozidla))
                {
                    if (!STK.GetTSKBad(ReportID, kontrolaVozidla))
                    {
                        SetValue(ReplaceXX.r1037, ReplaceXX.rValue, ReplaceXX.r1013);
                        SetValue(ReplaceXX.r1038, ReplaceXX.rValue, string.Empty);
                        SetValue(ReplaceXX.r1039, ReplaceXX.rValue, string.Empty);
                        kontrolaVozidla.Params.SetString(ReplaceXX.r1037, ReplaceXX.r1013);
                        kontrolaVozidla.Params.SetString(ReplaceXX.r1038, string.Empty);
                        kontrolaVozidla.Params.SetString(ReplaceXX.r1039, string.Empty);
                    }
                    else
                    {
                        // r1039 is neither displayed nor stored in this branch, so both keep their
                        // earlier values.
                        SetValue(ReplaceXX.r1037, ReplaceXX.rValue, string.Empty);
                        SetValue(ReplaceXX.r1038, ReplaceXX.rValue, ReplaceXX.r1013);
                        kontrolaVozidla.Params.SetString(ReplaceXX.r1037, string.Empty);
                        kontrolaVozidla.Params.SetString(ReplaceXX.r1038, ReplaceXX.r1013);
                    }
                }
                else
                {
                    SetValue(ReplaceXX.r1037, ReplaceXX.rValue, string.Empty);
                    SetValue(ReplaceXX.r1038, ReplaceXX.rValue, string.Empty);
                    SetValue(ReplaceXX.r1039, ReplaceXX.rValue, string.Empty);
                    kontrolaVozidla.Params.SetString(ReplaceXX.r1037, string.Empty);
                    kontrolaVozidla.Params.SetString(ReplaceXX.r1038, string.Empty);
                    kontrolaVozidla.Params.SetString(ReplaceXX.r1039, string.Empty);
                }
                // Afterwards the displayed values, but not the Params, are overwritten from
                // relevances. r1044 or r1045 shows r1038 and r1039; otherwise only r1037 is shown.
                if (relevances.Contains(ReplaceXX.r1044) || relevances.Contains(ReplaceXX.r1045))
                {
                    SetValue(ReplaceXX.r1038, ReplaceXX.rValue, ReplaceXX.r1013);
                    SetValue(ReplaceXX.r1039, ReplaceXX.rValue, ReplaceXX.r1013);
                    SetValue(ReplaceXX.r1037, ReplaceXX.rValue, string.Empty);
                }
                else
                {
                    SetValue(ReplaceXX.r1037, ReplaceXX.rValue, ReplaceXX.r1013);
                    SetValue(ReplaceXX.r1038, ReplaceXX.rValue, string.Empty);
                    SetValue(ReplaceXX.r1039, ReplaceXX.rValue, string.Empty);
                }
            }
            // r1045 takes precedence over r1044. It stays empty when ShowDefectLevel is off or
            // neither relevance was collected.
            string severity = string.Empty;
            if (bGlobal.ShowDefectLevel())
            {
                if (relevances.Contains(ReplaceXX.r1045))
                {
                    severity = ReplaceXX.r1050;
                }
                else if (relevances.Contains(ReplaceXX.r1044))
                {
                    severity = ReplaceXX.r1049;
                }
                else
                {
                    severity = string.Empty;
                }
            }
            // A non-empty list combines the codes, the severity text, r1046 and the stored r1080
            // text. An empty list shows only the stored text through r9XX.SetValue.
            if (errors.Length > 0)
            {
                SetValue(ReplaceXX.r1080, ReplaceXX.rValue, errors.ToString() + severity + ReplaceXX.r1046 + kontrolaVozidla.Params.GetString(ReplaceXX.r1080));
            }
            else
            {
                r9XX.SetValue(this, kontrolaVozidla, ReplaceXX.r1080);
            }
            // Only when the r1081 param equals r1013 does the extra r1055 block appear, with its
            // numeric item r1082.
            if (kontrolaVozidla.Params.GetString(ReplaceXX.r1081) == ReplaceXX.r1013)
            {
                SetValue(ReplaceXX.r1081, ReplaceXX.rValue, ReplaceXX.r1054);
                AddBlock(ReplaceXX.r1055);
                r9XX.SetValueDouble(this, kontrolaVozidla, ReplaceXX.r1082);
                // Reads back the value that SetValueDouble has just written, so the two calls must
                // stay in this order. An empty value leaves r1055 unset.
                if (GetValue(ReplaceXX.r1082, ReplaceXX.rValue) != string.Empty)
                {
                    SetValue(ReplaceXX.r1055, ReplaceXX.rValue, GetValue(ReplaceXX.r1082, ReplaceXX.rValue) + ReplaceXX.r1056);
                }
            }
            else
            {
                SetValue(ReplaceXX.r1081, ReplaceXX.rValue, ReplaceXX.r1053);
            }
            //Podpis
            AddBlock(ReplaceXX.r1057);
            // Fills the user-related items from kontrolaUzivatel, within the block added just
            // before.
            r9XX.UserSet(this, kontrolaUzivatel);
            // Re-read on every pass, so a changed centre setting shows after the next redraw.
            centerCode = bGlobal.CenterCode();
            // Covers reports whose MakeReport skipped the first-time block, because the marker key
            // was already set.
            if (strediska.Count == 0)
            {
                strediska = ETR.StrediskoFill(strediska);
            }
            // An empty result shows r1048 on an orchid background. The r1083 click acts only in
            // that state.
            center = ETR.FindCenter(centerCode, strediska);
            if (center == string.Empty)
            {
                SetValue(ReplaceXX.r1083, ReplaceXX.rValue, ReplaceXX.r1048);
                SetValue(ReplaceXX.r1083, ReplaceXX.rBGColor, Color.Orchid);
            }
            else
            {
                SetValue(ReplaceXX.r1083, ReplaceXX.rValue, centerCode);
                SetValue(ReplaceXX.r1083, ReplaceXX.rBGColor, Color.Lime);
            }
            // Three r1062 states are handled: empty shows the r1085 placeholder, while r1086 and
            // r1010 show r1064 in lime plus the ridic text. r1086 appends r1051 to it. For any
            // other value neither item is set.
            if (kontrolaVozidla.Params.GetString(ReplaceXX.r1062) == string.Empty) 
            {
                SetValue(ReplaceXX.r1084, ReplaceXX.rValue, ReplaceXX.r1085);
            }
            else if (kontrolaVozidla.Params.GetString(ReplaceXX.r1062) == ReplaceXX.r1086)
            {
                // r1086 and r1010 are the two options the r1084 click offers through rXXX.XCombo.
                SetValue(ReplaceXX.r1084, ReplaceXX.rValue, ReplaceXX.r1064);
                SetValue(ReplaceXX.r1084, ReplaceXX.rBGColor, Color.Lime);
                if (ridic != null)
                {
                    SetValue(ReplaceXX.r1087, ReplaceXX.rValue, ridic.STR_RIDIC + ReplaceXX.r1051);
                }
                else
                {
                    SetValue(ReplaceXX.r1087, ReplaceXX.rValue, string.Empty);
                }
            }
            else if (kontrolaVozidla.Params.GetString(ReplaceXX.r1062) == ReplaceXX.r1010)
            {
                SetValue(ReplaceXX.r1084, ReplaceXX.rValue, ReplaceXX.r1064);
                SetValue(ReplaceXX.r1084, ReplaceXX.rBGColor, Color.Lime);
                if (ridic != null)
                {
                    SetValue(ReplaceXX.r1087, ReplaceXX.rValue, ridic.STR_RIDIC);
                }
                else
                {
                    SetValue(ReplaceXX.r1087, ReplaceXX.rValue, string.Empty);
                }
            }
            //CRRoomHide
            if (!crHidden)
            {
                // The rCR block is added last and only while crHidden is false.
                AddBlock(ReplaceXX.rCR);
                foreach (string parent in pageParents)
                {
                    if (parent != ReplaceXX.r1088)
                    {
                        // Property r1089 of the item named r1047 + parent turns coral, for every
                        // parent except r1088. Example: parent "4" targets item r1047 + "4".
                        SetValue(ReplaceXX.r1047 + parent, ReplaceXX.r1089, Color.Coral);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the flag stored under name. When it is set, the stored selection entries of the
        /// group are removed after confirmation, name is cleared and r1090 + number is set. When it
        /// is not set, name is set and r1090 + number is cleared without touching the selection.
        /// </summary>
        void XCheckEnabled(string name, string number)
        {
            if (kontrolaVozidla.Params.GetString(name) == ReplaceXX.r1013)
            {
                List<string> items = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + ReplaceXX.rMisto), ReplaceXX.r1065);                
                List<string> found = new List<string>();
                List<string> rest = new List<string>();
                foreach (string entry in items)
                {
                    // The whole first segment is compared, so number "3" matches "3.1" but not
                    // "31.2".
                    if (entry.Split('.')[0] == number)
                    {
                        if (!found.Contains(entry))
                        {
                            found.Add(entry);
                        }
                    }
                    else { rest.Add(entry); }
                }
                if (found.Count > 0)
                {
                    // A tgmr2 answer returns before any Params write, so both the selection and
                    // the flag stay unchanged. Otherwise only the entries from other groups are
                    // stored back, duplicates included.
                    if (TG_MESSAGE.Show(REPLNG.strwarning, ReplaceXX.r1052 + r9XX.STR_LIST(found, ReplaceXX.r1065), REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.tgmr2)
                    {
                        return;
                    }
                    else
                    {
                        kontrolaVozidla.Params.SetString(ReportID + ReplaceXX.rMisto, r9XX.STR_LIST(rest, ReplaceXX.r1065));
                    }
                }
                // Reached also when the group had no entries, with no prompt shown.
                kontrolaVozidla.Params.SetString(name, string.Empty);
                kontrolaVozidla.Params.SetString(ReplaceXX.r1090 + number, ReplaceXX.r1013);
            }
            else
            {
                kontrolaVozidla.Params.SetString(name, ReplaceXX.r1013);
                kontrolaVozidla.Params.SetString(ReplaceXX.r1090 + number, string.Empty);
            }
        }

        /// <summary>
        /// Counterpart of XCheckEnabled. A set flag is cleared and ReportID + r1091 + number is
        /// set. An unset flag removes the group's entries after confirmation, then sets the flag
        /// and clears rCheckEnabled + number.
        /// </summary>
        public void XCheckNo(string name, string number)
        {
            // This branch leaves the stored selection untouched.
            if (kontrolaVozidla.Params.GetString(name) == ReplaceXX.r1013)
            {
                kontrolaVozidla.Params.SetString(name, string.Empty);
                kontrolaVozidla.Params.SetString(ReportID + ReplaceXX.r1091 + number, ReplaceXX.r1013);
            }
            else
            {
                // An empty selection skips the search and the prompt and goes straight to setting
                // the flag.
                List<string> items = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + ReplaceXX.rMisto), ReplaceXX.r1065);                
                if (items.Count > 0)
                {
                    List<string> found = new List<string>();
                    List<string> rest = new List<string>();
                    foreach (string entry in items)
                    {
                        // Matches on the text before the first '.' of each entry. For example,
                        // "3.1.2" gives "3".
                        if (entry.Split('.')[0] == number)
                        {
                            if (!found.Contains(entry))
                            {
                                found.Add(entry);
                            }
                        }
                        else { rest.Add(entry); }
                    }
                    // A tgmr2 answer returns before the flag is set, so a cancelled confirmation
                    // leaves every param as it was.
                    if (found.Count > 0)
                    {
                        if (TG_MESSAGE.Show(REPLNG.strwarning, ReplaceXX.r1052 + r9XX.STR_LIST(found, ReplaceXX.r1065), REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.tgmr2)
                        {
                            return;
                        }
                        else
                        {
                            kontrolaVozidla.Params.SetString(ReportID + ReplaceXX.rMisto, r9XX.STR_LIST(rest, ReplaceXX.r1065));
                        }
                    }
                }
                // The next UpdateReport sets rCheckEnabled + number again if entries of this group
                // remain.
                kontrolaVozidla.Params.SetString(name, ReplaceXX.r1013);
                kontrolaVozidla.Params.SetString(ReplaceXX.rCheckEnabled + number, string.Empty);
            }
        }

        /// <summary>
        /// Lists the stored entries of one group in a warning, using the same matching as the
        /// methods above. It writes no Params.
        /// </summary>
        void XCheckNoAlt(string number)
        {
            List<string> items = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + ReplaceXX.rMisto), ReplaceXX.r1065);            
            List<string> found = new List<string>();
            List<string> rest = new List<string>();
            foreach (string entry in items)
            {
                if (entry.Split('.')[0] == number)
                {
                    if (!found.Contains(entry))
                    {
                        found.Add(entry);
                    }
                }
                else { rest.Add(entry); }
            }
            if (found.Count > 0)
            {
                // The dialog result is not read; the method returns after showing it.
                TG_MESSAGE.Show(REPLNG.strwarning, ReplaceXX.r1052 + r9XX.STR_LIST(found, ReplaceXX.r1065), REPLNG.strbutok, REPLNG.strbutstorno);
                return;
            }
        }

        /// <summary>
        /// Writes vozidlo and kontrolaVozidla through one commander. The mark and type pickers call
        /// it right after changing ZNACKA or TYP, so both records are saved before the redraw.
        /// </summary>
        void GUIDMake()
        {
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                vozidlo.Update(cmd);
                kontrolaVozidla.Update(cmd);
            }
        }

        /// <summary>
        /// A chain of separate ifs, not else-ifs, so an item whose Name and LockID both match runs
        /// every matching branch. UpdateReport at the end redraws after any handled or unhandled
        /// click, except after the early returns in the r1127 branch.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == ReplaceXX.r1035)
            {
                // Raises event r1071 through DoReportEvent and flags ridic, so the next
                // UpdateReport passes it to r9XX.UpdateDriver.
                DoReportEvent(ReplaceXX.r1071, null);
                ridicChanged = true;
            }
            // Both item names raise event r1070 and flag vozidlo for r9XX.UpdateVOZIDLO.
            if (item.Name == ReplaceXX.r1029 || item.Name == ReplaceXX.r1092)
            {
                DoReportEvent(ReplaceXX.r1070, null);
                vozidloChanged = true;
            }
            if (item.Name == ReplaceXX.r1058 || item.Name == ReplaceXX.r1015)
            {
                DoReportEvent(ReplaceXX.r1069, null);
            }
            if (item.Name == ReplaceXX.r1031)
            {
                DoReportEvent(ReplaceXX.r1068, null);
            }
            // Same event and flag as the vehicle items above.
            if (item.Name == ReplaceXX.r1019)
            {
                DoReportEvent(ReplaceXX.r1070, null);
                vozidloChanged = true;
            }
            if (item.Name == ReplaceXX.r1008)
            {
                // Edits the user param named by the item. userChanged comes back by ref and makes
                // UpdateReport call r9XX.UpdateUser.
                rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref userChanged);
            }
            if (item.Name == ReplaceXX.r1016)
            {
                // Only flips the field; the redraw at the end shows or hides the rCR block.
                crHidden = !crHidden;
            }
            // Each of these eleven items maps to XCheckNo with its own group number. The next
            // eleven map the same numbers to XCheckEnabled.
            if (item.Name == ReplaceXX.r1040)
            {
                XCheckNo(item.Name, ReplaceXX.r1093);
            }
            if (item.Name == ReplaceXX.r1042)
            {
                XCheckNo(item.Name, ReplaceXX.r1094);
            }
            if (item.Name == ReplaceXX.r1043)
            {
                XCheckNo(item.Name, ReplaceXX.r1095);
            }
            if (item.Name == ReplaceXX.r1041)
            {
                XCheckNo(item.Name, ReplaceXX.r1096);
            }
            if (item.Name == ReplaceXX.r1103)
            {
                XCheckNo(item.Name, ReplaceXX.r1097);
            }
            if (item.Name == ReplaceXX.r1104)
            {
                XCheckNo(item.Name, ReplaceXX.r1098);
            }
            if (item.Name == ReplaceXX.r1105)
            {
                XCheckNo(item.Name, ReplaceXX.r1099);
            }
            if (item.Name == ReplaceXX.r1106)
            {
                XCheckNo(item.Name, ReplaceXX.r1100);
            }
            if (item.Name == ReplaceXX.r1107)
            {
                XCheckNo(item.Name, ReplaceXX.r1101);
            }
            if (item.Name == ReplaceXX.r1108)
            {
                XCheckNo(item.Name, ReplaceXX.r1102);
            }
            if (item.Name == ReplaceXX.r1109)
            {
                XCheckNo(item.Name, ReplaceXX.r1063);
            }
            // Same group constants as the XCheckNo branches above, in the same order.
            if (item.Name == ReplaceXX.r1110)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1093);
            }
            if (item.Name == ReplaceXX.r1111)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1094);
            }
            if (item.Name == ReplaceXX.r1112)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1095);
            }
            if (item.Name == ReplaceXX.r1113)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1096);
            }
            if (item.Name == ReplaceXX.r1114)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1097);
            }
            if (item.Name == ReplaceXX.r1115)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1098);
            }
            if (item.Name == ReplaceXX.r1116)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1099);
            }
            if (item.Name == ReplaceXX.r1117)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1100);
            }
            if (item.Name == ReplaceXX.r1118)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1101);
            }
            if (item.Name == ReplaceXX.r1119)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1102);
            }
            if (item.Name == ReplaceXX.r1120)
            {
                XCheckEnabled(item.Name, ReplaceXX.r1063);
            }
            // Sets relevant and the r1121 param at once, then asks. Only a tgmr1 answer raises
            // r1070 and flags vozidlo.
            if (item.Name == ReplaceXX.r1007)
            {
                relevant = true;                
                kontrolaVozidla.Params.SetString(ReplaceXX.r1121, ReplaceXX.r1013);
                if (TG_MESSAGE.Show(ReplaceXX.r1122, ReplaceXX.r1000, REPLNG.strbutok, REPLNG.strbutstorno) == TG_MESSAGE.TG_MESSAGE_RESULT.tgmr1)
                {
                    DoReportEvent(ReplaceXX.r1070, null);
                    vozidloChanged = true;
                }
            }
            if (item.Name == ReplaceXX.r1018)
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1059)
            {
                rXXX.XCheck(kontrolaVozidla, ReplaceXX.rMistoCheck);
            }
            // Resetting licensed makes the next UpdateReport query LicenseInfo.Licensed again
            // after rXXX.XSet runs.
            if (item.Name == ReplaceXX.r1123)
            {
                licensed = false;
                rXXX.XSet(new string[] { ReplaceXX.r995, ReplaceXX.r993 }, ref helpFlag);
            }
            if (item.Name == ReplaceXX.r1036)
            {
                rXXX.OdoService(kontrolaVozidla, dataVozidlo);
            }
            // Needs a cached licence. The picker opens only while mark is empty or r1020, so a
            // resolved mark cannot be replaced here.
            if (item.Name == ReplaceXX.r1032)
            {
                if (!licensed)
                {
                    TG_MESSAGE.Show(REPLNG.strInfo, ReplaceXX.r1124, REPLNG.strButClose);
                }
                else
                {
                    if (mark == string.Empty || mark == ReplaceXX.r1020)
                    {
                        // The list comes from Extensions.CodeListXml.VehicleMarks. The dialog is
                        // disposed when the using block ends.
                        using (frmReportComboFilt dialog = new frmReportComboFilt(Extensions.CodeListXml.VehicleMarks))
                        {
                            dialog.Visible = false;
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                mark = dialog.ITEM;
                                // mark takes the chosen item even when it is r1020. The records
                                // are updated and saved only for a different non-r1020 choice.
                                if (mark != ReplaceXX.r1020 && vozidlo.ZNACKA != mark) 
                                {
                                    vozidlo.ZNACKA = mark;
                                    kontrolaVozidla.ZNACKA = mark;
                                    GUIDMake();
                                    vozidloChanged = true;
                                }
                            }
                        }
                    }
                }
            }
            // Picking a type needs a licence, a resolved mark and a non-empty type list for it.
            // Each missing condition has its own message.
            if (item.Name == ReplaceXX.r1033)
            {
                if (!licensed)
                {
                    TG_MESSAGE.Show(REPLNG.strInfo, ReplaceXX.r1124, REPLNG.strButClose);
                }
                else
                {
                    if (mark != string.Empty)
                    {
                        // Rebuilt from the current mark, so the dialog always lists types of the
                        // mark now shown.
                        markTypes = ETR.PrepareMarkTypeByMark(mark);
                        if (markTypes.Count > 0)
                        {
                            using (frmReportComboFilt dialog = new frmReportComboFilt(markTypes))
                            {
                                dialog.Visible = false;
                                if (dialog.ShowDialog() == DialogResult.OK)
                                {
                                    markType = dialog.ITEM;
                                    if (markType != ReplaceXX.r1020 && vozidlo.TYP != markType)
                                    {
                                        vozidlo.TYP = markType;
                                        kontrolaVozidla.TYP = markType;
                                        GUIDMake();
                                        vozidloChanged = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            TG_MESSAGE.Show(REPLNG.strInfo, ReplaceXX.r1125, REPLNG.strButClose);
                        }
                    }
                    else
                    {
                        TG_MESSAGE.Show(REPLNG.strInfo, ReplaceXX.r1126, REPLNG.strButClose);
                    }
                }
            }
            // Only acts while ETR.FindCenter found nothing, resetting licensed and calling
            // rXXX.XSet.
            if (item.Name == ReplaceXX.r1083)
            {
                if (center == string.Empty)
                {
                    licensed = false;
                    rXXX.XSet(new string[] { ReplaceXX.r995, ReplaceXX.r993 }, ref helpFlag);
                }
            }
            // Checks run in a fixed order and the first failure shows its message and returns,
            // which also skips the final UpdateReport. The order is: licence, MISTO_KONTROLY,
            // ridic present, JMENO and PRIJMENI, STAT, firm name, SPZ, VIN, TSK params,
            // OSOBNICISLO, centre code.
            if (item.Name == ReplaceXX.r1127)
            {
                if (!licensed)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1129, REPLNG.strButClose);
                    return;
                }
                if (kontrola.MISTO_KONTROLY == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1130, REPLNG.strButClose);
                    return;
                }
                if (ridic == null)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1131, REPLNG.strButClose);
                    return;
                }
                if (ridic.JMENO == string.Empty || ridic.PRIJMENI == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1132, REPLNG.strButClose);
                    return;
                }
                if (ridic.STAT == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1133, REPLNG.strButClose);
                    return;
                }
                // firma is the record loaded by the last UpdateReport. otherFirma from that pass
                // decides which name field is checked.
                if (otherFirma)
                {
                    if (firma.NAZEV == string.Empty)
                    {
                        TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1134, REPLNG.strButClose);
                        return;
                    }
                }
                else
                {
                    if (kontrola.FRM_NAZEV == string.Empty)
                    {
                        TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1134, REPLNG.strButClose);
                        return;
                    }
                }
                if (kontrolaVozidla.SPZ == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1135, REPLNG.strButClose);
                    return;
                }
                if (vozidlo.VYRCISVIN == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1136, REPLNG.strButClose);
                    return;
                }
                // Reads the Params, not the displayed items. In TSKAuto mode these hold the
                // STK-derived values, which can differ from what is shown.
                if (kontrolaVozidla.Params.GetString(ReplaceXX.r1037) == string.Empty && kontrolaVozidla.Params.GetString(ReplaceXX.r1038) == string.Empty && kontrolaVozidla.Params.GetString(ReplaceXX.r1039) == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1137, REPLNG.strButClose);
                    return;
                }
                if (uzivatel.OSOBNICISLO == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1138, REPLNG.strButClose);
                    return;
                }
                if (bGlobal.CenterCode() == string.Empty)
                {
                    TG_MESSAGE.Show(ReplaceXX.r1128, ReplaceXX.r1139, REPLNG.strButClose);
                    return;
                }
                // Stays null when no archive entry matches.
                byte[] archivData = null;
                using (bbDBCommander cmd = appInfo.Database.CreateCommander())
                {
                    foreach (bbKONTROLA_ARCHIV archiv in bbKONTROLA_ARCHIV.Load(cmd, kontrola.ID_KONTROLA, 0, kontrolaVozidla.ID_KONTROLAVOZIDLA))
                    {
                        // Every entry is scanned, so when several match KONTEXT_ID and
                        // KONTEXT_NAME, the bytes of the last one remain.
                        if (archiv.KONTEXT_ID == ReplaceXX.r1140 && archiv.KONTEXT_NAME == ReplaceXX.r1141)
                        {
                            archivData = archiv.LoadBytes(cmd);
                        }
                    }
                }                
            }
            if (item.Name == ReplaceXX.rMistoNav)
            {
                bool bCenter = bApp.NavigateCenter();
            }
            if (item.Name == ReplaceXX.r1142)
            {
                bApp.ShowKontrola(kontrola, kontrolaVozidla);
            }
            if (item.Name == ReplaceXX.r1143)
            {
                bApp.ShowSettings();
            }
            // Selected by LockID, not by name. The same list object is serialized back on OK, so
            // only changes the dialog makes to that list are stored.
            if (item.LockID == ReplaceXX.rLockMisto)
            {
                List<string> items = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + ReplaceXX.rMisto), ReplaceXX.r1065);                
                using (frmReportTree dialog = new frmReportTree(GetValue(item.Name, ReplaceXX.rValue), items, ReportID))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Joined with r1065, the same separator that every reader of ReportID +
                        // rMisto splits on.
                        kontrolaVozidla.Params.SetString(ReportID + ReplaceXX.rMisto, r9XX.STR_LIST(items, ReplaceXX.r1065));
                    }
                }
            }
            // Flips stored flags through rXXX.XCheck. In TSKAuto mode the next pass rewrites the
            // r1037 and r1038 Params, and r1039 in most branches.
            if (item.Name == ReplaceXX.r1037)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1038)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1039)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1144)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1145)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1080)
            {
                rXXX.XText(kontrolaVozidla, item.Name);
            }
            // r1146 edits and r1147 deletes the same r1009 user param. Both report changes through
            // userChanged.
            if (item.Name == ReplaceXX.r1146)
            {
                rXXX.XTextDB(appInfo, kontrolaUzivatel, ReplaceXX.r1009, ref userChanged);
            }
            if (item.Name == ReplaceXX.r1147)
            {
                r9XX.ItemDeleteDB(appInfo, kontrolaUzivatel, ReplaceXX.r1009, ref userChanged);
            }
            // Offers exactly the two values UpdateReport's r1062 branches recognize.
            if (item.Name == ReplaceXX.r1084)
            {
                rXXX.XCombo(kontrolaVozidla, ReplaceXX.r1062, new List<string>() { ReplaceXX.r1086, ReplaceXX.r1010 });
            }
            if (item.Name == ReplaceXX.r1081)
            {
                rXXX.XCheck(kontrolaVozidla, item.Name);
            }
            if (item.Name == ReplaceXX.r1082)
            {
                // Stores the number that r9XX.SetValueDouble displays when the r1055 block is
                // drawn.
                r9XX.XNumeric(kontrolaVozidla, item.Name);
            }
            // These items all go to rXXX.XHelp with their own key, sharing helpFlag by ref.
            if (item.Name == ReplaceXX.rrHelp)
            {
                rXXX.XHelp(ReplaceXX.r1148, ref helpFlag);
            }
            if (item.Name == ReplaceXX.r1149)
            {
                rXXX.XHelp(ReplaceXX.r1150, ref helpFlag);
            }
            if (item.Name == ReplaceXX.rrLoadFromLua)
            {
                rXXX.XHelp(ReplaceXX.r1151, ref helpFlag);
            }
            if (item.LockID == ReplaceXX.rrLock)
            {
                rXXX.XHelp(ReplaceXX.r1152, ref helpFlag);
            }
            //Final
            UpdateReport();
        }

        /// <summary>
        /// Copies rCheckEnabled+n and rChecked+n from kontrolaVozidla.Params into the report items
        /// for n = 0 to 10, which makes 22 items.
        /// </summary>
        public void UpdateCheck()
        {
            // The bound of 11 matches the loop in UpdateReport that writes these keys. Changing
            // one without the other would show stale or missing checks.
            for (int ItemCheck = 0; ItemCheck < 11; ItemCheck++)
            {
                r9XX.SetValue(this, kontrolaVozidla, ReplaceXX.rCheckEnabled + ItemCheck.ToString());
                r9XX.SetValue(this, kontrolaVozidla, ReplaceXX.rChecked + ItemCheck.ToString());
            }
        }
    }
}
