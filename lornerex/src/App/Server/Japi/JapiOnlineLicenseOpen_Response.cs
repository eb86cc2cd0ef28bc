/*
 * Plain data class for the reply to opening an online license, holding a result string, an index,
 * a credit in minutes and a parameter string, all settable.
 */
namespace lornerex.App.Server.Japi
{
    public class JapiOnlineLicenseOpen_Response
    {
        /// <summary>
        /// Starts as the text None from nameof, not null.
        /// </summary>
        string result = nameof(lornerex.App.bbPermision.None);
        int onlineLicenseIdex = -1;
        int onlineLicenseCreditMinutes = 0;
        string licenseParams;

        public string Result { get => result; set => result = value; }
        public int OnlineLicenseIdex { get => onlineLicenseIdex; set => onlineLicenseIdex = value; }
        public int OnlineLicenseCreditMinutes { get => onlineLicenseCreditMinutes; set => onlineLicenseCreditMinutes = value; }
        public string LicenseParams { get => licenseParams; set => licenseParams = value; }

    }
}
