/*
 * Defines the data carried by several service-side HTTP API calls, and binds each call's request
 * type to its response type. The Service_GetCompanyInfo response returns a PIN, an FTP password, a
 * company name and one vehicle's name, value, refresh count and last-activity time. The firmware
 * upload, list and remove requests each carry a service user and password, plus a file name and,
 * for upload, raw bytes. Each class is a plain holder whose properties read and write a private
 * field with no checks. Controller_DBR holds one static bbHttpMethod per operation, typed by its
 * request and response pair.
 */
namespace lornerex.DBR01.Server.API
{
    /// <summary>
    /// Result type of the Service_GetCompanyInfo binding in Controller_DBR; its fields stay at
    /// their defaults until set, so strings are null.
    /// </summary>
    public class Service_GetCompanyInfo_Response : App.Web.bbHttpAPIResponse
    {
        private string pin;
        private string ftpPassword;
        private string companyName;
        /// <summary>
        /// Left unset, this is DateTime.MinValue and vehicleRefresh is 0, so callers cannot tell an
        /// unset value from a real zero or minimum time.
        /// </summary>
        private System.DateTime vehicleLastActivity;
        private int vehicleRefresh;
        private string vehicleName;
        private string vehicleValue;

        public string PIN
        {
            get { return this.pin; }
            set { this.pin = value; }
        }

        public string FTPPassword
        {
            get { return this.ftpPassword; }
            set { this.ftpPassword = value; }
        }

        public string CompanyName
        {
            get { return this.companyName; }
            set { this.companyName = value; }
        }

        public System.DateTime VehicleLastActivity
        {
            get { return this.vehicleLastActivity; }
            set { this.vehicleLastActivity = value; }
        }

        public int VehicleRefresh
        {
            get { return this.vehicleRefresh; }
            set { this.vehicleRefresh = value; }
        }

        public string VehicleName
        {
            get { return this.vehicleName; }
            set { this.vehicleName = value; }
        }

        public string VehicleValue
        {
            get { return this.vehicleValue; }
            set { this.vehicleValue = value; }
        }
    }

    /// <summary>
    /// Request type of the Service_UploadFirmware binding, pairing the service credentials with the
    /// file name and its content.
    /// </summary>
    public class Service_UploadFirmware_Request : App.Web.bbHttpAPIRequest
    {
        private string serviceUser;
        private string servicePassword;
        private string fileName;
        /// <summary>
        /// Stored as the same array reference the setter receives, so later changes to the caller's
        /// array are seen here.
        /// </summary>
        private byte[] data;

        public string ServiceUser
        {
            get { return this.serviceUser; }
            set { this.serviceUser = value; }
        }

        public string ServicePassword
        {
            get { return this.servicePassword; }
            set { this.servicePassword = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        public byte[] Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }

    /// <summary>
    /// Has no members of its own; any outcome of an upload travels only through what
    /// bbHttpAPIResponse provides.
    /// </summary>
    public class Service_UploadFirmware_Response : App.Web.bbHttpAPIResponse
    {
    }

    /// <summary>
    /// Request type of Service_ListFirmware; it carries only the credential pair, so the listing
    /// takes no filter.
    /// </summary>
    public class Service_ListFirmware_Request : App.Web.bbHttpAPIRequest
    {
        private string serviceUser;
        private string servicePassword;

        public string ServiceUser
        {
            get { return this.serviceUser; }
            set { this.serviceUser = value; }
        }

        public string ServicePassword
        {
            get { return this.servicePassword; }
            set { this.servicePassword = value; }
        }
    }

    public class Service_ListFirmware_Response : App.Web.bbHttpAPIResponse
    {
        /// <summary>
        /// Null until assigned; the setter keeps the caller's list instance rather than a copy.
        /// </summary>
        private System.Collections.Generic.List<string> fileNames;

        public System.Collections.Generic.List<string> FileNames
        {
            get { return this.fileNames; }
            set { this.fileNames = value; }
        }
    }

    /// <summary>
    /// Request type of Service_RemoveFirmware; the file to remove is named only by FileName, the
    /// same way upload names the file it sends.
    /// </summary>
    public class Service_RemoveFirmware_Request : App.Web.bbHttpAPIRequest
    {
        private string serviceUser;
        private string servicePassword;
        private string fileName;

        public string ServiceUser
        {
            get { return this.serviceUser; }
            set { this.serviceUser = value; }
        }

        public string ServicePassword
        {
            get { return this.servicePassword; }
            set { this.servicePassword = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
    }

    /// <summary>
    /// Empty like the upload response, so success or failure shows only through the base response
    /// type.
    /// </summary>
    public class Service_RemoveFirmware_Response : App.Web.bbHttpAPIResponse
    {
    }

    /// <summary>
    /// Static field initializers run once, when the type is first used, so every caller shares the
    /// same bbHttpMethod instances.
    /// </summary>
    public static class Controller_DBR
    {
        /// <summary>
        /// In each binding the generic arguments fix the accepted request and returned response
        /// types; the constructor argument is whatever the matching a.cz call returns.
        /// </summary>
        public static App.Web.bbHttpMethod<Admin_GetConfig_Request, Admin_GetConfig_Response> Admin_GetConfig = new App.Web.bbHttpMethod<Admin_GetConfig_Request, Admin_GetConfig_Response>(a.cz.뉨());
        public static App.Web.bbHttpMethod<Admin_SetConfig_Request, Admin_SetConfig_Response> Admin_SetConfig = new App.Web.bbHttpMethod<Admin_SetConfig_Request, Admin_SetConfig_Response>(a.cz.늌());
        public static App.Web.bbHttpMethod<Company_GetInfo_Request, Company_GetInfo_Response> Company_GetInfo = new App.Web.bbHttpMethod<Company_GetInfo_Request, Company_GetInfo_Response>(a.cz.늜());
        public static App.Web.bbHttpMethod<Company_GetFile_Request, Company_GetFile_Response> Company_GetFile = new App.Web.bbHttpMethod<Company_GetFile_Request, Company_GetFile_Response>(a.cz.늟());
        public static App.Web.bbHttpMethod<Company_Read_Request, Company_Read_Response> Company_Read = new App.Web.bbHttpMethod<Company_Read_Request, Company_Read_Response>(a.cz.뉽());
        public static App.Web.bbHttpMethod<Company_Write_Request, Company_Write_Response> Company_Write = new App.Web.bbHttpMethod<Company_Write_Request, Company_Write_Response>(a.cz.뉺());
        public static App.Web.bbHttpMethod<Service_Read_Request, Service_Read_Response> Service_Read = new App.Web.bbHttpMethod<Service_Read_Request, Service_Read_Response>(a.cz.닝());
        public static App.Web.bbHttpMethod<Service_Write_Request, Service_Write_Response> Service_Write = new App.Web.bbHttpMethod<Service_Write_Request, Service_Write_Response>(a.cz.늚());
        /// <summary>
        /// This and the three bindings below use the Service_ request and response types declared
        /// earlier in this namespace.
        /// </summary>
        public static App.Web.bbHttpMethod<Service_GetCompanyInfo_Request, Service_GetCompanyInfo_Response> Service_GetCompanyInfo = new App.Web.bbHttpMethod<Service_GetCompanyInfo_Request, Service_GetCompanyInfo_Response>(a.cz.닊());
        public static App.Web.bbHttpMethod<Service_UploadFirmware_Request, Service_UploadFirmware_Response> Service_UploadFirmware = new App.Web.bbHttpMethod<Service_UploadFirmware_Request, Service_UploadFirmware_Response>(a.cz.닋());
        public static App.Web.bbHttpMethod<Service_ListFirmware_Request, Service_ListFirmware_Response> Service_ListFirmware = new App.Web.bbHttpMethod<Service_ListFirmware_Request, Service_ListFirmware_Response>(a.cz.늹());
        public static App.Web.bbHttpMethod<Service_RemoveFirmware_Request, Service_RemoveFirmware_Response> Service_RemoveFirmware = new App.Web.bbHttpMethod<Service_RemoveFirmware_Request, Service_RemoveFirmware_Response>(a.cz.늴());
    }
}
