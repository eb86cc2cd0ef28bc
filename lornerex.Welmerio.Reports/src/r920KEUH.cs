/*
 * Builds and drives an interactive control report for a driver record, laid out from an embedded
 * template in two stream blocks. MakeReport takes the parameter object, loads the user, their
 * centre, the vehicle and the trailer in one database commander, and fills stamp texts once per
 * driver record. It then calls UpdateReport, which refreshes changed or edited records, rebuilds
 * both blocks, fills them with norms, form data, errors and chip messages, and wraps the finding
 * text across the two blocks. ActiveItemClicked maps clicked item names to report events, edits of
 * the parameter bags and the edit flags that the next UpdateReport reads, then re-renders.
 * MakeReport must run first, because both other methods rely on the fields it sets.
 */
using System;
using System.Data;
using System.Drawing;
using lornerex.App;
using lornerex.Libs.Report;
using reports = lornerex.Welmerio.Reports;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// EU control report (HU)
  /// </summary>
  public class r920KEUH : milaBexReport
  {
    /// <summary>
    /// Set in MakeReport from reportparams.Kontrola; ActiveItemClicked flips its FIR_* values
    /// directly and passes it to XCheckOtherClear, and UpdateReport renders it.
    /// </summary>
    lornerex.Welmerio.Objects.bbKONTROLA k = null;
    /// <summary>
    /// Set from reportparams.Info; its Database opens the commander in MakeReport, and it is passed
    /// to the update, stamp and numeric edit helpers.
    /// </summary>
    lornerex.Welmerio.Bussiness.bbDBAppInfo db;
    /// <summary>
    /// Driver record whose Params bag holds the per-item values: checks, texts, dates and the BLOK1
    /// first-init flag. Its ID_KVOZIDLO and ID_KPRIVES decide whether the vehicle and trailer must
    /// be reloaded.
    /// </summary>
    lornerex.Welmerio.Objects.bbKONTROLARIDICI ridic;
    /// <summary>
    /// Vehicle from LoadCar. UpdateCar receives it by ref and may replace it, and UpdateReport
    /// checks it against null before an edit refresh.
    /// </summary>
    lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA aut;
    /// <summary>
    /// Trailer from LoadTrailer, handled by UpdateTrailer the same way that aut is handled by
    /// UpdateCar.
    /// </summary>
    lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA aut_pr;

    /// <summary>
    /// The instance created here is replaced by reportparams.DataDriver in MakeReport. Its
    /// Aetr.Messages supplies the chip messages written to the second block.
    /// </summary>
    lornerex.Welmerio.Data.bbDataIVRidic data = new lornerex.Welmerio.Data.bbDataIVRidic();
    milaBexReportParams _params;
    lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL[] us = null;
    /// <summary>
    /// Loaded in MakeReport through r9XX.LoadUser; UpdateUser takes it by ref, so it can be a
    /// different object after an update.
    /// </summary>
    lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL user;
    /// <summary>
    /// Centre of the report user, found through the user's ID_STREDISKA and rendered by
    /// SetValueZam.
    /// </summary>
    lornerex.Welmerio.Objects.bbSTREDISKO stred;
    /// <summary>
    /// ID of the vehicle currently held in aut, starting at 0. LoadCar and UpdateCar write it by
    /// ref, and UpdateReport compares it with ridic.ID_KVOZIDLO to detect a change of vehicle.
    /// </summary>
    long id_kvozidlo = 0;
    /// <summary>
    /// Same role as id_kvozidlo, for the trailer and ridic.ID_KPRIVES.
    /// </summary>
    long id_kprives = 0;

    /// <summary>
    /// PrepareNorms sets either this single result or the collection below. When it is non-null it
    /// is preferred for the norm caption and the error list.
    /// </summary>
    private lornerex.Welmerio.AetrIII.Core.AetrResult _resulttrans=null;
    private lornerex.Welmerio.AetrIII.Core.AetrResults _resultstrans=new lornerex.Welmerio.AetrIII.Core.AetrResults();


    /// <summary>
    /// Edit
    /// </summary>
    bool _editaut = false;
    /// <summary>
    /// Set when a trailer item is clicked, like _editaut for car items, so the UpdateReport at the
    /// end of that click calls UpdateTrailer; that call receives the flag by ref.
    /// </summary>
    bool _edittr = false;
    /// <summary>
    /// Passed by ref to FirstInitText, XTextDB and ItemDeleteDB; when true, UpdateReport calls
    /// UpdateUser, which also gets the flag by ref.
    /// </summary>
    bool _edituser = false;
    /// <summary>
    /// XHelp sets this by ref. When it is true, ActiveItemClicked skips one re-render and then
    /// resets it.
    /// </summary>
    bool _help = false;
    /// <summary>
    /// Written by the error pass in the first block and handed to SetZL for the second block.
    /// </summary>
    int _nerr = 0;

    /// <summary>
    /// The two parts of the wrapped finding text: the first goes to the finding item in the first
    /// block, the second to MPZ2 in the second block.
    /// </summary>
    string _strradek1 = string.Empty;
    string _strradek2 = string.Empty;
    /// <summary>
    /// Text collected by the error and chip passes. It is reset at the start of each UpdateReport,
    /// and when it is not empty it is placed before the finding text.
    /// </summary>
    string _strradek1e = string.Empty;

    /// <summary>
    /// Items raising the user event
    /// </summary>
    static readonly string[] _useritems = new string[] {
      bbTGConst.Items.IS_920_HKU_MUSER_1,
      bbTGConst.Items.IS_920_HKU_MUSER_2,
      bbTGConst.Items.IS_920_HKU_MUSER_3,
      bbTGConst.Items.IS_920_HKU_MUSER_4,
      bbTGConst.Items.IS_920_HKU_MUSER_5,
      bbTGConst.Items.IS_920_HKU_MUSER_6
    };
    /// <summary>
    /// Items raising the driver event
    /// </summary>
    static readonly string[] _ridicitems = new string[] {
      bbTGConst.Items.IS_920_HKU_MRIDIC_1,
      bbTGConst.Items.IS_920_HKU_MRIDIC_2,
      bbTGConst.Items.IS_920_HKU_MRIDIC_3,
      bbTGConst.Items.IS_920_HKU_MRIDIC_4,
      bbTGConst.Items.IS_920_HKU_MRIDIC_5,
      bbTGConst.Items.IS_920_HKU_MRIDIC_6,
      bbTGConst.Items.IS_920_HKU_MRIDIC_7,
      bbTGConst.Items.IS_920_HKU_MRIDIC_8,
      bbTGConst.Items.IS_920_HKU_MRIDIC_9,
      bbTGConst.Items.IS_920_HKU_MRIDIC_10
    };
    /// <summary>
    /// Items raising the car event
    /// </summary>
    static readonly string[] _caritems = new string[] {
      bbTGConst.Items.IS_920_HKU_MVOZIDLO_1,
      bbTGConst.Items.IS_920_HKU_MVOZIDLO_2,
      bbTGConst.Items.IS_920_HKU_MVOZIDLO_3,
      bbTGConst.Items.IS_920_HKU_MVOZIDLO_4,
      bbTGConst.Items.IS_920_HKU_MVOZIDLO_5,
      bbTGConst.Items.IS_920_HKU_MVOZIDLO_6
    };
    /// <summary>
    /// Items raising the trailer event
    /// </summary>
    static readonly string[] _traileritems = new string[] {
      bbTGConst.Items.IS_920_HKU_MPRIVES_1,
      bbTGConst.Items.IS_920_HKU_MPRIVES_2,
      bbTGConst.Items.IS_920_HKU_MPRIVES_3,
      bbTGConst.Items.IS_920_HKU_MPRIVES_4
    };
    /// <summary>
    /// Items raising the control event
    /// </summary>
    static readonly string[] _kontrolaitems = new string[] {
      bbTGConst.Items.IS_920_HKU_MKONTROLA_1,
      bbTGConst.Items.IS_920_HKU_MKONTROLA_2,
      bbTGConst.Items.IS_920_HKU_MKONTROLA_3,
      bbTGConst.Items.IS_920_HKU_MKONTROLA_4
    };
    /// <summary>
    /// Stamp texts stored in the database
    /// </summary>
    static readonly string[] _stampitems = new string[] {
      bbTGConst.ISItems.IS_920_HKU_MSTAMP_UZIVATEL,
      bbTGConst.ISItems.IS_920_HKU_MSTAMP_STREDISKO,
      bbTGConst.ISItems.IS_920_HKU_MSTAMP_TRADER,
      bbTGConst.ISItems.IS_920_HKU_MSTAMP_CIM
    };
    /// <summary>
    /// Text items
    /// </summary>
    static readonly string[] _textitems = new string[] {
      bbTGConst.Items.IS_920_HKU_MTEXT_1,
      bbTGConst.Items.IS_920_HKU_MTEXT_2,
      bbTGConst.Items.IS_920_HKU_MTEXT_3,
      bbTGConst.Items.IS_920_HKU_MPZ_NALEZ,
      bbTGConst.Items.IS_920_HKU_MTEXT_4,
      bbTGConst.Items.IS_920_HKU_MTEXT_5
    };
    /// <summary>
    /// Check items
    /// </summary>
    static readonly string[] _checkitems = new string[] {
      bbTGConst.Items.IS_920_HKU_MCHK_01,
      bbTGConst.Items.IS_920_HKU_MCHK_02,
      bbTGConst.Items.IS_920_HKU_MCHK_03,
      bbTGConst.Items.IS_920_HKU_MCHK_04,
      bbTGConst.Items.IS_920_HKU_MCHK_05,
      bbTGConst.Items.IS_920_HKU_MCHK_06,
      bbTGConst.Items.IS_920_HKU_MCHK_07,
      bbTGConst.Items.IS_920_HKU_MCHK_08,
      bbTGConst.Items.IS_920_HKU_MCHK_09,
      bbTGConst.Items.IS_920_HKU_MCHK_10,
      bbTGConst.Items.IS_920_HKU_MCHK_11,
      bbTGConst.Items.IS_920_HKU_MCHK_12,
      bbTGConst.Items.IS_920_HKU_MCHK_13,
      bbTGConst.Items.IS_920_HKU_MCHK_14,
      bbTGConst.Items.IS_920_HKU_MCHK_15,
      bbTGConst.Items.IS_920_HKU_MCHK_16,
      bbTGConst.Items.IS_920_HKU_MCHK_17,
      bbTGConst.Items.IS_920_HKU_MCHK_18,
      bbTGConst.Items.IS_920_HKU_MCHK_19,
      bbTGConst.Items.IS_920_HKU_MCHK_20,
      bbTGConst.Items.IS_920_HKU_MCHK_21,
      bbTGConst.Items.IS_920_HKU_MCHK_22,
      bbTGConst.Items.IS_920_HKU_MCHK_23,
      bbTGConst.Items.IS_920_HKU_MCHK_24,
      bbTGConst.Items.IS_920_HKU_MCHK_25,
      bbTGConst.Items.IS_920_HKU_MCHK_26,
      bbTGConst.Items.IS_920_HKU_MCHK_27,
      bbTGConst.Items.IS_920_HKU_MCHK_28,
      bbTGConst.Items.IS_920_HKU_MCHK_29,
      bbTGConst.Items.IS_920_HKU_MCHK_30,
      bbTGConst.Items.IS_920_HKU_MCHK_31,
      bbTGConst.Items.IS_920_HKU_MCHK_32,
      bbTGConst.Items.IS_920_HKU_MCHK_33,
      bbTGConst.Items.IS_920_HKU_MCHK_34,
      bbTGConst.Items.IS_920_HKU_MCHK_35,
      bbTGConst.Items.IS_920_HKU_MCHK_36,
      bbTGConst.Items.IS_920_HKU_MCHK_37,
      bbTGConst.Items.IS_920_HKU_MCHK_38,
      bbTGConst.Items.IS_920_HKU_MCHK_39,
      bbTGConst.Items.IS_920_HKU_MCHK_40,
      bbTGConst.Items.IS_920_HKU_MCHK_41,
      bbTGConst.Items.IS_920_HKU_MCHK_42,
      bbTGConst.Items.IS_920_HKU_MCHK_43,
      bbTGConst.Items.IS_920_HKU_MCHK_44,
      bbTGConst.Items.IS_920_HKU_MCHK_45,
      bbTGConst.Items.IS_920_HKU_MCHK_46,
      bbTGConst.Items.IS_920_HKU_MCHK_47,
      bbTGConst.Items.IS_920_HKU_MCHK_48,
      bbTGConst.Items.IS_920_HKU_MCHK_49,
      bbTGConst.Items.IS_920_HKU_MCHK_50,
      bbTGConst.Items.IS_920_HKU_MCHK_51,
      bbTGConst.Items.IS_920_HKU_MCHK_52,
      bbTGConst.Items.IS_920_HKU_MCHK_53,
      bbTGConst.Items.IS_920_HKU_MCHK_54,
      bbTGConst.Items.IS_920_HKU_MCHK_55,
      bbTGConst.Items.IS_920_HKU_MCHK_56,
      bbTGConst.Items.IS_920_HKU_MCHK_57,
      bbTGConst.Items.IS_920_HKU_MCHK_58,
      bbTGConst.Items.IS_920_HKU_MCHK_59,
      bbTGConst.Items.IS_920_HKU_MCHK_60,
      bbTGConst.Items.IS_920_HKU_MCHK_61,
      bbTGConst.Items.IS_920_HKU_MCHK_62
    };
    /// <summary>
    /// Error items
    /// </summary>
    static readonly string[] _erroritems = new string[] {
      bbTGConst.ISItems.IS_920_HKU_MI_SCHLUK_ULOZENI_NENI_V_SOULADU_DO_A,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_ULOZENI,
      bbTGConst.ISItems.IS_920_HKU_MI_ULOZENI_PRO_PREVOZ_BLIZSI_INFO_HR,
      bbTGConst.ISItems.IS_920_HKU_MI_POZISTA_VUBEC_ANI,
      bbTGConst.ISItems.IS_920_HKU_MI_ULOZENI_NENI,
      bbTGConst.ISItems.IS_920_HKU_MI_PRESEKRTUJE,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV1BC1,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV1BC7,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC1,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC2,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC3,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC4,
      bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC5
    };

    /// <summary>
    /// Leaves Template unset; MakeReport creates it before rendering.
    /// </summary>
    public r920KEUH()
    {
    }
    /// <summary>
    /// r920KEUH
    /// </summary>
    public r920KEUH(lornerex.App.bbLng lng)
    {
      // Loads the layout at once so the instance has a template before MakeReport, which loads it
      // again.
      CreateTemplate();
    }
    /// <summary>
    /// Create templ
    /// </summary>
    private void CreateTemplate()
    {

      #region Template
      // Loads a fresh document from the embedded resource, so anything already written into the
      // previous Template is dropped.
      Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Properties.Resources.EU_HKU);
      // Localization is keyed on the runtime type of this report.
      Template.Localize(this.GetType(), null);
      #endregion


    }
    /// <summary>
    /// Report ID
    /// </summary>
    public override String ReportID
    {
      // Also used as the prefix of the BLOK1 key in ridic.Params, so a new ID would make existing
      // driver records look uninitialized and would run FirstInitText again.
      get { return bbTGConst.ISReports.IS_920_HKU; }
    }
    /// <summary>
    /// Report name
    /// </summary>
    public override string ReportName
    {
      get { return REPLNG.strkontrolaeuhun; }
    }
    /// <summary>
    /// Report description
    /// </summary>
    public override string ReportDescription
    {
      get { return REPLNG.strhunnkh; }
    }
    /// <summary>
    /// Report group
    /// </summary>
    public override milaBexReportGroupInfo ReportGroup
    {
      // A new group object is created on every get.
      get { return new lornerex.Welmerio.Reports.grpExpired(); }
    }
    /// <summary>
    /// Report work groups
    /// </summary>
    public override string[] WorkGroups
    {
      get
      {
        // The report belongs to this single work group.
        return new String[] {
                        bbTGConst.ISWorkGroups.IS_IV_CONTROL_REVIEWS
                      };
      }
    }
    /// <summary>
    /// Report Icon
    /// </summary>
    public override Image ReportIcon
    {
      get { return lornerex.Welmerio.Properties.Resources.report; }
    }
    /// <summary>
    /// LanguageEnabled
    /// </summary>
    override protected bool LanguageEnabledCode(string language)
    {
      // Only the Czech language code enables the report; every other code returns false.
      return (language == bbTGConst.BBLEP.LNG_cs);
    }
    /// <summary>
    /// Report params
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        // These four parameter kinds are the ones MakeReport reads: Info, Kontrola, KontrolaRidici
        // and DataDriver.
        return new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici,
            milaBexReportParams.ReportParamType.DataRidic
          };
      }
    }
    /// <summary>
    /// MakeReport
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      //Params

      db = reportparams.Info;
      // Every field that UpdateReport and ActiveItemClicked use is taken from the parameters here;
      // called earlier, those methods would find k, ridic and db still null.
      k = reportparams.Kontrola;
      ridic = reportparams.KontrolaRidici;
      data = reportparams.DataDriver;
      _params = reportparams;

      // The commander lives only for the loads below and is disposed before rendering; later
      // updates go through db instead.
      using (DBII.bbDBCommander dbc = db.Database.CreateCommander())
      {
        //Users
        user = reports.r9XX.LoadUser(dbc, k);
        us = lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL.Load(dbc, k.ID_KONTROLA, k.ID_UZIVATEL);

        //Stredisko
        stred = lornerex.Welmerio.Objects.bbSTREDISKO.LoadByID(dbc, lornerex.Welmerio.Objects.bbUZIVATEL.LoadByID(dbc, user.ID_UZIVATEL).ID_STREDISKA);

        //Car
        aut = reports.r9XX.LoadCar(dbc, ridic, ref id_kvozidlo);
        // LoadCar and LoadTrailer set the two ID fields by ref, recording which vehicle and
        // trailer are held for the comparison in UpdateReport.
        aut_pr = reports.r9XX.LoadTrailer(dbc, ridic, ref id_kprives);

        // An empty BLOK1 value means the stamp texts were never filled for this driver record.
        // Once filled, the flag holds ONE and later runs skip this step.
        if (ridic.Params.GetString(ReportID + bbTGConst.Streams.BLOK1) == string.Empty)
        {
          // Receives the five stamp item names and _edituser by ref, so it can ask the coming
          // UpdateReport to refresh the user.
          reports.r9XX.FirstInitText(db, k, user, new string[] { bbTGConst.ISItems.IS_920_HKU_MSTAMP_TEXT,
                                                                  bbTGConst.ISItems.IS_920_HKU_MSTAMP_UZIVATEL,
                                                                  bbTGConst.ISItems.IS_920_HKU_MSTAMP_STREDISKO,
                                                                  bbTGConst.ISItems.IS_920_HKU_MSTAMP_TRADER,
                                                                  bbTGConst.ISItems.IS_920_HKU_MSTAMP_CIM},
                                                                  ref _edituser);

          // Written only after FirstInitText returns; if that call throws, the flag stays empty
          // and the next MakeReport tries again.
          ridic.Params.SetString(ReportID + bbTGConst.Streams.BLOK1, bbTGConst.Streams.ONE);
        }
      }
      //OK
      CreateTemplate();
      // Template is rebuilt after the commander is closed, and then the whole report is rendered.
      UpdateReport();

    }
    /// <summary>
    /// Update report
    /// </summary>
    public void UpdateReport()
    {
      // Runs at the start of every render, including renders after clicks.
      reports.rXXX.TestExpiredGroup(this);

      // Localized again here because click renders reach this method without going through
      // CreateTemplate.
      Template.Localize(this.GetType(), null);

      // The 13 names listed here match _erroritems and the list further down; a change to the
      // error items must be made in all three places.
      reports.r9XX.SetValueParams(ridic,
        new string[] {
          bbTGConst.ISItems.IS_920_HKU_MI_SCHLUK_ULOZENI_NENI_V_SOULADU_DO_A,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_ULOZENI,
          bbTGConst.ISItems.IS_920_HKU_MI_ULOZENI_PRO_PREVOZ_BLIZSI_INFO_HR,
          bbTGConst.ISItems.IS_920_HKU_MI_POZISTA_VUBEC_ANI,
          bbTGConst.ISItems.IS_920_HKU_MI_ULOZENI_NENI,
          bbTGConst.ISItems.IS_920_HKU_MI_PRESEKRTUJE,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV1BC1,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV1BC7,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC1,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC2,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC3,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC4,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC5
        });

      //stamp
      if (_edituser==true)
      {
        // Runs only when a stamp action or the first init asked for it; the helper may replace
        // user.
        reports.r9XX.UpdateUser(db, ref user, ref _edituser);
      }


      //Car
      if (id_kvozidlo != ridic.ID_KVOZIDLO)
      {
        // The driver record now points at a different vehicle than aut, so the vehicle is reloaded
        // and id_kvozidlo is updated by ref.
        reports.r9XX.UpdateCar(db,ridic,ref aut,ref id_kvozidlo, ref _editaut);
      }
      // Refresh after a car item was clicked. If _editaut is still true after the reload above,
      // UpdateCar runs a second time in the same pass.
      if (_editaut == true && aut != null)
      {
        reports.r9XX.UpdateCar(db, ridic, ref aut, ref id_kvozidlo, ref _editaut);
      }

      //Trailer
      if (id_kprives != ridic.ID_KPRIVES)
      {
        // Same reload rule as the vehicle, for the trailer and id_kprives.
        reports.r9XX.UpdateTrailer(db, ridic, ref aut_pr, ref id_kprives, ref _edittr);
      }
      // Edit refresh for the trailer, skipped while aut_pr is null.
      if (_edittr == true && aut_pr != null)
      {
        reports.r9XX.UpdateTrailer(db, ridic, ref aut_pr, ref id_kprives , ref _edittr);
      }


      // Cleared so that text from an earlier render is not repeated; the error and chip passes
      // below append to it.
      _strradek1e = String.Empty;
      //Report

      #region Report
      Pages.ClearDocument();
      // Order matters: STREAM1 takes the header, form data and errors, and STREAM2 takes the chip
      // messages and the overflow of the finding text.
      AddBlock(bbTGConst.Streams.STREAM1);
      AddBlock(bbTGConst.Streams.STREAM2);

      // SetValue calls that name no stream write into the block selected here.
      SelectBlock(bbTGConst.Streams.STREAM1);

      // Fills _resulttrans or _resultstrans by ref; the branches below use whichever one is set.
      reports.rXXX.PrepareNorms(this,data,ridic,ref _resulttrans,ref _resultstrans);

      // With a single result the caption is its norm description; otherwise it is the combined
      // description of all results. In both cases strcaption3821 is appended.
      if (_resulttrans!=null)
        SetValue(bbTGConst.BasicReports.IS_MAIN_RINDEX, bbTGConst.MText.VALUE, _resulttrans.Norma.Description+REPLNG.strcaption3821);
      else
        SetValue(bbTGConst.BasicReports.IS_MAIN_RINDEX, bbTGConst.MText.VALUE, reports.rXXX.GetNormsDescription(_resultstrans)+REPLNG.strcaption3821);
      
      // Centre and user stamp data.
      reports.r9XX.SetValueZam(this, stred, user);

      // Form header built from db, k, ridic and user.
      reports.r9XX.SetFormInfo(this, db, k, ridic, user);
      // Vehicle and trailer go in together; either can be null when the driver record has none.
      reports.r9XX.SetValue(this, aut, aut_pr);

      // These three overloads render k alone, ridic alone and then the pair.
      reports.r9XX.SetValue(this, k);
      reports.r9XX.SetValue(this, ridic);
      reports.r9XX.SetValue(this, k, ridic);

      // This instance is always replaced by one of the two GetErrors branches.
      lornerex.Welmerio.AetrIII.Core.AetrMessages me = new lornerex.Welmerio.AetrIII.Core.AetrMessages();
      if (_resulttrans!=null)
        me = reports.r9XX.GetErrors(_resulttrans, ridic);
      else
        me = reports.r9XX.GetErrors(_resultstrans, ridic);
        

      // Writes the error messages, counts them into _nerr and may append text to _strradek1e by
      // ref.
      reports.r9XX.SetValue(this, me, ridic, ref _nerr, ref _strradek1e);

      // From here on, unnamed writes go to the second block.
      SelectBlock(bbTGConst.Streams.STREAM2);

      //Chips
      reports.r9XX.SetZL(this, data.Aetr.Messages.GetMessages(ridic.CAS_OD, ridic.CAS_DO), k, ridic, _nerr, ref _strradek1e);

      // Renders the ticked state of the same 13 error items in the second block.
      reports.r9XX.SetValue(this, ridic, new string[] {
          bbTGConst.ISItems.IS_920_HKU_MI_SCHLUK_ULOZENI_NENI_V_SOULADU_DO_A,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_ULOZENI,
          bbTGConst.ISItems.IS_920_HKU_MI_ULOZENI_PRO_PREVOZ_BLIZSI_INFO_HR,
          bbTGConst.ISItems.IS_920_HKU_MI_POZISTA_VUBEC_ANI,
          bbTGConst.ISItems.IS_920_HKU_MI_ULOZENI_NENI,
          bbTGConst.ISItems.IS_920_HKU_MI_PRESEKRTUJE,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV1BC1,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV1BC7,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC1,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC2,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC3,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC4,
          bbTGConst.ISItems.IS_920_HKU_MI_POCHYBNE_DLE_PV9BC5
        });


      // Any collected text comes before the finding, joined by the RTF paragraph mark "\par ". For
      // example, "X" and "Y" become "X\par Y". The result is then wrapped to at most 10 lines of
      // 145 characters.
      if (_strradek1e!=string.Empty)
        GetRadek(_strradek1e+@"\par "+ridic.Params.GetString(bbTGConst.Items.IS_920_HKU_MPZ_NALEZ),ref _strradek1,ref _strradek2,10,145);
      else
        GetRadek(ridic.Params.GetString(bbTGConst.Items.IS_920_HKU_MPZ_NALEZ), ref _strradek1, ref _strradek2, 10, 145);

      #endregion


    }
    /// <summary>
    /// Radek
    /// </summary>
    private void GetRadek(string tt, ref string _strradek1, ref string _strradek2, int maxlines, int maxlength)
    {
      // WrapText returns, by ref, the part that fits and the overflow.
      reports.r9XX.WrapText(tt, ref _strradek1, ref _strradek2, maxlines, maxlength);

      // The fill of V3_OBA in the first block depends on the overflow: transparent when the text
      // overflows, silver when it fits.
      if (_strradek2 != String.Empty)
        SetValue(bbTGConst.Streams.STREAM1, bbTGConst.Items.IS_920_HKU_MS1_NAZOR_V3_OBA, bbTGConst.MStyleConditionProps.CONDITION_FILL, Color.Transparent);
      else
        SetValue(bbTGConst.Streams.STREAM1, bbTGConst.Items.IS_920_HKU_MS1_NAZOR_V3_OBA, bbTGConst.MStyleConditionProps.CONDITION_FILL, Color.Silver);

      //Radky bloku 1
      SetValue(bbTGConst.Streams.STREAM1, bbTGConst.Items.IS_920_HKU_MPZ_NALEZ, bbTGConst.MSymbol.VALUE, _strradek1);
      // MPZ2 receives the overflow, which is empty when the whole text fits in the first block.
      SetValue(bbTGConst.Streams.STREAM2, bbTGConst.Items.IS_920_HKU_MPZ2, bbTGConst.MSymbol.VALUE, _strradek2);
    }
    /// <summary>
    /// Get image
    /// </summary>
    public override Image GetImage(string name)
    {
      // Only the user picture item has an image; every other name gets null.
      if (name == bbTGConst.Items.IS_920_HKU_MPIC_UZIVATEL)
      {
        return Resources.User;
      }
      return null;
    }
    /// <summary>
    /// ActiveItemClicked
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      //Events
      if (Array.IndexOf(_useritems, item.Name) >= 0)
        DoReportEvent(bbTGConst.ReportEvents.EVENT_USER, null);

      // Each group check is independent, so a name found in several arrays raises every matching
      // event.
      if (Array.IndexOf(_ridicitems, item.Name) >= 0)
        DoReportEvent(bbTGConst.ReportEvents.EVENT_RIDIC, null);

      if (Array.IndexOf(_caritems, item.Name) >= 0)
      {
        DoReportEvent(bbTGConst.ReportEvents.EVENT_VOZIDLO, null);
        // Set after the event so that the UpdateReport at the end of this click reloads the
        // vehicle.
        _editaut = true;
      }

      if (Array.IndexOf(_traileritems, item.Name) >= 0)
      {
        DoReportEvent(bbTGConst.ReportEvents.EVENT_PRIVES, null);
        // Same handling as the car items: the trailer refresh happens in the render at the end of
        // this click.
        _edittr = true;
      }

      if (Array.IndexOf(_kontrolaitems, item.Name) >= 0)
        DoReportEvent(bbTGConst.ReportEvents.EVENT_KONTROLA, null);

      //Stamp
      if (Array.IndexOf(_stampitems, item.Name) >= 0)
        reports.rXXX.XTextDB(db, user, item.Name, ref _edituser);

      // Edit and delete both act on MSTAMP_TEXT, not on the clicked item's name.
      if (item.Name == bbTGConst.ISItems.IS_920_HKU_MSTAMP_EDIT)
        reports.rXXX.XTextDB(db, user, bbTGConst.ISItems.IS_920_HKU_MSTAMP_TEXT, ref _edituser);

      // May set _edituser by ref, which makes the closing render refresh the user.
      if (item.Name == bbTGConst.ISItems.IS_920_HKU_MSTAMP_DELETE)
        reports.r9XX.ItemDeleteDB(db, user, bbTGConst.ISItems.IS_920_HKU_MSTAMP_TEXT, ref _edituser);

      //Texts
      if (Array.IndexOf(_textitems, item.Name) >= 0)
        reports.rXXX.XText(ridic, item.Name);

      // Edits a number on the vehicle through db and sets _editaut, so the render reloads it.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MNUM_VOZIDLO)
        reports.r9XX.XNumericDB(db, aut, item.Name, ref _editaut);

      //Date
      if (item.Name == bbTGConst.Items.IS_920_HKU_MDATE_1 || item.Name == bbTGConst.Items.IS_920_HKU_MDATE_2)
      {
        // Both date items edit the single MDATE value. A date other than DateTime.MinValue then
        // clears the "no date" tick, and MinValue stands for no date.
        reports.r9XX.XDate(ridic, bbTGConst.Items.IS_920_HKU_MDATE, bbTGConst.Items.IS_920_HKU_MDATE_TITLE);
        if (ridic.Params.GetDateTime(bbTGConst.Items.IS_920_HKU_MDATE) != DateTime.MinValue)
          ridic.Params.SetString(bbTGConst.Items.IS_920_HKU_MDATE_NONE, string.Empty);
      }

      if (item.Name == bbTGConst.Items.IS_920_HKU_MDATE_NONE)
      {
        reports.rXXX.XCheck(ridic, item.Name);
        // Ticking "no date" resets MDATE to MinValue, so the date and the tick do not both hold a
        // value.
        if (ridic.Params.GetString(bbTGConst.Items.IS_920_HKU_MDATE_NONE) == bbTGConst.Streams.ONE)
          ridic.Params.SetDateTime(bbTGConst.Items.IS_920_HKU_MDATE, DateTime.MinValue);
      }

      //Checks
      if (Array.IndexOf(_checkitems, item.Name) >= 0)
        reports.rXXX.XCheck(ridic, item.Name);

      // Ticking PAIR_1 clears PAIR_2, and the branch below does the reverse, so at most one of
      // them stays ticked.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MCHK_PAIR_1)
        reports.r9XX.XCheckOtherClear(ridic, item.Name, bbTGConst.Items.IS_920_HKU_MCHK_PAIR_2);

      if (item.Name == bbTGConst.Items.IS_920_HKU_MCHK_PAIR_2)
        reports.r9XX.XCheckOtherClear(ridic, item.Name, bbTGConst.Items.IS_920_HKU_MCHK_PAIR_1);

      //FIR
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_VNITROSTATNI)
      {
        // FIR toggles: clicking a YES value turns it NO, and clicking a NO value turns it YES and
        // forces its partner to NO. For example, VNITROSTATNI NO with MEZINARODNI YES, clicked,
        // gives YES and NO. Each pair can have at most one YES, and both can be NO.
        if (k.FIR_VNITROSTATNI == bbTGConst.FIR.YES)
          k.FIR_VNITROSTATNI = bbTGConst.FIR.NO;
        else
        {
          k.FIR_VNITROSTATNI = bbTGConst.FIR.YES;
          k.FIR_MEZINARODNI = bbTGConst.FIR.NO;
        }
      }
      // Mirror of the VNITROSTATNI branch.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_MEZINARODNI)
      {
        if (k.FIR_MEZINARODNI == bbTGConst.FIR.YES)
          k.FIR_MEZINARODNI = bbTGConst.FIR.NO;
        else
        {
          k.FIR_MEZINARODNI = bbTGConst.FIR.YES;
          k.FIR_VNITROSTATNI = bbTGConst.FIR.NO;
        }
      }
      // Same toggle rule for the ZBOZI/OSOBY pair.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_ZBOZI)
      {
        if (k.FIR_ZBOZI == bbTGConst.FIR.YES)
          k.FIR_ZBOZI = bbTGConst.FIR.NO;
        else
        {
          k.FIR_ZBOZI = bbTGConst.FIR.YES;
          k.FIR_OSOBY = bbTGConst.FIR.NO;
        }
      }
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_OSOBY)
      {
        if (k.FIR_OSOBY == bbTGConst.FIR.YES)
          k.FIR_OSOBY = bbTGConst.FIR.NO;
        else
        {
          k.FIR_OSOBY = bbTGConst.FIR.YES;
          k.FIR_ZBOZI = bbTGConst.FIR.NO;
        }
      }
      // The three TYP values are exclusive on k: choosing one clears the other two.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_TYP_1)
        reports.r9XX.XCheckOtherClear(k, item.Name, new string[] { bbTGConst.Items.IS_920_HKU_MFIR_TYP_2, bbTGConst.Items.IS_920_HKU_MFIR_TYP_3 });
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_TYP_2)
        reports.r9XX.XCheckOtherClear(k, item.Name, new string[] { bbTGConst.Items.IS_920_HKU_MFIR_TYP_1, bbTGConst.Items.IS_920_HKU_MFIR_TYP_3 });
      if (item.Name == bbTGConst.Items.IS_920_HKU_MFIR_TYP_3)
        reports.r9XX.XCheckOtherClear(k, item.Name, new string[] { bbTGConst.Items.IS_920_HKU_MFIR_TYP_1, bbTGConst.Items.IS_920_HKU_MFIR_TYP_2 });

      //Errors
      if (Array.IndexOf(_erroritems, item.Name) >= 0)
        reports.r9XX.XCheckErr(ridic, item.Name);

      //Nh
      if (item.Name == bbTGConst.Items.IS_920_HKU_MHELP_1)
        reports.rXXX.XHelp(REPLNG.P695, ref _help);
      // Each help item shows its own localized text; XHelp sets _help by ref.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MHELP_2)
        reports.rXXX.XHelp(REPLNG.P697, ref _help);
      if (item.Name == bbTGConst.Items.IS_920_HKU_MHELP_3)
        reports.rXXX.XHelp(REPLNG.P698, ref _help);
      if (item.Name == bbTGConst.Items.IS_920_HKU_MHELP_4)
        reports.rXXX.XHelp(REPLNG.P699, ref _help);
      if (item.Name == bbTGConst.Items.IS_920_HKU_MHELP_5)
        reports.rXXX.XHelp(REPLNG.P696, ref _help);
      // These three items share one help text.
      if (item.Name == bbTGConst.Items.IS_920_HKU_MHELP_6 || item.Name == bbTGConst.Items.IS_920_HKU_MHELP_7 || item.Name == bbTGConst.Items.IS_920_HKU_MHELP_8)
        reports.rXXX.XHelp(REPLNG.P1040, ref _help);

      // While help has been shown, the report is not rebuilt for this click.
      if (_help==false)
        UpdateReport();

      // Reset so that the next click renders again.
      _help = false;
    }
  }
}
