/*
 * Builds an interactive report for one control record. MakeReport takes the control, its driver
 * and the app info from the parameters, loads the matching user through a short-lived database
 * commander, reloads the template and renders. UpdateReport rebuilds the whole document on each
 * call and picks block names by appending the current ak_type suffix. ActiveItemClicked changes
 * the suffix, the bail date or the m_update flag and always ends with UpdateReport, so every click
 * redraws the page from these fields. m_update carries a pending user save from a click into the
 * next render.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using System;

namespace lornerex.Welmerio.Reports
{
    public class r1014BAILInfo : milaBexReport
    {
        /// <summary>
        /// These fields are set by MakeReport and read by every later UpdateReport, so UpdateReport
        /// must not run before MakeReport has filled them.
        /// </summary>
        bbKONTROLA m_kon;
        bbKONTROLARIDICI m_ridic;
        bbKONTROLAUZIVATEL m_user;
        /// <summary>
        /// rXXX.XTextDB raises this through ref on a click, and the next UpdateReport passes it by
        /// ref to r9XX.UpdateUser, which may change both the flag and m_user.
        /// </summary>
        Boolean m_update;
        bbDBAppInfo ainf;

        /// <summary>
        /// This suffix is appended to every block name. Empty selects one set of template blocks
        /// and constXXX.ak_2_2 selects the other, and only the two switch clicks change it.
        /// </summary>
        String ak_type = String.Empty;

        public r1014BAILInfo()
        {
        }

        public r1014BAILInfo(bbLng lng)
        {
            loadTemplate();
        }

        void loadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r1014BAILInfo);
            Template.Localize(GetType(), null);
        }

        public override String ReportID
        {
            get
            {
                return constXXX.r1014Info;
            }
        }

        public override String ReportName
        {
            get
            {
                return REPLNG.r938BAILInfo;
            }
        }

        public override String ReportDescription
        {
            get
            {
                return constXXX.r1014Text;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        public override String[] WorkGroups
        {
            get
            {
                return new string[] { constXXX.GRP_JUM };
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Resources.r2XXXatpozej;
            }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            return language == constXXX.cs;
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads exactly these three: Info, Kontrola and KontrolaRidici.
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_kon = reportparams.Kontrola;
            m_ridic = reportparams.KontrolaRidici;
            ainf = reportparams.Info;

            // The commander is disposed right after the user load, and later user writes go
            // through ainf instead.
            using (bbDBCommander dc = ainf.Database.CreateCommander())
            {
                m_user = r9XX.LoadUser(dc, m_kon);
            }

            // The template is reloaded from the resource before rendering, so each MakeReport
            // starts from a fresh copy.
            loadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clearing first means each render adds every block again, and nothing from the
            // previous render is kept.
            Pages.ClearDocument();

            // A save raised by an earlier click runs before any value is filled, so the fields
            // below show the updated user.
            if (m_update == true)
            {
                r9XX.UpdateUser(ainf, ref m_user, ref m_update);
            }

            //d4
            AddBlock(constXXX.ak_detail + ak_type);
            SetValue(constXXX.bj_dt_bot_ice, constXXX.bj_dt_bot_ices, m_user.Params.GetString(constXXX.bj_dt_bot_ice));

            SetValue(constXXX.r9010, constXXX.r9001, m_kon.CJ);

            // The two switch values follow ak_type. With ak_2_2 the SWITCH cell shows r9_h and
            // r9XX_SWITCH is true; otherwise it shows r9_d and false.
            if (ak_type == constXXX.ak_2_2)
            {
                SetValue(constXXX.SWITCH, constXXX.r901, constXXX.r9_h);
                SetValue(constXXX.r9XX_SWITCH, constXXX.r9XX_SWITCH_TRUE, true);
            }
            else
            {
                SetValue(constXXX.SWITCH, constXXX.r901, constXXX.r9_d);
                SetValue(constXXX.r9XX_SWITCH, constXXX.r9XX_SWITCH_TRUE, false);
            }

            // t4
            AddBlock(constXXX.t41 + ak_type);
            AddBlock(constXXX.t42 + ak_type);
            AddBlock(constXXX.t43 + ak_type);
            AddBlock(constXXX.t431 + ak_type);
            AddBlock(constXXX.t44 + ak_type);
            AddBlock(constXXX.t45 + ak_type);
            AddBlock(constXXX.t46 + ak_type);
            AddBlock(constXXX.t47 + ak_type);
            AddBlock(constXXX.t48 + ak_type);
            AddBlock(constXXX.t49 + ak_type);

            SetValue(constXXX.r8, constXXX.r8_2, m_ridic.STR_RIDIC);
            // An unset BAIL_DATE reads as DateTime.MinValue. In that case the control's CAS time,
            // converted to local time, is shown and BAIL_DATE_SET is false. Once the set cell
            // stores DateTime.Now, the next render shows that stored date and the flag is true.
            if (m_kon.Params.GetDateTime(constXXX.BAIL_DATE) == DateTime.MinValue)
            {
                SetValue(constXXX.BAIL_DATE_TEXT, constXXX.BAIL_DATE_TEXT_VALUE, m_kon.CAS.ToLocalTime().ToString(constXXX.format));
                SetValue(constXXX.BAIL_DATE_SET, constXXX.BAIL_DATE_SET_HOUCKA, false);
            }
            else
            {
                SetValue(constXXX.BAIL_DATE_TEXT, constXXX.BAIL_DATE_TEXT_VALUE, m_kon.Params.GetDateTime(constXXX.BAIL_DATE).ToString(constXXX.format));
                SetValue(constXXX.BAIL_DATE_SET, constXXX.BAIL_DATE_SET_HOUCKA, true);
            }
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Each test is a separate if, so an item matching several conditions runs every
            // matching action before the single redraw at the end.
            if (item.Name == constXXX.r8)
            {
                DoReportEvent(constXXX.RPT_GO_RIDIC, null);
            }
            
             if( item.Name == constXXX.r9010)
            {
                DoReportEvent(constXXX.RPT_GO_EZ, null);
            }

            //XTextIce
            if (item.Name == constXXX.bj_dt_bot_ice)
            {
                rXXX.XTextDB(ainf, m_user, constXXX.bj_dt_bot_ice, ref m_update);
            }

            //XDateSet
            if (item.Name == constXXX.BAIL_DATE_SET_CELL)
            {
                // This stores the current local time, so the redraw below takes the else branch
                // and shows it with the flag set.
                m_kon.Params.SetDateTime(constXXX.BAIL_DATE, DateTime.Now);
            }

            //XDate
            if (item.LockID == constXXX.BAIL_DATE)
            {
                r9XX.XDate(m_kon, item.LockID, constXXX.BAIL_DATE_TITLE);
            }

            //XDateClear
            if (item.Name == constXXX.BAIL_DATE_SET)
            {
                r9XX.XDateClear(m_kon, constXXX.BAIL_DATE);
            }

            //d4
            if (item.Name == constXXX.r9XX_SWITCH)
            {
                // Clicking r9XX_SWITCH clears the suffix and clicking SWITCH sets ak_2_2. The
                // redraw then adds the other set of blocks.
                ak_type = String.Empty;
            }

            if (item.Name == constXXX.SWITCH)
            {
                ak_type = constXXX.ak_2_2;
            }

            // The redraw is unconditional, so it also runs for clicks that match no item.
            UpdateReport();
        }
    }
}
