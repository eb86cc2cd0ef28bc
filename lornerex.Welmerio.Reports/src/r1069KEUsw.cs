/*
 * Builds an interactive report page for a roadside check from a template and fills it from the
 * check, the selected driver record, the vehicle and trailer, and the rule messages found for the
 * checked period. It also writes a PDF archive and an XML export that embeds that PDF. MakeReport
 * loads the shared state once (check, driver record, inspector, centre, vehicle, trailer) and then
 * calls UpdateReport, which clears the document and rebuilds all of it from that state.
 * ActiveItemClicked handles clicks on document items: most branches change the check or the driver
 * record's Params store and then end in UpdateReport, so the edit shows after a full rebuild. The
 * save button checks the required fields, archives the rendered PDF and writes the XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using lornerex.App;
using lornerex.DBII;
using lornerex.Extensions;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;

namespace lornerex.Welmerio.Reports
{
  public partial class r1069KEUsw : milaBexReport
  {

    #region Constructors and Destructors  

    /// <summary>
    /// Leaves Template unset; MakeReport calls SetTemplate before anything is rendered.
    /// </summary>
    public r1069KEUsw()
    {

    }

    /// <summary>
    /// Loads and localizes the template at construction, so the report has a document before
    /// MakeReport runs.
    /// </summary>
    public r1069KEUsw(bbLng lng)
    {
      SetTemplate();
    }

    /// <summary>
    /// Reloads the template from the resource and localizes it for this report type. MakeReport
    /// calls it again so the first render starts from the template as stored, not from a document
    /// edited earlier.
    /// </summary>
    private void SetTemplate()
    {
      Template = bbReportItemDocument.LoadFromResource(bm.r1069KEUsw);
      Template.Localize(this.GetType(), null);
    }

    #endregion

    #region Overrides

    public override string ReportID
    {
      get { return bm.REPORT_ID; }
    }

    public override string ReportName
    {
      // The display name is a localized REPLNG entry, cast to string on each read.
      get { return (string)REPLNG.str900kontrolaeu; }
    }

    public override string ReportDescription
    {
      get { return bm.REPORT_DESCRIPTION; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
      // A new group info object is created on every read.
      get { return new grpKontrolaRidice(); }
    }

    public override string[] WorkGroups
    {
      get { return new string[] { bm.r327UDPKD }; }
    }

    public override Image ReportIcon
    {
      get { return bm.REPORT_ICON; }
    }

    #endregion

    /// <summary>
    /// MakeReport reads the matching members of the params object: Info, Kontrola, KontrolaRidici
    /// and DataDriver.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; }
    }

    #region Archive

    /// <summary>
    /// Renders the current document to PDF in memory, keeps it as Base64 in MainPDFBase64, then
    /// calls the base Archive with the export list, this report's ID and bm.ARCHIVE_NAME. The save
    /// handler passes spawExpData here just before CreateXmlDocument reads that list's first entry.
    /// </summary>
    public override void Archive(List<ExportData> data, string id, string name)
    {
      MemoryStream m = new MemoryStream();
      // ToArray copies the whole buffer whatever the stream position is, so the stream does not
      // need to be rewound after export.
      ExportToPdf(m, true);

      byte[] f = m.ToArray();

      MainPDFBase64 = f.ToBase64String();

      base.Archive(data, ReportID, bm.ARCHIVE_NAME);
    }

    #endregion

    #region Internal

    /// <summary>
    /// The check being reported. Click handlers edit it in place (fine, currency, transport flags,
    /// band), and CreateXmlDocument writes it out.
    /// </summary>
    private bbKONTROLA Kontrola;
    private bbDBAppInfo info;
    /// <summary>
    /// Driver record for the checked period. Its Params store holds most per-report flags and texts
    /// under bm keys; UpdateReport reads them and the click handlers write them.
    /// </summary>
    private bbKONTROLARIDICI selectdriver;
    /// <summary>
    /// MakeReport replaces this with the params' DataDriver; its Aetr.UserMessages are added to the
    /// message list in UpdateReport.
    /// </summary>
    private bbDataIVRidic Driver = new bbDataIVRidic();
    private bbDataIVVozidlo Car = new bbDataIVVozidlo();
    /// <summary>
    /// Vehicle and trailer models. Either can be null, and the tachograph branch, the save checks
    /// and the XML writer all test car for null.
    /// </summary>
    private bbKONTROLAVOZIDLA car;
    private bbKONTROLAVOZIDLA trailser;

    private milaBexReportParams reportparams;

    private bbKONTROLAUZIVATEL[] useropis;
    private bbKONTROLAUZIVATEL userKP;
    private bbSTREDISKO center;

    /// <summary>
    /// IDs of the vehicle and trailer the models were loaded for. UpdateReport compares them with
    /// the IDs on selectdriver and calls the update helpers when they differ. Both start at 0 and
    /// are written by ref through the load and update calls.
    /// </summary>
    private long ID_KVOZIDLOMODEL = 0;
    private long ID_KPRIVESMODEL = 0;

    /// <summary>
    /// Filled by ref in PrepareNorms. When Fault is non-null its errors are used; otherwise the
    /// Faults collection is used.
    /// </summary>
    private AetrResult Fault;
    private AetrResults Faults = new AetrResults();

    /// <summary>
    /// Set by the vehicle and trailer click handlers and by the tachograph warnings. While set,
    /// UpdateReport calls the update helper again and passes the flag by ref.
    /// </summary>
    private bool CarModelDone = false;
    private bool TrailserModelDone = false;
    /// <summary>
    /// True only during the nested UpdateReport call made after a tachograph warning. This stops
    /// the nested pass from showing the warning and recursing again.
    /// </summary>
    private bool TachoWarnActive = false;

    /// <summary>
    /// Passed by ref into the settings helpers in MakeReport, UpdateReport and the click handlers;
    /// UpdateReport saves the user or reloads the image while they are set.
    /// </summary>
    private bool UserSettingsDone = false;
    private bool UserSettingsCreate = false;

    /// <summary>
    /// Returned by GetImage for USER_SETTING_IH_1. When it is null, UpdateReport makes the image
    /// item non-printable.
    /// </summary>
    private Image UserImage = null;

    /// <summary>
    /// CheckText1 and CheckText2 receive the two wrapped pieces of the notes text from SetText.
    /// CheckTemp and CheckTexts are reset on each rebuild and filled by KodAddNew;
    /// CreateXmlDocument writes the CheckTexts entries.
    /// </summary>
    private string CheckText1 = string.Empty;
    private string CheckText2 = string.Empty;
    private string CheckText3 = string.Empty;
    private string CheckTemp = string.Empty;
    private List<string> CheckTexts = new List<string>();
    /// <summary>
    /// Passed to Archive by the save handler; CreateXmlDocument takes the file data and context
    /// name of its first entry.
    /// </summary>
    private List<ExportData> spawExpData = new List<ExportData>();

    private string MainPDFBase64 = string.Empty;
    /// <summary>
    /// Running counter that is reset to 0 on each rebuild and shared by ref across all KodAddNew
    /// calls of one pass.
    /// </summary>
    private int CHECK_ID = 0;

    private DateTime CheckDateErr = new DateTime(2000, 1, 1);

    /// <summary>
    /// When it is true after the click handlers, ActiveItemClicked clears it and skips its closing
    /// rebuild that one time.
    /// </summary>
    private bool HelpDone = false;

    #endregion

    #region Reports

    /// <summary>
    /// Stores the four parameters, then uses one database commander to load the inspector, their
    /// user record and centre, and the vehicle and trailer. It runs first-time setup when needed
    /// and finally reloads the template and builds the document. The commander is disposed before
    /// the image is read and before rendering.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      info = reportparams.Info;
      Kontrola = reportparams.Kontrola;
      selectdriver = reportparams.KontrolaRidici;
      Driver = reportparams.DataDriver;
      this.reportparams = reportparams;

      using (bbDBCommander dbCmd = info.Database.CreateCommander())
      {
        // The centre below is found through the inspector's user ID, so userKP must be loaded
        // first.
        userKP = r9XX.LoadUser(dbCmd, Kontrola);
        useropis = bbKONTROLAUZIVATEL.Load(dbCmd, Kontrola.ID_KONTROLA, Kontrola.ID_UZIVATEL);

        #region Center

        bbUZIVATEL u = bbUZIVATEL.LoadByID(dbCmd, userKP.ID_UZIVATEL);
        center = bbSTREDISKO.LoadByID(dbCmd, u.ID_STREDISKA);

        #endregion

        // LoadCar and LoadTrailer also set the model IDs by ref; UpdateReport later compares them
        // with the driver record's IDs.
        car = r9XX.LoadCar(dbCmd, selectdriver, ref ID_KVOZIDLOMODEL);
        trailser = r9XX.LoadTrailer(dbCmd, selectdriver, ref ID_KPRIVESMODEL);

        #region FirstInit

        // The key ReportID + TYPE_TEXT works as a marker in the driver's Params: an empty value
        // means this report has not yet been set up for this record. FirstInit then runs with the
        // report's setting keys, and the marker and ERROR_00 are set to SETTER_1, so later opens
        // skip this block and start with ERROR_00 set.
        if (selectdriver.Params.GetString(ReportID + bm.TYPE_TEXT) == string.Empty)
        {
          r9XX.FirstInit(info, Kontrola, userKP, new string[] { bm.REPORT_SETTING_UIN_1, bm.REPORT_SETTING_UIN_2, bm.REPORT_SETTING_UIN_3, bm.REPORT_SETTING_UIN_4, bm.USER_CBX_1 }, new string[] { bm.USER_SETTING_IH_1 }, ref UserSettingsCreate, ref UserSettingsDone);
          selectdriver.Params.SetString(ReportID + bm.TYPE_TEXT, bm.SETTER_1);
          selectdriver.Params.SetString(bm.ERROR_00, bm.SETTER_1);
        }

        #endregion

      }
      // Read after the database block; GetImageBlob may change UserSettingsDone by ref.
      UserImage = r9XX.GetImageBlob(userKP, bm.USER_SETTING_IH_1, ref UserSettingsDone);
      SetTemplate();

      // The first render uses the state loaded above; later renders come from ActiveItemClicked.
      UpdateReport();
    }

    /// <summary>
    /// Rebuilds the whole document from the fields and Params stores. It is called after
    /// MakeReport, after most clicks, and once from inside itself after a tachograph warning. It
    /// changes the global language for its duration and also writes the check flags back into
    /// selectdriver.Params, so it has effects beyond the document.
    /// </summary>
    public void UpdateReport()
    {
      // The language switch below is global, so the application's language is saved here and
      // restored at the end.
      string Language = bbApp.Lng.LOC_CODE_CURRENT;

      #region Language

      // An empty value means no presentation language was chosen and the application language is
      // kept. ActiveItemClicked stores the clicked language item's name under this key; LANG_RESET
      // stores empty.
      string PresentationLanguage = selectdriver.Params.GetString(ReportID + bm.TYPE_PROKONTROLA);
      if (PresentationLanguage != string.Empty)
      {
        bbApp.Lng.LOC_CODE_CURRENT = PresentationLanguage;
      }
      // Localizes on every pass, so switching back to the application language also takes effect.
      Template.Localize(this.GetType(), null);

      #endregion

      #region Update User

      // Saves pending user settings, then reloads the image if the settings flag asks for it.
      if (UserSettingsCreate) r9XX.UpdateUser(info, ref userKP, ref UserSettingsCreate);
      if (UserSettingsDone) UserImage = r9XX.GetImageBlob(userKP, bm.USER_SETTING_IH_1, ref UserSettingsDone);

      #endregion

      #region Car and Trailer

      // The first call runs when the driver record now points to a different vehicle than the
      // loaded model. The second runs when a click or warning set CarModelDone and a vehicle is
      // loaded. Both can run in one pass. The trailer lines follow the same pattern.
      if (ID_KVOZIDLOMODEL != selectdriver.ID_KVOZIDLO) r9XX.UpdateCar(info, selectdriver, ref car, ref ID_KVOZIDLOMODEL, ref CarModelDone);
      if (CarModelDone && car != null) r9XX.UpdateCar(info, selectdriver, ref car, ref ID_KVOZIDLOMODEL, ref CarModelDone);
      if (ID_KPRIVESMODEL != selectdriver.ID_KPRIVES) r9XX.UpdateTrailer(info, selectdriver, ref trailser, ref ID_KPRIVESMODEL, ref TrailserModelDone);
      if (TrailserModelDone && trailser != null) r9XX.UpdateTrailer(info, selectdriver, ref trailser, ref ID_KPRIVESMODEL, ref TrailserModelDone);

      #endregion

      // Resets the accumulators so a rebuild does not add to the previous pass's check texts;
      // CheckTexts is cleared below.
      CheckTemp = string.Empty;
      CHECK_ID = 0;

      #region Doc prepare

      // The document is emptied and both blocks are recreated. MAIN is selected first, and FAULT
      // is selected later, before the check fields are written.
      Pages.ClearDocument();
      CheckTexts.Clear();
      AddBlock(bm.MAIN);
      AddBlock(bm.FAULT);
      SelectBlock(bm.MAIN);

      #endregion

      #region Load language, load picture, install user

      r9XX.UpdateLang(this, PresentationLanguage, new string[] {
                       bm.REPORT_MAIN_SOUHLAS, bm.REPORT_MAIN_NESOUHLAS,
                       bm.REPORT_ERROR_SOUHLAS, bm.REPORT_ERROR_NESOUHLAS });

      // The image item is printed only when a user image exists.
      if (UserImage == null)
      {
        SetValue(bm.USER_IH_IMG, bm.PRINTABLE, false);
      }
      else
      {
        SetValue(bm.USER_IH_IMG, bm.PRINTABLE, true);
      }

      // The save and refresh controls are printable only when the current language code equals
      // bm.REPORT_MAIN_NESOUHLAS. UpdateInfoCheck uses the same test for its editable header and
      // missing-value markings.
      if (bbApp.Lng.LOC_CODE_CURRENT == bm.REPORT_MAIN_NESOUHLAS)
      {
        SetValue(bm.SpController_Refresh, bm.PRINTABLE, true);
        SetValue(bm.SpController_Save, bm.PRINTABLE, true);
      }
      else
      {
        SetValue(bm.SpController_Refresh, bm.PRINTABLE, false);
        SetValue(bm.SpController_Save, bm.PRINTABLE, false);
      }

      #endregion

      #region Norms Load

      // Fills Fault and Faults by ref; the message list is built from them further down.
      rXXX.PrepareNorms(this, Driver, selectdriver, ref Fault, ref Faults);

      #endregion

      #region Report

      r9XX.SetValueZam(this, center, userKP);
      // Static helper, called with this report and the loaded state.
      UpdateInfoCheck(this, info, Kontrola, selectdriver, userKP);

      // The amount and currency are written first. The header is printable when the currency is
      // non-blank after Trim or the amount is above 0. The stamp test below can still override all
      // of this.
      SetValue(bm.REPORT_MAIN_UOKIK, bm.VALUE_TEXT, Kontrola.POKUTA.ToString());
      SetValue(bm.USER_MENA, bm.VALUE_TEXT, Kontrola.MENA);
      if (Kontrola.MENA.Trim() != string.Empty || Kontrola.POKUTA > 0)
      {
        SetValue(bm.REPORT_MAIN_UOKIK_HEADER, bm.PRINTABLE, true);
      }
      else
      {
        SetValue(bm.REPORT_MAIN_UOKIK_HEADER, bm.PRINTABLE, false);
      }

      // The combo is shown only under the culture named bm.cs_CZ. The stored user value is written
      // only when non-empty, so otherwise the template's text stays.
      if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == bm.cs_CZ)
      {
        SetValue(bm.USER_CBX_1, bm.PRINTABLE, true);
        string buffer = userKP.Params.GetString(bm.USER_CBX_1);

        if (buffer != string.Empty)
        {
          SetValue(bm.USER_CBX_1, bm.VALUE_TEXT, buffer);
        }
      }

      // Unless the stamp flag is SETTER_1, the amount text becomes bm.REQUIRE_POKUTA, the currency
      // is emptied and all three items are hidden. Example: POKUTA 500 with an empty stamp shows
      // the header above and hides it here. INTERVAL sets the stamp whenever a positive amount is
      // entered.
      if (selectdriver.Params.GetString(bm.REPORT_MAIN_STAMP) != bm.SETTER_1)
      {
        SetValue(bm.REPORT_MAIN_UOKIK, bm.VALUE_TEXT, bm.REQUIRE_POKUTA);
        SetValue(bm.REPORT_MAIN_UOKIK, bm.PRINTABLE, false);
        SetValue(bm.USER_MENA, bm.VALUE_TEXT, string.Empty);
        SetValue(bm.USER_MENA, bm.PRINTABLE, false);
        SetValue(bm.REPORT_MAIN_UOKIK_HEADER, bm.PRINTABLE, false);
      }

      r9XX.SetValue(this, car, trailser);
      r9XX.SetValue(this, Kontrola);
      r9XX.SetValue(this, selectdriver);

      // Passes the two numbers in the order CISLO_OP, then CISLOPASU. Without a driver record the
      // field is deactivated.
      if (selectdriver != null) r9XX.SetValueTableFirstNotNull(this, bm.OPERATOR, new string[] { selectdriver.CISLO_OP, selectdriver.CISLOPASU });
      else r9XX.SetValueDeActive(this, bm.OPERATOR);

      r9XX.SetValue(this, Kontrola, selectdriver);

      // The RZ flag decides whether the period and year fields print. The values of all four keys
      // are written from Params just below either way.
      bool protokolRZ = rXXX.GetBool(selectdriver, bm.PROKONTROLA_RZ);

      if (protokolRZ == true)
      {
        SetValue(bm.PROKONTROLA_OBDOBI, bm.PRINTABLE, true);
        SetValue(bm.PROKONTROLA_ROK, bm.PRINTABLE, true);
      }
      else
      {
        SetValue(bm.PROKONTROLA_OBDOBI, bm.PRINTABLE, false);
        SetValue(bm.PROKONTROLA_ROK, bm.PRINTABLE, false);
      }

      rXXX.SetValue(this, selectdriver, bm.PROKONTROLA_NONE);
      rXXX.SetValue(this, selectdriver, bm.PROKONTROLA_RZ);
      rXXX.SetValue(this, selectdriver, bm.PROKONTROLA_OBDOBI);
      rXXX.SetValue(this, selectdriver, bm.PROKONTROLA_ROK);

      #endregion

      // The single Fault takes priority over the Faults collection when PrepareNorms set it.
      AetrMessages messages;
      if (Fault != null) messages = r9XX.GetErrors(Fault, selectdriver);
      else
        messages = r9XX.GetErrors(Faults, selectdriver);

      // Adds user-entered messages whose end time lies in (CAS_OD, CAS_DO] and that have both User
      // and Printable set. Example: for a record from 08:00 to 18:00, a message ending at 08:00 is
      // left out and one ending at 18:00 is included.
      foreach (AetrMessage buffer in Driver.Aetr.UserMessages)
      {
        if (buffer.CAS_DO > selectdriver.CAS_OD && buffer.CAS_DO <= selectdriver.CAS_DO)
        {
          if (buffer.User == true && buffer.Printable == true) messages.Add(buffer);
        }
      }

      // Collects the distinct message types in first-seen order. Example: messages of types A, B,
      // A give [A, B], so KodAddNew runs twice and gets the full message list each time.
      List<Type> faunts = new List<Type>();
      foreach (AetrMessage fault in messages)
      {
        Type faunt = fault.GetType();
        if (!faunts.Contains(faunt)) faunts.Add(faunt);
      }

      foreach (Type faunt in faunts)
      {
        // CHECK_ID, CheckTemp and CheckTexts are shared by ref, so each type's call continues from
        // where the previous one left off.
        r9XX.KodAddNew(faunt, this, messages, selectdriver, ref CHECK_ID, ref CheckTemp, ref CheckTexts, bbApp.Lng.LOC_CODE_CURRENT);
      }

      // Switches to FAULT and clears the autofill keys. It then empties AET_CHECK_1 to
      // AET_CHECK_65 in both the document and Params before flags are set again, so a flag from
      // the previous pass does not stay once its message is gone.
      SelectBlock(bm.FAULT);
      r9XX.ClearAutoFillCheck(selectdriver, new string[] {
                    bm.AUTOFILL_9A01,  bm.AUTOFILL_9A02,  bm.AUTOFILL_9A03,  bm.AUTOFILL_9A04,  bm.AUTOFILL_9A05,
                    bm.AUTOFILL_9A06,  bm.AUTOFILL_9A07,  bm.AUTOFILL_10A01, bm.AUTOFILL_11A01, bm.AUTOFILL_10A01,
                    bm.AUTOFILL_11A03, bm.AUTOFILL_11A04, bm.AUTOFILL_11A05, bm.AUTOFILL_PRIVES});
      for (int i = 1; i < 66; i++)
      {
        SetValue(bm.AET_CHECK_ + i, bm.VALUE_TEXT, string.Empty);
        selectdriver.Params.SetString(bm.AET_CHECK_ + i, string.Empty);
      }

      // Each message type is mapped to the key of its check box, and that key is set to SETTER_1
      // in Params.
      foreach (Type faunt in faunts)
      {
        string controlbox = r9XX.CbxNameByType(faunt, selectdriver);

        // Tachograph messages need the vehicle, because the box to tick depends on its tachograph
        // type.
        if (controlbox == bm.CBX_TACHOGRAF)
        {
          // With no vehicle the user is warned, and the finally block raises Report_Settings_Save
          // and sets CarModelDone even if the message throws. The key stays CBX_TACHOGRAF.
          if (car == null)
          {
            try
            {
              TG_MESSAGE.Show((string)REPLNG.r996warnocarcap, (string)REPLNG.r996warnocartext, (string)REPLNG.OK, null);
            }
            finally
            {
              DoReportEvent(bm.Report_Settings_Save, null);
              CarModelDone = true;
            }
          }
          else
          {
            // Warns when the tachograph type is none of the four accepted values. After the
            // message, the nested UpdateReport runs with TachoWarnActive set, so it does not warn
            // again. The flag is cleared in finally. The outer pass then continues its loop and
            // finishes writing the document.
            if (!TachoWarnActive &&
                car.TACHOGRAF != bm.ANO &&
                car.TACHOGRAF != bm.TACHOGRAF_DIGITAL &&
                car.TACHOGRAF != bm.Tachograf_Smart &&
                car.TACHOGRAF != bm.Tachograf_Smart2)
            {
              try { TG_MESSAGE.Show((string)REPLNG.r996warnotachocap, (string)REPLNG.r996warnotachotext1 + car.SPZ + (string)REPLNG.r996warnotachotext2, (string)REPLNG.OK, null); }
              finally
              {
                DoReportEvent(bm.Report_Settings_Save, null);
                CarModelDone = true;
                TachoWarnActive = true;
                try { UpdateReport(); }
                finally { TachoWarnActive = false; }
              }
            }

            // For digital and smart units, the seven tachograph message types map to errornorm2278
            // keys; for other units they map to CBX_165_9A keys. Any other type keeps
            // CBX_TACHOGRAF.
            if (car.TACHOGRAF == bm.TACHOGRAF_DIGITAL || car.TACHOGRAF == bm.Tachograf_Smart || car.TACHOGRAF == bm.Tachograf_Smart2)
            {
              if (faunt == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf)) controlbox = bm.errornorm2278art2bod1a;
              if (faunt == typeof(n_165_msg_NespravneKalibrovanyTachograf)) controlbox = bm.errornorm2278art2bod1b;
              if (faunt == typeof(n_165_msg_NespravneOpravenyTachograf)) controlbox = bm.errornorm2278art2bod1c;
              if (faunt == typeof(n_165_msg_ChybejiciMontazniStitek)) controlbox = bm.errornorm2278art2bod1d;
              if (faunt == typeof(n_165_msg_ChybejiciPlomby)) controlbox = bm.errornorm2278art2bod1e;
              if (faunt == typeof(n_165_msg_NeprovedenaDvouletaKontrola)) controlbox = bm.errornorm2278art2bod1f;
              if (faunt == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac)) controlbox = bm.errornorm2278art2bod1g;
            }
            else
            {
              if (faunt == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf)) controlbox = bm.CBX_165_9A01;
              if (faunt == typeof(n_165_msg_NespravneKalibrovanyTachograf)) controlbox = bm.CBX_165_9A02;
              if (faunt == typeof(n_165_msg_NespravneOpravenyTachograf)) controlbox = bm.CBX_165_9A03;
              if (faunt == typeof(n_165_msg_ChybejiciMontazniStitek)) controlbox = bm.CBX_165_9A04;
              if (faunt == typeof(n_165_msg_ChybejiciPlomby)) controlbox = bm.CBX_165_9A05;
              if (faunt == typeof(n_165_msg_NeprovedenaDvouletaKontrola)) controlbox = bm.CBX_165_9A06;
              if (faunt == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac)) controlbox = bm.CBX_165_9A07;
            }

            selectdriver.Params.SetString(controlbox, bm.SETTER_1);
          }
        }

        selectdriver.Params.SetString(controlbox, bm.SETTER_1);

      }

      // Once Params holds the new flags, all 65 AET_CHECK values are copied into the document.
      for (int i = 1; i < 66; i++)
      {
        rXXX.SetValue(this, selectdriver, bm.AET_CHECK_ + i);
      }

      r9XX.UpdateAutFillCheck(this,
                    selectdriver, new string[] {
                         bm.errornorm165art9a01,
                         bm.errornorm165art9a02,
                         bm.errornorm165art9a03,
                         bm.errornorm165art9a04,
                         bm.errornorm165art9a05,
                         bm.errornorm165art9a06,
                         bm.errornorm165art9a07,
                         bm.errornorm165art10a01,
                         bm.errornorm165art11a01,
                         bm.errornorm165art10a01,
                         bm.errornorm165art11a03,
                         bm.errornorm165art11a04,
                         bm.errornorm165art11a05,
                         bm.PRIVES });

      // When KodAddNew left text in CheckTemp, it and bm.ROK_NEGATIVE come before the notes text.
      // The result is wrapped into the MAIN and FAULT fields with parts 10 and capacity 145.
      if (CheckTemp != string.Empty)
      {
        SetText((CheckTemp + bm.ROK_NEGATIVE + selectdriver.Params.GetString(bm.ERROR_05)), ref CheckText1, ref CheckText2, 10, 145);
      }
      else
      {
        SetText(selectdriver.Params.GetString(bm.ERROR_05), ref CheckText1, ref CheckText2, 10, 145);
      }

      #region End
      // Restores the language saved at the start; the nested call after a tachograph warning also
      // restores it on its own.
      bbApp.Lng.LOC_CODE_CURRENT = Language;

      #endregion
    }

    #endregion

    #region Functions

    /// <summary>
    /// Splits text into two pieces with WrapText, passing parts and capacity through. The first
    /// piece goes to ERROR_05 in MAIN and the second to AET_CHECK_12 in FAULT. The MAIN ROK_COLOR
    /// background is Transparent when there is a second piece and Silver when everything fits in
    /// the first.
    /// </summary>
    private void SetText(string text, ref string t1, ref string t2, int parts, int capacity)
    {
      r9XX.WrapText(text, ref t1, ref t2, parts, capacity);
      if (t2 != string.Empty)
      {
        SetValue(bm.MAIN, bm.ROK_COLOR, bm.VALUE_BACKGROUND, System.Drawing.Color.Transparent);
      }
      else
      {
        SetValue(bm.MAIN, bm.ROK_COLOR, bm.VALUE_BACKGROUND, System.Drawing.Color.Silver);
      }

      SetValue(bm.MAIN, bm.ERROR_05, bm.VALUE_TEXT, t1);
      SetValue(bm.FAULT, bm.AET_CHECK_12, bm.VALUE_TEXT, t2);
    }

    /// <summary>
    /// Writes the check and driver-record header fields into the report passed as rep. It is static
    /// and reads only its arguments and the global language. Under the bm.REPORT_MAIN_NESOUHLAS
    /// language it shows the inspector's header text and marks missing expert and band values in
    /// pink; otherwise UserSet fills the header and nothing is marked.
    /// </summary>
    public static void UpdateInfoCheck(bbReport rep, bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver, bbKONTROLAUZIVATEL user)
    {

      #region Data Kontrola

      rep.SetValue(bm.KONTROLA_CJ, bm.VALUE_TEXT, kontrola.CJ);

      if (bbApp.Lng.LOC_CODE_CURRENT == bm.REPORT_MAIN_NESOUHLAS)
      {
        rep.SetValue(bm.REPORT_HEAD, bm.VALUE_TEXT, user.STR_KONTROLAKONTROLAUZIVATEL);
        rep.SetValue(bm.USER_IH_LOGO_ZU, bm.PRINTABLE, false);
        rep.SetValue(bm.USER_IH_LOGO_ZU, bm.VALUE_BACKGROUND, System.Drawing.Color.Transparent);
      }
      else
      {
        r9XX.UserSet(rep, user);
      }

      rep.SetValue(bm.KONTROLA_MISTO, bm.VALUE_TEXT, kontrola.MISTO_KONTROLY);
      // The stored time is converted to local time and shown in the current culture's short date
      // and time formats.
      rep.SetValue(bm.KONTROLA_DAT, bm.VALUE_TEXT, kontrola.CAS.ToLocalTime().ToShortDateString());
      rep.SetValue(bm.KONTROLA_TIM, bm.VALUE_TEXT, kontrola.CAS.ToLocalTime().ToShortTimeString());
      // Each road flag is written in both states. The values A and N each set their own flag, and
      // either ANO1 or ANO2 sets KESS.
      if (kontrola.TYP_SILNICE == bm.VALUE_A) { rep.SetValue(bm.KONTROLA_ROAD_BOOL_A, bm.VALUE_TEXT, bm.SETTER_1); }
      else { rep.SetValue(bm.KONTROLA_ROAD_BOOL_A, bm.VALUE_TEXT, string.Empty); }

      if (kontrola.TYP_SILNICE == bm.VALUE_N) { rep.SetValue(bm.KONTROLA_ROAD_BOOL_N, bm.VALUE_TEXT, bm.SETTER_1); }
      else { rep.SetValue(bm.KONTROLA_ROAD_BOOL_N, bm.VALUE_TEXT, string.Empty); }

      if (kontrola.TYP_SILNICE == bm.ANO1 || kontrola.TYP_SILNICE == bm.ANO2)
      {
        rep.SetValue(bm.KONTROLA_ROAD_BOOL_KESS, bm.VALUE_TEXT, bm.SETTER_1);
      }
      else
      {
        rep.SetValue(bm.KONTROLA_ROAD_BOOL_KESS, bm.VALUE_TEXT, string.Empty);
      }

      #endregion

      #region Data Ridic

      if (bbApp.Lng.LOC_CODE_CURRENT == bm.REPORT_MAIN_NESOUHLAS)
      {
        // When an expert name is set, a blank code or address is filled pink. The save handler
        // blocks export in the same case.
        if (selectdriver.Params.GetString(bm.PROKONTROLA_) != string.Empty)
        {
          r9XX.SetValue(rep, selectdriver, new string[] { bm.PROKONTROLA_, bm.PROKONTROLA__1, bm.PROKONTROLA__2 });
          if (selectdriver.Params.GetString(bm.PROKONTROLA__1) == string.Empty) xxx.Reports.ReportItem.SetFillColor(rep, bm.PROKONTROLA__1, System.Drawing.Color.Pink);
          if (selectdriver.Params.GetString(bm.PROKONTROLA__2) == string.Empty) xxx.Reports.ReportItem.SetFillColor(rep, bm.PROKONTROLA__2, System.Drawing.Color.Pink);

        }
        else
        {
          r9XX.SetValueEmpty(rep, new string[] { bm.PROKONTROLA_, bm.PROKONTROLA__1, bm.PROKONTROLA__2 });
        }

        // With no band chosen, PASMO_NEVYBRANO is filled pink; the save handler also refuses to
        // export then.
        if (kontrola.Params.GetString(bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS) == string.Empty &&
            kontrola.Params.GetString(bm.PASMO_VNITROSTATNI_DALKOVY) == string.Empty &&
            kontrola.Params.GetString(bm.PASMO_DALKOVE_A_MEZINARODNI) == string.Empty &&
            kontrola.Params.GetString(bm.PASMO_MEZINARODNI_3500) == string.Empty)
        {
          rep.SetValue(bm.PASMO_NEVYBRANO, bm.VALUE_FILL, System.Drawing.Color.Pink);
        }
      }
      else
      {
        r9XX.SetValue(rep, selectdriver, new string[] { bm.PROKONTROLA_, bm.PROKONTROLA__1, bm.PROKONTROLA__2 });
      }

      r9XX.SetValue(rep, kontrola, new string[] { bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS, bm.PASMO_VNITROSTATNI_DALKOVY, bm.PASMO_DALKOVE_A_MEZINARODNI, bm.PASMO_MEZINARODNI_3500 });

      // The period start and end of the driver record, in local time, followed by the number of
      // checked days.
      rep.SetValue(bm.KONTROLA_DATUM_OD, bm.VALUE_TEXT, selectdriver.CAS_OD.ToLocalTime().ToShortDateString());
      rep.SetValue(bm.KONTROLA_CAS_OD, bm.VALUE_TEXT, selectdriver.CAS_OD.ToLocalTime().ToShortTimeString());
      rep.SetValue(bm.KONTROLA_DATUM_DO, bm.VALUE_TEXT, selectdriver.CAS_DO.ToLocalTime().ToShortDateString());
      rep.SetValue(bm.KONTROLA_CAS_DO, bm.VALUE_TEXT, selectdriver.CAS_DO.ToLocalTime().ToShortTimeString());
      rep.SetValue(bm.REPORT_ERROR_POCETDNU, bm.VALUE_TEXT, selectdriver.ZKONTROL_DNU.ToString());

      r9XX.SetValue(rep, selectdriver, bm.ERROR_00);
      // DateTime.MinValue means no interval is set, so the fields are emptied instead of showing
      // that date.
      if (selectdriver.Params.GetDateTime(bm.KONTROLA_INTERVAL) != DateTime.MinValue)
      {
        rXXX.SetValueTimeShort(rep, selectdriver, bm.KONTROLA_INTERVAL, bm.REPORT_ERROR_KONTROLCASDO);
        rXXX.SetValueDateShort(rep, selectdriver, bm.KONTROLA_INTERVAL, bm.REPORT_ERROR_KONTROLDATUMDO);
      }
      else
      {
        r9XX.SetValueEmpty(rep, new string[] { bm.REPORT_ERROR_KONTROLCASDO, bm.REPORT_ERROR_KONTROLDATUMDO });
      }

      r9XX.SetValueDouble(rep, selectdriver, bm.KONTROLA_TACHOZAZNAM_OD);
      r9XX.SetValueDouble(rep, selectdriver, bm.KONTROLA_TACHOZAZNAM_DO);

      r9XX.SetValue(rep, selectdriver, new string[] { bm.ERROR_07, bm.ERROR_08, bm.ERROR_09 });
      #endregion
    }

    /// <summary>
    /// Supplies the user image for USER_SETTING_IH_1 and null for any other name.
    /// </summary>
    public override Image GetImage(string name)
    {
      if (name == bm.USER_SETTING_IH_1)
        return UserImage;
      return null;
    }

    /// <summary>
    /// Opens a numeric dialog seeded with the current fine and stores the result in
    /// Kontrola.POKUTA. A positive amount sets the stamp flag, clears REPORT_MAIN_UOKIK_DATUM and
    /// sets POCET_POKUT to 1; zero or less clears the stamp and sets 0. Any exception in the block
    /// clears the stamp and count, and POKUTA keeps whatever value it had when the exception came.
    /// Cancel changes nothing.
    /// </summary>
    private void INTERVAL()
    {
      using (frmReportNumeric frm = new frmReportNumeric(Kontrola.POKUTA, 1, bm.POKUTA))
      {
        if (frm.ShowDialog() == DialogResult.OK)
        {
          try
          {
            Kontrola.POKUTA = frm.TIMESPAN;

            if (Kontrola.POKUTA > 0)
            {
              selectdriver.Params.SetString(bm.REPORT_MAIN_STAMP, bm.SETTER_1);
              selectdriver.Params.SetString(bm.REPORT_MAIN_UOKIK_DATUM, string.Empty);
              Kontrola.POCET_POKUT = 1;
            }
            else
            {
              selectdriver.Params.SetString(bm.REPORT_MAIN_STAMP, string.Empty);
              Kontrola.POCET_POKUT = 0;
            }
          }
          catch
          {
            selectdriver.Params.SetString(bm.REPORT_MAIN_STAMP, string.Empty);
            Kontrola.POCET_POKUT = 0;
          }
        }
      }
    }

    /// <summary>
    /// Dispatches a click by item name through separate if statements, so every matching branch
    /// runs, in source order. The method ends with UpdateReport to redraw the change, unless a help
    /// handler set HelpDone or a save check returned early.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {

      #region Super block

      // A language item, identified by its LockID, stores its own name as the presentation
      // language that UpdateReport switches to.
      if (item.LockID == bm.TYPE_PROKONTROLA)
      {
        r9XX.XLang(selectdriver, ReportID + bm.TYPE_PROKONTROLA, item.Name);
      }
      if (item.Name == bm.LANG_RESET)
      {
        r9XX.XLang(selectdriver, ReportID + bm.TYPE_PROKONTROLA, string.Empty);
      }

      #endregion

      #region Refresh block

      // Refresh items raise Report_Refresh; the driver and operator items raise R1_Preview.
      if (item.Name == bm.REFRESH_1 ||
          item.Name == bm.REFRESH_2 ||
          item.Name == bm.REFRESH_3 ||
          item.Name == bm.REFRESH_4 ||
          item.Name == bm.REFRESH_5 ||
          item.Name == bm.REFRESH_6)
      {
        DoReportEvent(bm.Report_Refresh, null);
      }

      if (item.Name == bm.RIDIC_1 ||
          item.Name == bm.RIDIC_2 ||
          item.Name == bm.RIDIC_3 ||
          item.Name == bm.RIDIC_4 ||
          item.Name == bm.OPERATOR ||
          item.Name == bm.RIDIC_5 ||
          item.Name == bm.RIDIC_6 ||
          item.Name == bm.RIDIC_7 ||
          item.Name == bm.RIDIC_8 ||
          item.Name == bm.RIDIC_9)
      {
        DoReportEvent(bm.R1_Preview, null);
      }

      // After the settings event, CarModelDone makes the next UpdateReport call UpdateCar again.
      // The trailer items below do the same with Report_Settings_Create and TrailserModelDone.
      if (item.Name == bm.CAR_1 ||
          item.Name == bm.CAR_2 ||
          item.Name == bm.CAR_3 ||
          item.Name == bm.CAR_4 ||
          item.Name == bm.CAR_5 ||
          item.Name == bm.CAR_6)
      {
        DoReportEvent(bm.Report_Settings_Save, null);
        CarModelDone = true;
      }

      if (item.Name == bm.TRAILER_1 ||
          item.Name == bm.TRAILER_2 ||
          item.Name == bm.TRAILER_3 ||
          item.Name == bm.TRAILER_4)
      {
        DoReportEvent(bm.Report_Settings_Create, null);
        TrailserModelDone = true;
      }

      if (item.Name == bm.KONTROLA_CJ)
      {
        DoReportEvent(bm.SETTING_R1__SM, null);
      }

      if (item.Name == bm.KONTROLA_MISTO ||
          item.Name == bm.KONTROLA_ROAD_BOOL_A ||
          item.Name == bm.KONTROLA_ROAD_BOOL_N ||
          item.Name == bm.KONTROLA_ROAD_BOOL_KESS)
      {
        DoReportEvent(bm.Report_Settings_Place, null);
      }

      #endregion

      #region DataBase settings

      // Edits or deletes the user image through the settings flags; UpdateReport then reloads the
      // image while UserSettingsDone is set.
      if (item.Name == bm.USER_SETTING_IH_1)
      {
        r9XX.XFileDB(info, userKP, item.Name, ref UserImage, ref UserSettingsCreate, ref UserSettingsDone);
      }

      if (item.Name == bm.USER_IH_IMG)
      {
        r9XX.XFileDel(info, userKP, bm.USER_SETTING_IH_1, ref UserSettingsDone, ref UserSettingsCreate);
      }

      if (item.Name == bm.REPORT_SETTING_UIN_1)
      {
        rXXX.XTextDB(info, userKP, item.Name, ref UserSettingsCreate);
      }

      if (item.Name == bm.REPORT_SETTING_UIN_2)
      {
        rXXX.XTextDB(info, userKP, item.Name, ref UserSettingsCreate);
      }

      if (item.Name == bm.REPORT_SETTING_UIN_3)
      {
        rXXX.XTextDB(info, userKP, item.Name, ref UserSettingsCreate);
      }

      if (item.Name == bm.REPORT_SETTING_UIN_4)
      {
        rXXX.XTextDB(info, userKP, item.Name, ref UserSettingsCreate);
      }

      // A click on REPORT_HEAD edits the USER_IH_LOGO setting, and USER_IH_LOGO_ZU deletes that
      // same setting.
      if (item.Name == bm.REPORT_HEAD)
      {
        rXXX.XTextDB(info, userKP, bm.USER_IH_LOGO, ref UserSettingsCreate);
      }

      if (item.Name == bm.USER_IH_LOGO_ZU)
      {
        r9XX.ItemDeleteDB(info, userKP, bm.USER_IH_LOGO, ref UserSettingsCreate);
      }

      if (item.Name == bm.PROKONTROLA_)
      {
        rXXX.XText(selectdriver, item.Name);
      }

      if (item.Name == bm.PROKONTROLA__1)
      {
        rXXX.XText(selectdriver, item.Name);
      }

      if (item.Name == bm.PROKONTROLA__2)
      {
        rXXX.XText(selectdriver, item.Name);
      }

      if (item.Name == bm.ERROR_02)
      {
        // Edits a number on the vehicle model and sets CarModelDone by ref.
        r9XX.XNumericDB(info, car, item.Name, ref CarModelDone);
      }

      // Editing the interval clears ERROR_00 once a date is stored, and ticking ERROR_00 below
      // resets the interval to MinValue. Example: picking a date after ERROR_00 was set leaves
      // only the date, and ticking ERROR_00 afterwards leaves only the flag.
      if (item.Name == bm.REPORT_ERROR_KONTROLDATUMDO || item.Name == bm.REPORT_ERROR_KONTROLCASDO)
      {
        r9XX.XDate(selectdriver, bm.KONTROLA_INTERVAL, bm.DEFINED_DATUMCAS);
        if (selectdriver.Params.GetDateTime(bm.KONTROLA_INTERVAL) != System.DateTime.MinValue)
        {
          selectdriver.Params.SetString(bm.ERROR_00, string.Empty);
        }
      }

      if (item.Name == bm.USER_CBX_1)
      {
        r9XX.XComboDB(info, userKP, item.Name, ref UserSettingsCreate);
      }

      if (item.Name == bm.ERROR_00)
      {
        rXXX.XCheck(selectdriver, item.Name);

        if (selectdriver.Params.GetString(bm.ERROR_00) == bm.SETTER_1)
        {
          selectdriver.Params.SetDateTime(bm.KONTROLA_INTERVAL, DateTime.MinValue);
        }
      }

      if (item.Name == bm.ERROR_05)
      {
        rXXX.XText(selectdriver, item.Name);
      }

      if (item.Name == bm.KONTROLA_TACHOZAZNAM_OD)
      {
        rXXX.XTextToDouble(selectdriver, item.Name);
      }

      if (item.Name == bm.KONTROLA_TACHOZAZNAM_DO)
      {
        rXXX.XTextToDouble(selectdriver, item.Name);
      }

      if (item.Name == bm.ERROR_07)
      {
        rXXX.XCheck(selectdriver, item.Name);
      }

      if (item.Name == bm.ERROR_08)
      {
        rXXX.XCheck(selectdriver, item.Name);
      }

      if (item.Name == bm.ERROR_09)
      {
        rXXX.XCheck(selectdriver, item.Name);
      }

      // Each call gets the clicked key and the keys listed with it. NONE is given RZ, OBDOBI and
      // ROK; RZ is given NONE; OBDOBI and ROK are given each other.
      if (item.Name == bm.PROKONTROLA_NONE)
      {
        r9XX.XCheckOtherClear(selectdriver, item.Name, new string[] { bm.PROKONTROLA_RZ, bm.PROKONTROLA_OBDOBI, bm.PROKONTROLA_ROK });
      }

      if (item.Name == bm.PROKONTROLA_RZ)
      {
        r9XX.XCheckOtherClear(selectdriver, item.Name, bm.PROKONTROLA_NONE);
      }

      if (item.Name == bm.PROKONTROLA_OBDOBI)
      {
        r9XX.XCheckOtherClear(selectdriver, item.Name, bm.PROKONTROLA_ROK);
      }

      if (item.Name == bm.PROKONTROLA_ROK)
      {
        r9XX.XCheckOtherClear(selectdriver, item.Name, bm.PROKONTROLA_OBDOBI);
      }

      if (item.Name == bm.REPORT_MAIN_UOKIK)
      {
        // Edits the fine; the rebuild at the end then applies the stamp rule in UpdateReport.
        INTERVAL();
      }

      if (item.Name == bm.USER_MENA)
      {
        r9XX.XComboCurrency(Kontrola);
      }

      // Clicking the fine header resets the currency, amount, stamp and count together.
      if (item.Name == bm.REPORT_MAIN_UOKIK_HEADER)
      {
        Kontrola.MENA = string.Empty;
        Kontrola.POKUTA = 0;
        selectdriver.Params.SetString(bm.REPORT_MAIN_STAMP, string.Empty);
        Kontrola.POCET_POKUT = 0;
      }

      if (item.Name == bm.REPORT_MAIN_CHECK_1)
      {
        rXXX.XCheck(selectdriver, item.Name);
      }

      if (item.Name == bm.REPORT_MAIN_STAMP)
      {
        // The stamp and REPORT_MAIN_UOKIK_DATUM are given each other, in line with INTERVAL
        // clearing the date when it sets the stamp.
        r9XX.XCheckOtherClear(selectdriver, item.Name, bm.REPORT_MAIN_UOKIK_DATUM);
      }

      if (item.Name == bm.REPORT_MAIN_CHECK_2)
      {
        rXXX.XCheck(selectdriver, item.Name);
      }

      if (item.Name == bm.REPORT_MAIN_CHECK_3)
      {
        rXXX.XCheck(selectdriver, item.Name);
      }

      if (item.Name == bm.REPORT_MAIN_UOKIK_DATUM)
      {
        r9XX.XCheckOtherClear(selectdriver, item.Name, bm.REPORT_MAIN_STAMP);
      }

      // The two range flags work as a pair that may also be empty: setting one sets the other to
      // NE, and clicking a set flag clears only that flag. Example: domestic ANO, then a click on
      // international gives international ANO and domestic NE. The goods and persons pair below
      // works the same way.
      if (item.Name == bm.FIR_VNITROSTATNI)
      {
        if (Kontrola.FIR_VNITROSTATNI == bm.ANO)
        {
          Kontrola.FIR_VNITROSTATNI = bm.NE;
        }
        else
        {
          Kontrola.FIR_VNITROSTATNI = bm.ANO;
          Kontrola.FIR_MEZINARODNI = bm.NE;
        }
      }

      if (item.Name == bm.FIR_MEZINARODNI)
      {
        if (Kontrola.FIR_MEZINARODNI == bm.ANO)
        {
          Kontrola.FIR_MEZINARODNI = bm.NE;
        }
        else
        {
          Kontrola.FIR_MEZINARODNI = bm.ANO;
          Kontrola.FIR_VNITROSTATNI = bm.NE;
        }
      }

      if (item.Name == bm.FIR_ZBOZI)
      {
        if (Kontrola.FIR_ZBOZI == bm.ANO)
        {
          Kontrola.FIR_ZBOZI = bm.NE;
        }
        else
        {
          Kontrola.FIR_ZBOZI = bm.ANO;
          Kontrola.FIR_OSOBY = bm.NE;
        }
      }

      if (item.Name == bm.FIR_OSOBY)
      {
        if (Kontrola.FIR_OSOBY == bm.ANO)
        {
          Kontrola.FIR_OSOBY = bm.NE;
        }
        else
        {
          Kontrola.FIR_OSOBY = bm.ANO;
          Kontrola.FIR_ZBOZI = bm.NE;
        }
      }

      // Each of the four band keys in the check's Params is given the other three.
      if (item.Name == bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS)
      {
        r9XX.XCheckOtherClear(Kontrola, item.Name, new string[] { bm.PASMO_VNITROSTATNI_DALKOVY, bm.PASMO_DALKOVE_A_MEZINARODNI, bm.PASMO_MEZINARODNI_3500 });
      }

      if (item.Name == bm.PASMO_VNITROSTATNI_DALKOVY)
      {
        r9XX.XCheckOtherClear(Kontrola, item.Name, new string[] { bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS, bm.PASMO_DALKOVE_A_MEZINARODNI, bm.PASMO_MEZINARODNI_3500 });
      }

      if (item.Name == bm.PASMO_DALKOVE_A_MEZINARODNI)
      {
        r9XX.XCheckOtherClear(Kontrola, item.Name, new string[] { bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS, bm.PASMO_VNITROSTATNI_DALKOVY, bm.PASMO_MEZINARODNI_3500 });
      }

      if (item.Name == bm.PASMO_MEZINARODNI_3500)
      {
        r9XX.XCheckOtherClear(Kontrola, item.Name, new string[] { bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS, bm.PASMO_VNITROSTATNI_DALKOVY, bm.PASMO_DALKOVE_A_MEZINARODNI });
      }

      #endregion

      #region Checks

      // Plain check boxes toggle through XCheck; the errornorm165 keys use XCheckErr.
      if (item.Name == bm.INC_CHECK_01) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1a) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1b) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1c) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1d) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1e) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1f) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.errornorm2278art2bod1g) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_02) { rXXX.XCheck(selectdriver, item.Name); }

      if (item.Name == bm.errornorm165art9a01) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art9a02) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art9a03) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art9a04) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art9a05) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art9a06) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art9a07) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art10a01) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art11a01) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art11a03) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art11a04) { r9XX.XCheckErr(selectdriver, item.Name); }
      if (item.Name == bm.errornorm165art11a05) { r9XX.XCheckErr(selectdriver, item.Name); }

      if (item.Name == bm.PRIVES) { rXXX.XCheck(selectdriver, item.Name); }

      if (item.Name == bm.INC_CHECK_03) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_04) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_05) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A01) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_06) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A02) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A03) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A04) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A05) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A06) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.CBX_165_9A07) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_07) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_08) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_09) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_10) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_11) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_12) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_13) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_14) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_15) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_16) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_17) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_18) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_19) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_20) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_21) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_22) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_23) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_24) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_25) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_26) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_27) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_28) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_29) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_30) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_31) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_32) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_33) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_34) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_35) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_36) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_37) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_38) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_39) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_40) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_41) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_42) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_43) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_44) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_45) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_46) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_47) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_48) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_49) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_50) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_51) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_52) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_53) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_54) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_55) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_56) { rXXX.XCheck(selectdriver, item.Name); }
      if (item.Name == bm.INC_CHECK_57) { rXXX.XCheck(selectdriver, item.Name); }

      #endregion

      #region Spawdata

      // Checks the export fields in a fixed order. The first failure shows its message and
      // returns, which also skips the closing rebuild. Only when every check passes are the
      // archive and the XML written.
      if (item.Name == bm.SpController_Save)
      {
        if (center == null)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_NO_CENTER, bm.MSG_OK, null);
          return;
        }
        if (center.MESTO == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CENTER_CITY, bm.MSG_OK, null);
          return;
        }
        if (center.ULICE == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CENTER_STREET, bm.MSG_OK, null);
          return;
        }
        if (center.STAT == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CENTER_STATE, bm.MSG_OK, null);
          return;
        }
        if (center.KOD == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CENTER_CODE, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.CJ == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CHECK_NUMBER, bm.MSG_OK, null);
          return;
        }
        if (userKP.JMENO == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_USER_FIRSTNAME, bm.MSG_OK, null);
          return;
        }
        if (userKP.PRIJMENI == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_USER_LASTNAME, bm.MSG_OK, null);
          return;
        }
        if (userKP.OSOBNICISLO == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_USER_PERSONALNO, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.MISTO_KONTROLY == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION_PLACE, bm.MSG_CHECK_PLACE, bm.MSG_OK, null);
          return;
        }
        if (car == null)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_NO_CAR, bm.MSG_OK, null);
          return;
        }
        if (car.DRUH.Trim() == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CAR_KIND, bm.MSG_OK, null);
          return;
        }
        if (car.STATEVID.Trim() == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_CAR_STATE, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.FRM_NAZEV == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIRM_NAME, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.FRM_ICO_NOGUID == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIRM_ICO, bm.MSG_OK, null);
          return;
        }
        // For a firm in the state bm.STATE_CZ, the ID without its suffix must be exactly 8
        // characters long.
        if (Kontrola.FRM_STAT == bm.STATE_CZ && Kontrola.FRM_ICO_NOGUID.Length != 8)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIRM_ICO_LENGTH, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.FRM_MESTO == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIRM_CITY, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.FRM_ULICE == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIRM_STREET, bm.MSG_OK, null);
          return;
        }
        if (Kontrola.FRM_STAT == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIRM_STATE, bm.MSG_OK, null);
          return;
        }
        if (selectdriver.DATNAROZ == DateTime.MinValue)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_DRIVER_BIRTH, bm.MSG_OK, null);
          return;
        }
        if (selectdriver.STAT.Trim() == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_DRIVER_STATE, bm.MSG_OK, null);
          return;
        }
        if (selectdriver.MESTO == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_DRIVER_CITY, bm.MSG_OK, null);
          return;
        }
        if (selectdriver.ULICE == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_DRIVER_STREET, bm.MSG_OK, null);
          return;
        }
        // Once an expert name is entered, both the expert code and address become required.
        if (selectdriver.Params.GetString(bm.PROKONTROLA_) != string.Empty)
        {
          if (selectdriver.Params.GetString(bm.PROKONTROLA__1) == string.Empty)
          {
            TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_EXPERT_CODE, bm.MSG_OK, null);
            return;
          }
          if (selectdriver.Params.GetString(bm.PROKONTROLA__2) == string.Empty)
          {
            TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_EXPERT_ADDRESS, bm.MSG_OK, null);
            return;
          }
        }
        // At least one flag of each pair (domestic or international, goods or persons) must be
        // set.
        if (!Kontrola.FIR_VNITROSTATNI_BOOL && !Kontrola.FIR_MEZINARODNI_BOOL)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIR_RANGE, bm.MSG_OK, null);
          return;
        }
        if (!Kontrola.FIR_ZBOZI_BOOL && !Kontrola.FIR_OSOBY_BOOL)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_FIR_TRANSPORT, bm.MSG_OK, null);
          return;
        }
        // At least one band must be chosen; CreateXmlDocument writes the first band it finds set.
        if (Kontrola.Params.GetString(bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS) == string.Empty &&
            Kontrola.Params.GetString(bm.PASMO_VNITROSTATNI_DALKOVY) == string.Empty &&
            Kontrola.Params.GetString(bm.PASMO_DALKOVE_A_MEZINARODNI) == string.Empty &&
            Kontrola.Params.GetString(bm.PASMO_MEZINARODNI_3500) == string.Empty)
        {
          TG_MESSAGE.Show(bm.MSG_EXPORT_CAPTION, bm.MSG_PASMO, bm.MSG_OK, null);
          return;
        }

        // Archiving runs first, because CreateXmlDocument reads the first entry of spawExpData.
        Archive(spawExpData, ReportID, bm.ARCHIVE_PREFIX + Kontrola.CJ);

        SaveFileDialog save = new SaveFileDialog();
        save.DefaultExt = bm.is_xml;
        // The suggested name joins a prefix, the check's local date and time, the check number
        // with unsuitable characters replaced by '-', and the current date and time, separated by
        // bm.SPACE.
        save.FileName = bm.is_xmlP1 + Kontrola.CAS.ToLocalTime().ToString(bm.FILE_DATE_FORMAT) + bm.SPACE + Kontrola.CAS.ToLocalTime().ToString(bm.FILE_TIME_FORMAT) + bm.SPACE + xxx.FMT.CorectNameFile(Kontrola.CJ, '-') + bm.SPACE + DateTime.Now.ToString(bm.FILE_DATE_FORMAT) + bm.SPACE + DateTime.Now.ToString(bm.FILE_TIME_FORMAT);
        if (save.ShowDialog() == DialogResult.OK)
        {
          CreateXmlDocument(save.FileName);
        }

        // frmSAWO is opened with the dialog's file name once the dialog has closed.
        using (frmSAWO frm = new frmSAWO(save.FileName))
        {
          frm.ShowDialog();
        }
      }

      if (item.Name == bm.SpController_Refresh)
      {
        // The refresh control opens frmSAWO with an empty file name.
        using (frmSAWO frm = new frmSAWO(string.Empty))
        {
          frm.ShowDialog();
        }
      }

      #endregion

      #region Report

      // Each help item opens its help page; both ZHS items open the same page, and the three OZN
      // items share one.
      if (item.Name == bm.REPORT_HELP_INC)
      {
        rXXX.XHelp(bm.REPORT_HELP_INC_PAGE, ref HelpDone);
      }
      if (item.Name == bm.REPORT_HELP_PRC)
      {
        rXXX.XHelp(bm.REPORT_HELP_PRC_PAGE, ref HelpDone);
      }
      if (item.Name == bm.REPORT_HELP_ZHS)
      {
        rXXX.XHelp(bm.REPORT_HELP_ZHS_PAGE, ref HelpDone);
      }
      if (item.Name == bm.REPORT_HELP_ZHS_2)
      {
        rXXX.XHelp(bm.REPORT_HELP_ZHS_PAGE, ref HelpDone);
      }
      if (item.Name == bm.REPORT_HELP_TACHO)
      {
        rXXX.XHelp(bm.REPORT_HELP_TACHO_PAGE, ref HelpDone);
      }
      if (item.Name == bm.REPORT_HELP_OZN_1 || item.Name == bm.REPORT_HELP_OZN_2 ||
          item.Name == bm.REPORT_HELP_OZN_3)
      {
        rXXX.XHelp(bm.REPORT_HELP_OZN_PAGE, ref HelpDone);
      }
      // HelpDone is cleared here so that only the current click skips the rebuild.
      if (HelpDone)
      {
        HelpDone = false;
      }
      else
      {
        UpdateReport();
      }

      #endregion
    }

    /// <summary>
    /// Writes the export XML to path from the check, centre, inspector, vehicle, firm, driver
    /// record, collected check texts and archived PDF. It expects the save checks to have passed
    /// and spawExpData to hold the archive entry.
    /// </summary>
    private void CreateXmlDocument(string path)
    {
      // Converts the archived file bytes to Base64 before the writer opens the file.
      string buffer = spawExpData[0].FILE_DATA.ToBase64String();

      XmlWriterSettings settings = new XmlWriterSettings();
      // UTF-8 without a byte order mark. Indent is on with empty indent characters, so elements go
      // on separate lines without leading spaces, and the declaration is left out even though
      // WriteStartDocument is called.
      settings.Encoding = new System.Text.UTF8Encoding(false);
      settings.Indent = true;
      settings.IndentChars = string.Empty;
      settings.OmitXmlDeclaration = true;
      using (XmlWriter w = XmlWriter.Create(path, settings))
      {
        w.WriteStartDocument();
        // Centre block: name, then an address element with street, city and country, then
        // postcode, phone and e-mail only when non-empty.
        w.WriteStartElement(bm.XML_ROOT);
        w.WriteStartElement(bm.s_deviceINFO__);
        w.WriteStartElement(bm.s_deviceREPO__);
        w.WriteStartElement(bm.s_deviceNAME__);
        w.WriteValue(center.NAZEV);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceADV);
        w.WriteStartElement(bm.s_deviceSTRE__);
        w.WriteValue(center.ULICE);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCITY__);
        w.WriteValue(center.MESTO);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCONT__);
        w.WriteValue(center.STR_STAT);
        w.WriteEndElement();
        if (center.PSC != string.Empty)
        {
          w.WriteStartElement(bm.XML_ZIP);
          w.WriteValue(center.PSC);
          w.WriteEndElement();
        }
        if (center.TELEFON != string.Empty)
        {
          w.WriteStartElement(bm.XML_TELE);
          w.WriteValue(center.TELEFON);
          w.WriteEndElement();
        }
        if (center.EMAIL != string.Empty)
        {
          w.WriteStartElement(bm.XML_MAIL);
          w.WriteValue(center.EMAIL);
          w.WriteEndElement();
        }
        w.WriteEndElement();
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceIDNU__);
        w.WriteValue(Kontrola.CJ);
        w.WriteEndElement();
        // Five user flags from the driver record's Params, in a fixed order.
        w.WriteStartElement(bm.s_deviceUSER__);
        w.WriteStartElement(bm.s_ipparamNAME1);
        w.WriteValue(selectdriver.Params.GetString(bm.REPORT_MAIN_CHECK_1));
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME2);
        w.WriteValue(selectdriver.Params.GetString(bm.REPORT_MAIN_STAMP));
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME3);
        w.WriteValue(selectdriver.Params.GetString(bm.REPORT_MAIN_CHECK_2));
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME4);
        w.WriteValue(selectdriver.Params.GetString(bm.REPORT_MAIN_CHECK_3));
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME5);
        w.WriteValue(selectdriver.Params.GetString(bm.REPORT_MAIN_UOKIK_DATUM));
        w.WriteEndElement();
        w.WriteEndElement();
        // Inspector block: centre code, name, personal number, place, and the check's local date
        // and time.
        w.WriteStartElement(bm.s_devicePERD__);
        w.WriteStartElement(bm.XML_CENTER_CODE);
        w.WriteValue(center.KOD);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_FIRST_NAME);
        w.WriteValue(userKP.JMENO);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_LAST_NAME);
        w.WriteValue(userKP.PRIJMENI);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_PERSONAL_NUMBER);
        w.WriteValue(userKP.OSOBNICISLO);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_PLACE);
        w.WriteValue(Kontrola.MISTO_KONTROLY);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME6);
        w.WriteValue(Kontrola.CAS.ToLocalTime().ToString(bm.NORMAL_DATE));
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME7);
        w.WriteValue(Kontrola.CAS.ToLocalTime().ToString(bm.NORMAL_TIME));
        w.WriteEndElement();
        // A road type of A or N is written as it is; any other value, ANO2 included, is written as
        // bm.ANO1.
        w.WriteStartElement(bm.s_ipparamNAME8);
        if (Kontrola.TYP_SILNICE != bm.VALUE_A && Kontrola.TYP_SILNICE != bm.VALUE_N)
          w.WriteValue(bm.ANO1);
        else
          w.WriteValue(Kontrola.TYP_SILNICE);
        w.WriteEndElement();
        w.WriteEndElement();
        // Vehicle elements are written empty when there is no vehicle. The save handler already
        // stops earlier in that case.
        w.WriteStartElement(bm.XML_VEHICLE);
        w.WriteStartElement(bm.XML_STA);
        if (car != null)
          w.WriteValue(car.SPZ);
        else
          w.WriteValue(string.Empty);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_MAN);
        if (car != null)
          w.WriteValue(car.DRUH);
        else
          w.WriteValue(string.Empty);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_COUNTRY);
        if (car != null)
          w.WriteValue(car.STATEVID);
        else
          w.WriteValue(string.Empty);
        w.WriteEndElement();
        w.WriteEndElement();
        // Firm block. Postcode and contact are written only when non-empty.
        w.WriteStartElement(bm.s_ipNORMA__);
        w.WriteStartElement(bm.s_deviceNAME__);
        w.WriteValue(Kontrola.FRM_NAZEV);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCODE__);
        w.WriteValue(Kontrola.FRM_ICO);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_COUNTRY);
        w.WriteValue(Kontrola.FRM_STAT);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceADV);
        w.WriteStartElement(bm.s_deviceSTRE__);
        w.WriteValue(Kontrola.FRM_ULICE);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCITY__);
        w.WriteValue(Kontrola.FRM_MESTO);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCONT__);
        w.WriteValue(Kontrola.FRM_STAT_STR);
        w.WriteEndElement();
        if (Kontrola.FRM_PSC != string.Empty)
        {
          w.WriteStartElement(bm.XML_ZIP);
          w.WriteValue(Kontrola.FRM_PSC);
          w.WriteEndElement();
        }
        if (Kontrola.FRM_KONTAKT != string.Empty)
        {
          w.WriteStartElement(bm.XML_TELE);
          w.WriteValue(Kontrola.FRM_KONTAKT);
          w.WriteEndElement();
        }
        w.WriteEndElement();
        w.WriteEndElement();
        // Driver block. An empty card number is written as bm.XML_NULL, and the passport element
        // is left out when empty.
        w.WriteStartElement(bm.XML_REZ);
        w.WriteStartElement(bm.s_deviceNAME__);
        w.WriteValue(selectdriver.STR_RIDIC);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_BIRTH);
        w.WriteValue(selectdriver.DATNAROZ.ToString(bm.NORMAL_DATE));
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_LIC);
        if (selectdriver.CISLOKARTY == string.Empty)
        {
          w.WriteValue(bm.XML_NULL);
        }
        else
        {
          w.WriteValue(selectdriver.CISLOKARTY);
        }
        w.WriteEndElement();
        if (selectdriver.CISLOPASU != string.Empty)
        {
          w.WriteStartElement(bm.XML_DOC);
          w.WriteValue(selectdriver.CISLOPASU);
          w.WriteEndElement();
        }
        w.WriteStartElement(bm.XML_COUNTRY);
        w.WriteValue(selectdriver.STAT);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceADV);
        w.WriteStartElement(bm.s_deviceSTRE__);
        w.WriteValue(selectdriver.ULICE);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCITY__);
        w.WriteValue(selectdriver.MESTO);
        w.WriteEndElement();
        w.WriteStartElement(bm.s_deviceCONT__);
        w.WriteValue(selectdriver.STR_STAT);
        w.WriteEndElement();
        if (selectdriver.PSC != string.Empty)
        {
          w.WriteStartElement(bm.XML_ZIP);
          w.WriteValue(selectdriver.PSC);
          w.WriteEndElement();
        }
        if (selectdriver.TELEFON != string.Empty)
        {
          w.WriteStartElement(bm.XML_TELE);
          w.WriteValue(selectdriver.TELEFON);
          w.WriteEndElement();
        }
        w.WriteEndElement();
        w.WriteEndElement();
        // The expert block appears only when a name is set. The code goes under XML_COUNTRY and
        // the address under s_deviceADV.
        if (selectdriver.Params.GetString(bm.PROKONTROLA_) != string.Empty)
        {
          w.WriteStartElement(bm.XML_EXP);
          w.WriteStartElement(bm.s_deviceNAME__);
          w.WriteValue(selectdriver.Params.GetString(bm.PROKONTROLA_));
          w.WriteEndElement();
          w.WriteStartElement(bm.XML_COUNTRY);
          w.WriteValue(selectdriver.Params.GetString(bm.PROKONTROLA__1));
          w.WriteEndElement();
          w.WriteStartElement(bm.s_deviceADV);
          w.WriteValue(selectdriver.Params.GetString(bm.PROKONTROLA__2));
          w.WriteEndElement();
          w.WriteEndElement();
        }
        // The first flag is VALUE_A when domestic is set and VALUE_N otherwise. The second is
        // VALUE_N when goods is set and VALUE_A otherwise. The third is VALUE_A only when
        // TACHOGRAF equals bm.ANO. The save checks ensure car is not null here.
        w.WriteStartElement(bm.XML_LEG);
        w.WriteStartElement(bm.s_ipparamNAME12);
        if (Kontrola.FIR_VNITROSTATNI_BOOL)
        {
          w.WriteValue(bm.VALUE_A);
        }
        else
        {
          w.WriteValue(bm.VALUE_N);
        }
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME13);
        if (Kontrola.FIR_ZBOZI_BOOL)
        {
          w.WriteValue(bm.VALUE_N);
        }
        else
        {
          w.WriteValue(bm.VALUE_A);
        }
        w.WriteEndElement();
        w.WriteStartElement(bm.s_ipparamNAME14);
        if (car.TACHOGRAF == bm.ANO)
        {
          w.WriteValue(bm.VALUE_A);
        }
        else
        {
          w.WriteValue(bm.VALUE_N);
        }
        w.WriteEndElement();
        // Writes the code of the first band found set, in a fixed order.
        w.WriteStartElement(bm.s_ipparamNAME15);
        if (Kontrola.Params.GetString(bm.PASMO_STATNI_POZEMNI_KAMION_AUTOBUS) != string.Empty)
        {
          w.WriteValue(bm.PASMO_XML_1);
        }
        else if (Kontrola.Params.GetString(bm.PASMO_VNITROSTATNI_DALKOVY) != string.Empty)
        {
          w.WriteValue(bm.PASMO_XML_2);
        }
        else if (Kontrola.Params.GetString(bm.PASMO_DALKOVE_A_MEZINARODNI) != string.Empty)
        {
          w.WriteValue(bm.PASMO_XML_3);
        }
        else if (Kontrola.Params.GetString(bm.PASMO_MEZINARODNI_3500) != string.Empty)
        {
          w.WriteValue(bm.PASMO_XML_4);
        }
        w.WriteEndElement();
        w.WriteEndElement();
        // The checked period in local time, followed by the number of days.
        w.WriteStartElement(bm.XML_FIN);
        w.WriteStartElement(bm.fi_date);
        w.WriteValue(selectdriver.CAS_OD.ToLocalTime().ToString(bm.NORMAL_DATE));
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_TIM);
        w.WriteValue(selectdriver.CAS_OD.ToLocalTime().ToString(bm.NORMAL_TIME));
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_DAMTC);
        w.WriteValue(selectdriver.CAS_DO.ToLocalTime().ToString(bm.NORMAL_DATE));
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_TIME_TO);
        w.WriteValue(selectdriver.CAS_DO.ToLocalTime().ToString(bm.NORMAL_TIME));
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_TDMTC);
        w.WriteValue(selectdriver.ZKONTROL_DNU);
        w.WriteEndElement();
        w.WriteEndElement();
        // Each check text is split on bm.inc___. Only entries that give exactly two parts are
        // written, as code and value. Example: an entry that splits into three parts is skipped.
        w.WriteStartElement(bm.XML_DET);
        foreach (string s in CheckTexts)
        {
          List<string> bts = r9XX.STR_LIST(s, bm.inc___);
          if (bts.Count == 2)
          {
            w.WriteStartElement(bm.XML_INC);
            w.WriteStartElement(bm.XML_CODE);
            w.WriteValue(bts[0]);
            w.WriteEndElement();
            w.WriteStartElement(bm.XML_VALUE);
            w.WriteValue(bts[1]);
            w.WriteEndElement();
            w.WriteEndElement();
          }
        }
        w.WriteEndElement();
        // The interval date and time are written only when an interval is set; the ERROR_00 value
        // is always written.
        w.WriteStartElement(bm.XML_INTERVAL);
        if (selectdriver.Params.GetDateTime(bm.KONTROLA_INTERVAL) != System.DateTime.MinValue)
        {
          w.WriteStartElement(bm.XML_DAMTC);
          w.WriteValue(selectdriver.Params.GetDateTime(bm.KONTROLA_INTERVAL).ToString(bm.NORMAL_DATE));
          w.WriteEndElement();
          w.WriteStartElement(bm.XML_TIME_TO);
          w.WriteValue(selectdriver.Params.GetDateTime(bm.KONTROLA_INTERVAL).ToString(bm.NORMAL_TIME));
          w.WriteEndElement();
        }
        w.WriteStartElement(bm.XML_AUTO);
        w.WriteValue(selectdriver.Params.GetString(bm.ERROR_00));
        w.WriteEndElement();
        w.WriteEndElement();
        // Notes are written only when non-empty.
        if (selectdriver.Params.GetString(bm.ERROR_05) != string.Empty)
        {
          w.WriteStartElement(bm.XML_NAVI);
          w.WriteValue(selectdriver.Params.GetString(bm.ERROR_05));
          w.WriteEndElement();
        }
        w.WriteStartElement(bm.XML_ERR);
        w.WriteStartElement(bm.XML_ODO_FROM);
        // An empty odometer value is written as bm.VALUE_A.
        if (selectdriver.Params.GetString(bm.KONTROLA_TACHOZAZNAM_OD) != string.Empty)
        {
          w.WriteValue(selectdriver.Params.GetString(bm.KONTROLA_TACHOZAZNAM_OD));
        }
        else
        {
          w.WriteValue(bm.VALUE_A);
        }
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_ODO_TO);
        if (selectdriver.Params.GetString(bm.KONTROLA_TACHOZAZNAM_DO) != string.Empty)
        {
          w.WriteValue(selectdriver.Params.GetString(bm.KONTROLA_TACHOZAZNAM_DO));
        }
        else
        {
          w.WriteValue(bm.VALUE_A);
        }
        w.WriteEndElement();
        w.WriteStartElement(bm.fi_len);
        w.WriteValue(selectdriver.Params.GetString(bm.ERROR_07));
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_COND);
        w.WriteValue(selectdriver.Params.GetString(bm.ERROR_08));
        w.WriteEndElement();
        w.WriteStartElement(bm.points_16);
        w.WriteValue(selectdriver.Params.GetString(bm.ERROR_09));
        w.WriteEndElement();
        w.WriteEndElement();
        // The fine is written only when it is positive, as the amount, bm.APPEND_POKUTA and the
        // currency joined together.
        if (Kontrola.POKUTA > 0)
        {
          w.WriteStartElement(bm.XML_UOK);
          w.WriteValue(Kontrola.POKUTA.ToString() + bm.APPEND_POKUTA + Kontrola.MENA);
          w.WriteEndElement();
        }
        // Attachment: the archive's context name, the check number and bm.is_dot as its name,
        // followed by the Base64 PDF data.
        w.WriteStartElement(bm.XML_LASTAP);
        w.WriteStartElement(bm.s_deviceNAME__);
        w.WriteValue(spawExpData[0].KONTEXT_NAME + bm.SPACE + Kontrola.CJ.ToString() + bm.is_dot);
        w.WriteEndElement();
        w.WriteStartElement(bm.XML_DATA);
        w.WriteString(buffer);
        w.WriteEndElement();
        w.WriteEndElement();
        w.WriteEndDocument();
        // Flushes the writer explicitly before the using block disposes it.
        w.Flush();
      }
    }

    #endregion
  }
}
