/*
 * Shows a modal dialog with the current licence state, read from LicenseInfo and
 * DlgLicenseDetails. From it the user can activate, use this machine, deactivate, extend, open an
 * offline token, change language or check for an update. Register installs the nested Forward
 * class into bbLicense.LWM, and its SLD override opens one dialog at a time and reports whether it
 * closed with OK. RefreshText is the single place that fills the fields, colours the expiry
 * fields, picks visible buttons and sets _exitApp; the constructor, the timer, several action
 * handlers and each language switch call it. While _exitApp is true, closing the dialog in any way
 * ends the whole application.
 */
using lornerex.App;
using lornerex.Libs.License;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using static a.ak;

namespace lornerex.Welmerio.UI.WinForms.Licensing
{
    /// <summary>
    /// The dialog ends with OK when the user may continue and Cancel when the user chose to exit;
    /// Forward.SLD turns that into its bool.
    /// </summary>
    public class DlgLicenseInfo : Form
    {
        #region Versions

        public static bbVersionText ver003 = new bbVersionText(angjoA, angjoAK);
        public static bbVersionText ver004 = new bbVersionText(angjoAL, angjoAM);

        #endregion

        #region Localization

        /// <summary>
        /// Each bbL here is used where a string is expected (MessageBox text, button Text,
        /// interpolation), so it converts to string at the point of use.
        /// </summary>
        public static bbL strTitle = new bbL(angjoAN, angjoD);
        public static bbL strLicense = new bbL(angjoAO, angjoD);
        public static bbL strCompany = new bbL(angjoAP, angjoD);
        public static bbL strOwner = new bbL(angjoAQ, angjoD);
        public static bbL strWorkplace = new bbL(angjoAR, angjoD);
        public static bbL strInstanceId = new bbL(angjoAS, angjoD);
        public static bbL strExpiration = new bbL(angjoAT, angjoD);
        public static bbL strDaysRemaining = new bbL(angjoAU, angjoD);
        public static bbL strLicenseNumber = new bbL(angjoAV, angjoD);
        public static bbL strTrial = new bbL(angjoAW, angjoD);
        public static bbL strActivate = new bbL(angjoAX, angjoD);
        public static bbL strUseMachine = new bbL(angjoAY, angjoD);
        public static bbL strDeactivate = new bbL(angjoAZ, angjoD);
        public static bbL strExtendLicense = new bbL(angjoBA, angjoD);
        public static bbL strOffline = new bbL(angjoBB, angjoD);
        public static bbL strContinue = new bbL(angjoBC, angjoD);
        public static bbL strClose = new bbL(angjoBD, angjoD);
        public static bbL strExit = new bbL(angjoBE, angjoD);
        public static bbL strLicensed = new bbL(angjoBF, angjoD);
        public static bbL strNotLicensed = new bbL(angjoBG, angjoD);
        public static bbL strEvaluationMode = new bbL(angjoBH, angjoD);
        public static bbL strExpired = new bbL(angjoBI, angjoD);
        public static bbL strTrialRequestSent = new bbL(angjoBJ, angjoD);
        public static bbL strTrialRequestSentMessage = new bbL(angjoBK, angjoD);
        public static bbL strForAllUsersTitle = new bbL(angjoBL, angjoD);
        public static bbL strForAllUsersTag = new bbL(angjoBM, angjoD);
        public static bbL strLegacyLicense = new bbL(angjoBN, angjoD);
        public static bbL strLegacyLicenseMessage = new bbL(angjoBO, angjoD);

        #endregion

        #region Variables

        /// <summary>
        /// Supplies the logo, plus the buy address and default licence name used by btnBuy_Click;
        /// only the LicenseConfig constructor sets it.
        /// </summary>
        LicenseConfig _config;
        /// <summary>
        /// True means exit mode: btnExit_Click and DlgLicenseInfo_FormClosed call Application.Exit.
        /// RefreshText sets it true first and clears it only when the licence allows continuing.
        /// </summary>
        bool _exitApp = true;
        /// <summary>
        /// Limits LegacyWishMessage to one message box per dialog instance.
        /// </summary>
        bool _isLegacyMessageShown = false;
        /// <summary>
        /// When true, the first RefreshText that finds a valid licence not near expiry sets
        /// DialogResult to OK and clears this flag, so that happens once.
        /// </summary>
        bool _autorun;

        #endregion

        #region Nested

        /// <summary>
        /// Register installs an instance of this class into bbLicense.LWM.
        /// </summary>
        class Forward : LWM
        {
            /// <summary>
            /// Per-instance guard that stops a second dialog from opening while one from this
            /// instance is still open.
            /// </summary>
            private bool _isRunning;

            /// <summary>
            /// Returns false without showing anything if this instance already has a dialog open.
            /// Otherwise it shows the dialog modally and returns true only for DialogResult.OK, and
            /// the finally block clears the guard even if the dialog throws.
            /// </summary>
            public override bool SLD(LicenseConfig cfg, bool autorun)
            {
                if (_isRunning) return false;
                try
                {
                    _isRunning = true;
                    using (DlgLicenseInfo dialog = new DlgLicenseInfo(cfg, autorun))
                    {
                        return dialog.ShowDialog() == DialogResult.OK;
                    }
                }
                finally
                {
                    _isRunning = false;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls and tooltips only: it does not set _config or enable the timer, and
        /// it does not call RefreshText, so the fields keep their designer text.
        /// </summary>
        public DlgLicenseInfo(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            InitToolTips();
        }

        /// <summary>
        /// Order matters: flags are set before InitializeComponent, localization runs once the
        /// controls exist, and RefreshText fills values before the timer starts, so the first tick
        /// compares against filled text. LegacyWishMessage can't show here because the form is not
        /// yet visible, so the Shown handler retries it.
        /// </summary>
        public DlgLicenseInfo(LicenseConfig config, bool autorun)
        {
            _config = config;
            _autorun = autorun;
            _exitApp = true;
            InitializeComponent();
            bbAsistent.Allow(this);
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            InitToolTips();
            toolTip.SetToolTip(btnDetails, DlgLicenseDetails.strTitle);
            if (config.LogoImage != null)
            {
                picLogo.Image = config.LogoImage;
            }
            RefreshText();
            tmrRefresh.Enabled = true;
            Shown += DlgLicenseInfo_Shown;
            // Not awaited: the constructor returns at once and lblUpdate gets its text when the
            // check completes.
            CheckNewVersion();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Each call replaces LWM with a new Forward, whose open-dialog guard is not shared with
        /// earlier instances.
        /// </summary>
        public static void Register()
        {
            bbLicense.LWM = new Forward();
        }

        /// <summary>
        /// Called from the constructor and after each language change; it writes whatever text
        /// CheckVersion(false, false) returns into lblUpdate.
        /// </summary>
        public async void CheckNewVersion()
        {
            lblUpdate.Text = await lornerex.Welmerio.Forms.frmVersionUpdate.CheckVersion(false, false);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Shows the legacy-licence notice at most once per dialog, only while the form is visible
        /// and LicenseInfo.LegacyLicenseOnly holds. Both RefreshText and the Shown event reach it,
        /// so whichever runs first after the form appears shows it.
        /// </summary>
        void LegacyWishMessage()
        {
            if (_isLegacyMessageShown || !Visible || !LicenseInfo.LegacyLicenseOnly) return;
            _isLegacyMessageShown = true;
            MessageBox.Show(this, strLegacyLicenseMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reads LicenseInfo afresh on each call, so it can run repeatedly. It rewrites every
        /// field, both highlights, button visibility, and the OK button's text and colours.
        /// </summary>
        void RefreshText()
        {
            // Starts in exit mode; only the two continue branches at the end clear it.
            _exitApp = true;
            // Status priority: licensed, then evaluation, then legacy-only, then rejection text; a
            // null DlgLicenseDetails.RejectionText() falls back to LiscenseStateString().
            if (LicenseInfo.Licensed)
            {
                txtLicenseStatus.Value = LicenseInfo.LICENSE;
            }
            else if (LicenseInfo.EvaluationMode)
            {
                txtLicenseStatus.Value = $"{strEvaluationMode}{angjoM}{LicenseInfo.LICENSE}";
            }
            else if (LicenseInfo.LegacyLicenseOnly)
            {
                txtLicenseStatus.Value = strLegacyLicense;
            }
            else
            {
                txtLicenseStatus.Value = DlgLicenseDetails.RejectionText() ?? LicenseInfo.LiscenseStateString();
            }

            LegacyWishMessage();

            // Appends one tag for each condition that holds, so several can appear together; for
            // example, a terminal session on a common token gets both angjoJ and " [CT]".
            string onlineMachineText = angjoD;
            if (LicenseInfo.MULTILICENSE)
            {
                onlineMachineText += angjoO;
            }
            if (LicenseInfo.IsTerminalSession)
            {
                onlineMachineText += angjoJ;
            }
            // The for-all-users tag appears only when the licence number differs from angjoD and
            // equals the online machine licence number.
            if (LicenseInfo.LICENSE_NUMBER != angjoD && LicenseInfo.OnlineLicenseMachineNumber == LicenseInfo.LICENSE_NUMBER)
            {
                onlineMachineText += $"{angjoP}{strForAllUsersTag}{angjoQ}";
            }
            if (LicenseInfo.IsCommonToken)
            {
                onlineMachineText += " [CT]";
            }
            txtOnlineActive.Value = onlineMachineText;

            txtLicenseNumber.Value = LicenseInfo.LICENSE_NUMBER;
            txtCompany.Value = DlgLicenseDetails.CompanyText();
            txtOwner.Value = DlgLicenseDetails.OwnerText();
            txtWorkplace.Value = LicenseInfo.PRACOVISTE_IDENTIFIKACE;
            txtInstanceId.Value = LicenseInfo.GetHardwareID();

            // isExpiringSoon uses a 28-day window via LicenseInfo.NearExpiration; isExpired
            // compares the expiry date with local DateTime.Now.
            bool isExpired = false;
            bool isExpiringSoon = false;
            if (LicenseInfo.EXPIRACE)
            {
                txtExpiration.Value = LicenseInfo.DAT_EXPIRACE.ToShortDateString();
                if (LicenseInfo.NearExpiration(LicenseInfo.DAT_EXPIRACE, 28)) isExpiringSoon = true;
                if (DateTime.Now > LicenseInfo.DAT_EXPIRACE) isExpired = true;
            }
            else
            {
                txtExpiration.Value = angjoAE;
            }

            // -1 means no day count, which turns off highlighting below. With online activation
            // the count is LicenseInfo.ExpirationDays as is. Otherwise it is the whole days left
            // to DAT_EXPIRACE, truncated and clamped at 0: 10.7 days left shows 10, and a past
            // date shows 0.
            int expirationDaysLeft = -1;
            if (LicenseInfo.IsOnlineActive)
            {
                expirationDaysLeft = LicenseInfo.ExpirationDays;
                txtDays.Value = expirationDaysLeft.ToString();
            }
            else if (LicenseInfo.EXPIRACE)
            {
                expirationDaysLeft = (int)(LicenseInfo.DAT_EXPIRACE - DateTime.Now).TotalDays;
                if (expirationDaysLeft < 0) expirationDaysLeft = 0;
                txtDays.Value = expirationDaysLeft.ToString();
            }
            else
            {
                txtDays.Value = angjoAE;
            }

            // When online activation leaves DAT_EXPIRACE at DateTime.MinValue,
            // DlgLicenseDetails.ExpirationDate() supplies both fields instead. If that date is
            // MinValue too, both fields show angjoAE and the count goes back to -1.
            if (LicenseInfo.IsOnlineActive && LicenseInfo.DAT_EXPIRACE == DateTime.MinValue)
            {
                DateTime expirationDate = DlgLicenseDetails.ExpirationDate();
                if (expirationDate != DateTime.MinValue)
                {
                    expirationDaysLeft = (int)(expirationDate - DateTime.Now).TotalDays;
                    if (expirationDaysLeft < 0) expirationDaysLeft = 0;
                    txtExpiration.Value = expirationDate.ToShortDateString();
                    txtDays.Value = expirationDaysLeft.ToString();
                }
                else
                {
                    expirationDaysLeft = -1;
                    txtExpiration.Value = angjoAE;
                    txtDays.Value = angjoAE;
                }
            }

            // Fewer than 14 days gives light red, 14 to 27 gives light yellow, and 28 or more, or
            // -1, gives none: 13 is red, 14 yellow, 28 uncoloured. The date and days fields share
            // the colour.
            Color? highlight = null;
            if (expirationDaysLeft >= 0)
            {
                if (expirationDaysLeft < 14)
                {
                    highlight = Color.FromArgb(255, 200, 200);
                }
                else if (expirationDaysLeft < 28)
                {
                    highlight = Color.FromArgb(255, 255, 180);
                }
            }
            txtExpiration.HighlightColor = highlight;
            txtDays.HighlightColor = highlight;

            // Activate shows only when not licensed, not in evaluation and not expired.
            // Use-machine and online-deactivate split on IsOnlineActive, and the other deactivate
            // button also needs an online machine number that differs from angjoD.
            btnActivate.Visible = !LicenseInfo.Licensed && !LicenseInfo.EvaluationMode && !isExpired;
            btnUseMachine.Visible = !LicenseInfo.IsOnlineActive;
            btnDeactivate.Visible = !LicenseInfo.IsOnlineActive && LicenseInfo.OnlineLicenseMachineNumber != angjoD;
            btnOnlineDeactivate.Visible = LicenseInfo.IsOnlineActive;
            bool isBuyVisible = LicenseInfo.Licensed || LicenseInfo.EvaluationMode || LicenseInfo.IsOnlineActive;
            btnBuy.Visible = isBuyVisible;
            // The buy button always shows the extend text, whichever path btnBuy_Click takes.
            btnBuy.Text = strExtendLicense;
            btnOffline.Visible = LicenseInfo.IsOnlineActive || LicenseInfo.IsOffline;
            btnOffline.Text = strOffline;
            // Three outcomes. Licensed, not expired and not expiring soon gives green Continue,
            // clears _exitApp and allows the one-time autorun OK. Not expired with evaluation or
            // expiring soon gives green Continue without autorun. Anything else gives red Exit and
            // leaves _exitApp true. A licensed licence that is expiring soon falls into the second
            // branch, so it can continue but is never auto-accepted.
            if (LicenseInfo.Licensed && !isExpired && !isExpiringSoon)
            {
                _exitApp = false;
                btnOK.Text = strContinue;
                btnOK.BackColor = Color.FromArgb(76, 175, 80);
                btnOK.ForeColor = Color.White;
                if (_autorun)
                {
                    // While the form is shown modally, setting DialogResult closes it with OK;
                    // clearing _autorun first stops later timer refreshes from repeating this.
                    _autorun = false; DialogResult = DialogResult.OK;
                }
            }
            else if (!isExpired && (LicenseInfo.EvaluationMode || isExpiringSoon))
            {
                _exitApp = false;
                btnOK.Text = strContinue;
                btnOK.BackColor = Color.FromArgb(76, 175, 80);
                btnOK.ForeColor = Color.White;
                return;
            }
            else
            {
                btnOK.Text = strExit;
                btnOK.BackColor = Color.FromArgb(244, 67, 54);
                btnOK.ForeColor = Color.White;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs every 2000 ms once the LicenseConfig constructor enables the timer. It calls
        /// LicenseInfo.RequestCheckVersion and rebuilds the view only when the status field text
        /// differs from LicenseInfo.OnlineLicenseState.
        /// </summary>
        void tmrRefresh_Tick(object sender, EventArgs e)
        {
            LicenseInfo.RequestCheckVersion();
            string stateCheck = LicenseInfo.OnlineLicenseState;
            if (txtLicenseStatus.Value != stateCheck)
            {
                RefreshText();
            }
        }

        /// <summary>
        /// Retries the legacy notice now that Visible is true, since the constructor's RefreshText
        /// call could not show it.
        /// </summary>
        void DlgLicenseInfo_Shown(object s, EventArgs e)
        {
            LegacyWishMessage();
        }

        /// <summary>
        /// Refreshes after DlgLicenseDetails.Show returns, so anything changed there is reflected
        /// here.
        /// </summary>
        void btnOpenDetail_Click(object sender, EventArgs e)
        {
            DlgLicenseDetails.Show(this);
            RefreshText();
        }

        /// <summary>
        /// Wired to btnActivate. It only requests the trial and does not refresh; the view updates
        /// on a later timer tick if the status text changes.
        /// </summary>
        void btnActivateTrial_Click(object sender, EventArgs e)
        {
            try
            {
                LicenseInfo.RequestTrial();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, angjoAF, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to btnUseMachine. The whole form stays disabled while the activation dialog and
        /// the awaited online call run. The outer finally re-enables it on every path, including a
        /// null result and the early return.
        /// </summary>
        async void btnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                DlgLicenseActivation.ActivationResult? result = DlgLicenseActivation.Show(this);
                if (!result.HasValue) return;
                try
                {
                    // An AuthCode starting with angjoB takes the distribution activation path
                    // instead: that call is not awaited, a fixed message is shown, and the online
                    // call is skipped.
                    if (!string.IsNullOrEmpty(result.Value.AuthCode) && result.Value.AuthCode.StartsWith(angjoB))
                    {
                        LicenseInfo.RequestDistActivation(result.Value.LicenseNumber, result.Value.AuthCode);
                        MessageBox.Show(angjoS, angjoU, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.RefreshText();
                        return;
                    }
                    bool ok = await LicenseInfo.OnlineLicenseActivate(result.Value.LicenseNumber, result.Value.AuthCode, result.Value.ForAllUsers);
                    // Only a failed for-all-users activation gets a message, taken from
                    // LicenseInfo.OnlineLicenseError; a failed per-user activation shows up only
                    // in the refreshed fields.
                    if (result.Value.ForAllUsers && !ok)
                    {
                        MessageBox.Show(LicenseInfo.OnlineLicenseError, strForAllUsersTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, angjoAF, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.RefreshText();
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to btnDeactivate. The bool from OnlineLicenseUseMachine is discarded and only
        /// exceptions are reported; RefreshText runs after the form is re-enabled, even after an
        /// exception.
        /// </summary>
        async void btnActivateSimp_Click(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                try
                {
                    _ = await LicenseInfo.OnlineLicenseUseMachine();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, angjoAF, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                this.Enabled = true;
            }
            this.RefreshText();
        }

        /// <summary>
        /// Wired to btnOnlineDeactivate. After the call, any non-blank OnlineLicenseError is shown
        /// as information, and the view is refreshed even after an exception.
        /// </summary>
        void btnDeactivate_Click(object sender, EventArgs e)
        {
            try
            {
                LicenseInfo.OnlineLicenseDeactivate();
                string ekTest = LicenseInfo.OnlineLicenseError;
                if (!string.IsNullOrWhiteSpace(ekTest))
                {
                    MessageBox.Show(ekTest, angjoAG, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, angjoAF, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.RefreshText();
        }

        /// <summary>
        /// With online activation this calls LicenseInfo.ExtendLicense. Otherwise it opens the buy
        /// address from _config, passing the hardware ID shown in txtInstanceId, the online
        /// hardware ID and PLATBA. Errors are shown prefixed with angjoI, and the view is not
        /// refreshed.
        /// </summary>
        void btnBuy_Click(object sender, EventArgs e)
        {
            try
            {
                if (LicenseInfo.IsOnlineActive)
                {
                    LicenseInfo.ExtendLicense();
                }
                else
                {
                    bbApp.StartProcess(PrepareAddress(_config.BuyLicenseAddress, _config.DefaultLicenseName, txtInstanceId.Value, LicenseInfo.OnlineLicenseHWID, LicenseInfo.PLATBA, angjoD));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(angjoI + ex.Message, angjoAF, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes only when DlgOfflineToken.Show returns normally; an exception skips
        /// RefreshText.
        /// </summary>
        void btnOffline_Click(object sender, EventArgs e)
        {

            try
            {
                DlgOfflineToken.Show(this);
                RefreshText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, angjoAF, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wired to btnOK, the AcceptButton, so Enter runs it too. In exit mode it sets Cancel and
        /// exits the application; otherwise it sets OK, which closes the dialog and makes
        /// Forward.SLD return true.
        /// </summary>
        void btnExit_Click(object sender, EventArgs e)
        {
            if (_exitApp)
            {
                DialogResult = DialogResult.Cancel;
                Application.Exit();
            }
            else DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any close while _exitApp is true exits the application, including the title-bar close
        /// button.
        /// </summary>
        void DlgLicenseInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_exitApp) Application.Exit();
        }

        /// <summary>
        /// Builds a URL from baseUrl with a new query, replacing any query baseUrl already had.
        /// ParseQueryString(String.Empty) returns a collection whose ToString URL-encodes values
        /// and joins keys in insertion order, so a name of "A B" becomes name=A+B&amp;hwid=... The
        /// first five keys come from the arguments; the rest are read from LicenseInfo when it is
        /// called.
        /// </summary>
        public static string PrepareAddress(string baseUrl, string defaultLicenseName, string hwid, string hwidOnline, string payid, string deactcode)
        {
            UriBuilder uriBuilder = new UriBuilder(baseUrl);
            NameValueCollection parameters = HttpUtility.ParseQueryString(String.Empty);
            parameters["name"] = defaultLicenseName;
            parameters["hwid"] = hwid;
            parameters["hwido"] = hwidOnline;
            parameters["payid"] = payid;
            parameters["deact"] = deactcode;
            parameters["Lic"] = LicenseInfo.LICENSE;
            parameters["LNo"] = LicenseInfo.LICENSE_NUMBER;
            parameters["LjN"] = LicenseInfo.JMENO;
            parameters["LpN"] = LicenseInfo.PRIJMENI;
            parameters["LpC"] = LicenseInfo.PRACOVISTE_IDENTIFIKACE;
            parameters["LfN"] = LicenseInfo.FIRMA;
            parameters["LI"] = LicenseInfo.ICO;
            parameters["LD"] = LicenseInfo.DIC;
            parameters["LP"] = LicenseInfo.PLATBA;
            parameters["LE"] = LicenseInfo.EMAIL;
            parameters["LT"] = LicenseInfo.PHONE;
            uriBuilder.Query = parameters.ToString();
            return uriBuilder.ToString();
        }

        /// <summary>
        /// Sets the tip on the control and, recursively, on every child control, so hovering over
        /// any part of a composite button shows the same text.
        /// </summary>
        void SetTootip(Control c, string tip)
        {
            toolTip.SetToolTip(c, tip);
            foreach (Control ctrl in c.Controls)
            {
                SetTootip(ctrl, tip);
            }
        }

        /// <summary>
        /// Repeats the designer's tooltips for the nine language buttons, this time reaching their
        /// child controls as well.
        /// </summary>
        void InitToolTips()
        {
            SetTootip(btnCzech, angjoAD);
            SetTootip(btnEnglish, angjoAA);
            SetTootip(btnFrench, angjoAH);
            SetTootip(btnGerman, angjoX);
            SetTootip(btnSlovak, angjoZ);
            SetTootip(btnSpanish, angjoT);
            SetTootip(btnSwedish, angjoV);
            SetTootip(btnBrazil, angjoW);
            SetTootip(btnVietnam, angjoAI);
        }

        /// <summary>
        /// Sets the current language code and relocalizes all controls. RefreshText then assigns
        /// its computed texts again, after the relocalization.
        /// </summary>
        void Localize(string locCode)
        {
            bbApp.Lng.LOC_CODE_CURRENT = locCode;
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            RefreshText();
        }

        /// <summary>
        /// Each flag button pairs Localize with CheckNewVersion, so lblUpdate's text is fetched
        /// again after the switch.
        /// </summary>
        void btnCzech_Click(object sender, EventArgs e)
        {
            Localize(angjoY);
            CheckNewVersion();
        }

        void btnFrench_Click(object sender, EventArgs e)
        {
            Localize(angjoR);
            CheckNewVersion();
        }

        void btnSwedish_Click(object sender, EventArgs e)
        {
            Localize(angjoG);
            CheckNewVersion();
        }

        void btnSlovak_Click(object sender, EventArgs e)
        {
            Localize(angjoE);
            CheckNewVersion();
        }

        void btnBrazil_Click(object sender, EventArgs e)
        {
            Localize(angjoH);
            CheckNewVersion();
        }

        void btnSpanish_Click(object sender, EventArgs e)
        {
            Localize(angjoF);
            CheckNewVersion();
        }

        void btnVietnam_Click(object sender, EventArgs e)
        {
            Localize(angjoAJ);
            CheckNewVersion();
        }

        void btnGerman_Click(object sender, EventArgs e)
        {
            Localize(angjoC);
            CheckNewVersion();
        }

        void btnEnglish_Click(object sender, EventArgs e)
        {
            Localize(angjoAB);
            CheckNewVersion();
        }

        /// <summary>
        /// The label stays disabled while CheckVersion(true, true) runs, so further clicks can't
        /// start a second check; it is re-enabled once the new text is set.
        /// </summary>
        async void lblUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lblUpdate.Enabled = false;
            string result = await lornerex.Welmerio.Forms.frmVersionUpdate.CheckVersion(true, true);
            lblUpdate.Text = result;
            lblUpdate.Enabled = true; ;
        }

        #endregion

        #region Designer

        IContainer components;
        PictureBox picLogo;
        UiFlowPanel pnlMain;
        UiFlowPanel pnlLanguages;
        UiImageButton btnCzech;
        UiImageButton btnEnglish;
        UiImageButton btnFrench;
        UiImageButton btnGerman;
        UiImageButton btnSlovak;
        UiImageButton btnSpanish;
        UiImageButton btnSwedish;
        UiImageButton btnBrazil;
        UiImageButton btnVietnam;
        UiFlowPanel pnlInfo;
        UiFlowCaption capInfo;
        /// <summary>
        /// Its value is what tmrRefresh_Tick compares with LicenseInfo.OnlineLicenseState.
        /// </summary>
        UiControlText txtLicenseStatus;
        /// <summary>
        /// Click runs btnOpenDetail_Click.
        /// </summary>
        UiButton btnDetails;
        UiControlText txtLicenseNumber;
        UiControlText txtCompany;
        UiControlText txtOwner;
        UiControlText txtWorkplace;
        /// <summary>
        /// Holds LicenseInfo.GetHardwareID(), which btnBuy_Click sends as the hwid argument.
        /// </summary>
        UiControlText txtInstanceId;
        UiControlText txtExpiration;
        UiControlText txtDays;
        UiFlowPanel pnlButtons;
        /// <summary>
        /// Click runs btnActivateTrial_Click.
        /// </summary>
        UiButton btnActivate;
        /// <summary>
        /// Click runs btnActivate_Click, the activation dialog flow.
        /// </summary>
        UiButton btnUseMachine;
        /// <summary>
        /// Click runs btnActivateSimp_Click, which calls OnlineLicenseUseMachine.
        /// </summary>
        UiButton btnDeactivate;
        /// <summary>
        /// Click runs btnDeactivate_Click, which calls OnlineLicenseDeactivate.
        /// </summary>
        UiButton btnOnlineDeactivate;
        UiButton btnBuy;
        UiButton btnOffline;
        /// <summary>
        /// The form's AcceptButton; Click runs btnExit_Click, and RefreshText sets its text and
        /// colours.
        /// </summary>
        UiButton btnOK;
        /// <summary>
        /// Interval is 2000 ms; only the LicenseConfig constructor enables it.
        /// </summary>
        System.Windows.Forms.Timer tmrRefresh;
        ToolTip toolTip;
        LinkLabel lblUpdate;
        UiControlText txtOnlineActive;

        /// <summary>
        /// components owns the timer and the tooltip, so disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, wires each Click, Tick, LinkClicked and FormClosed handler, makes
        /// btnOK the AcceptButton and sets the timer to 2000 ms, with layout suspended until all
        /// properties are set. Several action buttons start hidden until RefreshText decides their
        /// visibility.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgLicenseInfo));
            picLogo = new PictureBox();
            pnlMain = new UiFlowPanel();
            pnlInfo = new UiFlowPanel();
            capInfo = new UiFlowCaption();
            txtLicenseStatus = new UiControlText();
            btnDetails = new UiButton();
            txtInstanceId = new UiControlText();
            txtLicenseNumber = new UiControlText();
            txtCompany = new UiControlText();
            txtOwner = new UiControlText();
            txtWorkplace = new UiControlText();
            txtExpiration = new UiControlText();
            txtDays = new UiControlText();
            txtOnlineActive = new UiControlText();
            lblUpdate = new LinkLabel();
            pnlButtons = new UiFlowPanel();
            btnActivate = new UiButton();
            btnUseMachine = new UiButton();
            btnDeactivate = new UiButton();
            btnOnlineDeactivate = new UiButton();
            btnBuy = new UiButton();
            btnOffline = new UiButton();
            btnOK = new UiButton();
            pnlLanguages = new UiFlowPanel();
            btnCzech = new UiImageButton();
            btnEnglish = new UiImageButton();
            btnFrench = new UiImageButton();
            btnGerman = new UiImageButton();
            btnSlovak = new UiImageButton();
            btnSpanish = new UiImageButton();
            btnSwedish = new UiImageButton();
            btnBrazil = new UiImageButton();
            btnVietnam = new UiImageButton();
            tmrRefresh = new System.Windows.Forms.Timer(components);
            toolTip = new ToolTip(components);
            ((ISupportInitialize)picLogo).BeginInit();
            pnlMain.SuspendLayout();
            pnlInfo.SuspendLayout();
            pnlButtons.SuspendLayout();
            pnlLanguages.SuspendLayout();
            SuspendLayout();
            // 
            // picLogo
            // 
            picLogo.Dock = DockStyle.Top;
            picLogo.Location = new Point(20, 54);
            picLogo.Name = angjoBP;
            picLogo.Size = new Size(578, 121);
            picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            picLogo.TabIndex = 0;
            picLogo.TabStop = false;
            // 
            // pnlMain
            // 
            pnlMain.AdjustParentFormHeight = true;
            pnlMain.BackColor = Color.White;
            pnlMain.Controls.Add(pnlInfo);
            pnlMain.Controls.Add(pnlButtons);
            pnlMain.DisplayStyle = UiFlowPanelStyle.Background;
            pnlMain.Dock = DockStyle.Top;
            pnlMain.HorizontalSpacing = 10;
            pnlMain.IsAutoHeight = true;
            pnlMain.Location = new Point(20, 175);
            pnlMain.Name = angjoBQ;
            pnlMain.Padding = new Padding(10);
            pnlMain.Size = new Size(578, 400);
            pnlMain.TabIndex = 1;
            pnlMain.VerticalSpacing = 10;
            // 
            // pnlInfo
            // 
            pnlInfo.BackColor = Color.FromArgb(235, 235, 235);
            pnlInfo.Controls.Add(capInfo);
            pnlInfo.Controls.Add(txtLicenseStatus);
            pnlInfo.Controls.Add(btnDetails);
            pnlInfo.Controls.Add(txtInstanceId);
            pnlInfo.Controls.Add(txtLicenseNumber);
            pnlInfo.Controls.Add(txtCompany);
            pnlInfo.Controls.Add(txtOwner);
            pnlInfo.Controls.Add(txtWorkplace);
            pnlInfo.Controls.Add(txtExpiration);
            pnlInfo.Controls.Add(txtDays);
            pnlInfo.Controls.Add(txtOnlineActive);
            pnlInfo.Controls.Add(lblUpdate);
            pnlInfo.DisplayStyle = UiFlowPanelStyle.Group;
            pnlInfo.IsAutoHeight = true;
            pnlInfo.IsFillWidth = true;
            pnlInfo.IsLineEnd = true;
            pnlInfo.Location = new Point(10, 10);
            pnlInfo.Name = angjoBR;
            pnlInfo.Padding = new Padding(10, 10, 10, 20);
            pnlInfo.Size = new Size(558, 312);
            pnlInfo.TabIndex = 1;
            // 
            // capInfo
            // 
            capInfo.Caption = angjoBS;
            capInfo.CaptionColor = Color.Black;
            capInfo.CaptionFont = new Font(angjoBT, 10f, FontStyle.Bold);
            capInfo.DefaultWidth = 200;
            capInfo.IsFillWidth = true;
            capInfo.IsLineBegin = true;
            capInfo.IsLineEnd = true;
            capInfo.LineColor = Color.Gray;
            capInfo.LineThickness = 1;
            capInfo.Location = new Point(10, 10);
            capInfo.Name = angjoBU;
            capInfo.ShowLine = true;
            capInfo.Size = new Size(538, 30);
            capInfo.TabIndex = 0;
            // 
            // txtLicenseStatus
            // 
            txtLicenseStatus.CaptionPosition = UiControlCaptionPosition.Left;
            txtLicenseStatus.CaptionText = angjoAO;
            txtLicenseStatus.CaptionWidth = 120;
            txtLicenseStatus.DataColumn = null;
            txtLicenseStatus.HighlightColor = null;
            txtLicenseStatus.IsFillWidth = true;
            txtLicenseStatus.Location = new Point(10, 45);
            txtLicenseStatus.MinimumSize = new Size(16, 16);
            txtLicenseStatus.Name = angjoBV;
            txtLicenseStatus.PaddingKoef = 0.25f;
            txtLicenseStatus.ReadOnly = true;
            txtLicenseStatus.Size = new Size(505, 24);
            txtLicenseStatus.TabIndex = 1;
            // 
            // btnDetails
            // 
            btnDetails.DefaultWidth = 28;
            btnDetails.Font = new Font(angjoBT, 9f, FontStyle.Bold);
            btnDetails.IsLineEnd = true;
            btnDetails.Location = new Point(520, 45);
            btnDetails.Name = angjoBW;
            btnDetails.Size = new Size(28, 24);
            btnDetails.TabIndex = 10;
            btnDetails.Text = angjoBX;
            btnDetails.UseVisualStyleBackColor = true;
            btnDetails.Click += btnOpenDetail_Click;
            // 
            // txtInstanceId
            // 
            txtInstanceId.CaptionPosition = UiControlCaptionPosition.Left;
            txtInstanceId.CaptionText = angjoAS;
            txtInstanceId.CaptionWidth = 120;
            txtInstanceId.DataColumn = null;
            txtInstanceId.HighlightColor = null;
            txtInstanceId.IsFillWidth = true;
            txtInstanceId.IsLineEnd = true;
            txtInstanceId.Location = new Point(10, 74);
            txtInstanceId.MinimumSize = new Size(16, 16);
            txtInstanceId.Name = angjoBY;
            txtInstanceId.PaddingKoef = 0.25f;
            txtInstanceId.ReadOnly = true;
            txtInstanceId.Size = new Size(538, 24);
            txtInstanceId.TabIndex = 6;
            // 
            // txtLicenseNumber
            // 
            txtLicenseNumber.CaptionPosition = UiControlCaptionPosition.Left;
            txtLicenseNumber.CaptionText = angjoAV;
            txtLicenseNumber.CaptionWidth = 120;
            txtLicenseNumber.DataColumn = null;
            txtLicenseNumber.HighlightColor = null;
            txtLicenseNumber.IsFillWidth = true;
            txtLicenseNumber.IsLineEnd = true;
            txtLicenseNumber.Location = new Point(10, 103);
            txtLicenseNumber.MinimumSize = new Size(16, 16);
            txtLicenseNumber.Name = angjoBZ;
            txtLicenseNumber.PaddingKoef = 0.25f;
            txtLicenseNumber.ReadOnly = true;
            txtLicenseNumber.Size = new Size(538, 24);
            txtLicenseNumber.TabIndex = 2;
            // 
            // txtCompany
            // 
            txtCompany.CaptionPosition = UiControlCaptionPosition.Left;
            txtCompany.CaptionText = angjoAP;
            txtCompany.CaptionWidth = 120;
            txtCompany.DataColumn = null;
            txtCompany.HighlightColor = null;
            txtCompany.IsFillWidth = true;
            txtCompany.IsLineEnd = true;
            txtCompany.Location = new Point(10, 132);
            txtCompany.MinimumSize = new Size(16, 16);
            txtCompany.Name = angjoCA;
            txtCompany.PaddingKoef = 0.25f;
            txtCompany.ReadOnly = true;
            txtCompany.Size = new Size(538, 24);
            txtCompany.TabIndex = 3;
            // 
            // txtOwner
            // 
            txtOwner.CaptionPosition = UiControlCaptionPosition.Left;
            txtOwner.CaptionText = angjoAQ;
            txtOwner.CaptionWidth = 120;
            txtOwner.DataColumn = null;
            txtOwner.HighlightColor = null;
            txtOwner.IsFillWidth = true;
            txtOwner.IsLineEnd = true;
            txtOwner.Location = new Point(10, 161);
            txtOwner.MinimumSize = new Size(16, 16);
            txtOwner.Name = angjoCB;
            txtOwner.PaddingKoef = 0.25f;
            txtOwner.ReadOnly = true;
            txtOwner.Size = new Size(538, 24);
            txtOwner.TabIndex = 4;
            // 
            // txtWorkplace
            // 
            txtWorkplace.CaptionPosition = UiControlCaptionPosition.Left;
            txtWorkplace.CaptionText = angjoAR;
            txtWorkplace.CaptionWidth = 120;
            txtWorkplace.DataColumn = null;
            txtWorkplace.HighlightColor = null;
            txtWorkplace.IsFillWidth = true;
            txtWorkplace.IsLineEnd = true;
            txtWorkplace.Location = new Point(10, 190);
            txtWorkplace.MinimumSize = new Size(16, 16);
            txtWorkplace.Name = angjoCC;
            txtWorkplace.PaddingKoef = 0.25f;
            txtWorkplace.ReadOnly = true;
            txtWorkplace.Size = new Size(538, 24);
            txtWorkplace.TabIndex = 5;
            // 
            // txtExpiration
            // 
            txtExpiration.CaptionPosition = UiControlCaptionPosition.Left;
            txtExpiration.CaptionText = angjoAT;
            txtExpiration.CaptionWidth = 120;
            txtExpiration.DataColumn = null;
            txtExpiration.HighlightColor = null;
            txtExpiration.IsFillWidth = true;
            txtExpiration.Location = new Point(10, 219);
            txtExpiration.MinimumSize = new Size(16, 16);
            txtExpiration.Name = angjoCD;
            txtExpiration.PaddingKoef = 0.25f;
            txtExpiration.ReadOnly = true;
            txtExpiration.Size = new Size(266, 24);
            txtExpiration.TabIndex = 7;
            // 
            // txtDays
            // 
            txtDays.CaptionPosition = UiControlCaptionPosition.Left;
            txtDays.CaptionText = angjoAU;
            txtDays.CaptionWidth = 80;
            txtDays.DataColumn = null;
            txtDays.HighlightColor = null;
            txtDays.IsFillWidth = true;
            txtDays.IsLineEnd = true;
            txtDays.Location = new Point(281, 219);
            txtDays.MinimumSize = new Size(16, 16);
            txtDays.Name = angjoCE;
            txtDays.PaddingKoef = 0.25f;
            txtDays.ReadOnly = true;
            txtDays.Size = new Size(266, 24);
            txtDays.TabIndex = 8;
            // 
            // txtOnlineActive
            // 
            txtOnlineActive.ButtonsOrientation = UiControlButtonsOrientation.Vertical;
            txtOnlineActive.CaptionPosition = UiControlCaptionPosition.Left;
            txtOnlineActive.CaptionText = angjoCF;
            txtOnlineActive.CaptionWidth = 120;
            txtOnlineActive.DataColumn = null;
            txtOnlineActive.HighlightColor = null;
            txtOnlineActive.IsFillWidth = true;
            txtOnlineActive.IsLineEnd = true;
            txtOnlineActive.Location = new Point(10, 248);
            txtOnlineActive.MinimumSize = new Size(16, 16);
            txtOnlineActive.Name = angjoCG;
            txtOnlineActive.PaddingKoef = 0.25f;
            txtOnlineActive.ReadOnly = true;
            txtOnlineActive.Size = new Size(538, 24);
            txtOnlineActive.TabIndex = 9;
            // 
            // lblUpdate
            // 
            lblUpdate.Dock = DockStyle.Top;
            lblUpdate.Location = new Point(10, 277);
            lblUpdate.Name = angjoCH;
            lblUpdate.Size = new Size(538, 15);
            lblUpdate.TabIndex = 3;
            lblUpdate.TabStop = true;
            lblUpdate.Text = angjoAE;
            lblUpdate.TextAlign = ContentAlignment.MiddleRight;
            lblUpdate.LinkClicked += lblUpdate_LinkClicked;
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = Color.Transparent;
            pnlButtons.Controls.Add(btnActivate);
            pnlButtons.Controls.Add(btnUseMachine);
            pnlButtons.Controls.Add(btnDeactivate);
            pnlButtons.Controls.Add(btnOnlineDeactivate);
            pnlButtons.Controls.Add(btnBuy);
            pnlButtons.Controls.Add(btnOffline);
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.IsAutoHeight = true;
            pnlButtons.IsFillWidth = true;
            pnlButtons.IsLineEnd = true;
            pnlButtons.Location = new Point(10, 332);
            pnlButtons.Name = angjoCI;
            pnlButtons.Padding = new Padding(10, 20, 10, 10);
            pnlButtons.Size = new Size(558, 58);
            pnlButtons.TabIndex = 2;
            // 
            // btnActivate
            // 
            btnActivate.AutoSize = true;
            btnActivate.DefaultWidth = 84;
            btnActivate.ItemAlignment = UiFlowItemAlignment.Start;
            btnActivate.Location = new Point(10, 20);
            btnActivate.Name = angjoCJ;
            btnActivate.Size = new Size(84, 28);
            btnActivate.TabIndex = 0;
            btnActivate.Text = angjoAW;
            btnActivate.UseVisualStyleBackColor = true;
            btnActivate.Visible = false;
            btnActivate.Click += btnActivateTrial_Click;
            // 
            // btnUseMachine
            // 
            btnUseMachine.AutoSize = true;
            btnUseMachine.DefaultWidth = 84;
            btnUseMachine.ItemAlignment = UiFlowItemAlignment.Start;
            btnUseMachine.Location = new Point(99, 20);
            btnUseMachine.Name = angjoCK;
            btnUseMachine.Size = new Size(84, 28);
            btnUseMachine.TabIndex = 1;
            btnUseMachine.Text = angjoAX;
            btnUseMachine.UseVisualStyleBackColor = true;
            btnUseMachine.Click += btnActivate_Click;
            // 
            // btnDeactivate
            // 
            btnDeactivate.AutoSize = true;
            btnDeactivate.DefaultWidth = 84;
            btnDeactivate.ItemAlignment = UiFlowItemAlignment.Start;
            btnDeactivate.Location = new Point(188, 20);
            btnDeactivate.Name = angjoCL;
            btnDeactivate.Size = new Size(160, 28);
            btnDeactivate.TabIndex = 2;
            btnDeactivate.Text = angjoAY;
            btnDeactivate.UseVisualStyleBackColor = true;
            btnDeactivate.Visible = false;
            btnDeactivate.Click += btnActivateSimp_Click;
            // 
            // btnOnlineDeactivate
            // 
            btnOnlineDeactivate.AutoSize = true;
            btnOnlineDeactivate.DefaultWidth = 84;
            btnOnlineDeactivate.ItemAlignment = UiFlowItemAlignment.Start;
            btnOnlineDeactivate.Location = new Point(188, 20);
            btnOnlineDeactivate.Name = angjoCM;
            btnOnlineDeactivate.Size = new Size(84, 28);
            btnOnlineDeactivate.TabIndex = 2;
            btnOnlineDeactivate.Text = angjoAZ;
            btnOnlineDeactivate.UseVisualStyleBackColor = true;
            btnOnlineDeactivate.Visible = false;
            btnOnlineDeactivate.Click += btnDeactivate_Click;
            // 
            // btnBuy
            // 
            btnBuy.AutoSize = true;
            btnBuy.DefaultWidth = 89;
            btnBuy.ItemAlignment = UiFlowItemAlignment.Start;
            btnBuy.Location = new Point(277, 20);
            btnBuy.Name = angjoCN;
            btnBuy.Size = new Size(89, 28);
            btnBuy.TabIndex = 3;
            btnBuy.Text = angjoBA;
            btnBuy.UseVisualStyleBackColor = true;
            btnBuy.Visible = false;
            btnBuy.Click += btnBuy_Click;
            // 
            // btnOffline
            // 
            btnOffline.AutoSize = true;
            btnOffline.DefaultWidth = 84;
            btnOffline.ItemAlignment = UiFlowItemAlignment.Start;
            btnOffline.Location = new Point(371, 20);
            btnOffline.Name = angjoCO;
            btnOffline.Size = new Size(84, 28);
            btnOffline.TabIndex = 4;
            btnOffline.Text = angjoBB;
            btnOffline.UseVisualStyleBackColor = true;
            btnOffline.Visible = false;
            btnOffline.Click += btnOffline_Click;
            // 
            // btnOK
            // 
            btnOK.AutoSize = true;
            btnOK.DefaultWidth = 84;
            btnOK.ItemAlignment = UiFlowItemAlignment.End;
            btnOK.Location = new Point(464, 20);
            btnOK.Name = angjoCP;
            btnOK.Size = new Size(84, 28);
            btnOK.TabIndex = 5;
            btnOK.Text = angjoBD;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnExit_Click;
            // 
            // pnlLanguages
            // 
            pnlLanguages.BackColor = Color.Transparent;
            pnlLanguages.Controls.Add(btnCzech);
            pnlLanguages.Controls.Add(btnEnglish);
            pnlLanguages.Controls.Add(btnFrench);
            pnlLanguages.Controls.Add(btnGerman);
            pnlLanguages.Controls.Add(btnSlovak);
            pnlLanguages.Controls.Add(btnSpanish);
            pnlLanguages.Controls.Add(btnSwedish);
            pnlLanguages.Controls.Add(btnBrazil);
            pnlLanguages.Controls.Add(btnVietnam);
            pnlLanguages.DefaultAlignment = UiFlowItemAlignment.Center;
            pnlLanguages.Dock = DockStyle.Top;
            pnlLanguages.IsAutoHeight = true;
            pnlLanguages.IsFillWidth = true;
            pnlLanguages.IsLineEnd = true;
            pnlLanguages.Location = new Point(20, 20);
            pnlLanguages.Name = angjoCQ;
            pnlLanguages.Padding = new Padding(0, 5, 0, 5);
            pnlLanguages.Size = new Size(578, 34);
            pnlLanguages.TabIndex = 0;
            // 
            // btnCzech
            // 
            btnCzech.BackColor = Color.Transparent;
            btnCzech.BorderPadding = new Padding(2);
            btnCzech.ButtonImage = (Image)resources.GetObject(angjoCR);
            btnCzech.ButtonText = angjoD;
            btnCzech.DefaultWidth = 28;
            btnCzech.ImageSize = new Size(20, 16);
            btnCzech.IsChecked = false;
            btnCzech.IsFillWidth = false;
            btnCzech.IsLineBegin = false;
            btnCzech.IsLineEnd = false;
            btnCzech.ItemAlignment = UiFlowItemAlignment.Center;
            btnCzech.Location = new Point(143, 5);
            btnCzech.Name = angjoCS;
            btnCzech.Padding = new Padding(1);
            btnCzech.Size = new Size(28, 24);
            btnCzech.Style = UiImageButtonStyle.Horizontal;
            btnCzech.TabIndex = 0;
            btnCzech.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnCzech, angjoAD);
            btnCzech.Click += btnCzech_Click;
            // 
            // btnEnglish
            // 
            btnEnglish.BackColor = Color.Transparent;
            btnEnglish.BorderPadding = new Padding(2);
            btnEnglish.ButtonImage = (Image)resources.GetObject(angjoCT);
            btnEnglish.ButtonText = angjoD;
            btnEnglish.DefaultWidth = 28;
            btnEnglish.ImageSize = new Size(20, 16);
            btnEnglish.IsChecked = false;
            btnEnglish.IsFillWidth = false;
            btnEnglish.IsLineBegin = false;
            btnEnglish.IsLineEnd = false;
            btnEnglish.ItemAlignment = UiFlowItemAlignment.Center;
            btnEnglish.Location = new Point(176, 5);
            btnEnglish.Name = angjoCU;
            btnEnglish.Padding = new Padding(1);
            btnEnglish.Size = new Size(28, 24);
            btnEnglish.Style = UiImageButtonStyle.Horizontal;
            btnEnglish.TabIndex = 1;
            btnEnglish.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnEnglish, angjoAA);
            btnEnglish.Click += btnEnglish_Click;
            // 
            // btnFrench
            // 
            btnFrench.BackColor = Color.Transparent;
            btnFrench.BorderPadding = new Padding(2);
            btnFrench.ButtonImage = (Image)resources.GetObject(angjoCV);
            btnFrench.ButtonText = angjoD;
            btnFrench.DefaultWidth = 28;
            btnFrench.ImageSize = new Size(20, 16);
            btnFrench.IsChecked = false;
            btnFrench.IsFillWidth = false;
            btnFrench.IsLineBegin = false;
            btnFrench.IsLineEnd = false;
            btnFrench.ItemAlignment = UiFlowItemAlignment.Center;
            btnFrench.Location = new Point(209, 5);
            btnFrench.Name = angjoCW;
            btnFrench.Padding = new Padding(1);
            btnFrench.Size = new Size(28, 24);
            btnFrench.Style = UiImageButtonStyle.Horizontal;
            btnFrench.TabIndex = 2;
            btnFrench.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnFrench, angjoAH);
            btnFrench.Click += btnFrench_Click;
            // 
            // btnGerman
            // 
            btnGerman.BackColor = Color.Transparent;
            btnGerman.BorderPadding = new Padding(2);
            btnGerman.ButtonImage = (Image)resources.GetObject(angjoCX);
            btnGerman.ButtonText = angjoD;
            btnGerman.DefaultWidth = 28;
            btnGerman.ImageSize = new Size(20, 16);
            btnGerman.IsChecked = false;
            btnGerman.IsFillWidth = false;
            btnGerman.IsLineBegin = false;
            btnGerman.IsLineEnd = false;
            btnGerman.ItemAlignment = UiFlowItemAlignment.Center;
            btnGerman.Location = new Point(242, 5);
            btnGerman.Name = angjoCY;
            btnGerman.Padding = new Padding(1);
            btnGerman.Size = new Size(28, 24);
            btnGerman.Style = UiImageButtonStyle.Horizontal;
            btnGerman.TabIndex = 3;
            btnGerman.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnGerman, angjoX);
            btnGerman.Click += btnGerman_Click;
            // 
            // btnSlovak
            // 
            btnSlovak.BackColor = Color.Transparent;
            btnSlovak.BorderPadding = new Padding(2);
            btnSlovak.ButtonImage = (Image)resources.GetObject(angjoCZ);
            btnSlovak.ButtonText = angjoD;
            btnSlovak.DefaultWidth = 28;
            btnSlovak.ImageSize = new Size(20, 16);
            btnSlovak.IsChecked = false;
            btnSlovak.IsFillWidth = false;
            btnSlovak.IsLineBegin = false;
            btnSlovak.IsLineEnd = false;
            btnSlovak.ItemAlignment = UiFlowItemAlignment.Center;
            btnSlovak.Location = new Point(275, 5);
            btnSlovak.Name = angjoDA;
            btnSlovak.Padding = new Padding(1);
            btnSlovak.Size = new Size(28, 24);
            btnSlovak.Style = UiImageButtonStyle.Horizontal;
            btnSlovak.TabIndex = 4;
            btnSlovak.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnSlovak, angjoZ);
            btnSlovak.Click += btnSlovak_Click;
            // 
            // btnSpanish
            // 
            btnSpanish.BackColor = Color.Transparent;
            btnSpanish.BorderPadding = new Padding(2);
            btnSpanish.ButtonImage = (Image)resources.GetObject(angjoDB);
            btnSpanish.ButtonText = angjoD;
            btnSpanish.DefaultWidth = 28;
            btnSpanish.ImageSize = new Size(20, 16);
            btnSpanish.IsChecked = false;
            btnSpanish.IsFillWidth = false;
            btnSpanish.IsLineBegin = false;
            btnSpanish.IsLineEnd = false;
            btnSpanish.ItemAlignment = UiFlowItemAlignment.Center;
            btnSpanish.Location = new Point(308, 5);
            btnSpanish.Name = angjoDC;
            btnSpanish.Padding = new Padding(1);
            btnSpanish.Size = new Size(28, 24);
            btnSpanish.Style = UiImageButtonStyle.Horizontal;
            btnSpanish.TabIndex = 5;
            btnSpanish.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnSpanish, angjoT);
            btnSpanish.Click += btnSpanish_Click;
            // 
            // btnSwedish
            // 
            btnSwedish.BackColor = Color.Transparent;
            btnSwedish.BorderPadding = new Padding(2);
            btnSwedish.ButtonImage = (Image)resources.GetObject(angjoDD);
            btnSwedish.ButtonText = angjoD;
            btnSwedish.DefaultWidth = 28;
            btnSwedish.ImageSize = new Size(20, 16);
            btnSwedish.IsChecked = false;
            btnSwedish.IsFillWidth = false;
            btnSwedish.IsLineBegin = false;
            btnSwedish.IsLineEnd = false;
            btnSwedish.ItemAlignment = UiFlowItemAlignment.Center;
            btnSwedish.Location = new Point(341, 5);
            btnSwedish.Name = angjoDE;
            btnSwedish.Padding = new Padding(1);
            btnSwedish.Size = new Size(28, 24);
            btnSwedish.Style = UiImageButtonStyle.Horizontal;
            btnSwedish.TabIndex = 6;
            btnSwedish.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnSwedish, angjoV);
            btnSwedish.Click += btnSwedish_Click;
            // 
            // btnBrazil
            // 
            btnBrazil.BackColor = Color.Transparent;
            btnBrazil.BorderPadding = new Padding(2);
            btnBrazil.ButtonImage = (Image)resources.GetObject(angjoDF);
            btnBrazil.ButtonText = angjoD;
            btnBrazil.DefaultWidth = 28;
            btnBrazil.ImageSize = new Size(20, 16);
            btnBrazil.IsChecked = false;
            btnBrazil.IsFillWidth = false;
            btnBrazil.IsLineBegin = false;
            btnBrazil.IsLineEnd = false;
            btnBrazil.ItemAlignment = UiFlowItemAlignment.Center;
            btnBrazil.Location = new Point(374, 5);
            btnBrazil.Name = angjoDG;
            btnBrazil.Padding = new Padding(1);
            btnBrazil.Size = new Size(28, 24);
            btnBrazil.Style = UiImageButtonStyle.Horizontal;
            btnBrazil.TabIndex = 7;
            btnBrazil.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnBrazil, angjoW);
            btnBrazil.Click += btnBrazil_Click;
            // 
            // btnVietnam
            // 
            btnVietnam.BackColor = Color.Transparent;
            btnVietnam.BorderPadding = new Padding(2);
            btnVietnam.ButtonImage = (Image)resources.GetObject(angjoDH);
            btnVietnam.ButtonText = angjoD;
            btnVietnam.DefaultWidth = 28;
            btnVietnam.ImageSize = new Size(20, 16);
            btnVietnam.IsChecked = false;
            btnVietnam.IsFillWidth = false;
            btnVietnam.IsLineBegin = false;
            btnVietnam.IsLineEnd = false;
            btnVietnam.ItemAlignment = UiFlowItemAlignment.Center;
            btnVietnam.Location = new Point(407, 5);
            btnVietnam.Name = angjoDI;
            btnVietnam.Padding = new Padding(1);
            btnVietnam.Size = new Size(28, 24);
            btnVietnam.Style = UiImageButtonStyle.Horizontal;
            btnVietnam.TabIndex = 8;
            btnVietnam.TextPadding = new Padding(10, 0, 0, 0);
            toolTip.SetToolTip(btnVietnam, angjoAI);
            btnVietnam.Click += btnVietnam_Click;
            // 
            // tmrRefresh
            // 
            tmrRefresh.Interval = 2000;
            tmrRefresh.Tick += tmrRefresh_Tick;
            // 
            // DlgLicenseInfo
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(618, 595);
            Controls.Add(pnlMain);
            Controls.Add(picLogo);
            Controls.Add(pnlLanguages);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = angjoDJ;
            Padding = new Padding(20);
            StartPosition = FormStartPosition.CenterScreen;
            Text = angjoAN;
            FormClosed += DlgLicenseInfo_FormClosed;
            ((ISupportInitialize)picLogo).EndInit();
            pnlMain.ResumeLayout(false);
            pnlInfo.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            pnlLanguages.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
