// Holders the objects name with their namespace (texts, names, hidden SQL conditions and images
// that the first commit does not hold): a text is only its own qualified name, an image is null.
namespace lornerex.Welmerio.Datamodel
{
    /// <summary>
    /// Each constant's value is the path of nested class names joined by underscores, then its own
    /// name, because nameof yields only the last identifier. For example,
    /// LoadByCISLOKARTY_WHERE.WHERE_DBRX_KARTA_CISLOKARTY evaluates to
    /// "LanguageS_bbDBRX_KARTA_LoadByCISLOKARTY_WHERE_WHERE_DBRX_KARTA_CISLOKARTY", which repeats
    /// WHERE where the class name and the member name meet.
    /// </summary>
    internal static class LanguageS
    {
        internal static class bbDBRX_KARTA
        {
            internal static class LoadByCISLOKARTY_WHERE
            {
                public const string WHERE_DBRX_KARTA_CISLOKARTY = "LanguageS_bbDBRX_KARTA_LoadByCISLOKARTY_WHERE_" + nameof(WHERE_DBRX_KARTA_CISLOKARTY);
                /// <summary>
                /// The same member name appears again in Load_WHERE. The differing prefixes keep
                /// the two values apart
                /// ("..._LoadByCISLOKARTY_WHERE_WHERE_DBRX_KARTA_ID_DBRX_FIRMA" against
                /// "..._Load_WHERE_WHERE_DBRX_KARTA_ID_DBRX_FIRMA"), so code that compares or keys
                /// by these strings still tells them apart.
                /// </summary>
                public const string WHERE_DBRX_KARTA_ID_DBRX_FIRMA = "LanguageS_bbDBRX_KARTA_LoadByCISLOKARTY_WHERE_" + nameof(WHERE_DBRX_KARTA_ID_DBRX_FIRMA);
            }
            internal static class LoadByID_WHERE
            {
                public const string WHERE_DBRX_KARTA_ID_DBRX_KARTA = "LanguageS_bbDBRX_KARTA_LoadByID_WHERE_" + nameof(WHERE_DBRX_KARTA_ID_DBRX_KARTA);
            }
            internal static class Load_WHERE
            {
                public const string WHERE_DBRX_KARTA_ID_DBRX_FIRMA = "LanguageS_bbDBRX_KARTA_Load_WHERE_" + nameof(WHERE_DBRX_KARTA_ID_DBRX_FIRMA);
            }
        }
        internal static class bbDBRX_VOZIDLO
        {
            internal static class LoadByID_WHERE
            {
                public const string WHERE_DBRX_VOZIDLO_ID_DBRX_VOZIDLO = "LanguageS_bbDBRX_VOZIDLO_LoadByID_WHERE_" + nameof(WHERE_DBRX_VOZIDLO_ID_DBRX_VOZIDLO);
            }
            internal static class Load_WHERE
            {
                public const string WHERE_DBRX_VOZIDLO_ID_DBRX_FIRMA = "LanguageS_bbDBRX_VOZIDLO_Load_WHERE_" + nameof(WHERE_DBRX_VOZIDLO_ID_DBRX_FIRMA);
            }
        }
        internal static class bbDESTINACE
        {
            /// <summary>
            /// The six members here hold no condition text of their own, so a caller that joins
            /// them gets these path strings verbatim.
            /// </summary>
            internal static class AllreadyExists_WHERE
            {
                public const string WHERE_DESTINACE_ADRESA_MESTO = "LanguageS_bbDESTINACE_AllreadyExists_WHERE_" + nameof(WHERE_DESTINACE_ADRESA_MESTO);
                public const string WHERE_DESTINACE_ADRESA_PSC = "LanguageS_bbDESTINACE_AllreadyExists_WHERE_" + nameof(WHERE_DESTINACE_ADRESA_PSC);
                public const string WHERE_DESTINACE_ADRESA_ULICE = "LanguageS_bbDESTINACE_AllreadyExists_WHERE_" + nameof(WHERE_DESTINACE_ADRESA_ULICE);
                public const string WHERE_DESTINACE_ID_WEBGROUP = "LanguageS_bbDESTINACE_AllreadyExists_WHERE_" + nameof(WHERE_DESTINACE_ID_WEBGROUP);
                public const string WHERE_DESTINACE_K_STATY = "LanguageS_bbDESTINACE_AllreadyExists_WHERE_" + nameof(WHERE_DESTINACE_K_STATY);
                public const string WHERE_DESTINACE_NAZEV = "LanguageS_bbDESTINACE_AllreadyExists_WHERE_" + nameof(WHERE_DESTINACE_NAZEV);
            }
            internal static class LoadBySYS_CHANGED_WHERE
            {
                public const string WHERE_DESTINACE_SYS_CHANGED = "LanguageS_bbDESTINACE_LoadBySYS_CHANGED_WHERE_" + nameof(WHERE_DESTINACE_SYS_CHANGED);
            }
            internal static class Load_WHERE
            {
                /// <summary>
                /// This member shares its name with the one in AllreadyExists_WHERE, but its value
                /// ends "..._Load_WHERE_WHERE_DESTINACE_ID_WEBGROUP", so the two never compare
                /// equal.
                /// </summary>
                public const string WHERE_DESTINACE_ID_WEBGROUP = "LanguageS_bbDESTINACE_Load_WHERE_" + nameof(WHERE_DESTINACE_ID_WEBGROUP);
            }
        }
    }
}
namespace lornerex.Welmerio.Design.Properties
{
    // The time line draws and measures these images, so each is a blank 16x16 placeholder, not null.
    internal static class Resources
    {
        /// <summary>
        /// Blank is a property, not a field, so every read of it, and of every member below,
        /// constructs a new 16x16 bitmap. Two reads of GPS therefore give two different objects,
        /// and nothing in this class keeps or disposes the ones it hands out.
        /// </summary>
        private static System.Drawing.Bitmap Blank => new System.Drawing.Bitmap(16, 16);
        internal static System.Drawing.Bitmap Downloadkey => Blank;
        internal static System.Drawing.Bitmap GPS => Blank;
        internal static System.Drawing.Bitmap GPSBorder => Blank;
        internal static System.Drawing.Bitmap Kotouc => Blank;
        internal static System.Drawing.Bitmap Otaznik => Blank;
        internal static System.Drawing.Bitmap bkarta => Blank;
        internal static System.Drawing.Bitmap manual => Blank;
        internal static System.Drawing.Bitmap minus => Blank;
        internal static System.Drawing.Bitmap plus => Blank;
        internal static System.Drawing.Bitmap remove => Blank;
    }
}
namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Unlike the blank bitmaps in Design.Properties.Resources, every member here returns null, so
    /// a caller gets no image object at all.
    /// </summary>
    internal static class Resources
    {
        internal static System.Drawing.Bitmap edit_16 => null;
        internal static System.Drawing.Bitmap firm_16 => null;
        internal static System.Drawing.Bitmap lock_16 => null;
        internal static System.Drawing.Bitmap siln_16 => null;
        internal static System.Drawing.Bitmap synch_16 => null;
    }
}
namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Values carry the class prefix; TblName, for example, evaluates to "bbDIGI_TblName".
    /// </summary>
    internal static class bbDIGI
    {
        public const string KeyADRNAME = "bbDIGI_" + nameof(KeyADRNAME);
        public const string KeyIMAGEDATA = "bbDIGI_" + nameof(KeyIMAGEDATA);
        public const string TblName = "bbDIGI_" + nameof(TblName);
    }
}
namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// DBAppInfo evaluates to "thsStrings_DBAppInfo", so the prefix keeps it distinct from any
    /// same-named member elsewhere.
    /// </summary>
    internal static class thsStrings
    {
        public const string DBAppInfo = "thsStrings_" + nameof(DBAppInfo);
        public const string USER_Imports = "thsStrings_" + nameof(USER_Imports);
    }
}
namespace lornerex.Welmerio.Design.bbCS
{
    /// <summary>Hidden-string holder of the data views: each member is its own name.</summary>
    internal static class bbCS
    {
        /// <summary>
        /// These take no prefix: each value is the bare member name, so DEFAULT_FORMAT_DATE is the
        /// text "DEFAULT_FORMAT_DATE".
        /// </summary>
        public const string DEFAULT_FORMAT_DATE = nameof(DEFAULT_FORMAT_DATE);
        public const string LINE_SEPARATOR_ROLL = nameof(LINE_SEPARATOR_ROLL);
        public const string TAG_DOWNLOAD = nameof(TAG_DOWNLOAD);
    }
}
