using System;
using System.IO;

namespace lornerex.Libs.Text
{
	/// <summary>
	/// zakladni zapisovac textu do souboru
	/// </summary>
	public class BaseWriter: IDisposable
	{
		private BufferedStream m_bs;
		private BinaryWriter m_writer;
		
		/// <summary>
		/// konstruktor pro psani do stream
		/// </summary>
		public BaseWriter(Stream stream)
		{
			m_bs = new BufferedStream(stream);
			// Always UTF-16 little-endian, two bytes per character, with no byte order mark
			// written. Readers must use Encoding.Unicode.
			m_writer = new BinaryWriter(m_bs, System.Text.Encoding.Unicode);
		}

		/// <summary>
		/// jeden znak
		/// </summary>
		public void WriteChar(char c)
		{
			m_writer.Write(c);
		}

		/// <summary>
		/// zapise cely text
		/// </summary>
		public void Write(string s)
		{
			for(int i=0; i<s.Length; i++)
				this.WriteChar(s[i]);
		}

		/// <summary>
		/// zapise radek ukonceny znaky konce radku
		/// </summary>
		public void WriteLn(string s)
		{
			this.Write(s);
			this.WriteChar('\r');
			// Lines always end with CR LF.
			this.WriteChar('\n');
		}

		/// <summary>
		/// zruseni prace s textem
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
				// Closing the buffer writes out pending bytes and closes the caller's stream. The
				// finalizer writes nothing, so Close or Dispose must be called.
				if(m_bs != null)
				{
					m_bs.Close();
					m_bs = null;
				}

				if(m_writer != null)
				{
					m_writer.Close();
					m_writer = null;
				}
			}
		}

		~BaseWriter()
		{
			this.Dispose(false);
		}
		#endregion
	}
}
