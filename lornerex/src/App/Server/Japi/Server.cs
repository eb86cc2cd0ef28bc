/*
 * Plain data classes for checking an online license: the request carries the license number,
 * instance ID and index, and the response carries one result string.
 */
using lornerex.App.Web;
using System.ComponentModel.Design;

namespace lornerex.App.Server.Japi
{
    public class JapiOnlineLicenseCheck_Request
    {

        string licenseNumber;
        string instanceID;
        /// <summary>
        /// Starts at -1 until set; unlike the close request, no app ID is carried.
        /// </summary>
        int onlineLicenseIdex = -1;


        public string LicenseNumber { get => licenseNumber; set => licenseNumber = value; }
        public string InstanceID { get => instanceID; set => instanceID = value; }
        public int OnlineLicenseIdex { get => onlineLicenseIdex; set => onlineLicenseIdex = value; }
    }
    public class JapiOnlineLicenseCheck_Response
    {
        string result = nameof(lornerex.App.bbPermision.None);

        public string Result { get => result; set => result = value; }

    }
}
