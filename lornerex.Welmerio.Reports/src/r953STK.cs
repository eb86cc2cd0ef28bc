/*
 * Builds a fill-in vehicle inspection form from a control record, its vehicle record, the user
 * record and the vehicle, driver and trailer data loaded for them. MakeReport loads those records
 * through one database commander, seeds defaults on first use, reloads the template and calls
 * UpdateReport. UpdateReport first writes back any pending vehicle, user, driver or trailer
 * changes, then clears the pages and rebuilds every block from current state. ActiveItemClicked
 * turns clicks into report events, pending-change flags or edits of the vehicle record's Params,
 * and ends by calling UpdateReport. So those Params, above all the stored protocol list, are the
 * state shared between clicks and rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>Представляет отчет.</summary>
    public class r953STK : milaBexReport
    {
        /// <summary>
        /// Application and database info; it creates the commander in MakeReport and is handed to
        /// every r9XX and rXXX helper that writes back to the database.
        /// </summary>
        bbDBAppInfo m_info;
        bbKONTROLA m_kontrola;
        bbKONTROLARIDICI m_kridic;
        bbKONTROLAVOZIDLA m_kvozidlo;
        /// <summary>
        /// Set by clicks on the plate or vehicle table items; UpdateReport passes it by ref to
        /// UpdateVOZIDLO together with m_Opravneni_Vozidla.
        /// </summary>
        Boolean m_kvozidlo_update;
        /// <summary>
        /// Trailer record, first set by LoadTrailer and afterwards refreshed through UpdateTrailer
        /// whenever the trailer ID in the vehicle record changes.
        /// </summary>
        bbKONTROLAVOZIDLA m_kprives;
        /// <summary>
        /// User record; its Params hold the param_ins_user and param_misto_user values read and
        /// edited by this report.
        /// </summary>
        bbKONTROLAUZIVATEL m_kuser;
        /// <summary>
        /// Pending user write-back, raised by the DB-backed click helpers and passed by ref to
        /// UpdateUser.
        /// </summary>
        Boolean m_user_update;

        /// <summary>
        /// Replaced in MakeReport by LoadByID, so this initial instance only matters before the
        /// first run; it supplies the three values of the vozidlovin table.
        /// </summary>
        bbVOZIDLO m_Opravneni_Vozidla = new bbVOZIDLO();      // oprávnìní vozidla
        /// <summary>
        /// Distinct page-parent names of the current protocol entries; cleared on every rebuild and
        /// used at the end to colour page items.
        /// </summary>
        List<String> m_vystupy = new List<String>();          // súprava výstupů
        bbDataIVVozidlo m_dataVozidla = new bbDataIVVozidlo();// informace o vozidle

        // Informace o idenifikaci ridice

        Boolean m_kridic_riditChanged;// nutno pøenaèíst což v dalších akcích
        /// <summary>
        /// Driver ID as last loaded; UpdateReport compares it with ID_KRIDIC of the vehicle record
        /// to detect a change of driver.
        /// </summary>
        Int64 m_OldIDKridic;

        /// <summary>
        /// Raised by the trailer helpers through ref; a second UpdateTrailer call runs while it is
        /// true and a trailer is loaded.
        /// </summary>
        Boolean m_kprives_Changed;
        Int64 m_OldIDKprives;

        // Informace o kontrole v HELP stromu

        Boolean m_hpk;
        /// <summary>
        /// Passed by ref to each XHelp call.
        /// </summary>
        Boolean m_help;

        /// <summary>Создает экземпляр отчета.</summary>
        public r953STK()
        {
        }

        /// <summary>
        /// Loads the template right away; the parameterless constructor leaves it unset until
        /// MakeReport.
        /// </summary>
        public r953STK(bbLng lng)
        {
            setTemplate();
        }

        /// <summary>
        /// Called from the constructor and again from MakeReport, so every report run starts from a
        /// freshly loaded and localized template.
        /// </summary>
        private void setTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r953STK);
            this.Template.Localize(this.GetType(), null);
        }

        /// <summary>Возвращает идентификатор отчета.</summary>
        public override String ReportID
        {
            get
            {
                return lornerex.Welmerio.Reports.Properties.Resources.r953ID;
            }
        }

        /// <summary>Возвращает имя отчета.</summary>
        public override String ReportName
        {
            get
            {
                return REPLNG.r953STK;
            }
        }

        /// <summary>Возвращает описание отчета.</summary>
        public override String ReportDescription
        {
            get
            {
                // Localized text followed directly by the version resource, with no separator
                // added here.
                return REPLNG.r953smernice + Properties.Resources.r953verze;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        public override String[] WorkGroups => new String[] { Properties.Resources.r953group };

        /// <summary>
        /// Only the language code equal to the cscode resource enables this report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == Properties.Resources.cscode;
        }


        public override Image ReportIcon
        {
            get
            {
                return Properties.Resources.r903icon;
            }
        }

        /// <summary>Возвращает массив идентификаторов параметров, обязательных для работы отчета.</summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The three inputs MakeReport reads: Info, Kontrola and KontrolaVozidla.
                return new milaBexReportParams.ReportParamType[3] {
                        milaBexReportParams.ReportParamType.AppInfo,
                        milaBexReportParams.ReportParamType.Kontrola,
                        milaBexReportParams.ReportParamType.KontrolaVozidla
                    };
            }
        }

        /// <summary>Выполняет формирование отчета.</summary>
        /// <param name="reportparams">Данные отчета.</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_info = reportparams.Info;
            m_kontrola = reportparams.Kontrola;
            m_kvozidlo = reportparams.KontrolaVozidla;

            // One commander serves all four loads and is disposed before the first-run step, which
            // goes through m_info instead.
            using (bbDBCommander c = m_info.Database.CreateCommander())
            {
                // The user's Params are loaded here, before FirstInitText and firstinit read them.
                m_kuser = r9XX.LoadUser(c, m_kontrola);
                m_kuser.ParamsLoad(c);

                // Naèít ridièe
                m_kridic = r9XX.LoadDriver(c, m_kvozidlo, ref m_OldIDKridic);

                // Naèítt pøívìs - информация о vozidle
                m_kprives = r9XX.LoadTrailer(c, m_kvozidlo, ref m_OldIDKprives);
                // Needs ID_VOZIDLA of the vehicle record; the result feeds the vozidlovin table.
                m_Opravneni_Vozidla = bbVOZIDLO.LoadByID(c, m_kvozidlo.ID_VOZIDLA);
            }

            // Pokud je zadna informace o vozidlu, dosadime vychozi
            if (m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramsfirstinit) == String.Empty)
            {
                // Runs only while the per-report flag key ReportID + paramsfirstinit is empty in
                // the vehicle record's Params; FirstInitText handles the place and declaration
                // keys of the user record.
                r9XX.FirstInitText(m_info, m_kontrola, m_kuser,
                    new String[] { Properties.Resources.param_misto_user, Properties.Resources.param_ins_user },
                    ref m_user_update);

                // Marking the flag makes this branch run once per vehicle record, since later runs
                // find it non-empty.
                m_kvozidlo.Params.SetString(ReportID + Properties.Resources.paramsfirstinit, Properties.Resources.check);
                // Comes after FirstInitText, so firstinit reads param_ins_user as that step left
                // it.
                firstinit();
            }

            // Sestava
            setTemplate();

            // First full build; later builds come from ActiveItemClicked.
            UpdateReport();
        }

        /// <summary>Обновляет данные документа.</summary>
        public void UpdateReport()
        {
            // Updates
            if (m_kvozidlo_update)
            {
                // Pending vehicle change from a click on the plate or vehicle table; the helper
                // receives the flag by ref.
                r9XX.UpdateVOZIDLO(m_info, m_kvozidlo, ref m_Opravneni_Vozidla, ref m_kvozidlo_update);
            }
            if (m_user_update)
            {
                r9XX.UpdateUser(m_info, ref m_kuser, ref m_user_update);
            }

            // Update riditce
            if (m_OldIDKridic != m_kvozidlo.ID_KRIDIC)
            {
                // The vehicle record now names another driver than the one loaded, so the driver
                // is reloaded.
                r9XX.UpdateDriver(m_info, m_kvozidlo, ref m_kridic, ref m_OldIDKridic, ref m_kridic_riditChanged);
            }
            // A click on a driver item also forces a reload, but only if a driver is loaded.
            if (m_kridic_riditChanged && m_kridic != null)
            {
                r9XX.UpdateDriver(m_info, m_kvozidlo, ref m_kridic, ref m_OldIDKridic, ref m_kridic_riditChanged);
            }
            // Update privesu
            if (m_OldIDKprives != m_kvozidlo.ID_KPRIVES)
            {
                // Same pattern as for the driver: a changed trailer ID reloads, and a raised
                // change flag with a loaded trailer reloads again.
                r9XX.UpdateTrailer(m_info, m_kvozidlo, ref m_kprives, ref m_OldIDKprives, ref m_kprives_Changed);
            }
            if (m_kprives_Changed && m_kprives != null)
            {
                r9XX.UpdateTrailer(m_info, m_kvozidlo, ref m_kprives, ref m_OldIDKprives, ref m_kprives_Changed);
            }
            // Vystup
            Pages.ClearDocument();
            // Cleared together with the document so page highlighting reflects only the protocol
            // of this rebuild.
            m_vystupy.Clear();

            // Nova HELP tabulka - дополнительные èekbox-y
            if (m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramshelp) != String.Empty)
            {
                // Any non-empty help flag picks the code-plus-relevance format for the protocol
                // text built further down.
                m_hpk = true;
            }
            else
            {
                m_hpk = false;
            }

            // The vystup block must exist before the SetValue calls below can address its items.
            AddBlock(Properties.Resources.blockvystup);  // Предварительное заполнение полей формы

            if (m_kontrola.MISTO_KONTROLY != String.Empty)
            {
                // The place is written only when non-empty; otherwise the item keeps its template
                // value.
                SetValue(Properties.Resources.vystupdatum1, Properties.Resources.hodnota, m_kontrola.MISTO_KONTROLY);
            }

            // CAS is converted to local time and printed with the current culture's short date and
            // short time formats.
            SetValue(Properties.Resources.vystupdatum, Properties.Resources.hodnota, m_kontrola.CAS.ToLocalTime().ToShortDateString());
            SetValue(Properties.Resources.vystupcas, Properties.Resources.hodnota, m_kontrola.CAS.ToLocalTime().ToShortTimeString());

            // State text, a space resource, then the registration, all in one item.
            SetValue(Properties.Resources.vystupspz, Properties.Resources.hodnota, bbSTAT.STR_STAT(m_kvozidlo.STATEVID) + Properties.Resources.strSpace + m_kvozidlo.SPZ);

            // The three values are passed in this order: VYRCISVIN, ZNACKA, TYP.
            r9XX.SetValueTable(this, Properties.Resources.vozidlovin, new String[] { m_Opravneni_Vozidla.VYRCISVIN, m_Opravneni_Vozidla.ZNACKA, m_Opravneni_Vozidla.TYP });

            // The six kind items; all are blanked first so only the current kind is ticked.
            List<String> x = new List<String>
            {
                Properties.Resources.vystupdrus,
                Properties.Resources.vystupexted,
                Properties.Resources.vystupntmo,
                Properties.Resources.vystupnpro,
                Properties.Resources.vystupnpvs,
                Properties.Resources.vystupnpdk
            };

            foreach (String l in x)
            {
                SetValue(l, Properties.Resources.hodnota, String.Empty);
            }

            // DRUH doubles as an item name: if it matches one of the six, that item is ticked and
            // the neuvedeno item blanked; a DRUH outside the list ticks neuvedeno instead.
            if (x.Contains(m_kvozidlo.DRUH))
            {
                if (m_kvozidlo.DRUH != String.Empty)
                {
                    SetValue(m_kvozidlo.DRUH, Properties.Resources.hodnota, Properties.Resources.check);
                    SetValue(Properties.Resources.vystupneuvedeno, Properties.Resources.hodnota, String.Empty);
                }
            }
            else
            {
                SetValue(Properties.Resources.vystupneuvedeno, Properties.Resources.hodnota, Properties.Resources.check);
            }

            if (m_kontrola.FRM_NAZEV != String.Empty)
            {
                // The company table is filled only when a company name exists, but it is made
                // printable in either case.
                r9XX.SetValueTable(this, Properties.Resources.kontrolafirma,
                    new String[]{
                        m_kontrola.FRM_NAZEV, m_kontrola.FRM_STAT_STR,
                        m_kontrola.FRM_PSC, m_kontrola.FRM_MESTO, m_kontrola.FRM_ULICE
                    });
            }
            SetValue(Properties.Resources.kontrolafirma, Properties.Resources.printable, true);

            if (m_kontrola.FRM_EUROLICENCE == String.Empty)
            {
                // Without a Euro licence the helper fills kontroladocj from the control record;
                // otherwise the licence text fills that table.
                r9XX.SetValue(this, m_kontrola, Properties.Resources.kontroladocj);
            }
            else
            {
                r9XX.SetValueTable(this, Properties.Resources.kontroladocj, m_kontrola.FRM_EUROLICENCE);
            }

            if (m_kridic != null)
            {
                // Driver name and state are set only with a loaded driver; otherwise both items
                // keep their template values.
                SetValue(Properties.Resources.vystupoperator, Properties.Resources.hodnota, m_kridic.STR_RIDIC);
                r9XX.SetValueTable(this, Properties.Resources.vystupperiodkontroly, m_kridic.STR_STAT);
            }

            if (m_kuser.Params.GetString(Properties.Resources.param_ins_user) == String.Empty)
            {
                // Exactly one of the two declaration items is printable: prohlaseni01rb while
                // param_ins_user is empty, prohlaseni00 once it holds a value. Clicks on either
                // item call XCheckDB with that same key.
                SetValue(Properties.Resources.prohlaseni01rb, Properties.Resources.printable, true);
                SetValue(Properties.Resources.prohlaseni00, Properties.Resources.printable, false);
            }
            else
            {
                SetValue(Properties.Resources.prohlaseni01rb, Properties.Resources.printable, false);
                SetValue(Properties.Resources.prohlaseni00, Properties.Resources.printable, true);
            }

            r9XX.SetValue(this, m_kvozidlo, Properties.Resources.vystupnpvhled);

            // Parsed protocol list: the stored string under ReportID + paramsprotokol, split with
            // the del1 resource.
            List<String> g = r9XX.STR_LIST(m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramsprotokol), Properties.Resources.del1);

            // HELP tabulka
            List<String> f = new List<String>();
            // Collects the distinct first characters of the entries; Remove(1) keeps the first
            // character and needs each entry to be at least one character long. Entries 3a, 3b and
            // 5c give groups 3 and 5.
            foreach (String nno in g) // zmena 2.18
            {
                if (!f.Contains(nno.Remove(1)))
                {
                    f.Add(nno.Remove(1));
                }
            }

            // Only groups 0 to 8 are checked. With group 3 present, nvpnospace3 and nvpchb3 are
            // ticked and nvpck3 cleared; every absent group only has its nvpnospace flag cleared,
            // so its chb and ck flags keep their stored values.
            for (Int32 b = 0; b < 9; b++)
            {
                if (f.Contains(b.ToString()))
                {
                    m_kvozidlo.Params.SetString(Properties.Resources.nvpnospace + b.ToString(), Properties.Resources.check);
                    m_kvozidlo.Params.SetString(Properties.Resources.nvpchb + b.ToString(), Properties.Resources.check);
                    m_kvozidlo.Params.SetString(Properties.Resources.nvpck + b.ToString(), String.Empty);
                }
                else
                {
                    m_kvozidlo.Params.SetString(Properties.Resources.nvpnospace + b.ToString(), String.Empty);
                }
            }

            // Runs after the flags above are set, so the table items show them in this rebuild.
            UpdateCheck();

            StringBuilder u = new StringBuilder();
            foreach (String q in g)
            {
                // Each entry is resolved to its caption record, which supplies the code, the
                // relevance and the parent page.
                STKErr r = STK.GetCaption(ReportID, q);
                if (!m_vystupy.Contains(r.PageParent))
                {
                    m_vystupy.Add(r.PageParent);
                }

                if (m_hpk) // Nova HELP tabulka
                {
                    // The help item gets the same value on every pass; with an empty protocol it
                    // is not set here.
                    SetValue(Properties.Resources.paramshelp, Properties.Resources.hodnota, Properties.Resources.help1);
                    // Codes are joined with a space resource; in help mode each code is followed
                    // by help2, its relevance and help3.
                    u = r9XX.STR_LISTAPP(u, r.Kod + Properties.Resources.help2 + r.Relevance + Properties.Resources.help3, Properties.Resources.strSpace);
                }
                else
                {
                    SetValue(Properties.Resources.paramshelp, Properties.Resources.hodnota, Properties.Resources.help4);
                    u = r9XX.STR_LISTAPP(u, r.Kod, Properties.Resources.strSpace);
                }
            }

            if (u.Length > 0)
            {
                // Built codes come first, then d15, then the stored free text under paramsstk;
                // with no codes only the stored text is shown.
                SetValue(Properties.Resources.paramsstk, Properties.Resources.hodnota, u.ToString() + Properties.Resources.d15 + m_kvozidlo.Params.GetString(Properties.Resources.paramsstk));
            }
            else
            {
                r9XX.SetValue(this, m_kvozidlo, Properties.Resources.paramsstk);
            }

            if (m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramszpusobzavad) == Properties.Resources.check)
            {
                // When the flag is ticked the label changes, a numeric block is added, and a
                // non-empty number gets the strweb suffix; otherwise only the other label is set
                // and no block is added.
                SetValue(ReportID + Properties.Resources.paramszpusobzavad, Properties.Resources.hodnota, Properties.Resources.strvetsizavada);
                AddBlock(Properties.Resources.paramsvetsizavada);
                r9XX.SetValueDouble(this, m_kvozidlo, ReportID + Properties.Resources.paramsvetsizavada);
                if (GetValue(ReportID + Properties.Resources.paramsvetsizavada, Properties.Resources.hodnota) != String.Empty)
                {
                    SetValue(ReportID + Properties.Resources.paramsvetsizavada, Properties.Resources.hodnota, GetValue(ReportID + Properties.Resources.paramsvetsizavada, Properties.Resources.hodnota) + Properties.Resources.strweb);
                }
            }
            else
            {
                SetValue(ReportID + Properties.Resources.paramszpusobzavad, Properties.Resources.hodnota, Properties.Resources.strvzavady);
            }

            // Closing block: user details, then the driver name, which is cleared explicitly when
            // no driver is loaded.
            AddBlock(Properties.Resources.r953vz);

            r9XX.UserSet(this, m_kuser);
            if (m_kridic != null)
            {
                SetValue(Properties.Resources.vz02vnazev, Properties.Resources.hodnota, m_kridic.STR_RIDIC);
            }
            else
            {
                SetValue(Properties.Resources.vz02vnazev, Properties.Resources.hodnota, String.Empty);
            }

            // Every page that holds a protocol entry is coloured Coral, except the page named by
            // the ii resource.
            AddBlock(Properties.Resources.blockvystupstrana);
            foreach (String vmp in m_vystupy)
            {
                if (vmp != Properties.Resources.ii)
                {
                    SetValue(Properties.Resources.vz02 + vmp, Properties.Resources.backcolor,Color.Coral);
                }
            }
        }

        /// <summary>Ponechá zadane udaje z minula</summary>
        private void firstinit()
        {
            // Seeds the nine boxes 0 to 8 once: with no declaration value the ck flags are ticked,
            // otherwise the chb flags. Nothing is cleared.
            String k = m_kuser.Params.GetString(Properties.Resources.param_ins_user);
            for (Int32 i = 0; i < 9; i++)
            {
                if (k == String.Empty)
                {
                    m_kvozidlo.Params.SetString(Properties.Resources.nvpck + i.ToString(), Properties.Resources.check);
                }
                else
                {
                    m_kvozidlo.Params.SetString(Properties.Resources.nvpchb + i.ToString(), Properties.Resources.check);
                }
            }
        }

        /// <summary>Update check in table</summary>
        public void UpdateCheck()
        {
            // Copies the ck, chb and nospace flags for boxes 0 to 8 from the vehicle Params into
            // the matching items.
            for (Int32 u = 0; u < 9; u++)
            {
                r9XX.SetValue(this, m_kvozidlo, Properties.Resources.nvpck + u.ToString());
                r9XX.SetValue(this, m_kvozidlo, Properties.Resources.nvpchb + u.ToString());
                r9XX.SetValue(this, m_kvozidlo, Properties.Resources.nvpnospace + u.ToString());
            }
        }

        /// <summary>Logic of member has 1st priority and NO 2-5</summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private void X012345(String name, String value)
        {
            // Click on a ticked ck item: protocol entries whose first character equals value go to
            // ntrSelNull (deduplicated) and the others to badList, keeping duplicates. For entries
            // 3a and 5b with value 3, OK in the warning stores only 5b; cancel (btn_2) returns
            // with nothing changed.
            if (m_kvozidlo.Params.GetString(name) == Properties.Resources.check)
            {
                List<String> vsl = r9XX.STR_LIST(m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramsprotokol), Properties.Resources.del1);
                List<String> ntrSelNull = new List<String>();
                List<String> badList = new List<String>();

                foreach (String bl in vsl)
                {
                    if (bl.Remove(1) == value)
                    {
                        if (!ntrSelNull.Contains(bl))
                        {
                            ntrSelNull.Add(bl);
                        }
                    }
                    else
                    {
                        badList.Add(bl);
                    }
                }

                if (ntrSelNull.Count > 0)
                {
                    if (TG_MESSAGE.Show(REPLNG.strwarning, Properties.Resources.npvmsg + r9XX.STR_LIST(ntrSelNull, Properties.Resources.del1), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE.TG_MESSAGE_RESULT.btn_2)
                    {
                        return;
                    }

                    m_kvozidlo.Params.SetString(ReportID + Properties.Resources.paramsprotokol, r9XX.STR_LIST(badList, Properties.Resources.del1));
                }
                // Swap of flags: the clicked item is cleared and nvpck + value is ticked.
                m_kvozidlo.Params.SetString(name, String.Empty);
                m_kvozidlo.Params.SetString(Properties.Resources.nvpck + value, Properties.Resources.check);
            }
            else
            {
                // Ticking an unticked item touches no protocol entries; it only clears nvpck +
                // value.
                m_kvozidlo.Params.SetString(name, Properties.Resources.check);
                m_kvozidlo.Params.SetString(Properties.Resources.nvpck + value, String.Empty);
            }
        }

        /// <summary>Logic of 2-5 has 3rd priority and NO 1</summary>
        /// <param name="name"></param>
        /// <param name="number"></param>
        public void XCheckNo(String name, String number)
        {
            // Unticking needs no confirmation: the item is cleared and nvpchb + number is ticked,
            // with the protocol kept.
            if (m_kvozidlo.Params.GetString(name) == Properties.Resources.check)
            {
                m_kvozidlo.Params.SetString(name, String.Empty);
                m_kvozidlo.Params.SetString(Properties.Resources.nvpchb + number, Properties.Resources.check);
            }
            else
            {
                // Ticking first removes, after confirmation, every protocol entry whose first
                // character equals number; cancel leaves flags and protocol unchanged. An empty
                // protocol skips straight to the swap.
                List<String> lStrings = r9XX.STR_LIST(m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramsprotokol), Properties.Resources.del1);
                if (lStrings.Count > 0)
                {
                    List<String> ntrSelNull = new List<String>();
                    List<String> badList = new List<String>();

                    foreach (String bl in lStrings)
                    {
                        if (bl.Remove(1) == number)
                        {
                            if (!ntrSelNull.Contains(bl))
                            {
                                ntrSelNull.Add(bl);
                            }
                        }
                        else
                        {
                            badList.Add(bl);
                        }
                    }

                    if (ntrSelNull.Count > 0)
                    {
                        if (TG_MESSAGE.Show(REPLNG.strwarning, Properties.Resources.npvmsg + r9XX.STR_LIST(ntrSelNull, Properties.Resources.del1), REPLNG.strbutok, REPLNG.strbutstorno, null) == TG_MESSAGE.TG_MESSAGE_RESULT.btn_2)
                        {
                            return;
                        }

                        m_kvozidlo.Params.SetString(ReportID + Properties.Resources.paramsprotokol, r9XX.STR_LIST(badList, Properties.Resources.del1));
                    }
                }

                // Clicked item ticked, nvpchb + number cleared.
                m_kvozidlo.Params.SetString(name, Properties.Resources.check);
                m_kvozidlo.Params.SetString(Properties.Resources.nvpchb + number, String.Empty);
            }
        }

        /// <summary>Обработка события изменения активного элемента отчета.</summary>
        /// <param name="item">Элемент активации.</param>
        /// <param name="userParams">Параметры события.</param>
        public override void ActiveItemClicked(bbReportItem item, Object userParams)
        {
            // jine
            if ((item.Name == Properties.Resources.vystupoperator) || (item.Name == Properties.Resources.vystupperiodkontroly))
            {
                // Raises the driver event and asks UpdateReport to reload the driver.
                DoReportEvent(Properties.Resources.reportevent01, null);
                m_kridic_riditChanged = true;
            }
            if (item.Name == Properties.Resources.vystupspz)
            {
                DoReportEvent(Properties.Resources.reportevent02, null);
                // The plate and the vehicle table both raise the same event and mark the vehicle
                // record for write-back.
                m_kvozidlo_update = true;
            }
            if ((item.Name == Properties.Resources.kontrolafirma) || (item.Name == Properties.Resources.kontroladocj))
            {
                DoReportEvent(Properties.Resources.reportevent04, null);
            }
            if (item.Name == Properties.Resources.vystupdatum1)
            {
                DoReportEvent(Properties.Resources.reportevent03, null);
            }
            if (item.Name == Properties.Resources.vozidlovin)
            {
                DoReportEvent(Properties.Resources.reportevent02, null);
                m_kvozidlo_update = true;
            }

            // HELP tabulka
            if (item.Name == Properties.Resources.nvpchb01)
            {
                // The nine chb items each map to their own number resource; the separate if tests
                // mean every test runs for each click.
                XCheckNo(item.Name, Properties.Resources.check9);
            }
            if (item.Name == Properties.Resources.nvpchb02)
            {
                XCheckNo(item.Name, Properties.Resources.check3);
            }
            if (item.Name == Properties.Resources.nvpchb03)
            {
                XCheckNo(item.Name, Properties.Resources.check5);
            }
            if (item.Name == Properties.Resources.nvpchb04)
            {
                XCheckNo(item.Name, Properties.Resources.check10);
            }
            if (item.Name == Properties.Resources.nvpchb05)
            {
                XCheckNo(item.Name, Properties.Resources.check7);
            }
            if (item.Name == Properties.Resources.nvpchb06)
            {
                XCheckNo(item.Name, Properties.Resources.check1);
            }
            if (item.Name == Properties.Resources.nvpchb07)
            {
                XCheckNo(item.Name, Properties.Resources.check8);
            }
            if (item.Name == Properties.Resources.nvpchb08)
            {
                XCheckNo(item.Name, Properties.Resources.check2);
            }
            if (item.Name == Properties.Resources.nvpchb09)
            {
                XCheckNo(item.Name, Properties.Resources.check4);
            }

            if (item.Name == Properties.Resources.nvpck01)
            {
                // The nine ck items use the same number resources in the same order as the chb
                // items.
                X012345(item.Name, Properties.Resources.check9);
            }
            if (item.Name == Properties.Resources.nvpck02)
            {
                X012345(item.Name, Properties.Resources.check3);
            }
            if (item.Name == Properties.Resources.nvpck03)
            {
                X012345(item.Name, Properties.Resources.check5);
            }
            if (item.Name == Properties.Resources.nvpck04)
            {
                X012345(item.Name, Properties.Resources.check10);
            }
            if (item.Name == Properties.Resources.nvpck05)
            {
                X012345(item.Name, Properties.Resources.check7);
            }
            if (item.Name == Properties.Resources.nvpck06)
            {
                X012345(item.Name, Properties.Resources.check1);
            }
            if (item.Name == Properties.Resources.nvpck07)
            {
                X012345(item.Name, Properties.Resources.check8);
            }
            if (item.Name == Properties.Resources.nvpck08)
            {
                X012345(item.Name, Properties.Resources.check2);
            }
            if (item.Name == Properties.Resources.nvpck09)
            {
                X012345(item.Name, Properties.Resources.check4);
            }
            if (item.Name == Properties.Resources.paramshelp)
            {
                // Toggles the help flag that UpdateReport reads into m_hpk.
                rXXX.XCheck(m_kvozidlo, ReportID + Properties.Resources.paramshelp);
            }

            // The tree dialog starts from the report's stored protocol. Only on OK is the
            // protocol rewritten from that list; cancel leaves it unchanged.
            if (item.LockID == Properties.Resources.kriterium)
            {
                List<String> pnv = r9XX.STR_LIST(m_kvozidlo.Params.GetString(ReportID + Properties.Resources.paramsprotokol), Properties.Resources.del1);

                using (frmReportTree atp = new frmReportTree(GetValue(item.Name, Properties.Resources.hodnota), pnv, ReportID))
                {
                    if (atp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        m_kvozidlo.Params.SetString(ReportID + Properties.Resources.paramsprotokol, r9XX.STR_LIST(pnv, Properties.Resources.del1));
                    }
                }
            }

            // Vystup
            if (item.Name == Properties.Resources.prohlaseni01rb)
            {
                // Both declaration items make the same call on param_ins_user, which decides which
                // of the two is printable.
                r9XX.XCheckDB(m_info, m_kuser, Properties.Resources.param_ins_user, ref m_user_update);
            }
            if (item.Name == Properties.Resources.prohlaseni00)
            {
                r9XX.XCheckDB(m_info, m_kuser, Properties.Resources.param_ins_user, ref m_user_update);
            }

            if (item.Name == Properties.Resources.vystupnpvhled)
            {
                rXXX.XCheck(m_kvozidlo, item.Name);
            }
            if (item.Name == Properties.Resources.paramsstk)
            {
                rXXX.XText(m_kvozidlo, item.Name);
            }
            if (item.Name == Properties.Resources.vystupposlpoznamka)
            {
                // The note item and the delete item both work on param_misto_user and raise
                // m_user_update.
                rXXX.XTextDB(m_info, m_kuser, Properties.Resources.param_misto_user, ref m_user_update);
            }
            if (item.Name == Properties.Resources.vystupposlsmaz)
            {
                r9XX.ItemDeleteDB(m_info, m_kuser, Properties.Resources.param_misto_user, ref m_user_update);
            }
            if (item.Name == ReportID + Properties.Resources.paramszpusobzavad)
            {
                rXXX.XCheck(m_kvozidlo, item.Name);
            }
            if (item.Name == ReportID + Properties.Resources.paramsvetsizavada)
            {
                // Edits the number shown in the extra block that appears when the ReportID +
                // paramszpusobzavad flag is ticked.
                r9XX.XNumeric(m_kvozidlo, item.Name);
            }

            if (item.Name == Properties.Resources.vystupposlh1)
            {
                // The three help items each open their own link resource, sharing m_help.
                rXXX.XHelp(Properties.Resources.link01, ref m_help);
            }
            if (item.Name == Properties.Resources.vystupposlhpov)
            {
                rXXX.XHelp(Properties.Resources.link02, ref m_help);
            }
            if (item.LockID == Properties.Resources.hlpidentprb)
            {
                rXXX.XHelp(Properties.Resources.link03, ref m_help);
            }

            // Every click ends in a full rebuild, which also flushes the pending vehicle, user,
            // driver and trailer changes.
            UpdateReport();
        }
    }
}
