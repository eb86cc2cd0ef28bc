/*
 * Defines the request, response and record types of a token-based licensing HTTP API, plus a
 * Controller that binds three request/response pairs to the names "token", "version" and
 * "myLicense". A GetToken_Request carries the license number, auth key and machine details. A
 * GetToken_Response returns a Token with a Signature byte array and a Token_Machine with its own
 * MachineSignature. OfflineTokens bundles such responses under string keys together with a license
 * number and auth key, and OfflineTokens_Info pairs a bundle with a filename. Strings default to
 * empty and byte arrays to empty arrays, so only the nullable members start as null.
 */
#region bdotnet/core/bbLicense/App.Serrver/API.cs
using System;
using System.Collections.Generic;

namespace lornerex.App.Server.Licensing.API
{
	public class Token_OfflineRequest
	{
		public string Filename {get;set;}="";
		/// <summary>
		/// Data starts as an empty array rather than null and holds the bytes paired with Filename.
		/// </summary>
		public byte[] Data {get;set;}=[];
	}

	public class Token
	{
		public string QuickSearchIndex		{get;set;}="";
		public string InstanceID			{get;set;}="";
		public string AppID					{get;set;}="";
		public string LicenseNumber			{get;set;}="";
		public string LicenseParams			{get;set;}="";

		/// <summary>
		/// The Utc prefix marks these as UTC times, but a default DateTime has an unspecified kind,
		/// so callers must assign UTC values to keep the three comparable.
		/// </summary>
		public DateTime	UtcCredit			{get;set;}
		public DateTime	UtcExpiry			{get;set;}
		public DateTime	UtcLicenseCredit	{get;set;}
		public int		LicenseVersion		{get;set;}
		public int		MaxMachines			{get;set;}
		public int		MaxTokens			{get;set;}
		/// <summary>
		/// TokenMinutes, MaxTokens and MaxMachines are plain ints, and these classes enforce no
		/// range on them.
		/// </summary>
		public int		TokenMinutes		{get;set;}
	}


	public class Token_Machine
	{
		public string OsMachineId		{get;set;}="";
		public string MachineName		{get;set;}="";
		public string UserName			{get;set;}="";
		public string MACAddress		{get;set;}="";
		public byte[] TokenSignature	{get;set;}=[];
	}


	public class GetToken_Request:lornerex.App.Web.bbHttpAPIRequest
	{
		/// <summary>
		/// RequestedMinutes defaults to 0 when a request leaves it unset.
		/// </summary>
		public int RequestedMinutes		{get;set;}

		public string QuickSearchIndex	{get;set;}="";
		public string LicenseNumber		{get;set;}="";
		public string AuthKey			{get;set;}="";
		public string InstanceID		{get;set;}="";
		public string AppID				{get;set;}="";
		public string OsMachineId		{get;set;}="";
		public string MachineName		{get;set;}="";
		public string UserName			{get;set;}="";
		public string MACAddress		{get;set;}="";
		public string Workstation		{get;set;}="";
	}


	public class GetToken_Response:lornerex.App.Web.bbHttpAPIResponse
	{
		/// <summary>
		/// All four members are nullable and start as null, so a response can be built without a
		/// token, and readers must check each member before use.
		/// </summary>
		public Token		?Token				{get;set;}
		public byte[]		?Signature			{get;set;}
		public Token_Machine?Machine			{get;set;}
		public byte[]		?MachineSignature	{get;set;}
	}


	public class GetVersion_Request:lornerex.App.Web.bbHttpAPIRequest
	{
		public string LicenseNumber	{get;set;}="";
		public string AuthKey		{get;set;}="";
	}


	public class GetVersion_Response:lornerex.App.Web.bbHttpAPIResponse
	{
		public int Version {get;set;}
	}


	public class GetMyLicense_Request:lornerex.App.Web.bbHttpAPIRequest
	{
		public string AppID		{get;set;}="";
		public string InstanceID{get;set;}="";
	}

	public class GetMyLicense_Response:lornerex.App.Web.bbHttpAPIResponse
	{
		public bool     Found           {get;set;}
		public bool     Activated       {get;set;}
		public bool     IsTrial         {get;set;}
		/// <summary>
		/// Credit is nullable so that "no credit date" can be told apart from a real date; the
		/// flags default to false and the strings to empty.
		/// </summary>
		public DateTime?Credit          {get;set;}
		public string   LicenseNumber   {get;set;}="";
		public string   AuthKey         {get;set;}="";
		public string   Email           {get;set;}="";
		public string   ClassName       {get;set;}="";
		public string   Message         {get;set;}="";
	}

	#endregion

	#region	d.dts/platform/app/bbx.Server.Licensing.API/Base/User.cs
	public class User
	{
		public String				Email	{get;set;}="";
		public String				Password{get;set;}="";
		public List<string>			Rights	{get;set;}=[];
		public List<string>			AppIDs	{get;set;}=[];
		public Dictionary<string,string> Prms{get;set;}=new();
	}
	#endregion

	#region d.dts/platform/app/bbx.Server.Licensing.API/Users/OfflineTokens.cs
	public class OfflineTokens
	{
		public string							LicenseNumber	{get;set;}="";
		public string							AuthKey			{get;set;}="";
		/// <summary>
		/// Tokens maps a string key to a whole GetToken_Response, keeping each token's signatures
		/// with it. Assigning through the indexer to an existing key replaces the earlier response,
		/// while Add with a duplicate key throws.
		/// </summary>
		public Dictionary<string,GetToken_Response> Tokens		{get;set;}=new();
	}

	public class OfflineTokens_Info
	{
		public string				Filename	{get;set;}="";
		public OfflineTokens		Bundle		{get;set;}=new OfflineTokens();
	}
	#endregion

	#region d.dts/platform/app/bbx.Server.Licensing.API/Control.cs
	public static class Controller
	{
		/// <summary>
		/// Each field is one shared static instance built with its name, and its generic arguments
		/// tie that name to its request and response types.
		/// </summary>
		public static lornerex.App.Web.bbHttpMethod<GetToken_Request,GetToken_Response>		GetToken		=new("token");
		public static lornerex.App.Web.bbHttpMethod<GetVersion_Request,GetVersion_Response>	GetVersion		=new("version");
		public static lornerex.App.Web.bbHttpMethod<GetMyLicense_Request,GetMyLicense_Response>GetMyLicense	=new("myLicense");
	}
	#endregion
}
