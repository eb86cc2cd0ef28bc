/*
 * Builds a two-block form from a control record and its driver entry, showing the driver, vehicle,
 * firm and a set of dates and checkboxes, and redraws it after clicks. MakeReport stores the
 * parameters, loads the user, control vehicle and trailer through one commander, seeds three texts
 * once, loads the template and calls UpdateReport. UpdateReport refreshes the user and vehicle,
 * clears the pages, writes Blok1 through DORidic, DOVozidlo, DOZaTxt and DONamr1107, then fills
 * Blok2 itself. Dates live in lRIDICI.Params, with DateTime.MinValue meaning unset.
 * ActiveItemClicked writes edits or raises events, then redraws unless a help call set lDlgEvent.
 */
using System;
using System.Text;
using System.Drawing;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Forms;
using lornerex.App;
using lornerex.Libs;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r1042ZakazJizTP111 : milaBexReport
    {
        bbKONTROLA lKONTROLA;
        bbDBAppInfo lInfo;
        bbKONTROLARIDICI lRIDICI;
        bbKONTROLAVOZIDLA lKVOZIDLA;
        bbKONTROLAVOZIDLA lKVYMISLE;
        bbKONTROLAUZIVATEL lUZ;
        bool lNewCar;
        bool lFoundUser;
        /// <summary>
        /// Set by ref during loading; UpdateReport compares lID_CAR with lRIDICI.ID_KVOZIDLO to
        /// detect a changed vehicle.
        /// </summary>
        long lID_CAR;
        long lID_TRAILER;
        /// <summary>
        /// Set through rXXX.XHelp by ref. When it is true after a click, ActiveItemClicked skips
        /// the redraw and resets it to false.
        /// </summary>
        bool lDlgEvent;
        string lmCategory = string.Empty;

        #region CreateDocument

        //ctor. Run from Code
        public r1042ZakazJizTP111() : base()
        {
        }

        //ctor. Run from Desinger
        public r1042ZakazJizTP111(bbLng lng)
            : base()
        {
            // The lng argument is not read; this constructor loads the template at once, while the
            // parameterless one leaves it to MakeReport.
            InitReport();
        }

        //Init reportu. Naeince Template
        void InitReport()
        {
            // Loads the layout from the embedded resource and localizes it by this report's type,
            // replacing any earlier Template.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r1042ZakazJizTP111);
            Template.Localize(this.GetType());
        }

        #endregion

        #region InitReport
        public override string ReportID
        {
            get { return REPNM.r1042ZakazJizTP111; }
        }

        public override string ReportName
        {
            get { return REPLNG.r1042ZakazJizTP111; }
        }

        public override string ReportDescription
        {
            // No description text; callers get an empty string, never null.
            get { return string.Empty; }
        }

        public override milaBexReportGroupInfo ReportGroup // milaBexReportGroupInfo
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { Syslng.OperOpis }; }
        }

        public override Image ReportIcon
        {
            get { return Resource.Image16chk1; }
        }

        //kda lze JA vubec aktivovat v listu
        protected override bool LanguageEnabledCode(string language)
        {
            // Only the code equal to Syslng.jazEN is enabled.
            return language == Syslng.jazEN;
        }

        #endregion

        #region MakeReport
        //Potencialne nutny
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // Matches the three properties MakeReport reads: Info, Kontrola and KontrolaRidici.
            get { return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,milaBexReportParams.ReportParamType.Kontrola,milaBexReportParams.ReportParamType.KontrolaRidici}; }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            lInfo = reportparams.Info;
            lKONTROLA = reportparams.Kontrola;
            lRIDICI = reportparams.KontrolaRidici;

            // Vytahnuti Uzivatelum
            using (bbDBCommander lCmd = lInfo.Database.CreateCommander())
            {
                // One commander serves the three loads and is disposed after them. The IDs go by
                // ref so the loaders can set them.
                lUZ = r9XX.LoadUser(lCmd, lKONTROLA);
                lKVOZIDLA = r9XX.LoadCar(lCmd, lRIDICI, ref lID_CAR);
                lKVYMISLE = r9XX.LoadTrailer(lCmd, lRIDICI, ref lID_TRAILER);
            }

            // The ReportID + iWasInit key keeps the seeding of k_uvod, k_funkce and k_zadatel to a
            // single run per driver params. FirstInitText may set lFoundUser.
            if (lRIDICI.Params.GetString(ReportID + RTXNM.iWasInit) == string.Empty)
            {
                r9XX.FirstInitText(lInfo, lKONTROLA, lUZ, new string[] { RTXNM.k_uvod, RTXNM.k_funkce, RTXNM.k_zadatel }, ref lFoundUser);
                lRIDICI.Params.SetString(ReportID + RTXNM.iWasInit, "TRUE");
            }
            // The template must be loaded before UpdateReport adds blocks; the parameterless
            // constructor does not load it.
            InitReport();
            UpdateReport();
        }


        #endregion

        #region UpdateReport

        public void UpdateReport()
        {
            
            // The document is cleared first because every click ends in a new UpdateReport.
            Pages.ClearDocument();

            // The three refinement checkboxes are read from the driver's params once per redraw.
            // They drive both the heading built below and whether the matching confirmation
            // checkboxes in Blok2 are active.
            bool lUpresneni_Jizdy = rXXX.GetBool(lRIDICI, CHBNM.upresneni_jizdy);
            bool lUpresneni_Day = rXXX.GetBool(lRIDICI, CHBNM.upresneni_day);
            bool lUpresneni_Time = rXXX.GetBool(lRIDICI, CHBNM.upresneni_time);

            // lUZ and lFoundUser go by ref so UpdateUser can replace the user and reset the flag.
            if (lFoundUser)
                r9XX.UpdateUser(lInfo, ref lUZ, ref lFoundUser);

            // A vehicle ID different from the last load triggers UpdateCar, which gets the record,
            // ID and flag by ref.
            if (lID_CAR != lRIDICI.ID_KVOZIDLO)
                r9XX.UpdateCar(lInfo, lRIDICI, ref lKVOZIDLA, ref lID_CAR, ref lNewCar);

            // A pending new-car flag runs the same UpdateCar call again, but only when a control
            // vehicle is loaded.
            if (lNewCar)
                if (lKVOZIDLA != null)
                    r9XX.UpdateCar(lInfo, lRIDICI, ref lKVOZIDLA, ref lID_CAR, ref lNewCar);

            AddBlock(BLOCKS.Blok1);
            // This text is read from the user's params, not the driver's; it is edited through
            // XTextDB with lUZ.
            SetValue(TEXNM.k_cj_objednat, Syslng.OpVal, lUZ.Params.GetString(TEXNM.k_cj_objednat));
            SetValue(RTXNM.m_main_name, Syslng.OpVal, lKONTROLA.CJ);

            // The heading joins the chosen refinements in fixed order: jizdy, day, time. The first
            // chosen uses its plain text and each later one its _next variant. Example: with day
            // and time checked and jizdy not, day is appended as upresneni_day (Length 0), then
            // time as upresneni_time_next. The result is wrapped in combNadpis and combEnd. With
            // none checked, only combNadpis + combEnd is set.
            var combname = new System.Text.StringBuilder();
            if (lUpresneni_Jizdy)
            {
                if (combname.Length == 0)
                {
                    combname.Append(TEXNM.upresneni_jizdy);
                }
                else
                {
                    combname.Append(TEXNM.upresneni_jizdy_next);
                }
            }
            if (lUpresneni_Day)
            {
                if (combname.Length == 0)
                {
                    combname.Append(TEXNM.upresneni_day);
                }
                else
                {
                    combname.Append(TEXNM.upresneni_day_next);
                }
            }
            if (lUpresneni_Time)
            {
                if (combname.Length == 0)
                {
                    combname.Append(TEXNM.upresneni_time);
                }
                else
                {
                    combname.Append(TEXNM.upresneni_time_next);
                }
            }
            SetValue(TEXNM.combName, Syslng.OpVal, TEXNM.combNadpis + combname + TEXNM.combEnd);

            DORidic();
            DOVozidlo();
            DOZaTxt();
            DONamr1107();
            
            AddBlock(BLOCKS.Blok2);

            // ftype equal to seat_number_C selects the current_place heading; any other value,
            // including empty, selects seat_number_main. DONamr1107 uses the same test for its
            // labels, so both change together.
            if (lRIDICI.Params.GetString(RTXNM.ftype) == TEXNM.seat_number_C)
            {
                SetValue(TEXNM.firstNadpis, Syslng.OpVal, TEXNM.current_place);
            }
            else
            {
                SetValue(TEXNM.firstNadpis, Syslng.OpVal, TEXNM.seat_number_main);          
            }
            r9XX.SetValueDouble(this, lRIDICI, RTXNM.firstText);
            r9XX.SetValue(this, lRIDICI, RTXNM.seat_number);
            r9XX.SetValue(this, lRIDICI, RTXNM.current_place);

            // The confirmation checkboxes are filled from params first. Each is then active only
            // if its refinement is checked, and an unchecked refinement also blanks the
            // confirmation value.
            rXXX.SetValue(this, lRIDICI, new string[] { CHBNM.potvrzeni_jizdy, CHBNM.potvrzeni_day, CHBNM.potvrzeni_time });
            if (lUpresneni_Jizdy) SetValue(CHBNM.potvrzeni_jizdy, Syslng.OpAct, true);
            else { SetValue(CHBNM.potvrzeni_jizdy, Syslng.OpAct, false); SetValue(CHBNM.potvrzeni_jizdy, Syslng.OpVal, string.Empty); }

            if (lUpresneni_Day) SetValue(CHBNM.potvrzeni_day, Syslng.OpAct, true);
            else { SetValue(CHBNM.potvrzeni_day, Syslng.OpAct, false); SetValue(CHBNM.potvrzeni_day, Syslng.OpVal, string.Empty); }

            if (lUpresneni_Time) SetValue(CHBNM.potvrzeni_time, Syslng.OpAct, true);
            else { SetValue(CHBNM.potvrzeni_time, Syslng.OpAct, false); SetValue(CHBNM.potvrzeni_time, Syslng.OpVal, string.Empty); }

            // In Blok2, main_text is a table of name, birth date as a short date, street, city,
            // postcode and country. DORidic writes only the name into the item of the same name in
            // Blok1.
            rXXX.SetValueTable(this, TEXNM.main_text, new string[] { lRIDICI.STR_RIDIC, lRIDICI.DATNAROZ.ToShortDateString(), lRIDICI.ULICE, lRIDICI.MESTO, lRIDICI.PSC, lRIDICI.STR_STAT });

            #region Datum prepsani

            // An unset value empties both fields and makes the checkbox inactive. A set value is
            // split into short date and short time strings of the current culture.
            if (lRIDICI.Params.GetDateTime(RTXNM.predanoVozidladne) != DateTime.MinValue)
            {
                SetValue(RTXNM.predanoVozidladne, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.predanoVozidladne).ToShortDateString());
                SetValue(RTXNM.predanoVozidlocas, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.predanoVozidladne).ToShortTimeString());
                SetValue(CHBNM.Chbday_prepsani, Syslng.OpAct, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { RTXNM.predanoVozidladne, RTXNM.predanoVozidlocas });
                SetValue(CHBNM.Chbday_prepsani, Syslng.OpAct, false);
            }

            #endregion
        }

        private void DORidic()
        {
            // The driver's name, birth date and address are written into three separate items.
            SetValue(TEXNM.main_text, Syslng.OpVal, lRIDICI.STR_RIDIC);
            r9XX.SetValueTable(this, TEXNM.RidicBorn, lRIDICI.DATNAROZ);
            r9XX.SetValueTable(this, TEXNM.RidicAdr, new string[] { lRIDICI.ULICE, lRIDICI.MESTO, lRIDICI.PSC, lRIDICI.STR_STAT });
        }

        private void DOZaTxt()
        {
            // The firm always comes from the fields stored on lKONTROLA; no firm record is loaded
            // here.
            SetValue(TEXNM.app_name, Syslng.OpVal, lKONTROLA.FRM_NAZEV);
            r9XX.SetValueTable(this, TEXNM.AppAdr, new string[] { lKONTROLA.FRM_ULICE, lKONTROLA.FRM_MESTO, lKONTROLA.FRM_PSC, lKONTROLA.FRM_STAT_STR });
        }

        private void DOVozidlo()
        {
            // With no control vehicle, the plate is blanked and the m_main_spz item is
            // deactivated.
            if (lKVOZIDLA != null)
            {
                SetValue(TEXNM.m_spz, Syslng.OpVal, lKVOZIDLA.SPZ);
                r9XX.SetValueTable(this, TEXNM.m_main_spz ,new string[] { lKVOZIDLA.ZNACKA, lKVOZIDLA.TYP });
            }
            else
            {
                SetValue(TEXNM.m_spz, Syslng.OpVal, string.Empty);
                r9XX.SetValueDeActive(this, new string[] { TEXNM.m_main_spz });
            }
        }

        private void DONamr1107()
        {
            // The same ftype test as in Blok2 picks the _Cat or _E label pair for both radio
            // items.
            if (lRIDICI.Params.GetString(RTXNM.ftype) == TEXNM.seat_number_C)
            {
                SetValue(TEXNM.b_radiokategory, Syslng.OpVal, TEXNM.b_radiokategory_Cat);
                SetValue(TEXNM.c_radiokategory, Syslng.OpVal, TEXNM.c_radiokategory_Cat);
            }
            else
            {
                SetValue(TEXNM.b_radiokategory, Syslng.OpVal, TEXNM.b_radiokategory_E);
                SetValue(TEXNM.c_radiokategory, Syslng.OpVal, TEXNM.c_radiokategory_E);
            }

            r9XX.SetValue(this, lRIDICI, new string[] { CHBNM.upresneni_jizdy, CHBNM.upresneni_day, CHBNM.upresneni_time });
            r9XX.SetValueDouble(this, lRIDICI, RTXNM.firstText);
            r9XX.SetValue(this, lRIDICI, RTXNM.seat_number);

            // The two optional texts are written only when their params are nonempty; otherwise
            // these items are not touched.
            if (lRIDICI.Params.GetString(RTXNM.upresneni_text) != string.Empty)
                r9XX.SetValue(this, lRIDICI, RTXNM.upresneni_text);

            if (lRIDICI.Params.GetString(RTXNM.jine_text) != string.Empty)
                r9XX.SetValue(this, lRIDICI, RTXNM.jine_text);

            r9XX.LokalitaSet(this, RTXNM.lokalita, lRIDICI, lKONTROLA);
            SetValue(RTXNM.poznamka, Syslng.OpVal, lRIDICI.Params.GetString(RTXNM.poznamka));

            // zakaz_od holds date and time in one value, split into two items; upresneni_day
            // stores only a date. MinValue empties the fields and makes the checkbox inactive.
            if (lRIDICI.Params.GetDateTime(RTXNM.zakaz_od) != DateTime.MinValue)
            {
                SetValue(RTXNM.zakaz_od, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.zakaz_od).ToShortDateString());
                SetValue(RTXNM.zakaz_od_cas, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.zakaz_od).ToShortTimeString());
                SetValue(CHBNM.zakaz_od, Syslng.OpAct, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, new string[] { RTXNM.zakaz_od, RTXNM.zakaz_od_cas });
                SetValue(CHBNM.zakaz_od, Syslng.OpAct, false);
            }

            if (lRIDICI.Params.GetDateTime(RTXNM.upresneni_day) != DateTime.MinValue)
            {
                SetValue(RTXNM.upresneni_day, Syslng.OpVal, lRIDICI.Params.GetDateTime(RTXNM.upresneni_day).ToShortDateString());
                SetValue(CHBNM.Chbday_redact, Syslng.OpAct, true);
            }
            else
            {
                r9XX.SetValueEmpty(this, RTXNM.upresneni_day);
                SetValue(CHBNM.Chbday_redact, Syslng.OpAct, false);
            }

            r9XX.UserSet(this, lUZ);
        }

        #endregion

        #region ActivateItem
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Checks are independent ifs, so several can match one item. The event calls pass a
            // null argument.
            if (item.Name == TEXNM.main_text || item.Name == TEXNM.RidicBorn || item.Name == TEXNM.RidicAdr)
                DoReportEvent(EventCodes.OPATMPRE, null);

            // Clicking the plate or vehicle item raises OPATMEDS and sets lNewCar without asking,
            // so the redraw below calls UpdateCar again when a vehicle is loaded.
            if (item.Name == TEXNM.m_spz || item.Name == TEXNM.m_main_spz)
            {
                DoReportEvent(EventCodes.OPATMEDS, null);
                lNewCar = true;
            }

            if (item.Name == TEXNM.app_name || item.Name == TEXNM.AppAdr)
                DoReportEvent(EventCodes.OPATMFRM, null);

            if (item.Name == TEXNM.misto)
                DoReportEvent(EventCodes.OPATMMIS, null);

            if (item.Name == RTXNM.m_main_name)
                DoReportEvent(EventCodes.OPATMEXP, null);

            if (item.Name == TEXNM.k_cj_objednat)
                rXXX.XTextDB(lInfo, lUZ, item.Name, ref lFoundUser);

            // All three items edit the same ftype param through XCombo, which both the Blok2
            // heading and the radio labels read.
            if (item.Name == TEXNM.b_radiokategory || item.Name == TEXNM.c_radiokategory || item.Name == TEXNM.firstNadpis)
                r9XX.XCombo(lRIDICI, RTXNM.ftype);

            if (item.Name == CHBNM.upresneni_jizdy)
                rXXX.XCheck(lRIDICI, item.Name);

            if (item.Name == CHBNM.upresneni_day)
                rXXX.XCheck(lRIDICI, item.Name);

            if (item.Name == CHBNM.upresneni_time)
                rXXX.XCheck(lRIDICI, item.Name);

            if (item.Name == CHBNM.potvrzeni_jizdy)
                rXXX.XCheck(lRIDICI, item.Name);

            if (item.Name == CHBNM.potvrzeni_day)
                rXXX.XCheck(lRIDICI, item.Name);

            if (item.Name == CHBNM.potvrzeni_time)
                rXXX.XCheck(lRIDICI, item.Name);

            if (item.Name == RTXNM.firstText)
                r9XX.XNumeric(lRIDICI, item.Name);

            if (item.Name == RTXNM.seat_number)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.upresneni_text)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.lokalita)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == LOCKID.lokalita_clear)
                r9XX.LokalitaClear(lRIDICI, RTXNM.lokalita);

            if (item.Name == RTXNM.jine_text)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == RTXNM.k_funkce)
                rXXX.XTextDB(lInfo, lUZ, item.Name, ref lFoundUser);

            if (item.Name == RTXNM.poznamka)
                rXXX.XText(lRIDICI, item.Name);

            // For each date, the "now" item writes DateTime.Now, the checkbox writes MinValue to
            // mark it unset, and the field opens XDate. zakaz_od and predanoVozidladne are edited
            // with time, upresneni_day as a date only.
            if (item.Name == LOCKID.zakaz_od_now)
                lRIDICI.Params.SetDateTime(RTXNM.zakaz_od, DateTime.Now);

            if (item.Name == CHBNM.zakaz_od)
                lRIDICI.Params.SetDateTime(RTXNM.zakaz_od, DateTime.MinValue);

            if (item.Name == RTXNM.zakaz_od || item.Name == RTXNM.zakaz_od_cas)
                r9XX.XDate(lRIDICI, RTXNM.zakaz_od, Syslng.EditDateTime);

            if (item.Name == LOCKID.upresneni_day_now)
                lRIDICI.Params.SetDateTime(RTXNM.upresneni_day, DateTime.Now);

            if (item.Name == CHBNM.Chbday_redact)
                lRIDICI.Params.SetDateTime(RTXNM.upresneni_day, DateTime.MinValue);

            if (item.Name == RTXNM.upresneni_day)
                r9XX.XDate(lRIDICI, RTXNM.upresneni_day, Syslng.EditDate);

            if (item.Name == RTXNM.current_place)
                rXXX.XText(lRIDICI, item.Name);

            if (item.Name == LOCKID.predanoVozidla_now)
                lRIDICI.Params.SetDateTime(RTXNM.predanoVozidladne, DateTime.Now);

            if (item.Name == CHBNM.Chbday_prepsani)
                lRIDICI.Params.SetDateTime(RTXNM.predanoVozidladne, DateTime.MinValue);

            if (item.Name == RTXNM.predanoVozidladne || item.Name == RTXNM.predanoVozidlocas)
                r9XX.XDate(lRIDICI, RTXNM.predanoVozidladne, Syslng.EditDateTime);

            // Save and delete act on the k_zadatel text held by lUZ, with lFoundUser by ref so
            // UpdateReport refreshes the user.
            if (item.Name == LOCKID.iKONTSAVEDB)
                rXXX.XTextDB(lInfo, lUZ, RTXNM.k_zadatel, ref lFoundUser);

            if (item.Name == LOCKID.iKONTDELDB)
                r9XX.ItemDeleteDB(lInfo, lUZ, RTXNM.k_zadatel, ref lFoundUser);

            // Help items pass a fixed text key to XHelp, which may set lDlgEvent through the ref.
            if (item.Name == LOCKID.k_index_a11)
            {
                rXXX.XHelp(TEXNM.help_a11, ref lDlgEvent);
            }

            if (item.Name == LOCKID.upresneni_day_help)
            {
                rXXX.XHelp(TEXNM.help_upresneni_day, ref lDlgEvent);
            }

            // Matched by LockID, and the LockID itself is passed as the help key.
            if (item.LockID == RTXNM.hodinovka)
                rXXX.XHelp(item.LockID, ref lDlgEvent);

            // A help call that sets lDlgEvent suppresses one redraw, and the reset lets the next
            // click redraw again. Example: after a hodinovka click that sets the flag,
            // UpdateReport is skipped and the flag becomes false; a following poznamka click
            // redraws as usual.
            if (!lDlgEvent)
            {
                UpdateReport();
            }
            else
            {
                lDlgEvent = false;
            }
        }
        #endregion
    }
}
