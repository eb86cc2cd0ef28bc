/*
 * Defines plain data classes for a user and license administration API, each operation pairing a
 * _Request class with a _Response class. The user and license management requests carry the
 * caller's Email and Password beside their payload. The license info, activate and online-open
 * requests instead identify themselves by license number, app ID and an instance or machine ID.
 * Every response starts with Result preset to bbApi.acOk, so only a different outcome needs to
 * overwrite it. JapiUser and JapiLicense are the shared records nested inside these messages.
 */
#region bdotnet/core/bbLicense/App.Serrver/API_Japi.cs
using System;
using System.Collections.Generic;

namespace lornerex.App.Server.Japi
{
	#region JapiUser
	public class JapiUser
	{
		public string		  Email		{get;set;}
		public string		  Password	{get;set;}
		/// <summary>
		/// Rights, AppIDs and Prms start empty rather than null, so a new user can be filled in
		/// without null checks.
		/// </summary>
		public List<string>	  Rights	{get;set;}=new List<string>();
		public List<string>	  AppIDs	{get;set;}=new List<string>();
		public Dictionary<string,string> Prms{get;set;}=new Dictionary<string,string>();
	}
	#endregion

	#region JapiUserCreate
	public class JapiUserCreate_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
		/// <summary>
		/// Email and Password sit beside the nested User, which has its own Email and Password, so
		/// the two pairs are separate values that can differ.
		/// </summary>
		public JapiUser		User		{get;set;}
	}

	public class JapiUserCreate_Response
	{
		public string		Result		{get;set;}=bbApi.acOk;
	}
	#endregion

	#region	JapiUserUpdate
	public class JapiUserUpdate_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
		public JapiUser		User		{get;set;}
	}

	public class JapiUserUpdate_Response
	{
		public string		Result		{get;set;}=bbApi.acOk;
	}
	#endregion

	#region	JapiUserDelete
	public class JapiUserDelete_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
		/// <summary>
		/// UserEmail is a value separate from the Email and Password pair at the top of the
		/// request.
		/// </summary>
		public string		UserEmail	{get;set;}
	}

	public class JapiUserDelete_Response
	{
		public string		Result		{get;set;}=bbApi.acOk;
	}
	#endregion

	#region	JapiUserList
	public class JapiUserList_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
		public string		Search		{get;set;}
	}

	public class JapiUserList_Response
	{
		public string			Result		{get;set;}=bbApi.acOk;
		public List<JapiUser>	Users		{get;set;}=new List<JapiUser>();
	}
	#endregion

	#region	JapiUserLogin
	public class JapiUserLogin_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
	}

	public class JapiUserLogin_Response
	{
		public string		Result		{get;set;}=bbApi.acOk;
	}
	#endregion

	#region	JapiLicense
	public class JapiLicenseActivation
	{
		public	string	MachineGuid		{get;set;}
		public	string	MachineName		{get;set;}
	}

	public class JapiLicenseInstance
	{
		public	string	InstanceID		{get;set;}
		/// <summary>
		/// Each instance has its own Credit time, separate from the license-wide Credit on
		/// JapiLicense.
		/// </summary>
		public	DateTime	Credit		{get;set;}
	}

	public class JapiLicense
	{
		public string						Number			{get;set;}
		public DateTime						DatCreate		{get;set;}
		public string						App				{get;set;}
		public bool							Online			{get;set;}
		public string						Email			{get;set;}
		/// <summary>
		/// Instances is a plain count kept apart from the ActiveInstances list, and nothing in
		/// these classes keeps the two consistent.
		/// </summary>
		public int							Instances		{get;set;}
		/// <summary>
		/// Credit defaults to the UTC time at which the object is constructed, unlike
		/// JapiLicenseInfo_Response, where Credit starts at DateTime.MinValue.
		/// </summary>
		public DateTime						Credit			{get;set;}=DateTime.UtcNow;
		public Dictionary<string,string>	Params			{get;set;}=new Dictionary<string,string>();
		public List<JapiLicenseActivation>	Activations		{get;set;}=new List<JapiLicenseActivation>();
		public List<JapiLicenseInstance>	ActiveInstances	{get;set;}=new List<JapiLicenseInstance>();
	}

	public class JapiLicenseCreate_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
		/// <summary>
		/// License starts as an empty JapiLicense, so the nested object exists even when a request
		/// is built without one.
		/// </summary>
		public JapiLicense	License		{get;set;}=new JapiLicense();
	}

	public class JapiLicenseCreate_Response
	{
		public string		Result		{get;set;}=bbApi.acOk;
		public JapiLicense	License		{get;set;}=new JapiLicense();
	}


	public class JapiLicenseUpdate_Request
	{
		public string		Email		{get;set;}
		public string		Password	{get;set;}
		public JapiLicense	License		{get;set;}=new JapiLicense();
	}

	public class JapiLicenseUpdate_Response
	{
		public string		Result		{get;set;}=bbApi.acOk;
	}


	public class JapiLicenseList_Request
	{
		public string				Email		{get;set;}
		public string				Password	{get;set;}
		public string				Search		{get;set;}
		/// <summary>
		/// Besides Search, this request also carries a Licenses list, which starts empty.
		/// </summary>
		public	List<JapiLicense>	Licenses	{get;set;}=new List<JapiLicense>();
	}

	public class JapiLicenseList_Response
	{
		public string					Result		{get;set;}=bbApi.acOk;
		public	List<JapiLicense>		Licenses	=new List<JapiLicense>();
	}
	#endregion

	#region JapiLicenseInfo
	public class JapiLicenseInfo_Request
	{
		public string		LicenseNumber	{get;set;}
		public string		AppID			{get;set;}
		public string		InstanceID		{get;set;}
	}

	public class JapiLicenseInfo_Response
	{
		public string		Result				{get;set;}=bbApi.acOk;
		public	bool		IsOnlineLicense		{get;set;}
		/// <summary>
		/// Credit starts at DateTime.MinValue, so a response that is never given a credit reports
		/// the earliest representable date rather than the current time.
		/// </summary>
		public	DateTime	Credit				{get;set;}=DateTime.MinValue;
	}
	#endregion

	#region JapiLicenseActivate
	public class JapiLicenseActivate_Request
	{
		public string		LicenseNumber		{get;set;}
		public string		AppID				{get;set;}
		public string		MachineID			{get;set;}
		/// <summary>
		/// Activation carries no Email, so OptionalPassword is its only password field.
		/// </summary>
		public string		OptionalPassword	{get;set;}
	}

	public class JapiLicenseActivate_Response
	{
		public string		Result			{get;set;}=bbApi.acOk;
	}
	#endregion

	#region JapiOnlineLicenseOpen
	public class JapiOnlineLicenseOpen_Request
	{
		public string		LicenseNumber		{get;set;}
		public string		AppID				{get;set;}
		public string		InstanceID			{get;set;}
		/// <summary>
		/// The open request carries InstanceID, the same kind of key as
		/// JapiLicenseInstance.InstanceID, where the activate request carries MachineID instead.
		/// </summary>
		public string		OptionalPassword	{get;set;}
	}
	#endregion
}
#endregion
