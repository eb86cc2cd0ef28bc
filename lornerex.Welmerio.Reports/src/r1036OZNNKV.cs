/*
 * Builds an editable report page from an inspection record (_kontrola), its per-person record
 * (_kontrolaRidici), a _ridic record, the user record and the linked vehicle and trailer.
 * MakeReport loads these in one commander. On the first run it sets a marker and a default date
 * taken from the inspection time, then reloads the template and calls UpdateReport. UpdateReport
 * first reloads whatever the change flags or changed ids mark as stale, then clears the page and
 * rebuilds it: header, details, inspection time and place, company, person, vehicle and trailer.
 * ActiveItemClicked routes each clicked item by name to an editor, file handler or event, then
 * rebuilds unless help was shown.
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

public class r1036OZNNKV : milaBexReport
{
    private bbDBAppInfo _info;
    private bbKONTROLA _kontrola;
    private bbKONTROLARIDICI _kontrolaRidici;
    /// <summary>
    /// Loaded in MakeReport only while null, and reloaded in UpdateReport whenever _ridicChanged is
    /// set.
    /// </summary>
    private bbRIDIC _ridic;
    private bool _ridicChanged;

    private bbKONTROLAVOZIDLA _vozidlo;
    private bbKONTROLAVOZIDLA _prives;
    private bbKONTROLAUZIVATEL _uzivatel;
    /// <summary>
    /// Each image field belongs to one file item and is passed by ref only to the r9XX.XFileDB call
    /// for that item.
    /// </summary>
    private Image _image1;
    private Image _image2;
    private Image _image3;
    private Image _image4;
    private Image _image5;
    private bool _fileChanged;
    private bool _helpShown;
    private bool _vozidloChanged;
    /// <summary>
    /// Set when a trailer item is clicked or by ref from r9XX.XComboDB. UpdateReport then calls
    /// r9XX.UpdateTrailer.
    /// </summary>
    private bool _privesChanged;
    private bool _uzivatelChanged;
    /// <summary>
    /// Filled by ref in r9XX.LoadCar and r9XX.LoadTrailer. UpdateReport compares them with
    /// ID_KVOZIDLO and ID_KPRIVES on _kontrolaRidici to notice a switched vehicle or trailer.
    /// </summary>
    private long _vozidloId;
    private long _privesId;

    public r1036OZNNKV()
    {
    }

    public r1036OZNNKV(bbLng lng)
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췩());
        Template.Localize(GetType());
    }

    public override string ReportID => a.bm.췕췫();

    public override string ReportName => REPLNG.r1036OZNNKV;

    public override string ReportDescription => a.bm.췧춚();

    public override milaBexReportGroupInfo ReportGroup => new grpPCR();

    public override string[] WorkGroups => [a.bm.췉춰()];

    public override Image ReportIcon => global::춧.춌.춆();

    protected override bool LanguageEnabledCode(string language)
    {
        return language == a.bm.췳춟();
    }

    public override milaBexReportParams.ReportParamType[] RequiredParams =>
    [
        milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici
    ];

    /// <summary>
    /// Loads the data, runs first-time setup for this record, then reloads the template and
    /// renders.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        _kontrola = reportparams.Kontrola;
        _info = reportparams.Info;
        _kontrolaRidici = reportparams.KontrolaRidici;
        using (var bbDBCommander = _info.Database.CreateCommander())
        {
            _uzivatel = r9XX.LoadUser(bbDBCommander, _kontrola);
            // Because of the null check, a reused report instance keeps its first loaded _ridic.
            // Later changes are picked up through _ridicChanged in UpdateReport instead.
            if (_ridic == null) _ridic = bbRIDIC.LoadByID(bbDBCommander, _kontrolaRidici.ID_RIDICI);

            _vozidlo = r9XX.LoadCar(bbDBCommander, _kontrolaRidici, ref _vozidloId);
            _prives = r9XX.LoadTrailer(bbDBCommander, _kontrolaRidici, ref _privesId);
        }

        // The marker is keyed by ReportID, so setup runs once per record. The default date is
        // written only if none is stored, which keeps an existing date. The date is _kontrola.CAS
        // converted to local time.
        if (_kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
        {
            _kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            if (_kontrolaRidici.Params.GetDateTime(ReportID + a.bm.춠췝()) == DateTime.MinValue)
                _kontrolaRidici.Params.SetDateTime(ReportID + a.bm.춠췝(), _kontrola.CAS.ToLocalTime());
        }

        InitializeComponent();
        UpdateReport();
    }

    /// <summary>
    /// Refreshes stale data first, then clears the document and rebuilds all blocks, so the new
    /// page always reflects the latest loads.
    /// </summary>
    public void UpdateReport()
    {
        // This reload opens its own commander, used only for this single load.
        if (_ridicChanged)
            using (var bbDBCommander = _info.Database.CreateCommander())
            {
                _ridic = bbRIDIC.LoadByID(bbDBCommander, _kontrolaRidici.ID_RIDICI);
            }

        if (_uzivatelChanged) r9XX.UpdateUser(_info, ref _uzivatel, ref _uzivatelChanged);

        if (_vozidloId != _kontrolaRidici.ID_KVOZIDLO)
            r9XX.UpdateCar(_info, _kontrolaRidici, ref _vozidlo, ref _vozidloId, ref _vozidloChanged);
        if (_vozidloChanged && _vozidlo != null) r9XX.UpdateCar(_info, _kontrolaRidici, ref _vozidlo, ref _vozidloId, ref _vozidloChanged);

        // Mirrors the vehicle logic: reload when the record's trailer id differs from the loaded
        // one, or when a click flagged an edit while a trailer exists.
        if (_privesId != _kontrolaRidici.ID_KPRIVES)
            r9XX.UpdateTrailer(_info, _kontrolaRidici, ref _prives, ref _privesId, ref _privesChanged);
        if (_privesChanged && _prives != null) r9XX.UpdateTrailer(_info, _kontrolaRidici, ref _prives, ref _privesId, ref _privesChanged);

        Pages.ClearDocument();
        AddBlock(a.bm.춺춹());
        FillHeader();
        AddBlock(a.bm.췎춞());
        FillDetails();
        // With no override date stored on _kontrola, both items are formatted from CAS in local
        // time and the flag item is false. With an override, both come from the stored value and
        // the flag is true.
        if (_kontrola.Params.GetDateTime(a.bm.춺()) == DateTime.MinValue)
        {
            SetValue(a.bm.췖(), a.bm.췥(),
                _kontrola.CAS.ToLocalTime().ToString(a.bm.췰()));
            SetValue(a.bm.춺(), a.bm.췥(),
                _kontrola.CAS.ToLocalTime().ToString(a.bm.췎()));
            SetValue(a.bm.춻(), a.bm.췊(), false);
        }
        else
        {
            SetValue(a.bm.췖(), a.bm.췥(),
                _kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췰()));
            SetValue(a.bm.춺(), a.bm.췥(),
                _kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췎()));
            SetValue(a.bm.춻(), a.bm.췊(), true);
        }

        SetValue(a.bm.췆췙(), a.bm.췥(), _kontrola.MISTO_KONTROLY);
        SetValue(a.bm.췕췋(), a.bm.췥(), _kontrola.TYP_SILNICE_STR);
        SetValue(a.bm.췏(), a.bm.췥(), _kontrola.FRM_NAZEV);
        r9XX.SetValueTable(this, a.bm.췰춯(), [_kontrola.FRM_ULICE, _kontrola.FRM_MESTO, _kontrola.FRM_PSC,
            _kontrola.FRM_STAT_STR]);
        r9XX.SetValueTable(this, a.bm.췗췯(), _kontrola.FRM_ICO_NOGUID);
        SetValue(a.bm.췕췅(), a.bm.췥(), _kontrola.FRM_NAZEV);
        // When _kontrolaRidici is null, the name is blanked and the address and birth-date items
        // are emptied instead of filled.
        if (_kontrolaRidici != null)
        {
            SetValue(a.bm.축(), a.bm.췥(), _kontrolaRidici.STR_RIDIC);
            r9XX.SetValueTable(this, a.bm.췆춪(), [_kontrolaRidici.ULICE, _kontrolaRidici.MESTO, _kontrolaRidici.PSC]);
            r9XX.SetValueTable(this, a.bm.췰췵(), _kontrolaRidici.DATNAROZ);
        }
        else
        {
            SetValue(a.bm.축(), a.bm.췥(), string.Empty);
            r9XX.SetValueEmpty(this, [a.bm.췆춪(), a.bm.췰췵()]);
        }

        if (_vozidlo != null)
        {
            SetValue(a.bm.췗(), a.bm.췥(), _vozidlo.SPZ);
            r9XX.SetValueTable(this, a.bm.췕췺(), [_vozidlo.ZNACKA, _vozidlo.TYP]);
        }
        else
        {
            SetValue(a.bm.췗(), a.bm.췥(), string.Empty);
            r9XX.SetValueEmpty(this, [a.bm.췕췺()]);
        }

        // With a trailer, the plate, make/type and one stored trailer value are written. Without
        // one, the plate and make/type are emptied and that value's item is deactivated.
        if (_prives != null)
        {
            SetValue(a.bm.췱(), a.bm.췥(), _prives.SPZ);
            r9XX.SetValueTable(this, a.bm.췕춓(), [_prives.ZNACKA, _prives.TYP]);
            r9XX.SetValue(this, _prives, a.bm.춫췎());
        }
        else
        {
            SetValue(a.bm.췱(), a.bm.췥(), string.Empty);
            r9XX.SetValueEmpty(this, a.bm.췕춓());
            r9XX.SetValueDeActive(this, a.bm.춫췎());
        }

        // Writes six _kontrolaRidici keys in one call. Each has a matching rXXX.XText handler in
        // ActiveItemClicked.
        r9XX.SetValue(this, _kontrolaRidici, [
            a.bm.췕췼(), a.bm.췕췈(), a.bm.췕췙(), a.bm.췕춸(),
            a.bm.췕춪(), a.bm.췕췃()
        ]);
    }

    /// <summary>
    /// Fills the header block from the user record, the inspection's CJ and two _kontrolaRidici
    /// values, one of them shown as a short date.
    /// </summary>
    private void FillHeader()
    {
        r9XX.SetValue(this, _uzivatel, a.bm.췰축());
        SetValue(a.bm.췗췁(), a.bm.췥(), _kontrola.CJ);
        rXXX.SetValue(this, _kontrolaRidici, a.bm.춱춗());
        rXXX.SetValueDateShort(this, _kontrolaRidici, a.bm.춱췬());
    }

    /// <summary>
    /// Fills the details block from stored combo choices, a conditional text, report-scoped keys
    /// and user texts.
    /// </summary>
    private void FillDetails()
    {
        // A stored choice is written only when it is non-empty. Otherwise the item keeps whatever
        // the block provides.
        if (_kontrolaRidici.Params.GetString(a.bm.췕취()) != string.Empty)
            SetValue(a.bm.췕취(), a.bm.췥(), _kontrolaRidici.Params.GetString(a.bm.췕취()));
        // The dependent item is switched on and filled only when the stored choice equals the
        // first of the two options offered at the XCombo call below. Any other value switches it
        // off and empties it.
        if (_kontrolaRidici.Params.GetString(a.bm.췕취()) == a.bm.췻츁())
        {
            SetValue(a.bm.췕춉(), a.bm.췊(), true);
            rXXX.SetValue(this, _kontrolaRidici, a.bm.췕춉());
        }
        else
        {
            SetValue(a.bm.췕춉(), a.bm.췊(), false);
            rXXX.SetValueEmpty(this, a.bm.췕춉());
        }

        if (_kontrolaRidici.Params.GetString(a.bm.췕췬()) != string.Empty)
            SetValue(a.bm.췕췬(), a.bm.췥(), _kontrolaRidici.Params.GetString(a.bm.췕췬()));
        // When this value is non-empty, one item's color is set to transparent and another item's
        // current text is extended. Example: existing text T and stored value V become T plus a
        // fixed prefix, then V, then a fixed suffix.
        if (_kontrolaRidici.Params.GetString(a.bm.췕춬()) != string.Empty)
        {
            SetValue(a.bm.췕춰(), a.bm.춺췹(), Color.Transparent);
            SetValue(a.bm.췕췤(), a.bm.췥(),
                GetValue(a.bm.췕췤(), a.bm.췥()) + a.bm.췧춾() +
                _kontrolaRidici.Params.GetString(a.bm.췕춬()) + a.bm.췻췳());
        }

        // These keys are prefixed with ReportID, so on a shared _kontrolaRidici record their
        // values belong to this report only. Each has a handler in ActiveItemClicked.
        r9XX.SetValue(this, _kontrolaRidici, [
            ReportID + a.bm.췗춨(), ReportID + a.bm.췕춗()
        ]);
        r9XX.SetValue(this, _uzivatel, [a.bm.췉춝(), a.bm.췉춢()]);
        r9XX.SetValue(this, _kontrolaRidici, [
            ReportID + a.bm.췕추(), ReportID + a.bm.췕츁(),
            ReportID + a.bm.춶춭(), ReportID + a.bm.췕췪(), ReportID + a.bm.췕춭(),
            ReportID + a.bm.췕췛(), a.bm.췏췙()
        ]);
        r9XX.UserSet(this, _uzivatel);
    }

    /// <summary>
    /// Uses independent ifs, so every condition matching the clicked item runs. Handlers raise
    /// events, set change flags, or edit stored values and files. A rebuild follows unless help was
    /// shown.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object? userParams)
    {
        if (item.Name == a.bm.췏() || item.Name == a.bm.췰춯() || item.Name == a.bm.췗췯())
            DoReportEvent(a.bm.춯충());
        // The person items raise an event and set _ridicChanged, so the next UpdateReport reloads
        // _ridic from the database.
        if (item.Name == a.bm.췕춙() || item.Name == a.bm.췰췵() || item.Name == a.bm.췆춪())
        {
            DoReportEvent(a.bm.춯췐());
            _ridicChanged = true;
        }

        if (item.Name == a.bm.췕췺() || item.Name == a.bm.췗())
        {
            DoReportEvent(a.bm.춤췸());
            _vozidloChanged = true;
        }

        if (item.Name == a.bm.췕춓() || item.Name == a.bm.췱())
        {
            DoReportEvent(a.bm.춯춿());
            _privesChanged = true;
        }

        if (item.Name == a.bm.췆췙()) DoReportEvent(a.bm.춯춋());
        // Five file slots, each with its own image field. The delete items further down act on the
        // same slot keys but receive only the change flags, not the image field.
        if (item.Name == a.bm.췱춶())
            r9XX.XFileDB(_info, _uzivatel, item.Name, ref _image1, ref _uzivatelChanged, ref _fileChanged);
        if (item.Name == a.bm.췱춣())
            r9XX.XFileDB(_info, _uzivatel, item.Name, ref _image2, ref _uzivatelChanged, ref _fileChanged);
        if (item.Name == a.bm.췱춤())
            r9XX.XFileDB(_info, _uzivatel, item.Name, ref _image3, ref _uzivatelChanged, ref _fileChanged);
        if (item.Name == a.bm.췱춆())
            r9XX.XFileDB(_info, _uzivatel, item.Name, ref _image4, ref _uzivatelChanged, ref _fileChanged);
        if (item.Name == a.bm.췉췗())
            r9XX.XFileDB(_info, _uzivatel, item.Name, ref _image5, ref _uzivatelChanged, ref _fileChanged);
        if (item.Name == a.bm.췟츂())
            r9XX.XFileDel(_info, _uzivatel, a.bm.췱춶(), ref _fileChanged, ref _uzivatelChanged);
        if (item.Name == a.bm.췟췒())
            r9XX.XFileDel(_info, _uzivatel, a.bm.췱춣(), ref _fileChanged, ref _uzivatelChanged);
        if (item.Name == a.bm.췟춊())
            r9XX.XFileDel(_info, _uzivatel, a.bm.췱춤(), ref _fileChanged, ref _uzivatelChanged);
        if (item.Name == a.bm.췉춍())
            r9XX.XFileDel(_info, _uzivatel, a.bm.췱춆(), ref _fileChanged, ref _uzivatelChanged);
        if (item.Name == a.bm.췉췣())
            r9XX.XFileDel(_info, _uzivatel, a.bm.췉췗(), ref _fileChanged, ref _uzivatelChanged);
        if (item.Name == a.bm.췰축())
            rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        if (item.Name == a.bm.췱췔()) rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        if (item.Name == a.bm.췱춽()) rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        if (item.Name == a.bm.췱췭()) rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        // One item stamps the current time as the override on _kontrola. Any item whose LockID
        // matches the date key opens a date editor, and the clear item hands the key to
        // r9XX.XDateClear.
        if (item.Name == a.bm.춯춦()) _kontrola.Params.SetDateTime(a.bm.춺(), DateTime.Now);
        if (item.LockID == a.bm.춺())
            r9XX.XDate(_kontrola, item.LockID, a.bm.췧췅());
        if (item.Name == a.bm.춻())
            r9XX.XDateClear(_kontrola, a.bm.춺());
        if (item.Name == a.bm.췏츃()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.춱춗()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.춱췬()) r9XX.XDate(_kontrolaRidici, item.Name);
        // Offers exactly two choices. FillDetails compares the stored result with the first choice
        // to decide whether the dependent item is switched on.
        if (item.Name == a.bm.췕취())
            r9XX.XCombo(_kontrolaRidici, item.Name, new[] { a.bm.췻츁(), a.bm.췻췪() });
        if (item.Name == a.bm.췕춉()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕췬())
            r9XX.XCombo(_kontrolaRidici, item.Name, new[] { a.bm.췻츁(), a.bm.췻췪() });
        // Edits a trailer value through r9XX.XComboDB, which sets _privesChanged by ref so the
        // next UpdateReport reloads the trailer.
        if (item.Name == a.bm.춫췎())
            r9XX.XComboDB(_info, _prives, item.Name, ref _privesChanged);
        if (item.Name == a.bm.췕췼()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕췈()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕췙()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕춸()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕춪()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췕췃()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.췕추())
            rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.췕츁())
            rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.춶춭())
            rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.췕췪())
            rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.췕춭()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.췕췛()) rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏췙())
            rXXX.XText(_kontrolaRidici, item.Name);
        if (item.Name == ReportID + a.bm.췗춨())
            rXXX.XText(_kontrolaRidici, item.Name);
        // Edits a report-scoped stored choice, which FillDetails writes on the next rebuild.
        if (item.Name == ReportID + a.bm.췕춗()) r9XX.XCombo(_kontrolaRidici, item.Name);
        if (item.Name == a.bm.췰췕())
            rXXX.XTextDB(_info, _uzivatel, a.bm.췗춦(), ref _uzivatelChanged);
        if (item.Name == a.bm.췱춻())
            r9XX.ItemDeleteDB(_info, _uzivatel, a.bm.췗춦(), ref _uzivatelChanged);
        if (item.Name == a.bm.췉춝()) rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        if (item.Name == a.bm.췉춢()) rXXX.XTextDB(_info, _uzivatel, item.Name, ref _uzivatelChanged);
        if (item.Name == a.bm.췰춬()) rXXX.XHelp(a.bm.췥췉(), ref _helpShown);
        // If help was shown, the rebuild is skipped for this click only and the flag is reset for
        // the next click.
        if (!_helpShown)
            UpdateReport();
        else
            _helpShown = false;
    }
}
