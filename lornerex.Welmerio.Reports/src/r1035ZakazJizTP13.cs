/*
 * Builds an editable report page from an inspection record (_kontrola), its per-person record
 * (_kontrolaRidici), the user record (_uzivatel) and the linked vehicle. MakeReport loads the
 * user, vehicle and trailer once. On the first run for a given record it seeds default user texts.
 * It then reloads the template and calls UpdateReport, which clears the page and rebuilds it in a
 * fixed order. ActiveItemClicked sends each clicked item to an editor or event chosen by the
 * item's name, and then rebuilds the page. A stored option in _kontrolaRidici.Params is read on
 * every rebuild and selects one of two sets of texts and blocks.
 */
#pragma warning disable S101
#pragma warning disable S109
#pragma warning disable S1067
using System;
using System.Drawing;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public class r1035ZakazJizTP13 : milaBexReport
{
    private bbKONTROLA _kontrola;
    private bbDBAppInfo _info;
    private string _mode = string.Empty;

    private bbKONTROLARIDICI _kontrolaRidici;
    private bbKONTROLAVOZIDLA _vozidlo;
    private bbKONTROLAVOZIDLA _prives;
    private bbKONTROLAUZIVATEL _uzivatel;
    /// <summary>
    /// Set when a vehicle item is clicked. It makes the next UpdateReport call r9XX.UpdateCar,
    /// which receives this flag by ref.
    /// </summary>
    private bool _vozidloChanged;
    /// <summary>
    /// Set by ref through the rXXX/r9XX editors when a user text changes. UpdateReport then
    /// refreshes _uzivatel through r9XX.UpdateUser before rendering.
    /// </summary>
    private bool _uzivatelChanged;
    /// <summary>
    /// Set by ref in rXXX.XHelp. When it is true after a click, the rebuild is skipped once and the
    /// flag is cleared.
    /// </summary>
    private bool _helpShown;
    /// <summary>
    /// Recomputed at the start of every UpdateReport from the stored option. True selects the first
    /// set of texts and blocks, false selects the second.
    /// </summary>
    private bool _optionSelected;
    /// <summary>
    /// Filled by ref in r9XX.LoadCar. UpdateReport compares it with _kontrolaRidici.ID_KVOZIDLO to
    /// notice that the record now points to another vehicle.
    /// </summary>
    private long _vozidloId;
    private long _privesId;

    /// <summary>
    /// Leaves Template unset; MakeReport loads the template itself before building.
    /// </summary>
    public r1035ZakazJizTP13()
    {
    }

    public r1035ZakazJizTP13(bbLng lng)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Reassigns Template from the embedded resource and localizes it by this report's type.
    /// MakeReport calls it again, so every build starts from a newly loaded template.
    /// </summary>
    private void InitializeComponent()
    {
        Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췣());
        Template.Localize(GetType());
    }

    public override string ReportID => a.bm.췕췮();

    public override string ReportName => REPLNG.r1035ZakazJizTP13;

    public override string ReportDescription => a.bm.춠췂();

    public override milaBexReportGroupInfo ReportGroup => new grpExpired();

    public override string[] WorkGroups => [a.bm.췉춰()];

    public override Image ReportIcon => global::춧.춌.춆();

    /// <summary>
    /// Only a single language code enables this report.
    /// </summary>
    protected override bool LanguageEnabledCode(string language)
    {
        return language == a.bm.췳춟();
    }

    /// <summary>
    /// These three parameter kinds are exactly what MakeReport reads. Info, Kontrola and
    /// KontrolaRidici are dereferenced without null checks.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams =>
    [
        milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici
    ];

    public override void MakeReport(milaBexReportParams reportparams)
    {
        _info = reportparams.Info;
        _kontrola = reportparams.Kontrola;
        _kontrolaRidici = reportparams.KontrolaRidici;
        // A single commander serves all three loads and is disposed before any page content is
        // built.
        using (var bbDBCommander = _info.Database.CreateCommander())
        {
            _uzivatel = r9XX.LoadUser(bbDBCommander, _kontrola);
            _vozidlo = r9XX.LoadCar(bbDBCommander, _kontrolaRidici, ref _vozidloId);
            _prives = r9XX.LoadTrailer(bbDBCommander, _kontrolaRidici, ref _privesId);
        }

        // The marker key is ReportID plus a suffix and is stored on _kontrolaRidici. An empty
        // value therefore means this record has never been initialised for this report. Seeding
        // happens once, then the marker is set so later MakeReport calls skip it.
        if (_kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
        {
            r9XX.FirstInitText(_info, _kontrola, _uzivatel, [a.bm.췕췥(), a.bm.췕춺(), a.bm.췗춦()],
                ref _uzivatelChanged);
            _kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
        }

        // The template is reloaded only after the data is loaded, immediately before the first
        // build.
        InitializeComponent();
        UpdateReport();
    }

    /// <summary>
    /// Clears the document and rebuilds every block on each call, so it is safe to call after any
    /// edit. Values are set right after the block they belong to is added.
    /// </summary>
    public void UpdateReport()
    {
        Pages.ClearDocument();
        // Example: if the stored option equals the compared value, _optionSelected becomes true.
        // Any other value, including an empty one, gives false.
        if (_kontrolaRidici.Params.GetString(a.bm.춫췑()) == a.bm.춫츀())
            _optionSelected = true;
        else
            _optionSelected = false;

        if (_uzivatelChanged) r9XX.UpdateUser(_info, ref _uzivatel, ref _uzivatelChanged);

        // The first check catches a record whose vehicle id differs from the loaded one (loaded
        // 12, record now 15). The second catches a click that flagged the vehicle as edited while
        // a vehicle exists.
        if (_vozidloId != _kontrolaRidici.ID_KVOZIDLO)
            r9XX.UpdateCar(_info, _kontrolaRidici, ref _vozidlo, ref _vozidloId, ref _vozidloChanged);
        if (_vozidloChanged && _vozidlo != null) r9XX.UpdateCar(_info, _kontrolaRidici, ref _vozidlo, ref _vozidloId, ref _vozidloChanged);

        AddBlock(a.bm.췎춞());
        SetValue(a.bm.췰축(), a.bm.췥(), _uzivatel.Params.GetString(a.bm.췰축()));
        SetValue(a.bm.춺췕(), a.bm.췥(), _kontrola.CJ);
        FillDriverAndVehicle();
        if (_optionSelected)
        {
            SetValue(a.bm.췕췦(), a.bm.췥(), a.bm.춺춻());
            SetValue(a.bm.췕췖(), a.bm.췥(), a.bm.췕췰());
            SetValue(a.bm.췕췎(), a.bm.췥(), a.bm.췕춻());
        }
        else
        {
            SetValue(a.bm.췕췦(), a.bm.췥(), a.bm.춺췎());
            SetValue(a.bm.췕췖(), a.bm.췥(), a.bm.췕췊());
            SetValue(a.bm.췕췎(), a.bm.췥(), a.bm.췕춳());
        }

        // A stored number of 0 counts as no value. A non-zero value is written formatted and its
        // companion item is switched on and filled. Otherwise the number text is blanked and the
        // companion is switched off and emptied.
        if (_kontrolaRidici.Params.GetDouble(a.bm.췕춝()) != 0)
        {
            rXXX.SetValueDouble(this, _kontrolaRidici, a.bm.췕춝(),
                a.bm.췕춢());
            SetValue(a.bm.췕춍(), a.bm.췊(), true);
            rXXX.SetValue(this, _kontrolaRidici, a.bm.췕춍());
        }
        else
        {
            SetValue(a.bm.췕춝(), a.bm.췥(), string.Empty);
            SetValue(a.bm.췕춍(), a.bm.췊(), false);
            SetValue(a.bm.췕춍(), a.bm.췥(), string.Empty);
        }

        if (_optionSelected)
        {
            AddBlock(a.bm.췕췆());
            rXXX.SetValueNoEmpty(this, _kontrolaRidici, a.bm.췕췗());
        }
        else
        {
            AddBlock(a.bm.췕췱());
            r9XX.LokalitaSet(this, a.bm.췕췏(), _kontrolaRidici, _kontrola);
            rXXX.SetValue(this, _kontrolaRidici, a.bm.췕축());
        }

        // DateTime.MinValue means no date is stored. Otherwise the same stored value is split into
        // two items using the current culture's short date and short time formats, and the flag
        // item is set true.
        if (_kontrolaRidici.Params.GetDateTime(a.bm.췕췔()) != DateTime.MinValue)
        {
            SetValue(a.bm.췕췔(), a.bm.췥(),
                _kontrolaRidici.Params.GetDateTime(a.bm.췕췔()).ToShortDateString());
            SetValue(a.bm.췕춽(), a.bm.췥(),
                _kontrolaRidici.Params.GetDateTime(a.bm.췕췔()).ToShortTimeString());
            SetValue(a.bm.췕췭(), a.bm.췊(), true);
        }
        else
        {
            r9XX.SetValueEmpty(this, [a.bm.췕췔(), a.bm.췕춽()]);
            SetValue(a.bm.췕췭(), a.bm.췊(), false);
        }

        rXXX.SetValue(this, _kontrolaRidici, a.bm.췕춶());
        AddBlock(a.bm.췕춣());
        r9XX.UserSet(this, _uzivatel);
        r9XX.SetValue(this, _uzivatel, [a.bm.췕췥()]);
        if (_optionSelected)
        {
            SetValue(a.bm.췕췣(), a.bm.췥(), a.bm.췕췩());
            AddBlock(a.bm.춠춣());
        }
        else
        {
            SetValue(a.bm.췕췣(), a.bm.췥(), a.bm.췕췴());
            AddBlock(a.bm.췖췬());
        }

        // Same pattern as the first date, applied to a second stored date and its own pair of
        // items.
        if (_kontrolaRidici.Params.GetDateTime(a.bm.췕춤()) != DateTime.MinValue)
        {
            SetValue(a.bm.췕춤(), a.bm.췥(),
                _kontrolaRidici.Params.GetDateTime(a.bm.췕춤()).ToShortDateString());
            SetValue(a.bm.췕춆(), a.bm.췥(),
                _kontrolaRidici.Params.GetDateTime(a.bm.췕춤()).ToShortTimeString());
            SetValue(a.bm.췕춡(), a.bm.췊(), true);
        }
        else
        {
            r9XX.SetValueEmpty(this, [a.bm.췕춤(), a.bm.췕춆()]);
            SetValue(a.bm.췕춡(), a.bm.췊(), false);
        }

        AddBlock(a.bm.췖췀());
        SetValue(a.bm.축(), a.bm.췥(), _kontrolaRidici.STR_RIDIC);
    }

    /// <summary>
    /// Writes the name, birth date and address from _kontrolaRidici. If a vehicle is loaded, its
    /// plate and make/type are written and the method returns early. Otherwise the plate is blanked
    /// and the make/type item is deactivated.
    /// </summary>
    private void FillDriverAndVehicle()
    {
        SetValue(a.bm.췻츅(), a.bm.췥(), _kontrolaRidici.JMENO);
        SetValue(a.bm.췻춌(), a.bm.췥(), _kontrolaRidici.PRIJMENI);
        r9XX.SetValueTable(this, a.bm.췆춮(), _kontrolaRidici.DATNAROZ);
        r9XX.SetValueTable(this, a.bm.췆춪(), [_kontrolaRidici.ULICE, _kontrolaRidici.MESTO, _kontrolaRidici.PSC, _kontrolaRidici.STR_STAT]);
        if (_vozidlo != null)
        {
            SetValue(a.bm.췗(), a.bm.췥(), _vozidlo.SPZ);
            r9XX.SetValueTable(this, a.bm.췱췳(), [_vozidlo.ZNACKA, _vozidlo.TYP]);
            return;
        }

        SetValue(a.bm.췗(), a.bm.췥(), string.Empty);
        r9XX.SetValueDeActive(this, [a.bm.췱췳()]);
    }

    /// <summary>
    /// Uses independent ifs rather than else-if, so every condition matching the clicked item runs.
    /// Each handler edits stored parameters or the user record, and the page is rebuilt at the end.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object? userParams)
    {
        if (item.Name == a.bm.췰춸()) _mode = string.Empty;
        if (item.Name == a.bm.춠춱()) _mode = a.bm.췳췞();
        if (item.Name == a.bm.축() || item.Name == a.bm.췻츅() || item.Name == a.bm.췻춌() ||
            item.Name == a.bm.췆춮() || item.Name == a.bm.췆춪())
            DoReportEvent(a.bm.춯췐());
        // Raises the vehicle event and flags the change, so the next UpdateReport reloads
        // _vozidlo.
        if (item.Name == a.bm.췗() || item.Name == a.bm.췱췳())
        {
            DoReportEvent(a.bm.춤췸());
            _vozidloChanged = true;
        }

        if (item.Name == a.bm.췏() || item.Name == a.bm.췰춯()) DoReportEvent(a.bm.춯충());
        if (item.Name == a.bm.췆췙()) DoReportEvent(a.bm.춯춋());
        if (item.Name == a.bm.춺췕()) DoReportEvent(a.bm.춯췀());
        if (item.Name == a.bm.췰축())
            rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        // All three items edit the same stored option that UpdateReport reads at the start, so
        // choosing here switches which text set is shown.
        if (item.Name == a.bm.췕췖() || item.Name == a.bm.췕췎() || item.Name == a.bm.췕췽())
            r9XX.XCombo(_kontrolaRidici, a.bm.춫췑());
        if (item.Name == a.bm.췕춝()) rXXX.XTextToDouble(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕춍()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕췡()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕췏()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.춽췙()) r9XX.LokalitaClear(_kontrolaRidici, a.bm.췕췏());
        if (item.Name == a.bm.췕췗()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕축()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕춶()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕춺())
            rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        if (item.Name == a.bm.췕췥())
            rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        // One item stamps the current local time and another resets the date to MinValue, which
        // UpdateReport shows as empty fields with the flag off.
        if (item.Name == a.bm.췕췄()) _kontrolaRidici.Params.SetDateTime(a.bm.췕췔(), DateTime.Now);
        if (item.Name == a.bm.췕췭())
            _kontrolaRidici.Params.SetDateTime(a.bm.췕췔(), DateTime.MinValue);
        if (item.Name == a.bm.췕췔() || item.Name == a.bm.췕춽())
            r9XX.XDate(_kontrolaRidici, a.bm.췕췔(),
                a.bm.췧췅());
        if (item.Name == a.bm.췕춷()) _kontrolaRidici.Params.SetDateTime(a.bm.췕췹(), DateTime.Now);
        if (item.Name == a.bm.췕춖())
            _kontrolaRidici.Params.SetDateTime(a.bm.췕췹(), DateTime.MinValue);
        if (item.Name == a.bm.췕췹())
            r9XX.XDate(_kontrolaRidici, a.bm.췕췹(),
                a.bm.춧());
        if (item.Name == a.bm.췕췟()) _kontrolaRidici.Params.SetDateTime(a.bm.췕춤(), DateTime.Now);
        if (item.Name == a.bm.췕춡())
            _kontrolaRidici.Params.SetDateTime(a.bm.췕춤(), DateTime.MinValue);
        if (item.Name == a.bm.췕춤() || item.Name == a.bm.췕춆())
            r9XX.XDate(_kontrolaRidici, a.bm.췕춤(),
                a.bm.췧췅());
        // Both items act on the same user key: one edits the text and the other deletes it.
        if (item.Name == a.bm.췰췕())
            rXXX.XTextDB(_info, _uzivatel, a.bm.췗춦(), ref _uzivatelChanged);
        if (item.Name == a.bm.췱춻())
            r9XX.ItemDeleteDB(_info, _uzivatel, a.bm.췗춦(), ref _uzivatelChanged);
        if (item.Name == a.bm.춯춲()) rXXX.XHelp(a.bm.췥췐(), ref _helpShown);
        if (item.Name == a.bm.췰춬()) rXXX.XHelp(a.bm.췥췉(), ref _helpShown);
        if (item.LockID == a.bm.췥춘()) rXXX.XHelp(item.LockID, ref _helpShown);
        // If help was shown, the rebuild is skipped for this click only and the flag is reset, so
        // the next click rebuilds again.
        if (!_helpShown)
            UpdateReport();
        else
            _helpShown = false;
    }
}
