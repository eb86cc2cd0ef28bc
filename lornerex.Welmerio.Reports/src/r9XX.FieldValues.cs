/*
 * Static helpers that fill named report items from the parameter stores of control records
 * (kontrola, driver, vehicle and user), build a list of fault entries from AetrMessages, and pick
 * which AetrResult norms a report shows. The setters write through rep.SetValue(item, key, value).
 * The bm.MqD() key carries the item's text, and the bm.NqB() key carries a boolean. Several input
 * values count as no value: DateTime.MinValue, non-positive numbers, years up to 1900 and empty
 * strings. These become empty text, and in the SetValueTable family they also set bm.NqB() to
 * true. Norm selection is kept in the driver's parameters under kodreport + bm.NqJ(), and the
 * selection methods read it and may rewrite it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII;

namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {

        /// <summary>
        /// Builds the list of fault entries from the messages. Each if-block tests one message ID,
        /// or a group of IDs handed to Exists as an array, and adds at most one entry formatted by
        /// Fmt.TextKodOZN. The list order follows the order of these checks, not the order of the
        /// messages. With no messages the list is returned empty.
        /// </summary>
        public static List<string> GetFaultKods(bbKONTROLA kontrola, AetrMessages mess)
        {
            List<string> lst = new List<string>();

            if (mess.Count > 0)
            {
                // A group of IDs is reported once, under its first ID. So any mix of these two IDs
                // gives a single entry for bm.Nq6().
                if (mess.Exists(new string[] { bm.Nq6(), bm.Nq5() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nq6(), false));
                }

                if (mess.Exists(bm.Nq7()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nq7(), false));
                }

                if (mess.Exists(bm.Nq8()))
                {
                    // This is the only call here that passes true to Fmt.TextKodOZN.
                    lst.Add(Fmt.TextKodOZN(bm.Nq8(), true));
                }

                if (mess.Exists(bm.Nq4()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nq4(), false));
                }

                if (mess.Exists(bm.Nqc()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqc(), false));
                }

                if (mess.Exists(bm.Nqf()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqf(), false));
                }

                if (mess.Exists(bm.Nq9()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nq9(), false));
                }

                if (mess.Exists(new string[] { bm.Nr0(), bm.Nqa(), bm.NqH(), bm.Nq0() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nr0(), false));
                }

                if (mess.Exists(new string[] { bm.NqI(), bm.NqK(), bm.NqL() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqI(), false));
                }

                if (mess.Exists(bm.Nqg()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqg(), false));
                }

                // The entry added here is formatted from bm.MqV(), not from the bm.Nqb() ID being
                // tested.
                if (mess.Exists(bm.Nqb()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.MqV(), false));
                }

                if (mess.Exists(new string[] { bm.NqM(), bm.Nq1() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqM(), false));
                }

                if (mess.Exists(bm.Nq3()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nq3(), false));
                }

                if (mess.Exists(bm.Nqd()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqd(), false));
                }

                if (mess.Exists(bm.Nqe()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqe(), false));
                }

                if (mess.Exists(bm.Nq2()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nq2(), false));
                }

                if (mess.Exists(bm.NqA()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqA(), false));
                }

                if (mess.Exists(bm.Nqh()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqh(), false));
                }

                if (mess.Exists(bm.Nqi()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqi(), false));
                }

                // Eight IDs fold into one entry, which is written under bm.NqN().
                if (mess.Exists(new string[] { bm.NqN(), bm.NqG(), bm.NqD(), bm.NqP(), bm.NqO(), bm.NqF(), bm.Nqj(), bm.NqE() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqN(), false));
                }

                if (mess.Exists(new string[] { bm.NqQ(), bm.NqS() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqQ(), false));
                }

                if (mess.Exists(new string[] { bm.NqR(), bm.NqT() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqR(), false));
                }

                if (mess.Exists(new string[] { bm.NqU(), bm.Nqk() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqU(), false));
                }

                if (mess.Exists(bm.NqV()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqV(), false));
                }

                if (mess.Exists(bm.NqW()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqW(), false));
                }

                if (mess.Exists(bm.NqX()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NqX(), false));
                }

                if (mess.Exists(new string[] { bm.Nql(), bm.Nqm(), bm.Nqn() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nql(), false));
                }

                if (mess.Exists(new string[] { bm.Nqo(), bm.Nqp(), bm.Nqq() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqo(), false));
                }

                if (mess.Exists(new string[] { bm.Nqr(), bm.Nqs(), bm.Nqt(), bm.Nqu(), bm.Nqv(), bm.Nqw() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqr(), false));
                }

                if (mess.Exists(new string[] { bm.Nqx(), bm.Nqy() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqx(), false));
                }

                if (mess.Exists(new string[] { bm.Nqz(), bm.Nr1() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nqz(), false));
                }

                if (mess.Exists(new string[] { bm.Nr2(), bm.Nr3() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nr2(), false));
                }

                if (mess.Exists(new string[] { bm.Nr4(), bm.Nr5(), bm.Nr6() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nr4(), false));
                }

                if (mess.Exists(bm.Nr7()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nr7(), false));
                }

                if (mess.Exists(bm.Nr8()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nr8(), false));
                }

                if (mess.Exists(new string[] { bm.Nr9(), bm.NrA() }))
                {
                    lst.Add(Fmt.TextKodOZN(bm.Nr9(), false));
                }

                if (mess.Exists(bm.NrB()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NrB(), false));
                }

                if (mess.Exists(bm.NrC()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NrC(), false));
                }

                if (mess.Exists(bm.NrD()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NrD(), false));
                }

                if (mess.Exists(bm.NrE()))
                {
                    lst.Add(Fmt.TextKodOZN(bm.NrE(), false));
                }

                // Unlike the checks above, this adds the raw Text of each printable message with
                // ID bm.MqG(). It can therefore add several entries, or none if none of them is
                // printable. The Exists check skips the loop when no such message is present.
                if (mess.Exists(bm.MqG()))
                {
                    foreach (AetrMessage mes in mess)
                    {
                        if (mes.ID == bm.MqG())
                        {
                            if (mes.Printable)
                            {
                                lst.Add(mes.Text);
                            }
                        }
                    }
                }
            }

            return lst;
        }

        /// <summary>
        /// Maps a tachograph code to localized text by comparing it against three codes in turn.
        /// Any other value yields REPLNG.unknow.
        /// </summary>
        public static string GetSTR_Tachograf(string kod)
        {
            if (kod == bm.Mq8())
            {
                return REPLNG.tachanal;
            }

            if (kod == bm.Mqi())
            {
                return REPLNG.tachdigi;
            }

            if (kod == bm.MqK())
            {
                return REPLNG.tachneni;
            }

            return REPLNG.unknow;
        }

        /// <summary>
        /// Copies the driver parameter of the same name as the item, unchanged, into the item's
        /// text. There is no try block here, so an exception from GetString reaches the caller.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLARIDICI selectdriver, string item)
        {
            rep.SetValue(item, bm.MqD(), selectdriver.Params.GetString(item));
        }

        /// <summary>
        /// MinValue is treated as unset and gives empty text. Any other date is written with
        /// ToShortDateString in the current culture. The parameter is read twice, once to test and
        /// once to format.
        /// </summary>
        public static void SetValueDateTime(bbReport rep, bbKONTROLARIDICI selectdriver, string item)
        {
            if (selectdriver.Params.GetDateTime(item) == DateTime.MinValue)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), selectdriver.Params.GetDateTime(item).ToShortDateString());
            }
        }

        /// <summary>
        /// Same date rule as the driver overload, reading from the vehicle's parameters.
        /// </summary>
        public static void SetValueDateTime(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            if (selectcar.Params.GetDateTime(item) == DateTime.MinValue)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetDateTime(item).ToShortDateString());
            }
        }

        /// <summary>
        /// Same date rule, reading from the user's parameters.
        /// </summary>
        public static void SetValueDateTime(bbReport rep, bbKONTROLAUZIVATEL user, string item)
        {
            if (user.Params.GetDateTime(item) == DateTime.MinValue)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), user.Params.GetDateTime(item).ToShortDateString());
            }
        }

        /// <summary>
        /// Same date rule, reading from the control record's parameters.
        /// </summary>
        public static void SetValueDateTime(bbReport rep, bbKONTROLA kontrola, string item)
        {
            if (kontrola.Params.GetDateTime(item) == DateTime.MinValue)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), kontrola.Params.GetDateTime(item).ToShortDateString());
            }
        }

        /// <summary>
        /// Formats a date given by the caller with a caller-supplied format. For example, 14:05
        /// with "HH:mm" gives "14:05", while DateTime.MinValue gives empty text whatever the
        /// format.
        /// </summary>
        public static void SetValueDateTime(bbReport rep, string item, DateTime value, string format)
        {
            if (value == DateTime.MinValue)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), value.ToString(format));
            }
        }

        /// <summary>
        /// Joins the strings, skipping empty ones, and puts bm.NqZ() only between the strings that
        /// are written. {"A", "", "B"} gives "A" + bm.NqZ() + "B". The bm.NqB() value is not
        /// touched, unlike in the SetValueTable overload that joins the same way.
        /// </summary>
        public static void SetValue(bbReport rep, string item, string[] data)
        {
            StringBuilder strBuild = new StringBuilder();

            foreach (string s in data)
            {
                if (s != string.Empty)
                {
                    if (strBuild.Length == 0)
                    {
                        strBuild.Append(s);
                    }
                    else
                    {
                        // The separator goes in only once something has been written, so neither a
                        // leading nor a trailing empty string produces a stray separator.
                        strBuild.Append(bm.NqZ());
                        strBuild.Append(s);
                    }
                }
            }

            rep.SetValue(item, bm.MqD(), strBuild.ToString());
        }

        /// <summary>
        /// Any exception while reading the vehicle parameter or setting the value is caught. The
        /// item then gets empty text instead.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            try
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetString(item));
            }
            catch
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Same catch-all fallback as the vehicle overload, for a user parameter.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLAUZIVATEL user, string item)
        {
            try
            {
                rep.SetValue(item, bm.MqD(), user.Params.GetString(item));
            }
            catch
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// A single try block covers the whole loop. If any item fails, every item in the list is
        /// set to empty, including those already written. For {a, b, c}, a failure on b leaves a, b
        /// and c all empty.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLAUZIVATEL user, params string[] items)
        {
            try
            {
                foreach (string item in items)
                {
                    rep.SetValue(item, bm.MqD(), user.Params.GetString(item));
                }
            }
            catch
            {
                foreach (string item in items)
                {
                    rep.SetValue(item, bm.MqD(), string.Empty);
                }
            }
        }

        /// <summary>
        /// Copies each listed vehicle parameter to the item of the same name. There is no exception
        /// handling, so a failure stops the loop part way through.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLAVOZIDLA selectcar, params string[] items)
        {
            foreach (string it in items)
            {
                rep.SetValue(it, bm.MqD(), selectcar.Params.GetString(it));
            }
        }

        /// <summary>
        /// Copies one control-record parameter, unchanged, to the item of the same name.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLA kontrola, string item)
        {
            rep.SetValue(item, bm.MqD(), kontrola.Params.GetString(item));
        }

        /// <summary>
        /// Copies several control-record parameters, one item per name, in the given order.
        /// </summary>
        public static void SetValue(bbReport rep, bbKONTROLA kontrola, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), kontrola.Params.GetString(item));
            }
        }

        /// <summary>
        /// Clears the text of each item and leaves its bm.NqB() value as it was.
        /// </summary>
        public static void SetValueEmpty(bbReport rep, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Only positive values are shown, formatted by double.ToString in the current culture.
        /// Zero, negative values and NaN all fail the &gt; 0.0 test and give empty text.
        /// </summary>
        public static void SetValueDouble(bbReport rep, bbKONTROLARIDICI selectdriver, string item)
        {
            if (selectdriver.Params.GetDouble(item) > 0.0)
            {
                rep.SetValue(item, bm.MqD(), selectdriver.Params.GetDouble(item).ToString());
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Same positive-only rule as the driver overload, reading from the vehicle's parameters.
        /// </summary>
        public static void SetValueDouble(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            if (selectcar.Params.GetDouble(item) > 0.0)
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetDouble(item).ToString());
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Same positive-only rule for a value the caller supplies. For example, 0.0 gives empty
        /// text and 12.5 gives "12.5", or "12,5" under a comma-decimal culture.
        /// </summary>
        public static void SetValueDouble(bbReport rep, string item, double value)
        {
            if (value > 0.0)
            {
                rep.SetValue(item, bm.MqD(), value.ToString());
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Clears the text of one item.
        /// </summary>
        public static void SetValueEmpty(bbReport rep, string item)
        {
            rep.SetValue(item, bm.MqD(), string.Empty);
        }

        /// <summary>
        /// Overload for milaBexReport that clears each listed item's text the same way.
        /// </summary>
        public static void SetValueEmpty(milaBexReport rep, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Writes the text exactly as given, null included, then sets bm.NqB(). The flag is false
        /// when the text has any non-whitespace character, and true when it is null or whitespace
        /// only. So "  " is written as-is with the flag true.
        /// </summary>
        public static void SetValueTable(bbReport rep, string item, string data)
        {
            rep.SetValue(item, bm.MqD(), data);
            if (data != null)
            {
                if (data.Trim() != string.Empty)
                {
                    rep.SetValue(item, bm.NqB(), false);
                }
                else
                {
                    rep.SetValue(item, bm.NqB(), true);
                }
            }
            else
            {
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Joins the strings the same way as SetValue(rep, item, string[]). It then sets bm.NqB()
        /// to false when the joined text is non-empty. When every input is empty, it writes empty
        /// text and sets the flag to true.
        /// </summary>
        public static void SetValueTable(bbReport rep, string item, params string[] data)
        {
            StringBuilder strBuild = new StringBuilder();

            foreach (string s in data)
            {
                if (s != string.Empty)
                {
                    if (strBuild.Length == 0)
                    {
                        strBuild.Append(s);
                    }
                    else
                    {
                        strBuild.Append(bm.NqZ());
                        strBuild.Append(s);
                    }
                }
            }

            if (strBuild.Length > 0)
            {
                rep.SetValue(item, bm.MqD(), strBuild.ToString());
                rep.SetValue(item, bm.NqB(), false);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Takes only the first non-empty string and ignores the rest. {"", "X", "Y"} gives "X"
        /// with bm.NqB() false. An input where every string is empty gives empty text with the flag
        /// true.
        /// </summary>
        public static void SetValueTableFirstNotNull(bbReport rep, string item, params string[] data)
        {
            StringBuilder strBuild = new StringBuilder();

            foreach (string s in data)
            {
                if (s != string.Empty)
                {
                    strBuild.Append(s);
                    break;
                }
            }

            if (strBuild.Length > 0)
            {
                rep.SetValue(item, bm.MqD(), strBuild.ToString());
                rep.SetValue(item, bm.NqB(), false);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Any year up to and including 1900 counts as no date; this covers DateTime.MinValue,
        /// whose year is 1. For example, 31 Dec 1900 gives empty text with the flag true, and 1 Jan
        /// 1901 is shown with the flag false.
        /// </summary>
        public static void SetValueTable(bbReport rep, string item, DateTime date)
        {
            if (date.Year > 1900)
            {
                rep.SetValue(item, bm.MqD(), date.ToShortDateString());
                rep.SetValue(item, bm.NqB(), false);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Only positive numbers are shown. Both 0 and negative numbers give empty text with
        /// bm.NqB() true.
        /// </summary>
        public static void SetValueTable(bbReport rep, string item, int number)
        {
            if (number > 0)
            {
                rep.SetValue(item, bm.MqD(), number.ToString());
                rep.SetValue(item, bm.NqB(), false);
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Sets only the bm.NqB() value to true and leaves the item's text unchanged.
        /// </summary>
        public static void SetActive(bbReport rep, string item)
        {
            rep.SetValue(item, bm.NqB(), true);
        }

        /// <summary>
        /// Sets bm.NqB() to true for each listed item. No text is changed.
        /// </summary>
        public static void SetActive(bbReport rep, string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Clears the text and sets bm.NqB() to false.
        /// </summary>
        public static void SetValueDeActive(bbReport rep, string item)
        {
            rep.SetValue(item, bm.MqD(), string.Empty);
            rep.SetValue(item, bm.NqB(), false);
        }

        /// <summary>
        /// Writes the given text as-is and sets bm.NqB() to false, whatever the text holds.
        /// </summary>
        public static void SetValueDeActive(bbReport rep, string item, string data)
        {
            rep.SetValue(item, bm.MqD(), data);
            rep.SetValue(item, bm.NqB(), false);
        }

        /// <summary>
        /// Clears the text and sets bm.NqB() to false for each listed item.
        /// </summary>
        public static void SetValueDeActive(bbReport rep, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
                rep.SetValue(item, bm.NqB(), false);
            }
        }

        /// <summary>
        /// Copies the vehicle parameter and sets bm.NqB() to true, with no check on whether the
        /// text is empty.
        /// </summary>
        public static void SetValueActive(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            rep.SetValue(item, bm.MqD(), selectcar.Params.GetString(item));
            rep.SetValue(item, bm.NqB(), true);
        }

        /// <summary>
        /// For each item, copies the driver parameter of the same name and sets bm.NqB() to true.
        /// </summary>
        public static void SetValueActive(bbReport rep, bbKONTROLARIDICI selectdriver, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), selectdriver.Params.GetString(item));
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// A positive value gets bm.NqY() appended after the number. A value of 0 or less gives
        /// empty text with no suffix. No bm.NqB() value is written by this method.
        /// </summary>
        public static void SetValueDoubleKmActive(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            if (selectcar.Params.GetDouble(item) > 0.0)
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetDouble(item).ToString() + bm.NqY());
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Same positive-only rule as SetValueDouble for a vehicle. No bm.NqB() value is written
        /// here either.
        /// </summary>
        public static void SetValueDoubleActive(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            if (selectcar.Params.GetDouble(item) > 0.0)
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetDouble(item).ToString());
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }
        }

        /// <summary>
        /// Shows the date only when it is later than MinValue. The bm.NqB() value is set to true in
        /// both branches, so an empty date still gets the flag.
        /// </summary>
        public static void SetValueDTActive(bbReport rep, bbKONTROLAVOZIDLA selectcar, string item)
        {
            if (selectcar.Params.GetDateTime(item) > DateTime.MinValue)
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetDateTime(item).ToShortDateString());
            }
            else
            {
                rep.SetValue(item, bm.MqD(), string.Empty);
            }

            // Runs after either branch, so the flag does not depend on whether a date was found.
            rep.SetValue(item, bm.NqB(), true);
        }

        /// <summary>
        /// Copies the control-record parameter and sets bm.NqB() to true.
        /// </summary>
        public static void SetValueActive(bbReport rep, bbKONTROLA kontrola, string item)
        {
            rep.SetValue(item, bm.MqD(), kontrola.Params.GetString(item));
            rep.SetValue(item, bm.NqB(), true);
        }

        /// <summary>
        /// For each item, copies the vehicle parameter of the same name and sets bm.NqB() to true.
        /// </summary>
        public static void SetValueActive(bbReport rep, bbKONTROLAVOZIDLA selectcar, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), selectcar.Params.GetString(item));
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// For each item, copies the user parameter of the same name and sets bm.NqB() to true.
        /// </summary>
        public static void SetValueActive(bbReport rep, bbKONTROLAUZIVATEL user, params string[] items)
        {
            foreach (string item in items)
            {
                rep.SetValue(item, bm.MqD(), user.Params.GetString(item));
                rep.SetValue(item, bm.NqB(), true);
            }
        }

        /// <summary>
        /// Makes sure the collection holds at least one result. When it is empty, a new AetrResult
        /// for AetrManager.Normy[0] is added to the caller's own collection. The same instance is
        /// returned, so the caller sees the added entry too.
        /// </summary>
        public static AetrResults FinalResults(AetrResults results)
        {
            if (results.Count > 0)
            {
                return results;
            }
            else
            {
                AetrResult result = new AetrResult(AetrManager.Normy[0]);
                results.Add(result);
                return results;
            }
        }

        /// <summary>
        /// Returns the first result. When there is none, it first adds one for AetrManager.Normy[0]
        /// to the caller's collection, the same way FinalResults does.
        /// </summary>
        public static AetrResult FinalResult(AetrResults results)
        {
            if (results.Count > 0)
            {
                return results[0];
            }
            else
            {
                AetrResult result = new AetrResult(AetrManager.Normy[0]);
                results.Add(result);
                return results[0];
            }
        }

        /// <summary>
        /// Returns a new collection, chosen by the norm description stored under kodreport +
        /// bm.NqJ(). With nothing stored, it returns all results. When the stored description
        /// matches a result, only the first result with that Norma.Description comes back. When
        /// nothing matches, the stored selection is cleared and all results come back. The input
        /// collection itself is never added to.
        /// </summary>
        public static AetrResults GetSelectNorm(string kodreport, AetrResults results, bbKONTROLARIDICI selectdriver)
        {
            AetrResults resvals = new AetrResults();
            string normsel = selectdriver.Params.GetString(kodreport + bm.NqJ());

            // An empty stored value means no single norm was picked. All results are copied, and
            // FinalResults adds a default entry when there are none.
            if (normsel == string.Empty)
            {
                foreach (AetrResult result in results)
                {
                    resvals.Add(result);
                }
                return FinalResults(resvals);
            }

            foreach (AetrResult result in results)
            {
                if (result.Norma.Description == normsel)
                {
                    resvals.Add(result);
                    // A match returns a one-element collection at once, without going through
                    // FinalResults.
                    return resvals;
                }
            }

            // The stored description matches none of the results, so it is reset to empty. For
            // example, a stored "X" against results "A" and "B" clears the key and returns both A
            // and B.
            selectdriver.Params.SetString(kodreport + bm.NqJ(), string.Empty);
            foreach (AetrResult result in results)
            {
                resvals.Add(result);
            }

            return FinalResults(resvals);
        }

        /// <summary>
        /// Returns exactly one result, the one whose norm description is stored for this report.
        /// Unlike GetSelectNorm, an empty or stale selection is replaced with the first result's
        /// description rather than cleared. results[0] is read without checking Count, so at least
        /// one result is needed.
        /// </summary>
        public static AetrResult GetOneSelectNorm(string kodreport, AetrResults results, bbKONTROLARIDICI selectdriver)
        {
            string normsel = selectdriver.Params.GetString(kodreport + bm.NqJ());

            if (normsel == string.Empty)
            {
                AetrResult result = results[0];
                // Stores the first norm as the selection, so later calls for this report return
                // the same result.
                selectdriver.Params.SetString(kodreport + bm.NqJ(), results[0].Norma.Description);
                return result;
            }

            foreach (AetrResult result in results)
            {
                if (result.Norma.Description == normsel)
                {
                    return result;
                }
            }

            // No stored description matched, so the selection is reset to the first result and
            // that result is returned.
            selectdriver.Params.SetString(kodreport + bm.NqJ(), results[0].Norma.Description);
            return results[0];
        }

        /// <summary>
        /// Lists the norm descriptions in result order. REPLNG.normall is put first unless
        /// kodreport is bm.NrJ() or bm.NrM(). For example, results A and B for any other report
        /// give [normall, A, B].
        /// </summary>
        public static List<string> GetListNorm(string kodreport, AetrResults results)
        {
            List<string> vals = new List<string>();
            if (kodreport != bm.NrJ() && kodreport != bm.NrM())
            {
                vals.Add(REPLNG.normall);
            }

            foreach (AetrResult result in results)
            {
                vals.Add(result.Norma.Description);
            }

            return vals;
        }

        /// <summary>
        /// Sets bm.NqB() to true on the item, then writes every norm description joined by
        /// bm.NqZ(). When there is one result or fewer, it writes results[0] alone, which needs at
        /// least one result.
        /// </summary>
        public static void SetNormCombo(bbReport rep, AetrResults results, bbKONTROLARIDICI selectdriver, string itemname)
        {
            rep.SetValue(itemname, bm.NqB(), true);

            if (results.Count > 1)
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach (AetrResult result in results)
                {
                    if (strBuilder.Length > 0)
                    {
                        strBuilder.Append(bm.NqZ() + result.Norma.Description);
                    }
                    else
                    {
                        strBuilder.Append(result.Norma.Description);
                    }
                }

                rep.SetValue(itemname, bm.MqD(), strBuilder.ToString());
            }
            else
            {
                rep.SetValue(itemname, bm.MqD(), results[0].Norma.Description);
            }
        }

        /// <summary>
        /// Works the same as SetNormCombo, but splits its output over two items. The bm.NqB() flag
        /// goes on itemcombo and the joined descriptions go into itemlist.
        /// </summary>
        public static void SetNormComboList(bbReport rep, AetrResults results, string itemcombo, string itemlist)
        {
            rep.SetValue(itemcombo, bm.NqB(), true);

            if (results.Count > 1)
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach (AetrResult result in results)
                {
                    if (strBuilder.Length > 0)
                    {
                        strBuilder.Append(bm.NqZ() + result.Norma.Description);
                    }
                    else
                    {
                        strBuilder.Append(result.Norma.Description);
                    }
                }

                rep.SetValue(itemlist, bm.MqD(), strBuilder.ToString());
            }
            else
            {
                rep.SetValue(itemlist, bm.MqD(), results[0].Norma.Description);
            }
        }

        /// <summary>
        /// Works the same as SetNormCombo, but puts the title and bm.NqC() in front of the
        /// descriptions. With results A and B this gives title + bm.NqC() + "A" + bm.NqZ() + "B".
        /// </summary>
        public static void SetNormComboTitle(bbReport rep, AetrResults results, string itemname, string title)
        {
            rep.SetValue(itemname, bm.NqB(), true);

            if (results.Count > 1)
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach (AetrResult result in results)
                {
                    if (strBuilder.Length > 0)
                    {
                        strBuilder.Append(bm.NqZ() + result.Norma.Description);
                    }
                    else
                    {
                        strBuilder.Append(result.Norma.Description);
                    }
                }

                rep.SetValue(itemname, bm.MqD(), title + bm.NqC() + strBuilder.ToString());
            }
            else
            {
                rep.SetValue(itemname, bm.MqD(), title + bm.NqC() + results[0].Norma.Description);
            }
        }
    }
}
