/*
 * Data contracts for the second-version licensing API. These are request and response classes
 * based on bbHttpAPIRequest and bbHttpAPIResponse, the token and binding shapes, details about the
 * client machine and user, and the error details for a license that was refused. String properties
 * start from d.dp.퀣(), and nested objects and collections are created up front, so most members
 * read as non-null. Controller_02 binds each request/response pair to a bbHttpMethod built from a
 * d.dp value.
 */
using System;
using System.Collections.Generic;

namespace lornerex.App.Server.Licensing_02.API
{
    /// <summary>
    /// This adds no members. It only gives the inherited offline request a type in this namespace,
    /// which LicenseManager returns.
    /// </summary>
    public class Token_OfflineRequest : lornerex.App.Server.Licensing.API.Token_OfflineRequest
    {
    }

    public class ClientInfo_02
    {
        public string MachineGuid { get; set; } = d.dp.퀣();
        public string PreviousMachineGuid { get; set; } = d.dp.퀣();
        public string MachineScope { get; set; } = d.dp.퀣();
        public string OsMachineId { get; set; } = d.dp.퀣();
        public string SmbiosUuid { get; set; } = d.dp.퀣();
        public string Manufacturer { get; set; } = d.dp.퀣();
        public string Model { get; set; } = d.dp.퀣();
        public string MachineName { get; set; } = d.dp.퀣();
        public bool OsServer { get; set; } = false;
        public string OsPlatform { get; set; } = d.dp.퀣();
        public string OsVersion { get; set; } = d.dp.퀣();
        /// <summary>
        /// Unlike the other members, MachineLastEvent starts as null and stays null unless
        /// something assigns it.
        /// </summary>
        public ClientMachineEvent_02 MachineLastEvent { get; set; } = null;
        public string MachineError { get; set; } = d.dp.퀣();
        public string UserName { get; set; } = d.dp.퀣();
        public string UserDomain { get; set; } = d.dp.퀣();
        public string UserKey { get; set; } = d.dp.퀣();
        /// <summary>
        /// -1 is the SessionId before one is assigned. IsRemote defaults to false.
        /// </summary>
        public int SessionId { get; set; } = -1;
        public string ClientName { get; set; } = d.dp.퀣();
        public string RunId { get; set; } = d.dp.퀣();
        public string LegacyInstanceID { get; set; } = d.dp.퀣();
        public bool IsRemote{ get; set; }
    }

    public class ClientMachineEvent_02
    {
        public string Time { get; set; } = d.dp.퀣();
        public string Event { get; set; } = d.dp.퀣();
        public string ID { get; set; } = d.dp.퀣();
        public string PreviousID { get; set; } = d.dp.퀣();
        public string Detail { get; set; } = d.dp.퀣();
    }

    public class Token_02
    {
        /// <summary>
        /// These two constants hold the Kind strings declared for online and offline tokens.
        /// </summary>
        public const string KIND_ONLINE = "online";
        public const string KIND_OFFLINE = "offline";

        /// <summary>
        /// Format starts at 2. Unset DateTime members stay at default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        public int Format { get; set; } = 2;
        public string TokenID { get; set; } = d.dp.퀣();
        public string Kind { get; set; } = d.dp.퀣();
        public string AppID { get; set; } = d.dp.퀣();
        public string LicenseNumber { get; set; } = d.dp.퀣();
        public bool Shared { get; set; }
        public string LicenseParams { get; set; } = d.dp.퀣();
        public int LicenseVersion { get; set; }
        public DateTime UtcIssued { get; set; }
        public DateTime UtcCredit { get; set; }
        public DateTime UtcExpiry { get; set; }
        public DateTime UtcLicenseCredit { get; set; }
        public int MaxMachines { get; set; }
        public int MaxTokens { get; set; }
        public int TokenMinutes { get; set; }
        /// <summary>
        /// Binding is created up front, so its four machine and user identifiers can be set without
        /// a null check.
        /// </summary>
        public Token_02_Binding Binding { get; set; } = new Token_02_Binding();
    }

    public class Token_02_Binding
    {
        public string MachineGuid { get; set; } = d.dp.퀣();
        public string OsMachineId { get; set; } = d.dp.퀣();
        public string SmbiosUuid { get; set; } = d.dp.퀣();
        public string UserKey { get; set; } = d.dp.퀣();
    }

    public class GetToken_02_Request : lornerex.App.Web.bbHttpAPIRequest
    {
        public string LicenseNumber { get; set; } = d.dp.퀣();
        public string AuthKey { get; set; } = d.dp.퀣();
        public string AppID { get; set; } = d.dp.퀣();
        public string AppVersion { get; set; } = d.dp.퀣();
        public string Workstation { get; set; } = d.dp.퀣();
        /// <summary>
        /// Client is created up front. Each string in it starts at the d.dp.퀣() default until it is
        /// filled in.
        /// </summary>
        public ClientInfo_02 Client { get; set; } = new ClientInfo_02();
    }

    public class GetToken_02_Response : lornerex.App.Web.bbHttpAPIResponse
    {
        /// <summary>
        /// TokenData and Signature start as empty arrays rather than null. ErrorLicenseInfo stays
        /// null unless the response sets it.
        /// </summary>
        public byte[] TokenData { get; set; } = Array.Empty<byte>();
        public byte[] Signature { get; set; } = Array.Empty<byte>();
        public ErrorLicenseInfo ErrorLicenseInfo { get; set; } = null;
    }

    public class ErrorLicenseInfo
    {
        public bool Shared { get; set; } = false;
        public string LicenseParams { get; set; } = d.dp.퀣();
        public DateTime UtcLicenseCredit { get; set; }
        public int MaxMachines { get; set; }
        public int MaxTokens { get; set; }
        public int Used { get; set; }
        /// <summary>
        /// Users starts as an empty list, so a caller can enumerate it even when no users are
        /// present.
        /// </summary>
        public List<ErrorLicenseUser> Users { get; set; } = new List<ErrorLicenseUser>();
    }
       
    public class ErrorLicenseUser
    {
        public DateTime UtcLastSeen { get; set; }
        public string UserName { get; set; } = d.dp.퀣();
        public string MachineName { get; set; } = d.dp.퀣();
        public string ClientName { get; set; } = d.dp.퀣();
        /// <summary>
        /// IsOfflineFile defaults to false, and UtcLastSeen and UtcCredit start at
        /// DateTime.MinValue.
        /// </summary>
        public bool IsOfflineFile { get; set; } = false;
        public DateTime UtcCredit { get; set; }
    }

    public class ReleaseToken_02_Request : lornerex.App.Web.bbHttpAPIRequest
    {
        public string LicenseNumber { get; set; } = d.dp.퀣();
        public string AuthKey { get; set; } = d.dp.퀣();
        public string AppID { get; set; } = d.dp.퀣();
        public string TokenID { get; set; } = d.dp.퀣();
        public ClientInfo_02 Client { get; set; } = new ClientInfo_02();
    }

    /// <summary>
    /// This adds no members beyond bbHttpAPIResponse.
    /// </summary>
    public class ReleaseToken_02_Response : lornerex.App.Web.bbHttpAPIResponse
    {
    }

    public class GetMyLicense_02_Request : lornerex.App.Web.bbHttpAPIRequest
    {
        public string AppID { get; set; } = d.dp.퀣();
        public ClientInfo_02 Client { get; set; } = new ClientInfo_02();
        /// <summary>
        /// Unlike GetToken_02_Request, this request carries no AuthKey or Workstation. Its response
        /// type, GetMyLicense_Response, comes from the Licensing.API namespace.
        /// </summary>
        public string LicenseNumber { get; set; } = d.dp.퀣();
    }

    public class TrialStart_02_Request : lornerex.App.Web.bbHttpAPIRequest
    {
        public string AppID { get; set; } = d.dp.퀣();
        public ClientInfo_02 Client { get; set; } = new ClientInfo_02();
    }

    public class TrialStart_02_Response : lornerex.App.Web.bbHttpAPIResponse
    {
        public string Ticket { get; set; } = d.dp.퀣();
        /// <summary>
        /// UtcExpiry stays at DateTime.MinValue unless the response sets it.
        /// </summary>
        public DateTime UtcExpiry { get; set; }
    }

    public class OfflineTokens_02 : lornerex.App.Server.Licensing.API.OfflineTokens
    {
        /// <summary>
        /// Tokens02 starts empty and holds version-2 token responses by string key, next to the
        /// members inherited from OfflineTokens.
        /// </summary>
        public Dictionary<string,GetToken_02_Response> Tokens02 { get;set; } = new Dictionary<string, GetToken_02_Response>();
    }
   
    public static class Controller_02
    {
        /// <summary>
        /// Each method object is built once, when Controller_02 is first used, from its own d.dp
        /// value. GetVersion and GetMyLicense reuse request or response types from the
        /// Licensing.API namespace.
        /// </summary>
        public static lornerex.App.Web.bbHttpMethod<GetToken_02_Request, GetToken_02_Response> GetToken = new lornerex.App.Web.bbHttpMethod<GetToken_02_Request, GetToken_02_Response>(d.dp.쿵큀());
        public static lornerex.App.Web.bbHttpMethod<lornerex.App.Server.Licensing.API.GetVersion_Request, lornerex.App.Server.Licensing.API.GetVersion_Response> GetVersion = new lornerex.App.Web.bbHttpMethod<lornerex.App.Server.Licensing.API.GetVersion_Request, lornerex.App.Server.Licensing.API.GetVersion_Response>(d.dp.쿵퀓());
        public static lornerex.App.Web.bbHttpMethod<ReleaseToken_02_Request, ReleaseToken_02_Response> ReleaseToken = new lornerex.App.Web.bbHttpMethod<ReleaseToken_02_Request, ReleaseToken_02_Response>(d.dp.쿵큩());
        public static lornerex.App.Web.bbHttpMethod<GetMyLicense_02_Request, lornerex.App.Server.Licensing.API.GetMyLicense_Response> GetMyLicense = new lornerex.App.Web.bbHttpMethod<GetMyLicense_02_Request, lornerex.App.Server.Licensing.API.GetMyLicense_Response>(d.dp.쿵퀹());
        public static lornerex.App.Web.bbHttpMethod<TrialStart_02_Request, TrialStart_02_Response> TrialStart = new lornerex.App.Web.bbHttpMethod<TrialStart_02_Request, TrialStart_02_Response>(d.dp.쿵큍());
    }
}
