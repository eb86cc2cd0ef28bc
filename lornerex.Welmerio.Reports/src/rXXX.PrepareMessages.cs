/*
 * Selects, deduplicates and formats AETR messages for reports, and holds a few small data classes
 * used alongside them. Message selection keeps a message only when its CAS_DO lies after the
 * window start and no later than the window end, and usually only when it is printable and of the
 * wanted type. The GetMessOnce family then keeps one message per runtime class: ExistsType
 * compares the simple type name against everything already collected. The ref overloads add into a
 * collection the caller owns, so repeated calls build up one deduplicated set. GetBool, GetString,
 * SetString and SetStringEmpty pick a parameter store from the runtime type name of the object
 * passed in. StateBorder, NormInterval and WorkPeriod carry state, interval and shift data.
 */
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Common class for all report
    /// </summary>
    public partial class rXXX : bbReport
    {
        private static bool initialized = false;
        private static AetrMessages cachedMessages = new AetrMessages();
        private static int counter = 0;

        /// <summary>
        /// Appends matching user messages from mess to the end of messages, leaving what is already
        /// there. The window is half-open: with casod 08:00 and casdo 16:00, a message ending at
        /// 08:00 is skipped and one ending at 16:00 is kept. When both flags are set, all user
        /// errors are added before any user infos. Nothing is deduplicated.
        /// </summary>
        public static void AddUserMess(AetrMessages messages, AetrMessages mess, DateTime casod, DateTime casdo, bool usererr, bool userinfo)
        {

            if (usererr)
            {
                foreach (AetrMessage m in mess)
                {
                    // Printable must be true, and CAS_DO must fall in the (casod, casdo] window.
                    if (m.Type == AetrMessage.AetrMessageType.UserError && m.Printable == true && m.CAS_DO > casod && m.CAS_DO <= casdo)
                    {
                        messages.Add(m);
                    }
                }
            }

            if (userinfo)
            {

                foreach (AetrMessage mess1 in mess)
                {
                    if (mess1.Type == AetrMessage.AetrMessageType.UserInfo && mess1.Printable == true && mess1.CAS_DO > casod && mess1.CAS_DO <= casdo)
                    {
                        messages.Add(mess1);
                    }
                }

            }
        }

        /// <summary>
        /// Před výpočtem chyb pro report 201,202, 301 dosazuje do všech regionů všechny chybové
        /// kontroly dle parametrů. pokud je daná chyby vpravdě v konkrétním TP doplní se do pole region a vypíše se
        /// je-li pro report parametr 'Vypisovat pro každou kontrolu samostatnou stránku' je nastaveno na true pak je výpis vztažen
        /// k rozosazení chyb na konkoétní TP
        /// pokud je parametr report false rozesazuje se v aetr.Messages chyba na oběd, odpočinek podle konkrétních parametrů pro výpočet 
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="results"></param>
        /// <param name="selectdriver"></param>
        /// <param name="usererror"></param>
        /// <param name="userinfo"></param>
        /// <param name="wrn"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<AetrMessages> PrepareMessages(Aetr aetr, AetrResults results, bbKONTROLARIDICI selectdriver, bool usererror, bool userinfo, bool wrn, bool list)
        {
            // Every message from every result is gathered first. The aetr's user messages follow,
            // over the same selected driver's CAS_OD–CAS_DO window.
            List<AetrMessages> listmsgs = new List<AetrMessages>();

            foreach (AetrResult res in results)
            {
                AddMessages(listmsgs, res.Messages, selectdriver.CAS_OD, selectdriver.CAS_DO, wrn);
            }
            AddUserMess(listmsgs, aetr.UserMessages, selectdriver.CAS_OD, selectdriver.CAS_DO, usererror, userinfo);
            return listmsgs;
        }

        /// <summary>
        /// Sort list
        /// </summary>
        /// <param name="mess"></param>
        /// <param name="sortname"></param>
        /// <param name="ascending"></param>
        /// <returns></returns>
        public static Array Sort(AetrMessages mess, string sortname, bool ascending)
        {
            // Sorting follows the properties added to the comparer, in the order they were added.
            bbPropertyComparer pcomp = new bbPropertyComparer();
            // An empty sortname adds no key. The check below then falls back to an ascending sort
            // by Text, so the result always has at least one sort key.
            if (sortname != String.Empty)
            {
                pcomp.Add(sortname, ascending);
            }
            if (pcomp.Count == 0)
            {
                pcomp.Add("Text", true);
            }
            return pcomp.SortArray(mess.ToArray());
        }

        /// <summary>
        /// Return clanek a odstavec for Aetr message
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static string StrMess(AetrMessage m)
        {
            // A null Odstavec is not equal to String.Empty, so it still takes this branch and
            // prints the odstavec label with nothing after it.
            if (m.Odstavec != String.Empty)
            {
                // With Clanek "7", Odstavec "2" and Zakon "561" this gives the clanek label, "7",
                // the odstavec label, "2", then "561", all separated by single spaces.
                return REPLNG.clanek + " " + m.Clanek + " " + REPLNG.odstavec + " " + m.Odstavec + " " + m.Zakon;
            }
            else
            {
                return REPLNG.clanek + " " + m.Clanek + " " + m.Zakon;
            }
        }

        /// <summary>
        /// Prepareerror
        /// </summary>
        /// <param name="msgs"></param>
        /// <param name="casod"></param>
        /// <param name="casdo"></param>
        /// <returns></returns>
        public static AetrMessages PrepareErrors(AetrMessages msgs, DateTime casod, DateTime casdo)
        {
            // Printable errors and user errors in the (casod, casdo] window are collected first.
            // Dedupe by type then runs, so the result holds at most one message of each message
            // class, the first one found. It can be null if GetMessOnce fails.
            AetrMessages msgs1 = new AetrMessages();
            foreach (AetrMessage m in msgs)
            {
                if (m.CAS_DO > casod && m.CAS_DO <= casdo && m.Printable == true)
                {
                    if (m.Type == AetrMessage.AetrMessageType.Error || m.Type == AetrMessage.AetrMessageType.UserError)
                    {
                        msgs1.Add(m);
                    }
                }
            }
            return GetMessOnce(msgs1);
        }

        /// <summary>
        /// Joins the ZakonClanekOdstavec of each message with ", ". An empty collection gives an
        /// empty string.
        /// </summary>
        public static string AetrMsgsToString(AetrMessages msgs)
        {
            StringBuilder errchecks = new StringBuilder();
            foreach (AetrMessage m in msgs)
            {
                // A separator goes before every entry except the first, so there is no leading or
                // trailing comma.
                if (errchecks.Length > 0)
                    errchecks.Append(", " + m.ZakonClanekOdstavec);
                else
                    errchecks.Append(m.ZakonClanekOdstavec);
            }
            return errchecks.ToString();
        }

        /// <summary>
        /// Smazé opakující se chyby
        /// </summary>
        /// <param name="messages"></param>
        /// <returns></returns>
        public static AetrMessages GetMessOnce(AetrMessages messages)
        {
            // Keeps the first message of each runtime class in enumeration order and drops later
            // ones of the same class, even if their times or texts differ. Each message is checked
            // against all kept ones, so the work grows with the square of the count.
            AetrMessages messonce = new AetrMessages();
            try
            {
                foreach (AetrMessage m in messages)
                {
                    if (!ExistsType(messonce, m))
                    {
                        messonce.Add(m);
                    }
                }
                return messonce;
            }
            catch
            {
                // Any exception discards the partial result and returns null, so callers must
                // handle null instead of an empty collection.
                return null;
            }
        }

        public static AetrMessages GetMessOnce(AetrMessages messages, DateTime casod, DateTime casdo)
        {
            AetrMessages messonce = new();
            try
            {
                // Filtering messages into a list
                List<AetrMessage> sortedMessages = messages.GetMessages(casod, casdo, AetrMessage.AetrMessageType.Error, true);
                // Processing each filtered message in a loop
                for (int i = 0; i < sortedMessages.Count; i++)
                {
                    AetrMessage m = sortedMessages[i];
                    if (!ExistsType(messonce, m) && m.Error == true && m.Printable == true)
                    {
                        messonce.Add(m);
                    }
                }
                return messonce;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Adds into the caller's messonce, so a message class already present from an earlier call
        /// is not added again. This lets results be merged one at a time.
        /// </summary>
        public static void GetMessOnce(AetrResult actualresult, DateTime casod, DateTime casdo, ref AetrMessages messonce)
        {
            try
            {
                // Only messages from this single result are read, in the order GetMessages returns
                // them.
                foreach (AetrMessage m in actualresult.Messages.GetMessages(casod, casdo))
                {
                    if (!ExistsType(messonce, m) && m.Error == true && m.Printable == true)
                    {
                        messonce.Add(m);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks all results in order, so the first message of a class, across all results, is the
        /// one kept. Returns null if any step throws.
        /// </summary>
        public static AetrMessages GetMessOnce(AetrResults results, DateTime casod, DateTime casdo)
        {
            AetrMessages messonce = new AetrMessages();
            try
            {
                foreach (AetrResult actualresult in results)
                {
                    foreach (AetrMessage m in actualresult.Messages.GetMessages(casod, casdo))
                    {
                        // The cheap flag tests come first, so the linear ExistsType scan runs only
                        // for printable errors.
                        if (m.Error == true && m.Printable == true && !ExistsType(messonce, m))
                        {
                            messonce.Add(m);
                        }
                    }
                }
                return messonce;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same selection as the overload above, but it adds into the caller's collection. Classes
        /// already in it are skipped, and a failure leaves what was added so far.
        /// </summary>
        public static void GetMessOnce(AetrResults results, DateTime casod, DateTime casdo, ref AetrMessages messonce)
        {
            try
            {
                foreach (AetrResult actualresult in results)
                {
                    foreach (AetrMessage m in actualresult.Messages.GetMessages(casod, casdo))
                    {
                        if (m.Error == true && m.Printable == true && !ExistsType(messonce, m))
                        {
                            messonce.Add(m);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Collects printable user errors in the window, one per message class. There is no
        /// try/catch, so exceptions reach the caller.
        /// </summary>
        public static AetrMessages GetMessOnceUser(Aetr aetr, DateTime casod, DateTime casdo)
        {
            AetrMessages messonce = new AetrMessages();
            foreach (AetrMessage m in aetr.UserMessages.GetMessages(casod, casdo))
            {
                // Only UserError counts here. UserInfo and ordinary errors are ignored, and user
                // errors of the same class collapse into one.
                if (m.Type == AetrMessage.AetrMessageType.UserError && m.Printable == true && !ExistsType(messonce, m))
                {
                    messonce.Add(m);
                }
            }
            return messonce;
        }

        /// <summary>
        /// Applies no time window and takes each list as given. It scans the lists in order and
        /// keeps the first printable user error of each message class.
        /// </summary>
        public static AetrMessages GetMessOnceUser(List<AetrMessages> listmsgs)
        {
            AetrMessages messonce = new AetrMessages();
            foreach (AetrMessages msgs in listmsgs)
            {
                foreach (AetrMessage m in msgs)
                {
                    if (m.Type == AetrMessage.AetrMessageType.UserError && m.Printable == true && !ExistsType(messonce, m))
                    {
                        messonce.Add(m);
                    }
                }
            }
            return messonce;
        }

        /// <summary>
        /// Adds into messonceuser, so classes already present from earlier calls block duplicates.
        /// </summary>
        public static void GetMessOnceUser(Aetr aetr, DateTime casod, DateTime casdo, ref AetrMessages messonceuser)
        {
            foreach (AetrMessage m in aetr.UserMessages.GetMessages(casod, casdo))
            {
                if (m.Type == AetrMessage.AetrMessageType.UserError && m.Printable == true && !ExistsType(messonceuser, m))
                {
                    messonceuser.Add(m);
                }
            }
        }


        /// <summary>
        /// Two messages count as the same kind when their runtime type names match. Only the simple
        /// name is compared, so same-named classes in different namespaces would also match.
        /// n_561_msg_PrekrocenaDobaMeziTOD and n_AETR_msg_PrekrocenaDobaMeziTOD have different
        /// names and are both kept.
        /// </summary>
        private static bool ExistsType(AetrMessages c, AetrMessage d)
        {
            Type dtype = d.GetType();
            foreach (AetrMessage m in c)
            {
                Type mtype = m.GetType();
                if (dtype.Name == mtype.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each item it sets the parameter "ERR" plus the item name to the true text when any
        /// error class name of that item is in Errclass. Otherwise the parameter is set to empty.
        /// </summary>
        public static void GetErrParam(bbKONTROLARIDICI selectdriver, string[] items, List<string> Errclass)
        {
            foreach (string name in items)
            {
                // Example: the item's class names are A then B, and Errclass holds B. A writes
                // empty, then B overwrites it with the true text and stops the loop. If
                // GetErrorClassName yields no names, the parameter is left untouched.
                foreach (string name1 in GetErrorClassName(name))
                {
                    if (Errclass.Contains(name1) == true)
                    {
                        selectdriver.Params.SetString("ERR" + name, bbSTATICTEXTS.TrueString());
                        break;
                    }
                    else
                    {
                        selectdriver.Params.SetString("ERR" + name, String.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the larger value. On a tie n2 is returned, which is the same number.
        /// </summary>
        public static long GetHigest(long n1, long n2)
        {
            if (n1 > n2)
            {
                return n1;
            }
            return n2;
        }


        /// <summary>
        /// Return odo for driver 
        /// </summary>
        /// <param name="casod"></param>
        /// <param name="casdo"></param>
        /// <param name="type"></param>
        /// <param name="res"></param>
        /// <returns>If odo wasn't found return 0</returns>
        public static double GetSumLocal(DateTime casod, DateTime casdo, string[] type, AetrResult res)
        {
            // Sums the "ODO" field of the result's items of the given types over the window.
            try
            {
                return res.Items.Sum(casod, casdo, type, "ODO");
            }
            catch
            {
                // Any failure returns 0, so a 0 here can mean either no odometer data or an error.
                return 0;
            }
        }

        /// <summary>
        /// Results count as the same when their Norma names match.
        /// </summary>
        private static bool ExistsType(AetrResults c, AetrResult d)
        {
            foreach (AetrResult m in c)
            {
                if (m.Norma.Name == d.Norma.Name)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Converts a string parameter value into a boolean.
        /// </summary>
        public static bool GetBool(string name)
        {
            // Only an exact match with the true text gives true. Empty, null or any other text
            // gives false.
            return name == bbSTATICTEXTS.TrueString();
        }

        /// <summary>
        /// Retrieves the current string value of the parameter from the object
        /// </summary>
        /// <param name="o">The object directory</param>
        /// <param name="name">The name of the parameter</param>
        /// <returns>The value of the parameter</returns>
        public static bool GetBool(object o, string name)
        {
            // Dispatch uses the exact runtime type name. An object of a class derived from one of
            // these types does not match and falls to the default branch. A null o throws when
            // GetType is called.
            switch (o.GetType().Name)
            {
                case nameof(bbKONTROLA):
                    if ((o as bbKONTROLA).Params.GetString(name) == bbSTATICTEXTS.TrueString())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case nameof(bbKONTROLARIDICI):
                    if ((o as bbKONTROLARIDICI).Params.GetString(name) == bbSTATICTEXTS.TrueString())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case nameof(bbKONTROLAVOZIDLA):
                    if ((o as bbKONTROLAVOZIDLA).Params.GetString(name) == bbSTATICTEXTS.TrueString())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case nameof(REPParams):
                    // The REPParams case reads the static REPParams store by name and does not use
                    // o's own fields.
                    if (REPParams.GetParam(name) == bbSTATICTEXTS.TrueString())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                // An unknown type shows an application error naming the type and is treated as
                // false.
                default:
                    TG_MESSAGE.Show(bbSTATICTEXTS.APP_ERR(), bbSTATICTEXTS.REP_GetBoolCase() + o.GetType().Name, bbSTATICTEXTS.APP_ERROR());
                    return false;
            }
        }

        /// <summary>
        /// Retrieves the current string value of the parameter from the object
        /// </summary>
        /// <param name="o">The object directory</param>
        /// <param name="nameparam">The name of the parameter</param>
        /// <returns>The value of the parameter</returns>
        public static string GetString(object o, string nameparam)
        {
            // Uses the same type-name dispatch as GetBool. The REPParams case reads the static
            // store.
            switch (o.GetType().Name)
            {
                case nameof(bbKONTROLA):
                    return (o as bbKONTROLA).Params.GetString(nameparam);
                case nameof(bbKONTROLARIDICI):
                    return (o as bbKONTROLARIDICI).Params.GetString(nameparam);
                case nameof(bbKONTROLAVOZIDLA):
                    return (o as bbKONTROLAVOZIDLA).Params.GetString(nameparam);
                case nameof(REPParams):
                    return REPParams.GetParam(nameparam);

                // An unknown type shows the error message and returns an empty string, so the
                // caller cannot tell it from an empty parameter.
                default:
                    TG_MESSAGE.Show(bbSTATICTEXTS.APP_ERR(), bbSTATICTEXTS.REP_GetBoolCase() + o.GetType().Name, bbSTATICTEXTS.APP_ERROR());
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sets the current string value of the parameter in the object
        /// </summary>
        /// <param name="o">The object directory</param>
        /// <param name="nameparam">The name of the parameter</param>
        /// <param name="hodnota">The value of the parameter</param>
        public static void SetString(object o, string nameparam, string hodnota)
        {

            // Writes through the same type-name dispatch. For an unknown type it only shows the
            // error, and nothing is stored.
            switch (o.GetType().Name)
            {
                case nameof(bbKONTROLA):
                    (o as bbKONTROLA).Params.SetString(nameparam, hodnota);
                    break;
                case nameof(bbKONTROLARIDICI):
                    (o as bbKONTROLARIDICI).Params.SetString(nameparam, hodnota);
                    break;
                case nameof(bbKONTROLAVOZIDLA):
                    (o as bbKONTROLAVOZIDLA).Params.SetString(nameparam, hodnota);
                    break;
                case nameof(REPParams):
                    REPParams.SetParam(nameparam, hodnota);
                    break;

                default:
                    TG_MESSAGE.Show(bbSTATICTEXTS.APP_ERR(), bbSTATICTEXTS.REP_GetBoolCase() + o.GetType().Name, bbSTATICTEXTS.APP_ERROR());
                    break;
            }
        }

        /// <summary>
        /// Sets the current string value of the parameter to EMPTY in the object
        /// </summary>
        /// <param name="o">The object directory</param>
        /// <param name="nameparam">The name of the parameter</param>
        public static void SetStringEmpty(object o, string nameparam)
        {

            // Same as SetString with an empty value. An empty value is what GetBool reads as
            // false.
            switch (o.GetType().Name)
            {
                case nameof(bbKONTROLA):
                    (o as bbKONTROLA).Params.SetString(nameparam, string.Empty);
                    break;
                case nameof(bbKONTROLARIDICI):
                    (o as bbKONTROLARIDICI).Params.SetString(nameparam, string.Empty);
                    break;
                case nameof(bbKONTROLAVOZIDLA):
                    (o as bbKONTROLAVOZIDLA).Params.SetString(nameparam, string.Empty);
                    break;
                case nameof(REPParams):
                    REPParams.SetParam(nameparam, string.Empty);
                    break;

                default:
                    TG_MESSAGE.Show(bbSTATICTEXTS.APP_ERR(), bbSTATICTEXTS.REP_GetBoolCase() + o.GetType().Name, bbSTATICTEXTS.APP_ERROR());
                    break;
            }
        }


        /// <summary>
        /// For sorted combination
        /// </summary>
        /// return length restriction
        public static double FillLengthMess(AetrMessage mess)
        {
            // Gives the minutes value each listed message class carries: driving, rest or time
            // between TOD. Any other message gives 0.
            if (mess is n_561_msg_DobaRizeniDelsiJak10Hodin)
            {
                return (mess as n_561_msg_DobaRizeniDelsiJak10Hodin).MinutRizeni;
            }
            else if (mess is n_561_msg_DobaOdpocinkuPod9Hodin)
            {
                return (mess as n_561_msg_DobaOdpocinkuPod9Hodin).MinutOdpocinku;
            }
            else if (mess is n_561_msg_PrekrocenaDobaMeziTOD)
            {
                return (mess as n_561_msg_PrekrocenaDobaMeziTOD).MinutMeziTOD;
            }
            else if (mess is n_561_msg_PrekrocenaDobaMeziTODnepravidelna)
            {
                return (mess as n_561_msg_PrekrocenaDobaMeziTODnepravidelna).MinutMeziTOD;
            }
            return 0;
        }


        /// <summary>
        /// For REPORT OUTPUT CHECKS
        /// GetMessage for Del rece ctulia nepretrziat 4.5 hodiny
        /// </summary>
        public static string GetMessage(Libs.Report.bbReport rep, AetrMessage mess, double length, string lang)
        {
            // The length in minutes becomes a TimeSpan, and the cast drops the fraction: 270.9
            // becomes 270 minutes, which is 4 h 30 min.
            TimeSpan maxtim = new TimeSpan(0, 0, (int)length, 0, 0);
            // Splitting on '(' and ')' gives three parts only when the text has one pair of
            // parentheses. For example, "A (x) B" gives "A ", "x" and " B".
            string[] messtext = mess.Text.Split("()".ToCharArray());
            if (messtext.Length == 3)
            {
                // The leading text and the bracketed value are replaced by the GetHezkyText label
                // and the formatted length, and the trailing part is kept. When the label is
                // empty, the result starts with a space.
                return GetHezkyText(mess) + " " + Fmt.DateTimeToDayHHodMinString(maxtim) + " " + messtext[2];
            }
            else
            {
                // A text without exactly one pair of parentheses is returned unchanged.
                return mess.Text;
            }
        }

        /// <summary>
        /// Same as the overload above, but it keeps the message's own leading text instead of the
        /// GetHezkyText label.
        /// </summary>
        public static string GetMessage(AetrMessage mess, double length)
        {
            TimeSpan maxtim = new TimeSpan(0, 0, (int)length, 0, 0);
            string[] messtext = mess.Text.Split("()".ToCharArray());
            if (messtext.Length == 3)
            {
                return messtext[0] + " " + Fmt.DateTimeToDayHHodMinString(maxtim) + " " + messtext[2];
            }
            else
            {
                return mess.Text;
            }
        }

        private static string GetHezkyText(AetrMessage c)
        {
            // Both the 561 and AETR variants of the time-between-TOD message share one display
            // text. Every other message gets an empty string.
            if (c is n_561_msg_PrekrocenaDobaMeziTOD || c is n_AETR_msg_PrekrocenaDobaMeziTOD)
            {
                return bbSTATICTEXTS.MessagePrekrocenaDobaMeziTod();
            }
            else
            {
                return string.Empty;
            }
        }

    }


    /// <summary>
    /// Seskupuje prvky celkové vzdálenosti, celkového času a doby mezi týdenním odpočinky (pokud byl nalezen) a seznamu vozidel na/v jednom státě
    /// </summary>
    public class StateBorder
    {
        /// <summary>
        /// Both fields stay null when the parameterless constructor is used.
        /// </summary>
        bbSTAT sta;
        List<bbSTAT> nbsta;

        /// <summary>
        /// Stát, pro který jsou sraovná data
        /// </summary>
        public bbSTAT stat
        {
            get { return sta; }
            set { sta = value; }
        }

        /// <summary>
        /// Seznam sousedních států, které mají hraniční styk s aktuálním státem
        /// </summary>
        public List<bbSTAT> nbs
        {
            get { return nbsta; }
            set { nbsta = value; }
        }

        public StateBorder() { }

        /// <summary>
        /// Stores the given list reference as nbs, so later changes to that list show through nbs.
        /// </summary>
        public StateBorder(bbSTAT stat, List<bbSTAT> states)
        {
            this.stat = stat;
            this.nbs = states;
        }
    }

    public partial class NormInterval : AetrInterval, IComparable<NormInterval>
    {
        public string NormKod { get; set; }
        public string Note { get; set; }
        public string Note1 { get; set; }

        /// <summary>
        /// Both ends are DateTime.MinValue, the group is empty and NormKod is empty. Note and Note1
        /// stay null.
        /// </summary>
        public NormInterval() : base(DateTime.MinValue, DateTime.MinValue, string.Empty)
        {
            this.NormKod = string.Empty;
        }

        /// <summary>
        /// NormKod, Note and Note1 stay null with this constructor.
        /// </summary>
        public NormInterval(DateTime casod, DateTime casdo) : base(casod, casdo) { }
        public NormInterval(DateTime casod, DateTime casdo, string NormKod) : base(casod, casdo)
        {
            this.NormKod = NormKod;
        }
        public NormInterval(DateTime casod, DateTime casdo, string GROUP, string NormKod) : base(casod, casdo, GROUP)
        {
            this.NormKod = NormKod;
        }
        public NormInterval(DateTime casod, DateTime casdo, string GROUP, string NormKod, string Note) : base(casod, casdo, GROUP)
        {
            this.NormKod = NormKod;
            this.Note = Note;
        }

        public NormInterval(DateTime casod, DateTime casdo, string GROUP, string NormKod, string Note, string Note1) : base(casod, casdo, GROUP)
        {
            this.NormKod = NormKod;
            this.Note = Note;
            this.Note1 = Note1;
        }

        /// <summary>
        /// Orders intervals by start time only, so a sort of NormInterval values puts them in
        /// CAS_OD order. Equal starts compare as 0 whatever their ends or codes, and a null x
        /// throws.
        /// </summary>
        public int CompareTo(NormInterval x)
        {
            return this.CAS_OD.CompareTo(x.CAS_OD);
        }
    }

    /// <summary>
    /// Constains informations about work duration for Driver, SPZ and Odo (all of this in the period from CAS_OD to CAS_DO)
    /// </summary>
    public class WorkPeriod : AetrSmena
    {
        /// <summary>
        /// Backing field for SPZ, starting as an empty string.
        /// </summary>
        string speciz = String.Empty;
        string driv = string.Empty;
        int odo;

        /// <summary>
        /// Values are assigned through the properties, so an empty Driver is turned into the
        /// undefined text here too.
        /// </summary>
        public WorkPeriod(DateTime Cas, string Typ, string Stat, string Region, string Driver, string SPZ, int Odo)
            : base(Cas, Typ, Stat, Region)
        {
            this.Driver = Driver;
            this.SPZ = SPZ;
            this.Odo = Odo;
        }

        public string SPZ { get { return speciz; } set { speciz = value; } }
        public string Driver
        {
            get { return driv; }
            set
            {
                // Only an exact empty string is replaced with the undefined text. A null value is
                // stored as null.
                if (value == string.Empty)
                    driv = bbSTATICTEXTS.UNDEFINED();
                else
                    driv = value;
            }
        }
        /// <summary>
        /// Odometer reading stored as a whole number.
        /// </summary>
        public int Odo { get { return odo; } set { odo = value; } }
    }
}
