/*
 * Deep-copies an object through a Json.NET serialize and deserialize round trip.
 */
namespace lornerex.Web
{
	using System.Text.Json;
	using lornerex.XML;
	using System.Web;
	using Newtonsoft.Json;


	public class bbJapi
	{
		public static T JapiClone<T>(T source)
		{
			string text = JsonConvert.SerializeObject(source);
			return JsonConvert.DeserializeObject<T>(text);
		}
	}
}
