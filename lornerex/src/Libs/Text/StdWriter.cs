using System.IO;
using System.Text;

namespace lornerex.Libs.Text
{
	/// <summary>
	/// Zapisovac textu do souboru s konvertaci (formatem) retezcu
	/// </summary>
	public class StdWriter: BaseWriter
	{
		public StdWriter(Stream stream)
			: base(stream)
		{
		}

		/// <summary>
		/// zapis retezce
		/// </summary>
		public void WriteString(string str)
		{
			// Wraps the text in single quotes and doubles each inner quote, the form ReadString
			// reads. For example, it's becomes 'it''s'.
			this.WriteChar('\'');
			for(int i=0; i<str.Length; ++i)
				if(str[i] == '\'')
				{
					this.WriteChar('\'');
					this.WriteChar('\'');
				}
				else
					this.WriteChar(str[i]);
			this.WriteChar('\'');
		}
		
		/// <summary>
		/// formatovani retezce
		/// </summary>
		public string FormatString(string str)
		{
			// Same escaping as WriteString, but the text is returned instead of written.
			StringBuilder sb = new StringBuilder();
			
			sb.Append('\'');
			foreach(char cc in str)
				if(cc == '\'')
				{
					sb.Append('\'');
					sb.Append('\'');
				}
				else
					sb.Append(cc);
			sb.Append('\'');

			return sb.ToString();
		}
	}
}
