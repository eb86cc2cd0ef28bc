/*
 * Builds and edits an on-site inspection record for a driver from a form template, covering firm,
 * driver, co-driver, vehicle, trailer, checkbox groups and the inspecting users. MakeReport stores
 * the parameters, loads the template, reads the linked records through one database commander,
 * runs a one-time text initialisation, and then calls UpdateReport. UpdateReport saves or reloads
 * any linked record marked as changed, clears the pages, picks a goods or passenger block variant
 * through blockSuffix, and fills the items through the Update* methods in a fixed order.
 * ActiveItemClicked routes a clicked item by its name to an editing helper that writes into
 * control, controlDriver, controlUser or car, and then rebuilds the whole document unless
 * skipUpdate was set. The link id fields and the *Changed flags carry state from click handling to
 * the next UpdateReport.
 */
namespace lornerex.Welmerio.Reports
{
  using global::lornerex.App;
  using global::lornerex.DBII;
  using global::lornerex.Libs.Report;
  using global::lornerex.Welmerio.AetrIII.Core;
  using global::lornerex.Welmerio.Bussiness;
  using global::lornerex.Welmerio.Data;
  using global::lornerex.Welmerio.Objects;
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// (Formuláø: P3/G) Protokol o kontrole na místì - øidièi.
  /// </summary>
  public partial class r977POLP : milaBexReport
  {
    private bbDBAppInfo appInfo;
    private bbKONTROLA control;
    private bbKONTROLARIDICI controlDriver;
    /// <summary>
    /// Empty selects the goods variant of the header and detail blocks; a non-empty value selects
    /// the passenger variant. UpdateReport sets it before any Update* method reads it.
    /// </summary>
    private string blockSuffix = string.Empty;
    private bbKONTROLARIDICI coDriver;
    private bbKONTROLAVOZIDLA car;
    private bbKONTROLAVOZIDLA trailer;
    /// <summary>
    /// Starts as a new instance and is replaced in MakeReport by the record loaded for
    /// control.ID_UZIVATEL.
    /// </summary>
    private bbUZIVATEL user = new bbUZIVATEL();
    private bbDataIVRidic dataDriver;
    private milaBexReportParams reportParams;
    /// <summary>
    /// Every user row for this control, printed one row each in the users table at the end of
    /// UpdateReport.
    /// </summary>
    private bbKONTROLAUZIVATEL[] controlUsers;
    private bbKONTROLAUZIVATEL controlUser;
    /// <summary>
    /// Set through ref by the settings and help helpers; when true after a click, the rebuild is
    /// skipped once and the flag is cleared.
    /// </summary>
    private bool skipUpdate;
    /// <summary>
    /// The id of the co-driver last loaded; UpdateReport compares it with
    /// controlDriver.ID_KSPOLUJEZDEC to detect that another co-driver was linked. carId and
    /// trailerId play the same role for the vehicle and the trailer.
    /// </summary>
    private long coDriverId;
    private long carId;
    private long trailerId;
    /// <summary>
    /// Raised by ActiveItemClicked when an item of the linked record is clicked, and passed by ref
    /// to the r9XX update helpers on the next UpdateReport.
    /// </summary>
    private bool coDriverChanged;
    private bool carChanged;
    private bool userChanged;
    private bool trailerChanged;
    /// <summary>
    /// Passed by ref to rXXX.PrepareNorms on each rebuild, so the values persist between rebuilds
    /// of the same report instance.
    /// </summary>
    private AetrResult aetrResult;
    private AetrResults aetrResults = new AetrResults();

    /// <summary>
    /// Vytvoøí objekt reportu.
    /// </summary>
    public r977POLP()
      : base()
    {
    }
    /// <summary>
    /// Loads the template at construction, so the report has a document before MakeReport runs;
    /// MakeReport loads it again.
    /// </summary>
    public r977POLP(bbLng lng)
      : this()
    {
      this.LoadTemplate();
    }

    /// <summary>
    /// Reads the template from an embedded resource and localizes it by this report's type; each
    /// call replaces the current Template.
    /// </summary>
    private void LoadTemplate()
    {
      this.Template = bbReportItemDocument.LoadFromResource(TemplateResources.PoliceControl());
      this.Template.Localize(this.GetType(), null);
    }

    /// <summary>
    /// Vrátí ID reportu.
    /// </summary>
    public override string ReportID
    {
      get
      {
        // The same key is also the prefix of the one-time init flag that MakeReport stores in the
        // driver record's Params.
        return ReportKeys.ReportId();
      }
    }


    /// <summary>
    /// Vrátí název reportu.
    /// </summary>
    public override string ReportName
    {
      get
      {
        return REPLNG.strpolicejnikontrola;
      }
    }
    /// <summary>
    /// Vrátí popis reportu.
    /// </summary>
    public override string ReportDescription
    {
      get
      {
        return String.Empty;
      }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
      get
      {
        // Returns a new group object on each read.
        return new grpExpired();
      }
    }


    public override string[] WorkGroups
    {
      get
      {
        return new string[] { ReportKeys.WorkGroup() };
      }
    }

    /// <summary>
    /// Vrátí ikonu reportu.
    /// </summary>
    public override Image ReportIcon
    {
      get
      {
        return IconResources.PoliceControl();
      }
    }
    protected override bool LanguageEnabledCode(string language)
    {
      // The report is enabled for exactly one language key and disabled for any other.
      return language == ReportKeys.Language();
    }

    /// <summary>
    /// Vrátí pole typù parametrù, které potøebuje report na vstupu. Tento parametr nelze odvozovat!
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        // These match the four fields MakeReport reads from the parameters: Info, Kontrola,
        // KontrolaRidici and DataDriver.
        return new milaBexReportParams.ReportParamType[] { 
                milaBexReportParams.ReportParamType.AppInfo, 
                milaBexReportParams.ReportParamType.Kontrola, 
                milaBexReportParams.ReportParamType.KontrolaRidici,
                milaBexReportParams.ReportParamType.DataRidic
            };
      }
    }

    /// <summary>
    /// Vytvoøí report a to na zaèátku jednoho z bodù, RSNBuPV, driver, codriver nebo folder. Pokud je v daném režimu nìjaký parametr irelevantní, je NULL.
    /// </summary>
    /// <param name="reportparams"></param>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      // The parameters are kept in fields because UpdateReport and ActiveItemClicked reuse them
      // after MakeReport returns.
      this.appInfo = reportparams.Info;
      this.control = reportparams.Kontrola;
      this.dataDriver = reportparams.DataDriver;
      this.controlDriver = reportparams.KontrolaRidici;
      this.reportParams = reportparams;
       // Reloading here makes each MakeReport call start from a fresh template rather than the
       // document of an earlier run.
       this.LoadTemplate();
      
        // One commander serves all the loads below and is disposed at the end of the using block,
        // before any rendering starts.
        using (bbDBCommander c = this.appInfo.Database.CreateCommander())
      {

        user = bbUZIVATEL.LoadByID(c, this.control.ID_UZIVATEL);

        // controlUser is the single user record whose Params hold the editable user texts;
        // controlUsers is the full list printed in the users table.
        controlUser = r9XX.LoadUser(c, this.control);
        controlUsers = bbKONTROLAUZIVATEL.Load(c, this.control.ID_KONTROLA, this.control.ID_UZIVATEL);

        // The ref id records which co-driver was loaded, so UpdateReport can tell later when
        // controlDriver points to another one; car and trailer below work the same way.
        this.coDriver = r9XX.LoadCoDriver(c, this.controlDriver, ref coDriverId);

        this.car = r9XX.LoadCar(c, this.controlDriver, ref carId);

        this.trailer = r9XX.LoadTrailer(c, this.controlDriver, ref trailerId);
      }

      // The flag key is ReportID plus a suffix, stored in the driver record's Params; an empty
      // value means this report has not yet been initialised for this driver record.
      if (this.controlDriver.Params.GetString(this.ReportID + ReportKeys.InitFlagSuffix()) == String.Empty)
      {

        // Seeds user texts A and B on first use; userChanged is passed by ref so UpdateReport can
        // save the result on its first run.
        r9XX.FirstInitText(this.appInfo, this.control, controlUser, new string[2] { ReportKeys.UserTextA(), ReportKeys.UserTextB() }, ref this.userChanged);


        // Writing the flag value here makes every later MakeReport on the same driver record skip
        // the seeding.
        this.controlDriver.Params.SetString(this.ReportID + ReportKeys.InitFlagSuffix(), ReportKeys.InitFlagValue());


      }

      this.UpdateReport();
    }

    /// <summary>
    /// Rebuilds the whole document from the current state; it runs after MakeReport and after each
    /// click unless skipUpdate is set.
    /// </summary>
    public void UpdateReport()
    {

      // Saves the edited user texts before the document is drawn, so the fields below read the
      // saved record.
      if (this.userChanged)
      {
        r9XX.UpdateUser(appInfo, ref controlUser, ref userChanged);
      }

      // The link on controlDriver no longer matches the co-driver that was loaded, so the
      // co-driver is refreshed from the new link.
      if (this.coDriverId != this.controlDriver.ID_KSPOLUJEZDEC)
      {
        r9XX.UpdateCoDriver(appInfo, this.controlDriver, ref this.coDriver, ref coDriverId, ref coDriverChanged);
      }

      // A click on a co-driver item raised coDriverChanged; this second call runs only when a
      // co-driver is present, and can run in the same pass as the call above.
      if (this.coDriverChanged && this.coDriver != null)
      {
        r9XX.UpdateCoDriver(appInfo, this.controlDriver, ref this.coDriver, ref coDriverId, ref coDriverChanged);
      }



      // Same two-step refresh as for the co-driver: first on a changed vehicle link, then on the
      // click flag when a vehicle exists.
      if (this.carId != this.controlDriver.ID_KVOZIDLO)
      {
        r9XX.UpdateCar(appInfo, this.controlDriver, ref this.car, ref carId, ref carChanged);
      }
      if (this.carChanged && this.car != null)
      {
        r9XX.UpdateCar(appInfo, this.controlDriver, ref this.car, ref carId, ref carChanged);


      }



      // Same two-step refresh for the trailer, keyed by controlDriver.ID_KPRIVES and
      // trailerChanged.
      if (this.trailerId != this.controlDriver.ID_KPRIVES)
      {
        r9XX.UpdateTrailer(appInfo, this.controlDriver, ref this.trailer, ref trailerId, ref trailerChanged);
      }
      if (this.trailerChanged && this.trailer != null)
      {
        r9XX.UpdateTrailer(appInfo, this.controlDriver, ref this.trailer, ref trailerId, ref trailerChanged);
      }


      // Each rebuild starts from an empty document; every block is then added again below.
      this.Pages.ClearDocument();

      // Passenger flag selects the passenger suffix, but the goods flag overrides it back to
      // empty. Example: both flags true gives empty (goods); neither flag set also gives empty;
      // only the passenger flag gives the passenger suffix.
      if (this.control.FIR_OSOBY_BOOL)
      {
        blockSuffix = ReportKeys.PassengerSuffix();
      }
      else
      {
        blockSuffix = String.Empty;
      }

      if (this.control.FIR_ZBOZI_BOOL)
      {
        blockSuffix = String.Empty;
      }

      // The block name is the header key plus the suffix, so the template has to hold a block for
      // each variant.
      this.AddBlock(ReportKeys.HeaderBlock() + this.blockSuffix);

      // UpdateCar and UpdateCheckPG1 read blockSuffix, so this order depends on the suffix being
      // chosen above.
      this.UpdateTraffic();
      this.UpdateFirm();
      this.UpdateDriver();
      this.UpdateCoDriver();
      this.UpdateKon();
      this.UpdateCar();
      this.UpdateTrailer();
      this.UpdateCheckPG1();

      // Goods variant: the goods text, the trailer fields (filled a second time) and the goods
      // check items.
      if (this.blockSuffix == String.Empty)
      {

        this.SetValue(ReportKeys.GoodsField(), ReportKeys.TextProperty(), this.control.Params.GetString(ReportKeys.GoodsField()));

        this.UpdateTrailer();
        r9XX.SetValue(this, this.controlDriver, new string[3] { ReportKeys.PG1_C1(), ReportKeys.Goods1(), ReportKeys.Goods3() });
      }
      else
      {
        // Passenger variant: the three passenger texts are read from the control record, not from
        // the driver record.
        r9XX.SetValue(this, this.control, new string[3] { ReportKeys.PassengerText1(), ReportKeys.PassengerText2(), ReportKeys.PassengerText3() });

        // The combo is written only when a value is stored, so an unset combo keeps what the
        // template holds.
        if (this.control.Params.GetString(ReportKeys.PassengerCombo()) != String.Empty)
        {
          this.SetValue(ReportKeys.PassengerCombo(), ReportKeys.TextProperty(), this.control.Params.GetString(ReportKeys.PassengerCombo()));
        }
      }


      this.AddBlock(ReportKeys.DetailBlock() + this.blockSuffix);

      // Prepares the norm results for the driver data and this control; both result fields are
      // updated through ref.
      rXXX.PrepareNorms(this, this.dataDriver, this.controlDriver, ref this.aetrResult, ref this.aetrResults);

      // Takes the messages from the driver's data that fall in the checked period CAS_OD to CAS_DO
      // of this control.
      AetrMessages aetrMessages = rXXX.GetMessOnce(this.dataDriver.Aetr.Messages, this.controlDriver.CAS_OD, this.controlDriver.CAS_DO);


      r9XX.UpdateCheckboxs(this, aetrMessages, this.controlDriver, this.blockSuffix);
      // These ten check items are filled in both variants; the three below only in the passenger
      // variant.
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.AetrCheck1(), ReportKeys.AetrCheck2(), ReportKeys.AetrCheck3(), ReportKeys.AetrCheck4(), ReportKeys.AetrCheck5(), ReportKeys.AetrCheck6(), ReportKeys.AetrCheck7(), ReportKeys.AetrCheck8(), ReportKeys.AetrCheck9(), ReportKeys.AetrCheck10() });

      if (this.blockSuffix != String.Empty)
      {
        r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.AetrCheck11(), ReportKeys.AetrCheck12(), ReportKeys.AetrCheck13() });
      }

      this.UpdateCheckPG2();

      this.SetValue(ReportKeys.ControlRemark(), ReportKeys.TextProperty(), this.control.Params.GetString(ReportKeys.ControlRemark()));

      r9XX.UserSet(this, controlUser);

      r9XX.UserPersNumberSet(this, controlUser);

      // Header and footer are added even when no user rows exist, so the table frame always
      // appears; each user adds one row block with name and personal number.
      AddBlock(ReportKeys.UsersHeaderBlock());
      if (controlUsers.Length > 0)
      {
        foreach (bbKONTROLAUZIVATEL bbKONTROLAUZIVATEL in this.controlUsers)
        {
          this.AddBlock(ReportKeys.UserRowBlock());
          this.SetValue(ReportKeys.UserName(), ReportKeys.TextProperty(), bbKONTROLAUZIVATEL.STR_KONTROLAKONTROLAUZIVATEL);
          this.SetValue(ReportKeys.UserPersonalNumber(), ReportKeys.TextProperty(), bbKONTROLAUZIVATEL.OSOBNICISLO);
        }
      }
      AddBlock(ReportKeys.UsersFooterBlock());
    }

    /// <summary>
    /// Fills the kind-of-traffic and ownership texts from pairs of flags on the control record; in
    /// each pair the four conditions exclude each other, so exactly one SetValue runs per item.
    /// </summary>
    public void UpdateTraffic()
    {


      //PROVOZ - DOPLNìNÍ
      if (this.control.FIR_VNITROSTATNI_BOOL && this.control.FIR_MEZINARODNI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficKind(), ReportKeys.TextProperty(), ReportKeys.TrafficBoth());
      }

      if (this.control.FIR_VNITROSTATNI_BOOL && !this.control.FIR_MEZINARODNI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficKind(), ReportKeys.TextProperty(), REPLNG.DopVnitrostatni);
      }

      if (!this.control.FIR_VNITROSTATNI_BOOL && this.control.FIR_MEZINARODNI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficKind(), ReportKeys.TextProperty(), REPLNG.DopMezinarodni);
      }

      if (!this.control.FIR_VNITROSTATNI_BOOL && !this.control.FIR_MEZINARODNI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficKind(), ReportKeys.TextProperty(), ReportKeys.TrafficBoth());
      }


      //PROVOZ - DOPLNìNÍ
      if (this.control.FIR_VLASTNI_BOOL && this.control.FIR_CIZI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficOwnership(), ReportKeys.TextProperty(), REPLNG.DopVlastni + ReportKeys.ListSeparator() + REPLNG.DopCizi);
      }

      if (this.control.FIR_VLASTNI_BOOL && !this.control.FIR_CIZI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficOwnership(), ReportKeys.TextProperty(), REPLNG.DopVlastni);
      }

      if (!this.control.FIR_VLASTNI_BOOL && this.control.FIR_CIZI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficOwnership(), ReportKeys.TextProperty(), REPLNG.DopCizi);
      }

      if (!this.control.FIR_VLASTNI_BOOL && !this.control.FIR_CIZI_BOOL)
      {
        this.SetValue(ReportKeys.TrafficOwnership(), ReportKeys.TextProperty(), REPLNG.DopVlastni + ReportKeys.ListSeparator() + REPLNG.DopCizi);
      }



      //PROVOZ - DOPLNìNÍ
      if (this.control.Params.GetString(ReportKeys.TrafficExtra()) != String.Empty)
      {
        this.SetValue(ReportKeys.TrafficExtra(), ReportKeys.TextProperty(), this.control.Params.GetString(ReportKeys.TrafficExtra()));

      }
    }

    public void UpdateFirm()
    {
      this.SetValue(ReportKeys.FirmName(), ReportKeys.TextProperty(), this.control.FRM_NAZEV);
      // Firm address goes into one table item built from street, city and postcode.
      r9XX.SetValueTable(this, ReportKeys.FirmAddress(), this.control.FRM_ULICE, this.control.FRM_MESTO, this.control.FRM_PSC);
      r9XX.SetValueTable(this, ReportKeys.FirmIco(), this.control.FRM_ICO_NOGUID);
      r9XX.SetValueTable(this, ReportKeys.FirmState(), this.control.FRM_STAT_STR);
    }

    /// <summary>
    /// Fills the driver items from controlDriver, or blanks them all when it is null.
    /// </summary>
    public void UpdateDriver()
    {


      //DRIVER
      if (this.controlDriver != null)
      {
        // The name is first name, surname and the suffix field, joined by single spaces.
        this.SetValue(ReportKeys.DriverName(), ReportKeys.TextProperty(), this.controlDriver.JMENO + ReportKeys.Space() + this.controlDriver.PRIJMENI + ReportKeys.Space() + this.controlDriver.PRIPIS);
        r9XX.SetValueTable(this, ReportKeys.DriverAddress(), this.controlDriver.ULICE, this.controlDriver.MESTO, this.controlDriver.PSC);
        r9XX.SetValueTable(this, ReportKeys.DriverState(), this.controlDriver.STR_STAT);
        r9XX.SetValueTable(this, ReportKeys.DriverLicence(), this.controlDriver.CISLO_RP);
        r9XX.SetValueTable(this, ReportKeys.DriverBirth(), this.controlDriver.DATNAROZ);
      }
      else
      {
        this.SetValue(ReportKeys.DriverName(), ReportKeys.TextProperty(), String.Empty);
        r9XX.SetValueEmpty(this, ReportKeys.DriverAddress(), ReportKeys.DriverState(), ReportKeys.DriverLicence());
        this.SetValue(ReportKeys.DriverBirth(), ReportKeys.TextProperty(), String.Empty);
      }
    }

    /// <summary>
    /// Fills the co-driver items, or blanks them all when no co-driver was loaded.
    /// </summary>
    public void UpdateCoDriver()
    {
      //COODRIVER
      if (this.coDriver != null)
      {
        // Unlike the driver, the co-driver name is read from one ready-made field, STR_RIDIC.
        this.SetValue(ReportKeys.CoDriverName(), ReportKeys.TextProperty(), this.coDriver.STR_RIDIC);
        r9XX.SetValueTable(this, ReportKeys.CoDriverAddress(), this.coDriver.ULICE, this.coDriver.MESTO, this.coDriver.PSC);
        r9XX.SetValueTable(this, ReportKeys.CoDriverState(), this.coDriver.STR_STAT);
        r9XX.SetValueTable(this, ReportKeys.CoDriverLicence(), this.coDriver.CISLO_RP);
        r9XX.SetValueTable(this, ReportKeys.CoDriverBirth(), this.coDriver.DATNAROZ);
      }
      else
      {
        this.SetValue(ReportKeys.CoDriverName(), ReportKeys.TextProperty(), String.Empty);
        r9XX.SetValueEmpty(this, ReportKeys.CoDriverAddress(), ReportKeys.CoDriverState(), ReportKeys.CoDriverLicence());
        this.SetValue(ReportKeys.CoDriverBirth(), ReportKeys.TextProperty(), String.Empty);
      }
    }

    /// <summary>
    /// Fills the user text B, case number, control texts, date and time, place and checked period.
    /// </summary>
    public void UpdateKon()
    {

      this.SetValue(ReportKeys.UserTextB(), ReportKeys.TextProperty(), this.controlUser.Params.GetString(ReportKeys.UserTextB()));
      this.SetValue(ReportKeys.CaseNumber(), ReportKeys.TextProperty(), this.control.CJ);
      this.SetValue(ReportKeys.ControlText1(), ReportKeys.TextProperty(), this.control.Params.GetString(ReportKeys.ControlText1()));
      this.SetValue(ReportKeys.ControlText2(), ReportKeys.TextProperty(), this.control.Params.GetString(ReportKeys.ControlText2()));

      // A stored control time of DateTime.MinValue means no manual time: date and time come from
      // control.CAS converted to local time, and the clear button is hidden.
      if (this.control.Params.GetDateTime(ReportKeys.ControlTime()) == DateTime.MinValue)
      {
        this.SetValue(ReportKeys.ControlDate(), ReportKeys.TextProperty(), this.control.CAS.ToLocalTime().ToString(ReportKeys.DateFormat()));
        this.SetValue(ReportKeys.ControlTime(), ReportKeys.TextProperty(), this.control.CAS.ToLocalTime().ToString(ReportKeys.TimeFormat()));
        this.SetValue(ReportKeys.ControlTimeClear(), ReportKeys.VisibleProperty(), false);
      }
      else
      {
        this.SetValue(ReportKeys.ControlDate(), ReportKeys.TextProperty(), this.control.Params.GetDateTime(ReportKeys.ControlTime()).ToString(ReportKeys.DateFormat()));
        this.SetValue(ReportKeys.ControlTime(), ReportKeys.TextProperty(), this.control.Params.GetDateTime(ReportKeys.ControlTime()).ToString(ReportKeys.TimeFormat()));
        this.SetValue(ReportKeys.ControlTimeClear(), ReportKeys.VisibleProperty(), true);
      }
      this.SetValue(ReportKeys.Place(), ReportKeys.TextProperty(), this.control.MISTO_KONTROLY);
      // The period is CAS_OD as local time in the period format, then a separator, then the end
      // text that Fmt.GetCheckTo builds from CAS_DO in local time.
      this.SetValue(ReportKeys.Period(), ReportKeys.TextProperty(), this.controlDriver.CAS_OD.ToLocalTime().ToString(ReportKeys.PeriodFormat()) + ReportKeys.RangeSeparator() + Fmt.GetCheckTo(this.controlDriver.CAS_DO.ToLocalTime()));
    }

    /// <summary>
    /// Fills the vehicle items, or blanks them when no vehicle was loaded; the extra vehicle text
    /// exists only in the passenger variant.
    /// </summary>
    public void UpdateCar()
    {

      //CAR
      if (this.car != null)
      {
        this.SetValue(ReportKeys.CarSpz(), ReportKeys.TextProperty(), this.car.SPZ);

        r9XX.SetValueTable(this, ReportKeys.CarType(), this.car.ZNACKA, this.car.TYP);
        // The state name is looked up from the state id through bbSTAT.STR_STAT rather than read
        // as text.
        r9XX.SetValueTable(this, ReportKeys.CarState(), bbSTAT.STR_STAT(this.car.STATEVID));
        r9XX.SetValueTable(this, ReportKeys.CarYear(), this.car.ROKVYR);
        r9XX.SetValueTable(this, ReportKeys.CarWeight(), this.car.HMOTNOST);
        r9XX.SetValueTable(this, ReportKeys.CarTachograph(), this.car.STR_TACHOGRAF);

        // Passenger variant only: the extra text is read from the vehicle record's Params and made
        // visible; the goods variant leaves this item untouched.
        if (this.blockSuffix != String.Empty)
        {
          this.SetValue(ReportKeys.CarExtra(), ReportKeys.TextProperty(), this.car.Params.GetString(ReportKeys.CarExtraKey()).ToString());
          this.SetValue(ReportKeys.CarExtra(), ReportKeys.VisibleProperty(), true);
        }

      }
      else
      {
        this.SetValue(ReportKeys.CarSpz(), ReportKeys.TextProperty(), String.Empty);
        r9XX.SetValueEmpty(this, ReportKeys.CarType(), ReportKeys.CarState(), ReportKeys.CarYear(), ReportKeys.CarWeight());
        r9XX.SetValueEmpty(this, ReportKeys.CarTachograph());


        // With no vehicle in the passenger variant, the extra text is cleared and hidden.
        if (this.blockSuffix != String.Empty)
        {
          this.SetValue(ReportKeys.CarExtra(), ReportKeys.TextProperty(), String.Empty);
          this.SetValue(ReportKeys.CarExtra(), ReportKeys.VisibleProperty(), false);
        }
      }
    }

    /// <summary>
    /// Fills the trailer items, or blanks them when no trailer was loaded; in the goods variant
    /// UpdateReport calls this twice.
    /// </summary>
    public void UpdateTrailer()
    {
      //TRAILER
      if (this.trailer != null)
      {
        this.SetValue(ReportKeys.TrailerSpz(), ReportKeys.TextProperty(), this.trailer.SPZ);
        r9XX.SetValueTable(this, ReportKeys.TrailerState(), this.trailer.STATEVID_STR);
        r9XX.SetValueTable(this, ReportKeys.TrailerWeight(), this.trailer.HMOTNOST);
      }
      else
      {
        this.SetValue(ReportKeys.TrailerSpz(), ReportKeys.TextProperty(), String.Empty);
        r9XX.SetValueEmpty(this, ReportKeys.TrailerState(), ReportKeys.TrailerWeight());
      }
    }

    /// <summary>
    /// Fills the checkbox groups shared by both variants, then the groups of the chosen variant.
    /// </summary>
    public void UpdateCheckPG1()
    {
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_A(), ReportKeys.PG1_B(), ReportKeys.PG1_D() });
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_I(), ReportKeys.PG1_J() });
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_C(), ReportKeys.PG1_E(), ReportKeys.PG1_C1() });
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_F(), ReportKeys.PG1_F1(), ReportKeys.PG1_G(), ReportKeys.PG1_K(), ReportKeys.PG1_L(), ReportKeys.PG1_M(), ReportKeys.PG1_H() });
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_C2() });

      // Goods variant: the goods checks and the N to Z group are filled here, in the header block,
      // and the method returns early.
      if (this.blockSuffix == String.Empty)
      {
        r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.Goods1(), ReportKeys.Goods2(), ReportKeys.Goods3() });
        r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_N1(), ReportKeys.PG1_N2(), ReportKeys.PG1_N(), ReportKeys.PG1_O(), ReportKeys.PG1_P(), ReportKeys.PG1_Q(), ReportKeys.PG1_R(), ReportKeys.PG1_S(), ReportKeys.PG1_T(), ReportKeys.PG1_U(), ReportKeys.PG1_V(), ReportKeys.PG1_W(), ReportKeys.PG1_X(), ReportKeys.PG1_Y(), ReportKeys.PG1_Y1(), ReportKeys.PG1_Z() });

        return;
      }
      // Passenger variant: E1 and the AA to AO group; the N to Z group is filled later by
      // UpdateCheckPG2 in the detail block.
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_E1() });
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_AA(), ReportKeys.PG1_AB(), ReportKeys.PG1_AC(), ReportKeys.PG1_AD(), ReportKeys.PG1_AE(), ReportKeys.PG1_AF(), ReportKeys.PG1_AG(), ReportKeys.PG1_AH(), ReportKeys.PG1_AI(), ReportKeys.PG1_AJ(), ReportKeys.PG1_AK(), ReportKeys.PG1_AL(), ReportKeys.PG1_AM(), ReportKeys.PG1_AN(), ReportKeys.PG1_AO() });

    }

    /// <summary>
    /// Fills the second-page checks, the remark and texts, and the variant-specific tail group.
    /// </summary>
    public void UpdateCheckPG2()
    {
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_AP(), ReportKeys.PG1_AQ(), ReportKeys.PG1_AR(), ReportKeys.PG1_AS() });

      // Text of the unknown activities of this driver record; a blank result means no remark
      // prefix.
      string error = bbUNKact.LoadErr(this.controlDriver);

      // With error text, the remark is the caption, a space, the error text, a separator and the
      // stored remark, even when the stored remark is empty. Without error text, the stored remark
      // is shown only when present.
      if (error.Trim() != String.Empty)
      {
        this.SetValue(ReportKeys.PG2_Remark(), ReportKeys.TextProperty(), TextResources.UnknownActivity() + ReportKeys.Space() + error + ReportKeys.ErrorSeparator() + this.controlDriver.Params.GetString(ReportKeys.PG2_Remark()));
      }
      else if (this.controlDriver.Params.GetString(ReportKeys.PG2_Remark()) != String.Empty)
      {
        this.SetValue(ReportKeys.PG2_Remark(), ReportKeys.TextProperty(), this.controlDriver.Params.GetString(ReportKeys.PG2_Remark()));
      }

      if (this.controlDriver.Params.GetString(ReportKeys.PG2_Text1()) != String.Empty)
      {
        this.SetValue(ReportKeys.PG2_Text1(), ReportKeys.TextProperty(), this.controlDriver.Params.GetString(ReportKeys.PG2_Text1()));
      }
      if (this.controlDriver.Params.GetString(ReportKeys.PG2_Text2()) != String.Empty)
      {
        this.SetValue(ReportKeys.PG2_Text2(), ReportKeys.TextProperty(), this.controlDriver.Params.GetString(ReportKeys.PG2_Text2()));
      }

      // Goods variant ends with AT; passenger variant ends with the N to Z group instead.
      if (this.blockSuffix == String.Empty)
      {
        r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_AT() });
        return;
      }
      r9XX.SetValue(this, this.controlDriver, new string[] { ReportKeys.PG1_N1(), ReportKeys.PG1_N2(), ReportKeys.PG1_N(), ReportKeys.PG1_O(), ReportKeys.PG1_P(), ReportKeys.PG1_Q(), ReportKeys.PG1_R(), ReportKeys.PG1_S(), ReportKeys.PG1_T(), ReportKeys.PG1_U(), ReportKeys.PG1_V(), ReportKeys.PG1_W(), ReportKeys.PG1_X(), ReportKeys.PG1_Y(), ReportKeys.PG1_Y1(), ReportKeys.PG1_Z() });

    }
    /// <summary>
    /// Each check below is a separate if, not an else-if, so every branch whose key matches the
    /// clicked name or LockID runs; the method ends by rebuilding the document unless skipUpdate is
    /// set.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {

      //PG1
      if (item.Name == ReportKeys.FirmName() || item.Name == ReportKeys.FirmAddress())
      {
        // Firm, driver, place and case number clicks only raise an event for the host; the
        // report's own state is not changed here.
        this.DoReportEvent(ReportKeys.EventFirm(), null);
      }

      if (item.Name == ReportKeys.DriverName() || item.Name == ReportKeys.DriverLicence() || item.Name == ReportKeys.DriverState() || item.Name == ReportKeys.DriverAddress() || item.Name == ReportKeys.DriverBirth())
      {
        this.DoReportEvent(ReportKeys.EventDriver(), null);
      }

      if (item.Name == ReportKeys.CoDriverName() || item.Name == ReportKeys.CoDriverLicence() || item.Name == ReportKeys.CoDriverState() || item.Name == ReportKeys.CoDriverAddress() || item.Name == ReportKeys.CoDriverBirth())
      {
        this.DoReportEvent(ReportKeys.EventCoDriver(), null);
        // Raising the flag makes the next UpdateReport refresh the co-driver, which the event may
        // have changed; car and trailer clicks below do the same.
        this.coDriverChanged = true;
      }
      if (item.Name == ReportKeys.CarSpz() || item.Name == ReportKeys.CarState() || item.Name == ReportKeys.CarYear() || item.Name == ReportKeys.CarWeight() || item.Name == ReportKeys.CarTachograph() || item.Name == ReportKeys.CarType())
      {
        this.DoReportEvent(ReportKeys.EventCar(), null);
        this.carChanged = true;
      }
      if (item.Name == ReportKeys.TrailerSpz() || item.Name == ReportKeys.TrailerState() || item.Name == ReportKeys.TrailerWeight())
      {
        this.DoReportEvent(ReportKeys.EventTrailer(), null);
        this.trailerChanged = true;
      }
      if (item.Name == ReportKeys.Place())
      {
        this.DoReportEvent(ReportKeys.EventPlace(), null);
      }
      if (item.Name == ReportKeys.CaseNumber())
      {
        this.DoReportEvent(ReportKeys.EventCaseNumber(), null);
      }
      if (item.Name == ReportKeys.ControlTimeNow())
      {
        // Stores the current local time as the manual control time, so UpdateKon switches to it
        // and shows the clear button.
        this.control.Params.SetDateTime(ReportKeys.ControlTime(), DateTime.Now);
      }
      // Matched by LockID rather than Name, so every item locked to the control time opens the
      // date edit.
      if (item.LockID == ReportKeys.ControlTime())
      {
        r9XX.XDate(this.control, item.LockID, ReportKeys.DateCaption());
      }
      if (item.Name == ReportKeys.ControlTimeClear())
      {
        // After clearing, UpdateKon falls back to control.CAS when the stored value reads as
        // DateTime.MinValue.
        r9XX.XDateClear(this.control, ReportKeys.ControlTime());
      }
      if (item.Name == ReportKeys.UserTextB())
      {
        // User text B is saved to the user record through userChanged, so the text follows the
        // user rather than this control.
        rXXX.XTextDB(appInfo, controlUser, item.Name, ref userChanged);
      }

      // Plain texts of the control are edited in the control record's Params under the item's own
      // name.
      if (item.Name == ReportKeys.ControlText2())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.GoodsField())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.ControlText1())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.PassengerText1())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.PassengerText2())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.PassengerText3())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.CarExtra())
      {
        // The extra vehicle text is edited under a fixed key in the vehicle record; carChanged is
        // raised by ref so UpdateReport saves it.
        rXXX.XTextDB(appInfo, car, ReportKeys.CarExtraKey(), ref carChanged);
      }

      if (item.Name == ReportKeys.FreeText1())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.FreeText2())
      {
        rXXX.XText(this.control, item.Name);
      }
      if (item.Name == ReportKeys.FreeText3())
      {
        rXXX.XText(this.control, item.Name);
      }

      if (item.Name == ReportKeys.FreeText4())
      {
        rXXX.XText(this.control, item.Name);
      }

      // Setting one flag and clearing the other makes UpdateReport choose the goods variant; the
      // passenger switch below does the reverse.
      if (item.Name == ReportKeys.GoodsSwitch())
      {
        this.control.FIR_ZBOZI_BOOL = true;
        this.control.FIR_OSOBY_BOOL = false;
      }

      if (item.Name == ReportKeys.PassengerSwitch())
      {
        this.control.FIR_OSOBY_BOOL = true;
        this.control.FIR_ZBOZI_BOOL = false;
      }

      //DOPLNìNÍ
      if (item.Name == ReportKeys.TrafficKind())
      {
        // After the choice is stored, only an exact match with the domestic label sets the
        // domestic flag; any other stored value, including an empty one, sets the international
        // flag.
        r9XX.XCombo(this.control, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });


        if (this.control.Params.GetString(ReportKeys.TrafficKind()) == REPLNG.DopVnitrostatni)
        {
          this.control.FIR_VNITROSTATNI_BOOL = true;
          this.control.FIR_MEZINARODNI_BOOL = false;
        }

        else
        {
          this.control.FIR_MEZINARODNI_BOOL = true;
          this.control.FIR_VNITROSTATNI_BOOL = false;
        }
      }

      //DOPLNìNÍ
      if (item.Name == ReportKeys.TrafficOwnership())
      {
        // Here the flags are written as FIR_VLASTNI and FIR_CIZI with FlagTrue and FlagFalse
        // values, not through the _BOOL properties; any choice other than own marks foreign.
        r9XX.XCombo(this.control, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });


        if (this.control.Params.GetString(ReportKeys.TrafficOwnership()) == REPLNG.DopVlastni)
        {
          this.control.FIR_VLASTNI = ReportKeys.FlagTrue();
          this.control.FIR_CIZI = ReportKeys.FlagFalse();
        }
        else
        {
          this.control.FIR_VLASTNI = ReportKeys.FlagFalse();
          this.control.FIR_CIZI = ReportKeys.FlagTrue();
        }
      }

      if (item.Name == ReportKeys.PassengerCombo())
      {
        // The combo choices are four fixed option keys, stored under the item name in the control
        // record.
        r9XX.XCombo(this.control, item.Name, new string[] { ReportKeys.PassengerOption1(), ReportKeys.PassengerOption2(), ReportKeys.PassengerOption3(), ReportKeys.PassengerOption4() });
      }

      if (item.Name == ReportKeys.TrafficExtra())
      {
        r9XX.XCombo(this.control, item.Name, new string[] { ReportKeys.TrafficExtraOption1(), ReportKeys.TrafficExtraOption2() });
      }

      //PG1
      if (item.Name == ReportKeys.PG1_A())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_B())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_D())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_E1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_E2())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_I())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_J())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_C())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_E())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_C1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.Goods1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.Goods2())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.Goods3())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_C2())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_F())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_F1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_G())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_K())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_L())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_M())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_H())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_N1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_N2())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_N())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_O())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_P())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_Q())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_R())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_S())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_T())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_U())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_V())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_W())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_X())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_Y())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_Y1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_Z())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AR())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AS())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck1())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck2())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck3())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck4())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck11())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      // These check items are edited through XCheckErr instead of XCheck.
      if (item.Name == ReportKeys.AetrCheck5())
      {
        r9XX.XCheckErr(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck6())
      {
        r9XX.XCheckErr(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck12())
      {
        r9XX.XCheckErr(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheckErr())
      {
        r9XX.XCheckErr(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck7())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck8())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck9())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck10())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheck13())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.AetrCheckExtra())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AA())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AB())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AC())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AD())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AE())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.CheckExtra())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AF())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AG())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AH())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AI())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AJ())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AK())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AL())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AM())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AN())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AO())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AP())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG1_AQ())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }

      //PG2
      if (item.Name == ReportKeys.PG2_Remark())
      {
        // Second-page texts are kept in the driver record, unlike ControlRemark below, which is
        // kept in the control record.
        rXXX.XText(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG2_Text1())
      {
        rXXX.XText(this.controlDriver, item.Name);
      }
      if (item.Name == ReportKeys.PG2_Text2())
      {
        rXXX.XText(this.controlDriver, item.Name);
      }

      if (item.Name == ReportKeys.PG1_AT())
      {
        rXXX.XCheck(this.controlDriver, item.Name);
      }

      if (item.Name == ReportKeys.ControlRemark())
      {
        rXXX.XText(this.control, item.Name);
      }
      //GENERIC PG1
      if (item.Name == ReportKeys.UserTextAEdit())
      {
        // The edit and delete items act on the user record under the UserTextA key, not under
        // their own item names; user text C works the same way.
        rXXX.XTextDB(appInfo, controlUser, ReportKeys.UserTextA(), ref userChanged);
      }
      if (item.Name == ReportKeys.UserTextADelete())
      {
        r9XX.ItemDeleteDB(appInfo, controlUser, ReportKeys.UserTextA(), ref userChanged);
      }
      //GENERIC PG2
      if (item.Name == ReportKeys.UserTextC())
      {
        rXXX.XTextDB(appInfo, controlUser, item.Name, ref userChanged);
      }
      if (item.Name == ReportKeys.UserTextCDelete())
      {
        r9XX.ItemDeleteDB(appInfo, controlUser, ReportKeys.UserTextC(), ref userChanged);
      }

      if (item.Name == ReportKeys.UnknownActivityLink())
      {
        // Opens a separate report on the same data in a modal preview and disposes the window when
        // it closes; the rebuild below still runs afterwards.
        using (frmbbReportPreview preview = new frmbbReportPreview(new r934UNKAct(this.appInfo, this.control, this.controlDriver, this.dataDriver), bbStorage.TemporaryCSVFile))
        {
          preview.ShowDialog();
        }
      }

      if (item.Name == ReportKeys.SettingsLink())
      {
        // The settings and help helpers receive skipUpdate by ref, so they can stop the rebuild
        // that follows.
        rXXX.XSet(new string[] { ReportKeys.SettingsKey() }, ref skipUpdate);
      }

      if (item.Name == ReportKeys.HelpLink1())
      {
        rXXX.XHelp(ReportKeys.HelpTopic1(), ref skipUpdate);
      }

      if (item.Name == ReportKeys.HelpLink2())
      {
        rXXX.XHelp(ReportKeys.HelpTopic2(), ref skipUpdate);
      }


      if (item.Name == ReportKeys.HelpLink3())
      {
        rXXX.XHelp(ReportKeys.HelpTopic3(), ref skipUpdate);
      }

      if (item.Name == ReportKeys.HelpLink4())
      {
        rXXX.XHelp(ReportKeys.HelpTopic4(), ref skipUpdate);
      }

      // Matched by LockID, so any item locked to this help id opens help using its own lock id as
      // the topic.
      if (item.LockID == ReportKeys.HelpLockId())
      {
        rXXX.XHelp(item.LockID, ref skipUpdate);
      }


      // A skipped rebuild resets the flag, so only the current click is affected and the next
      // click rebuilds again.
      if (!this.skipUpdate)
      {
        this.UpdateReport();

      }
      else
      {
        this.skipUpdate = false;
      }
    }
  }
}
