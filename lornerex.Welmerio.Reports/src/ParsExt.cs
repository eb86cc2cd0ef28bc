using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// SetDouble, which rXXX calls on a checked driver's parameters: the number value, the
    /// counterpart of bbKONTROLARIDICI_PARS.GetDouble.
    /// </summary>
    public static class ParsExt
    {
        public static void SetDouble(this bbKONTROLARIDICI_PARS pars, string kod, double value)
        {
            pars.GetParam(kod).HOD_CISLO = value;
        }
    }
}
