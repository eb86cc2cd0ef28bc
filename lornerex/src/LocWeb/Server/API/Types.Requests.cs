namespace lornerex.LocWeb.Server.API
{
	using System;
	using lornerex.App.Web;

	/// <summary>
	/// Translation lookup / update: source text in the source language, target language and text,
	/// and the application key the text belongs to.
	/// </summary>
	public class Translate_Request : bbHttpAPIRequest
	{
		public string USER_NAME {get;set;}
		public string USER_PASSWORD {get;set;}
		public string SOURCE_LOC_CODE {get;set;}
		public string SOURCE_TEXT {get;set;}
		public string TARGET_LOC_CODE {get;set;}
		public string TARGET_TEXT {get;set;}
		public string TARGET_APP_NAME {get;set;}
		public Int64 TARGET_APP_VERSION {get;set;}
		public string TARGET_APP_KEY {get;set;}
	}

	/// <summary>
	/// Signs the translator in; this request names the password field USER_PASS.
	/// </summary>
	public class SetUser_Request : bbHttpAPIRequest
	{
		public string USER_NAME {get;set;}
		public string USER_PASS {get;set;}
	}

	public class SetUser_Response : bbHttpAPIResponse
	{
	}
}
