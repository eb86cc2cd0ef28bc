using System;
using System.IO;
using System.Text;

namespace lornerex.Libs.Text
{
	/// <summary>
	/// zakladni ctecka
	/// </summary>
	public class BaseReader: IDisposable
	{
		private BufferedStream m_bs;
		private BinaryReader m_reader;
		
		/// <summary>
		/// konstruktor pro cteni z pdoaneho proudu - stream
		/// </summary>
		public BaseReader(Stream stream, System.Text.Encoding encoding)
		{
			// Positions and seeks go through the buffer, which keeps them consistent with what has
			// been read. Disposing closes the caller's stream as well.
			m_bs = new BufferedStream(stream);
			m_reader = new BinaryReader(m_bs, encoding);
		}

		/// <summary>
		/// aktualni pozice cteni
		/// </summary>
		public long Position
		{
			get
			{
				return m_reader.BaseStream.Position;
			}
			set
			{
				m_reader.BaseStream.Position = value;
			}
		}

		/// <summary>
		/// kontrola konce souboru
		/// </summary>
		public bool Eof()
		{
			return m_reader.BaseStream.Position >= m_reader.BaseStream.Length;
		}

		/// <summary>
		/// nasledujici znak
		/// </summary>
		public char NextChar()
		{
			// At the end, -1 becomes '\0', so callers cannot tell the end from a real NUL; they
			// must check Eof. PeekChar also returns -1 on a stream that cannot seek.
			int ch = m_reader.PeekChar();
			if(ch == -1)
				ch = 0;
			return Convert.ToChar(ch);
		}

		/// <summary>
		/// cteni znaku
		/// </summary>
		public char ReadChar()
		{
			return m_reader.ReadChar();
		}

		/// <summary>
		/// dalsich *count* znaku
		/// </summary>
		public string NextChars(int count)
		{
			// Reads ahead and then seeks back, so the position is unchanged. Near the end, fewer
			// than count characters are returned.
			long start = m_reader.BaseStream.Position;
			StringBuilder sb = new StringBuilder();

			while(count-- > 0 && !this.Eof())
				sb.Append(this.ReadChar());

			m_reader.BaseStream.Position = start;
			
			return sb.ToString();
		}

		/// <summary>
		/// uzavreni cteni
		/// </summary>
		public void Close()
		{
			this.Dispose();
		}

		#region IDisposable Members
		
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Closing the buffer also closes the stream it wraps.
				if(m_bs != null)
				{
					m_bs.Close();
					m_bs = null;
				}

				if(m_reader != null)
				{
					m_reader.Close();
					m_reader = null;
				}
			}
		}

		~BaseReader()
		{
			this.Dispose(false);
		}
		#endregion
	}
}
