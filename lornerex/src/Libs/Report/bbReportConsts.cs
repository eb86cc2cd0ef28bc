// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.Libs.Report
{
    /// <summary>
    /// Exposes report keys and values as static string properties, plus two enums whose only member
    /// is DEFAULT. Each property is built with nameof, so its text is fixed at compile time, and
    /// renaming a member also renames the string it returns.
    /// </summary>
    public static class bbReportConsts
    {
        /// <summary>
        /// With DEFAULT as its only member, imageConsts has an underlying value of 0, and ToString
        /// gives "DEFAULT".
        /// </summary>
        public enum imageConsts { DEFAULT }
        public static string keyBegin => nameof(keyBegin);
        public static string keyClass => nameof(keyClass);
        public static string keyEditButtonSize => nameof(keyEditButtonSize);
        public static string keyEnd => nameof(keyEnd);
        public static string keyFont => nameof(keyFont);
        public static string keyGraphicsUnit => nameof(keyGraphicsUnit);
        public static string keyGridSize => nameof(keyGridSize);
        public static string keyImage => nameof(keyImage);
        public static string keyImageData => nameof(keyImageData);
        public static string keyImages => nameof(keyImages);
        public static string keyName => nameof(keyName);
        public static string keyPrintHeight => nameof(keyPrintHeight);
        public static string keyPrintScale => nameof(keyPrintScale);
        public static string keyPrintWidth => nameof(keyPrintWidth);
        public static string keyStyle => nameof(keyStyle);
        public static string keyStyleName => nameof(keyStyleName);
        public enum styleConsts { DEFAULT }
        /// <summary>
        /// The value properties follow the key pattern: valueDoc, for example, returns "valueDoc"
        /// on every access.
        /// </summary>
        public static string valueDoc => nameof(valueDoc);
        public static string valueImage => nameof(valueImage);
        public static string valueImages => nameof(valueImages);
        public static string valueStyle => nameof(valueStyle);
    }
}
