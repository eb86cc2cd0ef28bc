/*
 * Shows bbTRASY records in the FastIIDatagrid and saves the user's edits to the database. The grid
 * raises load, create, insert, update, delete and action events, and the designer code wires these
 * to the handlers below. Each database handler opens its own commander from info.Database and
 * disposes it when the call ends.
 */
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.FastII;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  public partial class frmFastIITrasy : System.Windows.Forms.Form
  {
    public lornerex.Welmerio.Bussiness.bbDBAppInfo info;

    /// <summary>
    /// Returns null when no row is selected, or when the selected object is not a bbTRASY.
    /// </summary>
    public lornerex.Welmerio.Objects.bbTRASY Trasa { get { if (this.fastIIDatagrid1.SelectedObject == null) { return null; } else { return this.fastIIDatagrid1.SelectedObject as lornerex.Welmerio.Objects.bbTRASY; } } }

    public frmFastIITrasy(lornerex.App.bbLng lng)
    {
      this.InitializeComponent();
      lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
    }

    /// <summary>
    /// info is stored before the grid is set up, because the handlers read it.
    /// </summary>
    public frmFastIITrasy(lornerex.Welmerio.Bussiness.bbDBAppInfo info)
    {
      this.info = info;
      this.InitializeComponent();
      lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
      this.fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
      this.fastIIDatagrid1.Initialize();
    }
    #region Servisni routines

    private void LoadData(out object[] _items)
    {
      using (bbDBCommander cmd = this.info.Database.CreateCommander())
      {
        _items = bbTRASY.Load(cmd, this.info);
      }
    }

    private void InsertNewObject(object _i)
    {
      using (bbDBCommander cmd = this.info.Database.CreateCommander())
      {
        cmd.Insert(_i, lornerex.DBII.bbDBUpdateMode.MarkDatChange);
      }
    }
    
    private void CreateNewObject(out object _i)
    {
      bbTRASY _o = new lornerex.Welmerio.Objects.bbTRASY();
      // A new record takes the current user's web group from info.
      _o.ID_WEBGROUP = this.info.Uzivatel.ID_WEBGROUP;
      _i = _o;
    }

    private void DeleteObject(object _i)
    {
      using (bbDBCommander cmd = this.info.Database.CreateCommander())
      {
        // Uses DeleteCascade rather than a plain delete.
        cmd.DeleteCascade(_i);
      }
    }

    private void UpdateObject(object _i)
    {
      using (bbDBCommander cmd = this.info.Database.CreateCommander())
      {
        cmd.Update(_i, true, lornerex.DBII.bbDBUpdateMode.MarkDatChange);
      }
    }

    private void OnActionInvoked(object _instance, string _action, object _param)
    {
      // Grid actions are passed on to the shared CommonAction, along with this form's info.
      FRM_FastII.CommonAction(this.info, _instance, _action, _param);
    }

    #endregion
  }
}
