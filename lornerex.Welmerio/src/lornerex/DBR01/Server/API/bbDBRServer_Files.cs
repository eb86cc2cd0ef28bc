/*
 * Defines the data carried by the server's HTTP API calls. Request types derive from
 * bbHttpAPIRequest and carry credentials and call arguments, and response types derive from
 * bbHttpAPIResponse and carry results. CompanyInfo bundles a company's PIN with per-vehicle state
 * and a file list, and Company_GetInfo_Response returns it.
 */
using System;
using System.Collections.Generic;
using lornerex.XML;
using lornerex.App.Web;

namespace lornerex.DBR01.Server.API
{
    public class CompanyVehicleInfo
    {
        public int Index { get; set; }
        public DateTime LastActivity { get; set; }
        public int Refresh { get; set; }
        public string Value { get; set; }
    }

    public class CompanyFileInfo
    {
        public int Index { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>
    /// Snapshot of one company for a client. Both lists start empty rather than null, so callers
    /// can iterate them without a null check.
    /// </summary>
    public class CompanyInfo
    {
        public string PIN { get; set; }
        public List<CompanyVehicleInfo> Vehicles { get; set; } = new List<CompanyVehicleInfo>();
        public List<CompanyFileInfo> Files { get; set; } = new List<CompanyFileInfo>();

        /// <summary>
        /// Linear scan that returns the first entry with this index, or null when none matches or
        /// the list is empty.
        /// </summary>
        public CompanyVehicleInfo FindVehicle(int index)
        {
            foreach (var veh in Vehicles)
            {
                if (veh.Index == index) return veh;
            }
            return null;
        }

    }




    // Admin

    public class Admin_GetConfig_Request : bbHttpAPIRequest
    {
        /// <summary>
        /// Admin calls authenticate with their own User and Password pair, separate from the
        /// company and service credentials used by the calls below.
        /// </summary>
        public string User { get; set; } = "<user>";
        public string Password { get; set; } = "<password>";
    }
    public class Admin_GetConfig_Response : bbHttpAPIResponse
    {
        public string XML { get; set; }
    }
    public class Admin_SetConfig_Request : bbHttpAPIRequest
    {
        public string User { get; set; } = "<user>";
        public string Password { get; set; } = "<password>";
        /// <summary>
        /// The configuration to apply, as XML text. It defaults to an empty string.
        /// </summary>
        public string XML { get; set; } = "";
    }
    public class Admin_SetConfig_Response : bbHttpAPIResponse
    {

    }




    public class Company_GetInfo_Request : bbHttpAPIRequest
    {
        public string CompanyUser { get; set; } = "<user>";
        public string CompanyPassword { get; set; } = "<password>";
        public bool RefreshFolder { get; set; } = false;
    }
    public class Company_GetInfo_Response : bbHttpAPIResponse
    {
        public CompanyInfo Info { get; set; }
    }

    /// <summary>
    /// Names a file by FileName together with a vehicle Index. The file contents come back as raw
    /// bytes in FileData.
    /// </summary>
    public class Company_GetFile_Request : bbHttpAPIRequest
    {
        public int Index { get; set; }
        public string CompanyUser { get; set; }
        public string CompanyPassword { get; set; }
        public string FileName { get; set; }
    }
    public class Company_GetFile_Response : bbHttpAPIResponse
    {
        public byte[] FileData { get; set; }
    }



    /// <summary>
    /// Company read and write calls address a vehicle by Index and authenticate with company
    /// credentials. The read reply carries Refresh and Value, the same fields CompanyVehicleInfo
    /// holds for each vehicle.
    /// </summary>
    public class Company_Read_Request : bbHttpAPIRequest
    {
        public int Index { get; set; }
        public string CompanyUser { get; set; }
        public string CompanyPassword { get; set; }
    }
    public class Company_Read_Response : bbHttpAPIResponse
    {
        public int Refresh { get; set; }
        public string Value { get; set; }
    }

    public class Company_Write_Request : bbHttpAPIRequest
    {
        public int Index { get; set; }
        public string CompanyUser { get; set; }
        public string CompanyPassword { get; set; }
        public string Value { get; set; }
    }

    public class Company_Write_Response : bbHttpAPIResponse
    {

    }

    /// <summary>
    /// Service calls mirror the company read and write pair but authenticate with ServiceUser and
    /// ServicePassword.
    /// </summary>
    public class Service_Read_Request : bbHttpAPIRequest
    {
        public int Index { get; set; }
        public string ServiceUser { get; set; }
        public string ServicePassword { get; set; }
    }
    public class Service_Read_Response : bbHttpAPIResponse
    {
        public int Refresh { get; set; }
        public string Value { get; set; }
    }

    public class Service_Write_Request : bbHttpAPIRequest
    {
        public int Index { get; set; }
        public string ServiceUser { get; set; }
        public string ServicePassword { get; set; }
        public string Value { get; set; }
    }

    public class Service_Write_Response : bbHttpAPIResponse
    {

    }
    /// <summary>
    /// Asks for company information by vehicle Index, authenticated with service credentials.
    /// </summary>
    public class Service_GetCompanyInfo_Request : bbHttpAPIRequest
    {
        public int Index { get; set; }
        public string ServiceUser { get; set; }
        public string ServicePassword { get; set; }
    }
}
