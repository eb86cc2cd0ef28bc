/*
 * Shows bbSTREDISKO records in a FastIIDatagrid and answers the grid's load, create, insert,
 * update, delete and action events, which are wired in the designer. Each data handler opens its
 * own commander from info.Database and disposes it when the call ends.
 */
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System.Windows.Forms;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.WELMERIO;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  public partial class frmFastIIStrediska : Form
  {
    public bbDBAppInfo info;
    public bbSTREDISKO Stredisko
    {
      get
      {
        // Returns null when nothing is selected. The later "as" cast also gives null if the
        // selected object is not a bbSTREDISKO.
        if (fastIIDatagrid1.SelectedObject == null)
        {
          return null;
        }
        return fastIIDatagrid1.SelectedObject as bbSTREDISKO;
      }
    }
    public frmFastIIStrediska(bbLng lng)
    {
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
    }
    public frmFastIIStrediska(bbDBAppInfo info)
    {
      // info is stored first because every grid handler reads it.
      this.info = info;
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

      fastIIDatagrid1.State = FastIIDatagrid.FormWinState.Look;
      // The grid stays read-only unless bbPRAVA.PravoEditaceStredisek allows editing for this
      // info.
      fastIIDatagrid1.ReadOnly = !bbPRAVA.PravoEditaceStredisek(info);
      fastIIDatagrid1.Initialize();
    }

    void fastIIDatagrid1_OnLoadData(out object[] list)
    {
      using (var com = info.Database.CreateCommander())
      {
        // Loads only the records of the current user's ID_WEBGROUP.
        list = bbSTREDISKO.Load(com, info.Uzivatel.ID_WEBGROUP);
      }
    }

    void fastIIDatagrid1_OnInsertNewObject(object obj)
    {
      using (var com = info.Database.CreateCommander())
      {
        com.Insert(obj, lornerex.DBII.bbDBUpdateMode.MarkDatChange);
      }
    }

    void fastIIDatagrid1_OnCreateNewObject(out object obj)
    {
      bbSTREDISKO stredisko = new bbSTREDISKO();
      // New records get the same ID_WEBGROUP that loading filters on.
      stredisko.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
      obj = stredisko;
    }

    void FastIIDatagrid2_OnDeleteObject(object obj)
    {
      using (var com = info.Database.CreateCommander())
      {
        com.DeleteCascade(obj);
      }
    }

    void FastIIDatagrid2_OnUpdateObject(object obj)
    {
      using (var com = info.Database.CreateCommander())
      {
        com.Update(obj, true, lornerex.DBII.bbDBUpdateMode.MarkDatChange);
      }
    }

    void fastIIDatagrid2_OnActionInvoked(object sender, string action, object data)
    {
      // Any other grid action is passed on to FRM_FastII.CommonAction together with info.
      FRM_FastII.CommonAction(info, sender, action, data);
    }
  }
}
