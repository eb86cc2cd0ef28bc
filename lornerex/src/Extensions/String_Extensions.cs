/*
 * Extension helpers for strings: canonical forms for file names, whitespace, case, diacritics and
 * e-mail addresses, plus a substring filter built on them. Validation checks throw an Exception
 * with a localized message and an optional comment, and further helpers produce a GUID string and
 * hex hashes. Canonicalize_Filter chains whitespace collapsing, invariant lower-casing and
 * diacritic removal, and Filter compares strings through that chain. Most methods throw on null
 * input, while the hash helpers return null instead.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lornerex.Extensions
{
    public static class String_Extensions
    {
        public static String Canonicalize_FileName(this String target)
        {
            // Null or zero-length names are rejected. Every invalid file-name character, space and
            // dot becomes an underscore, e.g. "my report.v2.txt" becomes "my_report_v2_txt".
            if (target == null || target.Length < 1) throw new Exception(bbLoc.FName_Is_Empty());
            foreach (var item in Path.GetInvalidFileNameChars())
            {
                target = target.Replace(item, '_');
            }
            target = target.Replace(' ', '_');
            target = target.Replace('.', '_');
            return target;
        }
        public static String Canonicalize_RemoveWhiteSpaces(this String target)
        {
            if (target == null) throw new Exception(bbLoc.Source_String_Is_Null());

            // Drops every character Char.IsWhiteSpace accepts, including tabs and line breaks,
            // e.g. " a\tb c " becomes "abc".
            StringBuilder sb = new StringBuilder(target.Length);

            foreach (char c in target)
            {
                if (!Char.IsWhiteSpace(c))
                    sb.Append(c);
            }

            return sb.ToString();
        }
        public static String Canonicalize_WhiteSpaces(this String target, bool trimStart = true, bool trimEnd = true)
        {
            if (target == null) throw new Exception(bbLoc.Source_String_Is_Null());
            // With both trims, "  a \t b  " yields "a b", because each inner whitespace run
            // becomes one space. For all-whitespace input, start passes end and the result is
            // empty; without trimming, an edge run is kept as a single space.
            int start = 0;
            int end = target.Length - 1;

            // Pokud trimStart, posunujeme začátek, dokud vidíme whitespace
            if (trimStart)
            {
                while (start < target.Length && Char.IsWhiteSpace(target[start])) 
                    start++;
            }

            // Pokud trimEnd, posunujeme konec, dokud vidíme whitespace
            if (trimEnd)
            {
                while (end >= start && Char.IsWhiteSpace(target[end])) 
                    end--;
            }

            bool lastWasSpace = false;
            StringBuilder sb = new StringBuilder(target.Length);

            for (int i = start; i <= end; i++)
            {
                char c = target[i];
                if (Char.IsWhiteSpace(c))
                {
                    if (!lastWasSpace)
                    {
                        lastWasSpace = true;
                        sb.Append(' ');
                    }
                }
                else
                {
                    sb.Append(c);
                    lastWasSpace = false;
                }
            }

            return sb.ToString();
        }
        public static String Canonicalize_Filter(this String target)
        {
            return target.Canonicalize_WhiteSpaces(true, true).Canonicalize_LowerCase().Canonicalize_Diacritics();
        }

        public static bool Filter(this String? target, String? filter, bool canonicalizeFilter = false)
        {
            // A null filter, or one equal to bbLoc.Empty(), matches everything, even a null
            // target; otherwise a null target never matches.
            if (filter == null) return true;
            if (filter == bbLoc.Empty()) return true;
            if (target == null) return false;
            // Only target is always canonicalized, so unless canonicalizeFilter is true, the
            // filter must already be in canonical form; an upper-case filter would never match.
            // Example: "  Žluťoučký  Kůň" becomes "zlutoucky kun", which contains "kun".
            if (canonicalizeFilter) filter = filter.Canonicalize_Filter();
            return target.Canonicalize_Filter().Contains(filter);
        }

        /// <summary>
        /// Small letters only.
        /// Invariant language IE: Turkey "İ" to International "i".
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static String Canonicalize_LowerCase(this String target)
        {
            if (target == null) throw new Exception(bbLoc.Source_String_Is_Null());
            return target.ToLowerInvariant();
        }
        public static String? Canonicalize_Diacritics(this String target)
        {
            if (target == null) throw new Exception(bbLoc.Source_String_Is_Null());

            // 1. Rozložit znaky do formy "znak + kombinující znak" (např. č -> c + ˇ)
            string formD = target.Normalize(NormalizationForm.FormD);
            // Characters without a canonical decomposition are kept unchanged.
            StringBuilder sb = new StringBuilder(target.Length);

            // 2. Projdeme rozložený řetězec
            foreach (char c in formD)
            {
                // 3. Získáme kategorii unicode kódu daného znaku
                UnicodeCategory category = CharUnicodeInfo.GetUnicodeCategory(c);

                // 4. NonSpacingMark je kategorie pro diakritiku (čárky, háčky, accenty). 
                // Pokud to NENÍ diakritika, přidáme to.
                if (category != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }

            // 5. Složíme to zpět do standardní podoby
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public static String Canonicalize_Email(this String target)
        {
            if(target == null) throw new Exception(bbLoc.Source_String_Is_Null());
            var adr = target.Canonicalize_RemoveWhiteSpaces().Canonicalize_LowerCase();
            try
            {
                // MailAddress must parse the text and give back exactly the same address, so input
                // with a display name, or anything MailAddress rewrites, is refused. The mismatch
                // exception is caught as well, so every failure ends up prefixed with
                // EMail_Address_Is_Wrong.
                var mailAddress = new System.Net.Mail.MailAddress(adr);
                if(mailAddress.Address != adr) throw new Exception(bbLoc.EMail_Addresses_Are_Different());
            } catch (Exception ex)
            {
                throw new Exception(bbLoc.EMail_Address_Is_Wrong() + ex.Message);
            }

            return adr;
        }

        static void CheckCommentException(String exText, String? exceptionComment = null)
        {
            // Always throws; with a comment, the message is exText, P_is_P, the comment and DOT
            // joined together.
            if (exceptionComment == null)
                throw new Exception(exText);
            else
                throw new Exception(exText + bbLoc.P_is_P() + exceptionComment + bbLoc.DOT());
        }
        public static String CheckEmpty(this String target, bool trimSpaces = true, String? exceptionComment = null)
        {
            if (target == null) CheckCommentException(bbLoc.Source_String_Is_Null(), exceptionComment);
            // The trimmed text is what gets checked and returned, so callers receive it without
            // edge whitespace.
            if (trimSpaces) target = target.Trim();
            if (target == bbLoc.Empty()) 
                CheckCommentException(bbLoc.Source_String_Is_Empty(), exceptionComment);

            return target;
        }
        public static String CheckLength(this String target, int minLength, int maxLength, String? exceptionComment = null)
        {
            if (target == null) CheckCommentException(bbLoc.Source_String_Is_Null(), exceptionComment);

            // Bounds are inclusive and count UTF-16 chars: with 3 and 5, "ab" and "abcdef" throw
            // while "abc" and "abcde" pass.
            if (target.Length < minLength)
                CheckCommentException(bbLoc.PText_Length_Is_Less_Than_Allowed() + minLength.ToString() + bbLoc.PText_Length_Is_Less_Than_Allowed_2(), exceptionComment);

            if (target.Length > maxLength)
                CheckCommentException(bbLoc.PText_Length_Is_More_Than_Allowed() + maxLength.ToString() + bbLoc.PText_Length_Is_Less_Than_Allowed_2(), exceptionComment);

            return target;
        }
        public static String CheckPassword(this String target, int minLength, int maxLength, String? exceptionComment = null)
        {
            // Unlike CheckLength, a null password throws without the caller's comment; no trimming
            // is done.
            if (target == null) throw new Exception(bbLoc.Source_String_Is_Null());

            if (target.Length < minLength)
                CheckCommentException(bbLoc.Password_Length_Is_Less_Than_Allowed() + minLength.ToString() + bbLoc.Password_Length_Is_Less_Than_Allowed_2(), exceptionComment);

            if (target.Length > maxLength)
                CheckCommentException(bbLoc.Password_Length_Is_More_Than_Allowed() + maxLength.ToString() + bbLoc.Password_Length_Is_Less_Than_Allowed_2(), exceptionComment);

            return target;
        }
        public static String NewGuid()
        {
            // The "D" format gives 32 hex digits in 8-4-4-4-12 groups separated by hyphens, 36
            // characters in all.
            return Guid.NewGuid().ToString("D");
        }

        public static String HashMD5Hex(this String value)
        {
            // Null passes through as null instead of throwing; the hex text comes from bbMD5.
            if (value == null) return null;
            return Core.Crypto.bbMD5.HashToHexString(value);
        }

        public static String HashSHA1Hex(this String value)
        {
            // Null passes through as null; otherwise the hex text comes from bbSHA1.
            if (value == null) return null;
            return Core.Crypto.bbSHA1.HashToHexString(value);
        }
    }
}
