/*
 * Builds a report listing several control cards, each with a collapsible section of its control
 * activity records from the past year. Which cards are expanded is kept in expandedCards, keyed by
 * card number. A click on a card's toggle item flips that card's entry, and UpdateReport rebuilds
 * the whole document, listing records only for expanded cards. An empty card array gives a single
 * alternative block instead of any cards.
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
using System.Collections.Generic;
using 춧;

namespace lornerex.Welmerio.Reports
{
    public class r207KCardList : bbReport
    {
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Each element is cast to bbKKARTY by the foreach, so an element of any other type throws
        /// InvalidCastException there.
        /// </summary>
        private object[] kcards;
        /// <summary>
        /// Lives as long as the report instance, so expand state survives every rebuild; the click
        /// handler adds a number only when it is absent, so it never holds duplicates.
        /// </summary>
        private List<string> expandedCards = new List<string>();


        /// <summary>
        /// Builds the report straight away; a null array would throw when UpdateReport reads its
        /// Length.
        /// </summary>
        public r207KCardList(bbDBAppInfo info, object[] kcards)
        {
            appInfo = info;
            this.kcards = kcards;

            MakeReport();
        }

        /// <summary>
        /// Template-only constructor; appInfo and kcards stay null, so UpdateReport must not be
        /// called.
        /// </summary>
        public r207KCardList(bbLng lng)
        {
            this.LoadTemplate();
        }

        void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춤());
            Template.Localize(base.GetType(), null);
        }

        public void MakeReport()
        {
            this.LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Aktualizace obsahu
        /// </summary>
        public void UpdateReport()
        {
            // Clearing first is what lets a toggle click redraw the list instead of appending
            // another copy.
            Pages.ClearDocument();

            AddBlock(bm.췖췊());
            SetValue(bm.췰축(), bm.췥(), REPParams.GetParam(bm.췰축()));

            r9XX.FootService(this);

            using (bbDBCommander c = appInfo.Database.CreateCommander())
            {
                if (kcards.Length != 0)
                {
                    foreach (bbKKARTY kk in kcards)
                    {
                        bbDataIVKKarta kdata = new bbDataIVKKarta();
                        // Each card gets its own load over the shared commander, covering one year
                        // back to today, and the load runs even when the card stays collapsed.
                        kdata.Load(c, DateTime.Today.AddYears(-1), DateTime.Today, kk.ID_KKARTY);
                        AddBlock(bm.췎췭());

                        SetValue(bm.췰췕(), bm.췥(), kdata.KKARTA.STR_JMENO);
                        SetValue(bm.췎춶(), bm.췥(), kdata.KKARTA.CISLOKARTY);

                        SetValue(bm.췎춮(), bm.췥(), kdata.KKARTA.KORGAN);
                        SetValue(bm.췰췳(), bm.췥(), kdata.KKARTA.ADRESA);

                        // The card number is stored in the toggle item under a second key. The
                        // click handler toggles item.LockID in expandedCards, so this value must
                        // match what it reads for expansion to work.
                        SetValue(bm.췎춊(), bm.췖충(), kdata.KKARTA.CISLOKARTY);

                        // Collapsed cards show only the toggle label and skip their records.
                        if (!expandedCards.Contains(kdata.KKARTA.CISLOKARTY))
                        {
                            SetValue(bm.췎춊(), bm.췥(), bm.췖춲());
                        }
                        else
                        {
                            SetValue(bm.췎춊(), bm.췥(), bm.췜());

                            foreach (ValbevoControlCardActivityRecord record in kdata.Records)
                            {
                                AddBlock(bm.췧춎());
                                SetValue(bm.췖췡(), bm.췥(), record.ControlTime.Value.ToLocalTime().ToString());
                                SetValue(bm.췎춾(), bm.췥(), record.ControlType.ToString());
                                SetValue(bm.췎춛(), bm.췥(), record.ControlledVehicleRegistration.VehicleRegistrationNumber.Value);

                                // A number equal to the bm.췎츂() string counts as no card number
                                // and shows the placeholder.
                                if (record.ControlledCardNumber.CardNumber.ToString() != bm.췎츂())
                                {
                                    SetValue(bm.췖췑(), bm.췥(), record.ControlledCardNumber.CardNumber.ToString());
                                }
                                else
                                {
                                    SetValue(bm.췖췑(), bm.췥(), bm.췖췣());
                                }

                                // The download period only applies to StahovaniJV controls.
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
                }
                else 
                {
                    // Reached only when the array has no elements.
                    AddBlock(bm.췎췲());
                }
            }
        }

        /// <summary>
        /// Vrací obrázek
        /// </summary>
        /// <param name="name">Jméno</param>
        public override System.Drawing.Image GetImage(string name)
        {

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

            // For example, a first click on the toggle for card "X" adds "X", so the rebuild lists
            // its records; a second click removes it, and the card collapses again.
            if (item.Name == bm.췎춊())
            {
                if (expandedCards.Contains(item.LockID))
                {
                    expandedCards.Remove(item.LockID);
                }
                else
                {
                    expandedCards.Add(item.LockID);
                }
            }

            // The rebuild picks up both an edited parameter and a changed expand state.
            UpdateReport();

        }

    }
}
