/*
 * Plain data classes for closing an online license: the request carries the license number, app
 * ID, instance ID and index, and the response carries one result string.
 */
namespace lornerex.App.Server.Japi
{
    public class JapiOnlineLicenseClose_Request
    {

        string licenseNumber;
        string appID;
        string instanceID;
        int onlineLicenseIdex = -1;

        public string LicenseNumber { get => licenseNumber; set => licenseNumber = value; }
        public string AppID { get => appID; set => appID = value; }
        public string InstanceID { get => instanceID; set => instanceID = value; }
        public int OnlineLicenseIdex { get => onlineLicenseIdex; set => onlineLicenseIdex = value; }
    }
    public class JapiOnlineLicenseClose_Response
    {
        /// <summary>
        /// nameof yields the text None, so Result starts as that string rather than null.
        /// </summary>
        string result = nameof(lornerex.App.bbPermision.None);

        public string Result { get => result; set => result = value; }

    }
}
