using System.Drawing;

// Images the objects and the design show (their resources are not in the first commit): none is
// held, each is null.
namespace lornerex.Welmerio.Objects
{
    internal static class bbIMAGES
    {
        public static Image LIST_ZOBRAZ() => null;
        public static Image LIST_SKRYJ() => null;
    }

    internal static class Nahled24x16
    {
        public static Image GetImage_VISIBLE() => null;
        public static Image GetImage_INVISIBLE() => null;
    }

    /// <summary>Converts a stored or entered value to bool: true, a non-zero number or "true"/"1".</summary>
    internal static class Conv
    {
        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Trim() == "1" || bool.TryParse(s.Trim(), out bool r) && r;
                default:
                    try { return System.Convert.ToDouble(value) != 0; }
                    catch { return false; }
            }
        }
    }
}

namespace lornerex.Welmerio.Objects.Crypt
{
    /// <summary>Prefix of a password hash of the current kind (its text is hidden): only its own name.</summary>
    internal static class Crypt
    {
        public const string HASH_HEADER = nameof(HASH_HEADER);
    }
}

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>Key of a tree image (its name only).</summary>
    internal static class bbPIC
    {
        public const string bbPIC_16x16_CARD_KARTA = nameof(bbPIC_16x16_CARD_KARTA);
    }
}

namespace lornerex.Welmerio.Forms
{
    /// <summary>Identifiers of the forms' progress channels.</summary>
    internal enum STG_FormID : ulong
    {
        frm_DBUPDATE = 1
    }
}
namespace lornerex.Welmerio.Bussiness
{
    /// <summary>Hidden-string holder: each member returns its own name.</summary>
    internal static class Strings
    {
        public const string ADMIN = nameof(ADMIN);
    }
}
namespace 늍
{
    /// <summary>Hidden image holder: the images are not available, each returns null.</summary>
    internal static class 늌
    {
        public static System.Drawing.Image 닌() => null;
        public static System.Drawing.Image 늩() => null;
    }
}
namespace lornerex.Welmerio
{
    /// <summary>The null string the objects start their text fields with and compare marks to.</summary>
    public static class milaBex
    {
        public static readonly string NullString = null;
    }
}
