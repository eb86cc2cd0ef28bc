/*
 * Builds an editable form document for one inspection record from a localized template. MakeReport
 * takes the inspection (ReportKontrola), its driver record and the driver data from the
 * parameters, loads the inspecting user, co-driver, vehicle and trailer through one database
 * commander, and then calls UpdateReport. UpdateReport saves pending user, co-driver, vehicle and
 * trailer changes, clears the pages and rebuilds them block by block in one of two form variants
 * chosen from FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL. ActiveItemClicked handles a click on a template
 * item by raising a focus event or editing stored parameters, then redraws everything unless a
 * help action set ReportFocus. MakeReport must run before UpdateReport or any click, because it
 * assigns the fields they read.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
namespace lornerex.Welmerio.Reports;

/// <summary>
/// Report whose fields hold what MakeReport loaded, plus the old IDs and change flags that let
/// UpdateReport decide which related records to save again before redrawing.
/// </summary>
public class r970POL : milaBexReport
{
    ///<summary>
    /// Attributes
    ///</summary>
    bbDBAppInfo ReportAppInfo;
    /// <summary>
    /// The inspection record; its Params collection stores most free-text, combo and date values
    /// that clicks edit and UpdateReport shows.
    /// </summary>
    bbKONTROLA ReportKontrola;
    /// <summary>
    /// Driver record of the inspection; it supplies the co-driver, vehicle and trailer IDs and most
    /// checkbox values passed to r9XX.SetValue.
    /// </summary>
    bbKONTROLARIDICI ReportKontrolaRidici;
    /// <summary>
    /// Co-driver, typed like the driver record; null blanks the co-driver items in UpdateCoDriver.
    /// </summary>
    bbKONTROLARIDICI ReportSpolujezdec;
    /// <summary>
    /// Vehicle loaded from the driver record; null blanks the vehicle items in UpdateCar.
    /// </summary>
    bbKONTROLAVOZIDLA ReportVozidlo;
    /// <summary>
    /// Trailer loaded from the driver record; null blanks the trailer items in UpdateTrailer.
    /// </summary>
    bbKONTROLAVOZIDLA ReportNaves;
    /// <summary>
    /// Driver data whose Aetr.Messages and norms feed the section after block B.
    /// </summary>
    bbDataIVRidic ReportDataRidic;
    milaBexReportParams ReportParams;
    /// <summary>
    /// Entries loaded for this inspection and its user; UpdateReport adds one tag_D block per entry
    /// with its name and personal number.
    /// </summary>
    bbKONTROLAUZIVATEL[] ReportKontrolaUzivatelLoaded;
    /// <summary>
    /// User entry whose Params hold the inspector text and the tag_cjs / tPrukaz_2 values edited by
    /// clicks; UpdateUser receives it by ref.
    /// </summary>
    bbKONTROLAUZIVATEL ReportKontrolaUzivatelOficialni;
    /// <summary>
    /// Form variant suffix, either string.Empty or REPnames.tag_f1; it is appended to the A and B
    /// block tags and selects branches in UpdateReport, UpdateCar, UpdateCheckPG1 and
    /// UpdateCheckPG2.
    /// </summary>
    string f_osobyzbozi = string.Empty;
    /// <summary>
    /// Replaced in MakeReport by bbUZIVATEL.LoadByID for the inspection's ID_UZIVATEL.
    /// </summary>
    bbUZIVATEL ReportUser = new bbUZIVATEL(); // Osobni uzivatel prihlasen
    /// <summary>
    /// Set through ref by the help calls in ActiveItemClicked; when true at the end of a click the
    /// redraw is skipped once and the flag is reset to false.
    /// </summary>
    bool ReportFocus; //условие фокуса
    /// <summary>
    /// Filled by ref in r9XX.LoadCoDriver and compared with ID_KSPOLUJEZDEC in UpdateReport; a
    /// difference triggers r9XX.UpdateCoDriver.
    /// </summary>
    long oldCoDriver; //переменная для ID CoDriver
    /// <summary>
    /// Compared with the driver record's ID_KVOZIDLO in UpdateReport; a difference triggers
    /// r9XX.UpdateCar.
    /// </summary>
    long oldID_KVOZIDLO; //переменная для ID Vozidla
    /// <summary>
    /// Compared with the driver record's ID_KPRIVES in UpdateReport; a difference triggers
    /// r9XX.UpdateTrailer.
    /// </summary>
    long oldID_KPRIVES; //переменная для ID Prives
    /// <summary>
    /// Set true when a co-driver item is clicked, so the next UpdateReport calls
    /// r9XX.UpdateCoDriver even when the ID did not change.
    /// </summary>
    bool CoDriverChanged; //условие для проверки данных CoDriver
    /// <summary>
    /// Set true by vehicle item clicks and passed by ref to XTextDB for tPozadavekPRUKAZ1, so
    /// UpdateReport calls r9XX.UpdateCar.
    /// </summary>
    bool CarChanged; //условие для проверки данных Car
    bool TrailerChanged; //условие для проверки данных Trailer
    /// <summary>
    /// Set through ref by FirstInitText, XTextDB and ItemDeleteDB; when true, UpdateReport first
    /// passes the official user to r9XX.UpdateUser.
    /// </summary>
    bool ReportUserChanged; //условие для проверки данных User
    /// <summary>
    /// Passed by ref to rXXX.PrepareNorms together with ReportResultAll.
    /// </summary>
    AetrResult ReportResult; //Загружаем и ищем закон по дням
    AetrResults ReportResultAll = new AetrResults(); //Загружаем и ищем все законы



    ///<summary>
    /// Constructors
    ///</summary>
    public r970POL()
    {

    }

    /// <summary>
    /// Loads the template at construction; MakeReport loads it again, so rendering always starts
    /// from a fresh copy.
    /// </summary>
    public r970POL(bbLng lng)
    {
      this.InitializeComponent();

    }

    /// <summary>
    /// Loads the template from an embedded resource and localizes its texts for the runtime type;
    /// MakeReport calls this on every run, discarding any earlier template state.
    /// </summary>
    private void InitializeComponent()
    {
      base.Template = bbReportItemDocument.LoadFromResource(REPTemplates.r970POL());

      // Update report texts by current language
      base.Template.Localize(base.GetType());
    }

    /// <summary>
    /// Also used as prefix of the parameter key read and written in MakeReport, so changing it
    /// changes which stored user-name entry is found.
    /// </summary>
    public override string ReportID
    {
      get { return REPnames.strTES_POL; }
    }

    public override string ReportName
    {
      get { return REPLNG.strpolicejnikontrola; }
    }

    public override string ReportDescription
    {
      get { return REPnames.strTES_POL_ID; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
      // Returns a new group instance on each read.
      get { return new grpExpired(); }
    }

    public override string[] WorkGroups
    {
      get { return new string[] { BCG.strReports }; }
    }

    public override System.Drawing.Image ReportIcon
    {
      get { return bbResources.report_icon(); }
    }

    /// <summary>
    /// Only the bbLang.cs language enables this report; every other language code returns false.
    /// </summary>
    protected override bool LanguageEnabledCode(string language)
    {
      return (language == bbLang.cs);
    }

    /// <summary>
    /// The four parameter kinds match the four values MakeReport reads: Info, Kontrola,
    /// KontrolaRidici and DataDriver.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        return new milaBexReportParams.ReportParamType[]{
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici,
            milaBexReportParams.ReportParamType.DataRidic
             };
      }
    }

    /// <summary>
    /// Stores the parameters, reloads the template, loads related records inside one commander that
    /// is disposed before drawing starts, runs the one-time user text setup, and renders through
    /// UpdateReport.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      this.ReportAppInfo = reportparams.Info;
      ReportKontrola = reportparams.Kontrola;
      ReportDataRidic = reportparams.DataDriver;
      ReportKontrolaRidici = reportparams.KontrolaRidici; //Ridic
      ReportParams = reportparams;

      // Reloading here means a second MakeReport on the same object starts from an unfilled
      // template.
      InitializeComponent();

      // Получаем данные 
      using (bbDBCommander c = this.ReportAppInfo.Database.CreateCommander())
      {
        // These loads use the inspection's ID_UZIVATEL and ID_KONTROLA, so ReportKontrola must be
        // assigned above first.
        ReportUser = bbUZIVATEL.LoadByID(c, ReportKontrola.ID_UZIVATEL);
        ReportKontrolaUzivatelOficialni = r9XX.LoadUser(c, ReportKontrola);

        ReportKontrolaUzivatelLoaded = bbKONTROLAUZIVATEL.Load(c, ReportKontrola.ID_KONTROLA, ReportKontrola.ID_UZIVATEL);

        //Co Driver
        ReportSpolujezdec = r9XX.LoadCoDriver(c, ReportKontrolaRidici, ref oldCoDriver);
        //Vozidlo
        ReportVozidlo = r9XX.LoadCar(c, ReportKontrolaRidici, ref oldID_KVOZIDLO);
        //Priveš
        ReportNaves = r9XX.LoadTrailer(c, ReportKontrolaRidici, ref oldID_KPRIVES);
      }

     //Init Text parametr for save last uzivatel in DB


      if (ReportKontrolaRidici.Params.GetString(this.ReportID + REPnames.username) == string.Empty)
      {
        // Sets up the tag_cjs and txt_kontrolor texts on the official user and may set
        // ReportUserChanged, which the following UpdateReport acts on.
        r9XX.FirstInitText(this.ReportAppInfo, ReportKontrola, ReportKontrolaUzivatelOficialni, new string[] { REPnames.tag_cjs, REPnames.txt_kontrolor }, ref ReportUserChanged);
        ReportKontrolaRidici.Params.SetString(this.ReportID + REPnames.username, bb_saveIsucetName.UzivatelName);
      }

      // Обновляем данные в отчете
      UpdateReport();
    }

    /// <summary>
    /// Saves pending changes, then rebuilds the whole document in a fixed order: block A with its
    /// fields, block B with norms, checkboxes and extra parameters, the user section and tag_END,
    /// one tag_D block per loaded user entry, and tag_LAST. Fields are filled between the AddBlock
    /// calls, so moving a fill call across an AddBlock changes which section it comes after.
    /// </summary>
    public void UpdateReport()
    {
      // Сохранение изменённых данных в БД

      // Uživatel
      if (this.ReportUserChanged)
      {
        // UpdateUser gets the flag by ref, which lets it reset the flag after saving.
        r9XX.UpdateUser(this.ReportAppInfo, ref ReportKontrolaUzivatelOficialni, ref ReportUserChanged);
      }

      // CoDriver
      if (this.oldCoDriver != this.ReportKontrolaRidici.ID_KSPOLUJEZDEC)
      {
        r9XX.UpdateCoDriver(this.ReportAppInfo, ReportKontrolaRidici, ref ReportSpolujezdec, ref oldCoDriver, ref CoDriverChanged);
      }
      // Runs after the ID check, so it sees the flag as the first call left it. Example: a click
      // on the co-driver name sets CoDriverChanged with the ID unchanged, so only this call runs.
      if (this.CoDriverChanged && ReportSpolujezdec != null)
      {
        r9XX.UpdateCoDriver(this.ReportAppInfo, ReportKontrolaRidici, ref ReportSpolujezdec, ref oldCoDriver, ref CoDriverChanged);
      }

      //Car
      if (this.oldID_KVOZIDLO != this.ReportKontrolaRidici.ID_KVOZIDLO)
      {
        r9XX.UpdateCar(this.ReportAppInfo, ReportKontrolaRidici, ref ReportVozidlo, ref oldID_KVOZIDLO, ref CarChanged);
      }
      if (this.CarChanged && this.ReportVozidlo != null)
      {
        r9XX.UpdateCar(this.ReportAppInfo, ReportKontrolaRidici, ref ReportVozidlo, ref oldID_KVOZIDLO, ref CarChanged);
      }

      //Trailer
      if (this.oldID_KPRIVES != this.ReportKontrolaRidici.ID_KPRIVES)
      {
        r9XX.UpdateTrailer(this.ReportAppInfo, ReportKontrolaRidici, ref ReportNaves, ref oldID_KPRIVES, ref TrailerChanged);
      }
      if (this.TrailerChanged && ReportNaves != null)
      {
        r9XX.UpdateTrailer(this.ReportAppInfo, ReportKontrolaRidici, ref ReportNaves, ref oldID_KPRIVES, ref TrailerChanged);
      }

      // Очищаем всю страницу документа отчета
      base.Pages.ClearDocument();

      // Form etc
      if (ReportKontrola.FIR_OSOBY_BOOL == true)
      {
        f_osobyzbozi = REPnames.tag_f1;
      }
      else
      {
        f_osobyzbozi = string.Empty;
      }

      if (ReportKontrola.FIR_ZBOZI_BOOL == true)
      {
        f_osobyzbozi = string.Empty;
      }

      //Начинаем составлять отчет
      base.AddBlock(REPnames.tag_A + f_osobyzbozi);
      this.UpdateTraffic();
      this.UpdateFirm();
      this.UpdateDriver();
      this.UpdateCoDriver();
      this.UpdateKon();
      this.UpdateCar();
      this.UpdateTrailer();
      this.UpdateCheckPG1();
      // Form etc
      if (f_osobyzbozi == string.Empty)
      {
        base.SetValue(REPnames.tPrukaz, REPnames.strText, ReportKontrola.Params.GetString(REPnames.tPrukaz));
        this.UpdateTrailer();
        // Parametry k řidiči
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chCO_3, REPnames.xDozor_1, REPnames.xDozor_3 });
      }
      else
      {
        // Parametry k firme
        r9XX.SetValue(this, ReportKontrola, new string[] { REPnames.xTrestParam_1, REPnames.xTrestParam_2, REPnames.xTrestParam_3 });
        // Writes only a non-empty stored value, so an unset combo keeps the template's own text.
        if (ReportKontrola.Params.GetString(REPnames.tOpravnena) != string.Empty)
        {
          base.SetValue(REPnames.tOpravnena, REPnames.strText, ReportKontrola.Params.GetString(REPnames.tOpravnena));
        }
      }

      base.AddBlock(REPnames.tag_B + f_osobyzbozi);
      // Работа со всеми законами

      // Load norms
      rXXX.PrepareNorms(this, ReportDataRidic, ReportKontrolaRidici, ref ReportResult, ref ReportResultAll);

      // Отдаем мессадж - только одно нарушение...
      AetrMessages ReportMessOnce = rXXX.GetMessOnce(ReportDataRidic.Aetr.Messages, ReportKontrolaRidici.CAS_OD, ReportKontrolaRidici.CAS_DO);

      // Metoda pro zpracovani výsledku NORM
      r9XX.UpdateCheckboxs(this, ReportMessOnce, ReportKontrolaRidici, f_osobyzbozi);

      // These ten values are written in both variants; the three DopKoment values below only in
      // the tag_f1 variant.
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.DopParam_1, REPnames.DopParam_2,
              REPnames.DopParam_3, REPnames.DopParam_4, REPnames.DopParam_5, REPnames.DopParam_6,
              REPnames.DopParam_7, REPnames.DopParam_8, REPnames.DopParam_9, REPnames.DopParam_10 });


      if (f_osobyzbozi != string.Empty)
      {
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.DopKoment_1, REPnames.DopKoment_2, REPnames.DopKoment_3 });
      }

      this.UpdateCheckPG2();

      // Доверенные лица

      r9XX.UserSet(this, ReportKontrolaUzivatelOficialni);
      r9XX.UserPersNumberSet(this, ReportKontrolaUzivatelOficialni);

      // end print block
      base.AddBlock(REPnames.tag_END);

      //Repeat people from protocol
      if (ReportKontrolaUzivatelLoaded.Length > 0)
      {
        foreach (bbKONTROLAUZIVATEL z1 in this.ReportKontrolaUzivatelLoaded)
        {
          base.AddBlock(REPnames.tag_D);
          base.SetValue(REPnames.tDoverOsoba, REPnames.strText, z1.STR_KONTROLAKONTROLAUZIVATEL);
          base.SetValue(REPnames.tDoverOsobaCislo, REPnames.strText, z1.OSOBNICISLO);
        }
      }
      //end of file
      base.AddBlock(REPnames.tag_LAST);
    }

    /// <summary>
    /// Writes the traffic and carrier type into combo items from flag pairs. Only domestic gives
    /// DopVnitrostatni, only international gives DopMezinarodni, and both or neither give
    /// xProvoz_2. For the carrier, only own or only foreign gives that single text, and both or
    /// neither give own and foreign joined by Lomeno.
    /// </summary>
    public void UpdateTraffic()
    {
      if (this.ReportKontrola.FIR_VNITROSTATNI_BOOL == true && ReportKontrola.FIR_MEZINARODNI_BOOL == true)
      {
        base.SetValue(REPnames.xProvoz, REPnames.strText, REPnames.xProvoz_2);
      }
      if (this.ReportKontrola.FIR_VNITROSTATNI_BOOL == true && ReportKontrola.FIR_MEZINARODNI_BOOL == false)
      {
        base.SetValue(REPnames.xProvoz, REPnames.strText, REPLNG.DopVnitrostatni);
      }
      if (this.ReportKontrola.FIR_VNITROSTATNI_BOOL == false && ReportKontrola.FIR_MEZINARODNI_BOOL == true)
      {
        base.SetValue(REPnames.xProvoz, REPnames.strText, REPLNG.DopMezinarodni);
      }
      if (this.ReportKontrola.FIR_VNITROSTATNI_BOOL == false && ReportKontrola.FIR_MEZINARODNI_BOOL == false)
      {
        base.SetValue(REPnames.xProvoz, REPnames.strText, REPnames.xProvoz_2);
      }

      // vlastní/cizí přepravce
      if (this.ReportKontrola.FIR_VLASTNI_BOOL == true && ReportKontrola.FIR_CIZI_BOOL == true)
      {
        base.SetValue(REPnames.xVlastni, REPnames.strText, REPLNG.DopVlastni + REPnames.Lomeno + REPLNG.DopCizi);
      }
      if (this.ReportKontrola.FIR_VLASTNI_BOOL == true && ReportKontrola.FIR_CIZI_BOOL == false)
      {
        base.SetValue(REPnames.xVlastni, REPnames.strText, REPLNG.DopVlastni);
      }
      if (this.ReportKontrola.FIR_VLASTNI_BOOL == false && ReportKontrola.FIR_CIZI_BOOL == true)
      {
        base.SetValue(REPnames.xVlastni, REPnames.strText, REPLNG.DopCizi);
      }
      if (this.ReportKontrola.FIR_VLASTNI_BOOL == false && ReportKontrola.FIR_CIZI_BOOL == false)
      {
        base.SetValue(REPnames.xVlastni, REPnames.strText, REPLNG.DopVlastni + REPnames.Lomeno + REPLNG.DopCizi);
      }

      // An empty stored trailer ownership value leaves the template text in place.
      if (ReportKontrola.Params.GetString(REPnames.xPrivesVlastn) != string.Empty)
      {
        base.SetValue(REPnames.xPrivesVlastn, REPnames.strText, ReportKontrola.Params.GetString(REPnames.xPrivesVlastn));
      }
    }
    /// <summary>
    /// Street, city and postcode go to tFirmName as one three-value table entry; ID number and
    /// state each fill their own item.
    /// </summary>
    public void UpdateFirm()
    {
      base.SetValue(REPnames.txt_FRM_NAZEV, REPnames.strText, ReportKontrola.FRM_NAZEV);
      r9XX.SetValueTable(this, REPnames.tFirmName, new string[] { ReportKontrola.FRM_ULICE, ReportKontrola.FRM_MESTO, ReportKontrola.FRM_PSC });
      r9XX.SetValueTable(this, REPnames.txt_ICO, ReportKontrola.FRM_ICO_NOGUID);
      r9XX.SetValueTable(this, REPnames.txt_STAT, ReportKontrola.FRM_STAT_STR);
    }
    /// <summary>
    /// When the driver record is null, the name and tDriverCIP_2 get empty text and the address,
    /// state and tDriverCIP_1 go through SetValueEmpty.
    /// </summary>
    public void UpdateDriver()
    {
      if (this.ReportKontrolaRidici != null)
      {
        base.SetValue(REPnames.txt_STR_RIDIC, REPnames.strText, ReportKontrolaRidici.STR_RIDIC);
        r9XX.SetValueTable(this, REPnames.txtDriverAdress, new string[] { this.ReportKontrolaRidici.ULICE, this.ReportKontrolaRidici.MESTO, this.ReportKontrolaRidici.PSC });
        r9XX.SetValueTable(this, REPnames.txtDriverAdress_STAT, this.ReportKontrolaRidici.STR_STAT);
        r9XX.SetValueTable(this, REPnames.tDriverCIP_1, this.ReportKontrolaRidici.CISLO_RP);
        r9XX.SetValueTable(this, REPnames.tDriverCIP_2, this.ReportKontrolaRidici.DATNAROZ);

      }
      else
      {
        base.SetValue(REPnames.txt_STR_RIDIC, REPnames.strText, string.Empty);
        r9XX.SetValueEmpty(this, new string[] { REPnames.txtDriverAdress, REPnames.txtDriverAdress_STAT, REPnames.tDriverCIP_1 });
        base.SetValue(REPnames.tDriverCIP_2, REPnames.strText, string.Empty);
      }
    }
    /// <summary>
    /// Same layout as UpdateDriver, applied to the co-driver items with the suffix 2 and the
    /// Codriver names.
    /// </summary>
    public void UpdateCoDriver()
    {
      if (this.ReportSpolujezdec != null)
      {
        base.SetValue(REPnames.txt_STR_RIDIC_2, REPnames.strText, ReportSpolujezdec.STR_RIDIC);
        r9XX.SetValueTable(this, REPnames.txtCodriverAdress, new string[] { this.ReportSpolujezdec.ULICE, this.ReportSpolujezdec.MESTO, this.ReportSpolujezdec.PSC });
        r9XX.SetValueTable(this, REPnames.txtCodriverAdress_STAT, this.ReportSpolujezdec.STR_STAT);
        r9XX.SetValueTable(this, REPnames.tCodriverCIP_1, this.ReportSpolujezdec.CISLO_RP);
        r9XX.SetValueTable(this, REPnames.tCodriverCIP_2, this.ReportSpolujezdec.DATNAROZ);

      }
      else
      {
        base.SetValue(REPnames.txt_STR_RIDIC_2, REPnames.strText, string.Empty);
        r9XX.SetValueEmpty(this, new string[] { REPnames.txtCodriverAdress, REPnames.txtCodriverAdress_STAT, REPnames.tCodriverCIP_1 });
        base.SetValue(REPnames.tCodriverCIP_2, REPnames.strText, string.Empty);
      }
    }
    /// <summary>
    /// Fills inspector, reference number, column values, inspection date and time, place and driver
    /// time range.
    /// </summary>
    public void UpdateKon()
    {
      base.SetValue(REPnames.txt_kontrolor, REPnames.strText, ReportKontrolaUzivatelOficialni.Params.GetString(REPnames.txt_kontrolor));
      base.SetValue(REPnames.txt_id, REPnames.strText, ReportKontrola.CJ);
      base.SetValue(REPnames.txt_kolonaStr, REPnames.strText, ReportKontrola.Params.GetString(REPnames.txt_kolonaStr));
      base.SetValue(REPnames.txt_kolonaInt, REPnames.strText, ReportKontrola.Params.GetString(REPnames.txt_kolonaInt));
      // DateTime.MinValue means no date was stored: the inspection's CAS converted to local time
      // is shown with the checkbox unchecked. A stored date, such as one set by btnDatetimeNow, is
      // shown without conversion and checks the box.
      if (ReportKontrola.Params.GetDateTime(REPnames.txt_kolonaStrDatetimeOd) == DateTime.MinValue)
      {
        base.SetValue(REPnames.kDatum_OD, REPnames.strText, ReportKontrola.CAS.ToLocalTime().ToString(REPnames.DateFormat));
        base.SetValue(REPnames.txt_kolonaStrDatetimeOd, REPnames.strText, ReportKontrola.CAS.ToLocalTime().ToString(REPnames.TimeFormat));
        base.SetValue(REPnames.chk_kolonaStrDatetimeOd, REPnames.Checked, false);
      }
      else
      {
        base.SetValue(REPnames.kDatum_OD, REPnames.strText, ReportKontrola.Params.GetDateTime(REPnames.txt_kolonaStrDatetimeOd).ToString(REPnames.DateFormat));
        base.SetValue(REPnames.txt_kolonaStrDatetimeOd, REPnames.strText, ReportKontrola.Params.GetDateTime(REPnames.txt_kolonaStrDatetimeOd).ToString(REPnames.TimeFormat));
        base.SetValue(REPnames.chk_kolonaStrDatetimeOd, REPnames.Checked, true);
      }
      base.SetValue(REPnames.txtKontrolaMisto, REPnames.strText, ReportKontrola.MISTO_KONTROLY);
      // The range text is CAS_OD in local time formatted with TimeFormatTo, then Lomeno, then
      // Fmt.GetCheckTo applied to CAS_DO in local time.
      base.SetValue(REPnames.kTime_DoOd, REPnames.strText, this.ReportKontrolaRidici.CAS_OD.ToLocalTime().ToString(REPnames.TimeFormatTo) + REPnames.Lomeno + Fmt.GetCheckTo(this.ReportKontrolaRidici.CAS_DO.ToLocalTime()));
    }
    /// <summary>
    /// Fills vehicle plate, make and type, state, year, weight and tachograph from ReportVozidlo,
    /// or blanks them when it is null.
    /// </summary>
    public void UpdateCar()
    {
      if (this.ReportVozidlo != null)
      {
        base.SetValue(REPnames.xSPZ, REPnames.strText, ReportVozidlo.SPZ);
        r9XX.SetValueTable(this, REPnames.tCarInfo_1, new string[] { ReportVozidlo.ZNACKA, ReportVozidlo.TYP });
        r9XX.SetValueTable(this, REPnames.tCarInfo_2, bbSTAT.STR_STAT(ReportVozidlo.STATEVID));
        r9XX.SetValueTable(this, REPnames.tCarInfo_3, ReportVozidlo.ROKVYR);
        r9XX.SetValueTable(this, REPnames.tCarInfo_4, ReportVozidlo.HMOTNOST);
        r9XX.SetValueTable(this, REPnames.tCarInfo_5, ReportVozidlo.STR_TACHOGRAF);
        //Add chk and value for driver
        if (f_osobyzbozi != string.Empty)
        {
          base.SetValue(REPnames.tPozadavekPRUKAZ1, REPnames.strText, ReportVozidlo.Params.GetString(REPnames.pcClanStatName).ToString());
          base.SetValue(REPnames.tPozadavekPRUKAZ1, REPnames.Checked, true);
          return;
        }
      }
      else
      {
        base.SetValue(REPnames.xSPZ, REPnames.strText, string.Empty);
        r9XX.SetValueEmpty(this, new string[] { REPnames.tCarInfo_1, REPnames.tCarInfo_2, REPnames.tCarInfo_3, REPnames.tCarInfo_4 });
        r9XX.SetValueEmpty(this, REPnames.tCarInfo_5);
        // Without a vehicle, the tag_f1 variant clears that text and unchecks the box.
        if (f_osobyzbozi != string.Empty)
        {
          base.SetValue(REPnames.tPozadavekPRUKAZ1, REPnames.strText, string.Empty);
          base.SetValue(REPnames.tPozadavekPRUKAZ1, REPnames.Checked, false);
        }
      }
    }
    /// <summary>
    /// Plate, state text and weight come from the trailer; with no trailer all three items are
    /// blanked.
    /// </summary>
    public void UpdateTrailer()
    {
      if (this.ReportNaves != null)
      {
        base.SetValue(REPnames.xSPZ_2, REPnames.strText, ReportNaves.SPZ);
        r9XX.SetValueTable(this, REPnames.xNavesInfo_1, ReportNaves.STATEVID_STR);
        r9XX.SetValueTable(this, REPnames.xNavesInfo_2, ReportNaves.HMOTNOST);
      }
      else
      {
        base.SetValue(REPnames.xSPZ_2, REPnames.strText, string.Empty);
        r9XX.SetValueEmpty(this, new string[] { REPnames.xNavesInfo_1, REPnames.xNavesInfo_2 });
      }
    }

    /// <summary>
    /// Passes the driver record and groups of item names to r9XX.SetValue: arrival, GPD,
    /// cooperation and DOH boxes in both variants, then either the supervision and Bod1 items
    /// (empty suffix) or xTrestParam and the Bod2 items (tag_f1).
    /// </summary>
    public void UpdateCheckPG1()
    {
      // PGRND
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chARR_1, REPnames.chARR_2, REPnames.chARR_3 });
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chGPD1_1, REPnames.chGPD1_2 });
      // spolupr
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chCO_1, REPnames.chCO_2, REPnames.chCO_3 });
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chDOH_1, REPnames.chDOH_2, REPnames.chDOH_3, REPnames.chDOH_4, REPnames.chDOH_5, REPnames.chDOH_6, REPnames.chDOH_7 });
      // orig
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chDOH_1, REPnames.chDOH_2, REPnames.chDOH_3, REPnames.chDOH_4, REPnames.chDOH_5, REPnames.chDOH_6, REPnames.chDOH_7 });
      if (f_osobyzbozi == string.Empty)
      {
        // parametry práce a odpočinku
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.xDozor_1, REPnames.xDozor_2, REPnames.xDozor_3 });
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.Bod1_1, REPnames.Bod1_2, REPnames.Bod1_3, REPnames.Bod1_4, REPnames.Bod1_5, REPnames.Bod1_6, REPnames.Bod1_7, REPnames.Bod1_8, REPnames.Bod1_9, REPnames.Bod1_10, REPnames.Bod1_11, REPnames.Bod1_12, REPnames.Bod1_13, REPnames.Bod1_14, REPnames.Bod2, REPnames.Bod1_15 });
      }
      else
      {
        //parametry právnické osoby
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.xTrestParam });
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.Bod2_1, REPnames.Bod2_2, REPnames.Bod2_3, REPnames.Bod2_4, REPnames.Bod2_5, REPnames.Bod2_6, REPnames.Bod2_7, REPnames.Bod2_8, REPnames.Bod2_9, REPnames.Bod2_10, REPnames.Bod2_11, REPnames.Bod2_12, REPnames.Bod2_13, REPnames.Bod2_14, REPnames.Bod2_15, REPnames.Bod2_16 });
      }
    }

    /// <summary>
    /// Fills the GUID boxes, the note, the two stored texts and a variant-dependent group; the Bod1
    /// items are written here for tag_f1 and by UpdateCheckPG1 for the empty variant, so both
    /// variants show them.
    /// </summary>
    public void UpdateCheckPG2()
    {
      // guid
      r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.chGUID_1, REPnames.chGUID_2, REPnames.chGUID_3, REPnames.chGUID_4 });

      // Error text for the driver record; when it is not blank after trimming, the note shown is
      // tDOHpoznamka_1(), ErrorName, the error text, Divider and the stored note joined in that
      // order.
      string PalubaErrText = bbUNKact.LoadErr(ReportKontrolaRidici);
      // errores
      if (PalubaErrText.Trim() != string.Empty)
      {
        base.SetValue(REPnames.tDOHpoznamkaText, REPnames.strText, REPTexts.tDOHpoznamka_1() + REPnames.ErrorName + PalubaErrText + REPnames.Divider + ReportKontrolaRidici.Params.GetString(REPnames.tDOHpoznamkaText));
      }
      else
      {
        // Without error text the stored note is written only when non-empty, leaving the template
        // text otherwise.
        if (ReportKontrolaRidici.Params.GetString(REPnames.tDOHpoznamkaText) != string.Empty)
        {
          base.SetValue(REPnames.tDOHpoznamkaText, REPnames.strText, ReportKontrolaRidici.Params.GetString(REPnames.tDOHpoznamkaText));
        }
      }
      if (ReportKontrolaRidici.Params.GetString(REPnames.xTractati) != string.Empty)
      {
        base.SetValue(REPnames.xTractati, REPnames.strText, ReportKontrolaRidici.Params.GetString(REPnames.xTractati));
      }
      if (ReportKontrolaRidici.Params.GetString(REPnames.kOdstaven) != string.Empty)
      {
        base.SetValue(REPnames.kOdstaven, REPnames.strText, ReportKontrolaRidici.Params.GetString(REPnames.kOdstaven));
      }
      // doh
      if (f_osobyzbozi == string.Empty)
      {
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.tDOH });
      }
      else
      {
        r9XX.SetValue(this, ReportKontrolaRidici, new string[] { REPnames.Bod1_1, REPnames.Bod1_2, REPnames.Bod1_3, REPnames.Bod1_4, REPnames.Bod1_5, REPnames.Bod1_6, REPnames.Bod1_7, REPnames.Bod1_8, REPnames.Bod1_9, REPnames.Bod1_10, REPnames.Bod1_11, REPnames.Bod1_12, REPnames.Bod1_13, REPnames.Bod1_14, REPnames.Bod2, REPnames.Bod1_15 });
      }
    }

    /// <summary>
    /// Every test below is an independent if, so a click runs each branch whose name matches and
    /// then reaches the redraw decision at the end. Focus events go out through DoReportEvent;
    /// text, combo and check clicks store values in the inspection, driver record, vehicle or
    /// official user, and the following UpdateReport saves and shows them.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      // Для firmy
      if ((item.Name == REPnames.txt_FRM_NAZEV) || (item.Name == REPnames.tFirmName))
      {
        this.DoReportEvent(FocusType.ClickPOL);
      }
      // Для ridice
      if ((item.Name == REPnames.txt_STR_RIDIC) || (item.Name == REPnames.tDriverCIP_1)
        || (item.Name == REPnames.txtDriverAdress) || (item.Name == REPnames.txtDriverAdress_STAT)
        || (item.Name == REPnames.tDriverCIP_2))
      {
        this.DoReportEvent(FocusType.ClickGlobal);
      }
      // Focus Co Driver
      if ((item.Name == REPnames.txt_STR_RIDIC_2) || (item.Name == REPnames.tCodriverCIP_1)
          || (item.Name == REPnames.txtCodriverAdress) || (item.Name == REPnames.txtCodriverAdress_STAT)
          || (item.Name == REPnames.tCodriverCIP_2))
      {
        // Setting CoDriverChanged makes the redraw at the end of this click call
        // r9XX.UpdateCoDriver when a co-driver is loaded.
        this.DoReportEvent(FocusType.ClickCOD);
        CoDriverChanged = true;
      }
      // Для vozidla
      if ((item.Name == REPnames.xSPZ) || (item.Name == REPnames.tCarInfo_2)
          || (item.Name == REPnames.tCarInfo_3) || (item.Name == REPnames.tCarInfo_4)
          || (item.Name == REPnames.tCarInfo_5) || (item.Name == REPnames.tCarInfo_1))
      {
        // Sets CarChanged so the redraw at the end calls r9XX.UpdateCar when a vehicle is loaded.
        this.DoReportEvent(FocusType.ClickCAR);
        CarChanged = true;
      }
      // Для privesu
      if ((item.Name == REPnames.xSPZ_2) || (item.Name == REPnames.xNavesInfo_1)
        || (item.Name == REPnames.xNavesInfo_2))
      {
        // Sets TrailerChanged so the redraw at the end calls r9XX.UpdateTrailer when a trailer is
        // loaded.
        this.DoReportEvent(FocusType.ClickTRA);
        TrailerChanged = true;
      }

      // Для MestoKP
      if ((item.Name == REPnames.txtKontrolaMisto))
      {
        this.DoReportEvent(FocusType.ClickMestoKP);
      }
      if (item.Name == REPnames.txt_id)
      {
        this.DoReportEvent(FocusType.ClickCJ);
      }
      if (item.Name == REPnames.btnDatetimeNow)
      {
        // Stores the current local time, which is not DateTime.MinValue, so UpdateKon then shows
        // it with the checkbox checked.
        this.ReportKontrola.Params.SetDateTime(REPnames.txt_kolonaStrDatetimeOd, DateTime.Now);
      }
      // Matched by LockID rather than Name, so every item sharing that lock id edits the
      // inspection date.
      if (item.LockID == REPnames.txt_kolonaStrDatetimeOd)
      {
        r9XX.XDate(ReportKontrola, item.LockID, REPnames.DateTimeFormat);
      }
      if (item.Name == REPnames.chk_kolonaStrDatetimeOd)
      {
        // Clears the stored date, and UpdateKon then falls back to the inspection's CAS.
        r9XX.XDateClear(ReportKontrola, REPnames.txt_kolonaStrDatetimeOd);
      }
      if (item.Name == REPnames.txt_kontrolor)
      {
        rXXX.XTextDB(ReportAppInfo, ReportKontrolaUzivatelOficialni, item.Name, ref ReportUserChanged);
      }
      if (item.Name == REPnames.txt_kolonaInt)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.tPrukaz)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.txt_kolonaStr)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.xTrestParam_1)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.xTrestParam_2)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.xTrestParam_3)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.tPozadavekPRUKAZ1)
      {
        // Edits the parameter on the vehicle record and sets CarChanged by ref, which makes the
        // redraw call r9XX.UpdateCar.
        rXXX.XTextDB(ReportAppInfo, ReportVozidlo, REPnames.pcClanStatName, ref CarChanged);
      }
      if (item.Name == REPnames.tPPRmistoPRKonBalicka)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.tPPRmistoPRKonMisto)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.tPPRmistoPRKonPaleta)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }
      if (item.Name == REPnames.tPPRmistoPRKonZapaz)
      {
        rXXX.XText(ReportKontrola, item.Name);
      }

      // These two branches keep FIR_ZBOZI_BOOL and FIR_OSOBY_BOOL opposite, so the next
      // UpdateReport gives the empty suffix after FIR_ZBOZI and tag_f1 after FIR_OSOBA.
      if (item.Name == REPnames.FIR_ZBOZI)
      {
        this.ReportKontrola.FIR_ZBOZI_BOOL = true;
        this.ReportKontrola.FIR_OSOBY_BOOL = false;
      }
      if (item.Name == REPnames.FIR_OSOBA)
      {
        this.ReportKontrola.FIR_OSOBY_BOOL = true;
        this.ReportKontrola.FIR_ZBOZI_BOOL = false;
      }

      if (item.Name == REPnames.xProvoz)
      {
        r9XX.XCombo(ReportKontrola, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
        // Any stored value other than DopVnitrostatni, including an empty one, sets the
        // international flag pair.
        if (ReportKontrola.Params.GetString(REPnames.xProvoz) == REPLNG.DopVnitrostatni)
        {
          this.ReportKontrola.FIR_VNITROSTATNI_BOOL = true;
          this.ReportKontrola.FIR_MEZINARODNI_BOOL = false;
        }
        else
        {
          this.ReportKontrola.FIR_MEZINARODNI_BOOL = true;
          this.ReportKontrola.FIR_VNITROSTATNI_BOOL = false;
        }
      }
      if (item.Name == REPnames.xVlastni)
      {
        r9XX.XCombo(ReportKontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
        // Writes FIR_VLASTNI and FIR_CIZI as REPLNG.xTRUE / xFALSE; any value other than
        // DopVlastni marks the carrier as foreign.
        if (ReportKontrola.Params.GetString(REPnames.xVlastni) == REPLNG.DopVlastni)
        {
          this.ReportKontrola.FIR_VLASTNI = REPLNG.xTRUE;
          this.ReportKontrola.FIR_CIZI = REPLNG.xFALSE;
        }
        else
        {
          this.ReportKontrola.FIR_VLASTNI = REPLNG.xFALSE;
          this.ReportKontrola.FIR_CIZI = REPLNG.xTRUE;
        }
      }
      if (item.Name == REPnames.tOpravnena)
      {
        // These two combos only store the choice in the inspection's Params; UpdateReport shows it
        // only when non-empty.
        r9XX.XCombo(ReportKontrola, item.Name, new string[] { REPnames.pr_vl_pr, REPnames.pr_vl_ne, REPnames.pr_vl_jin, REPnames.pr_vl_NONE });
      }
      if (item.Name == REPnames.xPrivesVlastn)
      {
        r9XX.XCombo(ReportKontrola, item.Name, new string[] { REPnames.pPPRmistoPRKon_1, REPnames.pPPRmistoPRKon_2 });
      }
      if (item.Name == REPnames.chARR_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chARR_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chARR_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.xTrestParam)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.tag_OdstavEXP)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chGPD1_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chGPD1_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chCO_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chCO_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chCO_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.xDozor_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.xDozor_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.xDozor_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.tag_Pisemnost)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_4)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_5)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_6)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chDOH_7)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_4)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_5)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_6)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_7)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_8)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_9)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_10)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_11)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_12)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_13)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_14)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod1_15)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chGUID_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chGUID_4)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }

      // пункт 8.

      if (item.Name == REPnames.DopParam_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_4)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopKoment_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_5)
      {
        // These four items use r9XX.XCheckErr instead of rXXX.XCheck, like the other driver
        // checkboxes of this section.
        r9XX.XCheckErr(this.ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_6)
      {
        r9XX.XCheckErr(this.ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopKoment_2)
      {
        r9XX.XCheckErr(this.ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.pcJine)
      {
        r9XX.XCheckErr(this.ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_7)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_8)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_9)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopParam_10)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.DopKoment_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.pcSilnicni_vet)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_3)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_4)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_5)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_6)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_7)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_8)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_9)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_10)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_11)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_12)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_13)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_14)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_15)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.Bod2_16)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chGUID_1)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }
      if (item.Name == REPnames.chGUID_2)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }

      // The three texts are stored on the driver record and shown by UpdateCheckPG2 only when
      // non-empty.
      if (item.Name == REPnames.tDOHpoznamkaText)
      {
        rXXX.XText(ReportKontrolaRidici, item.Name);
      }

      if (item.Name == REPnames.xTractati)
      {
        rXXX.XText(ReportKontrolaRidici, item.Name);
      }

      if (item.Name == REPnames.kOdstaven)
      {
        rXXX.XText(ReportKontrolaRidici, item.Name);
      }

      if (item.Name == REPnames.tDOH)
      {
        rXXX.XCheck(ReportKontrolaRidici, item.Name);
      }

      // Doverene osoby


      if (item.Name == REPnames.tPrukaz_1)
      {
        // tPrukaz_1 and deleteName0 both act on the official user's tag_cjs value, tPrukaz_2 and
        // deleteName1 on tPrukaz_2; each sets ReportUserChanged, so the redraw starts with
        // r9XX.UpdateUser.
        rXXX.XTextDB(this.ReportAppInfo, this.ReportKontrolaUzivatelOficialni, REPnames.tag_cjs, ref ReportUserChanged);
      }

      if (item.Name == REPnames.deleteName0)
      {
        r9XX.ItemDeleteDB(this.ReportAppInfo, this.ReportKontrolaUzivatelOficialni, REPnames.tag_cjs, ref ReportUserChanged);
      }

      if (item.Name == REPnames.tPrukaz_2)
      {
        rXXX.XTextDB(ReportAppInfo, ReportKontrolaUzivatelOficialni, item.Name, ref ReportUserChanged);
      }

      if (item.Name == REPnames.deleteName1)
      {
        r9XX.ItemDeleteDB(this.ReportAppInfo, this.ReportKontrolaUzivatelOficialni, REPnames.tPrukaz_2, ref ReportUserChanged);
      }

      // Preview dokumentu
      if (item.Name == REPnames.strPreview)
      {
        // Builds a separate r934UNKAct from the same four objects and shows it in a modal preview
        // using the temporary CSV file; the form is disposed when the dialog closes, and the
        // redraw below still runs.
        r934UNKAct r1 = new r934UNKAct(this.ReportAppInfo, this.ReportKontrola, this.ReportKontrolaRidici, this.ReportDataRidic);
        using (frmbbReportPreview c = new frmbbReportPreview(r1, bbStorage.TemporaryCSVFile))
        {
          c.ShowDialog();
        }
      }

      //help
      if (item.Name == REPnames.pcHelp)
      {
        // The help actions take ReportFocus by ref; when one sets it, this click ends without a
        // redraw.
        rXXX.XSet(new string[] { REPnames.pcDefautl }, ref ReportFocus);
      }
      if (item.Name == REPnames.SoftReport)
      {
        rXXX.XHelp(REPLNG.strHelpHelp, ref ReportFocus);
      }
      if (item.Name == REPnames.helpPOL)
      {
        rXXX.XHelp(REPLNG.helpPOLtextHelp, ref ReportFocus);
      }
      if (item.Name == REPnames.helpSET)
      {
        rXXX.XHelp(REPLNG.helpSETtextHelp, ref ReportFocus);
      }
      if (item.Name == REPnames.helpTACH)
      {
        rXXX.XHelp(REPLNG.helpTACHtextHelp, ref ReportFocus);
      }
      if (item.LockID == REPnames.pcHelpSOFT)
      {
        rXXX.XHelp(item.LockID, ref ReportFocus);
      }

      // A false flag redraws the document after the change; a true flag skips exactly one redraw
      // and is reset so the next click redraws normally.
      if (ReportFocus == false)
      {
        UpdateReport();
      }
      else
      {
        ReportFocus = false;
      }
    }
}
