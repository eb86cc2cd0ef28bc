using System;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Report listing the legal references of violation messages, one row per message.
  /// </summary>
  public class r702UZIV : milaBexReport
  {
    #region - Declaration -

    private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
    private DateTime casOd = DateTime.MaxValue;
    private DateTime casDo = DateTime.MaxValue;

    private long idUzivatel;

    public r702UZIV()
    {
    }

    public r702UZIV(lornerex.App.bbLng lng)
    {
      this.LoadTemplete();
    }

    private void LoadTemplete()
    {
      this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Templates.R702());
      this.Template.Localize(this.GetType(), null);
    }
    #endregion

    #region - Attribute -
    /// <summary>
    /// The unuque ID of the Report
    /// </summary>
    public override string ReportID
    {
      get
      {
        return global::lornerex.Welmerio.Reports.bm.R702_ID();
      }
    }

    /// <summary>
    /// The name of the report
    /// </summary>
    public override string ReportName
    {
      get
      {
        return global::lornerex.Welmerio.Reports.bm.R702_NAME();
      }
    }

    /// <summary>
    /// The description of the report
    /// </summary>
    public override string ReportDescription
    {
      get
      {
        return global::lornerex.Welmerio.Reports.bm.R702_DESCRIPTION();
      }
    }

    /// <summary>
    /// Returns a structure with name and description of the report group
    /// </summary>
    public override milaBexReportGroupInfo ReportGroup
    {
      get
      {
        return new grpUser();
      }
    }

    /// <summary>
    /// Returns a list of working groups, for which this report is required; 
    /// (each working group must have this report in its DAT file)
    /// </summary>
    public override string[] WorkGroups
    {
      get
      {
        // Tato v teto skupne neni: vracim prazdne pole
        return new string[] { };
      }
    }

    /// <summary>
    /// The icon that will be shown in the context menu
    /// </summary>
    public override System.Drawing.Image ReportIcon
    {
      get
      {
        return global::lornerex.Welmerio.Reports.Images.MenuUser();
      }
    }

    /// <summary>
    /// Return the general report parameters, which are requested to open the repoort
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        // Opening the report needs the app info and a period. No user id is requested, so
        // MakeReport passes 0.
        return new milaBexReportParams.ReportParamType[]{milaBexReportParams.ReportParamType.AppInfo, 
          milaBexReportParams.ReportParamType.Interval};
      }
    }
    #endregion

    #region - Make Report -

    /// <summary>
    /// Make the report using the given general report parameters
    /// </summary>
    /// <param name="reportParams"></param>
    public override void MakeReport(milaBexReportParams reportParams)
    {
      this.appInfo = reportParams.Info;
      this.casOd = reportParams.CAS_OD;
      this.casDo = reportParams.CAS_DO;
      this.UpdateReport(this.appInfo, this.casOd, this.casDo, 0); ;
    }
    /// <summary>
    /// Create and make the report
    /// </summary>
    /// <param name="info"></param>
    /// <param name="casod"></param>
    /// <param name="casdo"></param>
    /// <param name="ID_Uziv"></param>
    public r702UZIV(lornerex.Welmerio.Bussiness.bbDBAppInfo info, DateTime casod, DateTime casdo, long ID_Uziv)
    {
      this.appInfo = info;
      this.casOd = casod;
      this.casDo = casdo;
      this.idUzivatel = ID_Uziv;
      this.UpdateReport(info, casod, casdo, ID_Uziv);
    }

    /// <summary>
    /// Counts the checks whose CAS lies in the half-open range from day_from up to but not
    /// including day_to. A check at exactly day_to belongs to the next range. Each counted check
    /// also adds its time, violations, fine count and fine amount.
    /// </summary>
    private void LP(DateTime day_from, DateTime day_to, object[] list, ref int err_1,
      ref double cas_na_kon, ref int prestu, ref int num_of_pok, ref double pokuta)
    {
      foreach (lornerex.Welmerio.Objects.bbKONTROLA check in list)
      {
        if (check.CAS >= day_from && check.CAS < day_to)
        {
          err_1 = err_1 + 1;
          cas_na_kon = cas_na_kon + check.CAS_NA_KONTROLU;
          prestu = prestu + check.PRESTUPKU;
          num_of_pok = num_of_pok + check.POCET_POKUT;
          pokuta = pokuta + check.POKUTA;
        }
      }
    }

    /// <summary>
    /// Make report from the given parameters
    /// </summary>
    /// <param name="info"></param>
    /// <param name="casod"></param>
    /// <param name="casdo"></param>
    /// <param name="ID_UZIVATEL"></param>
    public void UpdateReport(lornerex.Welmerio.Bussiness.bbDBAppInfo info, DateTime casod, DateTime casdo, long ID_UZIVATEL)
    {
      // A null info leaves the report untouched.
      if (info == null) return;

      // The template is reloaded on every build, so each call starts from the resource.
      this.LoadTemplete();

      using (lornerex.DBII.bbDBCommander c = info.Database.CreateCommander())
      {
        this.AddBlock(global::lornerex.Welmerio.Reports.bm.BLOCK_UZIV());

        r9XX.FootService(this);

        // One ITEM_AETR block is added per message, in the order the collection yields them. With
        // no messages, only the user block and the footer are built.
        foreach (lornerex.Welmerio.AetrIII.Core.AetrMessage msg in lornerex.Welmerio.AetrIII.AetrManager.Messages)
        {
          this.AddBlock(global::lornerex.Welmerio.Reports.bm.ITEM_AETR());
          this.SetValue(global::lornerex.Welmerio.Reports.bm.ITEM_AETR(), global::lornerex.Welmerio.Reports.bm.VALUE(), msg.ZakonClanekOdstavecPoruseni);
        }

        return;
      }
    }
    #endregion

    #region - ActiveItemClicked - GetImage -

    /// <summary>
    /// Return the picture for the pictures in the report
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public override System.Drawing.Image GetImage(string name)
    {
      if (name == global::lornerex.Welmerio.Reports.bm.IMG_LOGO())
      {
        return global::lornerex.Welmerio.Reports.Images.Logo();
      }
      return null;
    }
    #endregion
  }
}
