/*
 * Adds fourteen bitmap properties to the partial Resources class. Each is a getter that returns
 * null, so code that draws these images has to handle a missing image.
 */
namespace lornerex.Welmerio.Objects.Properties
{
    /// <summary>Images the objects show that the resource file of the first commit does not hold: each is null.</summary>
    internal partial class Resources
    {
        /// <summary>
        /// The expression body runs on every access; nothing is cached or read from a resource
        /// stream.
        /// </summary>
        internal static System.Drawing.Bitmap Admin16 => null;
        internal static System.Drawing.Bitmap Car16 => null;
        internal static System.Drawing.Bitmap Checklist16 => null;
        internal static System.Drawing.Bitmap Error16 => null;
        internal static System.Drawing.Bitmap IcoDataKey => null;
        internal static System.Drawing.Bitmap IcoDataOZ => null;
        internal static System.Drawing.Bitmap OSADKA => null;
        internal static System.Drawing.Bitmap OSADKA_MANUAL => null;
        internal static System.Drawing.Bitmap OSADKA_MANUAL_16px => null;
        internal static System.Drawing.Bitmap OSADKA_MANUAL_UNK_16px => null;
        internal static System.Drawing.Bitmap OSADKA_UNK => null;
        internal static System.Drawing.Bitmap OSADKA_UNK_16px => null;
        internal static System.Drawing.Bitmap bustling => null;
        /// <summary>
        /// C# is case-sensitive, so this lower-case name is its own member, separate from the
        /// upper-case OSADKA names above.
        /// </summary>
        internal static System.Drawing.Bitmap osadka_manual_unk => null;
    }
}
