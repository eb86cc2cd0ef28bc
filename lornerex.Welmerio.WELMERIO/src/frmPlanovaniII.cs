/*
 * Windows form that loads one driver's activity data onto a timeline, plans work from a chosen
 * date, and shows the computed driving and rest figures. Picking a driver, or the constructor when
 * the licence holds one trucker card, calls m_FLOAD_OnClick, which builds a new bbPlanIII and adds
 * its DATA to the graph. m_FCPLAN_OnClick then runs MakePlan on that plan and fills the read-only
 * boxes. The shared plan field stays null until a load succeeds, and the plan and insert handlers
 * return early while it is null.
 */
using System;
using lornerex.App;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Libs.FastII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.WELMERIO
{
  public partial class frmPlanovaniII : System.Windows.Forms.Form
  {
    public static bbL strNeniVybranRidic = new bbL("Není vybrán řidič.", "No driver is selected.");

    bbDBAppInfo Info;
    /// <summary>
    /// Replaced on every successful load, so later planning and printing act on the last loaded
    /// driver.
    /// </summary>
    bbPlanIII plan = null;
    /// <summary>
    /// Receives the plan's progress messages through waitForm_Log and is hidden once a planning run
    /// finishes.
    /// </summary>
    lornerex.Welmerio.Forms.TG_WAIT waitForm = new lornerex.Welmerio.Forms.TG_WAIT();

    public frmPlanovaniII(lornerex.App.bbLng lng)
    {
      InitializeComponent();
      lornerex.App.bbLocalizationWinForms.Localize(App.bbApp.Lng, this);
    }

    public frmPlanovaniII(lornerex.Welmerio.Bussiness.bbDBAppInfo info)
    {
      Info = info;
      InitializeComponent();
      // Transilace
      lornerex.App.bbLocalizationWinForms.Localize(App.bbApp.Lng, this);

      // Planning starts from the current time unless the user changes the date.
      m_ctlDatum.Value = DateTime.Now;

      // With exactly one licensed card, the driver is looked up from that card, the picker is
      // locked and the data loads at once.
      if (bbLicense.TRUCKER && bbLicense.TRUCKER_CARD_IDENTS.Count == 1)
      {
        using (var command = info.Database.CreateCommander())
        {
          bbRIDIC ridic = bbRIDIC.LoadByIDENT(command, bbLicense.TRUCKER_CARD_IDENTS[0], info.Uzivatel.ID_WEBGROUP);

          if (ridic != null)
          {
            m_ctlRidic.Enabled = false;
            m_ctlRidic.Text = ridic.STR_RIDIC;
            m_ctlRidic.Key = ridic.ID_RIDICI;
            m_FLOAD_OnClick(null, null);
          }
        }
      }

      // The timeline initially spans from 14 days before now to one day after.
      this.m_Graph.SetRange(DateTime.Now.AddDays(-14), DateTime.Now.AddDays(1), 10);
    }
  

    private void m_FLOAD_OnClick(object sender, EventArgs e)
    {
      try
      {
        // Kontrola vyplnění vstupních hodnot
        //
        if (m_ctlRidic.ValueLong == 0)
        {
          MessageBox.Show(strNeniVybranRidic);
          return;
        }

        // Each load builds a fresh plan for the selected driver at the chosen date and routes its
        // progress to the wait form before adding its data to the graph.
        plan = new bbPlanIII(Info, m_ctlRidic.ValueLong, 0L, m_ctlDatum.Value);
        plan.OnProgress += new bbPlanIII.ProgressEvent(waitForm_Log);

        m_Graph.Data.Add(plan.DATA, true);
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }

    private void m_FCPLAN_OnClick(object sender, EventArgs e)
    {
      if (plan == null) return;

      try
      {
        // Planning cannot begin before the end of the loaded records; a date of 8:00 with CAS_DO
        // at 10:30 is moved to 10:30.
        if (m_ctlDatum.Value < plan.DATA.Aetr.Items.CAS_DO)
          m_ctlDatum.Value = plan.DATA.Aetr.Items.CAS_DO;

        // Plans a seven-day window from the date, passing the Auto and rule toggles as flags.
        plan.MakePlan(m_ctlDatum.Value, m_ctlDatum.Value.AddDays(7), m_ctlAutoPlan.Checked, m_ctlInsertPodlePravidel.Checked);

      }
      catch (Exception ex)
      {

        MessageBox.Show(ex.Message);
      }

      // These outputs are filled even when MakePlan threw, showing whatever values the plan
      // already holds.
      m_Graph.Invalidate();
      // Vypis
      m_ctlTeoretickaPrace.Text = plan.PozadovanyCasVyjezdu.ToLocalTime().ToString();
      m_ctlPlanovanyCasVyjezdu.Text = plan.CasVyjezdu.ToLocalTime().ToString();
      // Minute counts are shown as hours and minutes through AetrUtils.MinToHHMMStr.
      this.m_ctlRizeni8.Text = AetrUtils.MinToHHMMStr(plan.Odpocinek8hMin);
      this.m_ctlOdpocinek24.Text = AetrUtils.MinToHHMMStr(plan.Odpocinek24hMin);
      this.m_ctlOdpocinek.Text = AetrUtils.MinToHHMMStr(plan.OdpocinekVeTrechDnechMin);
      this.m_ctlRizenio24.Text = AetrUtils.MinToHHMMStr(plan.MaximalniRizeniPristich8HodinMin);
      this.m_ctlOdpocinekVeTrechDnech.Text = AetrUtils.MinToHHMMStr(plan.MaximalniRizeniPristich24HodinMin);
      this.m_ctlRizeniTriDny.Text = AetrUtils.MinToHHMMStr(plan.MaximalniRizeniVPristichTrechDnechMin);
      this.m_ctlDoKonceTydne.Text = AetrUtils.MinToHHMMStr(plan.RizeniDoKonceTydne);

      waitForm.Hide();
    }

    void plan_OnProgress(object sender, string value, object data)
    {
      FRM_FastII.CommonAction(Info, sender, value, data);
    }

    private void waitForm_Log(string message, DateTime from, DateTime to, DateTime createTime)
    {
      waitForm.Log(message + " " + createTime.ToString(), from, to, createTime);

    }

    private void m_Graph_OnMouseDown(object sender, MouseEventArgs e)
    {
      // A left click on an existing selection moves the date to the selection start, cut to whole
      // minutes.
      if (e.Button == MouseButtons.Left && m_Graph.SelectionStart != DateTime.MinValue)
      {
        this.m_ctlDatum.Value = bbDateTime.StartOfTheMinute(m_Graph.SelectionStart);
      }
    }

    private void m_FCCLOSE_OnClick(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void butAccept_OnClick(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    }

    private void m_FLTISK_OnClick(object sender, EventArgs e)
    {
      if (m_ctlRidic.ValueLong == 0)
        return;

      using (frmbbReportPreview f = new frmbbReportPreview(new r019PlanPraceRid(Info, plan, m_ctlRidic.ValueLong), Welmerio.Bussiness.bbStorage.TemporaryCSVFile))
        f.ShowDialog(this);
    }

    private void m_InserTres_OnClick(object sender, EventArgs e)
    {
      if (plan == null) return;
      try
      {
        // Adds a 15-minute driving item at the date, then moves the date on by 15 minutes so
        // repeated clicks chain.
        plan.DATA.Aetr.PlanItem(m_ctlDatum.Value, AetrIII.Libs.AetrData.AetrRidicTyp, 15d, false);
        m_ctlDatum.Value = m_ctlDatum.Value.AddMinutes(15);
        m_Graph.Invalidate();
      }
      catch (Exception ex)
      {
        // Norm violations show the plan message details instead of the plain exception text.
        if (ex is AetrIII.Core.AetrNormaPlanException)
        {
          MessageBox.Show((ex as AetrIII.Core.AetrNormaPlanException).PlanMessage.Details);
        }
        else
          MessageBox.Show(ex.Message);
      }
    }
  
    private void m_FRINC_OnClick(object sender, EventArgs e)
    {
      m_ctlDatum.Value = m_ctlDatum.Value.AddMinutes(15);
    }

    private void m_ctlRidic_OnValueChanged(object sender, object e)
    {
      // Changing the driver reloads at once, the same as pressing Načíst.
      this.m_FLOAD_OnClick(null, null);
    }
  }
    
}
