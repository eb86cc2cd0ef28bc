/*
 * Converts loosely typed values into string, short, int, long, float, double, DateTime or bool,
 * and also holds helpers for pixel, millimetre, inch, degree and radian units plus a type-aware
 * equality test. ConvertValue is the entry point. It sends null to ConvertNull, a string equal to
 * d.dp.퀣() to ConvertEmptyString, and anything else to the matching System.Convert call using the
 * culture from a ConvertValueParams. The flags on that object decide whether null or the empty
 * marker becomes zero, MinValue, empty text or an exception. The three Invariant helpers are
 * ConvertValue with InvariantCulture and every other flag at its default.
 */
using System;
using System.Globalization;

namespace lornerex
{
    public static class bbConvert
    {
        /// <summary>
        /// A missing text (null); bbTrueString and bbFalseString are the one-character flags
        /// stored in CHAR(1) columns.
        /// </summary>
        public const string bbNull = null;
        public const string bbTrueString = "A";
        public const string bbFalseString = "N";

        /// <summary>
        /// Returns true for the same reference, including two nulls. Two boxes holding 5 are
        /// different references, so they go on to CompareTo. Values of different runtime types are
        /// unequal, so an int 1 and a long 1 give false. A type that does not implement IComparable
        /// also gives false, whatever its Equals would say.
        /// </summary>
        static public bool SameValue(object o1, object o2, bool null_null_result = false)
        {
            if (o1 == o2)
            {
                return true;
            }
            else if (o1 == null || o2 == null)
            {
                // Reached only when exactly one argument is null, since two nulls already matched
                // as the same reference; the caller's flag is the answer.
                return null_null_result;
            }
            else if (o1.GetType() != o2.GetType())
            {
                return false;
            }

            bool result = false;
            if (o1 is IComparable)
            {
                result = (o1 as IComparable).CompareTo(o2) == 0;
            }
            return result;
        }

        #region mm
        /// <summary>
        /// Divides by dots per millimetre: 96 px at 96 dpi gives 96 * 25.4 / 96 = 25.4 mm. A dpi of
        /// zero yields infinity, or NaN when pix is also zero, rather than an exception.
        /// </summary>
        static public double PXtoMMbyDPI(double pix, double dpi)
        {
            return pix * 25.4 / dpi;
        }
        static public int MMtoPXbyDPI(double mm, double dpi)
        {
            // Rounds to the nearest whole pixel with Math.Round's to-even rule: 10 mm at 96 dpi is
            // 37.795..., giving 38. A NaN or out-of-range result makes Convert.ToInt32 throw
            // OverflowException.
            return Convert.ToInt32(Math.Round(mm * (dpi / 25.4)));
        }
        static public double DPItoDPMM(double DPI)
        {
            return DPI / 25.4f;
        }
        // 1.0mm = 1/25.4 inch
        static public double MMtoInch(double mm)
        {
            return mm / 25.4f;
        }
        // 1.0mm = 1/25.4 inch
        static public double InchToMM(double inch)
        {
            return inch * 25.4f;
        }
        #endregion mm

        #region degree
        static public double DegreeToRad(double degree)
        {
            return (degree / 180.0) * Math.PI;
        }
        static public double RadToDegree(double rad)
        {
            return (rad / Math.PI) * 180.0;
        }
        #endregion mm
        #region Convert
        /// <summary>
        /// Options read by ConvertNull, ConvertEmptyString and ConvertValue. A fresh instance uses
        /// the current culture, allows null, keeps null strings as null, and maps null or the empty
        /// marker to zero or DateTime.MinValue.
        /// </summary>
        public class ConvertValueParams
        {
            public System.Globalization.CultureInfo Culture { get; set; } = System.Globalization.CultureInfo.CurrentCulture;
            public bool EnableNull { get; set; } = true;
            /// <summary>
            /// While false, the default, a null converted to string stays null.
            /// </summary>
            public bool NullToEmptyString { get; set; }
            public bool NullToZero { get; set; } = true;
            public bool EmptyToZero { get; set; } = true;
            public bool NullToMinDateTime { get; set; } = true;
            public bool EmptyToMinDateTime { get; set; } = true;
        }

        /// <summary>
        /// Maps a null input to the target type's fallback. EnableNull is checked first, so when it
        /// is false every target throws, string and bool included. Numbers and DateTime use their
        /// flag to choose between the fallback and an exception. Bool gives false whatever the
        /// flags say, and any type outside the eight listed throws with its name appended.
        /// </summary>
        public static object ConvertNull(Type destType, ConvertValueParams prms)
        {
            if (!prms.EnableNull)
            {
                throw new Exception(
                   d.dp.큃()
                );
            }

            if (destType == typeof(string))
            {
                #region Pokud je value null, convert na string
                if (prms.NullToEmptyString) return string.Empty;
                else return null;
                #endregion
            }
            else
            if (destType == typeof(short))
            {
                #region Pokud je value null, convert na short
                // The cast boxes the result as the exact target type, so a caller can unbox it as
                // short; a plain 0 would box an int and that unboxing would fail.
                if (prms.NullToZero) return (short)0;
                throw new Exception(
                   d.dp.퀦()
                );
                #endregion
            }
            else
            if (destType == typeof(int))
            {
                #region Pokud je value null, convert na int
                if (prms.NullToZero) return 0;
                throw new Exception(
                   d.dp.퀪()
                );
                #endregion
            }
            else
            if (destType == typeof(long))
            {
                #region Pokud je value null, convert na long
                if (prms.NullToZero) return (long)0;
                throw new Exception(
                   d.dp.큤()
                );
                #endregion
            }
            else
            if (destType == typeof(float))
            {
                #region Pokud je value null, convert na float
                if (prms.NullToZero) return (float)0;
                throw new Exception(
                   d.dp.큌()
                );
                #endregion
            }
            else
            if (destType == typeof(double))
            {
                #region Pokud je value null, convert na double
                if (prms.NullToZero) return (double)0;
                throw new Exception(
                   d.dp.큜()
                );
                #endregion
            }
            else
            if (destType == typeof(DateTime))
            {
                #region Pokud je value null, convert na DateTime
                if (prms.NullToMinDateTime) return DateTime.MinValue;
                throw new Exception(
                   d.dp.퀾()
                );
                #endregion
            }
            else
            if (destType == typeof(bool))
            {
                #region Pokud je value null, convert na bool
                return false;
                #endregion
            }

            throw new Exception(
                     d.dp.퀯() + destType.ToString()
                  );
        }

        /// <summary>
        /// Counterpart of ConvertNull for the empty marker, and it ignores EnableNull. A string
        /// target always yields string.Empty. Numbers follow EmptyToZero and DateTime follows
        /// EmptyToMinDateTime. Bool is always false, and other types throw.
        /// </summary>
        public static object ConvertEmptyString(Type destType, ConvertValueParams prms)
        {
            if (destType == typeof(string))
            {
                #region Pokud je value prázdný string, convert na string
                return string.Empty;
                #endregion
            }
            else
            if (destType == typeof(short))
            {
                #region Pokud je value prázdný string, convert na short
                if (prms.EmptyToZero) return (short)0;
                throw new Exception(
                   d.dp.쿵()
                );
                #endregion
            }
            else
            if (destType == typeof(int))
            {
                #region Pokud je value prázdný string, convert na int
                if (prms.EmptyToZero) return 0;
                throw new Exception(
                   d.dp.퀳()
                );
                #endregion
            }
            else
            if (destType == typeof(long))
            {
                #region Pokud je value prázdný string, convert na long
                if (prms.EmptyToZero) return (long)0;
                throw new Exception(
                   d.dp.퀛()
                );
                #endregion
            }
            else
            if (destType == typeof(float))
            {
                #region Pokud je value prázdný string, convert na float
                if (prms.EmptyToZero) return (float)0;
                throw new Exception(
                   d.dp.큏()
                );
                #endregion
            }
            else
            if (destType == typeof(double))
            {
                #region Pokud je value prázdný string, convert na double
                if (prms.EmptyToZero) return (double)0;
                throw new Exception(
                   d.dp.큚()
                );
                #endregion
            }
            else
            if (destType == typeof(DateTime))
            {
                #region Pokud je value prázdný string, convert na DateTime
                if (prms.EmptyToMinDateTime) return DateTime.MinValue;
                throw new Exception(
                   d.dp.쿻()
                );
                #endregion
            }
            else
            if (destType == typeof(bool))
            {
                #region Pokud je value prázdný string, convert na bool
                return false;
                #endregion
            }

            throw new Exception(
                     d.dp.퀯() + destType.ToString()
                  );
        }

        /// <summary>
        /// Dispatches in a fixed order: null, then the empty marker, then the target type. Numeric
        /// targets rely on System.Convert, so fractions round to even (2.5 to int gives 2, 3.5
        /// gives 4). Out-of-range values such as 40000 to short throw OverflowException. Every
        /// exception raised inside, including those from ConvertNull and ConvertEmptyString, is
        /// caught and rethrown as a new Exception.
        /// </summary>
        public static object ConvertValue(Type destType, object value, ConvertValueParams prms)
        {
            try
            {
                if (value == null)
                {
                    return ConvertNull(destType, prms);
                }

                // This is ordinary string equality, so text differing from the d.dp.퀣() value in
                // any character, whitespace included, goes on to the normal conversion.
                if (value is string && (value as string) == d.dp.퀣())
                {
                    return ConvertEmptyString(destType, prms);
                }

                if (destType == typeof(string))
                {
                    #region Pokud je požadován výstup string, tak se vždycky jedná o Convert.ToString komerc.
                    // Convert.ToString formats numbers and dates with the given culture, so a
                    // double 1.5 becomes "1.5" under InvariantCulture.
                    return Convert.ToString(value, prms.Culture);
                    #endregion
                }
                else
                if (destType == typeof(short))
                {
                    #region short
                    return Convert.ToInt16(value, prms.Culture);
                    #endregion
                }
                else
                if (destType == typeof(int))
                {
                    return Convert.ToInt32(value, prms.Culture);
                }
                else
                if (destType == typeof(long))
                {
                    #region long
                    return Convert.ToInt64(value, prms.Culture);
                    #endregion
                }
                else
                if (destType == typeof(float))
                {
                    #region float
                    return Convert.ToSingle(value, prms.Culture);
                    #endregion
                }
                else
                if (destType == typeof(double))
                {
                    #region double
                    return Convert.ToDouble(value, prms.Culture);
                    #endregion
                }
                else
                if (destType == typeof(DateTime))
                {
                    #region DateTme
                    return Convert.ToDateTime(value, prms.Culture);
                    #endregion
                }
                else
                if (destType == typeof(bool))
                {
                    #region bool
                    // Strings are lowercased with the current culture and matched against six
                    // accepted values. Any other text returns false rather than throwing.
                    if (value is string)
                    {
                        string s = (value as string).ToLower();
                        if (s == d.dp.큅() || s == d.dp.퀕() || s == d.dp.큧() || s == d.dp.퀗() || s == d.dp.퀬() || s == d.dp.퀚())
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Non-string values follow Convert.ToBoolean: numeric zero is false and
                        // any other number is true.
                        return Convert.ToBoolean(value, prms.Culture);
                    }
                    #endregion
                }

                throw new Exception(
                          d.dp.퀯() + destType.ToString()
                       );
            }
            catch (Exception e)
            {
                // Builds a message from the source type, target type, value text and original
                // message. For a null value the type part is empty and the value text comes from
                // d.dp.큓(). The original exception is not attached as InnerException.
                string strValue = d.dp.큓();
                if (value != null)
                {
                    strValue = value.ToString();
                }
                throw new Exception(
                          d.dp.퀇() + value?.GetType().ToString() + d.dp.큖() + destType.ToString()
                          + d.dp.퀄() + strValue + d.dp.퀙() + e.Message
                       );
            }
        }
        #endregion Convert

        /// <summary>
        /// Formats with InvariantCulture; a null input returns null because NullToEmptyString
        /// defaults to false.
        /// </summary>
        public static string ToStringInvariant(object value)
        {
            return (string)ConvertValue(typeof(string), value, new ConvertValueParams()
            {
                Culture = CultureInfo.InvariantCulture,
            });
        }

        /// <summary>
        /// Parses culture-independent text, such as "1.5" for a double, into one of the eight
        /// handled types. Null gives zero, MinValue, null or false depending on the target.
        /// </summary>
        public static object FromStringInvariant(Type destType, string value)
        {
            return ConvertValue(destType, value, new ConvertValueParams()
            {
                Culture = CultureInfo.InvariantCulture,
            });
        }

        /// <summary>
        /// The cast unboxes the result, so T must be exactly a handled type: int? or an enum
        /// matches no branch and the call throws.
        /// </summary>
        public static T FromStringInvariant<T>(string value)
        {
            return (T)ConvertValue(typeof(T), value, new ConvertValueParams()
            {
                Culture = CultureInfo.InvariantCulture,
            });
        }
    }
}
