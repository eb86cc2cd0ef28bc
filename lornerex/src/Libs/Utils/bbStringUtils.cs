using d;
using System.Collections.Generic;
using System.Text;

namespace lornerex.Libs.Utils
{
	/// <summary>
	/// Static methods for string manipulation
	/// </summary>
	public static class bbStringUtils
	{
		/// <summary>
		/// can parse string like "10,20,30"
		/// </summary>
		/// <param name="values"></param>
		/// <param name="valindex"></param>
		/// <param name="delimiter"></param>
		/// <returns></returns>
		public static string ParseSepValue(string values, int valindex, char delimiter)
		{
			StringBuilder sb = new StringBuilder();

			// Fields are counted from zero. A negative index or one past the last field gives "".
			// Nothing is trimmed: ("10,20,30", 1, ',') gives "20", but "10, 20" gives " 20".
			foreach(char c in values)
			{
				if(c == delimiter)
				{
					valindex--;
				}
				else
				{
					if(valindex == 0)
						sb.Append(c);
				}
			}

			return sb.ToString();
		}

		/// <summary>
		///    cuts text to many lines
		/// </summary>
		/// <param name="text"></param>
		/// <param name="tolength"></param>
		/// <returns></returns>
		public static string[] CutText(string text, int tolength)
		{
			List<string> result = new List<string>();

			// Splits into chunks of exactly tolength, and only the last chunk may be shorter. For
			// example, "abcdefg" with 3 gives "abc", "def", "g". Empty text gives an empty array,
			// and tolength must be at least 1.
			while(text.Length > 0)
			{
				if(text.Length > tolength)
				{
					string substr = 
						text.Substring(0, tolength);
					text = 
						text.Remove(0, tolength);
						
					result.Add(substr);
				}
				else 
				{
					result.Add(text);
					text = string.Empty;					
				}
			} // while
			return result.ToArray();
		}
		
		/// <summary>
		///    if text container one GUID, return empty string
		///    if not return text
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string RemoveGUID(string text)
		{			
			// Only the shape is checked: length 38 with braces, or 36 bare, with hyphens in the
			// GUID positions. The digits themselves are not validated.
			if( text.Length == 38
				&& text[0] == '{'
				&& text[text.Length - 1] == '}'
				&& text[9] == '-'
				&& text[14] == '-'
				&& text[19] == '-'
				&& text[24] == '-')
			{
				return dp.EmptyString;
			}
			else
				if( text.Length == 36
					&& text[8] == '-'
					&& text[13] == '-'
					&& text[18] == '-'
					&& text[23] == '-')
				{
					return dp.EmptyString;
				}
			return text;
		}
	}
}
