/*
 * Reads a text script left to right with one shared cursor, p, which every reading method advances
 * and none rewinds, so calls must follow the grammar's order. ReadChar and ReadNext are the
 * primitives and return (char)0 at the end. The token readers build on them, and most skip leading
 * whitespace first. ReadCommand reads a command word and then word = "value" pairs up to the word
 * d.dp.퀵(), storing them in a bbScriptCommand. ReadNamedParams reads name, separator, value
 * triples to the end into a NamedParams list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lornerex
{
    public class bbScriptCommand
    {
        public string CMD = d.dp.퀎();
        /// <summary>
        /// Being a dictionary, it makes ReadCommandParams throw ArgumentException when a command
        /// repeats a parameter name.
        /// </summary>
        public Dictionary<string, string> parameters = new Dictionary<string, string>();
        public string Param(string name)
        {
            foreach (KeyValuePair<string, string> d in parameters)
            {
                if (d.Key == name) return d.Value;
            }
            return null;
        }
        /// <summary>
        /// Rebuilds text from CMD and each parameter in dictionary enumeration order, with d.dp.퀷()
        /// between key and value. ReadNamedParams expects the same d.dp.퀷() between name and value.
        /// </summary>
        public override string ToString()
        {
            string s = d.dp.퀼() + CMD + d.dp.퀤();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                string key = pair.Key;
                string value = pair.Value;
                s = s + d.dp.퀲() + key + d.dp.퀷() + value + d.dp.퀽();
            }
            return s;
        }
    }

    public class bbScript
    {
        public enum enWordType
        {
            stEof,
            stSpace,
            stName,
            stNumber,
            stComment,
            stOperator,
        }

        public class NamedParam
        {
            private string name;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            private string value;
            public string Value
            {
                get { return this.value; }
                set { this.value = value; }
            }
        }

        public class NamedParams
        {
            private readonly List<NamedParam> items = new List<NamedParam>();
            public List<NamedParam> Items { get { return items; } }
            /// <summary>
            /// Returns the first item with a matching name, so a repeated name keeps its first
            /// value; an absent name gives defaultValue.
            /// </summary>
            public string GetValue(string name, string defaultValue = "")
            {
                foreach (bbScript.NamedParam p in items)
                {
                    if (p.Name == name) return p.Value;
                }
                return defaultValue;
            }
        }


        private readonly string script;
        private int p = 0;
        public bbScript(string script)
        {
            this.script = script;
        }

        /// <summary>
        /// A null script counts as already at the end.
        /// </summary>
        public bool Eof { get { return script == null || p >= script.Length; } }

        /// <summary>
        /// Callers must test Eof rather than the returned value, because the script itself may
        /// contain (char)0.
        /// </summary>
        public char ReadChar()
        {
            if (Eof) return (char)0;
            else return script[p++];
        }
        public char ReadNext()
        {
            if (Eof) return (char)0;
            else return script[p];
        }
        /// <summary>
        /// Control characters count as spaces, so tabs, carriage returns and line feeds are skipped
        /// along with Unicode separators.
        /// </summary>
        public static bool IsSpace(char c)
        {
            return Char.IsSeparator(c) || Char.IsControl(c);
        }
        public void SkipSpaces()
        {
            while (!Eof)
            {
                if (IsSpace(ReadNext()))
                    ReadChar();
                else break;
            }
        }
        /// <summary>
        /// Compares ordinally without consuming the match. The optional skip does consume, though,
        /// so even on a false result the cursor has moved past any spaces.
        /// </summary>
        public bool Followes(string nextString, bool skipSpaces = true)
        {
            if (skipSpaces)
                SkipSpaces();

            if (script.Length < p + nextString.Length)
                return false;

            for (int i = 0; i < nextString.Length; i++)
            {
                if (script[p + i] != nextString[i])
                    return false;
            }

            return true;
        }
        public string ReadExpected(string expectedString, bool skipSpaces = true)
        {
            if (!Followes(expectedString, skipSpaces))
            {
                throw new Exception(
                   d.dp.퀆() + expectedString + d.dp.퀂()
                );
            }

            p += expectedString.Length;
            return expectedString;
        }
        /// <summary>
        /// Returns the text before the separator and consumes the separator without including it;
        /// if no separator is found, it returns the rest of the script. Only positions matching the
        /// separator's first character are fully compared. For "ab", CR, LF, "cd" the result is
        /// "ab" and the cursor stops on 'c'.
        /// </summary>
        public string ReadToSeparator(string separator = "\r\n")
        {
            if (Eof)
                return d.dp.퀣();

            if (separator.Length <= 0)
            {
                throw new Exception(
                   d.dp.큞()
                );
            }
            char c1 = separator[0];

            StringBuilder sb = new StringBuilder();
            while (true)
            {
                if (Eof) break;
                if (ReadNext() == c1)
                {
                    if (Followes(separator, false))
                    {
                        p += separator.Length;
                        break;
                    }
                }
                sb.Append(ReadChar());
            }
            return sb.ToString();
        }
        public string ReadLine(string escapeSequence = "\r\n")
        {
            return ReadToSeparator(escapeSequence);
        }
        /// <summary>
        /// With skipSpaces false, a leading space reports stSpace. Otherwise letters and '_' start
        /// a name, digits start a number, and any other character counts as an operator.
        /// </summary>
        public enWordType ReadNextType(bool skipSpaces = true)
        {
            if (skipSpaces)
                SkipSpaces();

            if (Eof)
                return enWordType.stEof;

            char c = ReadNext();
            if (IsSpace(c))
                return enWordType.stSpace;
            if (Char.IsLetter(c) || c == '_')
                return enWordType.stName;
            if (Char.IsDigit(c))
                return enWordType.stNumber;

            return enWordType.stOperator;
        }
        public static bool IsWordEnd(char c)
        {
            return IsSpace(c) || c == '"' || c == '=';
        }
        /// <summary>
        /// Reads up to a space, '"' or '=' and leaves that character unread. A word directly before
        /// '=' is returned, and a cursor already on '=' yields an empty word.
        /// </summary>
        public string ReadWord()
        {
            StringBuilder word = new StringBuilder();
            SkipSpaces();

            for (char c = ReadNext(); !Eof; c = ReadNext())
            {
                if (IsWordEnd(c))
                    break;
                word.Append(c);
                ReadChar();
            }
            return word.ToString();
        }
        /// <summary>
        /// The first character must be a letter or '_'. After it, letters, digits, '_' and '.' are
        /// taken, so "a.b_1=2" yields "a.b_1".
        /// </summary>
        public string ReadName()
        {
            SkipSpaces();
            enWordType wt = ReadNextType();
            if (wt != enWordType.stName)
            {
                throw new Exception(
                   d.dp.쿳() + wt.ToString()
                );
            }

            StringBuilder word = new StringBuilder();
            while (true)
            {
                if (Eof) break;
                char c1 = ReadNext();
                if (Char.IsLetterOrDigit(c1) || c1 == '_' || c1 == '.')
                {
                    word.Append(ReadChar());
                }
                else
                {
                    break;
                }
            }
            return word.ToString();
        }
        /// <summary>
        /// Returns the rest without moving the cursor, so Eof stays false and a later read sees the
        /// same text.
        /// </summary>
        public string ReadToEnd()
        {
            if (Eof) return d.dp.퀣();
            return script.Substring(p);
        }
        /// <summary>
        /// Requires an opening quote. Inside, a doubled quote stands for one quote character, so
        /// "a""b" yields a"b. Reaching the end before the closing quote throws.
        /// </summary>
        public string ReadString(char stringOperator = '"')
        {
            SkipSpaces();
            if (Eof)
            {
                throw new Exception(
                   d.dp.퀞()
                );
            }
            char c1 = ReadChar();
            if (c1 != stringOperator)
            {
                throw new Exception(
                   d.dp.퀶()
                );
            }

            StringBuilder value = new StringBuilder();
            while (true)
            {
                if (Eof)
                {
                    throw new Exception(
                       d.dp.큄()
                    );
                }

                c1 = ReadChar();
                if (c1 == stringOperator)
                {
                    if (ReadNext() != stringOperator)
                    {
                        break;
                    }
                    else
                    {
                        c1 = ReadChar();
                    }
                }

                value.Append(c1);
            }
            return value.ToString();
        }

        /// <summary>
        /// Drops the outer delimiters and keeps nested pairs by counting depth: "(a(b)c)" yields
        /// "a(b)c". Reaching the end before the matching close throws.
        /// </summary>
        public string ReadBlock(char blockStart = '(', char blockEnd = ')', bool ignoreComments = false)
        {
            SkipSpaces();
            if (Eof)
            {
                throw new Exception(
                   d.dp.쿺()
                );
            }
            if (ignoreComments)
            {
                throw new NotImplementedException();
            }

            char c1 = ReadChar();
            if (c1 != blockStart)
            {
                throw new Exception(
                   blockStart + d.dp.퀈()
                );
            }

            StringBuilder value = new StringBuilder();
            int nested = 0;
            while (true)
            {
                if (Eof)
                {
                    throw new Exception(
                       d.dp.큄()
                    );
                }

                c1 = ReadChar();
                if (c1 == blockStart)
                {
                    nested++;
                }
                else if (c1 == blockEnd)
                {
                    if (nested <= 0)
                        break;
                    nested--;
                }

                value.Append(c1);
            }
            return value.ToString();
        }

        /// <summary>
        /// A value starting with '"' goes to ReadString. Otherwise it runs to the next whitespace,
        /// so an unquoted value cannot hold spaces but may contain '=' or quotes.
        /// </summary>
        public string ReadValue()
        {
            SkipSpaces();

            if (Eof)
                throw new Exception(d.dp.퀀());

            if (ReadNext() == '"')
                return ReadString();

            StringBuilder sb = new StringBuilder();
            while (true)
            {
                if (Eof) break;
                if (IsSpace(ReadNext())) break;
                sb.Append(ReadChar());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Repeats name, d.dp.퀷() separator and value until the end. Leftover text not starting
        /// with a letter or '_' makes ReadName throw. Repeated names are all kept in the list.
        /// </summary>
        public NamedParams ReadNamedParams()
        {
            SkipSpaces();
            NamedParams retVal = new NamedParams();
            while (!Eof)
            {
                string name = ReadName();
                ReadExpected(d.dp.퀷(), true);
                string value = ReadValue();

                NamedParam p = new NamedParam()
                {
                    Name = name,
                    Value = value,
                };
                retVal.Items.Add(p);
                SkipSpaces();
            }
            return retVal;
        }

        /// <summary>
        /// Reads word = "quoted value" pairs into cmd until a word equal to d.dp.퀵(), which is
        /// consumed. Values must be quoted because ReadString is used. Reaching the end without
        /// that word throws, and a repeated name throws from Dictionary.Add.
        /// </summary>
        public void ReadCommandParams(bbScriptCommand cmd)
        {
            string word = ReadWord();

            while (!Eof && word != d.dp.퀵())
            {
                SkipSpaces();
                // Consumes the '=' that ReadWord stopped before.
                if (ReadChar() != '=')
                {
                    throw new Exception(
                       d.dp.퀘()
                    );
                }
                string value = ReadString();
                cmd.parameters.Add(word, value);

                word = ReadWord();
            }
            if (word != d.dp.퀵())
            {
                throw new Exception(
                   d.dp.큋()
                );
            }
        }

        /// <summary>
        /// Returns null when the first word equals d.dp.퀣(), the value ReadToSeparator and
        /// ReadToEnd give at the end of input. Otherwise the command's parameters are read straight
        /// away.
        /// </summary>
        public bbScriptCommand ReadCommand()
        {
            string cmd = ReadWord();
            if (cmd != d.dp.퀣())
            {
                bbScriptCommand retVal = new bbScriptCommand()
                {
                    CMD = cmd,
                };
                ReadCommandParams(retVal);
                return retVal;
            }
            else
            {
                return null;
            }
        }
    }
}
