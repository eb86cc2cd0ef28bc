/*
 * Centralises license checks for the application on top of LicenseInfo. CHECK_LICENSE runs one
 * check at a time and decides whether the license dialog is needed, delegating the dialog to the
 * replaceable LWM instance with the shared CONFIG. Feature gates (Scan, Digi, limits, card idents)
 * read license parameters through ParamValue, and evaluation mode unlocks the scan and digital
 * features. The static TRUCKER flag switches card and vehicle rules.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.Libs.License;
using lornerex.App;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Bussiness
{
    public static class bbLicenseLNG
    {
        /// <summary>
        /// Localized texts for the license messages, cast to string where they are shown.
        /// </summary>
        public static bbL strLicence = new bbL(ext.STR_LICENCE, string.Empty);
        public static bbL strTatoNeProAnalog = new bbL(ext.STR_TATO_NENI_PRO_ANALOG, string.Empty);
        public static bbL strTatoNeProDigi = new bbL(ext.STR_TATO_NENI_PRO_DIGI, string.Empty);
        public static bbL strUkoncenoOdpojeni = new bbL(ext.STR_UKONCENO_PRIPOJENI, string.Empty);
    }

    /// <summary>
    /// Licencovani. Sjednoceni v obecne casti.
    /// </summary>
    public static class bbLicense
    {
        /// <summary>
        /// Licence read and confirm.
        /// </summary>
        public static bool CHECK_LICENSE(bool showWarning)
        {
            // lock lets the owning thread enter again, so the run flag makes a nested call on that
            // thread return false instead of starting a second check; finally clears the flag even
            // when the check throws.
            lock (sync)
            {
                if (run)
                    return false;

                run = true;
                try
                {
                    return __CHECK_LICENSE(CONFIG, showWarning);
                }
                finally
                {
                    run = false;
                }
            }
        }
        /// <summary>
        /// Show license.
        /// </summary>
        public static void SHOW_LICENSE()
        {
            LWM.SLD(CONFIG, false);
        }

        /// <summary>
        /// Callback.
        /// </summary>
        public static void SHUTDOWN_CLEANUP(Action cleanup)
        {
            LicenseInfo.OnlineLicenseSetShutdownCleanup(cleanup);
        }

        /// <summary>
        /// Zobrazi informaci o ukonceni online pripojeni.
        /// </summary>
        public static void SHOW_LAST_SHUTDOWN()
        {
            try
            {
                DateTime opened;
                // Returns early when LicenseInfo reports no disconnect shutdown; otherwise the
                // time the connection was opened is shown, formatted with ext.STR_DATETIME_SQL.
                if (!LicenseInfo.OnlineLicenseTakeDisconnectShutdown(out opened))
                    return;

                MessageBox.Show(String.Format((string)bbLicenseLNG.strUkoncenoOdpojeni, opened.ToString(ext.STR_DATETIME_SQL)), (string)bbLicenseLNG.strLicence, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch
            { }
        }
        #region private

        private static object sync = new object();
        private static bool run = false;
        private static bool __CHECK_LICENSE(LicenseConfig config, bool showWarning)
        {
            // Waits for LicenseInfo's first check so the flags below are read only after it has
            // finished.
            LicenseInfo.WaitForFirstCheck();

            bool exists = false;

            // exists means the dialog must be shown. Unlicensed and not in evaluation mode always
            // shows it, evaluation mode shows it only when showWarning is set, and a licensed copy
            // near its expiry date shows it only when showWarning is set.
            if (!LicenseInfo.Licensed) { 
                if (LicenseInfo.EvaluationMode)
                { 
                    exists = showWarning; 
                }
                else
                    exists = true;
            }
            else if (showWarning && LicenseInfo.EXPIRACE && LicenseInfo.NearExpiration(LicenseInfo.DAT_EXPIRACE,14))
                exists = true;

            // With no dialog needed the check passes; otherwise the result of LWM.SLD decides.
            return exists ? LWM.SLD(config, true) : true;
        }
        #endregion

        #region Licence controls
        public static string TRUCKER_IDENTS_VALUE { get { return LicenseInfo.PRACOVISTE_IDENTIFIKACE; } }
        public static List<string> TRUCKER_CARD_IDENTS { get {
            var idents = new List<string>();
            if (!TRUCKER)
                return idents;

            // Commas, dots, dashes and spaces all act as separators, so "A1, B2" becomes "A1", "",
            // "B2", because Trim keeps the empty entry.
            string rs = TRUCKER_IDENTS_VALUE.Replace(',', ';').Replace('.', ';').Replace('-', ';').Replace(' ', ';');
            foreach (var ident in rs.Split(';'))
                idents.Add(ident.Trim());

            return idents;
        } }

        public static bool ENABLED_CARD_IDENT(string cardIdent)
        {
            // Evaluation mode, non-trucker mode, an active online license and an empty ident list
            // each allow any card.
            if (LicenseInfo.EvaluationMode)
                return true;
            if (!TRUCKER)
                return true;
            if (LicenseInfo.IsOnlineActive)
                return true;

            string idents = TRUCKER_IDENTS_VALUE;
            if (idents == null)
                return true;
            if (idents.Trim() == string.Empty)
                return true;

            // This is a substring test, so "AB" is accepted when the ident value is "XABY".
            return (idents.IndexOf(cardIdent) > -1);
        }
        public static bool ENABLED_VEHICLE_READ
        {
            get
            {
                if (TRUCKER)
                    return false;
                return true;
            }
        }

        public static bool Scan
        {
            get
            {
                // Evaluation mode grants the feature; otherwise the license parameter must equal
                // ext.LIC_PARAM_TRUE exactly.
                if (LicenseInfo.EvaluationMode)
                    return true;
                if (ParamValue(ext.LIC_PARAM_TAC) == ext.LIC_PARAM_TRUE)
                    return true;
                return false;
            }
        }

        public static bool Digi
        {
            get
            {
                if (LicenseInfo.EvaluationMode)
                    return true;
                if (ParamValue(ext.LIC_PARAM_DIG) == ext.LIC_PARAM_TRUE)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Limit pohledu na data.
        /// </summary>
        public static int Limit
        {
            get
            {
                try
                {
                    // A missing (null) parameter converts to 0, and non-numeric text throws and is
                    // caught, so both give 0.
                    return Convert.ToInt32(ParamValue(ext.LIC_PARAM_LIM));
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Limit pro sprav ridicu.
        /// </summary>
        public static int LimitDrivers
        {
            get
            {
                try
                {
                    return Convert.ToInt32(ParamValue(ext.LIC_PARAM_DRI));
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Zabezpeceni vstupu a nastaveni pravidel.
        /// </summary>
        public static bool CheckDigi()
        {
            if (Digi)
                return true;

            MessageBox.Show((string)bbLicenseLNG.strTatoNeProDigi, (string)bbLicenseLNG.strLicence);
            return false;
        }
        /// <summary>
        /// Zabezpeceni vstupu a nastaveni pravidel.
        /// </summary>
        public static bool CheckScan()
        {
            if (Scan)
                return true;

            MessageBox.Show((string)bbLicenseLNG.strTatoNeProAnalog, (string)bbLicenseLNG.strLicence);
            return false;
        }
        #endregion
        /// <summary>
        /// Univerzalni parametrovana licence.
        /// </summary>
        public static LWM LWM = new LWM();
        /// <summary>
        /// Shared configuration passed to every LWM.SLD call.
        /// </summary>
        public static LicenseConfig CONFIG = new LicenseConfig();

        /// <summary>
        /// Priznak licence pro nakladni.
        /// </summary>
        public static bool TRUCKER = false;

        public static string ParamValue(string paramname)
        {
            return LicenseInfo.ParamValue(paramname);
        }
    }

    /// <summary>
    /// Base license dialog hook; SLD is virtual and bbLicense.LWM is a public field, so a subclass
    /// can be assigned there.
    /// </summary>
    public class LWM
    {
        /// <summary>
        /// The base version shows nothing and just reports whether LicenseInfo is licensed,
        /// ignoring both arguments.
        /// </summary>
        public virtual bool SLD(LicenseConfig cfg, bool ar) { return LicenseInfo.Licensed; }
    }
}
