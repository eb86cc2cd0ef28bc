/*
 * Builds a per-driver report of norm checks over a date interval from driver data supplied by the
 * host, and lets the reader reshape it by clicking items in the rendered document. MakeReport
 * copies the interval, app info and driver data into fields and calls UpdateReport. UpdateReport
 * clears the pages and writes the header, the option switches, then one section per printable
 * driver: message groups, and optionally configuration changes, corrections and note blocks.
 * Options are stored in REPParams under keys made of ReportID plus a suffix. ActiveItemClicked
 * toggles or edits those keys, or changes the grouping and sort fields, then rebuilds the whole
 * document through UpdateReport.
 */
using System.Collections.Generic;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Data;
using 춧;
using System;
using System.Drawing;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports;

/// <summary>
/// Field state persists between rebuilds: MakeReport replaces the interval and data but leaves the
/// grouping and sort choices as they were.
/// </summary>
public class r150checknorms : milaBexReport
{
    public r150checknorms()
    {
        
    }

    /// <summary>
    /// Loads the template at construction; lng is not read here, and MakeReport loads the template
    /// again before building.
    /// </summary>
    public r150checknorms(bbLng lng)
    {
        LoadTemplate();
    }

    /// <summary>
    /// Reads the layout from an embedded resource and localizes it for this type; it runs again on
    /// every MakeReport, so each run starts from a fresh template.
    /// </summary>
    private void LoadTemplate()
    {
        Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧췥());
        Template.Localize(GetType());
    }

    #region Override

    public override string ReportID => a.bm.췑춸();

    public override string ReportName => REPLNG.r150TLchecknorms;

    public override string ReportDescription => string.Empty;

    public override milaBexReportGroupInfo ReportGroup => new grpDrivers();

    public override string[] WorkGroups => [a.bm.춘췣()];

    public override Image ReportIcon => global::춧.춌.췥();

    /// <summary>
    /// The host must supply app info, the interval and the driver data; MakeReport copies these
    /// into appInfo, dateFrom, dateTo and data.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams => 
        [
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Interval,
            milaBexReportParams.ReportParamType.DATA
        ];

    /// <summary>
    /// The fields are set before LoadTemplate and UpdateReport because UpdateReport takes no
    /// parameters and reads them.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        appInfo = reportparams.Info;
        dateFrom = reportparams.CAS_OD;
        dateTo = reportparams.CAS_DO;
        data = reportparams.DATA;
        LoadTemplate();
        UpdateReport();
    }
    public void UpdateReport()
    {
        // Pages are cleared first, so a rebuild after a click replaces the document instead of
        // appending to it.
        wait.StornoEnable();
        Pages.ClearDocument();
        // Each option is a stored parameter keyed by ReportID plus a suffix. The appInfo option
        // goes through the rXXX.GetBool overload that takes appInfo; the others parse the string
        // returned by REPParams.
        var normsOption = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췝춓()));
        var appInfoOption = rXXX.GetBool(appInfo, ReportID + a.bm.췝췼());
        var highlightOption = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췝췈()));
        var writeOption = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췖춠()));
        var resultOption = rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췓()));
        AddBlock(a.bm.춺춹());
        rXXX.HeadService(this, appInfo);
        Fmt.SetReportInterval(this, dateFrom, dateTo);
        SetValue(a.bm.췝췙(), a.bm.췊(), true);
        SetValue(a.bm.췝췙(), a.bm.췥(), REPLNG.GroupsRes + a.bm.춺춪() + rXXX.GetGroupDescription(this, appInfo));
        AddBlock(a.bm.췝춪());
        // These are the same keys that ActiveItemClicked toggles, so the options block shows the
        // current state of each switch.
        ReportHelper.SetParamValues(this, appInfo, [ReportID + a.bm.췝춓(), ReportID + a.bm.췝췈(), ReportID + a.bm.췓(), ReportID + a.bm.췗춦(), ReportID + a.bm.췖췀(), ReportID + a.bm.췝췼(), ReportID + a.bm.췎춆(), ReportID + a.bm.췝췃(), ReportID + a.bm.췝취(), ReportID + a.bm.췝춉(), ReportID + a.bm.췝췬(), ReportID + a.bm.췝춬(), ReportID + a.bm.춺춆()]);
        ReportHelper.SetParamValues(this, appInfo, ReportID + a.bm.췘충());
        // With highlighting on, the switch item is checked and drawn red and its neighbour gray.
        // With it off, its text is cleared, it is unchecked and paler colours are used, so the
        // switch stays visible either way.
        if (highlightOption)
        {
            SetValue(a.bm.춘췩(), a.bm.췊(), true);
            SetValue(a.bm.춘췩(), a.bm.춺췹(), Color.Red);
            SetValue(a.bm.췝췤(), a.bm.춺췹(), Color.Gray);
            rXXX.SetValue(this, appInfo, a.bm.춘췩());
        }
        else
        {
            SetValue(a.bm.춘췩(), a.bm.췥(), string.Empty);
            SetValue(a.bm.춘췩(), a.bm.췊(), false);
            SetValue(a.bm.춘췩(), a.bm.춺췹(), Color.Pink);
            SetValue(a.bm.췝췤(), a.bm.춺췹(), Color.LightGray);
        }
        AddBlock(a.bm.췝췛());
        // The grouping switch gets a coloured background only while grouping is on.
        if (grouped)
        {
            SetValue(a.bm.췘춧(), a.bm.췰췅(), Color.YellowGreen);
            SetValue(a.bm.췘춧(), a.bm.춺췹(), Color.Black);
        }
        else
        {
            SetValue(a.bm.췘춧(), a.bm.춺췹(), Color.White);
        }
        rXXX.FootService(this, appInfo);
        // Null data and data with zero drivers both end the report after the header and footer
        // with the same single block, so no driver sections appear.
        if (data == null)
        {
            AddBlock(a.bm.췎췲());
            return;
        }
        if (data.Ridici.Count == 0)
        {
            AddBlock(a.bm.췎췲());
            return;
        }
        rXXX.GetUserDescription(rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췗춦())), rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췖췀())));
        foreach (var driver in data.Ridici)
        {
            // Drivers not marked Printable are skipped, and nothing is written for them.
            if (driver.Printable)
            {
                var results = new AetrResults();
                // PrepareNorms fills results by ref. GetMsgs then turns them into a list of
                // message groups, using the interval and the three options.
                rXXX.PrepareNorms(this, driver, appInfo, ref results);
                List<AetrMessages> messages = new List<AetrMessages>();
                messages = rXXX.GetMsgs(messages, results, dateFrom, dateTo, normsOption, appInfoOption, highlightOption);
                AetrMessages userMessages = new AetrMessages();
                userMessages = rXXX.GetMsgsUser(driver.Aetr.UserMessages, dateFrom, dateTo, rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췗춦())), rXXX.GetBool(REPParams.GetParam(ReportID + a.bm.췖췀())));
                // User messages are appended as one extra group only when the call returns any, so
                // an empty group is never added.
                if (userMessages.Count > 0)
                {
                    messages.Add(userMessages);
                }
                // A driver section is written when there are messages, or when the parameter under
                // the 췘충 suffix is empty. While that parameter holds a value, drivers without
                // messages are left out.
                if (messages.Count > 0 || REPParams.GetParam(ReportID + a.bm.췘충()) == string.Empty)
                {
                    AddBlock(a.bm.춺춟());
                    SetValue(a.bm.축(), a.bm.췥(), driver.Ridic.STR_RIDIC);
                    SetValue(a.bm.췖췑(), a.bm.췥(), driver.Ridic.CISLOKARTY);
                    if (REPParams.GetParam(ReportID + a.bm.췎춆()) != string.Empty)
                    {
                        AddBlock(a.bm.췝추());
                        // Writes each configuration change returned for the interval, with its
                        // local time, norm and group description and time zone, between an opening
                        // block and a closing block.
                        foreach (var change in rXXX.GetConfigList(driver.Aetr, dateFrom, dateTo))
                        {
                            AddBlock(a.bm.췝츁());
                            SetValue(a.bm.췖췻(), a.bm.췥(), change.Cas.ToLocalTime().ToString(a.bm.췳()));
                            SetValue(a.bm.췝췪(), a.bm.췥(), change.Norma.Description + a.bm.췧춵() + change.Norma.Group.Description + a.bm.췧츃());
                            SetValue(a.bm.췝춭(), a.bm.췥(), change.TimeZoneID);
                        }
                        AddBlock(a.bm.췝춙());
                    }
                    if (grouped)
                    {
                        // Grouped mode writes each group under its own heading, taken from the
                        // Zakon of its first result message. A group whose result list comes back
                        // empty gets no heading.
                        foreach (var group in messages)
                        {
                            var resultMessages = rXXX.AddResultMess(group, dateFrom, dateTo, normsOption, appInfoOption, highlightOption, resultOption);
                            if (resultMessages.Count> 0)
                            {
                                AddBlock(a.bm.춺췅());
                                SetValue(a.bm.춺췺(), a.bm.췥(), resultMessages[0].Zakon);
                                var sorted = rXXX.Sort(resultMessages, sortColumn, sortDescending);
                                r906.WriteMessNew(this, sorted, REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, normsOption, highlightOption, writeOption);
                            }
                        }
                    }
                    
                    else
                    {
                        // Ungrouped mode flattens every group into one collection, so
                        // AddResultMess, sorting and writing each run once per driver. For
                        // example, groups of 3 and 2 messages become one input of 5 that is sorted
                        // together.
                        var allMessages = new AetrMessages();
                        foreach (var group in messages)
                        {
                            foreach (var message in group)
                            {
                                allMessages.Add(message);
                            }
                        }
                        var sortedAll = rXXX.Sort(rXXX.AddResultMess(allMessages, dateFrom, dateTo, normsOption, appInfoOption, highlightOption, resultOption), sortColumn, sortDescending);
                        r906.WriteMessNew(this, sortedAll, REPParams.GetParam(ReportID + a.bm.췝취()), dateFrom, dateTo, normsOption, highlightOption, writeOption);
                    }
                    if (REPParams.GetParam(ReportID + a.bm.췝췃()) == a.bm.춐())
                    {
                        foreach (var fix in driver.Aetr.Fix)
                        {
                            // Only corrections that start inside the driver's interval are listed:
                            // on or after CAS_OD and strictly before CAS_DO, both converted to
                            // local time. A correction starting exactly at CAS_DO is left out.
                            if (fix.CAS_OD >= driver.CAS_OD.ToLocalTime() && fix.CAS_OD < driver.CAS_DO.ToLocalTime())
                            {
                                AddBlock(a.bm.췗춐());
                                SetValue(a.bm.췗춵(), a.bm.췖춉(), fix.TYP_PRED);
                                // The previous and the new activity type are each shown as a value
                                // and as a colour from Design.Colors.ActivityToColor.
                                SetValue(a.bm.췎춾(), a.bm.춺췫(), Design.Colors.ActivityToColor(fix.TYP_PRED));
                                SetValue(a.bm.췗츃(), a.bm.췖춉(), fix.TYP);
                                SetValue(a.bm.췗췷(), a.bm.춺췫(), Design.Colors.ActivityToColor(fix.TYP));
                                SetValue(a.bm.춺춢(), a.bm.췥(), fix.CAS_OD.ToShortDateString() + a.bm.췧춾() + fix.CAS_OD.ToShortTimeString());
                                SetValue(a.bm.춺춍(), a.bm.췥(), fix.CAS_DO.ToShortDateString() + a.bm.췧춾() + fix.CAS_DO.ToShortTimeString());
                                SetValue(a.bm.췆췊(), a.bm.췥(), fix.OPRAVIL);
                                SetValue(a.bm.췖췻(), a.bm.췥(), fix.CAS_OPRAVY.ToShortDateString() + a.bm.췧춾() + fix.CAS_OPRAVY.ToShortTimeString());
                            }
                        }
                    }

                    if (REPParams.GetParam(ReportID + a.bm.췝춬()) == a.bm.춐())
                    {
                        AddBlock(a.bm.췘췜());
                        // The instruction caption and text use the stored parameter when it is
                        // non-empty and otherwise fall back to localized defaults. Their keys
                        // carry no ReportID prefix.
                        if (REPParams.GetParam(a.bm.췘췾()) == string.Empty)
                        {
                            SetValue(a.bm.췘췾(), a.bm.췥(), REPLNG.init014captioninstruction);
                        }
                        else
                        {
                            SetValue(a.bm.췘췾(), a.bm.췥(), REPParams.GetParam(a.bm.췘췾()));
                        }
                        if (REPParams.GetParam(a.bm.췘췍()) == string.Empty)
                        { 
                            SetValue(a.bm.췘췍(), a.bm.췥(), REPLNG.init014textinstruction);
                        }
                        else
                        {
                            SetValue(a.bm.췘췍(), a.bm.췥(), REPParams.GetParam(a.bm.췘췍()));
                        }
                    }
                    // Both note blocks print text stored under keys without the ReportID prefix;
                    // ActiveItemClicked lets the user edit that text.
                    if (REPParams.GetParam(ReportID + a.bm.췝춉()) == a.bm.춐())
                    {
                        AddBlock(a.bm.췝춉());
                        SetValue(a.bm.췘췳(), a.bm.췥(), REPParams.GetParam(a.bm.췘췳()));
                    }
                    if (REPParams.GetParam(ReportID + a.bm.췝췬()) == a.bm.춐())
                    {
                        AddBlock(a.bm.췝췬());
                        SetValue(a.bm.췘춫(), a.bm.췥(), REPParams.GetParam(a.bm.췘춫()));
                    }
                    if (REPParams.GetParam(ReportID + a.bm.춺춆()) == a.bm.춐())
                    {
                        AddBlock(a.bm.춺춆());
                    }
                }
            }
        }    
    }
    

    /// <summary>
    /// Returns embedded images for five item names and null for any other name.
    /// </summary>
    public override Image? GetImage(string name)
    {
        if (name == a.bm.췧춟())
        {
            return global::춧.춌.춻();
        }
        if (name == a.bm.췧췯())
        {
            return global::춧.춌.췇();          
        }
        if (name == a.bm.췧출())
        {
            return global::춧.춌.춴();      
        }
        if (name == a.bm.췓췮())
        {
            return global::춧.춌.춳();      
        }
        if (name == a.bm.춺춭())
        {
            return global::춧.춌.췽();      
        }    
        return null;
    }

    /// <summary>
    /// Names are compared one after another without else. After handling, the document is rebuilt
    /// unless showing help set helpShown.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == a.bm.춺춏())
        {
            ReportHelper.EditTextParam(appInfo, item.Name);
        }
        if (item.Name == a.bm.췘췳())
        {
            ReportHelper.EditTextParam(appInfo, item.Name);
        }
        if (item.Name == a.bm.췘춫())
        {
            ReportHelper.EditTextParam(appInfo, item.Name);
        }
        if (item.Name == a.bm.췘췾())
        {
            ReportHelper.EditTextParam(appInfo, item.Name);
        }
        if (item.Name == a.bm.췘췍())
        {
            ReportHelper.EditTextParam(appInfo, item.Name);
        }
        // Switch items are named ReportID plus a suffix, matching the keys UpdateReport reads, so
        // toggling one changes the next rebuild.
        if (item.Name == ReportID + a.bm.췎춆())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝춓())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝췈())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췖춠())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췓())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췗춦())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췖췀())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝췼())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝췃())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝취())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝춉())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝췬())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.춺춆())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝춬())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == ReportID + a.bm.췘충())
        {
            ReportHelper.ToggleParam(appInfo, item.Name);
        }
        if (item.Name == a.bm.췝췙())
        {
            rXXX.XGroupResult(ReportID, appInfo);      
        }
        if (item.Name == a.bm.췘춧())
        {
            // Grouping lives only in this field, not in REPParams, so a new instance starts
            // grouped again.
            grouped = !grouped;
        }
        // Each sort header sets its column and flips the direction. Because the flip also happens
        // when switching columns, clicking a new column after a descending sort gives an ascending
        // one.
        if (item.Name == a.bm.췘췖())
        {
            sortColumn = a.bm.췟춸();
            sortDescending = !sortDescending;
        }
        if (item.Name == a.bm.췘췰())
        {
            sortColumn = a.bm.췘췎();
            sortDescending = !sortDescending;
        }
        if (item.Name == a.bm.췘춻())
        {
            sortColumn = a.bm.췥();
            sortDescending = !sortDescending;
        }
        // These items store text under the item name plus its LockID, so each locked item keeps
        // its own value.
        if (item.Name == a.bm.춘췴())
        {
            ReportHelper.EditTextParam(appInfo, item.Name + item.LockID);
        }
        if (item.Name == a.bm.춘췫())
        {
            ReportHelper.EditTextParam(appInfo, item.Name + item.LockID);
        }
        if (item.Name == a.bm.췥춏())
        {
            // XHelp can set helpShown by ref. When it does, this click skips the rebuild and
            // clears the flag, so the next click rebuilds again.
            rXXX.XHelp(a.bm.췥춠(), ref helpShown);
        }
        if (!helpShown)
        {
            UpdateReport();
        }
        else
        {
            helpShown = false;
        }
    }
    #endregion                       
    #region Fields
    /// <summary>
    /// Set only by MakeReport; UpdateReport and the click handler both read it.
    /// </summary>
    private bbDBAppInfo appInfo = default(bbDBAppInfo);
    private TG_WAIT wait = new TG_WAIT();
    private DateTime dateFrom = DateTime.Today;
    private bool helpShown = default(bool);
    private bool sortDescending = default(bool);
    private DateTime dateTo = DateTime.Today;
    /// <summary>
    /// Starts as an empty object, but MakeReport replaces it with whatever the parameters hold,
    /// which may be null. UpdateReport checks for that case.
    /// </summary>
    private bbDataIV data = new bbDataIV();
    private string sortColumn = string.Empty;
    private bool grouped = true;
    #endregion
}
