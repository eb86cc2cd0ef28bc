/*
 * Defines the request and response shapes for a localization web API and ties each route under
 * /api/locweb to its request and response types. Translation carries one stored translation along
 * with its app, key, user and comment fields. The response types return lists of these, and each
 * list starts empty so a caller can add to it without a null check. Controller_LocWeb holds one
 * static bbHttpMethod per route, each built from its path string.
 */
namespace lornerex.LocWeb.Server.API
{
	using System;
	using System.Collections.Generic;
	using lornerex.App.Web;

	public class Translation
	{
		public Int64 ID {get;set;}
		public string USER {get;set;}
		public string DEFAULT_TEXT {get;set;}
		public string LOC_CODE {get;set;}
		public DateTime CAS {get;set;}
		public string TEXT {get;set;}
		public string APP_NAME {get;set;}
		public Int64 APP_VERSION {get;set;}
		public string APP_KEY {get;set;}
		public string APP_USER {get;set;}
		public string COMMENT {get;set;}
	}

	public class Translate_Response : bbHttpAPIResponse
	{
		public string LOC_CODE {get;set;}
		public string TEXT {get;set;}
		public List<Translation> TRANSLATIONS {get;set;} = new List<Translation>();
	}

	/// <summary>
	/// Inherits every property of Translate_Request and adds none, so an update call sends the same
	/// payload shape as a translate call and differs only in route and response type.
	/// </summary>
	public class TranslationUpdate_Request : Translate_Request
	{
	}

	public class TranslationUpdate_Response : bbHttpAPIResponse
	{
	}

	public class TranslationDelete_Request : bbHttpAPIRequest
	{
		/// <summary>
		/// The delete, changes and app-key requests each carry USER_NAME and USER_PASSWORD next to
		/// their own parameters.
		/// </summary>
		public string USER_NAME {get;set;}
		public string USER_PASSWORD {get;set;}
		public Int64 ID_DIC_TRANS {get;set;}
	}

	public class TranslationDelete_Response : bbHttpAPIResponse
	{
	}

	public class TranslationChanges_Request : bbHttpAPIRequest
	{
		public string USER_NAME {get;set;}
		public string USER_PASSWORD {get;set;}
	}

	public class TranslationChange
	{
		public string LOC_CODE {get;set;}
		public DateTime CHANGED {get;set;} = DateTime.MinValue;
	}

	public class TranslationChanges_Response : bbHttpAPIResponse
	{
		public List<TranslationChange> CHANGES {get;set;} = new List<TranslationChange>();
	}

	public class AppKeyTranslations_Request : bbHttpAPIRequest
	{
		public string USER_NAME {get;set;}
		public string USER_PASSWORD {get;set;}
		public string APP_NAME {get;set;}
		public Int64 APP_VERSION {get;set;}
		public DateTime MIN_DAT_CHANGE {get;set;} = DateTime.MinValue;
	}

	public class AppKeyTranslations_Response : bbHttpAPIResponse
	{
		/// <summary>
		/// Has the same fields as Translate_Response but stays a distinct type, so the
		/// AppKeyTranslations route has its own response type.
		/// </summary>
		public string LOC_CODE {get;set;}
		public string TEXT {get;set;}
		public List<Translation> TRANSLATIONS {get;set;} = new List<Translation>();
	}

	public static class Controller_LocWeb
	{
		/// <summary>
		/// Each field is created once when the class is first used, and its generic arguments bind
		/// a path to one request/response pair, so pairing a route with the wrong types fails at
		/// compile time.
		/// </summary>
		public static bbHttpMethod<SetUser_Request,SetUser_Response> SetUser = new bbHttpMethod<SetUser_Request, SetUser_Response>("/api/locweb/SetUser");
		public static bbHttpMethod<Translate_Request,Translate_Response> Translate = new bbHttpMethod<Translate_Request, Translate_Response>("/api/locweb/Translate");
		public static bbHttpMethod<TranslationUpdate_Request,TranslationUpdate_Response> TranslationUpdate = new bbHttpMethod<TranslationUpdate_Request, TranslationUpdate_Response>("/api/locweb/TranslationUpdate");
		public static bbHttpMethod<TranslationDelete_Request,TranslationDelete_Response> TranslationDelete = new bbHttpMethod<TranslationDelete_Request, TranslationDelete_Response>("/api/locweb/TranslationDelete");
		public static bbHttpMethod<TranslationChanges_Request,TranslationChanges_Response> TranslationChanges = new bbHttpMethod<TranslationChanges_Request, TranslationChanges_Response>("/api/locweb/TranslationChanges");
		public static bbHttpMethod<AppKeyTranslations_Request,AppKeyTranslations_Response> AppKeyTranslations = new bbHttpMethod<AppKeyTranslations_Request, AppKeyTranslations_Response>("/api/locweb/AppKeyTranslations");
	}
}
