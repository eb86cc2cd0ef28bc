/*
 * Presents the licence state held in the static LicenseInfo as a modal, read-only dialog that
 * refreshes itself every two seconds. The static Show method creates the dialog, runs it modally
 * and disposes it. The parameterless constructor sets the list headers, renders once and starts
 * the timer, and each tick calls RenderUi again. RenderUi turns every displayed value into a
 * string, joins them into a render key, and writes to the controls only when that key differs from
 * the one kept in _renderKey. The public static helpers RejectionText, ExpirationDate, CompanyText
 * and OwnerText read only LicenseInfo, so other code can call them without an instance.
 */
using lornerex.App;
using lornerex.App.Server.Licensing_02;
using lornerex.App.Server.Licensing_02.API;
using lornerex.Libs.License;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms.Licensing
{
    /// <summary>
    /// Dialog s podrobným stavem licence – licenční údaje, parametry tokenu a seznam uživatelů
    /// aktuálního přidělení.
    /// </summary>
    public class DlgLicenseDetails : Form
    {
        /// <summary>
        /// Static bbL texts shared by all instances; the code reads them through an explicit string
        /// cast each time it builds a caption or value.
        /// </summary>
        public static bbL strTitle = new bbL("Podrobnosti licence Welmerio", "Welmerio license details");

        public static bbL strLicense = new bbL("Licenčné číslo:", "License number:");
        public static bbL strLicenseNumber = new bbL("Licenčif:", "License number:");
        public static bbL strCompany = new bbL("Firma:", "Company:");
        public static bbL strOwner = new bbL("Vlastník:", "Owner:");
        public static bbL strExpiration = new bbL("Dátum expirácie licencie:", "Licence expiry date:");
        public static bbL strDaysRemaining = new bbL("Zostáva dní do expirácie:", "Days to expiry:");

        public static bbL strInstanceId = new bbL("Inštancia:", "Licence instance:");
        public static bbL strLicenseKind = new bbL("Druh licencie:", "License type:");
        public static bbL strKindShared = new bbL("Zdieľaná", "Shared");
        public static bbL strKindSharedOffline = new bbL("Zdieľaná (offline)", "Shared (offline)");
        public static bbL strKindMachine = new bbL("Na stroj (offline)", "Offline - machine");
        public static bbL strLimits = new bbL("Limity:", "Licence limits:");
        /// <summary>
        /// RenderUi passes maxTokens as {0} and maxMachines as {1}, so 10 tokens and 3 machines
        /// give "10 tokens, max. 3 machines".
        /// </summary>
        public static bbL strLimitsShared = new bbL("{0} tokenov, max. {1} strojov", "{0} tokens, max. {1} machines");
        /// <summary>
        /// Used for a non-shared licence, where only the machine limit is shown.
        /// </summary>
        public static bbL strLimitsMachine = new bbL("Max. {0} stroje", "Max. {0} machines");
        public static bbL strToken = new bbL("Platnosť tokenu:", "Load validity:");
        /// <summary>
        /// {0} is the validity text built from strTokenMinutes, strTokenHours or strTokenDays, and
        /// {1} is the token expiry as dd.MM.yyyy HH:mm. IsOfflineToken selects the offline forms,
        /// and IsCommonToken then picks the common-file form.
        /// </summary>
        public static bbL strTokenOnline = new bbL("{0} (do {1})", "{0} (until {1})");
        public static bbL strTokenOffline = new bbL("{0} (offline do {1})", "{0} (offline until {1})");
        public static bbL strTokenOfflineCommon = new bbL("{0} (spoločný offline súbor do {1})", "{0} (common offline file until {1})");
        public static bbL strTokenMinutes = new bbL("{0} min", "{0} min");
        public static bbL strTokenHours = new bbL("{0} hod", "{0} h");
        public static bbL strTokenDays = new bbL("{0} dni", "{0} days");
        public static bbL strRunMode = new bbL("Režim spustenia:", "Run mode:");
        /// <summary>
        /// {0} is the process session ID, or -1 when it could not be read; {1} in the "from" form
        /// is the trimmed CLIENTNAME variable.
        /// </summary>
        public static bbL strRunLocal = new bbL("Lokálne (konzola ID {0})", "Local console (ID {0})");
        public static bbL strRunRemote = new bbL("Remote/RDP (relácia ID {0})", "Remote/RDP (session ID {0})");
        public static bbL strRunRemoteFrom = new bbL("Remote/RDP (relácia ID {0} z {1})", "Remote/RDP (session ID {0} from {1})");
        public static bbL strMachines = new bbL("Strojov:", "Machines:");
        public static bbL strSeats = new bbL("Aktívnych tokenov:", "Active tokens:");
        /// <summary>
        /// {0} is the used count from the rejection details and {1} is the token or machine limit.
        /// </summary>
        public static bbL strCountOf = new bbL("{0} z {1}", "{0} of {1}");

        public static bbL strClose = new bbL("Zavrieť", "Close");

        /// <summary>
        /// Shown whenever LicenseInfo.Licensed is true, ahead of any rejection text.
        /// </summary>
        public static bbL strLicensed = new bbL("Licencia je platná a akceptovaná", "Licence is valid and accepted");
        /// <summary>
        /// The three message texts are returned by RejectionText for the matching
        /// bbLicenseMessageCode.
        /// </summary>
        public static bbL strMsgTooManyMachines = new bbL("Obsadené stroje – žiadny token na štart", "Machines occupied - no token available");
        public static bbL strMsgNoFreeTokens = new bbL("Obsadené tokeny – žiadny token na štart", "No free tokens available");
        public static bbL strMsgLicenseExpired = new bbL("Licencia vypršala", "License expired");

        public static bbL strUsersHeader = new bbL("Používatelia v tomto přidělení:", "Users in current allocation:");
        public static bbL strColUser = new bbL("Používateľ", "User");
        public static bbL strColMachine = new bbL("Stroj", "Machine");
        public static bbL strColClient = new bbL("Klient", "Client");
        public static bbL strColLastSeen = new bbL("Posledná aktivita", "Last seen");
        public static bbL strColNote = new bbL("Poznámka", "Note");
        /// <summary>
        /// {0} is the local short time of the holder's UtcCredit.
        /// </summary>
        public static bbL strUserFreesAt = new bbL("uvoľní sa o {0}", "frees up at {0}");
        public static bbL strUserOffline = new bbL("offline", "offline");

        /// <summary>
        /// Joined text of everything last written to the controls. It is null until the first
        /// RenderUi, and string.Join never returns null, so the first call always writes.
        /// </summary>
        string _renderKey;

        /// <summary>
        /// Owns the refresh timer, so disposing the form through Dispose also disposes the timer.
        /// </summary>
        private IContainer components;
        private UiFlowPanel pnlMain;
        private UiFlowPanel pnlStatus;
        private Label lblStatus;
        private UiFlowPanel pnlLicense;
        private UiControlText txbLicenseKind;
        private UiControlText txbLimits;
        private UiControlText txbToken;
        private UiControlText txbMode;
        private UiControlText txbLicense;
        private UiControlText txbLicenseNumber;
        private UiControlText txbCompany;
        private UiControlText txbOwner;
        private UiControlText txbExpiration;
        private UiControlText txbDaysRemaining;
        private UiControlText txbUsers;
        private UiControlText txbInstanceId;
        private UiFlowPanel pnlUsersList;
        private UiFlowCaption capUsers;
        private ListView lvUsers;
        private ColumnHeader colUser;
        private ColumnHeader colMachine;
        private ColumnHeader colClient;
        private ColumnHeader colLastSeen;
        private ColumnHeader colNote;
        private UiFlowPanel pnlButtons;
        private Button btnClose;
        /// <summary>
        /// A WinForms timer raises Tick on the UI thread, so RenderUi can touch the controls
        /// directly. The 2000 ms interval is set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer timerRefresh;

        /// <summary>
        /// Only builds the controls and localizes them with bbApp.Lng. Nothing here sets the list
        /// headers, renders content or starts the refresh timer.
        /// </summary>
        public DlgLicenseDetails(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize( bbApp.Lng, this );
        }

        public DlgLicenseDetails()
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize( bbApp.Lng, this );

            // The list headers are set again from the bbL texts after localization, replacing the
            // literal texts from InitializeComponent.
            colUser.Text     = (string)strColUser;
            colMachine.Text  = (string)strColMachine;
            colClient.Text   = (string)strColClient;
            colLastSeen.Text = (string)strColLastSeen;
            colNote.Text     = (string)strColNote;

            // The first render runs before the timer starts, so the dialog opens with data instead
            // of blank for two seconds.
            RenderUi();
            // Starts the two-second ticks; the timer stays disabled until this point.
            timerRefresh.Enabled = true;
        }

        /// <summary>
        /// The owner is passed to ShowDialog, and StartPosition.CenterParent centres the dialog on
        /// it.
        /// </summary>
        public static void Show(IWin32Window owner)
        {
            // Disposing the dialog after the modal loop also disposes the timer through
            // components.
            using ( DlgLicenseDetails dlg = new DlgLicenseDetails() )
                dlg.ShowDialog( owner );
        }

        // Text důvodu odmítnutí pro řádek 1, nebo null
        public static string RejectionText()
        {
            // Any code other than the three listed gives null, which RenderUi replaces with
            // LicenseInfo.LiscenseStateString().
            switch ( LicenseInfo.OnlineLicenseMessageCode )
            {
                case bbLicenseMessageCode.TooManyMachines: return (string)strMsgTooManyMachines;
                case bbLicenseMessageCode.NoFreeTokens: return (string)strMsgNoFreeTokens;
                case bbLicenseMessageCode.LicenseExpired: return (string)strMsgLicenseExpired;
                default: return null;
            }
        }

        // Text licenčního pole: posledně známá hodnota z licence, nebo hodnota z posledního odmítnutí
        static string LicenceText(string value, string errorParam)
        {
            // A null or blank licence value falls back to the named parameter of the last
            // rejection.
            return ( !string.IsNullOrWhiteSpace( value ) ) ? value : LicenseInfo.ErrorInfoParam( errorParam );
        }

        // Datum expirace podle posledně známého stavu licence v tomhle běhu; DateTime.MinValue, nemá-li se čeho chytit
        public static DateTime ExpirationDate()
        {
            // The licence date is used only while the online licence is active; otherwise the
            // credit time of the last rejection is used, if there is one.
            DateTime date = LicenseInfo.IsOnlineActive ? LicenseInfo.DAT_EXPIRACE : DateTime.MinValue;
            // MinValue here means either the online licence is inactive or DAT_EXPIRACE itself
            // holds no date.
            if ( date == DateTime.MinValue )
            {
                ErrorLicenseInfo info = LicenseInfo.ErrorInfo;
                // A credit time within a day of DateTime.MinValue counts as not set.
                if ( info != null && info.UtcLicenseCredit > DateTime.MinValue.AddDays( 1 ) )
                    date = info.UtcLicenseCredit.ToLocalTime();
            }
            // A date from the licence is returned as stored, and a credit time is converted to
            // local time. Callers treat DateTime.MinValue as no date.
            return date;
        }

        // Firma a vlastník pro text o posledním odmítnutí licence
        public static string CompanyText() { return LicenceText( LicenseInfo.FIRMA, "strOptionOne" ); }
        /// <summary>
        /// The owner from the licence is trimmed before it is compared with "-", so padding around
        /// the dash still counts as no owner.
        /// </summary>
        public static string OwnerText()
        {
            string owner = LicenseInfo.Vlastnik.Trim();
            // An owner of "-" means the licence has none, so the two rejection parameters are
            // joined instead. Trim drops the gap when one of them is empty.
            if ( owner != "-" ) return owner;
            return ( LicenseInfo.ErrorInfoParam( "strOptionOne" ) + " " + LicenseInfo.ErrorInfoParam( "strOptionTwo" ) ).Trim();
        }

        // Obsah stránky se překreslí jen při změně – timer proto nebliká.
        void RenderUi()
        {
            // Licensed and the message code are read once and reused by every branch below in this
            // pass.
            bool licensed = LicenseInfo.Licensed;
            bbLicenseMessageCode code = LicenseInfo.OnlineLicenseMessageCode;
            // Rejection details are read only while unlicensed, so a rejection left over from
            // earlier is ignored once a licence is accepted.
            ErrorLicenseInfo err = licensed ? null : LicenseInfo.ErrorInfo;
            // The holder list and the usage count exist only when the licence is refused for lack
            // of machines or tokens and rejection details are available.
            bool allocationKnown = ( err != null ) && ( code == bbLicenseMessageCode.TooManyMachines || code == bbLicenseMessageCode.NoFreeTokens );

            // Precedence: accepted licence, then legacy-only licence, then the specific rejection
            // reason, then the general state text.
            string status = ( licensed )        ? (string)strLicensed :
                            ( LicenseInfo.LegacyLicenseOnly ) ? (string)DlgLicenseInfo.strLegacyLicense :
                            ( RejectionText() ?? LicenseInfo.LiscenseStateString() );
            // The licence line uses the same fallback as CompanyText, the first rejection
            // parameter, when the licence value is blank.
            string license = LicenceText( LicenseInfo.LICENSE, "strOptionOne" );
            // The licence number comes only from an active online licence and is "-" otherwise.
            string licNumber = ( LicenseInfo.IsOnlineActive ) ? LicenseInfo.LICENSE_NUMBER : "-";
            string company = CompanyText();
            string owner = OwnerText();
            DateTime expiration = ExpirationDate();
            // Expiry and days stay empty when no date is known. These two fields are always shown,
            // so they appear blank rather than hidden.
            string expire = "";
            string days = "";
            if ( expiration != DateTime.MinValue )
            {
                expire = expiration.ToShortDateString();
                // The cast truncates toward zero, so 2.9 days left shows as 2. A date already past
                // shows 0, never a negative count.
                int dayCount = (int)( expiration - DateTime.Now ).TotalDays;
                days = ( ( dayCount < 0 ) ? 0 : dayCount ).ToString();
            }

            // "-" is the marker that later hides the kind and limits fields.
            string licenseKind = "-";
            string limitsText = "-";
            // Kind and limits need either an accepted licence or rejection details; without both,
            // they keep "-" and stay hidden.
            if ( licensed || err != null )
            {
                // A licensed run takes the kind and limits from the licence, where TERMINAL above
                // zero means shared; a refused run takes them from the rejection details.
                bool shared = ( licensed ) ? LicenseInfo.TERMINAL > 0 : err.Shared;
                int maxMachines = ( licensed ) ? LicenseInfo.MaxMachines : err.MaxMachines;
                int maxTokens = ( licensed ) ? LicenseInfo.MaxTokens : err.MaxTokens;
                // A shared licence shows the offline shared kind when IsLocalSeats is set. A
                // non-shared one always shows the machine kind, whatever IsLocalSeats holds.
                licenseKind = ( shared ) ? ( ( LicenseInfo.IsLocalSeats ) ? (string)strKindSharedOffline : (string)strKindShared ) : (string)strKindMachine;
                limitsText = ( shared ) ? string.Format( (string)strLimitsShared, maxTokens, maxMachines ) : string.Format( (string)strLimitsMachine, maxMachines );
            }

            string tokenText = "-";
            // The token line appears only while licensed; in every other case it stays "-" and its
            // field is hidden.
            DateTime tokenExpiry = ( licensed ) ? LicenseInfo.TokenExpiry : DateTime.MinValue;
            if ( tokenExpiry != DateTime.MinValue )
            {
                // TokenMinutes is read only when a token expiry exists, so it does not matter
                // while unlicensed.
                int tokenMinutes = LicenseInfo.TokenMinutes;
                // Under 120 minutes the validity is shown in minutes, under 48 hours in whole
                // hours, otherwise in whole days. Integer division truncates: 90 gives "90 min",
                // 150 gives "2 h", and 3000 gives "2 days".
                string validity = ( tokenMinutes < 120 ) ? string.Format( (string)strTokenMinutes, tokenMinutes ) :
                                  ( tokenMinutes < 48 * 60 ) ? string.Format( (string)strTokenHours, tokenMinutes / 60 ) :
                                  string.Format( (string)strTokenDays, tokenMinutes / ( 24 * 60 ) );
                // With IsOfflineToken false and 90 minutes, the line reads "90 min (until …)"
                // followed by the expiry. With IsOfflineToken and IsCommonToken both true, the
                // common offline file form is used.
                tokenText = string.Format( (string)( ( LicenseInfo.IsOfflineToken ) ? ( ( LicenseInfo.IsCommonToken ) ? strTokenOfflineCommon : strTokenOffline ) : strTokenOnline ), validity, tokenExpiry.ToString( "dd.MM.yyyy HH:mm" ) );
            }

            // Režim spuštění: lokální konzola, nebo terminálová relace
            int sessionId = -1;
            // Session ID stays -1 if the current process cannot be queried.
            try { using ( Process current = Process.GetCurrentProcess() ) { sessionId = current.SessionId; } }
            catch { }
            string mode;
            // Local runs show the session ID even when it is -1.
            if ( !LicenseInfo.IsTerminalSession )
            {
                mode = string.Format( (string)strRunLocal, sessionId );
            }
            else
            {
                // A missing CLIENTNAME is turned into "-", and then no client name is shown.
                string clientName = ( Environment.GetEnvironmentVariable( "CLIENTNAME" ) ?? "-" ).Trim();
                // Whitespace around CLIENTNAME is trimmed, so a padded "-" also counts as missing.
                mode = ( clientName == "-" ) ? string.Format( (string)strRunRemote, sessionId ) : string.Format( (string)strRunRemoteFrom, sessionId, clientName );
            }

            // The count is in tokens only for a shared licence refused for lack of tokens; every
            // other case counts machines. For example, 3 holders against 5 tokens show "3 of 5".
            bool sharedList = allocationKnown && err.Shared && code == bbLicenseMessageCode.NoFreeTokens;
            // Without rejection details for a machine or token shortage, the count is "-". That
            // value is never seen because the field is hidden in the same case.
            string usage = ( allocationKnown ) ? string.Format( (string)strCountOf, err.Used, ( sharedList ) ? err.MaxTokens : err.MaxMachines ) : "-";

            // Holders are encoded into the render key separately, because the joined values above
            // carry only their count, not who they are.
            StringBuilder key = new StringBuilder();
            // Each user adds one line with every field the list shows, times as raw ticks. Any
            // change in the holders of the allocation therefore changes the key and forces a
            // redraw.
            if ( allocationKnown )
                foreach ( ErrorLicenseUser user in err.Users )
                    key.Append( user.UserName ).Append( '|' ).Append( user.MachineName ).Append( '|' ).Append( user.ClientName ).Append( '|' ).Append( user.UtcLastSeen.Ticks ).Append( '|' ).Append( user.UtcCredit.Ticks ).Append( '|' ).Append( user.IsOfflineFile ).Append( '\n' );

            // sharedList is included because it alone picks the caption of the count field, which
            // no other joined value carries.
            string rendered = string.Join( "|", new string[]{ status, license, licNumber, company, owner, expire, days, licenseKind, limitsText, tokenText, mode, sharedList.ToString(), usage, key.ToString() } );
            // The render key covers every value shown except the instance ID, so an unchanged
            // state leaves the controls untouched and the list keeps its selection and scroll
            // position on each two-second tick. The instance field is refreshed only when some
            // other value changes.
            if ( rendered == _renderKey ) return;
            _renderKey = rendered;

            lblStatus.Text = status;
            txbLicense.Value = license;
            txbLicenseNumber.Value = licNumber;
            txbCompany.Value = company;
            txbOwner.Value = owner;
            txbExpiration.Value = expire;
            txbDaysRemaining.Value = days;
            // The hardware ID is read only on a redraw, so it refreshes only when another value
            // changes.
            txbInstanceId.Value = LicenseInfo.GetHardwareID();
            txbLicenseKind.Value = licenseKind;
            // Fields left at "-" are hidden rather than shown empty.
            txbLicenseKind.Visible = ( licenseKind != "-" );
            txbLimits.Value = limitsText;
            txbLimits.Visible = ( limitsText != "-" );
            txbToken.Value = tokenText;
            txbToken.Visible = ( tokenText != "-" );
            txbMode.Value = mode;
            // The caption switches to active tokens for a shared licence refused for lack of
            // tokens; every other case shows machines.
            txbUsers.CaptionText = (string)( ( sharedList ) ? strSeats : strMachines );
            txbUsers.Value = usage;
            // The count field is shown only for a machine or token shortage with rejection
            // details.
            txbUsers.Visible = allocationKnown;

            // EndUpdate sits in finally so the list is redrawn even if filling it throws.
            lvUsers.BeginUpdate();
            try
            {
                // The list is cleared and fully refilled on every redraw. Selection and scroll
                // position are lost only when the render key has changed.
                lvUsers.Items.Clear();
                if ( allocationKnown )
                    foreach ( ErrorLicenseUser user in err.Users )
                    {
                        // A last-seen time within a day of DateTime.MinValue counts as unset and
                        // shows "-"; otherwise it is converted to local time.
                        string lastSeen = ( user.UtcLastSeen > DateTime.MinValue.AddDays( 1 ) ) ? user.UtcLastSeen.ToLocalTime().ToString( "dd.MM.yyyy HH:mm" ) : "-";
                        string note = "-";
                        // Shared holders show when their token frees up; machine holders show only
                        // whether they run from an offline file.
                        if ( err.Shared )
                        {
                            if ( user.UtcCredit > DateTime.MinValue.AddDays( 1 ) )
                                note = string.Format( (string)strUserFreesAt, user.UtcCredit.ToLocalTime().ToShortTimeString() );
                        }
                        else if ( user.IsOfflineFile ) note = (string)strUserOffline;
                        // A null user, machine or client name is shown as "-", so every row has
                        // all five columns.
                        ListViewItem item = new ListViewItem( user.UserName ?? "-" );
                        item.SubItems.Add( user.MachineName ?? "-" );
                        item.SubItems.Add( user.ClientName ?? "-" );
                        item.SubItems.Add( lastSeen );
                        item.SubItems.Add( note );
                        lvUsers.Items.Add( item );
                    }
            }
            finally { lvUsers.EndUpdate(); }

            // The list panel is hidden when there are no holders, including every licensed state.
            pnlUsersList.Visible = ( lvUsers.Items.Count > 0 );
            // The visibility changes above alter the heights needed. The licence panel is laid out
            // before the main panel, which adjusts the form height.
            pnlLicense.PerformLayout();
            // pnlMain has AdjustParentFormHeight set, so this layout pass can change the form's
            // height to fit the visible panels.
            pnlMain.PerformLayout();
        }

        /// <summary>
        /// Each tick redraws only if the render key changed, so a steady state costs a comparison
        /// and no control updates.
        /// </summary>
        void timerRefresh_Tick(object sender, EventArgs e)
        {
            RenderUi();
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            // Closing ends ShowDialog in Show. CancelButton is btnClose, so Esc takes the same
            // path.
            Close();
        }

        /// <summary>
        /// components holds the timer, so this stops the ticks. base.Dispose then disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates all controls with fixed positions and sizes, and suspends layout on the panels
        /// and form until every child is added. The literal texts here are defaults before
        /// localization. The timer is created inside components with a 2000 ms interval and is left
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlMain = new UiFlowPanel();
            this.pnlStatus = new UiFlowPanel();
            this.lblStatus = new Label();
            this.pnlLicense = new UiFlowPanel();
            this.txbLicense = new UiControlText();
            this.txbLicenseNumber = new UiControlText();
            this.txbCompany = new UiControlText();
            this.txbOwner = new UiControlText();
            this.txbExpiration = new UiControlText();
            this.txbDaysRemaining = new UiControlText();
            this.txbLicenseKind = new UiControlText();
            this.txbLimits = new UiControlText();
            this.txbToken = new UiControlText();
            this.txbMode = new UiControlText();
            this.txbUsers = new UiControlText();
            this.txbInstanceId = new UiControlText();
            this.pnlUsersList = new UiFlowPanel();
            this.capUsers = new UiFlowCaption();
            this.lvUsers = new ListView();
            this.colUser = new ColumnHeader();
            this.colMachine = new ColumnHeader();
            this.colClient = new ColumnHeader();
            this.colLastSeen = new ColumnHeader();
            this.colNote = new ColumnHeader();
            this.pnlButtons = new UiFlowPanel();
            this.btnClose = new Button();
            this.timerRefresh = new System.Windows.Forms.Timer( this.components );
            this.pnlMain.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.pnlLicense.SuspendLayout();
            this.pnlUsersList.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlMain
            //
            this.pnlMain.AdjustParentFormHeight = true;
            this.pnlMain.BackColor = Color.White;
            this.pnlMain.Controls.Add( this.pnlStatus );
            this.pnlMain.Controls.Add( this.pnlLicense );
            this.pnlMain.Controls.Add( this.pnlUsersList );
            this.pnlMain.Controls.Add( this.pnlButtons );
            this.pnlMain.DisplayStyle = UiFlowPanelStyle.Background;
            this.pnlMain.Dock = DockStyle.Top;
            this.pnlMain.HorizontalSpacing = 10;
            this.pnlMain.IsAutoHeight = true;
            this.pnlMain.Location = new Point( 0, 0 );
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding( 10 );
            this.pnlMain.Size = new Size( 760, 560 );
            this.pnlMain.TabIndex = 0;
            this.pnlMain.VerticalSpacing = 10;
            //
            // pnlStatus
            //
            this.pnlStatus.BackColor = Color.FromArgb( 235, 235, 235 );
            this.pnlStatus.Controls.Add( this.lblStatus );
            this.pnlStatus.DisplayStyle = UiFlowPanelStyle.Group;
            this.pnlStatus.IsAutoHeight = true;
            this.pnlStatus.IsFillWidth = true;
            this.pnlStatus.IsLineEnd = true;
            this.pnlStatus.Location = new Point( 10, 10 );
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Padding = new Padding( 10 );
            this.pnlStatus.Size = new Size( 740, 60 );
            this.pnlStatus.TabIndex = 0;
            //
            // lblStatus
            //
            this.lblStatus.AutoSize = false;
            this.lblStatus.Font = new Font( "Segoe UI", 9F, FontStyle.Bold );
            this.lblStatus.Location = new Point( 10, 10 );
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size( 720, 40 );
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "";
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pnlLicense
            //
            this.pnlLicense.BackColor = Color.FromArgb( 235, 235, 235 );
            this.pnlLicense.Controls.Add( this.txbLicense );
            this.pnlLicense.Controls.Add( this.txbLicenseNumber );
            this.pnlLicense.Controls.Add( this.txbCompany );
            this.pnlLicense.Controls.Add( this.txbOwner );
            this.pnlLicense.Controls.Add( this.txbExpiration );
            this.pnlLicense.Controls.Add( this.txbDaysRemaining );
            this.pnlLicense.Controls.Add( this.txbLicenseKind );
            this.pnlLicense.Controls.Add( this.txbLimits );
            this.pnlLicense.Controls.Add( this.txbToken );
            this.pnlLicense.Controls.Add( this.txbMode );
            this.pnlLicense.Controls.Add( this.txbUsers );
            this.pnlLicense.Controls.Add( this.txbInstanceId );
            this.pnlLicense.DisplayStyle = UiFlowPanelStyle.Group;
            this.pnlLicense.IsAutoHeight = true;
            this.pnlLicense.IsFillWidth = true;
            this.pnlLicense.IsLineEnd = true;
            this.pnlLicense.Location = new Point( 10, 80 );
            this.pnlLicense.Name = "pnlLicense";
            this.pnlLicense.Padding = new Padding( 10 );
            this.pnlLicense.Size = new Size( 740, 230 );
            this.pnlLicense.TabIndex = 1;
            //
            // txbLicense
            //
            this.txbLicense.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbLicense.CaptionText = "Licenčné číslo:";
            this.txbLicense.CaptionWidth = 120;
            this.txbLicense.DataColumn = null;
            this.txbLicense.HighlightColor = null;
            this.txbLicense.IsFillWidth = true;
            this.txbLicense.IsLineEnd = true;
            this.txbLicense.Location = new Point( 10, 10 );
            this.txbLicense.MinimumSize = new Size( 16, 16 );
            this.txbLicense.Name = "txbLicense";
            this.txbLicense.PaddingKoef = 0.25F;
            this.txbLicense.ReadOnly = true;
            this.txbLicense.Size = new Size( 720, 24 );
            this.txbLicense.TabIndex = 0;
            //
            // txbLicenseNumber
            //
            this.txbLicenseNumber.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbLicenseNumber.CaptionText = "Licenčif:";
            this.txbLicenseNumber.CaptionWidth = 120;
            this.txbLicenseNumber.DataColumn = null;
            this.txbLicenseNumber.HighlightColor = null;
            this.txbLicenseNumber.IsFillWidth = true;
            this.txbLicenseNumber.IsLineEnd = true;
            this.txbLicenseNumber.Location = new Point( 10, 39 );
            this.txbLicenseNumber.MinimumSize = new Size( 16, 16 );
            this.txbLicenseNumber.Name = "txbLicenseNumber";
            this.txbLicenseNumber.PaddingKoef = 0.25F;
            this.txbLicenseNumber.ReadOnly = true;
            this.txbLicenseNumber.Size = new Size( 720, 24 );
            this.txbLicenseNumber.TabIndex = 1;
            //
            // txbCompany
            //
            this.txbCompany.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbCompany.CaptionText = "Firma:";
            this.txbCompany.CaptionWidth = 120;
            this.txbCompany.DataColumn = null;
            this.txbCompany.HighlightColor = null;
            this.txbCompany.IsFillWidth = true;
            this.txbCompany.IsLineEnd = true;
            this.txbCompany.Location = new Point( 10, 68 );
            this.txbCompany.MinimumSize = new Size( 16, 16 );
            this.txbCompany.Name = "txbCompany";
            this.txbCompany.PaddingKoef = 0.25F;
            this.txbCompany.ReadOnly = true;
            this.txbCompany.Size = new Size( 720, 24 );
            this.txbCompany.TabIndex = 2;
            //
            // txbOwner
            //
            this.txbOwner.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbOwner.CaptionText = "Vlastník:";
            this.txbOwner.CaptionWidth = 120;
            this.txbOwner.DataColumn = null;
            this.txbOwner.HighlightColor = null;
            this.txbOwner.IsFillWidth = true;
            this.txbOwner.IsLineEnd = true;
            this.txbOwner.Location = new Point( 10, 97 );
            this.txbOwner.MinimumSize = new Size( 16, 16 );
            this.txbOwner.Name = "txbOwner";
            this.txbOwner.PaddingKoef = 0.25F;
            this.txbOwner.ReadOnly = true;
            this.txbOwner.Size = new Size( 720, 24 );
            this.txbOwner.TabIndex = 3;
            //
            // txbExpiration
            //
            this.txbExpiration.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbExpiration.CaptionText = "Dátum expirácie licencie:";
            this.txbExpiration.CaptionWidth = 120;
            this.txbExpiration.DataColumn = null;
            this.txbExpiration.HighlightColor = null;
            this.txbExpiration.IsFillWidth = true;
            this.txbExpiration.Location = new Point( 10, 126 );
            this.txbExpiration.MinimumSize = new Size( 16, 16 );
            this.txbExpiration.Name = "txbExpiration";
            this.txbExpiration.PaddingKoef = 0.25F;
            this.txbExpiration.ReadOnly = true;
            this.txbExpiration.Size = new Size( 357, 24 );
            this.txbExpiration.TabIndex = 4;
            //
            // txbDaysRemaining
            //
            this.txbDaysRemaining.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbDaysRemaining.CaptionText = "Zostáva dní do expirácie:";
            this.txbDaysRemaining.CaptionWidth = 80;
            this.txbDaysRemaining.DataColumn = null;
            this.txbDaysRemaining.HighlightColor = null;
            this.txbDaysRemaining.IsFillWidth = true;
            this.txbDaysRemaining.IsLineEnd = true;
            this.txbDaysRemaining.Location = new Point( 372, 126 );
            this.txbDaysRemaining.MinimumSize = new Size( 16, 16 );
            this.txbDaysRemaining.Name = "txbDaysRemaining";
            this.txbDaysRemaining.PaddingKoef = 0.25F;
            this.txbDaysRemaining.ReadOnly = true;
            this.txbDaysRemaining.Size = new Size( 357, 24 );
            this.txbDaysRemaining.TabIndex = 5;
            //
            // txbLicenseKind
            //
            this.txbLicenseKind.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbLicenseKind.CaptionText = "Druh licencie:";
            this.txbLicenseKind.CaptionWidth = 120;
            this.txbLicenseKind.DataColumn = null;
            this.txbLicenseKind.HighlightColor = null;
            this.txbLicenseKind.IsFillWidth = true;
            this.txbLicenseKind.IsLineEnd = true;
            this.txbLicenseKind.Location = new Point( 10, 155 );
            this.txbLicenseKind.MinimumSize = new Size( 16, 16 );
            this.txbLicenseKind.Name = "txbLicenseKind";
            this.txbLicenseKind.PaddingKoef = 0.25F;
            this.txbLicenseKind.ReadOnly = true;
            this.txbLicenseKind.Size = new Size( 720, 24 );
            this.txbLicenseKind.TabIndex = 8;
            //
            // txbLimits
            //
            this.txbLimits.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbLimits.CaptionText = "Limity:";
            this.txbLimits.CaptionWidth = 120;
            this.txbLimits.DataColumn = null;
            this.txbLimits.HighlightColor = null;
            this.txbLimits.IsFillWidth = true;
            this.txbLimits.IsLineEnd = true;
            this.txbLimits.Location = new Point( 10, 184 );
            this.txbLimits.MinimumSize = new Size( 16, 16 );
            this.txbLimits.Name = "txbLimits";
            this.txbLimits.PaddingKoef = 0.25F;
            this.txbLimits.ReadOnly = true;
            this.txbLimits.Size = new Size( 720, 24 );
            this.txbLimits.TabIndex = 9;
            //
            // txbToken
            //
            this.txbToken.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbToken.CaptionText = "Platnosť tokenu:";
            this.txbToken.CaptionWidth = 120;
            this.txbToken.DataColumn = null;
            this.txbToken.HighlightColor = null;
            this.txbToken.IsFillWidth = true;
            this.txbToken.IsLineEnd = true;
            this.txbToken.Location = new Point( 10, 213 );
            this.txbToken.MinimumSize = new Size( 16, 16 );
            this.txbToken.Name = "txbToken";
            this.txbToken.PaddingKoef = 0.25F;
            this.txbToken.ReadOnly = true;
            this.txbToken.Size = new Size( 720, 24 );
            this.txbToken.TabIndex = 10;
            //
            // txbMode
            //
            this.txbMode.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbMode.CaptionText = "Režim spustenia:";
            this.txbMode.CaptionWidth = 120;
            this.txbMode.DataColumn = null;
            this.txbMode.HighlightColor = null;
            this.txbMode.IsFillWidth = true;
            this.txbMode.IsLineEnd = true;
            this.txbMode.Location = new Point( 10, 242 );
            this.txbMode.MinimumSize = new Size( 16, 16 );
            this.txbMode.Name = "txbMode";
            this.txbMode.PaddingKoef = 0.25F;
            this.txbMode.ReadOnly = true;
            this.txbMode.Size = new Size( 720, 24 );
            this.txbMode.TabIndex = 11;
            //
            // txbUsers
            //
            this.txbUsers.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbUsers.CaptionText = "Strojov:";
            this.txbUsers.CaptionWidth = 120;
            this.txbUsers.DataColumn = null;
            this.txbUsers.HighlightColor = null;
            this.txbUsers.IsFillWidth = true;
            this.txbUsers.IsLineEnd = true;
            this.txbUsers.Location = new Point( 10, 155 );
            this.txbUsers.MinimumSize = new Size( 16, 16 );
            this.txbUsers.Name = "txbUsers";
            this.txbUsers.PaddingKoef = 0.25F;
            this.txbUsers.ReadOnly = true;
            this.txbUsers.Size = new Size( 720, 24 );
            this.txbUsers.TabIndex = 6;
            //
            // txbInstanceId
            //
            this.txbInstanceId.CaptionPosition = UiControlCaptionPosition.Left;
            this.txbInstanceId.CaptionText = "Inštancia:";
            this.txbInstanceId.CaptionWidth = 120;
            this.txbInstanceId.DataColumn = null;
            this.txbInstanceId.HighlightColor = null;
            this.txbInstanceId.IsFillWidth = true;
            this.txbInstanceId.IsLineEnd = true;
            this.txbInstanceId.Location = new Point( 10, 184 );
            this.txbInstanceId.MinimumSize = new Size( 16, 16 );
            this.txbInstanceId.Name = "txbInstanceId";
            this.txbInstanceId.PaddingKoef = 0.25F;
            this.txbInstanceId.ReadOnly = true;
            this.txbInstanceId.Size = new Size( 720, 24 );
            this.txbInstanceId.TabIndex = 7;
            //
            // pnlUsersList
            //
            this.pnlUsersList.BackColor = Color.FromArgb( 235, 235, 235 );
            this.pnlUsersList.Controls.Add( this.capUsers );
            this.pnlUsersList.Controls.Add( this.lvUsers );
            this.pnlUsersList.DisplayStyle = UiFlowPanelStyle.Group;
            this.pnlUsersList.IsAutoHeight = true;
            this.pnlUsersList.IsFillWidth = true;
            this.pnlUsersList.IsLineEnd = true;
            this.pnlUsersList.Location = new Point( 10, 320 );
            this.pnlUsersList.Name = "pnlUsersList";
            this.pnlUsersList.Padding = new Padding( 10 );
            this.pnlUsersList.Size = new Size( 740, 240 );
            this.pnlUsersList.TabIndex = 2;
            //
            // capUsers
            //
            this.capUsers.Caption = "Používatelia v tomto přidělení:";
            this.capUsers.CaptionColor = Color.Black;
            this.capUsers.CaptionFont = new Font( "Segoe UI", 10F, FontStyle.Bold );
            this.capUsers.DefaultWidth = 200;
            this.capUsers.IsFillWidth = true;
            this.capUsers.IsLineBegin = true;
            this.capUsers.IsLineEnd = true;
            this.capUsers.LineColor = Color.Gray;
            this.capUsers.LineThickness = 1;
            this.capUsers.Location = new Point( 10, 10 );
            this.capUsers.Name = "capUsers";
            this.capUsers.ShowLine = true;
            this.capUsers.Size = new Size( 720, 30 );
            this.capUsers.TabIndex = 0;
            //
            // lvUsers
            //
            this.lvUsers.Columns.AddRange( new ColumnHeader[] { this.colUser, this.colMachine, this.colClient, this.colLastSeen, this.colNote } );
            this.lvUsers.FullRowSelect = true;
            this.lvUsers.GridLines = true;
            this.lvUsers.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvUsers.Location = new Point( 10, 45 );
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new Size( 720, 180 );
            this.lvUsers.TabIndex = 1;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = View.Details;
            //
            // colUser
            //
            this.colUser.Text = "Používateľ";
            this.colUser.Width = 120;
            //
            // colMachine
            //
            this.colMachine.Text = "Stroj";
            this.colMachine.Width = 130;
            //
            // colClient
            //
            this.colClient.Text = "Klient";
            this.colClient.Width = 120;
            //
            // colLastSeen
            //
            this.colLastSeen.Text = "Posledná aktivita";
            this.colLastSeen.Width = 115;
            //
            // colNote
            //
            this.colNote.Text = "Poznámka";
            this.colNote.Width = 230;
            //
            // pnlButtons
            //
            this.pnlButtons.BackColor = SystemColors.Control;
            this.pnlButtons.Controls.Add( this.btnClose );
            this.pnlButtons.DefaultAlignment = UiFlowItemAlignment.End;
            this.pnlButtons.IsAutoHeight = true;
            this.pnlButtons.IsFillWidth = true;
            this.pnlButtons.Location = new Point( 10, 570 );
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding( 10 );
            this.pnlButtons.Size = new Size( 740, 48 );
            this.pnlButtons.TabIndex = 3;
            //
            // btnClose
            //
            this.btnClose.Location = new Point( 646, 10 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size( 84, 28 );
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Zavrieť";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler( this.btnClose_Click );
            //
            // timerRefresh
            //
            this.timerRefresh.Interval = 2000;
            this.timerRefresh.Tick += new EventHandler( this.timerRefresh_Tick );
            //
            // DlgLicenseDetails
            //
            this.AutoScaleDimensions = new SizeF( 7F, 15F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size( 760, 630 );
            this.Controls.Add( this.pnlMain );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLicenseDetails";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Podrobnosti licence Welmerio";
            this.pnlMain.ResumeLayout( false );
            this.pnlStatus.ResumeLayout( false );
            this.pnlLicense.ResumeLayout( false );
            this.pnlUsersList.ResumeLayout( false );
            this.pnlButtons.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
