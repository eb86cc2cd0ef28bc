/*
 * Scans a script string held in memory with a single cursor, Pos, which every read method advances
 * and which the lookahead methods ReadNext, Followes and ReadNextType leave alone. Higher-level
 * readers are built from the low ones. ReadNamedParams combines ReadName, ReadExpected and
 * ReadValue to parse name=value pairs. ReadCommand combines ReadWord and ReadString to parse a
 * command word followed by name="value" pairs closed by OPT_END. Syntax errors are thrown as a
 * plain Exception with a message, and Pos stays wherever reading stopped.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.IO {

    public class bbScript {

        /// <summary>
        /// The text being scanned; when it is null, Eof is true at once.
        /// </summary>
        private string Script;
        /// <summary>
        /// Index of the next unread character; it starts at 0 and only moves forward.
        /// </summary>
        private int Pos;

        public bbScript(string script)
        {
            Script = script;
        }

        public bool Eof { get {
            return ((Script == null) || (Pos >= Script.Length));
        } }

        public Char ReadChar()
        {
            if (!Eof)
                return Script[Pos++];
            else
            return '\0';
        }

        public Char ReadNext()
        {
            if (!Eof)
                return Script[Pos];
            else
                return '\0';
        }

        /// <summary>
        /// Treats Unicode separators and all control characters, which include tab, CR and LF, as
        /// whitespace.
        /// </summary>
        public Boolean IsSpace(Char c)
        {
            return Char.IsSeparator(c) || char.IsControl(c);
        }

        public void SkipSpaces()
        {
            while(!Eof)
            {
                Char c = ReadNext();
                if (!IsSpace(c))
                    break;
                ReadChar();
            }
        }

        /// <summary>
        /// Checks for the exact, case-sensitive text at the cursor without consuming it; only the
        /// optional whitespace skip moves Pos. Returns false when fewer characters remain than
        /// nextString holds.
        /// </summary>
        public Boolean Followes(String nextString, Boolean skipSpaces = true)
        {
            if (skipSpaces)
                SkipSpaces();

            if (Script.Length < Pos + nextString.Length)
                return false;

            for (int i = 0; i < nextString.Length; i++)
                if (Script[Pos + i] != nextString[i])
                    return false;

            return true;
        }

        public String ReadExpected(String expectedString, Boolean skipSpaces = true)
        {
            if (!Followes(expectedString, skipSpaces))
                throw new Exception("Expected " + expectedString + " found");

            Pos += expectedString.Length;
            return expectedString;
        }


        /// <summary>
        /// Returns the text before the next occurrence of separator and moves past the separator;
        /// for "a=1\r\nb" it returns "a=1" and leaves Pos on 'b'. With no separator found, the rest
        /// of the script is returned. An empty separator is rejected only when text remains,
        /// because the Eof check comes first.
        /// </summary>
        public String ReadToSeparator(String separator = "\r\n")
        {
            if (Eof)
                return "";

            if (separator.Length <= 0)
                throw new Exception("Empty separator string");

            Char firstCh = separator[0];
            StringBuilder str = new StringBuilder();

            while(true)
            {
                if (Eof)
                    break;

                // The quick first-character test avoids calling Followes at every position.
                if ((ReadNext() == firstCh) && Followes(separator, false))
                {
                    Pos += separator.Length;
                    break;
                }
                str.Append(ReadChar());
            }

            return str.ToString();
        }


        public String ReadLine(String escapeSequence = "\r\n")
        {
            return ReadToSeparator(escapeSequence);
        }
        
        public enum enWordType { stEof, stSpace, stName, stNumber, stComment, stOperator };

        /// <summary>
        /// Classifies the next character without consuming it. stSpace can only be returned when
        /// skipSpaces is false, and anything that is not a letter, underscore or digit counts as an
        /// operator.
        /// </summary>
        public enWordType ReadNextType(Boolean skipSpaces = true)
        {
            if (skipSpaces)
                SkipSpaces();

            if (Eof)
                return enWordType.stEof;

            Char c = ReadNext();

            if (IsSpace(c))
                return enWordType.stSpace;

            if (Char.IsLetter(c) || c == '_')
                return enWordType.stName;

            if (Char.IsDigit(c))
                return enWordType.stNumber;

            return enWordType.stOperator;
        }


        /// <summary>
        /// A word ends at whitespace, a double quote or '=', so for name="x" ReadWord returns name
        /// and leaves the cursor on '='.
        /// </summary>
        public Boolean IsWordEnd(char c)
        {
            return (IsSpace(c) || c == '"' || c == '=');
        }

        public String ReadWord()
        {
            StringBuilder str = new StringBuilder();

            SkipSpaces();

            Char c = ReadNext();
            for (; (!Eof && !IsWordEnd(c)); c = ReadNext())
            {
                str.Append(c);
                ReadChar();
            }

            return str.ToString();
        }

        /// <summary>
        /// A name must start with a letter or underscore and may go on with letters, digits,
        /// underscores and dots, so "a.b_1=2" yields "a.b_1" and stops at '='.
        /// </summary>
        public String ReadName()
        {
            SkipSpaces();

            enWordType wordType = ReadNextType();

            if (wordType != enWordType.stName)
                throw new Exception("Unexpect name type " + wordType.ToString());

            StringBuilder str = new StringBuilder();
            while(true)
            {
                if (Eof)
                    break;

                Char c = ReadNext();
                if ((!Char.IsLetterOrDigit(c)) && (c != '_') && (c != '.'))
                    break;

                str.Append(ReadChar());
            }

            return str.ToString();
        }
        public String ReadToEnd()
        {
            if (Eof)
                return "";
            return Script.Substring(Pos);
        }

        /// <summary>
        /// Reads a quoted string and returns its content without the quotes; a doubled quote stands
        /// for one quote, so "a""b" yields a"b. Throws if the text does not start with the quote
        /// character or ends before the closing quote.
        /// </summary>
        public String ReadString(Char stringOperator = '"')
        {
            SkipSpaces();

            if (Eof)
                throw new Exception("Unexpected end of script");

            Char firstCh = ReadChar();
            if (firstCh != stringOperator)
                throw new Exception("String have to start with string operator char");

            StringBuilder str = new StringBuilder();

            while(true)
            {
                if (Eof)
                    throw new Exception("End of script founded before close string");

                firstCh = ReadChar();
                if (firstCh == stringOperator)
                {
                    // A quote that is not followed by another quote closes the string, and the
                    // character after it stays unread.
                    if (ReadNext() != stringOperator)
                        break;
                    firstCh = ReadChar();
                }
                str.Append(firstCh);
            }

            return str.ToString();
        }

        /// <summary>
        /// Returns the inner text of a delimited block without the outer delimiters, keeping nested
        /// pairs; for "(a(b)c)" it returns "a(b)c". deep counts nested starts still open, and only
        /// an end met at depth zero closes the block.
        /// </summary>
        public String ReadBlock(Char blockStart = '(', Char blockEnd = ')', Boolean ignoreComments = false)
        {
            SkipSpaces();
            if (Eof)
                throw new Exception("Unexpected end of script");

            Char firstCh = ReadChar();
            if (firstCh != blockStart)
                throw new Exception(blockStart.ToString() + " char expected at block start");

            StringBuilder block = new StringBuilder();
            int deep = 0;

            while(true)
            {
                if (Eof)
                    throw new Exception("End of script founded before close block");

                firstCh = ReadChar();
                if (firstCh == blockStart)
                    deep++;
                if (firstCh == blockEnd)
                {
                    if (deep <= 0)
                        break;
                    deep--;
                }

                block.Append(firstCh);
            }

            return block.ToString();
        }

        /// <summary>
        /// A value is either a quoted string parsed by ReadString or a run of characters up to the
        /// next whitespace, so an unquoted abc;d is returned whole.
        /// </summary>
        public String ReadValue()
        {
            SkipSpaces();
            if (Eof)
                throw new Exception("Unexpected end of script");

            Char c = ReadNext();
            if (c == '"')
                return ReadString();

            StringBuilder str = new StringBuilder();

            while(true)
            {
                if (Eof)
                    break;

                c =  ReadNext();
                if (IsSpace(c))
                    break;

                str.Append(ReadChar());
            }

            return str.ToString();
        }

        public class NamedParam
        {
            public String Name { get; set; }
            public String Value { get; set; }
        }

        public class NamedParams
        {
            private List<NamedParam> _Items = new List<NamedParam>();
            public List<NamedParam> Items { get { return _Items; } }
            /// <summary>
            /// Returns the value of the first item whose name matches exactly, or defaultValue when
            /// none matches.
            /// </summary>
            public String GetValue(String name, String defaultValue = "")
            {
                foreach(NamedParam param in _Items)
                    if (param.Name == name)
                        return param.Value;
                return defaultValue;
            }
        }

        /// <summary>
        /// Parses name=value pairs up to the end of the script, so a=1 b="x y" gives items a with 1
        /// and b with x y; a malformed pair throws from ReadName or ReadExpected.
        /// </summary>
        public NamedParams ReadNamedParams()
        {
            SkipSpaces();

            NamedParams ret = new NamedParams();

            while(!Eof)
            {
                String name = ReadName();
                ReadExpected("=");

                String value = ReadValue();

                NamedParam param = new NamedParam();
                param.Name = name;
                param.Value = value;

                ret.Items.Add(param);

                SkipSpaces();
            }
            

            return ret;
        }

        /// <summary>
        /// Expects word="value" pairs, each value quoted, until the word OPT_END; reaching the end
        /// of the script first throws.
        /// </summary>
        public void ReadCommandParams(bbScriptCommand cmd)
        {
            String parName = ReadWord();
            while(!Eof && (parName != "OPT_END"))
            {
                SkipSpaces();
                // ReadWord stops before '=', so after optional whitespace the very next character
                // must be '='.
                Char c = ReadChar();
                if (c != '=')
                    throw new Exception("'=' expected after parname");

                String value = ReadString();

                cmd.parameters.Add(parName, value);

                parName = ReadWord();
            }
            if (parName != "OPT_END")
                throw new Exception("OPT_END expected after parname");
        }

        /// <summary>
        /// Returns null when ReadWord finds no word, as at the end of the script, so a caller can
        /// loop until null; otherwise the command name and its parameters are read in one pass.
        /// </summary>
        public bbScriptCommand ReadCommand()
        {
            String cmdName = ReadWord();
            if (cmdName == "")
                return null;
            bbScriptCommand cmd = new bbScriptCommand();
            cmd.CMD = cmdName;

            ReadCommandParams(cmd);
            return cmd;
        }
    }

}
