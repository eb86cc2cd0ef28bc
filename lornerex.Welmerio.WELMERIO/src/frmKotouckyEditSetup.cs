/*
 * Shows a modal settings dialog, titled as a disc editor setup, for twelve numeric drawing values
 * held in a bbDATABLOCK_KOT_EDIT_SETUP and spread over three tabs. Data moves both ways through
 * the Setup field: UpdateValues formats Setup into the text boxes, and SetValues parses the boxes
 * back into Setup. TrySetValues wraps that parse and reports any failure in a message box. Four
 * radio buttons load stored preset slots, the four Save as menu items write the current values
 * into the same slots, and a toolbar button resets to built-in defaults. OK returns only after
 * every box has parsed, and the caller then reads Setup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Dialog form whose state is the Setup object plus the text boxes that mirror it. The text
    /// boxes and Setup can disagree until SetValues or UpdateValues runs, so each handler below
    /// picks one direction before acting.
    /// </summary>
    public class frmKotouckyEditSetup : Form
    {
        /// <summary>
        /// Static version entry pairing a component path with a note; it is built once when the
        /// type is first initialized.
        /// </summary>
        public static bbVersionText v00 = new("milaBex.UI/frmKotouckyEditSetup", "2024-12-16 Created.");

        /// <summary>
        /// True only while SetValues is writing into Setup. The four save handlers return early
        /// while it is set, and the finally block in SetValues clears it even when a parse throws.
        /// </summary>
        private bool _Updating = false;

        /// <summary>
        /// Designer container checked in Dispose; InitializeComponent never assigns it, so it stays
        /// null unless other code sets it.
        /// </summary>
        private IContainer components = null;
        private ToolStrip tsMain;
        private ToolStripButton tsCommit;
        private ToolStripButton tsClose;
        private ToolStripSeparator tsSep1;
        private ToolStripButton tsLoadDefaults;
        /// <summary>
        /// Drop-down labelled Save as; its four items store the on-screen values into preset slots
        /// 1 to 4.
        /// </summary>
        private ToolStripDropDownButton tsSetup;
        private ToolStripMenuItem mnuSaveSetup;
        private ToolStripMenuItem mnuSetupSave2;
        private ToolStripMenuItem mnuSetupSave3;
        private ToolStripMenuItem mnuSetupSave4;
        /// <summary>
        /// Right-hand tab control holding the three pages of editable values: Center, Activities
        /// and Distance.
        /// </summary>
        private TabControl tcSetup;
        private TabPage tabCenter;
        private TabPage tabModes;
        private TabPage tabKm;
        private TextBox txCenterPixInt;
        private TextBox txCenterRadius;
        private Label lbCenterPixUnit;
        private Label lbCenterRadiusUnit;
        private Label lbCenterPixInt;
        private Label lbCenterRadius;
        private TextBox txPieMinTime;
        private TextBox txStatePixInt;
        private Label lbPieMinTimeUnit;
        private Label lbStatePixUnit;
        private Label lbStatePixInt;
        private TextBox txMinJizda;
        private TextBox txMinPrace;
        private TextBox txMinSluzba;
        private TextBox txModeRadiusEnd;
        private TextBox txModeRadiusStart;
        private Label lbMinJizdaUnit;
        private Label lbMinPraceUnit;
        private Label lbMinSluzbaUnit;
        private Label lbModeRadiusEndUnit;
        private Label lbModeRadiusStartUnit;
        private Label lbPieMinTime;
        private Label lbMinJizda;
        private Label lbMinPrace;
        private Label lbMinSluzba;
        private Label lbModeRadiusEnd;
        private Label lbModeRadiusStart;
        private TextBox txGraphPixInt;
        private Label lbGraphPixUnit;
        private Label lbGraphPixInt;
        private TextBox txKmRadiusEnd;
        private TextBox txKmRadiusStart;
        private Label lbKmRadiusEndUnit;
        private Label lbKmRadiusStartUnit;
        private Label lbKmRadiusEnd;
        private Label lbKmRadiusStart;
        /// <summary>
        /// Left-hand tab control whose single page holds the four preset radio buttons.
        /// </summary>
        private TabControl tcPresets;
        private TabPage tabPresets;
        /// <summary>
        /// Radio buttons map to preset groups by label: Setup 1 is Silva, Setup 2 is Light, Setup 3
        /// is Custom1 and Setup 4 is Minimal, the same mapping the Save as items use.
        /// </summary>
        private RadioButton rdSetupMinimal;
        private RadioButton rdSetupCustom;
        private RadioButton rdSetupLight;
        private RadioButton rdSetupSilva;
        private Panel pnlMain;

        /// <summary>
        /// The settings the dialog edits and hands back. It starts as Default, is replaced
        /// wholesale when a preset or the defaults are loaded, and is filled field by field by
        /// SetValues. Callers read it after an OK result.
        /// </summary>
        public bbDATABLOCK_KOT_EDIT_SETUP Setup = bbDATABLOCK_KOT_EDIT_SETUP.Default;

        /// <summary>
        /// Builds and localizes the form but does not call UpdateValues, so the text boxes start
        /// empty while Setup holds Default. Pressing OK before anything fills the boxes therefore
        /// fails on the first empty field.
        /// </summary>
        public frmKotouckyEditSetup ( bbLng lng )
        {
            // Controls must exist before localization is applied to the form.
            InitializeComponent();
            bbLocalizationWinForms.Localize ( bbApp.Lng, this );
            }

        /// <summary>
        /// Builds the form for a given setup and shows its values. Setup is assigned before
        /// UpdateValues so the boxes display the passed values rather than Default.
        /// </summary>
        public frmKotouckyEditSetup ( bbDATABLOCK_KOT_EDIT_SETUP setup )
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize ( bbApp.Lng, this );
            Setup = setup;
            UpdateValues();
            }

        /// <summary>
        /// Copies all twelve fields of Setup into their text boxes. Lengths use the Lng.f0_0 format
        /// and pixel spacings use Lng.f0, while PieMinTime, the one integer, uses plain ToString.
        /// Number formatting follows the current culture, which is also the culture Convert uses in
        /// SetValues, so text written here parses back.
        /// </summary>
        public void UpdateValues ()
        {
            txCenterRadius.Text = Setup.CenterRadius.ToString ( Lng.f0_0 );
            txCenterPixInt.Text = Setup.CenterPixInt.ToString ( Lng.f0 );
            txModeRadiusStart.Text = Setup.ModeRadiusStart.ToString ( Lng.f0_0 );
            txModeRadiusEnd.Text = Setup.ModeRadiusEnd.ToString ( Lng.f0_0 );
            txStatePixInt.Text = Setup.StatePixInt.ToString ( Lng.f0 );
            txPieMinTime.Text = Setup.PieMinTime.ToString ();
            txMinSluzba.Text = Setup.MinSluzba.ToString ( Lng.f0_0 );
            txMinPrace.Text = Setup.MinPrace.ToString ( Lng.f0_0 );
            txMinJizda.Text = Setup.MinJizda.ToString ( Lng.f0_0 );
            txKmRadiusStart.Text = Setup.KmRadiusStart.ToString ( Lng.f0_0 );
            txKmRadiusEnd.Text = Setup.KmRadiusEnd.ToString ( Lng.f0_0 );
            txGraphPixInt.Text = Setup.GraphPixInt.ToString ( Lng.f0 );
            }

        /// <summary>
        /// Parses the boxes into Setup one at a time, in the order listed. On the first empty or
        /// malformed entry, or an integer out of range, Convert throws. Earlier fields keep their
        /// new values and later fields are left untouched. Example: if txPieMinTime holds 2.5,
        /// CenterRadius through StatePixInt are already written, ToInt32 throws FormatException,
        /// and MinSluzba onward keep their old values. The exception goes to the caller;
        /// TrySetValues is the wrapper that catches and reports it.
        /// </summary>
        public void SetValues ()
        {
            // Raise the flag before the first write so that any handler testing it during the
            // update returns early.
            _Updating = true;
            try
            {
                Setup.CenterRadius = Convert.ToDouble ( txCenterRadius.Text );
                Setup.CenterPixInt = Convert.ToDouble ( txCenterPixInt.Text );
                Setup.ModeRadiusStart = Convert.ToDouble ( txModeRadiusStart.Text );
                Setup.ModeRadiusEnd = Convert.ToDouble ( txModeRadiusEnd.Text );
                Setup.StatePixInt = Convert.ToDouble ( txStatePixInt.Text );
                // PieMinTime is the only integer field. Text with a fractional part fails here
                // instead of being rounded.
                Setup.PieMinTime = Convert.ToInt32 ( txPieMinTime.Text );
                Setup.MinSluzba = Convert.ToDouble ( txMinSluzba.Text );
                Setup.MinPrace = Convert.ToDouble ( txMinPrace.Text );
                Setup.MinJizda = Convert.ToDouble ( txMinJizda.Text );
                Setup.KmRadiusStart = Convert.ToDouble ( txKmRadiusStart.Text );
                Setup.KmRadiusEnd = Convert.ToDouble ( txKmRadiusEnd.Text );
                Setup.GraphPixInt = Convert.ToDouble ( txGraphPixInt.Text );
                }
            finally
            {
                // Runs on both success and failure so that a parse error never leaves the save
                // handlers blocked.
                _Updating = false;
                }
            }

        /// <summary>
        /// Shared CheckedChanged handler for the four preset radio buttons. It replaces Setup with
        /// the stored preset of whichever button is checked and then refreshes the boxes, so
        /// unsaved typing is discarded. CheckedChanged fires both for the button losing its check
        /// and for the one gaining it, so a single click can run this twice. Each run reads the
        /// current Checked states, and the final run leaves the newly chosen preset loaded.
        /// </summary>
        private void rdSetup_Checked ( object? sender, EventArgs e )
        {
            // The buttons share one container, so at most one of these four conditions is true.
            if ( rdSetupSilva.Checked )
                Setup = bbDATABLOCK_KOT_EDIT_SETUP.LoadFromSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Silva );
            if ( rdSetupLight.Checked )
                Setup = bbDATABLOCK_KOT_EDIT_SETUP.LoadFromSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Light );
            if ( rdSetupCustom.Checked )
                Setup = bbDATABLOCK_KOT_EDIT_SETUP.LoadFromSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Custom1 );
            if ( rdSetupMinimal.Checked )
                Setup = bbDATABLOCK_KOT_EDIT_SETUP.LoadFromSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Minimal );
            // Runs even when no button is checked, in which case it only redisplays the current
            // Setup.
            UpdateValues();
            }

        /// <summary>
        /// Save as, Setup 1: stores the on-screen values into the Silva group, which rdSetupSilva
        /// loads back.
        /// </summary>
        private void mnuSaveSetup_Click ( object? sender, EventArgs e )
        {
            // Ignore the click while SetValues is in progress.
            if ( _Updating )
                return;
            // Takes the typed values first so the preset stores what is on screen. A conversion
            // error is shown to the user and leaves the handler before SaveToSetup runs.
            if ( !TrySetValues() )
                return;
            // Only reached after every box parsed, so the stored preset matches the screen.
            Setup.SaveToSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Silva );
            }

        /// <summary>
        /// Save as, Setup 2: same steps as mnuSaveSetup_Click, targeting the Light group that
        /// rdSetupLight loads.
        /// </summary>
        private void mnuSetupSave2_Click ( object? sender, EventArgs e )
        {
            if ( _Updating )
                return;
            if ( !TrySetValues() )
                return;
            Setup.SaveToSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Light );
            }

        /// <summary>
        /// Save as, Setup 3: same steps, targeting the Custom1 group that rdSetupCustom loads.
        /// </summary>
        private void mnuSetupSave3_Click ( object? sender, EventArgs e )
        {
            if ( _Updating )
                return;
            if ( !TrySetValues() )
                return;
            Setup.SaveToSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Custom1 );
            }

        /// <summary>
        /// Save as, Setup 4: same steps, targeting the Minimal group that rdSetupMinimal loads.
        /// </summary>
        private void mnuSetupSave4_Click ( object? sender, EventArgs e )
        {
            if ( _Updating )
                return;
            if ( !TrySetValues() )
                return;
            Setup.SaveToSetup ( bbDATABLOCK_KOT_EDIT_SETUP_GROUP.Minimal );
            }

        /// <summary>
        /// Runs SetValues and returns true only if every field parsed. Any exception is shown in a
        /// message box built from Lng.h815, Lng.h816 plus the exception text, and Lng.h121, and
        /// false is returned. Because SetValues stops at the first failure, a false result can
        /// leave Setup partly updated.
        /// </summary>
        private bool TrySetValues ()
        {
            try
            {
                SetValues();
                return true;
                }
            catch ( Exception e )
            {
                TG_MESSAGE.Show ( Lng.h815, Lng.h816 + e.Message, Lng.h121 );
                return false;
                }
            }

        /// <summary>
        /// Resets Setup to built-in values rather than a stored preset. It uses ThinDefault when
        /// the Setup 2 (Light) radio is checked and Default in every other case, including when no
        /// radio is checked. The stored slots themselves are not changed.
        /// </summary>
        private void mnuLoadDefaults_Click ( object? sender, EventArgs e )
        {
            if ( rdSetupLight.Checked )
                Setup = bbDATABLOCK_KOT_EDIT_SETUP.ThinDefault;
            else
                Setup = bbDATABLOCK_KOT_EDIT_SETUP.Default;
            // Overwrites whatever was typed in the boxes with the freshly chosen defaults.
            UpdateValues();
            }

        /// <summary>
        /// Setting Cancel closes the form when it was opened with ShowDialog; nothing is parsed
        /// into Setup on this path.
        /// </summary>
        private void mnuClose_Click ( object? sender, EventArgs e ) => DialogResult = DialogResult.Cancel;

        /// <summary>
        /// Setting DialogResult closes a modal form. On a parse failure the message box appears and
        /// the form stays open so the entry can be corrected.
        /// </summary>
        private void tsCommit_Click ( object? sender, EventArgs e )
        {
            // OK only when every field was parsed.
            if ( TrySetValues() )
                DialogResult = DialogResult.OK;
            }

        /// <summary>
        /// Standard disposal: the designer container is released only on an explicit dispose, then
        /// the base form cleans up its own controls.
        /// </summary>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose ( disposing );
            }

        /// <summary>
        /// Designer-style construction: it creates every control, suspends layout on each
        /// container, sets properties and wires events, then resumes layout. The event
        /// subscriptions here are the only link between the toolbar, menu and radio buttons and the
        /// handlers above.
        /// </summary>
        private void InitializeComponent ()
        {
            // Reads the toolbar images and the window icon from the form's resource file, keyed by
            // the names used below.
            ComponentResourceManager resources = new ComponentResourceManager ( typeof ( frmKotouckyEditSetup ) );
            tsMain = new ToolStrip();
            tsCommit = new ToolStripButton();
            tsClose = new ToolStripButton();
            tsSep1 = new ToolStripSeparator();
            tsLoadDefaults = new ToolStripButton();
            tsSetup = new ToolStripDropDownButton();
            mnuSaveSetup = new ToolStripMenuItem();
            mnuSetupSave2 = new ToolStripMenuItem();
            mnuSetupSave3 = new ToolStripMenuItem();
            mnuSetupSave4 = new ToolStripMenuItem();
            tcSetup = new TabControl();
            tabCenter = new TabPage();
            txCenterPixInt = new TextBox();
            txCenterRadius = new TextBox();
            lbCenterPixUnit = new Label();
            lbCenterRadiusUnit = new Label();
            lbCenterPixInt = new Label();
            lbCenterRadius = new Label();
            tabModes = new TabPage();
            txPieMinTime = new TextBox();
            txStatePixInt = new TextBox();
            lbPieMinTimeUnit = new Label();
            lbStatePixUnit = new Label();
            lbStatePixInt = new Label();
            txMinJizda = new TextBox();
            txMinPrace = new TextBox();
            txMinSluzba = new TextBox();
            txModeRadiusEnd = new TextBox();
            txModeRadiusStart = new TextBox();
            lbMinJizdaUnit = new Label();
            lbMinPraceUnit = new Label();
            lbMinSluzbaUnit = new Label();
            lbModeRadiusEndUnit = new Label();
            lbModeRadiusStartUnit = new Label();
            lbPieMinTime = new Label();
            lbMinJizda = new Label();
            lbMinPrace = new Label();
            lbMinSluzba = new Label();
            lbModeRadiusEnd = new Label();
            lbModeRadiusStart = new Label();
            tabKm = new TabPage();
            txGraphPixInt = new TextBox();
            lbGraphPixUnit = new Label();
            lbGraphPixInt = new Label();
            txKmRadiusEnd = new TextBox();
            txKmRadiusStart = new TextBox();
            lbKmRadiusEndUnit = new Label();
            lbKmRadiusStartUnit = new Label();
            lbKmRadiusEnd = new Label();
            lbKmRadiusStart = new Label();
            tcPresets = new TabControl();
            tabPresets = new TabPage();
            rdSetupMinimal = new RadioButton();
            rdSetupCustom = new RadioButton();
            rdSetupLight = new RadioButton();
            rdSetupSilva = new RadioButton();
            pnlMain = new Panel();
            // Layout is suspended on every container so the many Location and Size settings below
            // do not each trigger a layout pass; each container is resumed at the end.
            tsMain.SuspendLayout();
            tcSetup.SuspendLayout();
            tabCenter.SuspendLayout();
            tabModes.SuspendLayout();
            tabKm.SuspendLayout();
            tcPresets.SuspendLayout();
            tabPresets.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // tsMain
            tsMain.Font = new Font ( "Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel );
            // Item order is display order from left to right: OK, Close, a separator, the defaults
            // button and the Save as drop-down.
            tsMain.Items.AddRange ( new ToolStripItem[] { tsCommit, tsClose, tsSep1, tsLoadDefaults, tsSetup } );
            tsMain.Location = new Point ( 10, 10 );
            tsMain.Name = "tsMain";
            tsMain.Size = new Size ( 607, 31 );
            tsMain.TabIndex = 2;
            tsMain.Text = "tsMain";
            // tsCommit
            tsCommit.Image = (Image) resources.GetObject ( "tsCommit.Image" );
            tsCommit.ImageTransparentColor = Color.Magenta;
            tsCommit.Name = "tsCommit";
            tsCommit.Size = new Size ( 90, 28 );
            tsCommit.Text = "OK";
            // Commit path: parse every box, then close with OK.
            tsCommit.Click += tsCommit_Click;
            // tsClose
            tsClose.Image = (Image) resources.GetObject ( "tsClose.Image" );
            tsClose.ImageTransparentColor = Color.Magenta;
            tsClose.Name = "tsClose";
            tsClose.Size = new Size ( 61, 28 );
            // Shares its text with the Lng.h121 value that TrySetValues passes to its message box.
            tsClose.Text = Lng.h121;
            // Close reuses mnuClose_Click, which sets Cancel.
            tsClose.Click += mnuClose_Click;
            // tsSep1
            tsSep1.Name = "tsSep1";
            tsSep1.Size = new Size ( 6, 31 );
            // tsLoadDefaults
            tsLoadDefaults.Image = (Image) resources.GetObject ( "tsLoadDefaults.Image" );
            tsLoadDefaults.ImageTransparentColor = Color.Magenta;
            tsLoadDefaults.Name = "tsLoadDefaults";
            tsLoadDefaults.Size = new Size ( 190, 28 );
            tsLoadDefaults.Text = "Load default values";
            // Chooses ThinDefault or Default according to the checked radio button.
            tsLoadDefaults.Click += mnuLoadDefaults_Click;
            // tsSetup
            tsSetup.DropDownItems.AddRange ( new ToolStripItem[] { mnuSaveSetup, mnuSetupSave2, mnuSetupSave3, mnuSetupSave4 } );
            tsSetup.Image = (Image) resources.GetObject ( "tsSetup.Image" );
            tsSetup.ImageTransparentColor = Color.Magenta;
            tsSetup.Name = "tsSetup";
            tsSetup.Size = new Size ( 93, 28 );
            tsSetup.Text = "Save as";
            // mnuSaveSetup
            mnuSaveSetup.Name = "mnuSaveSetup";
            mnuSaveSetup.Size = new Size ( 151, 22 );
            mnuSaveSetup.Text = "Setup 1";
            mnuSaveSetup.Click += mnuSaveSetup_Click;
            // mnuSetupSave2
            mnuSetupSave2.Name = "mnuSetupSave2";
            mnuSetupSave2.Size = new Size ( 151, 22 );
            mnuSetupSave2.Text = "Setup 2";
            mnuSetupSave2.Click += mnuSetupSave2_Click;
            // mnuSetupSave3
            mnuSetupSave3.Name = "mnuSetupSave3";
            mnuSetupSave3.Size = new Size ( 151, 22 );
            mnuSetupSave3.Text = "Setup 3";
            mnuSetupSave3.Click += mnuSetupSave3_Click;
            // mnuSetupSave4
            mnuSetupSave4.Name = "mnuSetupSave4";
            mnuSetupSave4.Size = new Size ( 151, 22 );
            mnuSetupSave4.Text = "Setup 4";
            mnuSetupSave4.Click += mnuSetupSave4_Click;
            // tcSetup
            tcSetup.Controls.Add ( tabCenter );
            tcSetup.Controls.Add ( tabModes );
            tcSetup.Controls.Add ( tabKm );
            // Fill docking takes the space left over after tcPresets docks on the left, so the
            // Location and Size given here are replaced at layout time.
            tcSetup.Dock = DockStyle.Fill;
            tcSetup.Location = new Point ( 173, 4 );
            tcSetup.Name = "tcSetup";
            tcSetup.SelectedIndex = 0;
            tcSetup.Size = new Size ( 431, 324 );
            tcSetup.TabIndex = 3;
            // tabCenter
            tabCenter.Controls.Add ( txCenterPixInt );
            tabCenter.Controls.Add ( txCenterRadius );
            tabCenter.Controls.Add ( lbCenterPixUnit );
            tabCenter.Controls.Add ( lbCenterRadiusUnit );
            tabCenter.Controls.Add ( lbCenterPixInt );
            tabCenter.Controls.Add ( lbCenterRadius );
            tabCenter.Location = new Point ( 4, 22 );
            tabCenter.Name = "tabCenter";
            tabCenter.Padding = new Padding ( 3 );
            tabCenter.Size = new Size ( 423, 298 );
            tabCenter.TabIndex = 2;
            tabCenter.Text = "Center";
            tabCenter.UseVisualStyleBackColor = true;
            // txCenterPixInt
            txCenterPixInt.Location = new Point ( 182, 42 );
            txCenterPixInt.Name = "txCenterPixInt";
            txCenterPixInt.Size = new Size ( 51, 20 );
            txCenterPixInt.TabIndex = 4;
            // txCenterRadius
            txCenterRadius.Location = new Point ( 28, 42 );
            txCenterRadius.Name = "txCenterRadius";
            txCenterRadius.Size = new Size ( 86, 20 );
            txCenterRadius.TabIndex = 4;
            // lbCenterPixUnit
            lbCenterPixUnit.AutoSize = true;
            lbCenterPixUnit.Location = new Point ( 237, 45 );
            lbCenterPixUnit.Name = "lbCenterPixUnit";
            lbCenterPixUnit.Size = new Size ( 15, 13 );
            lbCenterPixUnit.TabIndex = 3;
            lbCenterPixUnit.Text = "px";
            // lbCenterRadiusUnit
            lbCenterRadiusUnit.AutoSize = true;
            lbCenterRadiusUnit.Location = new Point ( 119, 45 );
            lbCenterRadiusUnit.Name = "lbCenterRadiusUnit";
            lbCenterRadiusUnit.Size = new Size ( 23, 13 );
            lbCenterRadiusUnit.TabIndex = 3;
            lbCenterRadiusUnit.Text = "mm";
            // lbCenterPixInt
            lbCenterPixInt.AutoSize = true;
            lbCenterPixInt.Location = new Point ( 179, 26 );
            lbCenterPixInt.Name = "lbCenterPixInt";
            lbCenterPixInt.Size = new Size ( 130, 13 );
            lbCenterPixInt.TabIndex = 2;
            lbCenterPixInt.Text = "Center pixel spacing";
            // lbCenterRadius
            lbCenterRadius.AutoSize = true;
            lbCenterRadius.Location = new Point ( 26, 26 );
            lbCenterRadius.Name = "lbCenterRadius";
            lbCenterRadius.Size = new Size ( 78, 13 );
            lbCenterRadius.TabIndex = 2;
            lbCenterRadius.Text = "Center radius";
            // tabModes
            tabModes.Controls.Add ( txPieMinTime );
            tabModes.Controls.Add ( txStatePixInt );
            tabModes.Controls.Add ( lbPieMinTimeUnit );
            tabModes.Controls.Add ( lbStatePixUnit );
            tabModes.Controls.Add ( lbStatePixInt );
            tabModes.Controls.Add ( txMinJizda );
            tabModes.Controls.Add ( txMinPrace );
            tabModes.Controls.Add ( txMinSluzba );
            tabModes.Controls.Add ( txModeRadiusEnd );
            tabModes.Controls.Add ( txModeRadiusStart );
            tabModes.Controls.Add ( lbMinJizdaUnit );
            tabModes.Controls.Add ( lbMinPraceUnit );
            tabModes.Controls.Add ( lbMinSluzbaUnit );
            tabModes.Controls.Add ( lbModeRadiusEndUnit );
            tabModes.Controls.Add ( lbModeRadiusStartUnit );
            tabModes.Controls.Add ( lbPieMinTime );
            tabModes.Controls.Add ( lbMinJizda );
            tabModes.Controls.Add ( lbMinPrace );
            tabModes.Controls.Add ( lbMinSluzba );
            tabModes.Controls.Add ( lbModeRadiusEnd );
            tabModes.Controls.Add ( lbModeRadiusStart );
            tabModes.Location = new Point ( 4, 22 );
            tabModes.Name = "tabModes";
            tabModes.Padding = new Padding ( 3 );
            tabModes.Size = new Size ( 423, 298 );
            tabModes.TabIndex = 0;
            tabModes.Text = "Activities";
            tabModes.UseVisualStyleBackColor = true;
            // txPieMinTime
            txPieMinTime.Location = new Point ( 182, 82 );
            txPieMinTime.Name = "txPieMinTime";
            txPieMinTime.Size = new Size ( 51, 20 );
            txPieMinTime.TabIndex = 7;
            // txStatePixInt
            txStatePixInt.Location = new Point ( 182, 42 );
            txStatePixInt.Name = "txStatePixInt";
            txStatePixInt.Size = new Size ( 51, 20 );
            txStatePixInt.TabIndex = 7;
            // lbPieMinTimeUnit
            lbPieMinTimeUnit.AutoSize = true;
            lbPieMinTimeUnit.Location = new Point ( 237, 85 );
            lbPieMinTimeUnit.Name = "lbPieMinTimeUnit";
            lbPieMinTimeUnit.Size = new Size ( 23, 13 );
            lbPieMinTimeUnit.TabIndex = 6;
            lbPieMinTimeUnit.Text = "min";
            // lbStatePixUnit
            lbStatePixUnit.AutoSize = true;
            lbStatePixUnit.Location = new Point ( 237, 45 );
            lbStatePixUnit.Name = "lbStatePixUnit";
            lbStatePixUnit.Size = new Size ( 15, 13 );
            lbStatePixUnit.TabIndex = 6;
            lbStatePixUnit.Text = "px";
            // lbStatePixInt
            lbStatePixInt.AutoSize = true;
            lbStatePixInt.Location = new Point ( 179, 26 );
            lbStatePixInt.Name = "lbStatePixInt";
            lbStatePixInt.Size = new Size ( 117, 13 );
            lbStatePixInt.TabIndex = 5;
            lbStatePixInt.Text = "State pixel spacing";
            // txMinJizda
            txMinJizda.Location = new Point ( 28, 222 );
            txMinJizda.Name = "txMinJizda";
            txMinJizda.Size = new Size ( 86, 20 );
            txMinJizda.TabIndex = 1;
            // txMinPrace
            txMinPrace.Location = new Point ( 28, 182 );
            txMinPrace.Name = "txMinPrace";
            txMinPrace.Size = new Size ( 86, 20 );
            txMinPrace.TabIndex = 1;
            // txMinSluzba
            txMinSluzba.Location = new Point ( 28, 142 );
            txMinSluzba.Name = "txMinSluzba";
            txMinSluzba.Size = new Size ( 86, 20 );
            txMinSluzba.TabIndex = 1;
            // txModeRadiusEnd
            txModeRadiusEnd.Location = new Point ( 28, 82 );
            txModeRadiusEnd.Name = "txModeRadiusEnd";
            txModeRadiusEnd.Size = new Size ( 86, 20 );
            txModeRadiusEnd.TabIndex = 1;
            // txModeRadiusStart
            txModeRadiusStart.Location = new Point ( 28, 42 );
            txModeRadiusStart.Name = "txModeRadiusStart";
            txModeRadiusStart.Size = new Size ( 86, 20 );
            txModeRadiusStart.TabIndex = 1;
            // lbMinJizdaUnit
            lbMinJizdaUnit.AutoSize = true;
            lbMinJizdaUnit.Location = new Point ( 119, 225 );
            lbMinJizdaUnit.Name = "lbMinJizdaUnit";
            lbMinJizdaUnit.Size = new Size ( 23, 13 );
            lbMinJizdaUnit.TabIndex = 0;
            lbMinJizdaUnit.Text = "mm";
            // lbMinPraceUnit
            lbMinPraceUnit.AutoSize = true;
            lbMinPraceUnit.Location = new Point ( 119, 185 );
            lbMinPraceUnit.Name = "lbMinPraceUnit";
            lbMinPraceUnit.Size = new Size ( 23, 13 );
            lbMinPraceUnit.TabIndex = 0;
            lbMinPraceUnit.Text = "mm";
            // lbMinSluzbaUnit
            lbMinSluzbaUnit.AutoSize = true;
            lbMinSluzbaUnit.Location = new Point ( 119, 145 );
            lbMinSluzbaUnit.Name = "lbMinSluzbaUnit";
            lbMinSluzbaUnit.Size = new Size ( 23, 13 );
            lbMinSluzbaUnit.TabIndex = 0;
            lbMinSluzbaUnit.Text = "mm";
            // lbModeRadiusEndUnit
            lbModeRadiusEndUnit.AutoSize = true;
            lbModeRadiusEndUnit.Location = new Point ( 119, 85 );
            lbModeRadiusEndUnit.Name = "lbModeRadiusEndUnit";
            lbModeRadiusEndUnit.Size = new Size ( 23, 13 );
            lbModeRadiusEndUnit.TabIndex = 0;
            lbModeRadiusEndUnit.Text = "mm";
            // lbModeRadiusStartUnit
            lbModeRadiusStartUnit.AutoSize = true;
            lbModeRadiusStartUnit.Location = new Point ( 119, 45 );
            lbModeRadiusStartUnit.Name = "lbModeRadiusStartUnit";
            lbModeRadiusStartUnit.Size = new Size ( 23, 13 );
            lbModeRadiusStartUnit.TabIndex = 0;
            lbModeRadiusStartUnit.Text = "mm";
            // lbPieMinTime
            lbPieMinTime.AutoSize = true;
            lbPieMinTime.Location = new Point ( 179, 66 );
            lbPieMinTime.Name = "lbPieMinTime";
            lbPieMinTime.Size = new Size ( 117, 13 );
            lbPieMinTime.TabIndex = 0;
            lbPieMinTime.Text = "Minimum segment time";
            // lbMinJizda
            lbMinJizda.AutoSize = true;
            lbMinJizda.Location = new Point ( 26, 206 );
            lbMinJizda.Name = "lbMinJizda";
            lbMinJizda.Size = new Size ( 125, 13 );
            lbMinJizda.TabIndex = 0;
            lbMinJizda.Text = "Driving";
            // lbMinPrace
            lbMinPrace.AutoSize = true;
            lbMinPrace.Location = new Point ( 26, 166 );
            lbMinPrace.Name = "lbMinPrace";
            lbMinPrace.Size = new Size ( 123, 13 );
            lbMinPrace.TabIndex = 0;
            lbMinPrace.Text = "Work";
            // lbMinSluzba
            lbMinSluzba.AutoSize = true;
            lbMinSluzba.Location = new Point ( 26, 126 );
            lbMinSluzba.Name = "lbMinSluzba";
            lbMinSluzba.Size = new Size ( 151, 13 );
            lbMinSluzba.TabIndex = 0;
            lbMinSluzba.Text = "Availability";
            // lbModeRadiusEnd
            lbModeRadiusEnd.AutoSize = true;
            lbModeRadiusEnd.Location = new Point ( 26, 66 );
            lbModeRadiusEnd.Name = "lbModeRadiusEnd";
            lbModeRadiusEnd.Size = new Size ( 108, 13 );
            lbModeRadiusEnd.TabIndex = 0;
            lbModeRadiusEnd.Text = "Activity radius end";
            // lbModeRadiusStart
            lbModeRadiusStart.AutoSize = true;
            lbModeRadiusStart.Location = new Point ( 26, 26 );
            lbModeRadiusStart.Name = "lbModeRadiusStart";
            lbModeRadiusStart.Size = new Size ( 110, 13 );
            lbModeRadiusStart.TabIndex = 0;
            lbModeRadiusStart.Text = "Activity radius start";
            // tabKm
            tabKm.Controls.Add ( txGraphPixInt );
            tabKm.Controls.Add ( lbGraphPixUnit );
            tabKm.Controls.Add ( lbGraphPixInt );
            tabKm.Controls.Add ( txKmRadiusEnd );
            tabKm.Controls.Add ( txKmRadiusStart );
            tabKm.Controls.Add ( lbKmRadiusEndUnit );
            tabKm.Controls.Add ( lbKmRadiusStartUnit );
            tabKm.Controls.Add ( lbKmRadiusEnd );
            tabKm.Controls.Add ( lbKmRadiusStart );
            tabKm.Location = new Point ( 4, 22 );
            tabKm.Name = "tabKm";
            tabKm.Padding = new Padding ( 3 );
            tabKm.Size = new Size ( 423, 298 );
            tabKm.TabIndex = 1;
            tabKm.Text = "Distance";
            tabKm.UseVisualStyleBackColor = true;
            // txGraphPixInt
            txGraphPixInt.Location = new Point ( 182, 42 );
            txGraphPixInt.Name = "txGraphPixInt";
            txGraphPixInt.Size = new Size ( 51, 20 );
            txGraphPixInt.TabIndex = 16;
            // lbGraphPixUnit
            lbGraphPixUnit.AutoSize = true;
            lbGraphPixUnit.Location = new Point ( 237, 45 );
            lbGraphPixUnit.Name = "lbGraphPixUnit";
            lbGraphPixUnit.Size = new Size ( 15, 13 );
            lbGraphPixUnit.TabIndex = 15;
            lbGraphPixUnit.Text = "px";
            // lbGraphPixInt
            lbGraphPixInt.AutoSize = true;
            lbGraphPixInt.Location = new Point ( 179, 26 );
            lbGraphPixInt.Name = "lbGraphPixInt";
            lbGraphPixInt.Size = new Size ( 113, 13 );
            lbGraphPixInt.TabIndex = 14;
            lbGraphPixInt.Text = "Graph pixel spacing";
            // txKmRadiusEnd
            txKmRadiusEnd.Location = new Point ( 28, 82 );
            txKmRadiusEnd.Name = "txKmRadiusEnd";
            txKmRadiusEnd.Size = new Size ( 86, 20 );
            txKmRadiusEnd.TabIndex = 13;
            // txKmRadiusStart
            txKmRadiusStart.Location = new Point ( 28, 42 );
            txKmRadiusStart.Name = "txKmRadiusStart";
            txKmRadiusStart.Size = new Size ( 86, 20 );
            txKmRadiusStart.TabIndex = 12;
            // lbKmRadiusEndUnit
            lbKmRadiusEndUnit.AutoSize = true;
            lbKmRadiusEndUnit.Location = new Point ( 119, 85 );
            lbKmRadiusEndUnit.Name = "lbKmRadiusEndUnit";
            lbKmRadiusEndUnit.Size = new Size ( 23, 13 );
            lbKmRadiusEndUnit.TabIndex = 9;
            lbKmRadiusEndUnit.Text = "mm";
            // lbKmRadiusStartUnit
            lbKmRadiusStartUnit.AutoSize = true;
            lbKmRadiusStartUnit.Location = new Point ( 119, 45 );
            lbKmRadiusStartUnit.Name = "lbKmRadiusStartUnit";
            lbKmRadiusStartUnit.Size = new Size ( 23, 13 );
            lbKmRadiusStartUnit.TabIndex = 8;
            lbKmRadiusStartUnit.Text = "mm";
            // lbKmRadiusEnd
            lbKmRadiusEnd.AutoSize = true;
            lbKmRadiusEnd.Location = new Point ( 26, 66 );
            lbKmRadiusEnd.Name = "lbKmRadiusEnd";
            lbKmRadiusEnd.Size = new Size ( 104, 13 );
            lbKmRadiusEnd.TabIndex = 11;
            lbKmRadiusEnd.Text = "Distance radius end";
            // lbKmRadiusStart
            lbKmRadiusStart.AutoSize = true;
            lbKmRadiusStart.Location = new Point ( 26, 26 );
            lbKmRadiusStart.Name = "lbKmRadiusStart";
            lbKmRadiusStart.Size = new Size ( 106, 13 );
            lbKmRadiusStart.TabIndex = 10;
            lbKmRadiusStart.Text = "Distance radius start";
            // tcPresets
            tcPresets.Controls.Add ( tabPresets );
            // Docked left with a fixed width of 170, so only tcSetup grows when the form is
            // resized.
            tcPresets.Dock = DockStyle.Left;
            tcPresets.Location = new Point ( 3, 4 );
            tcPresets.Name = "tcPresets";
            tcPresets.SelectedIndex = 0;
            tcPresets.Size = new Size ( 170, 324 );
            tcPresets.TabIndex = 5;
            // tabPresets
            tabPresets.Controls.Add ( rdSetupMinimal );
            tabPresets.Controls.Add ( rdSetupCustom );
            tabPresets.Controls.Add ( rdSetupLight );
            tabPresets.Controls.Add ( rdSetupSilva );
            tabPresets.Location = new Point ( 4, 22 );
            tabPresets.Name = "tabPresets";
            tabPresets.Padding = new Padding ( 3 );
            tabPresets.Size = new Size ( 162, 298 );
            tabPresets.TabIndex = 0;
            tabPresets.Text = "Presets";
            tabPresets.UseVisualStyleBackColor = true;
            // rdSetupMinimal
            rdSetupMinimal.AutoSize = true;
            // No button sets Checked, so no preset is selected when the form opens and the first
            // click always fires a load.
            rdSetupMinimal.Location = new Point ( 16, 95 );
            rdSetupMinimal.Name = "rdSetupMinimal";
            rdSetupMinimal.Size = new Size ( 88, 17 );
            rdSetupMinimal.TabIndex = 5;
            rdSetupMinimal.Text = "Setup 4";
            rdSetupMinimal.UseVisualStyleBackColor = true;
            // All four buttons share rdSetup_Checked; the handler works out which one is checked
            // instead of using the sender.
            rdSetupMinimal.CheckedChanged += rdSetup_Checked;
            // rdSetupCustom
            rdSetupCustom.AutoSize = true;
            rdSetupCustom.Location = new Point ( 16, 72 );
            rdSetupCustom.Name = "rdSetupCustom";
            rdSetupCustom.Size = new Size ( 88, 17 );
            rdSetupCustom.TabIndex = 5;
            rdSetupCustom.Text = "Setup 3";
            rdSetupCustom.UseVisualStyleBackColor = true;
            rdSetupCustom.CheckedChanged += rdSetup_Checked;
            // rdSetupLight
            rdSetupLight.AutoSize = true;
            rdSetupLight.Location = new Point ( 16, 49 );
            rdSetupLight.Name = "rdSetupLight";
            rdSetupLight.Size = new Size ( 89, 17 );
            rdSetupLight.TabIndex = 5;
            rdSetupLight.Text = "Setup 2";
            rdSetupLight.UseVisualStyleBackColor = true;
            rdSetupLight.CheckedChanged += rdSetup_Checked;
            // rdSetupSilva
            rdSetupSilva.AutoSize = true;
            rdSetupSilva.Location = new Point ( 16, 26 );
            rdSetupSilva.Name = "rdSetupSilva";
            rdSetupSilva.Size = new Size ( 102, 17 );
            rdSetupSilva.TabIndex = 5;
            rdSetupSilva.Text = "Setup 1";
            rdSetupSilva.UseVisualStyleBackColor = true;
            rdSetupSilva.CheckedChanged += rdSetup_Checked;
            // pnlMain
            pnlMain.Controls.Add ( tcSetup );
            pnlMain.Controls.Add ( tcPresets );
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point ( 10, 41 );
            pnlMain.Name = "pnlMain";
            pnlMain.Padding = new Padding ( 3, 4, 3, 4 );
            pnlMain.Size = new Size ( 607, 332 );
            pnlMain.TabIndex = 6;
            // frmKotouckyEditSetup
            AutoScaleDimensions = new SizeF ( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size ( 627, 383 );
            // The same rule applies here: tsMain, added last, docks to the top first (the default
            // dock for a ToolStrip), and pnlMain fills what is left beneath it.
            Controls.Add ( pnlMain );
            Controls.Add ( tsMain );
            // The font size is given in pixels rather than points. With AutoScaleMode.Font, the
            // form scales its controls from this font against the 6 by 13 base dimensions above.
            Font = new Font ( "Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel );
            Icon = (Icon) resources.GetObject ( "$this.Icon" );
            Name = "frmKotouckyEditSetup";
            Padding = new Padding ( 10 );
            // Kept out of the taskbar and centered over its owner, as a dialog opened with
            // ShowDialog.
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Disc editor setup";
            // Resume each container in the order it was suspended; PerformLayout applies the
            // deferred sizing and docking once for each container.
            tsMain.ResumeLayout ( false );
            tsMain.PerformLayout();
            tcSetup.ResumeLayout ( false );
            tabCenter.ResumeLayout ( false );
            tabCenter.PerformLayout();
            tabModes.ResumeLayout ( false );
            tabModes.PerformLayout();
            tabKm.ResumeLayout ( false );
            tabKm.PerformLayout();
            tcPresets.ResumeLayout ( false );
            tabPresets.ResumeLayout ( false );
            tabPresets.PerformLayout();
            pnlMain.ResumeLayout ( false );
            ResumeLayout ( false );
            PerformLayout();
            }
        }
    }
