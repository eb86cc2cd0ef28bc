/*
 * Shows the users of the signed-in user's web group in a FastIIDatagrid and passes the grid's
 * load, create, insert, update, delete and print events on to bbUZIVATEL calls, each with its own
 * commander from info.Database. The state they share is info: its Database serves every query, and
 * its Uzivatel (the session user) sets the web group, feeds the toolbar visibility rules, and is
 * replaced when that user's own record is edited or its password is changed. ww_OnStateChanged and
 * fiTree_OnSelectRow both rerun the button rules. SelectDialog reuses the form as a read-only
 * picker that returns the chosen user.
 */
using lornerex.App;
using System;
using lornerex.DBII;
using System.Drawing;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Reports;
using System.Windows.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  public class frmFastIIUzivatel : Form
  {
    /// <summary>
    /// Set only by the info constructor. Every data handler, the visibility rules and both button
    /// clicks read the database and the session user from it.
    /// </summary>
    public lornerex.Welmerio.Bussiness.bbDBAppInfo info;
    /// <summary>
    /// The "as" cast yields null both when no row is selected and when the selected object is not a
    /// bbUZIVATEL. Callers such as SelectDialog and tbPrava_Click must handle null.
    /// </summary>
    public bbUZIVATEL Uzivatel
    {
      get
      {
        if (fiTree.SelectedObject == null)
          return null;
        else
          return fiTree.SelectedObject as bbUZIVATEL;
      }
    }

    /// <summary>
    /// Builds and localizes the controls only. It neither sets info nor calls fiTree.Initialize,
    /// which the handlers and the other constructor rely on.
    /// </summary>
    public frmFastIIUzivatel(bbLng lng)
    {
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    public frmFastIIUzivatel(lornerex.Welmerio.Bussiness.bbDBAppInfo info)
    {
      this.info = info;
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this);
      // The designer leaves State at Update, so both modes are set to Look before Initialize to
      // open the grid on the list.
      fiTree.StartMode = FastIIDatagrid.FormStartMode.Look;
      fiTree.State = FastIIDatagrid.FormWinState.Look;
      fiTree.Initialize();
      // Without the administration right the whole grid is read-only.
      fiTree.ReadOnly = !bbPRAVA.PravoNaAdministraci(info);
    }

    /// <summary>
    /// Runs the full info constructor first, so the rights-based ReadOnly it set is overridden
    /// below whatever the caller's rights are.
    /// </summary>
    public static bbUZIVATEL SelectDialog(lornerex.Welmerio.Bussiness.bbDBAppInfo info)
    {
      using (frmFastIIUzivatel frm = new frmFastIIUzivatel(info))
      {
        // Picker mode: always read-only, no details, and the rights button (ftsEditNew, wired to
        // tbPrava_Click) is hidden.
        frm.fiTree.StartMode = FastIIDatagrid.FormStartMode.Look;
        frm.fiTree.State = FastIIDatagrid.FormWinState.Look;
        frm.fiTree.ReadOnly = true;
        frm.fiTree.ReadOnlyEnableDetails = false;
        frm.ftsEditNew.Visible = false;

        // Returns the selected user only on OK; otherwise null.
        if (frm.ShowDialog() == DialogResult.OK)
          return frm.Uzivatel;
        else
          return null;
      }
    }

    #region EventHandlers
    /// <summary>
    /// The commander is disposed as soon as Load returns; the grid receives a plain object array
    /// through coll.
    /// </summary>
    private void ww_LoadData(out object[] coll)
    {
      using (bbDBCommander cmd = info.Database.CreateCommander())
      {
        // Only users of the signed-in user's web group are loaded. The filter check box chVsechny
        // is passed through as the last argument.
        coll = bbUZIVATEL.Load(cmd, info.Uzivatel.ID_WEBGROUP, chVsechny.Value);
      }
    }

    /// <summary>
    /// Nothing is written to the database here; the insert happens in ww_InsertNewObject.
    /// </summary>
    private void ww_CreateNewObject(out object value)
    {
      bbUZIVATEL item = new bbUZIVATEL();
      // A new user starts in the signed-in user's web group, so it shows up in this list after a
      // reload.
      item.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
      value = item;
    }

    /// <summary>
    /// The value comes from the grid as object and is cast back. A value of another type would make
    /// the cast null and the call throw.
    /// </summary>
    private void ww_DeleteObject(object value)
    {
      using (bbDBCommander cmd = info.Database.CreateCommander())
      {
        (value as bbUZIVATEL).Delete(cmd, true);
      }
    }

    private void ww_InsertNewObject(object value)
    {
      using (bbDBCommander cmd = info.Database.CreateCommander())
      {
        (value as bbUZIVATEL).Insert(cmd, bbDBUpdateMode.MarkDatChange, true);
      }
    }

    private void ww_UpdateObject(object value)
    {
      using (bbDBCommander cmd = info.Database.CreateCommander())
      {
        (value as bbUZIVATEL).Update(cmd, bbDBUpdateMode.MarkDatChange, false);
        // When the edited record is the signed-in user, info.Uzivatel is swapped for the edited
        // object. Without this, the login checks and the web group used for loading and new users
        // would keep the old values until the next sign-in.
        if ((value as bbUZIVATEL).ID_UZIVATEL == info.Uzivatel.ID_UZIVATEL)
          info.Uzivatel = value as bbUZIVATEL;
      }
    }

    /// <summary>
    /// Grid actions that are not specific to users go to the shared FRM_FastII handler together
    /// with info.
    /// </summary>
    private void ww_ActionInvoked(object sender, string action, object value)
    {
      FRM_FastII.CommonAction(info, sender, action, value);
    }

    /// <summary>
    /// Opens the rights dialog for the selected user's ID, owned by this form. A click with no
    /// selection does nothing.
    /// </summary>
    private void tbPrava_Click(object sender, System.EventArgs e)
    {
      if (Uzivatel == null)
        return;

      FRM.UzivatelPrava(info, this, Uzivatel.ID_UZIVATEL);
    }

    /// <summary>
    /// PravoNaAdministraci is evaluated on each state change rather than cached, so the button and
    /// separator follow the rights held at that moment.
    /// </summary>
    private void ww_OnStateChanged(FastIIDatagrid.FormWinState state)
    {
      // The rights button and its separator show only in the list state for administrators. Quick
      // navigation shows only while editing.
      ftsDeleteSeparator.Visible = (state == FastIIDatagrid.FormWinState.Look && bbPRAVA.PravoNaAdministraci(info));
      ftsEditNew.Visible = (state == FastIIDatagrid.FormWinState.Look && bbPRAVA.PravoNaAdministraci(info));
      ctrlQuickNavigation.Visible = (state == FastIIDatagrid.FormWinState.Update);

      this.VyberTlacitkoProZmenuHesla();
    }

    /// <summary>
    /// Example: the session user has ID 5 and login "novak". Selecting row 5 shows the button; row
    /// 7 hides it. With the login "admin", both rows show it. The login compare is an exact,
    /// case-sensitive string match.
    /// </summary>
    private void VyberTlacitkoProZmenuHesla()
    {
      bbUZIVATEL item = fiTree.SelectedObject as bbUZIVATEL;
      // Hidden by default, so each rule below can only show the button. Without the reset, it
      // would stay visible after moving to a row that no longer qualifies.
      tbPassword.Visible = false;
      if (item != null && info.Uzivatel.ID_UZIVATEL == item.ID_UZIVATEL)
        tbPassword.Visible = true;
      // The login "admin" shows the password button for any selected row, and even with no
      // selection; TbPassword_Click then returns without doing anything.
      if (info.Uzivatel.LOGIN == "admin")
        tbPassword.Visible = true;
    }

    /// <summary>
    /// The report gets the whole array the grid passes, so what it prints depends on which rows the
    /// grid chose to send.
    /// </summary>
    private void ww_PrintList(object[] value)
    {
      using (frmbbReportPreview frm = new frmbbReportPreview(new r203UserList(info, value), bbStorage.TemporaryCSVFile))
      {
        frm.ShowDialog(this);
      }
    }

    /// <summary>
    /// The preview is modal and owned by this form, and it is disposed when it closes.
    /// </summary>
    private void ww_PrintObject(object value)
    {
      using (frmbbReportPreview frm = new frmbbReportPreview(new r202User(info, value as bbUZIVATEL), bbStorage.TemporaryCSVFile))
      {
        frm.ShowDialog(this);
      }
    }

    private void fiTree_OnClickRowColumn(FastTreeListHeaderColumn column)
    {
      bbUZIVATEL item = fiTree.SelectedObject as bbUZIVATEL;
      // ReadOnly is set for non-administrators and in SelectDialog, so in those cases a click in
      // the column never changes data.
      if (item == null || fiTree.ReadOnly)
        return;

      // A click in the JEZMRITED column flips that user's visibility in the database straight
      // away, with no edit mode or confirmation. The grid is then refreshed so that the row
      // reflects the change.
      if (column.DataConnection.PropertyName == "JEZMRITED")
      {
        using (bbDBCommander cmd = info.Database.CreateCommander())
        {
          item.InvertVisibility(cmd);
        }

        fiTree.RefreshData(false);
      }
    }

    private void TbPassword_Click(object sender, EventArgs e)
    {
      bbUZIVATEL item = fiTree.SelectedObject as bbUZIVATEL;
      if (item == null)
        return;

      // Changing one's own password passes true, so the dialog can ask for the old password. The
      // "admin" login changing someone else's passes false. Any other user trying to change
      // another user's password gets the warning and nothing else.
      bool oldPass = false;
      if (item.ID_UZIVATEL == info.Uzivatel.ID_UZIVATEL)
        oldPass = true;
      else if (info.Uzivatel.LOGIN != "admin")
      {
        TG_MESSAGE.Show(strUpozorneni, strProZmenuHeslaMusiteAdmin, strZavrit);
        return;
      }

      // The dialog gets the grid's own row object, so on OK that same instance can become
      // info.Uzivatel.
      using (frmFastIIPassword frm = new frmFastIIPassword(info, item, oldPass))
      {
        // The session user is replaced only after OK and only for one's own record, so later
        // checks in this session use the updated account.
        if (frm.ShowDialog(this) == DialogResult.OK)
          if (item.ID_UZIVATEL == info.Uzivatel.ID_UZIVATEL)
            info.Uzivatel = item;
      }
    }

    /// <summary>
    /// Moving between rows can change who owns the selected record, so the password button is
    /// re-evaluated on each selection.
    /// </summary>
    private void fiTree_OnSelectRow(int index, FastTreeGridRow row)
    {
      this.VyberTlacitkoProZmenuHesla();
    }
    #endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed on an explicit Dispose call, not from the finalizer
			// path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIUzivatel));
      FastTreeListHeaderColumn ftsJezmrited = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn ftsIDUzivatel = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn ftsPracoviste = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn ftsSkupina = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn ftsPristupZarizeni = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn ftsAutosize = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn ftsDoplnky = new FastTreeListHeaderColumn();
      this.fiTree = new FastIIDatagrid();
      this.ftgHeader = new FastIICollapsePanel();
      this.ctrlPassword = new ctrlFastIIText();
      this.ctrlLOGIN = new ctrlFastIIText();
      this.ctrlJmeno = new ctrlFastIIText();
      this.ctrlID_CISPRACOVNI = new ctrlFastIIReference();
      this.ctrlVztah01 = new ctrlFastIIReference();
      this.ctrlID_PRISTUP_ZARIZENI = new ctrlFastIIReference();
      this.ctrlSpravcePrivilegii = new ctrlFastIIGroup();
      this.ctrlSpravceUzivMaSpravceOsob = new ctrlFastIIText();
      this.ctrlSpravceUzivVseObjekty = new ctrlFastIIText();
      this.ctrlSpravceUzivPristupOP = new ctrlFastIIText();
      this.ctrlSpravceUzivVetsiUtajeni = new ctrlFastIIText();
      this.ctrlSpravceUzivSpravceIN = new ctrlFastIIText();
      this.ctrlSpravceUzivSpravceUzivatelu = new ctrlFastIIText();
      this.ctrlSpravce = new ctrlFastIIGroup();
      this.ctrlSpravceObMazatSablony = new ctrlFastIIText();
      this.ctrlSpravceObPotvrzovatNemocninky = new ctrlFastIIText();
      this.ctrlSpravceObPotvrzovatNavstevy = new ctrlFastIIText();
      this.ctrlZodpovedneOsoby = new ctrlFastIIReference();
      this.ctrlSpravceObDopiskove = new ctrlFastIIText();
      this.chVsechny = new ctrlFastIIBool();
      this.fiPreview = new FastIICollapsePanel();
      this.ctrlPrevID = new ctrlFastIIText();
      this.ctrlPrevPracoviste = new ctrlFastIIText();
      this.ctrlPrevLOGIN = new ctrlFastIIText();
      this.ctrlPrevJmeno = new ctrlFastIIText();
      this.ctrlPrevSpravceUzivatelu = new ctrlFastIIText();
      this.ctrlPrevPristupZarizeni = new ctrlFastIIText();
      this.ctrlPrevNazev = new ctrlFastIIText();
      this.ctrlPrevSpravce = new ctrlFastIIGroup();
      this.ctrlPrevMazatSablony = new ctrlFastIIText();
      this.ctrlPrevPotvrzovatNemocninky = new ctrlFastIIText();
      this.ctrlPrevPotvrzovatNavstevy = new ctrlFastIIText();
      this.ctrlPrevZodpovednaOsoba = new ctrlFastIIText();
      this.ctrlPrevDopiskove = new ctrlFastIIText();
      this.ftsDeleteSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.tbPassword = new System.Windows.Forms.ToolStripButton();
      this.ftsEditNew = new System.Windows.Forms.ToolStripButton();
      this.ctrlQuickNavigation = new ctrlFastIIText();
      this.fiTree.EditPanel.SuspendLayout();
      this.fiTree.Filter.SuspendLayout();
      this.fiTree.PreviewPanel.SuspendLayout();
      this.fiTree.SuspendLayout();
      this.ftgHeader.Panel.SuspendLayout();
      this.ftgHeader.SuspendLayout();
      this.fiPreview.Panel.SuspendLayout();
      this.fiPreview.SuspendLayout();
      this.SuspendLayout();
      // 
      // ftgTree
      // 
      this.fiTree.BackColor = System.Drawing.SystemColors.Window;
      this.fiTree.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
      this.fiTree.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fiTree.DynamicSearch = true;
      // 
      // ftgTree.EditPanel
      // 
      this.fiTree.EditPanel.AutoScroll = true;
      this.fiTree.EditPanel.Controls.Add(this.ftgHeader);
      this.fiTree.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fiTree.EditPanel.FastLayout = false;
      this.fiTree.EditPanel.Location = new System.Drawing.Point(16, 57);
      this.fiTree.EditPanel.Name = "EditPanel";
      this.fiTree.EditPanel.Size = new System.Drawing.Size(892, 552);
      this.fiTree.EditPanel.TabIndex = 6;
      this.fiTree.EditPanel.UpdateParentWindowClientHeight = false;
      this.fiTree.EditPanel.Visible = false;
      // 
      // ftgTree.Filter
      // 
      this.fiTree.Filter.Controls.Add(this.chVsechny);
      this.fiTree.Filter.Dock = System.Windows.Forms.DockStyle.Top;
      this.fiTree.Filter.FastLayout = true;
      this.fiTree.Filter.Location = new System.Drawing.Point(0, 34);
      this.fiTree.Filter.Name = "Filter";
      this.fiTree.Filter.Padding = new System.Windows.Forms.Padding(8);
      this.fiTree.Filter.Size = new System.Drawing.Size(892, 58);
      this.fiTree.Filter.TabIndex = 2;
      this.fiTree.Filter.UpdateParentWindowClientHeight = false;
      this.fiTree.Location = new System.Drawing.Point(0, 0);
      this.fiTree.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.fiTree.Name = "ftgTree";
      this.fiTree.Padding = new System.Windows.Forms.Padding(16);
      // 
      // ftgTree.PreviewPanel
      // 
      this.fiTree.PreviewPanel.BackColor = System.Drawing.SystemColors.Window;
      this.fiTree.PreviewPanel.Controls.Add(this.fiPreview);
      this.fiTree.PreviewPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.fiTree.PreviewPanel.FastLayout = false;
      this.fiTree.PreviewPanel.Location = new System.Drawing.Point(16, 291);
      this.fiTree.PreviewPanel.Name = "PreviewPanel";
      this.fiTree.PreviewPanel.Size = new System.Drawing.Size(892, 318);
      this.fiTree.PreviewPanel.TabIndex = 5;
      this.fiTree.PreviewPanel.UpdateParentWindowClientHeight = false;
      this.fiTree.PrimaryFilterPropertyName = "JMENO";
      this.fiTree.PrimarySortPropertyName = "JMENO";
      this.fiTree.Size = new System.Drawing.Size(924, 657);
      this.fiTree.StartMode = FastIIDatagrid.FormStartMode.Look;
      this.fiTree.State = FastIIDatagrid.FormWinState.Update;
      this.fiTree.TabIndex = 0;
      this.fiTree.Tools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ftsDeleteSeparator,
            this.tbPassword,
            this.ftsEditNew});
      this.fiTree.Tools.Location = new System.Drawing.Point(16, 16);
      this.fiTree.Tools.Name = "Tools";
      this.fiTree.Tools.Size = new System.Drawing.Size(892, 25);
      this.fiTree.Tools.TabIndex = 0;
      this.fiTree.Tree.BackColor = System.Drawing.SystemColors.InactiveBorder;

      ftsJezmrited.DataConnection.FullTypeName = "";
      ftsJezmrited.DataConnection.PropertyName = "JEZMRITED";
      ftsJezmrited.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ftsIDUzivatel.DataConnection.FullTypeName = "";
      ftsIDUzivatel.DataConnection.PropertyName = "ID_UZIVATEL";
      ftsIDUzivatel.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ftsPracoviste.DataConnection.FullTypeName = "";
      ftsPracoviste.DataConnection.PropertyName = "PRACOVISTE";
      ftsPracoviste.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ftsSkupina.DataConnection.FullTypeName = "";
      ftsSkupina.DataConnection.PropertyName = "JMENO";
      ftsSkupina.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ftsPristupZarizeni.DataConnection.FullTypeName = "";
      ftsPristupZarizeni.DataConnection.PropertyName = "PRISTUP_ZARIZENI";
      ftsPristupZarizeni.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ftsAutosize.Autosize = true;
      ftsAutosize.DataConnection.FullTypeName = "";
      ftsAutosize.DataConnection.PropertyName = "JMENO";
      ftsAutosize.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ftsDoplnky.DataConnection.FullTypeName = "";
      ftsDoplnky.DataConnection.PropertyName = "OBEC_MAZAT_DOPLNKY";
      ftsDoplnky.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      this.fiTree.Tree.Columns = new FastTreeListHeaderColumn[] {
            ftsJezmrited,
            ftsIDUzivatel,
            ftsPracoviste,
            ftsSkupina,
            ftsPristupZarizeni,
            ftsAutosize,
            ftsDoplnky};
      this.fiTree.Tree.DoubleClickedRow = false;
      this.fiTree.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fiTree.Tree.Location = new System.Drawing.Point(16, 57);
      this.fiTree.Tree.Name = "ftgTree";
      this.fiTree.Tree.RowHeight = 16;
      this.fiTree.Tree.SelectedIndex = 0;
      this.fiTree.Tree.Size = new System.Drawing.Size(892, 139);

      this.fiTree.Tree.TabIndex = 8;
      this.fiTree.Tree.UseFilter = true;
      this.fiTree.Tree.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(this.fiTree_OnSelectRow);
      this.fiTree.Tree.OnClickRowColumn += new FastIITreeList.TreeListOnClickRowColumn(this.fiTree_OnClickRowColumn);

      this.fiTree.OnStateChanged += new FastIIDatagrid.StateChanged(this.ww_OnStateChanged);
      this.fiTree.OnLoadData += new FastIIDatagrid.LoadData(this.ww_LoadData);
      this.fiTree.OnCreateNewObject += new FastIIDatagrid.CreateNewObject(this.ww_CreateNewObject);
      this.fiTree.OnInsertNewObject += new FastIIDatagrid.InsertNewObject(this.ww_InsertNewObject);
      this.fiTree.OnUpdateObject += new FastIIDatagrid.UpdateObject(this.ww_UpdateObject);
      this.fiTree.OnDeleteObject += new FastIIDatagrid.DeleteObject(this.ww_DeleteObject);
      this.fiTree.OnPrintList += new FastIIDatagrid.PrintList(this.ww_PrintList);
      this.fiTree.OnPrintObject += new FastIIDatagrid.PrintObject(this.ww_PrintObject);
      this.fiTree.OnActionInvoked += new FastIIActionInvoked(this.ww_ActionInvoked);

      this.ftgHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.ftgHeader.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.ftgHeader.Header.Image = ((System.Drawing.Image)(resources.GetObject("ftgHeader.Image")));
      this.ftgHeader.Header.Name = "ftgHeader";
      this.ftgHeader.Header.TabIndex = 0;
      this.ftgHeader.Header.TabStop = false;
      this.ftgHeader.Header.Text = "lornerex.FastIILib.LanguageTexts._UZIVATELE";
      this.ftgHeader.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("ftgHeader.ValidationImage")));
      this.ftgHeader.LastOpenedHeight = 200;
      this.ftgHeader.Location = new System.Drawing.Point(0, 0);
      this.ftgHeader.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.ftgHeader.Name = "ftgHeader";
      // 
      // ftgHeader.Panel
      // 
      this.ftgHeader.Panel.Controls.Add(this.ctrlPassword);
      this.ftgHeader.Panel.Controls.Add(this.ctrlQuickNavigation);
      this.ftgHeader.Panel.Controls.Add(this.ctrlLOGIN);
      this.ftgHeader.Panel.Controls.Add(this.ctrlJmeno);
      this.ftgHeader.Panel.Controls.Add(this.ctrlID_CISPRACOVNI);
      this.ftgHeader.Panel.Controls.Add(this.ctrlVztah01);
      this.ftgHeader.Panel.Controls.Add(this.ctrlID_PRISTUP_ZARIZENI);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravcePrivilegii);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceUzivMaSpravceOsob);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceUzivVseObjekty);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceUzivPristupOP);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceUzivVetsiUtajeni);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceUzivSpravceIN);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceUzivSpravceUzivatelu);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravce);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceObMazatSablony);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceObPotvrzovatNemocninky);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceObPotvrzovatNavstevy);
      this.ftgHeader.Panel.Controls.Add(this.ctrlZodpovedneOsoby);
      this.ftgHeader.Panel.Controls.Add(this.ctrlSpravceObDopiskove);
      this.ftgHeader.Panel.Dock = System.Windows.Forms.DockStyle.Top;
      this.ftgHeader.Panel.FastLayout = true;
      this.ftgHeader.Panel.Location = new System.Drawing.Point(0, 34);
      this.ftgHeader.Panel.Name = "Panel";
      this.ftgHeader.Panel.Padding = new System.Windows.Forms.Padding(8);
      this.ftgHeader.Panel.Size = new System.Drawing.Size(892, 348);
      this.ftgHeader.Panel.TabIndex = 2;
      this.ftgHeader.Panel.UpdateParentWindowClientHeight = false;
      this.ftgHeader.Size = new System.Drawing.Size(892, 385);
      this.ftgHeader.TabIndex = 0;
      // 
      // ctrlPassword
      // 
      this.ctrlPassword.DataConnection.FullTypeName = "";
      this.ctrlPassword.DataConnection.PropertyName = "ID_UZIVATEL";
      this.ctrlPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.ctrlPassword.Location = new System.Drawing.Point(10, 10);
      this.ctrlPassword.Name = "ctrlPassword";
      this.ctrlPassword.Size = new System.Drawing.Size(225, 34);
      this.ctrlPassword.TabIndex = 0;
      this.ctrlPassword.ValidationState = false;
      this.ctrlPassword.Value = "*";
      // 
      // ctrlLOGIN
      // 
      this.ctrlLOGIN.DataConnection.FullTypeName = "";
      this.ctrlLOGIN.DataConnection.PropertyName = "LOGIN";
      this.ctrlLOGIN.Location = new System.Drawing.Point(10, 48);
      this.ctrlLOGIN.Name = "ctrlLOGIN";
      this.ctrlLOGIN.Size = new System.Drawing.Size(88, 34);
      this.ctrlLOGIN.TabIndex = 2;
      this.ctrlLOGIN.ValidationState = true;
      this.ctrlLOGIN.Value = "*";
      // 
      // ctrlJmeno
      // 
      this.ctrlJmeno.DataConnection.FullTypeName = "";
      this.ctrlJmeno.DataConnection.PropertyName = "JMENO";
      this.ctrlJmeno.Location = new System.Drawing.Point(102, 48);
      this.ctrlJmeno.Name = "ctrlJmeno";
      this.ctrlJmeno.Size = new System.Drawing.Size(115, 34);
      this.ctrlJmeno.TabIndex = 3;
      this.ctrlJmeno.ValidationState = true;
      this.ctrlJmeno.Value = "*";
      // 
      // ctrlID_CISPRACOVNI
      // 
      this.ctrlID_CISPRACOVNI.DataConnection.FullTypeName = "";
      this.ctrlID_CISPRACOVNI.DataConnection.PropertyName = "ID_CISPRACOVNI";
      this.ctrlID_CISPRACOVNI.DataConnection.RefCaptionPropertyName = "PRACOVISTE";
      this.ctrlID_CISPRACOVNI.Key = ((long)(0));
      this.ctrlID_CISPRACOVNI.Location = new System.Drawing.Point(221, 48);
      this.ctrlID_CISPRACOVNI.Name = "ctrlID_CISPRACOVNI";
      this.ctrlID_CISPRACOVNI.Size = new System.Drawing.Size(242, 36);
      this.ctrlID_CISPRACOVNI.TabIndex = 4;
      this.ctrlID_CISPRACOVNI.ValidationState = true;
      this.ctrlID_CISPRACOVNI.ValueLong = ((long)(0));
      // 
      // ctrlVztah01
      // 
      this.ctrlVztah01.AutoWidth = true;
      this.ctrlVztah01.DataConnection.FullTypeName = "";
      this.ctrlVztah01.DataConnection.PropertyName = "ID_WEBGROUP";
      this.ctrlVztah01.DataConnection.RefCaptionPropertyName = "JMENO";
      this.ctrlVztah01.Key = ((long)(0));
      this.ctrlVztah01.LineStart = true;
      this.ctrlVztah01.Location = new System.Drawing.Point(10, 88);
      this.ctrlVztah01.Name = "ctrlVztah01";
      this.ctrlVztah01.Size = new System.Drawing.Size(423, 36);
      this.ctrlVztah01.TabIndex = 17;
      this.ctrlVztah01.ValidationState = true;
      this.ctrlVztah01.ValueLong = ((long)(0));
      // 
      // ctrlID_PRISTUP_ZARIZENI
      // 
      this.ctrlID_PRISTUP_ZARIZENI.AutoWidth = true;
      this.ctrlID_PRISTUP_ZARIZENI.DataConnection.FullTypeName = "";
      this.ctrlID_PRISTUP_ZARIZENI.DataConnection.PropertyName = "ID_PRISTUP_ZARIZENI";
      this.ctrlID_PRISTUP_ZARIZENI.DataConnection.RefCaptionPropertyName = "PRISTUP_ZARIZENI";
      this.ctrlID_PRISTUP_ZARIZENI.Key = ((long)(0));
      this.ctrlID_PRISTUP_ZARIZENI.Location = new System.Drawing.Point(437, 88);
      this.ctrlID_PRISTUP_ZARIZENI.Name = "ctrlID_PRISTUP_ZARIZENI";
      this.ctrlID_PRISTUP_ZARIZENI.Size = new System.Drawing.Size(444, 36);
      this.ctrlID_PRISTUP_ZARIZENI.TabIndex = 5;
      this.ctrlID_PRISTUP_ZARIZENI.ValidationState = true;
      this.ctrlID_PRISTUP_ZARIZENI.ValueLong = ((long)(0));
      // 
      // ctrlSpravcePrivilegii
      // 
      this.ctrlSpravcePrivilegii.AutoWidth = true;
      this.ctrlSpravcePrivilegii.Caption.Caption = "SpravcePrivilegii";
      this.ctrlSpravcePrivilegii.Caption.Used = true;
      this.ctrlSpravcePrivilegii.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.ctrlSpravcePrivilegii.LineEnd = true;
      this.ctrlSpravcePrivilegii.LineStart = true;
      this.ctrlSpravcePrivilegii.Location = new System.Drawing.Point(10, 128);
      this.ctrlSpravcePrivilegii.Name = "ctrlSpravcePrivilegii";
      this.ctrlSpravcePrivilegii.Size = new System.Drawing.Size(872, 26);
      this.ctrlSpravcePrivilegii.TabIndex = 3;
      this.ctrlSpravcePrivilegii.ValidationState = true;
      // 
      // ctrlSpravceUzivMaSpravceOsob
      // 
      this.ctrlSpravceUzivMaSpravceOsob.DataConnection.FullTypeName = "";
      this.ctrlSpravceUzivMaSpravceOsob.DataConnection.PropertyName = "UZIV_MA_SPRAVCE_OSOB";
      this.ctrlSpravceUzivMaSpravceOsob.Location = new System.Drawing.Point(10, 158);
      this.ctrlSpravceUzivMaSpravceOsob.Name = "ctrlSpravceUzivMaSpravceOsob";
      this.ctrlSpravceUzivMaSpravceOsob.Size = new System.Drawing.Size(89, 34);
      this.ctrlSpravceUzivMaSpravceOsob.TabIndex = 6;
      this.ctrlSpravceUzivMaSpravceOsob.ValidationState = true;
      this.ctrlSpravceUzivMaSpravceOsob.Value = "*";
      // 
      // ctrlSpravceUzivVseObjekty
      // 
      this.ctrlSpravceUzivVseObjekty.DataConnection.FullTypeName = "";
      this.ctrlSpravceUzivVseObjekty.DataConnection.PropertyName = "UZIV_VSE_OBJEKTY";
      this.ctrlSpravceUzivVseObjekty.Location = new System.Drawing.Point(103, 158);
      this.ctrlSpravceUzivVseObjekty.Name = "ctrlSpravceUzivVseObjekty";
      this.ctrlSpravceUzivVseObjekty.Size = new System.Drawing.Size(88, 34);
      this.ctrlSpravceUzivVseObjekty.TabIndex = 7;
      this.ctrlSpravceUzivVseObjekty.ValidationState = true;
      this.ctrlSpravceUzivVseObjekty.Value = "*";
      // 
      // ctrlSpravceUzivPristupOP
      // 
      this.ctrlSpravceUzivPristupOP.DataConnection.FullTypeName = "";
      this.ctrlSpravceUzivPristupOP.DataConnection.PropertyName = "UZIV_NA_VSECH_OP";
      this.ctrlSpravceUzivPristupOP.Location = new System.Drawing.Point(195, 158);
      this.ctrlSpravceUzivPristupOP.Name = "ctrlSpravceUzivPristupOP";
      this.ctrlSpravceUzivPristupOP.Size = new System.Drawing.Size(80, 34);
      this.ctrlSpravceUzivPristupOP.TabIndex = 8;
      this.ctrlSpravceUzivPristupOP.ValidationState = true;
      this.ctrlSpravceUzivPristupOP.Value = "*";
      // 
      // ctrlSpravceUzivVetsiUtajeni
      // 
      this.ctrlSpravceUzivVetsiUtajeni.DataConnection.FullTypeName = "";
      this.ctrlSpravceUzivVetsiUtajeni.DataConnection.PropertyName = "BEZ_MASKOVANI";
      this.ctrlSpravceUzivVetsiUtajeni.Location = new System.Drawing.Point(279, 158);
      this.ctrlSpravceUzivVetsiUtajeni.Name = "ctrlSpravceUzivVetsiUtajeni";
      this.ctrlSpravceUzivVetsiUtajeni.Size = new System.Drawing.Size(120, 34);
      this.ctrlSpravceUzivVetsiUtajeni.TabIndex = 9;
      this.ctrlSpravceUzivVetsiUtajeni.ValidationState = true;
      this.ctrlSpravceUzivVetsiUtajeni.Value = "*";
      // 
      // ctrlSpravceUzivSpravceIN
      // 
      this.ctrlSpravceUzivSpravceIN.DataConnection.FullTypeName = "";
      this.ctrlSpravceUzivSpravceIN.DataConnection.PropertyName = "UZIV_SPRAVCE_IN";
      this.ctrlSpravceUzivSpravceIN.Location = new System.Drawing.Point(403, 158);
      this.ctrlSpravceUzivSpravceIN.Name = "ctrlSpravceUzivSpravceIN";
      this.ctrlSpravceUzivSpravceIN.Size = new System.Drawing.Size(68, 34);
      this.ctrlSpravceUzivSpravceIN.TabIndex = 10;
      this.ctrlSpravceUzivSpravceIN.ValidationState = true;
      this.ctrlSpravceUzivSpravceIN.Value = "*";
      // 
      // ctrlSpravceUzivSpravceUzivatelu
      // 
      this.ctrlSpravceUzivSpravceUzivatelu.AutoWidth = true;
      this.ctrlSpravceUzivSpravceUzivatelu.DataConnection.FullTypeName = "";
      this.ctrlSpravceUzivSpravceUzivatelu.DataConnection.PropertyName = "UZIV_SPRAVCE_UZIV";
      this.ctrlSpravceUzivSpravceUzivatelu.LineEnd = true;
      this.ctrlSpravceUzivSpravceUzivatelu.LineStart = true;
      this.ctrlSpravceUzivSpravceUzivatelu.Location = new System.Drawing.Point(10, 196);
      this.ctrlSpravceUzivSpravceUzivatelu.Name = "ctrlSpravceUzivSpravceUzivatelu";
      this.ctrlSpravceUzivSpravceUzivatelu.Size = new System.Drawing.Size(872, 34);
      this.ctrlSpravceUzivSpravceUzivatelu.TabIndex = 11;
      this.ctrlSpravceUzivSpravceUzivatelu.ValidationState = true;
      this.ctrlSpravceUzivSpravceUzivatelu.Value = "*";
      // 
      // ctrlSpravce
      // 
      this.ctrlSpravce.AutoWidth = true;
      this.ctrlSpravce.Caption.Caption = "SpravceObecne";
      this.ctrlSpravce.Caption.Used = true;
      this.ctrlSpravce.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.ctrlSpravce.LineEnd = true;
      this.ctrlSpravce.LineStart = true;
      this.ctrlSpravce.Location = new System.Drawing.Point(10, 234);
      this.ctrlSpravce.Name = "ctrlSpravce";
      this.ctrlSpravce.Size = new System.Drawing.Size(872, 26);
      this.ctrlSpravce.TabIndex = 9;
      this.ctrlSpravce.ValidationState = true;
      // 
      // ctrlSpravceObMazatSablony
      // 
      this.ctrlSpravceObMazatSablony.DataConnection.FullTypeName = "";
      this.ctrlSpravceObMazatSablony.DataConnection.PropertyName = "OBEC_MAZAT_SABLONY";
      this.ctrlSpravceObMazatSablony.Location = new System.Drawing.Point(10, 264);
      this.ctrlSpravceObMazatSablony.Name = "ctrlSpravceObMazatSablony";
      this.ctrlSpravceObMazatSablony.Size = new System.Drawing.Size(139, 34);
      this.ctrlSpravceObMazatSablony.TabIndex = 12;
      this.ctrlSpravceObMazatSablony.ValidationState = true;
      this.ctrlSpravceObMazatSablony.Value = "*";
      // 
      // ctrlSpravceObPotvrzovatNemocninky
      // 
      this.ctrlSpravceObPotvrzovatNemocninky.DataConnection.FullTypeName = "";
      this.ctrlSpravceObPotvrzovatNemocninky.DataConnection.PropertyName = "OBEC_POTV_NEMOCNINKY";
      this.ctrlSpravceObPotvrzovatNemocninky.Location = new System.Drawing.Point(153, 264);
      this.ctrlSpravceObPotvrzovatNemocninky.Name = "ctrlSpravceObPotvrzovatNemocninky";
      this.ctrlSpravceObPotvrzovatNemocninky.Size = new System.Drawing.Size(151, 34);
      this.ctrlSpravceObPotvrzovatNemocninky.TabIndex = 13;
      this.ctrlSpravceObPotvrzovatNemocninky.ValidationState = true;
      this.ctrlSpravceObPotvrzovatNemocninky.Value = "*";
      // 
      // ctrlSpravceObPotvrzovatNavstevy
      // 
      this.ctrlSpravceObPotvrzovatNavstevy.DataConnection.FullTypeName = "";
      this.ctrlSpravceObPotvrzovatNavstevy.DataConnection.PropertyName = "OBEC_POTV_NAVSTEVY";
      this.ctrlSpravceObPotvrzovatNavstevy.Location = new System.Drawing.Point(308, 264);
      this.ctrlSpravceObPotvrzovatNavstevy.Name = "ctrlSpravceObPotvrzovatNavstevy";
      this.ctrlSpravceObPotvrzovatNavstevy.Size = new System.Drawing.Size(47, 34);
      this.ctrlSpravceObPotvrzovatNavstevy.TabIndex = 14;
      this.ctrlSpravceObPotvrzovatNavstevy.ValidationState = true;
      this.ctrlSpravceObPotvrzovatNavstevy.Value = "*";
      // 
      // ctrlZodpovedneOsoby
      // 
      this.ctrlZodpovedneOsoby.AutoWidth = true;
      this.ctrlZodpovedneOsoby.DataConnection.FullTypeName = "";
      this.ctrlZodpovedneOsoby.DataConnection.PropertyName = "ID_OP";
      this.ctrlZodpovedneOsoby.DataConnection.RefCaptionPropertyName = "ZAR_CISLO_A_JMENO";
      this.ctrlZodpovedneOsoby.Key = ((long)(0));
      this.ctrlZodpovedneOsoby.LineEnd = true;
      this.ctrlZodpovedneOsoby.Location = new System.Drawing.Point(359, 264);
      this.ctrlZodpovedneOsoby.Name = "ctrlZodpovedneOsoby";
      this.ctrlZodpovedneOsoby.Size = new System.Drawing.Size(228, 36);
      this.ctrlZodpovedneOsoby.TabIndex = 15;
      this.ctrlZodpovedneOsoby.ValidationState = true;
      this.ctrlZodpovedneOsoby.ValueLong = ((long)(0));
      // 
      // ctrlSpravceObDopiskove
      // 
      this.ctrlSpravceObDopiskove.DataConnection.FullTypeName = "";
      this.ctrlSpravceObDopiskove.DataConnection.PropertyName = "OBEC_MAZAT_DOPLNKY";
      this.ctrlSpravceObDopiskove.Location = new System.Drawing.Point(10, 304);
      this.ctrlSpravceObDopiskove.Name = "ctrlSpravceObDopiskove";
      this.ctrlSpravceObDopiskove.Size = new System.Drawing.Size(104, 34);
      this.ctrlSpravceObDopiskove.TabIndex = 16;
      this.ctrlSpravceObDopiskove.ValidationState = true;
      this.ctrlSpravceObDopiskove.Value = "*";
      // 
      // chVsechny
      // 
      this.chVsechny.Caption.Caption = "OBEC_EDIT_TERMINALS";
      this.chVsechny.Caption.Used = true;
      this.chVsechny.Location = new System.Drawing.Point(10, 10);
      this.chVsechny.Name = "ctrlSpravceObTernvaly";
      this.chVsechny.Size = new System.Drawing.Size(77, 38);
      this.chVsechny.TabIndex = 1;
      this.chVsechny.ValidationState = true;
      this.chVsechny.Value = false;
      // 
      // fiPreview
      // 
      this.fiPreview.Dock = System.Windows.Forms.DockStyle.Top;
      this.fiPreview.Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.fiPreview.Header.Image = ((System.Drawing.Image)(resources.GetObject("")));
      this.fiPreview.Header.Name = "ftgHeader";
      this.fiPreview.Header.TabIndex = 0;
      this.fiPreview.Header.TabStop = false;
      this.fiPreview.Header.Text = "";
      this.fiPreview.Header.ValidationImage = ((System.Drawing.Image)(resources.GetObject("")));
      this.fiPreview.LastOpenedHeight = 200;
      this.fiPreview.Location = new System.Drawing.Point(0, 0);
      this.fiPreview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.fiPreview.Name = "";
      // 
      // fiPreview.Panel
      // 
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevID);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevPracoviste);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevLOGIN);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevJmeno);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevSpravceUzivatelu);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevPristupZarizeni);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevNazev);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevSpravce);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevMazatSablony);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevPotvrzovatNemocninky);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevPotvrzovatNavstevy);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevZodpovednaOsoba);
      this.fiPreview.Panel.Controls.Add(this.ctrlPrevDopiskove);
      this.fiPreview.Panel.Dock = System.Windows.Forms.DockStyle.Top;
      this.fiPreview.Panel.FastLayout = true;
      this.fiPreview.Panel.Location = new System.Drawing.Point(0, 34);
      this.fiPreview.Panel.Name = "Panel";
      this.fiPreview.Panel.Padding = new System.Windows.Forms.Padding(8);
      this.fiPreview.Panel.Size = new System.Drawing.Size(892, 160);
      this.fiPreview.Panel.TabIndex = 2;
      this.fiPreview.Panel.UpdateParentWindowClientHeight = false;
      this.fiPreview.Size = new System.Drawing.Size(892, 197);
      this.fiPreview.TabIndex = 0;
      this.fiPreview.UpdateParentSize = true;
      // 
      // ctrlPrevID
      // 
      this.ctrlPrevID.DataConnection.FullTypeName = "";
      this.ctrlPrevID.DataConnection.PropertyName = "ID_UZIVATEL";
      this.ctrlPrevID.Location = new System.Drawing.Point(10, 10);
      this.ctrlPrevID.Name = "";
      this.ctrlPrevID.Size = new System.Drawing.Size(216, 34);
      this.ctrlPrevID.TabIndex = 0;
      this.ctrlPrevID.ValidationState = false;
      this.ctrlPrevID.Value = "*";
      // 
      // ctrlPrevPracoviste
      // 
      this.ctrlPrevPracoviste.DataConnection.FullTypeName = "";
      this.ctrlPrevPracoviste.DataConnection.PropertyName = "PRACOVISTE";
      this.ctrlPrevPracoviste.Location = new System.Drawing.Point(230, 10);
      this.ctrlPrevPracoviste.Name = "";
      this.ctrlPrevPracoviste.Size = new System.Drawing.Size(128, 34);
      this.ctrlPrevPracoviste.TabIndex = 9;
      this.ctrlPrevPracoviste.ValidationState = true;
      this.ctrlPrevPracoviste.Value = "*";
      // 
      // ctrlPrevLOGIN
      // 
      this.ctrlPrevLOGIN.DataConnection.FullTypeName = "";
      this.ctrlPrevLOGIN.DataConnection.PropertyName = "LOGIN";
      this.ctrlPrevLOGIN.Location = new System.Drawing.Point(362, 10);
      this.ctrlPrevLOGIN.Name = "";
      this.ctrlPrevLOGIN.Size = new System.Drawing.Size(88, 34);
      this.ctrlPrevLOGIN.TabIndex = 2;
      this.ctrlPrevLOGIN.ValidationState = true;
      this.ctrlPrevLOGIN.Value = "*";
      // 
      // ctrlPrevJmeno
      // 
      this.ctrlPrevJmeno.DataConnection.FullTypeName = "";
      this.ctrlPrevJmeno.DataConnection.PropertyName = "JMENO";
      this.ctrlPrevJmeno.Location = new System.Drawing.Point(454, 10);
      this.ctrlPrevJmeno.Name = "";
      this.ctrlPrevJmeno.Size = new System.Drawing.Size(115, 34);
      this.ctrlPrevJmeno.TabIndex = 11;
      this.ctrlPrevJmeno.ValidationState = true;
      this.ctrlPrevJmeno.Value = "*";
      // 
      // ctrlPrevSpravceUzivatelu
      // 
      this.ctrlPrevSpravceUzivatelu.AutoWidth = true;
      this.ctrlPrevSpravceUzivatelu.DataConnection.FullTypeName = "";
      this.ctrlPrevSpravceUzivatelu.DataConnection.PropertyName = "UZIV_SPRAVCE_UZIV";
      this.ctrlPrevSpravceUzivatelu.Location = new System.Drawing.Point(573, 10);
      this.ctrlPrevSpravceUzivatelu.Name = "";
      this.ctrlPrevSpravceUzivatelu.Size = new System.Drawing.Size(309, 34);
      this.ctrlPrevSpravceUzivatelu.TabIndex = 12;
      this.ctrlPrevSpravceUzivatelu.ValidationState = true;
      this.ctrlPrevSpravceUzivatelu.Value = "*";
      // 
      // ctrlPrevPristupZarizeni
      // 
      this.ctrlPrevPristupZarizeni.AutoWidth = true;
      this.ctrlPrevPristupZarizeni.DataConnection.FullTypeName = "";
      this.ctrlPrevPristupZarizeni.DataConnection.PropertyName = "PRISTUP_ZARIZENI";
      this.ctrlPrevPristupZarizeni.LineStart = true;
      this.ctrlPrevPristupZarizeni.Location = new System.Drawing.Point(10, 48);
      this.ctrlPrevPristupZarizeni.Name = "";
      this.ctrlPrevPristupZarizeni.Size = new System.Drawing.Size(399, 34);
      this.ctrlPrevPristupZarizeni.TabIndex = 10;
      this.ctrlPrevPristupZarizeni.ValidationState = true;
      this.ctrlPrevPristupZarizeni.Value = "*";
      // 
      // ctrlPrevNazev
      // 
      this.ctrlPrevNazev.AutoWidth = true;
      this.ctrlPrevNazev.DataConnection.FullTypeName = "";
      this.ctrlPrevNazev.DataConnection.PropertyName = "JMENO";
      this.ctrlPrevNazev.Location = new System.Drawing.Point(413, 48);
      this.ctrlPrevNazev.Name = "";
      this.ctrlPrevNazev.Size = new System.Drawing.Size(468, 34);
      this.ctrlPrevNazev.TabIndex = 1;
      this.ctrlPrevNazev.ValidationState = true;
      this.ctrlPrevNazev.Value = "*";
      // 
      // ctrlPrevSpravce
      // 
      this.ctrlPrevSpravce.AutoWidth = true;
      this.ctrlPrevSpravce.Caption.Caption = "";
      this.ctrlPrevSpravce.Caption.Used = true;
      this.ctrlPrevSpravce.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.ctrlPrevSpravce.LineEnd = true;
      this.ctrlPrevSpravce.LineStart = true;
      this.ctrlPrevSpravce.Location = new System.Drawing.Point(10, 86);
      this.ctrlPrevSpravce.Name = "";
      this.ctrlPrevSpravce.Size = new System.Drawing.Size(872, 26);
      this.ctrlPrevSpravce.TabIndex = 3;
      this.ctrlPrevSpravce.ValidationState = true;
      // 
      // ctrlPrevMazatSablony
      // 
      this.ctrlPrevMazatSablony.DataConnection.FullTypeName = "";
      this.ctrlPrevMazatSablony.DataConnection.PropertyName = "OBEC_MAZAT_SABLONY";
      this.ctrlPrevMazatSablony.Location = new System.Drawing.Point(10, 116);
      this.ctrlPrevMazatSablony.Name = "";
      this.ctrlPrevMazatSablony.Size = new System.Drawing.Size(139, 34);
      this.ctrlPrevMazatSablony.TabIndex = 4;
      this.ctrlPrevMazatSablony.ValidationState = true;
      this.ctrlPrevMazatSablony.Value = "*";
      // 
      // ctrlPrevPotvrzovatNemocninky
      // 
      this.ctrlPrevPotvrzovatNemocninky.DataConnection.FullTypeName = "";
      this.ctrlPrevPotvrzovatNemocninky.DataConnection.PropertyName = "OBEC_POTV_NEMOCNINKY";
      this.ctrlPrevPotvrzovatNemocninky.Location = new System.Drawing.Point(153, 116);
      this.ctrlPrevPotvrzovatNemocninky.Name = "";
      this.ctrlPrevPotvrzovatNemocninky.Size = new System.Drawing.Size(151, 34);
      this.ctrlPrevPotvrzovatNemocninky.TabIndex = 5;
      this.ctrlPrevPotvrzovatNemocninky.ValidationState = true;
      this.ctrlPrevPotvrzovatNemocninky.Value = "*";
      // 
      // ctrlPrevPotvrzovatNavstevy
      // 
      this.ctrlPrevPotvrzovatNavstevy.DataConnection.FullTypeName = "";
      this.ctrlPrevPotvrzovatNavstevy.DataConnection.PropertyName = "OBEC_POTV_NAVSTEVY";
      this.ctrlPrevPotvrzovatNavstevy.Location = new System.Drawing.Point(308, 116);
      this.ctrlPrevPotvrzovatNavstevy.Name = "";
      this.ctrlPrevPotvrzovatNavstevy.Size = new System.Drawing.Size(47, 34);
      this.ctrlPrevPotvrzovatNavstevy.TabIndex = 7;
      this.ctrlPrevPotvrzovatNavstevy.ValidationState = true;
      this.ctrlPrevPotvrzovatNavstevy.Value = "*";
      // 
      // ctrlPrevZodpovednaOsoba
      // 
      this.ctrlPrevZodpovednaOsoba.DataConnection.FullTypeName = "";
      this.ctrlPrevZodpovednaOsoba.DataConnection.PropertyName = "ZAR_CISLO_A_JMENO";
      this.ctrlPrevZodpovednaOsoba.Location = new System.Drawing.Point(359, 116);
      this.ctrlPrevZodpovednaOsoba.Name = "";
      this.ctrlPrevZodpovednaOsoba.Size = new System.Drawing.Size(180, 34);
      this.ctrlPrevZodpovednaOsoba.TabIndex = 6;
      this.ctrlPrevZodpovednaOsoba.ValidationState = true;
      this.ctrlPrevZodpovednaOsoba.Value = "*";
      // 
      // ctrlPrevDopiskove
      // 
      this.ctrlPrevDopiskove.DataConnection.FullTypeName = "";
      this.ctrlPrevDopiskove.DataConnection.PropertyName = "OBEC_MAZAT_DOPLNKY";
      this.ctrlPrevDopiskove.Location = new System.Drawing.Point(543, 116);
      this.ctrlPrevDopiskove.Name = "";
      this.ctrlPrevDopiskove.Size = new System.Drawing.Size(104, 34);
      this.ctrlPrevDopiskove.TabIndex = 8;
      this.ctrlPrevDopiskove.ValidationState = true;
      this.ctrlPrevDopiskove.Value = "*";
      // 
      // ftsDeleteSeparator
      // 
      this.ftsDeleteSeparator.Name = "";
      this.ftsDeleteSeparator.Size = new System.Drawing.Size(6, 25);
      // 
      // tbPassword
      // 
      this.tbPassword.Image = ((System.Drawing.Image)(resources.GetObject("tbPassword.Image")));
      this.tbPassword.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.Size = new System.Drawing.Size(96, 22);
      this.tbPassword.Text = "ZmenitHeslo";
      this.tbPassword.Click += new System.EventHandler(this.TbPassword_Click);
      // 
      // ftsEditNew
      // 
      this.ftsEditNew.Image = ((System.Drawing.Image)(resources.GetObject("")));
      this.ftsEditNew.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ftsEditNew.Name = "";
      this.ftsEditNew.Size = new System.Drawing.Size(56, 22);
      this.ftsEditNew.Text = "";
      this.ftsEditNew.Click += new System.EventHandler(this.tbPrava_Click);
      // 
      // ctrlQuickNavigation
      // 
      this.ctrlQuickNavigation.DataConnection.FullTypeName = "";
      this.ctrlQuickNavigation.DataConnection.PropertyName = "QUICK_NAVIGATION";
      this.ctrlQuickNavigation.LineEnd = true;
      this.ctrlQuickNavigation.Location = new System.Drawing.Point(239, 10);
      this.ctrlQuickNavigation.Name = "ctrlQuickNavigation";
      this.ctrlQuickNavigation.PasswordChar = '*';
      this.ctrlQuickNavigation.Size = new System.Drawing.Size(155, 34);
      this.ctrlQuickNavigation.TabIndex = 18;
      this.ctrlQuickNavigation.ValidationState = true;
      this.ctrlQuickNavigation.Value = "*";
      // 
      // frmFastIIUzivatel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(924, 657);
      this.Controls.Add(this.fiTree);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmFastIIUzivatel";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "frmFastIIUzivatel";
      this.fiTree.EditPanel.ResumeLayout(false);
      this.fiTree.Filter.ResumeLayout(false);
      this.fiTree.Filter.PerformLayout();
      this.fiTree.PreviewPanel.ResumeLayout(false);
      this.fiTree.ResumeLayout(false);
      this.fiTree.PerformLayout();
      this.ftgHeader.Panel.ResumeLayout(false);
      this.ftgHeader.Panel.PerformLayout();
      this.ftgHeader.ResumeLayout(false);
      this.fiPreview.Panel.ResumeLayout(false);
      this.fiPreview.Panel.PerformLayout();
      this.fiPreview.ResumeLayout(false);
      this.ResumeLayout(false);

		}

    /// <summary>
    /// Hosts the edit panel, filter, preview panel, toolbar and tree. Its SelectedObject is the
    /// source for Uzivatel and for all the button handlers.
    /// </summary>
    private FastIIDatagrid fiTree;
    private FastIICollapsePanel fiPreview;
    private FastIICollapsePanel ftgHeader;
    private ctrlFastIIText ctrlPrevID;
    private ctrlFastIIText ctrlPrevNazev;
    private ctrlFastIIText ctrlPrevLOGIN;
    private ctrlFastIIGroup ctrlPrevSpravce;
    private ctrlFastIIText ctrlPrevMazatSablony;
    private ctrlFastIIText ctrlPrevPotvrzovatNemocninky;
    private ctrlFastIIText ctrlPrevPotvrzovatNavstevy;
    private ctrlFastIIText ctrlPrevZodpovednaOsoba;
    private ctrlFastIIText ctrlPrevDopiskove;
    private ctrlFastIIText ctrlPassword;
    private ctrlFastIIText ctrlLOGIN;
    private ctrlFastIIGroup ctrlSpravcePrivilegii;
    private ctrlFastIIText ctrlSpravceUzivMaSpravceOsob;
    private ctrlFastIIText ctrlSpravceUzivVseObjekty;
    private ctrlFastIIText ctrlSpravceUzivPristupOP;
    private ctrlFastIIText ctrlSpravceUzivVetsiUtajeni;
    private ctrlFastIIText ctrlSpravceUzivSpravceIN;
    private ctrlFastIIText ctrlSpravceUzivSpravceUzivatelu;
    private ctrlFastIIGroup ctrlSpravce;
    private ctrlFastIIText ctrlSpravceObMazatSablony;
    private ctrlFastIIText ctrlSpravceObPotvrzovatNemocninky;
    private ctrlFastIIText ctrlSpravceObPotvrzovatNavstevy;
    private ctrlFastIIReference ctrlZodpovedneOsoby;
    private ctrlFastIIText ctrlSpravceObDopiskove;
    private System.Windows.Forms.ToolStripSeparator ftsDeleteSeparator;
    private System.Windows.Forms.ToolStripButton ftsEditNew;
    private ctrlFastIIReference ctrlID_CISPRACOVNI;
    private ctrlFastIIText ctrlPrevPracoviste;
    private ctrlFastIIReference ctrlID_PRISTUP_ZARIZENI;
    private ctrlFastIIText ctrlPrevPristupZarizeni;
    private ctrlFastIIText ctrlPrevJmeno;
    private ctrlFastIIText ctrlJmeno;
    private ctrlFastIIReference ctrlVztah01;
    /// <summary>
    /// Its Value is read only inside ww_LoadData, so toggling it has no effect until the grid
    /// reloads.
    /// </summary>
    private ctrlFastIIBool chVsechny;
    private System.Windows.Forms.ToolStripButton tbPassword;
    private ctrlFastIIText ctrlPrevSpravceUzivatelu;
    private ctrlFastIIText ctrlQuickNavigation;

    public static bbVersionText ver001 = new bbVersionText("1.0.1", "1.03.05.2017");

    /// <summary>
    /// This and the next two texts form the warning in TbPassword_Click: message, title and close
    /// button.
    /// </summary>
    public static bbL strProZmenuHeslaMusiteAdmin = new bbL("ProZmenuHeslaMusiteAdmin", "*");

    public static bbL strUpozorneni = new bbL("Upozorneni", "*");

    public static bbL strZavrit = new bbL("Zavrit", "*");
  }
}
