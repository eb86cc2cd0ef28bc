/*
 * Reads whitespace-separated words and single-quoted strings from a character stream, using
 * bbBaseReader's NextChar, ReadChar and Position; it reads the string format that
 * bbStdWriter.WriteString writes.
 */
using System;
using System.IO;
using System.Text;

namespace lornerex.IO
{
    public class bbStdReader : bbBaseReader
    {
        public bbStdReader(Stream stream, Encoding encoding)
            : base(stream, encoding)
        {
        }

        /// <summary>
        /// Besides space, tab, CR and LF, the byte-order-mark characters 0xFEFF and 0xFFFE count as
        /// whitespace, so a leading mark is skipped like a space.
        /// </summary>
        public Boolean IsSpace(Char c)
        {
            return (c == ' ') || (c == '\x09') || (c == '\x0D') || (c == 0xFEFF) || (c == 0xFFFE) || (c == 0x0A);
        }

        public void SkipSpaces()
        {
            Char c = NextChar();
            while (!Eof() && (IsSpace(c)))
            {
                ReadChar();
                c = NextChar();
            }
        }

        public String ReadWord()
        {
            StringBuilder str = new StringBuilder();

            SkipSpaces();

            while (!Eof() && !IsSpace(NextChar()))
                str.Append(ReadChar());

            return str.ToString();
        }

        /// <summary>
        /// Peeks at the next word by saving Position, reading the word, and restoring Position.
        /// </summary>
        public String ReadNext()
        {
            Int64 oldPos = Position;
            String s = ReadWord();
            Position = oldPos;
            return s;
        }

        /// <summary>
        /// Inside the quotes a doubled quote stands for one quote, so 'it''s' yields it's; a
        /// missing opening quote throws.
        /// </summary>
        public String ReadString()
        {
            StringBuilder str = new StringBuilder();

            SkipSpaces();

            if (Eof())
                throw new ApplicationException("String expected");

            if (NextChar() != '\'')
                throw new ApplicationException("String prefix expected");
            ReadChar();

            Char c = ' ';
            Boolean end = false;
            while (!Eof() && !end)
            {
                c = ReadChar();

                if (c == '\'')
                    if (NextChar() != '\'')
                        end = true;
                    else
                    {
                        str.Append(c);
                        ReadChar(); // Skip next char
                    }
                else
                    str.Append(c);
            }
            if (c != '\'')
                throw new ApplicationException("String postfix expected");

            return str.ToString();
        }

    }
}
