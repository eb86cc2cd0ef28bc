/*
 * Holds named string parameters as a list, finds them by name, and writes them to or reads them
 * from streams. SetParam updates an existing name or adds a new one, so names added through it are
 * never duplicated, and loading and cloning both go through it. SaveToStream writes a start
 * marker, each pair with a non-empty value, then an end marker, all through bbPropStreamFormatter.
 * LoadFromStream reads that layout back. If any exception occurs, it rewinds to where it started
 * and parses the older plain-text pair format instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using lornerex.IO;
using lornerex.Libs.Text;

namespace lornerex.Welmerio.Objects {
    public class bbKONTROLA_PARAM {
        public string ParamName = String.Empty;
        public string ParamValue = String.Empty;
    }

    public class bbKONTROLA_PARAMS : List<bbKONTROLA_PARAM>, ICloneable {
        /// <summary>
        /// Scans the list in order using case-sensitive ordinal comparison and returns the first
        /// entry whose name matches.
        /// </summary>
        public bbKONTROLA_PARAM? FindByName(string name) {
            foreach (bbKONTROLA_PARAM param in this) {
                if (param.ParamName == name)
                    return param;
            }
            return null;
        }

        /// <summary>
        /// Changes the matching entry in place if one exists, or appends a new entry.
        /// </summary>
        public void SetParam(string name, string value) {
            bbKONTROLA_PARAM? param = FindByName(name);
            if (param == null) {
                param = new bbKONTROLA_PARAM();
                Add(param);
            }
            param.ParamName = name;
            param.ParamValue = value;
        }

        /// <summary>
        /// A missing name and a stored empty value both return String.Empty.
        /// </summary>
        public string GetParam(string name) {
            bbKONTROLA_PARAM? param = FindByName(name);
            if (param == null)
                return String.Empty;
            return param.ParamValue;
        }

        public void SaveToStream(Stream s) {
            using (var ws = new bbPropStreamFormatter(s)) {
                ws.WriteValue(bbConsts.fsAGRA(), bbConsts.Var("7"));
                foreach (bbKONTROLA_PARAM param in this) {
                    // Pairs with empty values are not written, so after a reload those names are
                    // absent, and GetParam returns the same result for them.
                    if (param.ParamValue != String.Empty) {
                        ws.WriteValue(param.ParamName, param.ParamValue);
                    }
                }
                ws.WriteValue(bbConsts.fsAGRE(), null);
            }
        }

        public void LoadFromStream(Stream s) {
            Clear();
            // Remembers the starting position so the fallback parser can reread from the point
            // where this call began.
            long posStart = s.Position;
            try {
                if (s.Length == 0)
                    return;

                using (var rs = new bbPropStreamFormatter(s)) {
                    string key = rs.ReadKey();
                    string fileVer = rs.ReadValue().AsString;

                    if ((key != bbConsts.fsAGRA()) && (fileVer != bbConsts.Var("7")))
                        throw new Exception(bbConsts.Var("8"));

                    // Reading stops at the end marker or at the end of the stream; a key that
                    // appears twice keeps its last value.
                    for (; !rs.Eof;) {
                        string pk = rs.ReadKey();
                        string pv = rs.ReadValue().AsString;
                        if (pk == bbConsts.fsAGRE())
                            return;

                        SetParam(pk, pv);
                    }
                }
            } catch {
                // Fall back to the older stream format
                s.Position = posStart;
                LoadFromOldStyleStream(s);
            }
        }

        public void LoadFromOldStyleStream(Stream s) {
            Clear();
            if (s.Length == 0)
                return;

            // Reads ASCII text as alternating name and value strings, skipping whitespace before
            // each pair.
            using (StdReader reader = new StdReader(s, Encoding.ASCII)) {
                reader.SkipSpaces();
                while (!reader.Eof()) {
                    string pk = reader.ReadString();
                    string pv = reader.ReadString();
                    SetParam(pk, pv);
                    reader.SkipSpaces();
                }
            }
        }

        /// <summary>
        /// Creates new entry objects, so later edits to the clone do not change this list.
        /// </summary>
        public object Clone() {
            bbKONTROLA_PARAMS result = new bbKONTROLA_PARAMS();
            foreach (bbKONTROLA_PARAM param in this) {
                result.SetParam(param.ParamName, param.ParamValue);
            }
            return result;
        }
    }
}
