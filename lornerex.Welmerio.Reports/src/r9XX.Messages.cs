/*
 * Static helpers for the report that turn rule-check messages into checked flags on a driver,
 * filter message collections, copy blank parameters forward from an earlier check, and set
 * language and location values on report controls. Messages pass through the filter methods into
 * SetParamErr, UpdateCheckboxs and UpdateCbxByMessUser, which write flags only into
 * selectdriver.Params. The FirstInit family opens its own database commander on each call. For
 * user and check records it writes copied values to the database and then reloads the parameters,
 * so the object in memory sees them. The language and location helpers set properties on report
 * controls by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using System.Drawing;
using Normy = lornerex.Welmerio.AetrIII.Normy;

namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {
        /// <summary>
        /// Maps one message to checked flags by its runtime type. Each if is tested on its own, and
        /// flags are only set here, never cleared. Calling this for every message in a list
        /// therefore collects the union of all violations, and flags set earlier stay set. A
        /// message whose type is not listed leaves the parameters unchanged. Example: a
        /// DobaRizeniDelsiJak10Hodin message and a ProdlouzenaDobaRizeniViceNez2xVTydnu message
        /// both set the same 10-hour key.
        /// </summary>
        public static void SetParamErr(bbKONTROLARIDICI selectdriver, AetrMessage mess)
        {
            if (mess is Normy.n_561_msg_DobaRizeniProdlouzenaNad9Hodin)
            { selectdriver.Params.SetString(ReportStrings.Err561DrivingExtended9h(), ReportStrings.CheckedValue()); }
            // Two distinct message types share one flag, so the flag alone does not show which of
            // them occurred.
            if ((mess is Normy.n_561_msg_DobaRizeniDelsiJak10Hodin) || (mess is Normy.n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
            { selectdriver.Params.SetString(ReportStrings.Err561Driving10h(), ReportStrings.CheckedValue()); }
            if (mess is Normy.n_561_msg_DobaRizeniVTydnuViceNez56Hodin)
            { selectdriver.Params.SetString(ReportStrings.Err561WeeklyDriving56h(), ReportStrings.CheckedValue()); }
            if (mess is Normy.n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin)
            { selectdriver.Params.SetString(ReportStrings.Err561FortnightDriving90h(), ReportStrings.CheckedValue()); }
            if (mess is Normy.n_561_msg_NedodrzeniPrestavkyVRizeni)
            { selectdriver.Params.SetString(ReportStrings.Err561Break(), ReportStrings.CheckedValue()); }
            if (mess is Normy.n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna)
            { selectdriver.Params.SetString(ReportStrings.Err561BreakIrregular(), ReportStrings.CheckedValue()); }
            // The under-9-hour rest type and the more-than-3x under-11-hour type both collapse
            // into the daily rest flag.
            if ((mess is Normy.n_561_msg_DobaOdpocinkuPod9Hodin) || (mess is Normy.n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            { selectdriver.Params.SetString(ReportStrings.Err561DailyRest(), ReportStrings.CheckedValue()); }
            if (mess is Normy.n_561_msg_DobaOdpocinku30Pod9Hodin)
            { selectdriver.Params.SetString(ReportStrings.Err561Rest30(), ReportStrings.CheckedValue()); }
            // Four 561 weekly-rest related types all set the single weekly rest flag.
            if ((mess is Normy.n_561_msg_DvaZkraceneTOD) || (mess is Normy.n_561_msg_NenalezenaNahradaOdpocinku) ||
                (mess is Normy.n_561_msg_PrekrocenaDobaMeziTOD) || (mess is Normy.n_561_msg_PrekrocenaDobaMeziTODnepravidelna))
            {
                selectdriver.Params.SetString(ReportStrings.Err561WeeklyRest(), ReportStrings.CheckedValue());
            }



            //AETR
            if ((mess is Normy.n_AETR_msg_DobaRizeniDelsiJak10Hodin) || (mess is Normy.n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
            { selectdriver.Params.SetString(ReportStrings.ErrAetrDriving10h(), ReportStrings.CheckedValue()); }
            // AETR types write their own keys, separate from the 561 keys above. A driver can have
            // both sets flagged when both rule sets raised messages.
            if (mess is Normy.n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin)
            { selectdriver.Params.SetString(ReportStrings.ErrAetrFortnightDriving90h(), ReportStrings.CheckedValue()); }
            if ((mess is Normy.n_AETR_msg_NedodrzeniPrestavkyVRizeni) || (mess is Normy.n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            { selectdriver.Params.SetString(ReportStrings.ErrAetrBreak(), ReportStrings.CheckedValue()); }
            // Three AETR daily-rest types share one flag here, including the 30-hour one. The 561
            // block keeps Rest30 under its own key.
            if ((mess is Normy.n_AETR_msg_DobaOdpocinkuPod9Hodin) || (mess is Normy.n_AETR_msg_DobaOdpocinku30Pod9Hodin) ||
                (mess is Normy.n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            { selectdriver.Params.SetString(ReportStrings.ErrAetrDailyRest(), ReportStrings.CheckedValue()); }
            if ((mess is Normy.n_AETR_msg_DvaZkraceneTOD) || (mess is Normy.n_AETR_msg_NenalezenaNahradaOdpocinku) ||
                (mess is Normy.n_AETR_msg_PrekrocenaDobaMeziTOD) || (mess is Normy.n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna))
            { selectdriver.Params.SetString(ReportStrings.ErrAetrWeeklyRest(), ReportStrings.CheckedValue()); }

        }

        /// <summary>
        /// Builds a new collection of the printable messages of the given type, in source order.
        /// The input is left unchanged, and an empty input gives an empty result rather than null.
        /// </summary>
        public static AetrMessages GetMessages(AetrMessages messages, AetrMessage.AetrMessageType type)
        {
            AetrMessages mess = new AetrMessages();

            foreach (AetrMessage item in messages)
            {
                if ((item.Printable) && (item.Type == type))
                { mess.Add(item); }
            }
            return mess;
        }

        /// <summary>
        /// Same filter, but it appends into the collection the caller passes and returns that same
        /// instance. Chained calls can therefore gather several types into one list. Duplicates are
        /// not checked, so running the same source and type twice adds each match twice.
        /// </summary>
        public static AetrMessages GetMessages(AetrMessages allmess, AetrMessage.AetrMessageType type, AetrMessages mess)
        {
            foreach (AetrMessage item in allmess)
            {
                if ((item.Printable) && (item.Type == type))
                { mess.Add(item); }
            }
            return mess;
        }

        /// <summary>
        /// Collects printable error messages from every result. Each result's GetMessages(CAS_OD,
        /// CAS_DO) limits them to the driver's time window. Results are added in order with no
        /// de-duplication, so a message that appears in two results appears twice.
        /// </summary>
        public static AetrMessages GetErrors(AetrResults results, bbKONTROLARIDICI selectdriver)
        {
            AetrMessages mess = new AetrMessages();

            foreach (AetrResult result in results)
            {
                foreach (AetrMessage item in result.Messages.GetMessages(selectdriver.CAS_OD, selectdriver.CAS_DO))
                {
                    if ((item.Error) && (item.Printable))
                    { mess.Add(item); }
                }
            }
            return mess;
        }

        /// <summary>
        /// Single-result variant with an extra test on each message's end time. CAS_DO must be
        /// strictly after the driver's CAS_OD and at or before the driver's CAS_DO. A message
        /// ending exactly at CAS_OD is dropped, while one ending exactly at CAS_DO is kept. This
        /// narrows what GetMessages(from, to) already admitted, so it can return fewer items than
        /// the multi-result overload for the same data.
        /// </summary>
        public static AetrMessages GetErrors(AetrResult result, bbKONTROLARIDICI selectdriver)
        {
            AetrMessages mess = new AetrMessages();

            foreach (AetrMessage item in result.Messages.GetMessages(selectdriver.CAS_OD, selectdriver.CAS_DO))
            {
                if ((item.CAS_DO > selectdriver.CAS_OD) && (item.CAS_DO <= selectdriver.CAS_DO) && (item.Error) && (item.Printable))
                { mess.Add(item); }
            }
            return mess;
        }

        /// <summary>
        /// Matches ID with string equality, which is ordinal and case-sensitive, together with the
        /// printable filter. A code that matches nothing gives an empty collection.
        /// </summary>
        public static AetrMessages GetMessByKod(AetrMessages mess, string kod)
        {
            AetrMessages mOut = new AetrMessages();
            foreach (AetrMessage item in mess)
            {
                if ((item.Printable) && (item.ID == kod))
                { mOut.Add(item); }
            }
            return mOut;
        }

        /// <summary>
        /// Returns the distinct ErrorClass values as strings, in the order each first appears. Each
        /// Contains call scans the list, so the cost grows with the square of the number of
        /// distinct classes.
        /// </summary>
        public static List<string> GetErrorClass(AetrMessages mess)
        {
            List<string> errorclass = new List<string>();
            foreach (AetrMessage item in mess)
            {
                if (!errorclass.Contains(item.ErrorClass.ToString()))
                { errorclass.Add(item.ErrorClass.ToString()); }
            }
            return errorclass;
        }

        /// <summary>
        /// Same de-duplication over ZakonClanekOdstavecPoruseni. List.Contains compares null values
        /// too, so a null entry is kept once like any other value.
        /// </summary>
        public static List<string> GetErrorClassDetail(AetrMessages mess)
        {
            List<string> errorclass = new List<string>();
            foreach (AetrMessage item in mess)
            {
                if (!errorclass.Contains(item.ZakonClanekOdstavecPoruseni))
                { errorclass.Add(item.ZakonClanekOdstavecPoruseni); }
            }
            return errorclass;
        }

        /// <summary>
        /// Copies text and image parameters into the current user record. The source is the record
        /// of the same user on the check that LoadPosledniSKontrolouRidice returns for this user,
        /// check and type. A value is copied only where the current one is empty or missing and the
        /// earlier one is present, so existing values are never overwritten. SetValue writes each
        /// copy straight to the database and sets userchange. If no earlier check or no earlier
        /// user record is found, nothing is copied, but user parameters are still reloaded.
        /// </summary>
        public static void FirstInit(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAUZIVATEL user, string[] items, string[] images, ref bool userchange, ref bool imagechange)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLA lastkontr = bbKONTROLA.LoadPosledniSKontrolouRidice(commander, user.ID_UZIVATEL, kontrola.ID_KONTROLA, kontrola.TYP);
                if (lastkontr != null)
                {
                    bbKONTROLAUZIVATEL lastuser = bbKONTROLAUZIVATEL.LoadByKontrolaUzivatel(commander, lastkontr.ID_KONTROLA, user.ID_UZIVATEL);
                    if (lastuser != null)
                    {
                        // The earlier record's parameters must be loaded before they are read, or
                        // every lookup would run against an empty set.
                        lastuser.ParamsLoad(commander);
                        foreach (string item in items)
                        {
                            // Both sides are compared with string.Empty. A blank current value
                            // counts as missing, and a blank earlier value is never copied.
                            if ((user.Params.GetString(item) == string.Empty) && (lastuser.Params.GetString(item) != string.Empty))
                            {
                                SetValue(commander, user, item, lastuser.Params.GetString(item), ref userchange);
                            }
                        }

                        foreach (string item in images)
                        {
                            // imagechange becomes true as soon as an earlier user record exists
                            // and the images list has at least one entry, whether or not any image
                            // is copied.
                            imagechange = true;
                            if ((user.Params.GetBlobImage(item) == null) && (lastuser.Params.GetBlobImage(item) != null))
                            {
                                SetValue(commander, user, item, lastuser.Params.GetBlobImage(item), ref userchange);
                            }
                        }
                    }
                }
                // The reload runs after the writes and inside the same using block, so user.Params
                // reflects the copied values before the commander is disposed.
                user.ParamsLoad(commander);
            }
        }

        /// <summary>
        /// Text-only form of FirstInit. It uses the same lookup, the same copy-if-empty rule and
        /// the same final reload, with no image handling.
        /// </summary>
        public static void FirstInitText(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAUZIVATEL user, string[] items, ref bool userchange)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLA lastkontr = bbKONTROLA.LoadPosledniSKontrolouRidice(commander, user.ID_UZIVATEL, kontrola.ID_KONTROLA, kontrola.TYP);
                if (lastkontr != null)
                {

                    bbKONTROLAUZIVATEL lastuser = bbKONTROLAUZIVATEL.LoadByKontrolaUzivatel(commander, lastkontr.ID_KONTROLA, user.ID_UZIVATEL);
                    if (lastuser != null)
                    {
                        lastuser.ParamsLoad(commander);
                        foreach (string item in items)
                        {
                            if ((user.Params.GetString(item) == string.Empty) && (lastuser.Params.GetString(item) != string.Empty))
                            {
                                SetValue(commander, user, item, lastuser.Params.GetString(item), ref userchange);
                            }
                        }
                    }
                }
                user.ParamsLoad(commander);
            }

        }

        /// <summary>
        /// Check-level variant. The earlier check itself is the source, and the check's ID_UZIVATEL
        /// selects it. Copies go to the check's own parameter table through the bbKONTROLA SetValue
        /// overload, which reports no change flag.
        /// </summary>
        public static void FirstInitText(bbDBAppInfo info, bbKONTROLA kontrola, string[] items)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLA lastkontr = bbKONTROLA.LoadPosledniSKontrolouRidice(commander, kontrola.ID_UZIVATEL, kontrola.ID_KONTROLA, kontrola.TYP);
                if (lastkontr != null)
                {
                    lastkontr.ParamsLoad(commander);
                    foreach (string item in items)
                    {
                        if ((kontrola.Params.GetString(item) == string.Empty) && (lastkontr.Params.GetString(item) != string.Empty))
                        {
                            SetValue(commander, kontrola, item, lastkontr.Params.GetString(item));
                        }
                    }
                }
                kontrola.ParamsLoad(commander);
            }

        }

        /// <summary>
        /// Driver-level variant. The source comes from PosledniKontrolaRidicePrednostKontrola, and
        /// copied values are set only in memory on selectdriver.Params. Here the commander is used
        /// only for reading: nothing is written to the database and selectdriver is not reloaded.
        /// </summary>
        public static void FirstInitText(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver, string[] items)
        {
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLARIDICI lastkontr = bbKONTROLARIDICI.PosledniKontrolaRidicePrednostKontrola(commander, kontrola.ID_KONTROLA, selectdriver.ID_KONTROLARIDICI, kontrola.ID_UZIVATEL, kontrola.TYP);
                if (lastkontr != null)
                {
                    lastkontr.ParamsLoad(commander);
                    foreach (string item in items)
                    {
                        if ((selectdriver.Params.GetString(item) == string.Empty) && (lastkontr.Params.GetString(item) != string.Empty))
                        {
                            selectdriver.Params.SetString(item, lastkontr.Params.GetString(item));
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Writes one text parameter row keyed by the user's ID_KONTROLAUZIVATEL and the code.
        /// userchange is set before the write, so it is already true if SetParam throws.
        /// </summary>
        private static void SetValue(bbDBCommander commander, bbKONTROLAUZIVATEL user, string _kod, string _text, ref bool userchange)
        {
            userchange = true;
            bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
            par.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
            par.HOD_ZNAKY = _text;
            par.KOD = _kod;
            bbKONTROLAUZIVATEL_PAR.SetParam(commander, par);
        }

        /// <summary>
        /// Check-level text write keyed by ID_KONTROLA and the code. Unlike the user overloads, it
        /// takes no change flag.
        /// </summary>
        private static void SetValue(bbDBCommander commander, bbKONTROLA kontrola, string _kod, string _text)
        {

            bbKONTROLA_PAR par = new bbKONTROLA_PAR();
            par.ID_KONTROLA = kontrola.ID_KONTROLA;
            par.HOD_ZNAKY = _text;
            par.KOD = _kod;
            bbKONTROLA_PAR.SetParam(commander, par);
        }

        /// <summary>
        /// Saves the image into the memory stream as PNG and stores the bytes in HOD_BLOB. ToArray
        /// copies the stream's contents, and the stream is disposed when the using block ends.
        /// </summary>
        private static void SetValue(bbDBCommander commander, bbKONTROLAUZIVATEL user, string _kod, Image _image, ref bool userchange)
        {
            userchange = true;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                _image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
                par.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
                par.KOD = _kod;
                par.HOD_BLOB = ms.ToArray();
                bbKONTROLAUZIVATEL_PAR.SetParam(commander, par);
            }
        }

        /// <summary>
        /// Stamps the document with the check, driver, user and web-group identifiers and returns
        /// the same instance, so callers can use it inline. Other fields are left as they were.
        /// </summary>
        public static bbDOKLAD DokladFinal(bbDOKLAD doklad, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver)
        {
            doklad.ID_KONTROLA = kontrola.ID_KONTROLA;
            doklad.ID_RIDICI = selectdriver.ID_RIDICI;
            doklad.ID_UZIVATEL = kontrola.ID_UZIVATEL;
            doklad.ID_WEBGROUP = kontrola.ID_WEBGROUP;
            return doklad;
        }

        /// <summary>
        /// Resets every named language control to the default style, then highlights the selected
        /// one and shows the language panel. An empty selection hides the panel instead. The reset
        /// has to run first, or a control highlighted earlier would keep the selected style.
        /// langselect is used directly as a control name.
        /// </summary>
        public static void UpdateLang(milaBexReport rep, string langselect, string[] langs)
        {
            foreach (string item in langs)
            {
                rep.SetValue(item, ReportStrings.PropLangStyle(), ReportStrings.LangDefault());
            }
            if (langselect != string.Empty)
            {
                rep.SetValue(langselect, ReportStrings.PropLangStyle(), ReportStrings.LangSelectedStyle());
                rep.SetValue(langselect, ReportStrings.PropLangSelected(), true);
                rep.SetValue(ReportStrings.LangPanel(), ReportStrings.PropVisible(), true);
            }
            else { rep.SetValue(ReportStrings.LangPanel(), ReportStrings.PropVisible(), false); }
        }

        /// <summary>
        /// Fills numbered language slots, named LangDefault() plus the index, with the language
        /// texts. The slot count is capped at the array length: for example, maxlangs 5 with three
        /// languages fills slots 0 to 2. The slot whose text equals langselect gets the selected
        /// style and shows the panel. An empty selection hides the panel. A non-empty selection
        /// that matches no filled slot leaves the panel's visibility as it was.
        /// </summary>
        public static void UpdateLang(milaBexReport rep, int maxlangs, string langselect, string[] langs)
        {
            if (maxlangs > langs.Length)
            { maxlangs = langs.Length; }
            for (int i = 0; i < maxlangs; i++)
            {
                // The default style is applied to each slot before the match test, so only the
                // matching slot ends up highlighted.
                rep.SetValue(ReportStrings.LangDefault() + i.ToString(), ReportStrings.PropText(), langs[i]);
                rep.SetValue(ReportStrings.LangDefault() + i.ToString(), ReportStrings.PropLangStyle(), ReportStrings.LangDefault());

                if (langs[i] == langselect)
                {
                    rep.SetValue(ReportStrings.LangDefault() + i.ToString(), ReportStrings.PropLangStyle(), ReportStrings.LangSelectedStyle());
                    rep.SetValue(ReportStrings.LangDefault() + i.ToString(), ReportStrings.PropLangSelected(), true);
                    rep.SetValue(ReportStrings.LangPanel(), ReportStrings.PropVisible(), true);
                }
            }

            if (langselect == string.Empty)
            {  rep.SetValue(ReportStrings.LangPanel(), ReportStrings.PropVisible(), false); }

        }

        /// <summary>
        /// Recomputes the violation checkboxes from the message list. It first clears the nine
        /// general keys, plus the five passenger keys when passenger is non-empty. It then sets
        /// each flag for which at least one message of its listed types is present. Clearing first
        /// makes the result depend only on the current messages. Passenger flags are checked only
        /// when passenger is non-empty, and an empty mess leaves every cleared key blank.
        /// </summary>
        public static void UpdateCheckboxs(bbReport rep, AetrMessages mess, bbKONTROLARIDICI selectdriver, string passenger)
        {
            ParamsHelper.ClearStrings(selectdriver, new string[] { ReportStrings.CheckboxKey1(), ReportStrings.CheckboxKey2(), ReportStrings.CheckboxKey3(),
                                              ReportStrings.CheckboxKey4(), ReportStrings.CheckboxKey5(), ReportStrings.CheckboxKey6(),
                                              ReportStrings.CheckboxKey7(), ReportStrings.CheckboxKey8(), ReportStrings.CheckboxKey9()});
            if (passenger != string.Empty)
            {
                ParamsHelper.ClearStrings(selectdriver, new string[] {ReportStrings.PassengerCheckboxKey1(),ReportStrings.PassengerCheckboxKey2(),ReportStrings.PassengerCheckboxKey3(),ReportStrings.PassengerCheckboxKey4(),ReportStrings.PassengerCheckboxKey5()});
            }

            if (mess.Count > 0)
            {
                // Each test lists the 561, AETR and 561_2017 types behind one flag. The flag is
                // set when the type-filtered count is above zero.
                if (mess.GetMessages(typeof(Normy.n_561_msg_DobaRizeniDelsiJak10Hodin), typeof(Normy.n_AETR_msg_DobaRizeniDelsiJak10Hodin), typeof(Normy.n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxDailyDriving(), ReportStrings.CheckedValue());
                }

                // The 2017 10-hour type belongs to the extended-driving flag, while the 2017
                // 9-hour type belongs to the daily driving flag above.
                if (mess.GetMessages(typeof(Normy.n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu), typeof(Normy.n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu), typeof(Normy.n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxDailyDrivingExtended(), ReportStrings.CheckedValue());
                }

                if (mess.GetMessages(typeof(Normy.n_561_msg_DobaRizeniVTydnuViceNez56Hodin), typeof(Normy.n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin), typeof(Normy.n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxWeeklyDriving(), ReportStrings.CheckedValue());
                }

                if (mess.GetMessages(typeof(Normy.n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin), typeof(Normy.n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin), typeof(Normy.n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxFortnightDriving(), ReportStrings.CheckedValue());
                }
                // Passenger driving depends only on the 589_MHD 10-hour type and is skipped
                // entirely when passenger is empty.
                if (passenger != string.Empty)
                {
                    if (mess.GetMessages(typeof(Normy.n_589_MHD_msg_DobaRizeniDelsiJak10Hodin)).Count > 0)
                    { selectdriver.Params.SetString(ReportStrings.CbxPassengerDriving(), ReportStrings.CheckedValue()); }
                }
                // The break flag also covers the irregular 2017 type, whose type name starts with
                // a capital N.
                if (mess.GetMessages(typeof(Normy.n_561_msg_NedodrzeniPrestavkyVRizeni), typeof(Normy.n_AETR_msg_NedodrzeniPrestavkyVRizeni), typeof(Normy.n_561_2017_msg_NedodrzeniPrestavkyVRizeni), typeof(Normy.N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxBreak(), ReportStrings.CheckedValue());
                }
                if (passenger != string.Empty)
                {
                    // Passenger break uses the CZ13_MHD type, a rule set separate from the 589_MHD
                    // types used for the other passenger flags.
                    if (mess.GetMessages(typeof(Normy.n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni)).Count > 0)
                    { selectdriver.Params.SetString(ReportStrings.CbxPassengerBreak(), ReportStrings.CheckedValue()); }
                }
                // Four 2017 daily-rest types join the 561 and AETR under-9-hour types, so any of
                // these six sets the daily rest flag.
                if (mess.GetMessages(typeof(Normy.n_561_msg_DobaOdpocinkuPod9Hodin), typeof(Normy.n_AETR_msg_DobaOdpocinkuPod9Hodin),
                    typeof(Normy.n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin), typeof(Normy.n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin), typeof(Normy.n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna), typeof(Normy.n_561_2017_msg_NenalezenDenniOdpocinek24)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxDailyRest(), ReportStrings.CheckedValue());
                }
                // The 30-hour rest flag has its own key in all three rule sets.
                if (mess.GetMessages(typeof(Normy.n_561_msg_DobaOdpocinku30Pod9Hodin), typeof(Normy.n_AETR_msg_DobaOdpocinku30Pod9Hodin), typeof(Normy.n_561_2017_msg_DobaOdpocinku30Pod9Hodin)).Count > 0)
                { selectdriver.Params.SetString(ReportStrings.CbxRest30(), ReportStrings.CheckedValue()); }
                // Twelve types feed the single weekly rest flag, four from each of the 561, AETR
                // and 561_2017 sets.
                if (mess.GetMessages(
                    typeof(Normy.n_561_msg_DvaZkraceneTOD),
                     typeof(Normy.n_561_msg_NenalezenaNahradaOdpocinku),
                     typeof(Normy.n_561_msg_PrekrocenaDobaMeziTOD),
                     typeof(Normy.n_561_msg_PrekrocenaDobaMeziTODnepravidelna),
                     typeof(Normy.n_AETR_msg_DvaZkraceneTOD),
                     typeof(Normy.n_AETR_msg_NenalezenaNahradaOdpocinku),
                     typeof(Normy.n_AETR_msg_PrekrocenaDobaMeziTOD),
                     typeof(Normy.n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna),
                     typeof(Normy.n_561_2017_msg_NedostatecnaDobaTOD45),
                     typeof(Normy.n_561_2017_msg_NenalezenaNahradaOdpocinku),
                     typeof(Normy.n_561_2017_msg_PrekrocenaDobaMeziTOD6),
                     typeof(Normy.n_561_2017_msg_PrekrocenaDobaMeziTOD12)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxWeeklyRest(), ReportStrings.CheckedValue());
                }
                // Only 561 and AETR types set the reduced-rest flag; no 2017 type is listed for
                // it.
                if (mess.GetMessages(typeof(Normy.n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x), typeof(Normy.n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x)).Count > 0)
                { selectdriver.Params.SetString(ReportStrings.CbxReducedRest(), ReportStrings.CheckedValue()); }
                if (passenger != string.Empty)
                {
                    // Any of these five 589_MHD types sets the single passenger rest flag.
                    if (mess.GetMessages(typeof(Normy.n_589_MHD_msg_DobaOdpocinkuPod9Hodin),
                                         typeof(Normy.n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin),
                                         typeof(Normy.n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech),
                                         typeof(Normy.n_589_MHD_msg_NenalezenaNahradaOdpocinku),
                                         typeof(Normy.n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne)).Count > 0)
                    {
                        selectdriver.Params.SetString(ReportStrings.CbxPassengerRest(), ReportStrings.CheckedValue());
                    }
                }
            }
        }


        /// <summary>
        /// Same clear-then-set pattern for the four user checkbox keys, driven by message types
        /// from the 165 set. The three tests below set three flags, and passenger is not read.
        /// </summary>
        public static void UpdateCbxByMessUser(bbReport rep, AetrMessages usrmess, bbKONTROLARIDICI selectdriver, string passenger)
        {
            ParamsHelper.ClearStrings(selectdriver, new string[] { ReportStrings.UserCheckboxKey1(), ReportStrings.UserCheckboxKey2(), ReportStrings.UserCheckboxKey3(), ReportStrings.UserCheckboxKey4() });
            if (usrmess.Count > 0)
            {
                if (usrmess.GetMessages(typeof(Normy.n_165_msg_NedoplnilZaznamyNaList)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxRecordsMissing(), ReportStrings.CheckedValue());
                }

                // Two 165 types share the sheet count flag.
                if (usrmess.GetMessages(typeof(Normy.n_165_msg_ChybnyPocetListu), typeof(Normy.n_165_msg_NepredlozenaKartaRidiceDigi)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxSheetCount(), ReportStrings.CheckedValue());
                }

                if (usrmess.GetMessages(typeof(Normy.n_165_msg_NespravnyDruhCinnosti)).Count > 0)
                {
                    selectdriver.Params.SetString(ReportStrings.CbxActivityType(), ReportStrings.CheckedValue());
                }
            }
        }

        /// <summary>
        /// Shows the location in the report. If the driver's parameter itemname is blank, the
        /// check's MISTO_KONTROLY fills the control and the location label is hidden. Otherwise the
        /// driver's own value is shown and the label is visible. Any exception is caught and
        /// ignored, so changes already made to the report stay.
        /// </summary>
        public static void LokalitaSet(bbReport rep, string itemname, bbKONTROLARIDICI selectdriver, bbKONTROLA kontrola)
        {
            try
            {
                if (selectdriver.Params.GetString(itemname) == string.Empty)
                {
                    rep.SetValue(itemname, ReportStrings.PropText(), kontrola.MISTO_KONTROLY);
                    rep.SetValue(ReportStrings.LokalitaLabel(), ReportStrings.PropVisible(), false);
                }
                else
                {
                    rep.SetValue(itemname, ReportStrings.PropText(), selectdriver.Params.GetString(itemname));
                    rep.SetValue(ReportStrings.LokalitaLabel(), ReportStrings.PropVisible(), true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Blanks the driver's location parameter in memory, and any exception is ignored. After
        /// this call, LokalitaSet falls back to the check's MISTO_KONTROLY.
        /// </summary>
        public static void LokalitaClear(bbKONTROLARIDICI selectdriver, string itemname)
        {
            try
            {
                selectdriver.Params.SetString(itemname, string.Empty);
            }
            catch { }
        }

    }

}
