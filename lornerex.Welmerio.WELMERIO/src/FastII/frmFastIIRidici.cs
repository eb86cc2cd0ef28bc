/*
 * Shows drivers in a FastII grid that loads, creates, inserts, updates and deletes them through
 * its event handlers, each handler opening and disposing its own database commander. The layout is
 * built in code. One helper makes text fields bound by property name to bbRIDIC, a second wraps
 * them in collapsible panels for the edit and preview areas, and a third makes autosized grid
 * columns. The constructors that take info set the start mode, state and read-only flag before
 * calling Initialize, and the read-only flag follows the user's driver-edit right. Entering the
 * identification field asks for confirmation first, and a refusal moves the focus away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    /// <summary>
    /// Seznam ridicu (maly rezim, protejsek frmFastIIRidiciLarge): vyber, pridani, oprava a mazani.
    /// Ridic vraci oznaceneho ridice, Ridici vsechny oznacene.
    /// </summary>
    public class frmFastIIRidici : Form
    {
        public static bbL strNemateAdministratorskaOpravneni = new bbL("Nemáte administrátorská oprávnění.", "*");
        public static bbL strUpozorneni = new bbL("Upozornění", "*");
        /// <summary>
        /// Message of the Yes/No box in IdentWarning, with strUpozorneni as its caption; only a Yes
        /// answer counts as agreement.
        /// </summary>
        public static bbL strZmenaIdentifikace = new bbL("Identifikace spojuje řidiče s daty z karty. Opravdu ji chcete změnit?", "*");

        /// <summary>
        /// Set only by the constructors that take it. Every data handler reads the database and the
        /// current user from it.
        /// </summary>
        public bbDBAppInfo info;

        private FastIIDatagrid FII_RIDICI;
        private FastIICollapsePanel FII_EDIT_RIDIC;
        private FastIICollapsePanel FII_PREVIEW_RIDIC;
        private ctrlFastIIText EDIT_PRIJMENI;
        private ctrlFastIIText EDIT_JMENO;
        private ctrlFastIIText EDIT_IDENT;
        private ctrlFastIIText EDIT_OSOBNICISLO;
        private ctrlFastIIText EDIT_TELEFON;
        private ctrlFastIIText EDIT_POZNAMKA;
        private ctrlFastIIText PREVIEW_PRIJMENI;
        private ctrlFastIIText PREVIEW_JMENO;
        private ctrlFastIIText PREVIEW_IDENT;
        private ctrlFastIIText PREVIEW_OSOBNICISLO;

        public bbRIDIC Ridic
        {
            get
            {
                // The as cast also gives null when the selected object is not a bbRIDIC.
                if (FII_RIDICI.SelectedObject == null) return null;
                return FII_RIDICI.SelectedObject as bbRIDIC;
            }
        }

        public bbRIDIC[] Ridici => FII_RIDICI.GetSelectedObjects<bbRIDIC>().ToArray();

        public frmFastIIRidici(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        /// <summary>
        /// FRM.GetRidic passes its SelectOrNew here: true opens the list for a choice or a new
        /// driver, false for browsing and editing.
        /// </summary>
        public frmFastIIRidici(bbDBAppInfo info, bool plusIdent)
        {
            this.info = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            if (plusIdent)
                FII_RIDICI.StartMode = FastIIDatagrid.FormStartMode.SelectOrInsert;
            else
                FII_RIDICI.StartMode = FastIIDatagrid.FormStartMode.Look;
            FII_RIDICI.State = FastIIDatagrid.FormWinState.Look;
            // The flag is read from the rights each time the form opens, and like the modes it is
            // set before Initialize.
            FII_RIDICI.ReadOnly = !bbPRAVA.PravoEditaceRidicu(info);
            FII_RIDICI.Initialize();
        }

        /// <summary>
        /// Opens the one driver for editing (FRM.EditRidic).
        /// </summary>
        public frmFastIIRidici(bbDBAppInfo info, long ID_RIDICI)
        {
            this.info = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // The driver is put into the grid before the start mode, state and Initialize, so
                // the grid opens in UpdateRecord on that record.
                FII_RIDICI.SelectedObject = bbRIDIC.LoadByID(cmd, ID_RIDICI);
            }
            FII_RIDICI.StartMode = FastIIDatagrid.FormStartMode.UpdateRecord;
            FII_RIDICI.State = FastIIDatagrid.FormWinState.Update;
            FII_RIDICI.ReadOnly = !bbPRAVA.PravoEditaceRidicu(info);
            FII_RIDICI.Initialize();
        }

        /// <summary>
        /// Asks before the identification of a driver is changed; true when the user agrees.
        /// </summary>
        public static bool IdentWarning()
        {
            return MessageBox.Show(strZmenaIdentifikace, strUpozorneni, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        private void FII_RIDICI_OnLoadData(out object[] Collection)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // A new commander is opened for each load, so a refresh never reuses the one from
                // an earlier call.
                Collection = bbRIDIC.Load(cmd, info, false);
            }
        }

        private void FII_RIDICI_OnCreateNewObject(out object NewObject)
        {
            bbRIDIC ridic = new bbRIDIC();
            // A new driver gets the current user's web group here, and the insert handler adds the
            // user's ID_SKUPINA when it is saved.
            ridic.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            NewObject = ridic;
        }

        private void FII_RIDICI_OnInsertNewObject(object objToInsert)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                ((bbRIDIC)objToInsert).Insert(cmd, info.Uzivatel.ID_SKUPINA);
            }
        }

        private void FII_RIDICI_OnUpdateObject(object objToUpdate)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                ((bbRIDIC)objToUpdate).Update(cmd);
            }
        }

        private void FII_RIDICI_OnDeleteObject(object objToDelete)
        {
            bbRIDIC ridic = objToDelete as bbRIDIC;
            // Anything other than a bbRIDIC is ignored, with no deletion and no log entry.
            if (ridic == null) return;
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                ridic.Delete(cmd);
            }
            // Written after the commander is disposed and only if Delete returned without
            // throwing; the entry holds the driver's STR_RIDIC text.
            bbLOG.Write(info, bbLOG.K_OdstraneniRidice, ridic.STR_RIDIC);
        }

        private void FII_RIDICI_OnActionInvoked(object sender, string ActionID, object o)
        {
            FRM_FastII.CommonAction(info, sender, ActionID, o);
        }

        private void EDIT_IDENT_Enter(object sender, EventArgs e)
        {
            // The handler runs on every entry into the field, so the question comes back each
            // time. On No, the focus jumps to the personal-number field and the identification is
            // not edited this time.
            if (!IdentWarning())
                EDIT_OSOBNICISLO.Focus();
        }

        /// <summary>
        /// Value starts as null. lineEnd is true for every second field, which pairs surname with
        /// first name, identification with personal number, and phone with note.
        /// </summary>
        private static ctrlFastIIText Pole(string name, string property, bool lineEnd)
        {
            ctrlFastIIText c = new ctrlFastIIText();
            c.Name = name;
            c.DataConnection.FullTypeName = "bbRIDIC";
            c.DataConnection.PropertyName = property;
            c.AutoWidth = true;
            c.LineEnd = lineEnd;
            c.Value = null;
            return c;
        }

        /// <summary>
        /// The panel and its inner panel are docked to the top, and UpdateParentSize is set so the
        /// panel's size is passed on to its parent.
        /// </summary>
        private static FastIICollapsePanel Panel(string name, string header, params Control[] controls)
        {
            FastIICollapsePanel p = new FastIICollapsePanel();
            p.Name = name;
            p.Dock = DockStyle.Top;
            p.Header.Text = header;
            p.Panel.Dock = DockStyle.Top;
            p.Panel.FastLayout = true;
            p.Panel.Padding = new Padding(8);
            p.Panel.Controls.AddRange(controls);
            p.UpdateParentSize = true;
            return p;
        }

        /// <summary>
        /// Binds the column to one bbRIDIC property by name; a misspelt property name shows up only
        /// at run time.
        /// </summary>
        private static FastTreeListHeaderColumn Sloupec(string property)
        {
            FastTreeListHeaderColumn c = new FastTreeListHeaderColumn();
            c.Autosize = true;
            c.DataConnection.FullTypeName = "bbRIDIC";
            c.DataConnection.PropertyName = property;
            return c;
        }

        /// <summary>
        /// The edit and preview areas get separate control instances bound to the same properties.
        /// The preview shows four of the six edit fields and leaves out phone and note. Rows are
        /// capped at 1000, and filtering and sorting go by surname.
        /// </summary>
        private void InitializeComponent()
        {
            EDIT_PRIJMENI = Pole("EDIT_PRIJMENI", "PRIJMENI", false);
            EDIT_JMENO = Pole("EDIT_JMENO", "JMENO", true);
            EDIT_IDENT = Pole("EDIT_IDENT", "IDENT", false);
            EDIT_OSOBNICISLO = Pole("EDIT_OSOBNICISLO", "OSOBNICISLO", true);
            EDIT_TELEFON = Pole("EDIT_TELEFON", "TELEFON", false);
            EDIT_POZNAMKA = Pole("EDIT_POZNAMKA", "POZNAMKA", true);
            PREVIEW_PRIJMENI = Pole("PREVIEW_PRIJMENI", "PRIJMENI", false);
            PREVIEW_JMENO = Pole("PREVIEW_JMENO", "JMENO", true);
            PREVIEW_IDENT = Pole("PREVIEW_IDENT", "IDENT", false);
            PREVIEW_OSOBNICISLO = Pole("PREVIEW_OSOBNICISLO", "OSOBNICISLO", true);
            FII_EDIT_RIDIC = Panel("FII_EDIT_RIDIC", "Řidič", EDIT_PRIJMENI, EDIT_JMENO, EDIT_IDENT, EDIT_OSOBNICISLO, EDIT_TELEFON, EDIT_POZNAMKA);
            FII_PREVIEW_RIDIC = Panel("FII_PREVIEW_RIDIC", "Náhled", PREVIEW_PRIJMENI, PREVIEW_JMENO, PREVIEW_IDENT, PREVIEW_OSOBNICISLO);
            FII_RIDICI = new FastIIDatagrid();
            FII_RIDICI.SuspendLayout();
            SuspendLayout();
            FII_RIDICI.Name = "FII_RIDICI";
            FII_RIDICI.Dock = DockStyle.Fill;
            FII_RIDICI.BackColor = SystemColors.Window;
            FII_RIDICI.DynamicSearch = true;
            FII_RIDICI.MaxRowCout = 1000;
            FII_RIDICI.EditPanel.Controls.Add(FII_EDIT_RIDIC);
            FII_RIDICI.PreviewPanel.Controls.Add(FII_PREVIEW_RIDIC);
            FII_RIDICI.PrimaryFilterPropertyName = "PRIJMENI";
            FII_RIDICI.PrimarySortPropertyName = "PRIJMENI";
            FII_RIDICI.Tree.Columns = new FastTreeListHeaderColumn[] { Sloupec("PRIJMENI"), Sloupec("JMENO"), Sloupec("IDENT"), Sloupec("OSOBNICISLO") };
            FII_RIDICI.Tree.UseFilter = true;
            FII_RIDICI.OnLoadData += FII_RIDICI_OnLoadData;
            FII_RIDICI.OnCreateNewObject += FII_RIDICI_OnCreateNewObject;
            FII_RIDICI.OnInsertNewObject += FII_RIDICI_OnInsertNewObject;
            FII_RIDICI.OnUpdateObject += FII_RIDICI_OnUpdateObject;
            FII_RIDICI.OnDeleteObject += FII_RIDICI_OnDeleteObject;
            FII_RIDICI.OnActionInvoked += FII_RIDICI_OnActionInvoked;
            EDIT_IDENT.Enter += EDIT_IDENT_Enter;
            ClientSize = new Size(1000, 700);
            Controls.Add(FII_RIDICI);
            Name = "frmFastIIRidici";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Řidiči";
            FII_RIDICI.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
