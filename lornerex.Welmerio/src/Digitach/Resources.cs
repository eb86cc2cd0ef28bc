namespace lornerex.Welmerio.Digitach
{
    /// <summary>Certificates of the signature checks (their resource file is not in the first commit): none is held, each is null.</summary>
    internal static class Resources
    {
        internal static byte[] ec_public => null;
        internal static byte[] ERCA_2048 => null;
    }
}

namespace lornerex.Welmerio.Digitach.Properties
{
    /// <summary>The European root certificate of the second generation (not in the first commit): null.</summary>
    internal static class Resources
    {
        internal static byte[] DownloadCertEuropeanG2 => null;
    }
}
