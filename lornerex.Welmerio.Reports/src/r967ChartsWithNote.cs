/*
 * Builds a report that lists the notes attached to a driver's chart records (Kotoucky) for one
 * control, under a header with control, user and driver data and a selectable UTC or local time
 * display. MakeReport reads four parameters, loads the control's user and the driver, runs
 * one-time text setup for this report and calls UpdateReport, which clears and rebuilds the
 * document. ActiveItemClicked opens dialogs or runs edit helpers for the clicked item and then
 * rebuilds, unless a help click set skipUpdate.
 */
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
namespace lornerex.Welmerio.Reports;

public class r967ChartsWithNote : milaBexReport
{
    #region Vars

    private bbDBAppInfo info;

    private bbKONTROLA control;

    private bbKONTROLARIDICI controldriver;

    private bbDataIVRidic dataDriver;

    private bbKONTROLAUZIVATEL kontrolauser;

    private bool skipUpdate;

    private bool help;

    /// <summary>
    /// True when the stored time mode is UTC; it is passed to the interval and to every note date
    /// so all times use one mode.
    /// </summary>
    bool declan;

    private bbRIDIC driver = new();

    #endregion

    #region Constructor

    public r967ChartsWithNote()
    {
    }

    public r967ChartsWithNote(bbLng lng)
    {
        LoadDocument();
    }

    private void LoadDocument()
    {
        Template = bbReportItemDocument.LoadFromResource(Resource.I967_GRAFY_S_POZNAMKOU);
        Template.Localize(GetType(), null);
    }

    #endregion

    #region Functions

    public override string ReportID => E.id967_GRAFY_S_POZNAMKOU;

    public override string ReportName => REPLNG.r967ChartsWithNote;

    public override string ReportDescription => E.description967_GRAFY_S_POZNAMKOU;

    public override milaBexReportGroupInfo ReportGroup => new grpOther();

    public override string[] WorkGroups => [target.GRP_STRAZMISTR];


    public override Image ReportIcon => Resources.ItemTemplateFB;

    public override milaBexReportParams.ReportParamType[] RequiredParams =>
    [
        milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici,
        milaBexReportParams.ReportParamType.DataRidic
    ];

    /// <summary>
    /// Stores the four parameters and loads the user and driver with one commander; unlike the text
    /// setup, the driver is loaded on every call.
    /// </summary>
    public override void MakeReport(milaBexReportParams reppar)
    {
        info = reppar.Info;
        control = reppar.Kontrola;
        controldriver = reppar.KontrolaRidici;
        dataDriver = reppar.DataDriver;
        using (var commander = info.Database.CreateCommander())
        {
            kontrolauser = r9XX.LoadUser(commander, control);
            driver = bbRIDIC.LoadByID(commander, controldriver.ID_RIDICI);
        }


        // Keyed by ReportID in the driver's Params; an empty value means the full name and phone
        // texts have not yet been set up for this report.
        if (controldriver.Params.GetString(ReportID + rXXX.FirstInit) == string.Empty)
        {
            r9XX.FirstInitText(info, control, kontrolauser, [Uzivatel.CELE_JMENO, E.unusedfone1], ref help);
            controldriver.Params.SetString(ReportID + rXXX.FirstInit, r9XX.strYes);
        }

        LoadDocument();
        UpdateReport();
    }

    public void UpdateReport()
    {
        Pages.ClearDocument();
        // help, raised through ref by the text helpers, makes kontrolauser refresh before its
        // values are written.
        if (help) r9XX.UpdateUser(info, ref kontrolauser, ref help);
        AddBlock(target.FirstPage);
        SetValue(target.jmenoOriZkontroly, target.strlbl, control.CJ);
        r9XX.UserSet(this, kontrolauser);
        r9XX.SetValue(this, kontrolauser, E.unusedfone1);
        SetValue(target.nadNazev, target.strlbl, control.FRM_NAZEV);
        // Only the exact strYes value selects UTC; any other or empty value means local time.
        if (controldriver.Params.GetString(ReportID + E.strSitovyposun) == r9XX.strYes)
        {
            declan = true;
            SetValue(target.posunutyCas, target.strlbl, (string)REPLNG.strUTCtime);
        }
        else
        {
            declan = false;
            SetValue(target.posunutyCas, target.strlbl, (string)REPLNG.strLOCALtime);
        }


        SetValue(target.jmenrid, target.strlbl, controldriver.STR_RIDIC);
        SetValue(target.cisloOprav, target.strlbl, controldriver.CISLOKARTY);
        Fmt.SetReportInterval(this, controldriver.CAS_OD, controldriver.CAS_DO, declan);
        AddBlock(target.FourthPage);
        rXXX.FootService(this, info);
        // Only chart records with a non-empty note produce output. Each one adds a header block
        // with its from and to times, driver and vehicle, then a text block holding the note. With
        // no such records, the document ends after FourthPage and the footer.
        foreach (var dataBlock in dataDriver.DatablocksII.Kotoucky)
            if (dataBlock.Poznamka != string.Empty)
            {
                AddBlock(target.kotouckyPoznamky);
                SetValue(target.CaKotoDataPoznamku1, target.strlbl,
                    rXXX.DateFinal(dataBlock.CAS_OD, declan).ToString(target.callongdateformat));
                SetValue(target.CaKotoDataPoznamku2, target.strlbl,
                    rXXX.DateFinal(dataBlock.CAS_DO, declan).ToString(target.callongdateformat));
                SetValue(target.jmenridkoto, target.strlbl, dataBlock.Ridic);
                SetValue(target.kbKotoSpzVozidla, target.strlbl, dataBlock.Vozidlo);
                AddBlock(target.kotouckyPoznamkyText);
                SetValue(target.kotouckyPoznamkyText, target.strlbl, dataBlock.Poznamka);
            }
    }

    /// <summary>
    /// Supplies only the graph icon; any other name gets null.
    /// </summary>
    public override Image GetImage(string name)
    {
        if (name == target.iconGraph) return Resources.IconGraphDownScaleChoice;

        return null;
    }

    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == target.nadNazev)
        {
            DoReportEvent(target.oknoZakl);
        }

        if (item.Name == target.jmenoOriZkontroly)
        {
            DoReportEvent(target.oknoObsluha);
        }

        if (item.Name == E.unusedfone1) rXXX.XTextDB(info, kontrolauser, E.unusedfone1, ref help);
        if (item.Name == target.unusedselect) rXXX.XTextDB(info, kontrolauser, Uzivatel.CELE_JMENO, ref help);
        if (item.Name == target.removenote) r9XX.ItemDeleteDB(info, kontrolauser, Uzivatel.CELE_JMENO, ref help);

        // Receives ReportID, the prefix of the time-mode key that UpdateReport reads.
        if (item.Name == target.posunutyCas)
            r9XX.XComboUTC(controldriver, ReportID);

        if (item.Name == target.iconhelp)
        {
            rXXX.XSet([E.strblSelectBlankOC], ref skipUpdate);
        }

        // A help click sets skipUpdate to skip one rebuild. The flag is then reset so the next click
        // rebuilds again.
        if (!skipUpdate)
            UpdateReport();
        else
            skipUpdate = false;
        
    }

    #endregion
}
