  /*
   * Builds and re-renders one inspection report form from a template and the inspection data
   * passed in, and turns clicks on its items into edits or events. MakeReport stores the
   * parameters, loads the user, car and trailer once through a database commander, seeds the
   * user's text on the first run, then calls UpdateReport. UpdateReport saves or reloads anything
   * flagged as changed, clears the pages and writes every field again from the fields held by the
   * class. ActiveItemClicked changes those fields or flags and then calls UpdateReport, so each
   * click ends with the whole document rebuilt unless a help topic was shown.
   */
  using lornerex.Libs.Report;
  using lornerex.Welmerio.Bussiness;
  using lornerex.Welmerio.Data;
  using lornerex.Welmerio.Objects;
  using Microsoft.VisualBasic;
  using System;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Xml.Linq;
  using lornerex.Welmerio.Reports;
  using lornerex.Welmerio;
  using lornerex.Welmerio.Core;
  using lornerex.DBII;

  namespace lornerex.Welmerio.Reports
  {
      public partial class r965WeightS : milaBexReport
      {
          /// <summary>
          /// Set by MakeReport. UpdateReport and the database editors in ActiveItemClicked use it
          /// for updates, so MakeReport must run before either of them.
          /// </summary>
          private bbDBAppInfo appInfo;
          private bbKONTROLA kontrola;
          private bbKONTROLARIDICI kontrolaRidici;
          /// <summary>
          /// Null when no vehicle was loaded. UpdateReport then empties the car fields and
          /// deactivates the km item.
          /// </summary>
          private bbKONTROLAVOZIDLA car;
          private bbKONTROLAVOZIDLA trailer;
          private bbDataIVRidic dataDriver;
          private milaBexReportParams reportParams;
          private bbKONTROLAUZIVATEL[] users;
          private bbKONTROLAUZIVATEL user;
          /// <summary>
          /// Set through the XHelp calls in ActiveItemClicked. When true, the rebuild at the end of
          /// that click is skipped once and the flag is reset.
          /// </summary>
          private bool helpShown;
          /// <summary>
          /// Id of the car currently held in car, filled by reference in LoadCar. UpdateReport
          /// compares it with kontrolaRidici.ID_KVOZIDLO to see whether the driver record now
          /// points at another vehicle.
          /// </summary>
          private long carId;
          private long trailerId;
          /// <summary>
          /// Raised by car item clicks or the km editor, and read in UpdateReport to call UpdateCar
          /// again. The flag is passed by reference, so the update call can reset it.
          /// </summary>
          private bool carChanged;
          private bool userChanged;
          private bool trailerChanged;

          /// <summary>
          /// Parameterless constructor; it loads no template, so the template only exists once
          /// MakeReport runs.
          /// </summary>
          [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
          public r965WeightS()
          {
          }

          /// <summary>
          /// The language argument is not read; only the template is loaded.
          /// </summary>
          [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
          public r965WeightS(lornerex.App.bbLng lng)
          {
              LoadTemplate();
          }

          /// <summary>
          /// Loads the report layout from an embedded resource and localizes it for this class.
          /// MakeReport calls it again, so each run starts from a fresh template.
          /// </summary>
          private void LoadTemplate()
          {
              base.Template = bbReportItemDocument.LoadFromResource(Props.TemplateResource());
              base.Template.Localize(GetType(), null);
          }

          /// <summary>
          /// Also used as the prefix of the first-init key in MakeReport, so that key is stored per
          /// report.
          /// </summary>
          public override string ReportID
          {
              get
              {
                  return Application.ReportId();
              }
          }

          public override string ReportName
          {
              get
              {
                  return Application.ReportName();
              }
          }

          public override string ReportDescription
          {
              get
              {
                  return Application.ReportDescription();
              }
          }

          /// <summary>
          /// A new group object is created on each read.
          /// </summary>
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
                  return new string[] { Application.WorkGroup() };
              }
          }

          public override Image ReportIcon
          {
              get
              {
                  return Props.ReportIcon();
              }
          }

          /// <summary>
          /// True only for exactly one language code; every other language is rejected.
          /// </summary>
          protected override bool LanguageEnabledCode(string language)
          {
              return language == Application.LanguageCode();
          }

          /// <summary>
          /// The four parameter kinds MakeReport reads from its argument: Info, Kontrola,
          /// KontrolaRidici and DataDriver.
          /// </summary>
          public override milaBexReportParams.ReportParamType[] RequiredParams
          {
              get
              {
                  return new milaBexReportParams.ReportParamType[]
                  {
              milaBexReportParams.ReportParamType.AppInfo,
              milaBexReportParams.ReportParamType.Kontrola,
              milaBexReportParams.ReportParamType.KontrolaRidici,
              milaBexReportParams.ReportParamType.DataRidic
                  };
              }
          }

          /// <summary>
          /// Entry point for a report run. It must come before UpdateReport or any click, because
          /// those use the fields set here.
          /// </summary>
          public override void MakeReport(milaBexReportParams reportparams)
          {
              appInfo = reportparams.Info;
              kontrola = reportparams.Kontrola;
              dataDriver = reportparams.DataDriver;
              kontrolaRidici = reportparams.KontrolaRidici;
              reportParams = reportparams;
              LoadTemplate();
              // The commander is disposed when the block ends, so all four loads share it and
              // nothing later in the class uses it.
              using (bbDBCommander c = appInfo.Database.CreateCommander())
              {
                  user = r9XX.LoadUser(c, kontrola);
                  users = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                  // carId and trailerId come back by reference, which gives UpdateReport its
                  // baseline for spotting a vehicle change.
                  car = r9XX.LoadCar(c, kontrolaRidici, ref carId);
                  trailer = r9XX.LoadTrailer(c, kontrolaRidici, ref trailerId);
              }
              // When nothing is stored under ReportID plus the first-init key, the user's header
              // text is seeded once. The marker is then written into the driver record's params so
              // later runs skip it. FirstInitText can raise userChanged, which makes UpdateReport
              // call UpdateUser.
              if ((kontrolaRidici.Params.GetString(ReportID + Application.FirstInitKey())) == string.Empty)
              {
                  r9XX.FirstInitText(appInfo, kontrola, user, new string[] { Application.UserTextKey(), Application.UserHeaderText() }, ref userChanged);
                  kontrolaRidici.Params.SetString(ReportID + Application.FirstInitKey(), Application.FirstInitValue());
              }

              UpdateReport();
          }

          /// <summary>
          /// Rebuilds the whole document. First it brings the user, car and trailer up to date,
          /// then it clears the pages and writes the header block, the body block and all values in
          /// a fixed order. ActiveItemClicked calls it after most clicks.
          /// </summary>
          public void UpdateReport()
          {
              // Flags are handled before rendering, so the fields written below reflect the result
              // of UpdateUser, UpdateCar and UpdateTrailer.
              if (userChanged)
                  r9XX.UpdateUser(appInfo, ref user, ref userChanged);

              // The id check catches a vehicle swapped on the driver record. The later flag check
              // catches edits to the same vehicle. Both can run in one pass, for example when the
              // id differs and UpdateCar leaves carChanged true with a car loaded.
              if (carId != kontrolaRidici.ID_KVOZIDLO)
                  r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);

              if (carChanged && car != null)
                  r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);

              if (trailerId != kontrolaRidici.ID_KPRIVES)
                  r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);

              if (trailerChanged && trailer != null)
                  r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);

              // The document is cleared before the header block is added, so repeated calls do not
              // stack blocks.
              base.Pages.ClearDocument();
              base.AddBlock(Application.BlockHeader());

              // The header text comes from the user's params under the same key that FirstInitText
              // seeds and the header click edits.
              base.SetValue(Application.UserHeaderText(), Application.PropText(), user.Params.GetString(Application.UserHeaderText()));

              base.SetValue(Application.ItemReferenceNo(), Application.PropText(), kontrola.CJ);
              base.SetValue(Application.ItemInspectionPlace(), Application.PropText(), kontrola.MISTO_KONTROLY);
              // A stored inspection time of DateTime.MinValue counts as unset. Date and time are
              // then taken from kontrola.CAS converted to local time, and the clear item is
              // hidden. Once a time is stored, for example by the "now" item, that stored value is
              // shown without conversion and the clear item appears.
              if (kontrola.Params.GetDateTime(Application.ItemInspectionTime()) == DateTime.MinValue)
              {
                  SetValue(Application.ItemInspectionDate(), Application.PropText(), kontrola.CAS.ToLocalTime().ToString(Application.DateFormat()));
                  SetValue(Application.ItemInspectionTime(), Application.PropText(), kontrola.CAS.ToLocalTime().ToString(Application.TimeFormat()));
                  base.SetValue(Application.ItemInspectionDateClear(), Application.PropVisible(), false);
              }
              else
              {
                  SetValue(Application.ItemInspectionDate(), Application.PropText(), kontrola.Params.GetDateTime(Application.ItemInspectionTime()).ToString(Application.DateFormat()));
                  SetValue(Application.ItemInspectionTime(), Application.PropText(), kontrola.Params.GetDateTime(Application.ItemInspectionTime()).ToString(Application.TimeFormat()));
                  SetValue(Application.ItemInspectionDateClear(), Application.PropVisible(), true);
              }

              // Writes four user items in one call, the user date among them. The line below then
              // replaces that date's text.
              r9XX.SetValue(this, user, new string[]
              {
                  Application.ItemUserText1(),
                  Application.ItemUserText2(),
                  Application.ItemUserDate(),
                  Application.ItemUserText3()
              });

              // Overwrites the user date written just above with its short date form. An unset date
              // (DateTime.MinValue) stays empty.
              SetValue(Application.ItemUserDate(), Application.PropText(), user.Params.GetDateTime(Application.ItemUserDate()) == DateTime.MinValue ? string.Empty : user.Params.GetDateTime(Application.ItemUserDate()).ToShortDateString());

              // With no driver record, the name is emptied and the address, state and birth date
              // are emptied through SetValueEmpty.
              if (kontrolaRidici != null)
              {
                  SetValue(Application.ItemDriverName(), Application.PropText(), kontrolaRidici.STR_RIDIC);
                  r9XX.SetValueTable(this, Application.ItemDriverAddress(), new string[] { kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC });
                  r9XX.SetValueTable(this, Application.ItemDriverState(), kontrolaRidici.STR_STAT);
                  r9XX.SetValueTable(this, Application.ItemDriverBirthDate(), kontrolaRidici.DATNAROZ);
              }
              else
              {
                  SetValue(Application.ItemDriverName(), Application.PropText(), string.Empty);
                  r9XX.SetValueEmpty(this, new string[]
                  {
                     Application.ItemDriverAddress(),
                     Application.ItemDriverState(),
                     Application.ItemDriverBirthDate()
                  });
              }

              // The car plate is written directly. Type is make and model together, and km goes
              // through SetValueDoubleKmActive; without a car the km item is deactivated instead
              // of emptied.
              if (car != null)
              {
                  base.SetValue(Application.ItemCarPlate(), Application.PropText(), car.SPZ);
                  r9XX.SetValueTable(this, Application.ItemCarType(), new string[] { car.ZNACKA, car.TYP });
                  r9XX.SetValueTable(this, Application.ItemCarState(), car.STATEVID_STR);
                  r9XX.SetValueDoubleKmActive(this, car, Application.ItemCarKm());
              }
              else
              {
                  base.SetValue(Application.ItemCarPlate(), Application.PropText(), string.Empty);
                  r9XX.SetValueEmpty(this, new string[] { Application.ItemCarType(), Application.ItemCarState() });
                  r9XX.SetValueDeActive(this, Application.ItemCarKm());
              }

              // For a trailer, the combo item and its text are both filled. The text is read from
              // the trailer's params under the combo item's name, which is the key XComboDB edits.
              if (trailer != null)
              {
                  base.SetValue(Application.ItemTrailerPlate(), Application.PropText(), trailer.SPZ);
                  r9XX.SetValueTable(this, Application.ItemTrailerType(), new string[] { trailer.ZNACKA, trailer.TYP });
                  r9XX.SetValue(this, trailer, Application.ItemTrailerCombo());
                  base.SetValue(Application.ItemTrailerComboText(), Application.PropText(), trailer.Params.GetString(Application.ItemTrailerCombo()));
              }
              else
              {
                  base.SetValue(Application.ItemTrailerPlate(), Application.PropText(), string.Empty);
                  r9XX.SetValueEmpty(this, Application.ItemTrailerType());
                  r9XX.SetValueDeActive(this, Application.ItemTrailerCombo());
              }

              // Company fields come from the inspection record. The address is built from street,
              // city, postcode and state.
              base.SetValue(Application.ItemCompanyName(), Application.PropText(), kontrola.FRM_NAZEV);
              r9XX.SetValueTable(this, Application.ItemCompanyAddress(), new string[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC, kontrola.FRM_STAT_STR });
              r9XX.SetValueTable(this, Application.ItemCompanyIco(), kontrola.FRM_ICO_NOGUID);
              r9XX.SetValue(this, kontrolaRidici, new string[] { Application.ItemDriverText1(), Application.ItemDriverText2(), Application.ItemDriverText3(), Application.ItemDriverText4() });
              // The body block is appended after the header values are written, and driver texts 5
              // to 10 and the signature fields are written after it.
              base.AddBlock(Application.BlockBody());
              r9XX.SetValue(this, kontrolaRidici, new string[] { Application.ItemDriverText5(), Application.ItemDriverText6(), Application.ItemDriverText7(), Application.ItemDriverText8(), Application.ItemDriverText9(), Application.ItemDriverText10() });
              // Same rule as the inspection time, using the signature key: unset falls back to
              // local kontrola.CAS and hides the clear item, and a stored value is shown as is and
              // shows it.
              if (kontrola.Params.GetDateTime(Application.SignatureDateTimeKey()) == DateTime.MinValue)
              {
                  SetValue(Application.ItemSignatureDate(), Application.PropText(), kontrola.CAS.ToLocalTime().ToString(Application.DateFormat()));
                  SetValue(Application.ItemSignatureTime(), Application.PropText(), kontrola.CAS.ToLocalTime().ToString(Application.TimeFormat()));
                  base.SetValue(Application.ItemSignatureDateClear(), Application.PropVisible(), false);
              }
              else
              {
                  SetValue(Application.ItemSignatureDate(), Application.PropText(), kontrola.Params.GetDateTime(Application.SignatureDateTimeKey()).ToString(Application.DateFormat()));
                  SetValue(Application.ItemSignatureTime(), Application.PropText(), kontrola.Params.GetDateTime(Application.SignatureDateTimeKey()).ToString(Application.TimeFormat()));
                  base.SetValue(Application.ItemSignatureDateClear(), Application.PropVisible(), true);
              }

              // User settings are applied through UserSet before the user note and the last driver
              // texts are written.
              r9XX.UserSet(this, user);

              base.SetValue(Application.ItemUserNote(), Application.PropText(), user.Params.GetString(Application.ItemUserNote()));
              // Driver texts 11 and 12 go through rXXX, not r9XX, one call per item.
              rXXX.SetValue(this, kontrolaRidici, Application.ItemDriverText11());
              rXXX.SetValue(this, kontrolaRidici, Application.ItemDriverText12());
              base.SetValue(Application.ItemDriverName(), Application.PropText(), kontrolaRidici.STR_RIDIC);
          }

          /// <summary>
          /// Every check below is a separate if and not an else-if, and some test item.LockID
          /// instead of item.Name, so a single click can match more than one branch. The method
          /// ends by rebuilding the report.
          /// </summary>
          public override void ActiveItemClicked(bbReportItem item, object userParams)
          {
              // Company, driver, place and reference items only raise a report event and change no
              // field here.
              if ((item.Name == Application.ItemCompanyName()) || (item.Name == Application.ItemCompanyAddress()) || (item.Name == Application.ItemCompanyIco()))
                  DoReportEvent(Application.EventCompany(), null);

              if ((item.Name == Application.ItemDriverName()) || (item.Name == Application.ItemDriverState()) || (item.Name == Application.ItemDriverAddress()) || (item.Name == Application.ItemDriverBirthDate()))
                  DoReportEvent(Application.EventDriver(), null);
              // Car and trailer clicks raise their event and also set the change flag. The rebuild
              // at the end then calls UpdateCar or UpdateTrailer, provided the object is not null.
              if ((item.Name == Application.ItemCarPlate()) || (item.Name == Application.ItemCarState()) || (item.Name == Application.ItemCarType()))
              {
                  base.DoReportEvent(Application.EventCar(), null);
                  carChanged = true;
              }
              if ((item.Name == Application.ItemTrailerPlate()) || (item.Name == Application.ItemTrailerType()))
              {
                  base.DoReportEvent(Application.EventTrailer(), null);
                  trailerChanged = true;
              }
              if (item.Name == Application.ItemInspectionPlace())
                  DoReportEvent(Application.EventPlace(), null);
              if (item.Name == Application.ItemReferenceNo())
                  DoReportEvent(Application.EventReferenceNo(), null);
              // Stores the current local time under the inspection-time key. From then on
              // UpdateReport shows this value instead of falling back to kontrola.CAS.
              if (item.Name == Application.ItemInspectionNow())
                  kontrola.Params.SetDateTime(Application.ItemInspectionTime(), DateTime.Now);
              // This check uses LockID, so it also matches items whose name differs but which are
              // locked to the inspection-time key. XDateClear is given that same key.
              if (item.LockID == Application.ItemInspectionTime())
                  r9XX.XDate(kontrola, item.LockID, Application.DatePickerFormat());
              if (item.Name == Application.ItemInspectionDateClear())
                  r9XX.XDateClear(kontrola, Application.ItemInspectionTime());
              // User items are edited through the database editors with appInfo and a reference to
              // userChanged. The next rebuild can therefore save them through UpdateUser.
              if (item.Name == Application.UserHeaderText())
                  rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

              if (item.Name == Application.ItemUserText1())
                  rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
              if (item.Name == Application.ItemUserText2())
                  rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
              if (item.Name == Application.ItemUserDate())
                  rXXX.XDateDB(appInfo, user, item.Name, ref userChanged);
              if (item.Name == Application.ItemUserText3())
                  rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
              if (item.Name == Application.ItemTrailerCombo())
                  r9XX.XComboDB(appInfo, trailer, item.Name, ref trailerChanged);
              if (item.Name == Application.ItemCarKm())
                  r9XX.XNumericDB(appInfo, car, item.Name, ref carChanged);

              // Driver texts are edited in kontrolaRidici through XText, which takes no appInfo
              // and no change flag.
              if (item.Name == Application.ItemDriverText1())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText2())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText3())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText4())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText5())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText8())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText6())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText9())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText7())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText10())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText12())
                  rXXX.XText(kontrolaRidici, item.Name);
              if (item.Name == Application.ItemDriverText11())
                  rXXX.XText(kontrolaRidici, item.Name);

              // The edit and delete items work on UserTextKey and not on their own names, so they
              // act on the text seeded by FirstInitText.
              if (item.Name == Application.ItemUserTextEdit())
                  rXXX.XTextDB(appInfo, user, Application.UserTextKey(), ref userChanged);
              if (item.Name == Application.ItemUserTextDelete())
                  r9XX.ItemDeleteDB(appInfo, user, Application.UserTextKey(), ref userChanged);
              if (item.Name == Application.ItemUserNote())
                  rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
              // Mirrors the inspection-time handling for the signature key: a "now" item, a
              // LockID-matched picker and a clear item.
              if (item.Name == Application.ItemSignatureNow())
                  kontrola.Params.SetDateTime(Application.SignatureDateTimeKey(), DateTime.Now);
              if (item.LockID == Application.SignatureDateTimeKey())
                  r9XX.XDate(kontrola, item.LockID, Application.DatePickerFormat());
              if (item.Name == Application.ItemSignatureDateClear())
                  r9XX.XDateClear(kontrola, Application.SignatureDateTimeKey());
              // The four fixed topics and any item locked to the help lock id go through XHelp,
              // which can set helpShown by reference.
              if (item.Name == Application.ItemHelp1())
                  rXXX.XHelp(Application.HelpTopic1(), ref helpShown);
              if (item.Name == Application.ItemHelp2())
                  rXXX.XHelp(Application.HelpTopic2(), ref helpShown);
              if (item.Name == Application.ItemHelp3())
                  rXXX.XHelp(Application.HelpTopic3(), ref helpShown);
              if (item.Name == Application.ItemHelp4())
                  rXXX.XHelp(Application.HelpTopic4(), ref helpShown);
              if (item.LockID == Application.HelpLockId())
                  rXXX.XHelp(item.LockID, ref helpShown);

              // When help was shown, the rebuild is skipped and the flag is cleared, so the next
              // click rebuilds as usual.
              if (!helpShown)
                  UpdateReport();
              else
                  helpShown = false;
          }
      }
  }
