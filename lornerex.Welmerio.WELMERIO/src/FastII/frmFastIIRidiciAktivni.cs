/*
 * Shows bbRIDIC records in a read-only grid, filtered by the time window and checkboxes in the
 * grid's filter panel. The grid calls OnLoadData, wired in InitializeComponent, which loads every
 * record through bbRIDIC.Load and keeps only those passing the enabled checks. The second
 * constructor sets info, the times and NOT_ID_RIDICI_PLAN before the grid's Initialize call.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  public partial class frmFastIIRidiciAktivni : Form
  {
    ///<summary>Data bázová informace.</summary>
    public bbDBAppInfo info;
    public long NOT_ID_RIDICI_PLAN;

    /// <summary>
    /// Null when nothing is selected or the selection is not a bbRIDIC.
    /// </summary>
    public bbRIDIC Ridic
    {
      get
      {
        if (fastIIDatagridRidici.SelectedObject == null)
          return null;
        else
          return fastIIDatagridRidici.SelectedObject as bbRIDIC;
      }
    }
    /// <summary>
    /// Leaves info null, so OnLoadData returns null data.
    /// </summary>
    public frmFastIIRidiciAktivni(bbLng lng)
    {
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
    }
    public frmFastIIRidiciAktivni(bbDBAppInfo info, long NOT_ID_RIDICI_PLAN, DateTime CAS_OD, DateTime CAS_DO)
    {
      this.info = info;
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
      ctrlCasOd.Value = CAS_OD;
      ctrlCasDo.Value = CAS_DO;
      this.NOT_ID_RIDICI_PLAN = NOT_ID_RIDICI_PLAN;
      fastIIDatagridRidici.StartMode = FastIIDatagrid.FormStartMode.Look;
      fastIIDatagridRidici.State = FastIIDatagrid.FormWinState.Look;
      fastIIDatagridRidici.Initialize();
    }

    private void OnLoadData(out object[] data)
    {
      if (info == null)
        data = null;
      else
        using (bbDBCommander commander = info.Database.CreateCommander())
        {
          bbRIDIC[] items = bbRIDIC.Load(commander, info, ctrlWithDostupnostVozu1.Value);
          List<bbRIDIC> Items = new List<bbRIDIC>();
          // An unchecked box skips its test, so with ctrlJenSKomViDispozici checked and
          // ctrlAktivni unchecked, only NemaPlan decides.
          foreach (bbRIDIC item in items)
            if (!ctrlJenSKomViDispozici.Value || bbRIDICI_PLAN.NemaPlan(commander, NOT_ID_RIDICI_PLAN, item.ID_RIDICI, ctrlCasOd.Value, ctrlCasDo.Value))
              if (!ctrlAktivni.Value || bbDOKLAD.RidicKDispozici(commander, item.ID_RIDICI, ctrlCasOd.Value, ctrlCasDo.Value))
                Items.Add(item);
          data = Items.ToArray();
        }
    }
  }
}
