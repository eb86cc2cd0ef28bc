using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    // Steps r9XX names that stand nowhere: the name a parameter from an inspection file is stored
    // under (Universal, r9XX.LoadSave.cs) and the clearing of a driver's check-box values (ParamsHelper,
    // r9XX.Messages.cs).
    public partial class r9XX
    {
        /// <summary>The stored form of an incoming parameter name: without surrounding blanks.</summary>
        private static string Universal(string paramName)
        {
            return paramName.Trim();
        }
    }

    internal static class ParamsHelper
    {
        /// <summary>Empties the driver's text parameters of the given keys.</summary>
        public static void ClearStrings(bbKONTROLARIDICI driver, string[] keys)
        {
            foreach (string key in keys)
                driver.Params.SetString(key, string.Empty);
        }
    }
}
