// Hidden images the work-time reports (007c) read: null.
internal static partial class self
{
    internal static partial class ICO2
    {
        public static System.Drawing.Image rECES => null;
    }
}
