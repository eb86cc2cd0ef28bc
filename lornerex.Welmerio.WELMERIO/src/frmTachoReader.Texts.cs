using System.Globalization;

namespace lornerex.Welmerio.WELMERIO
{
    // Holder of the text frmTachoReader shows while no data day is known: it returns only its own name.
    internal static class bbEmptyDateText
    {
        internal static string DataText => nameof(DataText);
    }

    // The culture frmTachoReader formats the data day in: the user's current culture.
    internal static class publicData
    {
        internal static CultureInfo MainCultureInfo => CultureInfo.CurrentCulture;
    }
}
