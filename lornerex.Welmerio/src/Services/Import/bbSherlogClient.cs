/*
 * Wraps an HTTP JSON service that lists and downloads driver card and vehicle data files. Each
 * public call builds a bbSherlogRequest and posts it through PostWithoutDataAsync, using an HTTP
 * client shared per base URL. The response is checked in order: HTTP status, then content type,
 * then the service State. Any failure becomes a bbSherlogException. Returned bbSherlogFile records
 * carry WCF-style dates and binary data, which the helpers below decode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using lornerex.App.Web;

namespace lornerex.Welmerio.Services.Import
{
	/// <summary>
	/// Klient online služby Sherlog pro stahování datových souborů
	/// řidičských karet a vozidel.
	/// </summary>
	public class bbSherlogClient
	{
		/// <summary>
		/// Used whenever the constructor gets a null, empty or whitespace base URL.
		/// </summary>
		public const string DEFAULT_URL = "https://carcontrol.o2.cz/ssl/interface/Welmerio.svc/";
		/// <summary>
		/// DownloadPeriodAsync passes Math.Min(maxCount, MAX_COUNT), so a requested 5000 is sent as
		/// 2000.
		/// </summary>
		public const int MAX_COUNT = 2000;

		public const int TYPE_DRIVER_CARD = 1;  // datové soubory řidičské karty
		public const int TYPE_VEHICLE = 2;      // datové soubory jízd vozidla

		/// <summary>
		/// Trimmed and always ending in "/"; also the key into _clients.
		/// </summary>
		private readonly string _baseUrl;
		private readonly string _userName;
		private readonly string _password;
		/// <summary>
		/// Static, so all instances with the same base URL share one client; guarded by lock in
		/// GetClient, and the shown code never removes entries.
		/// </summary>
		private static readonly Dictionary<string, bbHttpSharedClient> _clients = new Dictionary<string, bbHttpSharedClient>();
		/// <summary>
		/// Used only for request serialization: null properties are left out, so each operation
		/// sends only the fields it set.
		/// </summary>
		private static readonly JsonSerializerOptions _json = new JsonSerializerOptions
		{
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
		};

		public bbSherlogClient(string baseUrl, string userName, string password)
		{
			if (string.IsNullOrWhiteSpace(baseUrl)) baseUrl = DEFAULT_URL;
			baseUrl = baseUrl.Trim();
			// Operation names are appended directly, so the trailing slash is required:
			// ".../Welmerio.svc" plus "Available" would otherwise give ".../Welmerio.svcAvailable". It
			// also gives the same cache key for both spellings of one URL.
			if (!baseUrl.EndsWith("/")) baseUrl += "/";
			_baseUrl = baseUrl;
			// Null credentials are sent as empty strings, never as omitted properties.
			_userName = userName ?? "";
			_password = password ?? "";
		}

		private bbHttpSharedClient GetClient()
		{
			// The dictionary is shared across threads, and the lock stops two callers creating two
			// clients for one URL.
			lock (_clients)
			{
				bbHttpSharedClient client;
				if (!_clients.TryGetValue(_baseUrl, out client))
				{
					client = new bbHttpSharedClient(_baseUrl);
					_clients[_baseUrl] = client;
				}
				return client;
			}
		}

		/// <summary>
		/// Serializes the request and posts it to _baseUrl + operation, then turns the reply into a
		/// file list or throws. The order of checks matters: a non-JSON error body must be caught
		/// before DeserializeAsync would fail on it.
		/// </summary>
		private async Task<List<bbSherlogFile>> PostWithoutDataAsync(string operation, bbSherlogRequest request)
		{
			string json = JsonSerializer.Serialize(request, _json);
			using (StringContent content = new StringContent(json, Encoding.UTF8, "application/json"))
			using (HttpResponseMessage response = await GetClient().GetClient().PostAsync(_baseUrl + operation, content))
			{
				// Transport failures use State -1 so callers can tell them from service states.
				if (!response.IsSuccessStatusCode) throw new bbSherlogException(-1, "Online zaplava kartogramu " + operation + " selhala, HTTP " + (int)response.StatusCode + " (" + response.ReasonPhrase);
				// A missing Content-Type gives "", which fails the json test below.
				string contentType = response.Content.Headers.ContentType != null ? response.Content.Headers.ContentType.MediaType ?? "" : "";
				if (!contentType.Contains("json"))
				{
					// For a non-JSON reply, pulls the text of an XML faultstring element, if any,
					// into the message.
					Match error = Regex.Match(await response.Content.ReadAsStringAsync(), "<faultstring[^>]*>([^<]*)</faultstring>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
					throw new bbSherlogException(-1, "Online zaplava kartogramu " + operation + " vratila chybu " + contentType + (error.Success ? ": " + error.Groups[1].Value : "") + ".");
				}
				using (Stream responseStream = await response.Content.ReadAsStreamAsync())
				{
					// Uses default options, not _json, so response property names must match the
					// C# names exactly.
					bbSherlogResponse result = await JsonSerializer.DeserializeAsync<bbSherlogResponse>(responseStream);
					if (result == null) throw new bbSherlogException(-1, "Online zaplava kartogramu " + operation + " vratila prazdnou odpoved.");
					// E.g. State 2 throws with State 2 and the text "byly stazeny vsechny
					// soubory".
					if (result.State != 0) throw new bbSherlogException(result.State, "Online zaplava kartogramu " + operation + " vratila " + StateToText(result.State) + " (" + result.State + ").");
					// A missing Files array gives an empty list, never null.
					return result.Files ?? new List<bbSherlogFile>();
				}
			}
		}

		/// <summary>Seznam souborů dostupných na serveru.</summary>
		public async Task<List<bbSherlogFile>> AvailableAsync(int scope)
		{
			// Scope is set, and MaxCount, From, To and Files stay null, so they are not sent.
			bbSherlogRequest request = new bbSherlogRequest
			{
				Username = _userName,
				UserPassword = _password,
				Scope = scope
			};
			return await PostWithoutDataAsync("Available", request);
		}

		/// <summary>Stáhne zadané soubory.</summary>
		public async Task<List<bbSherlogFile>> DownloadNewAsync(IEnumerable<bbSherlogFileKey> files)
		{
			// Copies the keys at once; Scope stays null and is omitted.
			bbSherlogRequest request = new bbSherlogRequest
			{
				Username = _userName,
				UserPassword = _password,
				Files = new List<bbSherlogFileKey>(files)
			};
			return await PostWithoutDataAsync("DownloadNew", request);
		}

		/// <summary>Stažení souborů za časové období; maxCount je shora omezen
		/// hodnotou MAX_COUNT.</summary>
		public async Task<List<bbSherlogFile>> DownloadPeriodAsync(DateTime from, DateTime to, int scope, int maxCount)
		{
			bbSherlogRequest request = new bbSherlogRequest
			{
				Username = _userName,
				UserPassword = _password,
				From = from.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
				To = to.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
				Scope = scope,
				MaxCount = Math.Min(maxCount, MAX_COUNT)
			};
			return await PostWithoutDataAsync("Download", request);
		}

		/// <summary>
		/// Codes other than 0, 1, 2, 3 and 100 give "neznamy stav".
		/// </summary>
		public static string StateToText(int state)
		{
			switch (state)
			{
				case 0: return "OK";
				case 1: return "doba vyprsela nebo heslo je nespravne";
				case 2: return "byly stazeny vsechny soubory";
				case 3: return "nejsou zadne zmeny";
				case 100: return "interni chyba serveru";
				default: return "neznamy stav";
			}
		}

		/// <summary>WCF datum je ve tvaru /Date(ms)/; převod na UTC.</summary>
		public static DateTime ParseWcfDate(string value)
		{
			// A null, empty or unmatched value gives DateTime.MinValue instead of throwing.
			if (string.IsNullOrEmpty(value)) return DateTime.MinValue;
			// Only the millisecond digits are captured, and any trailing offset is ignored:
			// "/Date(1000+0100)/" gives one second after the Unix epoch, in UTC.
			Match match = Regex.Match(value, @"/Date\((-?\d+)");
			if (!match.Success) return DateTime.MinValue;
			return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture)).UtcDateTime;
		}
	}

	/// <summary>Chyba online služby kartogramů (nenulový State odpovědi nebo HTTP chyba).</summary>
	public class bbSherlogException : Exception
	{
		public bbSherlogException(int state, string message) : base(message)
		{
			State = state;
		}

		/// <summary>Stavový kód odpovědi služby; -1 u chyby přenosu nebo odpovědi.</summary>
		public int State { get; private set; }
	}

	/// <summary>
	/// Type and Id together identify one file; DownloadNewAsync sends these pairs.
	/// </summary>
	public class bbSherlogFileKey
	{
		/// <summary>
		/// The parameterless constructor allows JSON deserialization.
		/// </summary>
		public bbSherlogFileKey() : this(0, 0) { }
		public bbSherlogFileKey(int type, int id)
		{
			Type = type;
			Id = id;
		}

		public int Type { get; set; }
		public int Id { get; set; }
	}

	/// <summary>
	/// Nullable and reference properties left null are dropped by _json.
	/// </summary>
	public class bbSherlogRequest
	{
		public string Username { get; set; }
		public string UserPassword { get; set; }
		public int? Scope { get; set; }
		public int? MaxCount { get; set; }
		public string From { get; set; }
		public string To { get; set; }
		public List<bbSherlogFileKey> Files { get; set; }
	}

	public class bbSherlogResponse
	{
		public int State { get; set; }
		public List<bbSherlogFile> Files { get; set; }
	}

	public class bbSherlogFile
	{
		public int Type { get; set; }
		public int Id { get; set; }
		public int ObjectId { get; set; }
		public string CreatedAt { get; set; }             // WCF datum /Date(ms)/
		public string DataFrom { get; set; }
		public string DataTo { get; set; }
		public string DriverCardNumber { get; set; }
		public string RegistrationNumber { get; set; }
		public double? MileageKm { get; set; }
		public int Size { get; set; }
		[JsonConverter(typeof(bbSherlogBytesConverter))]
		public byte[] Data { get; set; }
		[JsonIgnore]
		public bbSherlogFileKey Key
		{
			// Builds a new key on each access from the current Type and Id.
			get { return new bbSherlogFileKey(Type, Id); }
		}
		[JsonIgnore]
		public DateTime CreatedAtUtc
		{
			// Parsed again on each access; MinValue if CreatedAt is missing or malformed.
			get { return bbSherlogClient.ParseWcfDate(CreatedAt); }
		}
	}

	/// <summary>Binární data jako base64 řetězec nebo pole bajtů.</summary>
	public class bbSherlogBytesConverter : JsonConverter<byte[]>
	{
		/// <summary>
		/// Accepts null, a base64 string, or a JSON array of numbers such as [1,2,255], which gives
		/// three bytes.
		/// </summary>
		public override byte[] Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			if (reader.TokenType == JsonTokenType.Null) return null;
			if (reader.TokenType == JsonTokenType.String) return reader.GetBytesFromBase64();
			// Any other token, such as a number or object, is rejected.
			if (reader.TokenType != JsonTokenType.StartArray) throw new JsonException("bbSherlogFile.Data does not contain binary data.");
			List<byte> rawBytes = new List<byte>();
			while (reader.Read())
			{
				if (reader.TokenType == JsonTokenType.EndArray) return rawBytes.ToArray();
				// GetByte throws for values outside 0–255 or non-numeric elements.
				rawBytes.Add(reader.GetByte());
			}
			// Reached only if the input ends inside the array.
			throw new JsonException("Unexpected end of JSON while reading bbSherlogFile.Data.");
		}

		public override void Write(Utf8JsonWriter writer, byte[] value, JsonSerializerOptions options)
		{
			// Always writes base64, whichever form was read.
			writer.WriteBase64StringValue(value);
		}
	}
}
