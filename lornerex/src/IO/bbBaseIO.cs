/*
 * Wraps a seekable stream in a buffered layer with a BinaryReader or BinaryWriter, which decodes
 * or encodes characters in a chosen encoding. The reader gives character-level reading with
 * lookahead, and the writer gives character-level writing with CRLF line ends. The reader's
 * Position and Eof go through the buffered stream, so lookahead methods save and restore Position
 * instead of keeping their own buffer. Both classes own the stream they are given: Close or
 * Dispose closes the buffered layer, which also closes the wrapped stream.
 */
using System;
using System.IO;
using System.Text;

namespace lornerex.IO {

    /// <summary>
    /// Base for character readers; subclasses such as bbStdReader build their tokenizing on
    /// NextChar, ReadChar and Position.
    /// </summary>
    public class bbBaseReader : IDisposable
    {
        private BufferedStream _BufferedStream;
        private BinaryReader _BinaryReader;

        public bbBaseReader(Stream stream, System.Text.Encoding encoding)
        {
            _BufferedStream = new BufferedStream(stream);
            _BinaryReader = new BinaryReader(_BufferedStream, encoding);
        }
#region ---------- Basics Methods ----------
        /// <summary>
        /// Gets and sets the byte offset of the buffered stream, so a saved value can be restored
        /// later to rewind after lookahead.
        /// </summary>
        public Int64 Position
        {
            get { return _BinaryReader.BaseStream.Position; }
            set { _BinaryReader.BaseStream.Position = value;  }
        }

        /// <summary>
        /// Compares the byte position with the stream length, so the wrapped stream must support
        /// both.
        /// </summary>
        public Boolean Eof()
        {
            return((_BinaryReader.BaseStream.Position >= _BinaryReader.BaseStream.Length));
        }

        public Char NextChar()
        {
            // PeekChar returns -1 at the end of data. That is mapped to '\0' so callers get a
            // character without a separate test; a whitespace-skipping loop stops there because
            // '\0' is not whitespace.
            int ch = _BinaryReader.PeekChar();
            if (ch == -1)
                ch = 0;
            return Convert.ToChar(ch);
        }

        public Char ReadChar()
        {
            return _BinaryReader.ReadChar();
        }

        public String NextChars(Int32 count)
        {
            // Remembers the byte offset so the characters read below can be handed back
            // unconsumed; at "abc", NextChars(5) returns "abc" and leaves Position where it was.
            long oldpos = _BinaryReader.BaseStream.Position;
            StringBuilder str = new StringBuilder();
            while ((count-- > 0) && (!Eof()))
                str.Append(ReadChar());
            _BinaryReader.BaseStream.Position = oldpos;
            return str.ToString();
        }

        public void Close()
        {
            Dispose();
        }
#endregion
#region ---------- IDisposable Members ----------
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only managed objects are released, so the finalizer passes false and does nothing. The
        /// fields are set to null so a second Dispose call skips them.
        /// </summary>
        protected void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (_BufferedStream != null)
                {
                   _BufferedStream.Close();
                   _BufferedStream = null;
                }
                if (_BinaryReader != null)
                {
                    _BinaryReader.Close();
                    _BinaryReader = null;
                }
            }
        }
        ~bbBaseReader()
        {
           Dispose(false);
        }
        #endregion
    }


    /// <summary>
    /// Writes characters one at a time through the BinaryWriter, each encoded with the encoding
    /// given to the constructor; output can stay in the buffer until Close or Dispose.
    /// </summary>
    public class bbBaseWriter : IDisposable
    {
        private BufferedStream _BufferedStream;
        private BinaryWriter _BinaryWriter;

        public bbBaseWriter(Stream stream, System.Text.Encoding encoding)
        {
            _BufferedStream = new BufferedStream(stream);
            _BinaryWriter = new BinaryWriter(_BufferedStream, encoding);
        }

        public void WriteChar(Char c)
        {
            _BinaryWriter.Write(c);
        }

        public void Write(String s)
        {
            for(int i = 0; i < s.Length; i++)
                WriteChar(s[i]);
        }

        public void WriteLn(String s)
        {
            Write(s);
            WriteLn();
        }

        /// <summary>
        /// A line end is always the two characters CR then LF.
        /// </summary>
        public void WriteLn()
        {
            WriteChar('\x0D');
            WriteChar('\x0A');
        }

        public void Close()
        {
            this.Dispose();
        }
        
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if(_BufferedStream != null)
                {
                    _BufferedStream.Close();
                    _BufferedStream = null;
                }
                if(_BinaryWriter != null)
                {
                    _BinaryWriter.Close();
                    _BinaryWriter = null;
                }
            }
        }
        ~bbBaseWriter()
        {
            Dispose(false);
        }
        #endregion
    }
}
