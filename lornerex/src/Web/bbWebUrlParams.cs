/*
 * Builds a URL query string from name-value pairs, in the order they are added.
 */
namespace lornerex.Web
{
	using System;
	using System.Text;

	public class bbWebUrlParams
	{
		public string Result {get {return sb.ToString();}}

		private StringBuilder sb = new StringBuilder();

		public void Add(string name, string value)
		{
			// Calling Add("a","x y") then Add("b","1") gives "?a=x%20y&b=1"; only values are
			// escaped, not names.
			if(sb.Length==0) sb.Append('?');
			else sb.Append('&');
			sb.Append(name);
			sb.Append('=');
			sb.Append(Uri.EscapeDataString(value));
		}

		public override string ToString()
		{
			return Result;
		}
	}
}
