/*
 * Static text helpers used in report building: joining lists with a separator, splitting text into
 * trimmed pieces, dropping delimited sections, stripping marker-bounded spans, and splitting a
 * text into a first part of limited lines and a remainder. ParagraphClip gets line boundaries from
 * Indexes, asks Retress for word-wrap break points inside lines wider than the limit, and then
 * cuts the text at the boundary after the allowed line count. RemoveFonts works through the shared
 * static _output field, while the other methods keep their state in locals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Core;

namespace lornerex.Welmerio.Reports
{
    partial class bbReports : bbReport
    {
        /// <summary>
        /// Start and end markers that RemoveFonts deletes, together with everything between them.
        /// </summary>
        private static string _beginFont = bbLng.KICK;
        private static string _endFont = bbLng.KICKL;

        #region text routines

        private static List<char> _beginning = new List<char>();
        private static List<char> _ending = new List<char>();
        /// <summary>
        /// Working copy for RemoveFonts; being static, it is shared by every caller and holds the
        /// last result between calls.
        /// </summary>
        private static string _output = string.Empty;

        /// <summary>
        /// converts List<string> to string (values are separated by separator)
        /// </summary>
        /// <param name="_list"></param>
        /// <param name="_separator"></param>
        /// <returns></returns>
        public static string Concat(List<string> _list, string _separator)
        {
            StringBuilder _concat = new StringBuilder();
            foreach (string item in _list)
            {
                // The separator goes in only once something is already written, so empty leading
                // items add nothing: ["", "a", "b"] with "," gives "a,b".
                if (_concat.Length > 0) _concat.Append(_separator);
                _concat.Append(item);
            }
            return _concat.ToString();
        }

        /// <summary>
        /// converts string separated by character into List<string>
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static List<string> Convert(string _text, string separator)
        {
            string _value = string.Empty;
            List<string> _list = new List<string>();

            foreach (char ch in _text)
            {
                // Each character is compared as a one-character string, so only a one-character
                // separator can match; a longer one leaves the whole text as a single trimmed
                // item.
                if (ch.ToString() == separator)
                {
                    // Pieces are trimmed and empty ones dropped, so "a, ,b," split on "," gives
                    // ["a", "b"].
                    _value = _value.Trim();
                    if (_value != string.Empty)
                        _list.Add(_value);
                    _value = string.Empty;
                }
                else
                    _value += ch;
            }
            // The text after the last separator is flushed here under the same trim-and-drop rule.
            _value = _value.Trim();
            if (_value != string.Empty)
                _list.Add(_value);

            return _list;
        }

        /// <summary>
        /// concatenates new string to existing StringBuilder (separated by separator)
        /// </summary>
        /// <param name="concat"></param>
        /// <param name="newString"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static StringBuilder AppendSeparator(StringBuilder concat, string newString, string separator)
        {
            // Appends into the builder passed in and returns that same instance, with no separator
            // while it is still empty.
            if (concat.Length > 0) concat.Append(separator);
            return concat.Append(newString);
        }

        /// <summary>
        /// returns substring from strId to endId
        /// </summary>
        /// <param name="fullTxt"></param>
        /// <param name="strId"></param>
        /// <param name="endId"></param>
        /// <returns></returns>
        public static string Substring(string fullTxt, char strId, char endId)
        {
            StringBuilder _substring = new StringBuilder();

            // Keeps only the text outside strId…endId sections: reaching strId stops copying and
            // copying resumes after endId, which is itself skipped, so "ab(cd)ef" with '(' and ')'
            // gives "abef"; a strId with no later endId drops the rest of the text.
            bool _canAdd = true;
            foreach (char ch in fullTxt)
            {
                if (ch == strId)
                {
                    _canAdd = false;
                    // When endId is whitespace the text before the first strId is returned at
                    // once, so "ab(cd) ef" with '(' and ' ' gives "ab".
                    if (endId.ToString().Trim() == string.Empty) return _substring.ToString();
                }
                if (_canAdd) _substring.Append(ch);
                // Checked after the copy step, which is why endId is not copied; when strId equals
                // endId only that character is removed, so "axb" with 'x' and 'x' gives "ab".
                if (ch == endId) _canAdd = true;
            }
            return _substring.ToString();
        }

        /// <summary>
        /// delete unnecessary "Font" tags
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static string RemoveFonts(string txt)
        {
            _output = txt;
            // Each pass cuts from the first begin marker through the end of the first end marker
            // in the current text, and the loop repeats until no begin marker is left, so repeated
            // spans are removed one per pass.
            while (_output.IndexOf(_beginFont) >= 0)
                _output = _output.Remove(_output.IndexOf(_beginFont), _output.IndexOf(_endFont) + _endFont.Length - _output.IndexOf(_beginFont));
            return _output;
        }

        /// <summary>
        /// concatenates existing List<string> to string
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string Convert(List<string> text)
        {
            string _txt = string.Empty;
            foreach (string it in text)
            {
                // Joins with bbLng.KENT; as in Concat, empty leading items add no separator.
                if (_txt != string.Empty)
                    _txt += bbLng.KENT;
                _txt += it;
            }
            return _txt;
        }

        /// <summary>
        /// concatenates existing List<string> to string (separated by separator)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string Convert(List<string> text, char separator)
        {
            string _txt = string.Empty;
            foreach (string it in text)
            {
                // Same joining rule as the KENT overload, but with a character chosen by the
                // caller.
                if (_txt != string.Empty) _txt += separator;
                _txt += it;
            }
            return _txt;
        }

        /// <summary>
        /// Private overloads told apart by parameter type: this one splits a string into its
        /// characters and the next rebuilds a string from them.
        /// </summary>
        private static List<char> Convert(string str)
        {
            List<char> list = new List<char>();
            foreach (char c in str)
            {
                list.Add(c);
            }
            return list;
        }

        private static string Convert(List<char> _chars)
        {
            string _txt = string.Empty;
            foreach (char _ch in _chars)
            {
                _txt += _ch;
            }
            return _txt;
        }

        /// <summary>
        /// divides string into two parts with regard to maxRow (number of characters in line)
        /// </summary>
        /// <param name="allText"></param>
        /// <param name="firstText"></param>
        /// <param name="secondText"></param>
        /// <param name="maxRow"></param>
        /// <param name="maxClone"></param>
        public static void ParagraphClip(string allText, ref string firstText, ref string secondText, int maxRow, int maxClone)
        {
            List<int> retress = new List<int>();
            // Boundaries are 0, every newline position and the text length, so each pair of
            // neighbours encloses one line; "aaa\nbbb" gives [0, 3, 7].
            retress = Indexes(allText, '\n');
            char[] txt = allText.ToCharArray();

            if (retress.Count > 1)
            {
                for (int i = 1; i < retress.Count; i++)
                {
                    // A line longer than maxClone + 1 is cut out from its opening boundary,
                    // newline included, to its closing one, and Retress picks a break in it; the
                    // break, made absolute by adding retress[i - 1], is inserted at i, so the next
                    // pass compares it with the old boundary and the remainder is wrapped again
                    // until it fits; Count is reread each pass, so inserted entries are visited.
                    if (retress[i] - retress[i - 1] > maxClone + 1)
                    {
                        string _txt = allText;
                        if (allText.Length > retress[i]) _txt = allText.Remove(retress[i]);
                        _txt = _txt.Remove(0, retress[i - 1]);
                        int next_retress = Retress(_txt, maxClone);
                        // A zero from Retress means no break was found, and the line stays whole.
                        if (next_retress > 0) retress.Insert(i, next_retress + retress[i - 1]);
                    }
                }
            }
            // Count is lines plus one, so this holds with more than maxRow lines; for "aaa\nbbb"
            // and maxRow 1, boundaries [0, 3, 7] give firstText "aaa" and secondText "bbb" once
            // the leading newline is trimmed.
            if (retress.Count > maxRow + 1)
            {
                firstText = allText.Remove(retress[maxRow]);
                secondText = allText.Remove(0, retress[maxRow]);
                secondText = secondText.Trim();
                return;
            }

            // With maxRow lines or fewer, the whole text stays in firstText.
            firstText = allText; secondText = string.Empty;
        }

        /// <summary>
        /// returns last possible clip position
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="paragraphRetress"></param>
        /// <returns></returns>
        private static int Retress(string txt, int paragraphRetress)
        {
            char[] chars = txt.ToCharArray();
            // Scans back from index paragraphRetress + 1 toward 1 for a space or newline;
            // ParagraphClip calls this only for segments longer than paragraphRetress + 1, so that
            // index exists.
            for (int i = paragraphRetress + 1; i > 0; i--)
            {
                if (chars[i] == ' ' || chars[i] == '\n')
                {
                    string preTxt = txt.Remove(i);
                    int space = 0;
                    // The break is accepted as soon as any non-space character precedes it; if
                    // only spaces precede it, the first space at or after paragraphRetress is
                    // used, or the scan moves on when there is none.
                    foreach (char c in preTxt)
                    {
                        if (c == ' ') space++;
                        else return i;
                    }
                    if (space != preTxt.Length) return i;
                    for (int j = paragraphRetress; j < chars.Length; j++)
                    {
                        if (chars[j] == ' ') return j;
                    }
                }
            }
            // With no usable whitespace within the width, the first space at or after
            // paragraphRetress is returned, which leaves that line wider than the limit; 0 means
            // no space at all.
            for (int j = paragraphRetress; j < chars.Length; j++)
            {
                if (chars[j] == ' ') return j;
            }
            return 0;
        }

        /// <summary>
        /// returns positions of character
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="searchChar"></param>
        /// <returns></returns>
        private static List<int> Indexes(string txt, char searchChar)
        {
            List<int> retress = new List<int>();
            int index = 0;
            // Position 0 always comes first, and the length is added unless already listed, which
            // happens only for empty text, where the result is just [0].
            retress.Add(0);
            foreach (char ch in txt)
            {
                if (ch == searchChar) retress.Add(index);
                index++;
            }
            if (!retress.Contains(txt.Length))
                retress.Add(txt.Length);
            return retress;
        }

        #endregion

    }
}
