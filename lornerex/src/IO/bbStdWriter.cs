/*
 * Writes text as UTF-16 through bbBaseWriter and wraps strings in single quotes so that
 * bbStdReader.ReadString can read them back.
 */
using System;
using System.IO;
using System.Text;

namespace lornerex.IO
{
    public class bbStdWriter : bbBaseWriter
    {
        public bbStdWriter(Stream stream)
            : base(stream, Encoding.Unicode)
        {
        }

        /// <summary>
        /// Each quote inside the text is doubled, so it's is written as 'it''s'; FormatString
        /// builds the same text as a returned string instead of writing it.
        /// </summary>
        public void WriteString(String str)
        {
            WriteChar('\'');
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\'')
                {
                    WriteChar('\'');
                    WriteChar('\'');
                }
                else
                    WriteChar(str[i]);
            }
            WriteChar('\'');
        }

        public String FormatString(String str)
        {
            StringBuilder result = new StringBuilder();
            result.Append('\'');
            foreach(Char c in str)
            {
                if (c == '\'')
                {
                    result.Append('\'');
                    result.Append('\'');
                }
                else
                    result.Append(c);
            }
            result.Append('\'');
            return result.ToString();
        }
    }
}
