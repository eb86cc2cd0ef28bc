/*
 * Builds a short interactive report that shows the driver value of a control in one fixed block.
 * MakeReport stores the parameters, loads the user through a commander disposed after use, and
 * gives the driver a default value under this report's own key. It then reloads the template and
 * renders. UpdateReport clears the document and redraws that single block on each call.
 * ActiveItemClicked sends clicks to text, date and help actions, then redraws unless a help action
 * raised m_update; in that case the redraw is skipped once and the flag is reset.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using System;

namespace lornerex.Welmerio.Reports
{
    public class r1015BAIL1397info : milaBexReport
    {
        bbDBAppInfo ainf;
        bbKONTROLA m_kontrola;
        bbKONTROLARIDICI m_ridic;
        bbKONTROLAUZIVATEL m_user;
        milaBexReportParams rp;

        /// <summary>
        /// Only rXXX.XHelp sets this, through ref. ActiveItemClicked reads and clears it to skip
        /// exactly one redraw.
        /// </summary>
        Boolean m_update;

        public r1015BAIL1397info()
        {
        }

        public r1015BAIL1397info(bbLng lng)
        {
            loadTemplate();
        }

        void loadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r1015BAIL1397info);
            Template.Localize(GetType(), null);
        }

        public override String ReportID
        {
            get
            {
                return constXXX.r1015Info;
            }
        }

        public override String ReportName
        {
            get
            {
                return REPLNG.r1015BAIL1397Info;
            }
        }

        public override String ReportDescription
        {
            get
            {
                return constXXX.r1015Text;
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

        protected override bool LanguageEnabledCode(string language)
        {
            return language == constXXX.cs;
        }
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Resources.r2XXXatpozej;
            }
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
            ainf = reportparams.Info;
            m_kontrola = reportparams.Kontrola;
            m_ridic = reportparams.KontrolaRidici;
            rp = reportparams;

            using (bbDBCommander dc = ainf.Database.CreateCommander())
            {
                m_user = r9XX.LoadUser(dc, m_kontrola);
            }

            // The key is prefixed with ReportID, so the default belongs to this report only. An
            // empty string counts as unset and gets constXXX.BAIL_RIDIC_VALUE, while a stored
            // non-empty value is kept.
            if (m_ridic.Params.GetString(ReportID + constXXX.BAIL_RIDIC) == String.Empty)
            {
                m_ridic.Params.SetString(ReportID + constXXX.BAIL_RIDIC, constXXX.BAIL_RIDIC_VALUE);
            }

            // The template is reloaded from the resource on each MakeReport, before the first
            // render.
            loadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // This is a full rebuild: it clears the document, then adds only the ak_bail1397 block
            // and fills the driver cell.
            Pages.ClearDocument();

            //d8
            AddBlock(constXXX.ak_bail1397);

            //t8
            SetValue(constXXX.r8 , constXXX.r8_2, m_ridic.STR_RIDIC);
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            //t8_0
            if (item.Name == constXXX.r8)
            {
                DoReportEvent(constXXX.RPT_GO_RIDIC, null);
            }

            // Both detail items pass their own name as the key, so each one edits a separate text
            // on the control.
            if (item.Name == constXXX.r8_d1)
            {
                rXXX.XText(m_kontrola, item.Name);
            }

            if (item.Name == constXXX.r8_d2)
            {
                rXXX.XText(m_kontrola, item.Name);
            }

            //t8_1
            if (item.Name == constXXX.r8_profil)
            {
                // This date is stored on the driver record, while the texts above are stored on
                // the control.
                r9XX.XDate(m_ridic, item.Name);
            }

            //t8_2
            if (item.Name == constXXX.r8_dole)
            {
                // Both help items go through XHelp, which may set m_update by ref and so suppress
                // the redraw below.
                rXXX.XHelp(constXXX.r8_dole_help, ref m_update);
            }
            //t8_2
            if (item.Name == constXXX.r8_uprostred)
            {
                rXXX.XHelp(constXXX.r8_uprostred_help, ref m_update);
            }

            // When m_update is true the redraw is skipped and the flag is cleared, so the next
            // click redraws normally. For example, a help click that sets it to true leaves the
            // page as it is once.
            if (m_update == false)
            {
                UpdateReport();
            }
            else
            {
                m_update = false;
            }
        }

    }

}
