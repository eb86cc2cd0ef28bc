/*
 * Builds a report from a control record, its driver record and the car and trailer loaded for that
 * driver, and re-renders it after each click. MakeReport must run first: it stores the parameters
 * in fields, loads the user, car and trailer through one database commander, and runs a one-time
 * initialization guarded by a marker in the driver's Params. It then reloads the template, adds
 * the block and calls UpdateReport. UpdateReport reloads the user, car or trailer when a flag or a
 * changed ID says so, then writes every value into the report. ActiveItemClicked routes on the
 * clicked item's Name to helpers that edit Params or stored user texts, and always finishes with
 * UpdateReport.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Text;
using static lornerex.Welmerio.Reports.milaBexReportParams;

namespace lornerex.Welmerio.Reports
{
  public class r982DRZT : milaBexReport
  {
    private bbDBAppInfo _Info;
    private bbKONTROLA _Kontrola;
    private bbKONTROLARIDICI _Ridic;
    private bbKONTROLAVOZIDLA _Auto;
    private bbKONTROLAVOZIDLA _Privesy;
    private bbKONTROLAUZIVATEL uzivatel;
    private milaBexReportParams _reportparams;
    /// <summary>
    /// Set to true when the car view event is raised in ActiveItemClicked, which makes UpdateReport
    /// run UpdateCar a second time.
    /// </summary>
    private bool _isCarLoaded;
    /// <summary>
    /// Trailer counterpart of _isCarLoaded, set when the trailer view event is raised.
    /// </summary>
    private bool _isTrailerLoaded;
    /// <summary>
    /// Passed by ref to the helpers that store user texts; while true, UpdateReport calls
    /// UpdateUser to bring uzivatel up to date.
    /// </summary>
    private bool _reladed;
    /// <summary>
    /// ID of the car last loaded; UpdateReport compares it with _Ridic.ID_KVOZIDLO to decide
    /// whether to reload.
    /// </summary>
    private Int64 _IDAvto;
    /// <summary>
    /// ID of the trailer last loaded, compared with _Ridic.ID_KPRIVES in the same way.
    /// </summary>
    private Int64 _IDPriv;
    /// <summary>
    /// Passed by ref to XHelp on both help items.
    /// </summary>
    private bool _Help;

    /// <summary>
    /// Leaves Template unset, but MakeReport loads the template itself, so the report still has one
    /// before it is filled.
    /// </summary>
    public r982DRZT()
    {
    }
    public r982DRZT(bbLng lng)
    {
      Construktor();
    }

    /// <summary>
    /// Loads the template and localizes it for this type; MakeReport repeats the same pair.
    /// </summary>
    private void Construktor()
    {
      Template = bbReportItemDocument.LoadFromResource(a.ar._9dh987h987h987fd879ff987ggh987dfsh987dfh29823());
      Template.Localize(this.GetType());
    }

    /// <summary>
    /// Also used as the prefix of the first-initialization marker key in MakeReport, so a different
    /// ID reads that marker under a different key.
    /// </summary>
    public override string ReportID
    {
      get
      {
        return a.am._dss987pdsfeodffkllg2vdggpvlgofkpgll8910458948066232024();
      }
    }
    public override string ReportName
    {
      get
      {
        return REPLNG.str927potvrzeniozadrzenidokladu;
      }
    }
    public override string ReportDescription
    {
      get
      {
        return a.am._sdf987dsf987ed6f52076678101148329();
      }
    }
    public override milaBexReportGroupInfo ReportGroup
    {
      get
      {
        return new grpKrajskeUrady();
      }
    }
    public override string[] WorkGroups
    {
      get
      {
        return new string[] { a.am._e72b39a01be14181a36317761338021b05() };
      }
    }
    /// <summary>
    /// Returns true for one language value only; every other language is rejected.
    /// </summary>
    protected override bool LanguageEnabledCode(string language)
    {
      return language == a.am._sd987s9d87ss98fd55b912534549115231() ? true : false;
    }
    public override System.Drawing.Image ReportIcon
    {
      get
      {
        return a.ar._9dg987df987df987lkkofoppkpkfp214129396218934319();
      }
    }
    /// <summary>
    /// These three are read in MakeReport, and _Kontrola and _Ridic are dereferenced there with no
    /// null check.
    /// </summary>
    public override ReportParamType[] RequiredParams
    {
      get
      {
        return new ReportParamType[] { ReportParamType.AppInfo, ReportParamType.Kontrola, ReportParamType.KontrolaRidici };
      }
    }
    /// <summary>
    /// Must run before UpdateReport or ActiveItemClicked, because it sets _Info, _Kontrola, _Ridic
    /// and the loaded records that they use.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      _Info = reportparams.Info;
      _Kontrola = reportparams.Kontrola;
      _Ridic = reportparams.KontrolaRidici;
      //parametry reportu
      _reportparams = reportparams;
      //načtení dat
      using (bbDBCommander c = _Info.Database.CreateCommander())
      {
        uzivatel = r9XX.LoadUser(c, _Kontrola);
        // LoadCar also sets _IDAvto through ref, and UpdateReport later compares that value with
        // the driver's current car ID.
        _Auto = r9XX.LoadCar(c, _Ridic, ref _IDAvto);
        _Privesy = r9XX.LoadTrailer(c, _Ridic, ref _IDPriv);
      }
      //první inicializace hodnot
      if (_Ridic.Params.GetString(ReportID + a.am._6h35355e8e03442582d869a53212a11b4e()) == String.Empty)
      {
        // FirstInitText receives two item names and can set _reladed, which makes the coming
        // UpdateReport call UpdateUser.
        r9XX.FirstInitText(_Info, _Kontrola, uzivatel, new string[2] { a.am._wwa7e7e66d5b740abb8e8e9aaad2c48b55(), a.am._3efefca0940f44b3ac1fa0e76589fd53() }, ref _reladed);
        _Ridic.Params.SetString(ReportID + a.am._6h35355e8e03442582d869a53212a11b4e(), a.am._5b1330b8fc3f4499b10c367bf5754d50());
      }
      //Zpracování načtených dat
      Template = bbReportItemDocument.LoadFromResource(a.ar._9dh987h987h987fd879ff987ggh987dfsh987dfh29823());
      Template.Localize(this.GetType());
      //Tisk obsahu reportu
      AddBlock(a.am._d6b8aa267d35414781eab2b990f3c77f());
      UpdateReport();
    }

    /// <summary>
    /// The order matters: the user, car and trailer are refreshed before any value is written,
    /// because the SetReportValues calls at the end read them.
    /// </summary>
    public void UpdateReport()
    {
      //uložení uživatele
      if (_reladed)
      {
        r9XX.UpdateUser(_Info, ref uzivatel, ref _reladed);
      }
      //reloaded větev aut
      //načtu aktuální auto, pokud se ID nerovná posled npřečtenému ID
      if (_IDAvto != _Ridic.ID_KVOZIDLO)
      {
        // Reloads only when the IDs differ. For example, with _IDAvto 5 and ID_KVOZIDLO 7,
        // UpdateCar runs and may update _IDAvto and _isCarLoaded.
        r9XX.UpdateCar(_Info, _Ridic, ref _Auto, ref _IDAvto, ref _isCarLoaded);
      }
      //spustím znovu, protože při odehraní první metody se mohlo změnit ID
      if (_isCarLoaded)
      {
        // A second pass after the car view event, and only when a car is loaded, so that an ID
        // changed by the first call is picked up.
        if (_Auto != null) { r9XX.UpdateCar(_Info, _Ridic, ref _Auto, ref _IDAvto, ref _isCarLoaded); }
      }
      //reload pro návěsy
      if (_IDPriv != _Ridic.ID_KPRIVES)
      {
        // Same rule for the trailer, comparing _IDPriv with ID_KPRIVES.
        r9XX.UpdateTrailer(_Info, _Ridic, ref _Privesy, ref _IDPriv, ref _isTrailerLoaded);
      }
      //spustím znovu, protože při odehraní první metody se mohlo změnit ID
      if (_isTrailerLoaded)
      {
        if (_Privesy != null) { r9XX.UpdateTrailer(_Info, _Ridic, ref _Privesy, ref _IDPriv, ref _isTrailerLoaded); }
      }
      //Vložení hodnot do reportu:
      r914DRZP_ReportEvents.SetReportValues(this, _Kontrola); // datum a čas kontroly
      r914DRZP_ReportEvents.SetReportValues(this, _Ridic); //hlídka
      r914DRZP_ReportEvents.SetReportValues(this, _Ridic, _Kontrola, uzivatel); //registrační značka
      r914DRZP_ReportEvents.SetReportValues(this, _Auto, _Privesy); //značky aut - nutno pustit vždy
      r914DRZP_ReportEvents.SetDriverValues(this, _Ridic); // majitelé, korespondenční adresa
      r9XX.UserPersNumberSet(this, uzivatel); // osobní číslo uživatele
    }

    /// <summary>
    /// Each check is a separate if with no else, so a name that matches more than one constant runs
    /// every matching branch. UpdateReport always runs at the end.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      //nastavovací metody nad db
      if (item.Name == a.am._fef9cdbaa08f4e9383cf7aff94f2aaf2())
      {
        r9XX.XCombo(_Ridic, item.Name, new string[2] { a.am._42d57ed6f5b7451ca85a6a429eed9e3e(), a.am._9110d4c53567486d8a970fde6252ca6e() });
      }
      //rozdělit na celý název kraje a jen číslo - když šla posledně recizena hodnota
      if (item.Name == a.am._73ccbb46be344b59af096e47da6e912d())
      {
        r9XX.XCombo(_Ridic, item.Name, new string[1] { a.am._bba4a5ad0bc44c04b8c23dc2a0020c79() });
      }
      //zadrženo do:
      if (item.Name == a.am._b0295e9f6c34455d9d4b8f93316b86ac())
      {
        r9XX.XCombo(_Ridic, item.Name, new string[2] { a.am._f5458764cf704cf08f99c4fade47fa04(), a.am._0e7499cc666043059c4d011bad9ad3f2() });
      }
      // úřední osoba
      if (item.Name == a.am._0b0d4bf37059492482458497cd9687e4())
      {
        r9XX.XCombo(_Ridic, item.Name, new string[1] { a.am._067e7b6a20134471b412b4f644737325() });
      }
      //místo zadrž
      if (item.Name == a.am._3efefca0940f44b3ac1fa0e76589fd53())
      {
        rXXX.XTextDB(_Info, uzivatel, item.Name, ref _reladed);
      }
      //Uložení značky do DB
      if (item.Name == a.am._3328608b54ae44c6930dee6720d39435())
      {
        // The clicked item's name differs from the stored name: the text is saved under the same
        // name that the branch below deletes.
        rXXX.XTextDB(_Info, uzivatel, a.am._wwa7e7e66d5b740abb8e8e9aaad2c48b55(), ref _reladed);
      }
      //rPZ
      if (item.Name == a.am._6cb3c528e56646b8847fb3e9aff8f827())
      {
        r9XX.ItemDeleteDB(_Info, uzivatel, a.am._wwa7e7e66d5b740abb8e8e9aaad2c48b55(), ref _reladed);
      }
      //načtení čísla ŘP
      if (item.Name == a.am._6378e5360e094e9cb5ec343c8e35d9aa())
      {
        rXXX.XTextDB(_Info, uzivatel, item.Name, ref _reladed);
      }
      if (item.Name == a.am._dfec8e98e3914bf8b857330c7c21f090())
      {
        r9XX.ItemDeleteDB(_Info, uzivatel, a.am._6378e5360e094e9cb5ec343c8e35d9aa(), ref _reladed);
      }
      //nastaavení hlídky
      if (item.Name == a.am._42d57ed6f5b7451ca85a6a429eed9e3e())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._9110d4c53567486d8a970fde6252ca6e())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._bba4a5ad0bc44c04b8c23dc2a0020c79())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._f5458764cf704cf08f99c4fade47fa04())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._0e7499cc666043059c4d011bad9ad3f2())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      if (item.Name == a.am._067e7b6a20134471b412b4f644737325())
      {
        rXXX.XText(_Ridic, item.Name);
      }
      //vyvolání pohledu RZ
      if (item.Name == a.am._a4f292dc21f44510ba3e14f8cb340eaa())
      {
        DoReportEvent(a.am._459ea1b2967a4889a36d24aa43f9c104(), null);
        // Setting this after raising the event makes UpdateReport run the second UpdateCar pass.
        _isCarLoaded = true;
      }
      //vyvolání pohledu PZ
      if (item.Name == a.am._35f319fbf2e44c678549288cc730101a())
      {
        DoReportEvent(a.am._14675b4ea5a84f98b0557871f424458a(), null);
        _isTrailerLoaded = true;
      }
      //vyvolání pohledu - LOGO kraje
      if (item.Name == a.am._dafbfd06cae941daaea62b2a8020b97b())
      {
        DoReportEvent(a.am._147efa9390ec4cd987e71f80dc9aaafc(), null);
      }
      //Opdoví dílčích částí PO
      if (item.Name == a.am._6e430f6625574811a27658de6230aab3())
      {
        DoReportEvent(a.am._21f6c984ec6d4e0d8dbfdf9b424fdd89(), null);
      }
      //zahrnutí údajů do odhadů
      if (item.Name == a.am._365cc6415b274370aa5f6bfd35d6efc3() && _Ridic != null)
      {
        _Ridic.Params.SetString(a.am._b0295e9f6c34455d9d4b8f93316b86ac(), a.am._5b1330b8fc3f4499b10c367bf5754d50());
        _Ridic.Params.SetString(a.am._f5458764cf704cf08f99c4fade47fa04(), _Ridic.CISLOKARTY);
        _Ridic.Params.SetString(a.am._0e7499cc666043059c4d011bad9ad3f2(), _Ridic.STR_RIDIC);
      }
      //Vložení číslo protokolu
      if (item.Name == a.am._ccb25ed5cd6e412da975661bd960d2d0())
      {
        rXXX.XText(_Kontrola, item.Name);
      }
      //Help tloačítko Lng
      if (item.Name == a.am._ca6b7b8aabd9446d9e7315cd382d2827())
      {
        // _Help is passed by ref, so its value carries over between the two help items.
        rXXX.XHelp(a.am._fda9e5feca1544d9b599c035e8e99a44(), ref _Help);
      }
      //Help tloačítko OBD
      if (item.Name == a.am._dea943b275ac45c3b406b4dac04fcfdc())
      {
        rXXX.XHelp(a.am._ddcfae7852234c9d872211f06cae04c9(), ref _Help);
      }
      UpdateReport();
    }
  }
}
