using System;
using System.IO;
using System.Text;

namespace lornerex.Libs.Text
{
	/// <summary>
	/// stejna trida jako BaseReader, ale s funkci pro behem cteni parsovani 
	/// textu znakova po znaku
	/// </summary>
	public class StdReader: BaseReader
	{
		public StdReader(Stream stream, System.Text.Encoding encoding)
			: 
			 base(stream, encoding)
		{
		}
		
		/// <summary>
		/// znak je mezera?
		/// </summary>
		public bool IsSpace(char c)
		{
			return (c == ' ' || c=='\t' || 
				c=='\r' || c == 65534 ||
				c=='\n')
				? true : false;
		}
		 
		/// <summary>
		/// vyskoci jednu slovni mezeru
		/// </summary>
		public void SkipSpaces()
		{
			char ch = this.NextChar();
			// At the end, NextChar gives '\0', which is not a space, so the loop stops.
			while(!Eof() && IsSpace(ch))
			{
				this.ReadChar();
				ch = this.NextChar();
			}
		}

		/// <summary>
		/// cte slovo
		/// </summary>
		public string ReadWord()
		{
			StringBuilder sb=new StringBuilder();

			this.SkipSpaces();
			while(!Eof() && !IsSpace(this.NextChar()))
				sb.Append(this.ReadChar());

			return sb.ToString();
		}

		/// <summary>
		/// precte dalsi slovo ale nepresune se
		/// </summary>
		public string ReadNext()
		{
			// Restores the position, so the word and any spaces before it stay unread.
			long pos = this.Position;
			string res = this.ReadWord();
			this.Position = pos;
			
			return res;
		}

		/// <summary>
		/// precte text uvnitr teket bez jejich zkopirovani
		/// a vrati retezec
		/// </summary>
		public string ReadString()
		{
			StringBuilder sb = new StringBuilder();

			this.SkipSpaces();
			
			if(Eof())
				throw new ApplicationException("Reading string from end of file");
    
			// A string must start with a single quote after optional whitespace. Inside it, a
			// doubled quote stands for one quote, so 'it''s' reads as it's.
			if(this.NextChar() != '\'')
				throw new ApplicationException("Bad string format, no begin quote");
   
			this.ReadChar();
    
			char ch = ' ';
			bool end = false;
			
			while(!Eof() && !end)
			{
				ch=this.ReadChar();
				if(ch=='\'')
				{
					// At the end, NextChar gives '\0', so a final quote closes the string.
					if(this.NextChar() != '\'') 
						end=true;
					else 
					{
						sb.Append(ch);
						this.ReadChar();
					}
				}
				else 
					sb.Append(ch);
			}		

			// Running out of input before a closing quote throws here.
			if(ch != '\'')
				throw new ApplicationException("Bad string format, no end quote");
			
			return sb.ToString();
		}
	}
}
