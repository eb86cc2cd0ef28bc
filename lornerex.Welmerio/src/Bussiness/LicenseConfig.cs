using System;
using System.Drawing;

namespace lornerex.Welmerio.Bussiness
{
    /// <summary>What the licence dialogs and the online activation show and open (bbLicense.CONFIG).</summary>
    public class LicenseConfig
    {
        public Image LogoImage;
        public string DefaultLicenseName = string.Empty;
        public string ApplicationVersion = string.Empty;
        public DateTime ApplicationBuildDate = DateTime.MinValue;
        public string DeactivateLicenseAddress = string.Empty;
        public string ReactivateLicenseAddress = string.Empty;
        public string BuyLicenseAddress = string.Empty;
    }
}
