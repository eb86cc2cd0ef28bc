/*
 * Builds a report for one control card. It loads a layout template from an embedded resource and
 * adds a header block holding a user-editable text parameter, then the shared footer. It then
 * loads the card's data and the control activity records from the last ten years, and emits one
 * block per record. Clicking the editable header item lets the user change that parameter, after
 * which the whole document is rebuilt from scratch.
 */
using System;
using a;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using 춧;

namespace lornerex.Welmerio.Reports
{
    public class r206KCard : bbReport
    {
        /// <summary>
        /// Only the first constructor sets this; UpdateReport opens its database commander through
        /// it.
        /// </summary>
        private bbDBAppInfo appInfo;
        private bbKKARTY kcard = new bbKKARTY();


        /// <summary>
        /// Builds the report straight away; with a null kcard, MakeReport returns early and not
        /// even the template is loaded.
        /// </summary>
        public r206KCard(bbDBAppInfo info, bbKKARTY kcard)
        {
            appInfo = info;
            this.kcard = kcard;
            MakeReport();
        }

        /// <summary>
        /// Loads only the template and sets no database info, so UpdateReport cannot run on an
        /// instance made this way.
        /// </summary>
        public r206KCard(bbLng lng)
        {
            this.LoadTemplate();
        }

        void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춣());
            Template.Localize(base.GetType(), null);
        }

        public void MakeReport()
        {
            if (kcard == null)
                return;
            this.LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Aktualizace obsahu
        /// </summary>
        public void UpdateReport()
        {
            // Clearing first makes UpdateReport repeatable, so each click rebuilds the document
            // rather than appending blocks to the old ones.
            Pages.ClearDocument();

            AddBlock(bm.췖췊());
            SetValue(bm.췰축(), bm.췥(), REPParams.GetParam(bm.췰축()));

            r9XX.FootService(this);

            using (bbDBCommander c = appInfo.Database.CreateCommander())
            {
                bbDataIVKKarta kdata = new bbDataIVKKarta();
                // The window runs from exactly ten years before today up to today, filtered to
                // this card's ID.
                kdata.Load(c, DateTime.Today.AddYears(-10), DateTime.Today, kcard.ID_KKARTY);
                AddBlock(bm.췎췭());

                SetValue(bm.췰췕(), bm.췥(), kdata.KKARTA.STR_JMENO);
                SetValue(bm.췎춶(), bm.췥(), kdata.KKARTA.CISLOKARTY);

                SetValue(bm.췎춮(), bm.췥(), kdata.KKARTA.KORGAN);
                SetValue(bm.췰췳(), bm.췥(), kdata.KKARTA.ADRESA);

                foreach (ValbevoControlCardActivityRecord record in kdata.Records)
                {
                    AddBlock(bm.췧춎());
                    SetValue(bm.췖췡(), bm.췥(), record.ControlTime.Value.ToLocalTime().ToString());
                    SetValue(bm.췎춾(), bm.췥(), record.ControlType.ToString());
                    SetValue(bm.췎춛(), bm.췥(), record.ControlledVehicleRegistration.VehicleRegistrationNumber.Value);

                    // A card number equal to the string from bm.췎츂() is treated as no real number,
                    // and the placeholder text is shown instead.
                    if (record.ControlledCardNumber.CardNumber.ToString() != bm.췎츂())
                    {
                        SetValue(bm.췖췑(), bm.췥(), record.ControlledCardNumber.CardNumber.ToString());
                    }
                    else
                    {
                        SetValue(bm.췖췑(), bm.췥(), bm.췖췣());
                    }

                    // Only control types flagged StahovaniJV carry a download period, shown as
                    // begin and end joined by a separator; other types get the placeholder.
                    if (record.ControlType.StahovaniJV)
                    {
                        SetValue(bm.췎췒(), bm.췥(), record.ControlDownloadPeriodBegin.Value.ToLocalTime().ToString() + bm.춫() + record.ControlDownloadPeriodEnd.Value.ToLocalTime().ToString());
                    }
                    else
                    {
                        SetValue(bm.췎췒(), bm.췥(), bm.췖췣());
                    }
                }
            }
        }

        /// <summary>
        /// Vrací obrázek
        /// </summary>
        /// <param name="name">Jméno</param>
        public override System.Drawing.Image GetImage(string name)
        {

            // Only one image name resolves; any other name yields null.
            if (name == bm.춺춭()) return global::춧.춌.췡();
            return null;
        }

        /// <summary>
        /// Je kliknuto na položku
        /// </summary>
        /// <param name="item">Položka</param>
        /// <param name="userParams">Parametry</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == bm.췰축())
            {
                ReportHelper.EditTextParam(appInfo, item.Name);
            }

            // Runs after every click, including items that change nothing.
            UpdateReport();

        }
    }
}
