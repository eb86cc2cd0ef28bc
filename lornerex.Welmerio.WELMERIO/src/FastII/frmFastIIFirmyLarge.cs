/*
 * Shows companies (bbFIRMA) in a FastIIDatagrid and lets the user view, create, edit and delete
 * them. The grid raises events and this form answers them: OnLoadData fills the list with
 * bbFIRMA.LoadFiltered, and OnCreateNewObject builds a blank record in memory. The insert, update
 * and delete handlers each open a short-lived commander from info.Database and call the matching
 * method on the object. Every handler reads the shared info field, so info must be set before the
 * grid raises any event. The full constructor chooses the grid's start mode and state, then calls
 * Initialize so the grid starts with them.
 */
using lornerex.Libs.FastII;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public class frmFastIIFirmyLarge : Form
    {
        /// <summary>
        /// Builds and localizes the controls only: info stays null and ctrlFirma.Initialize is not
        /// called here, so the grid keeps the designer's Look start mode and Look state.
        /// </summary>
        public frmFastIIFirmyLarge(lornerex.App.bbLng lng)
        {
            InitializeComponent();

            // Runs after InitializeComponent so the controls it is given already exist.
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }

        /// <summary>
        /// Kompletní konstruktor pro otevření formu s parametry.
        /// </summary>
        public frmFastIIFirmyLarge(lornerex.Welmerio.Bussiness.bbDBAppInfo info, bool SelectOrNewMode, long ID_FIRMY)
        {
            // Set info before InitializeComponent and before Initialize() below, because every
            // data handler reads info.Database or info.Uzivatel.
            this.info = info;
            InitializeComponent();

            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);

            // An ID_FIRMY of 0 means no company to open. Any other value opens that company in
            // preview and ignores SelectOrNewMode.
            if (ID_FIRMY != 0)
            {
                // The commander is disposed right after loading, but the loaded object stays on as
                // the selection.
                using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
                {
                    this.ctrlFirma.SelectedObject = lornerex.Welmerio.Objects.bbFIRMA.LoadByID(commander, ID_FIRMY);
                }

                this.ctrlFirma.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
                this.ctrlFirma.State = FastIIDatagrid.FormWinState.Update;
            }
            else
            {
                // Worked cases: ID_FIRMY 42 gives UpdateRecord and Update; ID_FIRMY 0 with
                // SelectOrNewMode true gives SelectOrInsert and Look; with false it gives Look and
                // Look.
                if (SelectOrNewMode)
                {
                    this.ctrlFirma.StartMode = FastIIDatagrid.FormStartMode.SelectOrInsert;
                }
                else
                {
                    this.ctrlFirma.StartMode = FastIIDatagrid.FormStartMode.Look;
                }

                this.ctrlFirma.State = FastIIDatagrid.FormWinState.Look;
            }

            // Initialize() must come last so the grid starts with the StartMode and State set
            // above. InitializeComponent sets AllEdit and normal, which these override.
            this.ctrlFirma.Initialize();
        }

        /// <summary>
        /// Holds the database and the logged-in user; the data handlers and the action handler all
        /// read it.
        /// </summary>
        public lornerex.Welmerio.Bussiness.bbDBAppInfo info;

        /// <summary>
        /// Reads the grid's current selection on every get; nothing is cached.
        /// </summary>
        public lornerex.Welmerio.Objects.bbFIRMA Firma
        {
            // Returns null when nothing is selected or when the selection is not a bbFIRMA.
            get { return this.ctrlFirma.SelectedObject == null ? null : this.ctrlFirma.SelectedObject as lornerex.Welmerio.Objects.bbFIRMA; }
        }

        #region Datové metody

        /// <summary>
        /// The result goes back to the grid through the out array. The filter controls' values are
        /// read at the moment the grid asks for data.
        /// </summary>
        private void ctrlFirma_OnLoadData(out object[] Objects)
        {
            using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
            {
                // The list is limited to the user's web group and to at most MaxRowCout rows,
                // which is 1000 in the designer. Both filter fields allow null.
                Objects = lornerex.Welmerio.Objects.bbFIRMA.LoadFiltered(commander, info.Uzivatel.ID_WEBGROUP, ctrlFirma.MaxRowCout, ctrlFilterID.Value, ctrlFilterNAZEV.Value);
            }
        }

        /// <summary>
        /// Only builds the object in memory; the database write happens in
        /// ctrlFirma_OnInsertNewObject.
        /// </summary>
        private void ctrlFirma_OnCreateNewObject(out object newObject)
        {
            lornerex.Welmerio.Objects.bbFIRMA new_firma = new lornerex.Welmerio.Objects.bbFIRMA();
            // New records take the user's web group, which is the same group LoadFiltered uses to
            // build the list.
            new_firma.ID_WEBGROUP = this.info.Uzivatel.ID_WEBGROUP;
            newObject = new_firma;
        }

        /// <summary>
        /// The name in the log entry is the NAZEV still held by the in-memory object after Delete
        /// returns.
        /// </summary>
        private void ctrlFirma_OnDeleteObject(object updatingObject)
        {
            using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
            {
                (updatingObject as lornerex.Welmerio.Objects.bbFIRMA).Delete(commander);
            }

            // The log entry is written only after Delete returns. If Delete throws, nothing is
            // logged.
            lornerex.Welmerio.Objects.bbLOG.Write(info, lornerex.Welmerio.Objects.bbLOG.K_OdstraneniFirmy, (updatingObject as lornerex.Welmerio.Objects.bbFIRMA).NAZEV);
        }

        /// <summary>
        /// Opens its own commander for this single insert; unlike delete, no log entry is written.
        /// </summary>
        private void ctrlFirma_OnInsertNewObject(object updatingObject)
        {
            using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
            {
                (updatingObject as lornerex.Welmerio.Objects.bbFIRMA).Insert(commander);
            }
        }

        /// <summary>
        /// Same pattern as insert: one commander per call, disposed when Update returns, and no log
        /// entry.
        /// </summary>
        private void ctrlFirma_OnUpdateObject(object updatingObject)
        {
            using (lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander())
            {
                (updatingObject as lornerex.Welmerio.Objects.bbFIRMA).Update(commander);
            }
        }

        #endregion

        #region Akce

        /// <summary>
        /// info is passed on together with MainObject, ID and DataObject, which go through
        /// unchanged.
        /// </summary>
        private void ctrlFirma_OnActionInvoked(object MainObject, string ID, object DataObject)
        {
            // Actions such as "ActionRelease" on the ID field are all handled by the shared
            // handler.
            FRM_FastII.CommonAction(this.info, MainObject, ID, DataObject);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this check skips
            // the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form dispose also disposes the child controls, including ctrlFirma and
            // everything inside it.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;
        /// <summary>
        /// The only control added to the form, docked Fill; it holds the Filter, Tree, EditPanel
        /// and PreviewPanel parts.
        /// </summary>
        private FastIIDatagrid ctrlFirma;
        /// <summary>
        /// Sits in the grid's PreviewPanel at the bottom and shows the selected company's fields
        /// there.
        /// </summary>
        private FastIICollapsePanel ctrlZC_Komunikace;
        private ctrlFastIIText ctrlKOD_ISIR;
        private ctrlFastIIText ctrlDATUM_AKTUALIZACE_MOBIL;
        private ctrlFastIIText ctrlID_APP_CUST;
        private ctrlFastIIText ctrlCCOSAP;
        private ctrlFastIIText ctrlCCOSAP_EXPORT;
        private ctrlFastIIText ctrlCZ_CISC;
        private ctrlFastIIText ctrlCZ_CIN;
        private ctrlFastIIText ctrlSAP_OBDOBI;
        private ctrlFastIIText ctrlSAP_VYDANIOBJ;
        /// <summary>
        /// Sits in the grid's EditPanel, which starts hidden, and holds the editable field
        /// controls.
        /// </summary>
        private FastIICollapsePanel ctrlZP_Nazev;
        private ctrlFastIIText ctrlID;
        private ctrlFastIIText ctrlZRIZOVACI_CISLO;
        private ctrlFastIIText ctrlNAZEV;
        private ctrlFastIIText ctrlNAZEV_CORE;
        private ctrlFastIIText ctrlNAZEV_DLOUHY;
        private ctrlFastIIText ctrlSAP_ZP_PLATBY_PRJ;
        private ctrlFastIIText ctrlSTATUS;
        private ctrlFastIIReference ctrlNAZEV_RAZENI;
        private ctrlFastIIText ctrlPAIRUPDATE;
        private ctrlFastIIText ctrlCORESTATUT;
        private ctrlFastIIText ctrlCOREUCET;
        private ctrlFastIIText ctrlID_FIRMA_FAKTURACE;
        private ctrlFastIIText ctrlDATUM_ZMENY_JIZ_ZPRACOVANA;
        private ctrlFastIIGroup ctrlProfilFirmySAP_Label;
        /// <summary>
        /// This control and ctrlFilterNAZEV sit in the grid's Filter panel with EnableNull on.
        /// Their Value is passed straight to LoadFiltered, so null leaves that filter open.
        /// </summary>
        private ctrlFastIIText ctrlFilterID;
        private ctrlFastIIText ctrlFilterNAZEV;
        private ctrlFastIIText ctrlZRIZOVAT_OD;
        /// <summary>
        /// Bound to p_ID_WEBGROUP, which ctrlFirma_OnCreateNewObject fills in from the user for
        /// every new record.
        /// </summary>
        private ctrlFastIIText ctrlID_Webgroup;
        private ctrlFastIIGroup ctrlZP_Vahy;
        private ctrlFastIIText ctrlKOD_USERA;
        private ctrlFastIIText ctrlODESLATSTAV;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new FastTreeListHeaderColumn();
            global::System.ComponentModel.ComponentResourceManager bbResourceEntryFormmyLarge = new global::System.ComponentModel.ComponentResourceManager(typeof(frmFastIIFirmyLarge));
            lornerex.Libs.FastII.ctrlFastActionItem ctrlFastActionItem1 = new lornerex.Libs.FastII.ctrlFastActionItem();
            this.ctrlFirma = new FastIIDatagrid();
            this.ctrlZP_Nazev = new FastIICollapsePanel();
            this.ctrlID = new ctrlFastIIText();
            this.ctrlID_Webgroup = new ctrlFastIIText();
            this.ctrlZRIZOVACI_CISLO = new ctrlFastIIText();
            this.ctrlZRIZOVAT_OD = new ctrlFastIIText();
            this.ctrlZP_Vahy = new ctrlFastIIGroup();
            this.ctrlNAZEV = new ctrlFastIIText();
            this.ctrlNAZEV_CORE = new ctrlFastIIText();
            this.ctrlNAZEV_DLOUHY = new ctrlFastIIText();
            this.ctrlNAZEV_RAZENI = new ctrlFastIIReference();
            this.ctrlPAIRUPDATE = new ctrlFastIIText();
            this.ctrlCORESTATUT = new ctrlFastIIText();
            this.ctrlCOREUCET = new ctrlFastIIText();
            this.ctrlID_FIRMA_FAKTURACE = new ctrlFastIIText();
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA = new ctrlFastIIText();
            this.ctrlFilterID = new ctrlFastIIText();
            this.ctrlFilterNAZEV = new ctrlFastIIText();
            this.ctrlZC_Komunikace = new FastIICollapsePanel();
            this.ctrlKOD_ISIR = new ctrlFastIIText();
            this.ctrlKOD_USERA = new ctrlFastIIText();
            this.ctrlDATUM_AKTUALIZACE_MOBIL = new ctrlFastIIText();
            this.ctrlODESLATSTAV = new ctrlFastIIText();
            this.ctrlSTATUS = new ctrlFastIIText();
            this.ctrlProfilFirmySAP_Label = new ctrlFastIIGroup();
            this.ctrlID_APP_CUST = new ctrlFastIIText();
            this.ctrlCCOSAP = new ctrlFastIIText();
            this.ctrlCCOSAP_EXPORT = new ctrlFastIIText();
            this.ctrlCZ_CISC = new ctrlFastIIText();
            this.ctrlCZ_CIN = new ctrlFastIIText();
            this.ctrlSAP_OBDOBI = new ctrlFastIIText();
            this.ctrlSAP_VYDANIOBJ = new ctrlFastIIText();
            this.ctrlSAP_ZP_PLATBY_PRJ = new ctrlFastIIText();
            this.ctrlFirma.EditPanel.SuspendLayout();
            this.ctrlFirma.Filter.SuspendLayout();
            this.ctrlFirma.PreviewPanel.SuspendLayout();
            this.ctrlFirma.SuspendLayout();
            this.ctrlZP_Nazev.Panel.SuspendLayout();
            this.ctrlZP_Nazev.SuspendLayout();
            this.ctrlZC_Komunikace.Panel.SuspendLayout();
            this.ctrlZC_Komunikace.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlFirma
            // 
            this.ctrlFirma.BackColor = global::System.Drawing.SystemColors.Window;
            this.ctrlFirma.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
            this.ctrlFirma.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ctrlFirma.DynamicSearch = true;
            // 
            // ctrlFirma.EditPanel
            // 
            this.ctrlFirma.EditPanel.AutoScroll = true;
            this.ctrlFirma.EditPanel.Controls.Add(this.ctrlZP_Nazev);
            this.ctrlFirma.EditPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ctrlFirma.EditPanel.FastLayout = false;
            this.ctrlFirma.EditPanel.Location = new global::System.Drawing.Point(16, 73);
            this.ctrlFirma.EditPanel.Name = "EditPanel";
            this.ctrlFirma.EditPanel.Size = new global::System.Drawing.Size(957, 519);
            this.ctrlFirma.EditPanel.TabIndex = 6;
            this.ctrlFirma.EditPanel.UpdateParentWindowClientHeight = false;
            this.ctrlFirma.EditPanel.Visible = false;
            // 
            // ctrlFirma.Filter
            // 
            this.ctrlFirma.Filter.Controls.Add(this.ctrlFilterID);
            this.ctrlFirma.Filter.Controls.Add(this.ctrlFilterNAZEV);
            this.ctrlFirma.Filter.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.ctrlFirma.Filter.FastLayout = true;
            this.ctrlFirma.Filter.Location = new global::System.Drawing.Point(0, 52);
            this.ctrlFirma.Filter.Name = "Filter";
            this.ctrlFirma.Filter.Padding = new global::System.Windows.Forms.Padding(8);
            this.ctrlFirma.Filter.Size = new global::System.Drawing.Size(1436, 67);
            this.ctrlFirma.Filter.TabIndex = 2;
            this.ctrlFirma.Filter.UpdateParentWindowClientHeight = false;
            // 
            // ctrlFirma
            // 
            this.ctrlFirma.Location = new global::System.Drawing.Point(0, 0);
            this.ctrlFirma.Margin = new global::System.Windows.Forms.Padding(6, 8, 6, 8);
            this.ctrlFirma.MaxRowCout = 1000;
            this.ctrlFirma.Name = "ctrlFirma";
            this.ctrlFirma.Padding = new global::System.Windows.Forms.Padding(24, 25, 24, 25);
            // 
            // ctrlFirma.PreviewPanel
            // 
            this.ctrlFirma.PreviewPanel.BackColor = global::System.Drawing.SystemColors.Window;
            this.ctrlFirma.PreviewPanel.Controls.Add(this.ctrlZC_Komunikace);
            this.ctrlFirma.PreviewPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.ctrlFirma.PreviewPanel.FastLayout = false;
            this.ctrlFirma.PreviewPanel.Location = new global::System.Drawing.Point(24, 693);
            this.ctrlFirma.PreviewPanel.Name = "PreviewPanel";
            this.ctrlFirma.PreviewPanel.Size = new global::System.Drawing.Size(1436, 244);
            this.ctrlFirma.PreviewPanel.TabIndex = 5;
            this.ctrlFirma.PreviewPanel.UpdateParentWindowClientHeight = false;
            this.ctrlFirma.PrimaryFilterPropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV;
            this.ctrlFirma.Size = new global::System.Drawing.Size(1484, 1011);
            this.ctrlFirma.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.ctrlFirma.State = FastIIDatagrid.FormWinState.Look;
            this.ctrlFirma.TabIndex = 0;
            // 
            // ctrlFirma.Tools
            // 
            this.ctrlFirma.Tools.Location = new global::System.Drawing.Point(24, 25);
            this.ctrlFirma.Tools.Name = "Tools";
            this.ctrlFirma.Tools.Size = new global::System.Drawing.Size(1436, 32);
            this.ctrlFirma.Tools.TabIndex = 0;
            // 
            // ctrlFirma.Tree
            // 
            this.ctrlFirma.Tree.BackColor = global::System.Drawing.SystemColors.InactiveBorder;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            fastTreeListHeaderColumn1.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID;
            fastTreeListHeaderColumn1.DateTimeNull = new global::System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            fastTreeListHeaderColumn2.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_RAZENI;
            fastTreeListHeaderColumn2.DateTimeNull = new global::System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.Autosize = true;
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            fastTreeListHeaderColumn3.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV;
            fastTreeListHeaderColumn3.DateTimeNull = new global::System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            fastTreeListHeaderColumn4.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DATUM_ZMENY_JIZ_ZPRACOVANA;
            fastTreeListHeaderColumn4.DateTimeNull = new global::System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.ctrlFirma.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3,
        fastTreeListHeaderColumn4};
            this.ctrlFirma.Tree.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ctrlFirma.Tree.DoubleClickedRow = false;
            this.ctrlFirma.Tree.Location = new global::System.Drawing.Point(24, 82);
            this.ctrlFirma.Tree.Name = "Tree";
            this.ctrlFirma.Tree.RowHeight = 16;
            this.ctrlFirma.Tree.SelectedIndex = 0;
            this.ctrlFirma.Tree.Size = new global::System.Drawing.Size(1436, 489);
            this.ctrlFirma.Tree.TabIndex = 8;
            this.ctrlFirma.Tree.UseFilter = true;
            this.ctrlFirma.OnLoadData += new FastIIDatagrid.LoadData(this.ctrlFirma_OnLoadData);
            this.ctrlFirma.OnCreateNewObject += new FastIIDatagrid.CreateNewObject(this.ctrlFirma_OnCreateNewObject);
            this.ctrlFirma.OnInsertNewObject += new FastIIDatagrid.InsertNewObject(this.ctrlFirma_OnInsertNewObject);
            this.ctrlFirma.OnUpdateObject += new FastIIDatagrid.UpdateObject(this.ctrlFirma_OnUpdateObject);
            this.ctrlFirma.OnDeleteObject += new FastIIDatagrid.DeleteObject(this.ctrlFirma_OnDeleteObject);
            this.ctrlFirma.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.ctrlFirma_OnActionInvoked);
            // 
            // ctrlZP_Nazev
            // 
            this.ctrlZP_Nazev.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.ctrlZP_Nazev.Header.Font = new global::System.Drawing.Font("Verdana", 9F);
            this.ctrlZP_Nazev.Header.Image = ((System.Drawing.Image)(bbResourceEntryFormmyLarge.GetObject("ctrlZP_Nazev.Header.Image")));
            this.ctrlZP_Nazev.Header.Name = "Header";
            this.ctrlZP_Nazev.Header.TabIndex = 0;
            this.ctrlZP_Nazev.Header.TabStop = false;
            this.ctrlZP_Nazev.Header.Text = "ctrlZP_Nazev.Header";
            this.ctrlZP_Nazev.Header.ValidationImage = ((System.Drawing.Image)(bbResourceEntryFormmyLarge.GetObject("ctrlZP_Nazev.Header.ValidationImage")));
            this.ctrlZP_Nazev.LastOpenedHeight = 200;
            this.ctrlZP_Nazev.Location = new global::System.Drawing.Point(0, 0);
            this.ctrlZP_Nazev.Margin = new global::System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ctrlZP_Nazev.Name = "ctrlZP_Nazev";
            // 
            // ctrlZP_Nazev.Panel
            // 
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlID);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlID_Webgroup);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlZRIZOVACI_CISLO);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlZRIZOVAT_OD);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlZP_Vahy);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlNAZEV);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlNAZEV_CORE);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlNAZEV_DLOUHY);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlNAZEV_RAZENI);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlPAIRUPDATE);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlCORESTATUT);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlCOREUCET);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlID_FIRMA_FAKTURACE);
            this.ctrlZP_Nazev.Panel.Controls.Add(this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA);
            this.ctrlZP_Nazev.Panel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.ctrlZP_Nazev.Panel.FastLayout = true;
            this.ctrlZP_Nazev.Panel.Location = new global::System.Drawing.Point(0, 52);
            this.ctrlZP_Nazev.Panel.Name = "Panel";
            this.ctrlZP_Nazev.Panel.Padding = new global::System.Windows.Forms.Padding(8);
            this.ctrlZP_Nazev.Panel.Size = new global::System.Drawing.Size(957, 16);
            this.ctrlZP_Nazev.Panel.TabIndex = 2;
            this.ctrlZP_Nazev.Panel.UpdateParentWindowClientHeight = false;
            this.ctrlZP_Nazev.Size = new global::System.Drawing.Size(957, 71);
            this.ctrlZP_Nazev.TabIndex = 0;
            ctrlFastActionItem1.Caption = "Release";
            ctrlFastActionItem1.ID = "ActionRelease";
            ctrlFastActionItem1.Image = ((System.Drawing.Image)(bbResourceEntryFormmyLarge.GetObject("resource.Image")));
            ctrlFastActionItem1.Visible = true;
            this.ctrlID.Actions.Add(ctrlFastActionItem1);
            this.ctrlID.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlID.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID;
            this.ctrlID.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.ctrlID.Location = new global::System.Drawing.Point(2, 2);
            this.ctrlID.Name = "ID";
            this.ctrlID.Size = new global::System.Drawing.Size(135, 47);
            this.ctrlID.TabIndex = 0;
            this.ctrlID.ValidationState = true;
            this.ctrlID.Value = "0";
            // 
            // ctrlID_Webgroup
            // 
            this.ctrlID_Webgroup.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlID_Webgroup.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID_WEBGROUP;
            this.ctrlID_Webgroup.Location = new global::System.Drawing.Point(2, 53);
            this.ctrlID_Webgroup.Name = "ID_Webgroup";
            this.ctrlID_Webgroup.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlID_Webgroup.TabIndex = 1;
            this.ctrlID_Webgroup.ValidationState = true;
            this.ctrlID_Webgroup.Value = "0";
            // 
            // ctrlZRIZOVACI_CISLO
            // 
            this.ctrlZRIZOVACI_CISLO.AutoWidth = true;
            this.ctrlZRIZOVACI_CISLO.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlZRIZOVACI_CISLO.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV;
            this.ctrlZRIZOVACI_CISLO.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.ctrlZRIZOVACI_CISLO.Location = new global::System.Drawing.Point(2, 104);
            this.ctrlZRIZOVACI_CISLO.Name = "ZRIZOVACI_CISLO";
            this.ctrlZRIZOVACI_CISLO.Size = new global::System.Drawing.Size(196, 47);
            this.ctrlZRIZOVACI_CISLO.TabIndex = 2;
            this.ctrlZRIZOVACI_CISLO.ValidationState = true;
            this.ctrlZRIZOVACI_CISLO.Value = "0";
            // 
            // ctrlZRIZOVAT_OD
            // 
            this.ctrlZRIZOVAT_OD.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlZRIZOVAT_OD.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_RAZENI;
            this.ctrlZRIZOVAT_OD.LineEnd = true;
            this.ctrlZRIZOVAT_OD.Location = new global::System.Drawing.Point(2, 155);
            this.ctrlZRIZOVAT_OD.Name = "ZRIZOVAT_OD";
            this.ctrlZRIZOVAT_OD.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlZRIZOVAT_OD.TabIndex = 3;
            this.ctrlZRIZOVAT_OD.ValidationState = true;
            this.ctrlZRIZOVAT_OD.Value = "0";
            // 
            // ctrlZP_Vahy
            // 
            this.ctrlZP_Vahy.AutoWidth = true;
            this.ctrlZP_Vahy.Caption.Caption = "ctrlZP_Vahy.Caption";
            this.ctrlZP_Vahy.Caption.Used = true;
            this.ctrlZP_Vahy.Font = new global::System.Drawing.Font("Verdana", 9F);
            this.ctrlZP_Vahy.LineEnd = true;
            this.ctrlZP_Vahy.LineStart = true;
            this.ctrlZP_Vahy.Location = new global::System.Drawing.Point(2, 206);
            this.ctrlZP_Vahy.Name = "ZP_Vahy";
            this.ctrlZP_Vahy.Size = new global::System.Drawing.Size(196, 41);
            this.ctrlZP_Vahy.TabIndex = 4;
            this.ctrlZP_Vahy.ValidationState = true;
            // 
            // ctrlNAZEV
            // 
            this.ctrlNAZEV.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlNAZEV.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_CORE;
            this.ctrlNAZEV.Location = new global::System.Drawing.Point(2, 251);
            this.ctrlNAZEV.Name = "NAZEV";
            this.ctrlNAZEV.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlNAZEV.TabIndex = 5;
            this.ctrlNAZEV.ValidationState = true;
            this.ctrlNAZEV.Value = "0";
            // 
            // ctrlNAZEV_CORE
            // 
            this.ctrlNAZEV_CORE.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlNAZEV_CORE.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_DLOUHY;
            this.ctrlNAZEV_CORE.Location = new global::System.Drawing.Point(2, 302);
            this.ctrlNAZEV_CORE.Name = "NAZEV_CORE";
            this.ctrlNAZEV_CORE.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlNAZEV_CORE.TabIndex = 6;
            this.ctrlNAZEV_CORE.ValidationState = true;
            this.ctrlNAZEV_CORE.Value = "0";
            // 
            // ctrlNAZEV_DLOUHY
            // 
            this.ctrlNAZEV_DLOUHY.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlNAZEV_DLOUHY.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_PAIRUPDATE;
            this.ctrlNAZEV_DLOUHY.Location = new global::System.Drawing.Point(2, 353);
            this.ctrlNAZEV_DLOUHY.Name = "NAZEV_DLOUHY";
            this.ctrlNAZEV_DLOUHY.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlNAZEV_DLOUHY.TabIndex = 7;
            this.ctrlNAZEV_DLOUHY.ValidationState = true;
            this.ctrlNAZEV_DLOUHY.Value = "0";
            // 
            // ctrlNAZEV_RAZENI
            // 
            this.ctrlNAZEV_RAZENI.AutoWidth = true;
            this.ctrlNAZEV_RAZENI.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlNAZEV_RAZENI.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID_FIRMA_FAKTURACE;
            this.ctrlNAZEV_RAZENI.DataConnection.RefCaptionPropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ZRIZOVACI_CISLO;
            this.ctrlNAZEV_RAZENI.Key = 0L;
            this.ctrlNAZEV_RAZENI.LineEnd = true;
            this.ctrlNAZEV_RAZENI.Location = new global::System.Drawing.Point(2, 404);
            this.ctrlNAZEV_RAZENI.Name = "NAZEV_RAZENI";
            this.ctrlNAZEV_RAZENI.Size = new global::System.Drawing.Size(196, 47);
            this.ctrlNAZEV_RAZENI.TabIndex = 8;
            this.ctrlNAZEV_RAZENI.ValidationState = true;
            this.ctrlNAZEV_RAZENI.ValueLong = 0;
            // 
            // ctrlPAIRUPDATE
            // 
            this.ctrlPAIRUPDATE.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlPAIRUPDATE.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DATUM_ZMENY_JIZ_ZPRACOVANA;
            this.ctrlPAIRUPDATE.Location = new global::System.Drawing.Point(2, 455);
            this.ctrlPAIRUPDATE.Name = "PAIRUPDATE";
            this.ctrlPAIRUPDATE.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlPAIRUPDATE.TabIndex = 9;
            this.ctrlPAIRUPDATE.ValidationState = true;
            this.ctrlPAIRUPDATE.Value = "0";
            // 
            // ctrlCORESTATUT
            // 
            this.ctrlCORESTATUT.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlCORESTATUT.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DATUM_ZMENY;
            this.ctrlCORESTATUT.Location = new global::System.Drawing.Point(2, 506);
            this.ctrlCORESTATUT.Name = "CORESTATUT";
            this.ctrlCORESTATUT.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlCORESTATUT.TabIndex = 10;
            this.ctrlCORESTATUT.ValidationState = true;
            this.ctrlCORESTATUT.Value = "0";
            // 
            // ctrlCOREUCET
            // 
            this.ctrlCOREUCET.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlCOREUCET.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DODACI_DELNICE;
            this.ctrlCOREUCET.Location = new global::System.Drawing.Point(2, 557);
            this.ctrlCOREUCET.Name = "COREUCET";
            this.ctrlCOREUCET.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlCOREUCET.TabIndex = 11;
            this.ctrlCOREUCET.ValidationState = true;
            this.ctrlCOREUCET.Value = "0";
            // 
            // ctrlID_FIRMA_FAKTURACE
            // 
            this.ctrlID_FIRMA_FAKTURACE.AutoWidth = true;
            this.ctrlID_FIRMA_FAKTURACE.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlID_FIRMA_FAKTURACE.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_VZORBYLOODESLAN;
            this.ctrlID_FIRMA_FAKTURACE.Location = new global::System.Drawing.Point(2, 608);
            this.ctrlID_FIRMA_FAKTURACE.Name = "ID_FIRMA_FAKTURACE";
            this.ctrlID_FIRMA_FAKTURACE.Size = new global::System.Drawing.Size(196, 47);
            this.ctrlID_FIRMA_FAKTURACE.TabIndex = 12;
            this.ctrlID_FIRMA_FAKTURACE.ValidationState = true;
            this.ctrlID_FIRMA_FAKTURACE.Value = "0";
            // 
            // ctrlDATUM_ZMENY_JIZ_ZPRACOVANA
            // 
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.AutoWidth = true;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_PRIJMYODESLANY;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.LineEnd = true;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.LineStart = true;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.Location = new global::System.Drawing.Point(2, 659);
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.Name = "DATUM_ZMENY_JIZ_ZPRACOVANA";
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.Size = new global::System.Drawing.Size(196, 47);
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.TabIndex = 13;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.ValidationState = true;
            this.ctrlDATUM_ZMENY_JIZ_ZPRACOVANA.Value = "0";
            // 
            // ctrlFilterID
            // 
            this.ctrlFilterID.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlFilterID.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID;
            this.ctrlFilterID.EnableNull.Used = true;
            this.ctrlFilterID.Location = new global::System.Drawing.Point(10, 10);
            this.ctrlFilterID.Name = "FilterID";
            this.ctrlFilterID.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlFilterID.TabIndex = 0;
            this.ctrlFilterID.ValidationState = true;
            this.ctrlFilterID.Value = "0";
            // 
            // ctrlFilterNAZEV
            // 
            this.ctrlFilterNAZEV.AutoWidth = true;
            this.ctrlFilterNAZEV.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlFilterNAZEV.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV;
            this.ctrlFilterNAZEV.EnableNull.Used = true;
            this.ctrlFilterNAZEV.Location = new global::System.Drawing.Point(118, 10);
            this.ctrlFilterNAZEV.Name = "FilterNAZEV";
            this.ctrlFilterNAZEV.Size = new global::System.Drawing.Size(1308, 47);
            this.ctrlFilterNAZEV.TabIndex = 1;
            this.ctrlFilterNAZEV.ValidationState = true;
            this.ctrlFilterNAZEV.Value = "0";
            // 
            // ctrlZC_Komunikace
            // 
            this.ctrlZC_Komunikace.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.ctrlZC_Komunikace.Header.Font = new global::System.Drawing.Font("Verdana", 9F);
            this.ctrlZC_Komunikace.Header.Image = ((System.Drawing.Image)(bbResourceEntryFormmyLarge.GetObject("ctrlZC_Komunikace.Header.Image")));
            this.ctrlZC_Komunikace.Header.Name = "Header";
            this.ctrlZC_Komunikace.Header.TabIndex = 0;
            this.ctrlZC_Komunikace.Header.TabStop = false;
            this.ctrlZC_Komunikace.Header.Text = "ctrlZC_Komunikace.Header";
            this.ctrlZC_Komunikace.Header.ValidationImage = ((System.Drawing.Image)(bbResourceEntryFormmyLarge.GetObject("ctrlZC_Komunikace.Header.ValidationImage")));
            this.ctrlZC_Komunikace.LastOpenedHeight = 200;
            this.ctrlZC_Komunikace.Location = new global::System.Drawing.Point(0, 0);
            this.ctrlZC_Komunikace.Margin = new global::System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ctrlZC_Komunikace.Name = "ctrlZC_Komunikace";
            // 
            // ctrlZC_Komunikace.Panel
            // 
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlKOD_ISIR);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlKOD_USERA);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlDATUM_AKTUALIZACE_MOBIL);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlODESLATSTAV);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlSTATUS);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlProfilFirmySAP_Label);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlID_APP_CUST);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlCCOSAP);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlCCOSAP_EXPORT);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlCZ_CISC);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlCZ_CIN);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlSAP_OBDOBI);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlSAP_VYDANIOBJ);
            this.ctrlZC_Komunikace.Panel.Controls.Add(this.ctrlSAP_ZP_PLATBY_PRJ);
            this.ctrlZC_Komunikace.Panel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.ctrlZC_Komunikace.Panel.FastLayout = true;
            this.ctrlZC_Komunikace.Panel.Location = new global::System.Drawing.Point(0, 52);
            this.ctrlZC_Komunikace.Panel.Name = "Panel";
            this.ctrlZC_Komunikace.Panel.Padding = new global::System.Windows.Forms.Padding(8);
            this.ctrlZC_Komunikace.Panel.Size = new global::System.Drawing.Size(1436, 265);
            this.ctrlZC_Komunikace.Panel.TabIndex = 2;
            this.ctrlZC_Komunikace.Panel.UpdateParentWindowClientHeight = false;
            this.ctrlZC_Komunikace.Size = new global::System.Drawing.Size(1436, 320);
            this.ctrlZC_Komunikace.TabIndex = 0;
            this.ctrlZC_Komunikace.UpdateParentSize = true;
            // 
            // ctrlKOD_ISIR
            // 
            this.ctrlKOD_ISIR.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlKOD_ISIR.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID;
            this.ctrlKOD_ISIR.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.ctrlKOD_ISIR.Location = new global::System.Drawing.Point(10, 10);
            this.ctrlKOD_ISIR.Name = "KOD_ISIR";
            this.ctrlKOD_ISIR.Size = new global::System.Drawing.Size(111, 47);
            this.ctrlKOD_ISIR.TabIndex = 0;
            this.ctrlKOD_ISIR.ValidationState = true;
            this.ctrlKOD_ISIR.Value = "0";
            // 
            // ctrlKOD_USERA
            // 
            this.ctrlKOD_USERA.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlKOD_USERA.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ID_WEBGROUP;
            this.ctrlKOD_USERA.Location = new global::System.Drawing.Point(125, 10);
            this.ctrlKOD_USERA.Name = "KOD_USERA";
            this.ctrlKOD_USERA.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlKOD_USERA.TabIndex = 12;
            this.ctrlKOD_USERA.ValidationState = true;
            this.ctrlKOD_USERA.Value = "0";
            // 
            // ctrlDATUM_AKTUALIZACE_MOBIL
            // 
            this.ctrlDATUM_AKTUALIZACE_MOBIL.AutoWidth = true;
            this.ctrlDATUM_AKTUALIZACE_MOBIL.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlDATUM_AKTUALIZACE_MOBIL.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV;
            this.ctrlDATUM_AKTUALIZACE_MOBIL.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Bold);
            this.ctrlDATUM_AKTUALIZACE_MOBIL.Location = new global::System.Drawing.Point(233, 10);
            this.ctrlDATUM_AKTUALIZACE_MOBIL.Name = "DATUM_AKTUALIZACE_MOBIL";
            this.ctrlDATUM_AKTUALIZACE_MOBIL.Size = new global::System.Drawing.Size(1085, 47);
            this.ctrlDATUM_AKTUALIZACE_MOBIL.TabIndex = 1;
            this.ctrlDATUM_AKTUALIZACE_MOBIL.ValidationState = true;
            this.ctrlDATUM_AKTUALIZACE_MOBIL.Value = "0";
            // 
            // ctrlODESLATSTAV
            // 
            this.ctrlODESLATSTAV.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlODESLATSTAV.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_RAZENI;
            this.ctrlODESLATSTAV.LineEnd = true;
            this.ctrlODESLATSTAV.Location = new global::System.Drawing.Point(1322, 10);
            this.ctrlODESLATSTAV.Name = "ODESLATSTAV";
            this.ctrlODESLATSTAV.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlODESLATSTAV.TabIndex = 13;
            this.ctrlODESLATSTAV.ValidationState = true;
            this.ctrlODESLATSTAV.Value = "0";
            // 
            // ctrlSTATUS
            // 
            this.ctrlSTATUS.AutoWidth = true;
            this.ctrlSTATUS.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlSTATUS.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_PRIJMYODESLANY;
            this.ctrlSTATUS.LineEnd = true;
            this.ctrlSTATUS.Location = new global::System.Drawing.Point(10, 61);
            this.ctrlSTATUS.Name = "STATUS";
            this.ctrlSTATUS.Size = new global::System.Drawing.Size(1416, 47);
            this.ctrlSTATUS.TabIndex = 10;
            this.ctrlSTATUS.ValidationState = true;
            this.ctrlSTATUS.Value = "0";
            // 
            // ctrlProfilFirmySAP_Label
            // 
            this.ctrlProfilFirmySAP_Label.AutoWidth = true;
            this.ctrlProfilFirmySAP_Label.Caption.Caption = "ctrlZP_Vahy.Caption";
            this.ctrlProfilFirmySAP_Label.Caption.Used = true;
            this.ctrlProfilFirmySAP_Label.Font = new global::System.Drawing.Font("Verdana", 9F);
            this.ctrlProfilFirmySAP_Label.LineEnd = true;
            this.ctrlProfilFirmySAP_Label.LineStart = true;
            this.ctrlProfilFirmySAP_Label.Location = new global::System.Drawing.Point(10, 112);
            this.ctrlProfilFirmySAP_Label.Name = "SAP_ADRESAR";
            this.ctrlProfilFirmySAP_Label.Size = new global::System.Drawing.Size(1416, 41);
            this.ctrlProfilFirmySAP_Label.TabIndex = 11;
            this.ctrlProfilFirmySAP_Label.Text = "ctrlProfilFirmySAP_Label";
            this.ctrlProfilFirmySAP_Label.ValidationState = true;
            // 
            // ctrlID_APP_CUST
            // 
            this.ctrlID_APP_CUST.AutoWidth = true;
            this.ctrlID_APP_CUST.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlID_APP_CUST.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_CORE;
            this.ctrlID_APP_CUST.Location = new global::System.Drawing.Point(10, 157);
            this.ctrlID_APP_CUST.Name = "ID_APP_CUST";
            this.ctrlID_APP_CUST.Size = new global::System.Drawing.Size(433, 47);
            this.ctrlID_APP_CUST.TabIndex = 2;
            this.ctrlID_APP_CUST.ValidationState = true;
            this.ctrlID_APP_CUST.Value = "0";
            // 
            // ctrlCCOSAP
            // 
            this.ctrlCCOSAP.AutoWidth = true;
            this.ctrlCCOSAP.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlCCOSAP.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_NAZEV_DLOUHY;
            this.ctrlCCOSAP.Location = new global::System.Drawing.Point(447, 157);
            this.ctrlCCOSAP.Name = "CCOSAP";
            this.ctrlCCOSAP.Size = new global::System.Drawing.Size(433, 47);
            this.ctrlCCOSAP.TabIndex = 3;
            this.ctrlCCOSAP.ValidationState = true;
            this.ctrlCCOSAP.Value = "0";
            // 
            // ctrlCCOSAP_EXPORT
            // 
            this.ctrlCCOSAP_EXPORT.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlCCOSAP_EXPORT.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_PAIRUPDATE;
            this.ctrlCCOSAP_EXPORT.Location = new global::System.Drawing.Point(884, 157);
            this.ctrlCCOSAP_EXPORT.Name = "CCOSAP_EXPORT";
            this.ctrlCCOSAP_EXPORT.Size = new global::System.Drawing.Size(104, 47);
            this.ctrlCCOSAP_EXPORT.TabIndex = 4;
            this.ctrlCCOSAP_EXPORT.ValidationState = true;
            this.ctrlCCOSAP_EXPORT.Value = "0";
            // 
            // ctrlCZ_CISC
            // 
            this.ctrlCZ_CISC.AutoWidth = true;
            this.ctrlCZ_CISC.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlCZ_CISC.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_ZRIZOVACI_CISLO;
            this.ctrlCZ_CISC.LineEnd = true;
            this.ctrlCZ_CISC.Location = new global::System.Drawing.Point(992, 157);
            this.ctrlCZ_CISC.Name = "CZ_CISC";
            this.ctrlCZ_CISC.Size = new global::System.Drawing.Size(433, 47);
            this.ctrlCZ_CISC.TabIndex = 5;
            this.ctrlCZ_CISC.ValidationState = true;
            this.ctrlCZ_CISC.Value = "0";
            // 
            // ctrlCZ_CIN
            // 
            this.ctrlCZ_CIN.AutoWidth = true;
            this.ctrlCZ_CIN.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlCZ_CIN.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DATUM_ZMENY_JIZ_ZPRACOVANA;
            this.ctrlCZ_CIN.Location = new global::System.Drawing.Point(10, 208);
            this.ctrlCZ_CIN.Name = "CZ_CIN";
            this.ctrlCZ_CIN.Size = new global::System.Drawing.Size(351, 47);
            this.ctrlCZ_CIN.TabIndex = 6;
            this.ctrlCZ_CIN.ValidationState = true;
            this.ctrlCZ_CIN.Value = "0";
            // 
            // ctrlSAP_OBDOBI
            // 
            this.ctrlSAP_OBDOBI.AutoWidth = true;
            this.ctrlSAP_OBDOBI.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlSAP_OBDOBI.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DATUM_ZMENY;
            this.ctrlSAP_OBDOBI.Location = new global::System.Drawing.Point(365, 208);
            this.ctrlSAP_OBDOBI.Name = "SAP_OBDOBI";
            this.ctrlSAP_OBDOBI.Size = new global::System.Drawing.Size(351, 47);
            this.ctrlSAP_OBDOBI.TabIndex = 7;
            this.ctrlSAP_OBDOBI.ValidationState = true;
            this.ctrlSAP_OBDOBI.Value = "0";
            // 
            // ctrlSAP_VYDANIOBJ
            // 
            this.ctrlSAP_VYDANIOBJ.AutoWidth = true;
            this.ctrlSAP_VYDANIOBJ.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlSAP_VYDANIOBJ.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_DODACI_DELNICE;
            this.ctrlSAP_VYDANIOBJ.Location = new global::System.Drawing.Point(720, 208);
            this.ctrlSAP_VYDANIOBJ.Name = "SAP_VYDANIOBJ";
            this.ctrlSAP_VYDANIOBJ.Size = new global::System.Drawing.Size(351, 47);
            this.ctrlSAP_VYDANIOBJ.TabIndex = 8;
            this.ctrlSAP_VYDANIOBJ.ValidationState = true;
            this.ctrlSAP_VYDANIOBJ.Value = "0";
            // 
            // ctrlSAP_ZP_PLATBY_PRJ
            // 
            this.ctrlSAP_ZP_PLATBY_PRJ.AutoWidth = true;
            this.ctrlSAP_ZP_PLATBY_PRJ.DataConnection.FullTypeName = lornerex.Welmerio.Objects.T_FIRMA.TypeFullName;
            this.ctrlSAP_ZP_PLATBY_PRJ.DataConnection.PropertyName = lornerex.Welmerio.Objects.T_FIRMA.p_VZORBYLOODESLAN;
            this.ctrlSAP_ZP_PLATBY_PRJ.LineEnd = true;
            this.ctrlSAP_ZP_PLATBY_PRJ.Location = new global::System.Drawing.Point(1075, 208);
            this.ctrlSAP_ZP_PLATBY_PRJ.Name = "SAP_ZP_PLATBY_PRJ";
            this.ctrlSAP_ZP_PLATBY_PRJ.Size = new global::System.Drawing.Size(351, 47);
            this.ctrlSAP_ZP_PLATBY_PRJ.TabIndex = 9;
            this.ctrlSAP_ZP_PLATBY_PRJ.ValidationState = true;
            this.ctrlSAP_ZP_PLATBY_PRJ.Value = "0";
            // 
            // bbEntryFormmyLarge
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(1484, 1011);
            this.Controls.Add(this.ctrlFirma);
            this.Icon = ((System.Drawing.Icon)(bbResourceEntryFormmyLarge.GetObject("$this.Icon")));
            this.Margin = new global::System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "bbEntryFormmyLarge";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hromadná editace firem [Shift+Ctrl+M]";
            this.ctrlFirma.EditPanel.ResumeLayout(false);
            this.ctrlFirma.Filter.ResumeLayout(false);
            this.ctrlFirma.Filter.PerformLayout();
            this.ctrlFirma.PreviewPanel.ResumeLayout(false);
            this.ctrlFirma.ResumeLayout(false);
            this.ctrlFirma.PerformLayout();
            this.ctrlZP_Nazev.Panel.ResumeLayout(false);
            this.ctrlZP_Nazev.Panel.PerformLayout();
            this.ctrlZP_Nazev.ResumeLayout(false);
            this.ctrlZC_Komunikace.Panel.ResumeLayout(false);
            this.ctrlZC_Komunikace.Panel.PerformLayout();
            this.ctrlZC_Komunikace.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
