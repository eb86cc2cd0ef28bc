/*
 * Builds a work-plan sheet for one driver from a bbPlanIII. The data constructor stores the app
 * info, the plan and the driver id, then calls MakeReport straight away. MakeReport reloads the
 * template, writes a header with the driver name and the firm text, then fills one block with the
 * plan's times formatted for display. ActiveItemClicked lets the user edit the firm text and
 * rebuilds the sheet.
 */
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public class r019PlanPraceRid : bbReport
{
    private lornerex.Welmerio.Bussiness.bbDBAppInfo info;

    private bbPlanIII plan;

    private long driverId;

    /// <summary>
    /// Builds the report straight away, so the plan and the driver must be ready when it is
    /// constructed.
    /// </summary>
    public r019PlanPraceRid(lornerex.Welmerio.Bussiness.bbDBAppInfo info, bbPlanIII plan, long id_ridic)
    {
        this.info = info;
        this.plan = plan;
        driverId = id_ridic;
        MakeReport();
    }

    /// <summary>
    /// Only loads the template; info, plan and driverId stay unset, so MakeReport needs the values
    /// set by the other constructor.
    /// </summary>
    public r019PlanPraceRid(lornerex.App.bbLng lng)
    {
        this.LoadTemplate();
    }

    private void LoadTemplate()
    {
        base.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::ReportKit.Templates.PlanPraceRid());
        base.Template.Localize(GetType());
    }

    public void MakeReport()
    {
        base.Pages.ClearDocument();
        using lornerex.DBII.bbDBCommander dB = info.Database.CreateCommander();
        bbRIDIC ridic = bbRIDIC.LoadByID(dB, driverId);
        this.LoadTemplate();
        AddBlock(a.bm.춺춹());
        SetValue(a.bm.축(), a.bm.췥(), ridic.STR_RIDIC);
        // An empty firm text parameter shows the localized default name; otherwise the stored text
        // is shown.
        if (REPParams.GetParam(a.bm.춺춏()) == string.Empty)
        {
            SetValue(a.bm.춺춏(), a.bm.췥(), (string)REPLNG.initFirmName);
        }
        else
        {
            SetValue(a.bm.춺춏(), a.bm.췥(), REPParams.GetParam(a.bm.춺춏()));
        }
        SetValue(a.bm.춺췺(), a.bm.췥(), string.Empty);
        rXXX.FootService(this, info);
        AddBlock(a.bm.췧춎());
        // Both departure times are converted to local time before formatting.
        SetValue(a.bm.춺췛(), a.bm.췥(), plan.PozadovanyCasVyjezdu.ToLocalTime().ToString(a.bm.췳()));
        SetValue(a.bm.췖춧(), a.bm.췥(), plan.CasVyjezdu.ToLocalTime().ToString(a.bm.췳()));
        SetValue(a.bm.췖췧(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.Odpocinek8hMin));
        SetValue(a.bm.췖췓(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.MaximalniRizeniPristich8HodinMin));
        SetValue(a.bm.췖췜(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.Odpocinek24hMin));
        SetValue(a.bm.췖췾(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.MaximalniRizeniPristich24HodinMin));
        SetValue(a.bm.췖췍(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.OdpocinekVeTrechDnechMin));
        SetValue(a.bm.췖췳(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.MaximalniRizeniVPristichTrechDnechMin));
        SetValue(a.bm.췖춫(), a.bm.췥(), Fmt.DateTimeToHHodMMinString(plan.RizeniDoKonceTydne));
    }

    public override Image? GetImage(string name)
    {
        if (name == a.bm.춺춭())
        {
            return global::ReportKit.Icons.Header();
        }
        return null;
    }

    /// <summary>
    /// Opens an edit dialog holding the current parameter text and stores the new text only on OK;
    /// on Cancel the parameter is unchanged.
    /// </summary>
    public void XText(string name)
    {
        using lornerex.Libs.Report.frmbbReportEditText frmbbReportEditText = new lornerex.Libs.Report.frmbbReportEditText(REPParams.GetParam(name));
        if (frmbbReportEditText.ShowDialog() == DialogResult.OK)
        {
            REPParams.SetParam(name, frmbbReportEditText.TEXT);
        }
    }

    /// <summary>
    /// Rebuilds on every click, whatever the item and whether or not the dialog was confirmed.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object? userParams)
    {
        if (item.Name == a.bm.춺춏())
        {
            XText(item.Name);
        }
        MakeReport();
    }
}
