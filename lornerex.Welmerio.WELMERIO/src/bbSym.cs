using System.IO;

// Separators frmCard puts between a message and the card number, and between the card data folder and a file name.
namespace lornerex.Welmerio.WELMERIO
{
    internal static class bbSym
    {
        internal static readonly string intro = ": ";
        internal static readonly string slash = Path.DirectorySeparatorChar.ToString();
    }
}
