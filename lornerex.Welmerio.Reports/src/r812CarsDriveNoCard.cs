/*
 * Builds a per-vehicle report of driving without a driver card for one control. MakeReport loads
 * the control's user, vehicles and drivers, runs a one-time text setup, then loads the template
 * and renders through UpdateReport. DoUpdateReport walks the vehicles in SPZ order, loads each
 * vehicle's data for its period, and groups the card-free driving records by the gap between the
 * surrounding driver-slot card sessions. FindIntervalInAllCards supplies that gap and the odometer
 * distance across it. Gaps whose distance exceeds the GetDN_Time threshold are summed and counted,
 * and the largest one is written with its interval to the vehicle row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.App;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Data;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using Lex = a.bm;

namespace lornerex.Welmerio.Reports
{
    public class r812CarsDriveNoCard : milaBexReport
    {
        /// <summary>
        /// Progress window fed once per vehicle in DoUpdateReport; its STORNO flag stops rendering,
        /// and UpdateReport hides it whether rendering finishes, is cancelled or throws.
        /// </summary>
        TG_WAIT RepWait = new TG_WAIT();
        bbKONTROLA m_kontrola;
        bbDBAppInfo m_info;
        bbKONTROLAUZIVATEL m_user;
        object[] m_cards;
        /// <summary>
        /// Vehicle list loaded in MakeReport and replaced by its SPZ-sorted copy on every render.
        /// </summary>
        object[] m_vozidla;
        /// <summary>
        /// Set by rXXX.XSet when a settings item is clicked; while true, ActiveItemClicked skips
        /// one re-render and then resets it.
        /// </summary>
        bool m_modified;
        /// <summary>
        /// Set by the user-text helpers when the user record is new; DoUpdateReport passes it to
        /// r9XX.UpdateUser before drawing the header.
        /// </summary>
        bool m_newUser;

        string m_param = string.Empty;
        List<NormInterval> m_normy = new List<NormInterval>();
        List<NormInterval> m_realegaly = new List<NormInterval>();
        string m_strprog = string.Empty;
        string m_strtyp = string.Empty;
        DateTime m_datum = DateTime.MinValue;

        public r812CarsDriveNoCard() { }

        /// <summary>
        /// Loads the template here; the parameterless constructor does not, so MakeReport calls
        /// Init again before rendering.
        /// </summary>
        public r812CarsDriveNoCard(bbLng lng)
        {
            Init();
        }

        void Init()
        {
            // Reloads the template from resources and localizes it, replacing any template loaded
            // earlier.
            Template = bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Tepmlates.r812CarsDriveNoCard());
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID
        {
            get { return (Lex.r812CarsDriveNoCard); }
        }

        public override string ReportName
        {
            get { return (REPLNG.r812CarsDriveNoCard); }
        }

        public override string ReportDescription
        {
            get { return (Lex.r812note); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return (new grpKontrolaVsechVozidel()); }
        }

        public override string[] WorkGroups
        {
            get { return (new string[] { Lex.r900 }); }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return (lornerex.Welmerio.Properties.Resources.I025); }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return (new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola }); }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_info = reportparams.Info;
            m_kontrola = reportparams.Kontrola;

            // Nothing is rendered without a control, because every later step reads its ID, period
            // and parameters.
            if (m_kontrola == null)
                return;

            using (bbDBCommander db = m_info.Database.CreateCommander())
            {
                m_user = r9XX.LoadUser(db, m_kontrola);

                    m_vozidla = bbKONTROLAVOZIDLA.Load(db, m_kontrola.ID_KONTROLA);
                    m_cards = bbKONTROLARIDICI.Load(db, m_kontrola.ID_KONTROLA);

                // The ReportID+STAV parameter marks first use for this control: the initial INFO
                // and LOCUSER texts are set up once, then the marker is set to DONE so later runs
                // skip this step.
                if (m_kontrola.Params.GetString(ReportID + Lex.STAV) == string.Empty)
                {
                    r9XX.FirstInitText(m_info, m_kontrola, m_user, new string[] { Lex.INFO, Lex.LOCUSER }, ref m_newUser);
                    m_kontrola.Params.SetString(ReportID + Lex.STAV, Lex.DONE);
                }
            }

            Init();
            UpdateReport();
        }

        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                RepWait.Hide();
            }
        }

        public void DoUpdateReport()
        {
            // Clears earlier output so that repeated renders from ActiveItemClicked start from an
            // empty document.
            Pages.ClearDocument();

            if (m_newUser)
                r9XX.UpdateUser(m_info, ref m_user, ref m_newUser);

            // Threshold that a gap's odometer distance must exceed to be counted; the same value
            // is printed in the DATE field.
            Int64 MinutDovol = bbReport.GetDN_Time();

            AddBlock(Lex.HEAD);
            r9XX.UserSet(this, m_user);
            r9XX.SetValue(this, m_user, Lex.LOCUSER);
            SetValue(Lex.CJEV, Lex.VALUE, m_kontrola.CJ);

            r9XX.UserSet(this, m_user);
            SetValue(Lex.FORM, Lex.VALUE, m_kontrola.FRM_NAZEV);

            AddBlock(Lex.HEADL);
            rXXX.FootService(this, m_info);

            SetValue(Lex.DATE, Lex.VALUE, MinutDovol.ToString());

            bbPropertyComparer c = new bbPropertyComparer();

            using (bbDBCommander db = m_info.Database.CreateCommander())
            {
                c.Add(Lex.SPZ, true);
                m_vozidla = c.SortArray(m_vozidla);
                int i = 0;       
                foreach (bbKONTROLAVOZIDLA vozidlo in m_vozidla)
                {

                    RepWait.Log(vozidlo.SPZ, 0, m_vozidla.Length, i++);

                    // A cancel returns at once and leaves the rows rendered so far in the
                    // document.
                    if (RepWait.STORNO) return;
                    DateTime datumod;
                    datumod = default;
                    DateTime datumdo;
                    datumdo = default;

                    // A vehicle bound at or before 1 Jan 1900 counts as unset and falls back to
                    // the control's period.
                    if (vozidlo.CAS_OD > new DateTime(1900, 1, 1))
                        datumod = vozidlo.CAS_OD;
                    else
                        datumod = m_kontrola.CAS_OD;

                    if (vozidlo.CAS_DO > new DateTime(1900, 1, 1))
                        datumdo = vozidlo.CAS_DO;
                    else
                        datumdo = m_kontrola.CAS_DO;


                    bbDataIVVozidlo DataOne = new bbDataIVVozidlo();
                    DataOne.Load(db, datumod, datumdo, vozidlo.ID_VOZIDLA, m_kontrola.ID_KONTROLA, false);

                    double KmNonCard = 0;
                    double MaxKmNonCard = 0;
                    int CountMax = 0;

                    NormInterval IntervalMaxKmNonCard = new NormInterval();

                    // A vehicle without any readout gets only an ITEMH row with its plate and no
                    // totals.
                    if (DataOne.VycteniVozidel.Count == 0)
                    {
                        AddBlock(Lex.ITEMH);
                        SetValue(Lex.ITEMC, Lex.VALUE, vozidlo.SPZ);
                    }
                    else
                    {
                        List<IWRecord> WorkCards = new List<IWRecord>();

                        foreach (bbDigitachImportII kk in DataOne.VycteniVozidel)
                        {
                            foreach (bbDigitachKartaVeVozidle card in kk.Ridici.KartyVeVozidle)
                            {
                                // Keeps driver-slot sessions that overlap the period. The
                                // comparisons are strict, so a session ending exactly at datumod
                                // is dropped. Sessions already found by rXXX.FindItem and ones
                                // flagged with an invalid withdrawal are skipped as well.
                                if (card.IWRecord.CardSlotNumber.Value == ValbevoCardSlotNumberValue.DriverSlot && card.IWRecord.CardInsertionTime.Value < datumdo &&
                                    card.IWRecord.CardWithdrawalTime.Value > datumod)
                                {
                                    if (rXXX.FindItem(WorkCards, card) == null)
                                    {
                                        if (!card.InvalidWithdrawal)
                                        {
                                            WorkCards.Add(new IWRecord(card));
                                        }
                                    }
                                }
                            }
                        }

                        // Starts as an inverted interval (MaxValue..MinValue) that no record can
                        // overlap, so the first in-range record always opens a new gap.
                        AetrIII.Libs.AetrInterval CacheInterval = new AetrIII.Libs.AetrInterval(DateTime.MaxValue, DateTime.MinValue);
                        System.Text.StringBuilder finstr = new System.Text.StringBuilder();

                        // Odometer distance of the current gap, set by FindIntervalInAllCards and
                        // added to the totals when the gap closes.
                        Int64 lenAllCarsOuthoutCards = 0;

                        foreach (AetrInterval zapis in DataOne.RizeniBezKarty.Items)
                        {
                            if (zapis.CAS_OD < datumdo && zapis.CAS_DO > datumod)
                            {
                                // A record lying inside the current card-free gap belongs to that
                                // same gap, so its distance is not counted a second time; only its
                                // text is appended.
                                if (zapis.CAS_OD < CacheInterval.CAS_DO && zapis.CAS_DO > CacheInterval.CAS_OD)
                                {
                                    if (finstr.Length > 0)
                                    {
                                        finstr.Append(Lex.SEP + Fmt.ToLocalShortDateTimeString(zapis.CAS_OD) + Lex.TO +
                                        Fmt.ToLocalShortDateTimeString(zapis.CAS_DO) + Lex.UDAJ + Fmt.DateTimeToHMString(zapis.MinuteLength) + Lex.NONMIN);
                                    }
                                    else
                                    {
                                        finstr.Append(Fmt.ToLocalShortDateTimeString(zapis.CAS_OD) + Lex.TO +
                                        Fmt.ToLocalShortDateTimeString(zapis.CAS_DO) + Lex.UDAJ + Fmt.DateTimeToHMString(zapis.MinuteLength) + Lex.NONMIN);
                                    }
                                }
                                else
                                {
                                    if (finstr.Length > 0)
                                    {

                                        finstr.Clear();

                                        // A new gap starts, so the previous one is closed. Its
                                        // distance counts only when it is above MinutDovol, and a
                                        // new maximum also takes the gap's interval if that
                                        // interval is non-empty. Example: distances 150, 40 and
                                        // 300 with a threshold of 100 give KmNonCard 450, CountMax
                                        // 2 and MaxKmNonCard 300.
                                        if (lenAllCarsOuthoutCards > MinutDovol)
                                        {
                                            KmNonCard += lenAllCarsOuthoutCards;
                                            CountMax++;
                                            if (lenAllCarsOuthoutCards > MaxKmNonCard)
                                            {
                                                MaxKmNonCard = lenAllCarsOuthoutCards;

                                                if (CacheInterval.CAS_DO > CacheInterval.CAS_OD)
                                                {
                                                    IntervalMaxKmNonCard.CAS_OD = CacheInterval.CAS_OD;
                                                    IntervalMaxKmNonCard.CAS_DO = CacheInterval.CAS_DO;
                                                }
                                            }

                                            lenAllCarsOuthoutCards = 0;
                                        }
                                    }

                                    // Finds the card-bounded gap around this record and overwrites
                                    // lenAllCarsOuthoutCards with its distance, or with -1 when
                                    // either odometer bound is missing.
                                    CacheInterval = FindIntervalInAllCards(zapis, WorkCards,ref lenAllCarsOuthoutCards);

                                    // When no card session lies before or after the record, that
                                    // end stays open and is replaced by the vehicle's own CAS_OD
                                    // or CAS_DO.
                                    if (CacheInterval.CAS_OD == DateTime.MinValue)
                                        CacheInterval.CAS_OD = vozidlo.CAS_OD;
                                    if (CacheInterval.CAS_DO == DateTime.MaxValue)
                                        CacheInterval.CAS_DO = vozidlo.CAS_DO;


                                    if (finstr.Length > 0)
                                    {
                                        finstr.Append(Lex.SEP + Fmt.ToLocalShortDateTimeString(zapis.CAS_OD) + Lex.TO +
                                            Fmt.ToShortDateTimeString(zapis.CAS_DO) + Lex.UDAJ + Fmt.DateTimeToHMString(zapis.MinuteLength) + Lex.NONMIN);
                                    }
                                    else
                                    {
                                        finstr.Append(Fmt.ToShortDateTimeString(zapis.CAS_OD) + Lex.TO +
                                                Fmt.ToShortDateTimeString(zapis.CAS_DO) + Lex.UDAJ + Fmt.DateTimeToHMString(zapis.MinuteLength) + Lex.NONMIN);
                                    }
                                }
                            }
                        }

                        // The last gap never meets a following record, so it is closed here by the
                        // same rules used inside the loop.
                        if (finstr.Length > 0)
                        {
                            finstr.Clear();

                            if (lenAllCarsOuthoutCards > MinutDovol)
                            {
                                KmNonCard += lenAllCarsOuthoutCards;
                                CountMax++;

                                if (lenAllCarsOuthoutCards > MaxKmNonCard)
                                {
                                    MaxKmNonCard = lenAllCarsOuthoutCards;

                                    if (CacheInterval.CAS_DO > CacheInterval.CAS_OD)
                                    {
                                        IntervalMaxKmNonCard.CAS_OD = CacheInterval.CAS_OD;
                                        IntervalMaxKmNonCard.CAS_DO = CacheInterval.CAS_DO;
                                    }
                                }
                            }

                            lenAllCarsOuthoutCards = 0;
                        }


                        // Writes the totals row. KmNonCard and MaxKmNonCard are odometer
                        // differences, and CountMax is the number of gaps above the threshold.
                        AddBlock(Lex.ITEMC);
                        SetValue(Lex.ITEMC, Lex.VALUE, vozidlo.SPZ);

                        SetValue(Lex.KMNONCARD, Lex.VALUE, KmNonCard.ToString() + Lex.MIN + REPLNG.km);
                        SetValue(Lex.COUNTKMNONCARD, Lex.VALUE, CountMax.ToString());
                        SetValue(Lex.KMMAXNONCARD, Lex.VALUE , MaxKmNonCard.ToString() + Lex.MIN + REPLNG.km);

                        // If both bounds still equal DateTime.MinValue, no counted maximum had a
                        // non-empty interval, so the MIN3 text is shown instead.
                        if (IntervalMaxKmNonCard.CAS_OD == DateTime.MinValue && IntervalMaxKmNonCard.CAS_DO == DateTime.MinValue)
                        {
                            SetValue(Lex.EQUALITY, Lex.VALUE, Lex.MIN3);
                        }
                        else
                        {
                            SetValue(Lex.EQUALITY, Lex.VALUE, IntervalMaxKmNonCard.CAS_OD.ToString() + Lex.TO + IntervalMaxKmNonCard.CAS_DO.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the gap between the card sessions around aetrsource. Its start is the latest end
        /// among sessions that begin before the record, and its end is the earliest start among
        /// sessions that end after it. Example: a session ending at 08:00 with odometer 1000,
        /// another starting at 10:00 with odometer 1150, and a record from 08:30 to 09:30 give
        /// 08:00–10:00 and odlen 150. A bound with no matching session stays MinValue or MaxValue.
        /// </summary>
        AetrIII.Libs.AetrInterval FindIntervalInAllCards(AetrIII.Libs.AetrInterval aetrsource, List<IWRecord> cards, ref Int64 odlen)
        {
            AetrIII.Libs.AetrInterval ret = new AetrIII.Libs.AetrInterval(DateTime.MinValue, DateTime.MaxValue);
            Int64 OdOne = -1;
            Int64 OdEnd = -1;

            foreach (IWRecord card in cards )
            {
                // Each match lowers ret.CAS_DO, so OdEnd ends up holding the odometer start of the
                // earliest such session; the check below works the same way for OdOne and the
                // latest end.
                if (card.CAS_DO > aetrsource.CAS_DO && card.CAS_OD < ret.CAS_DO)
                {
                    ret.CAS_DO = card.CAS_OD;
                    OdEnd = card.OdoStart;
                }

                if (card.CAS_OD < aetrsource.CAS_OD && card.CAS_DO > ret.CAS_OD)
                {
                    ret.CAS_OD = card.CAS_DO;
                    OdOne = card.OdoEnd;
                }
            }

            // A zero or negative odometer value on either side is treated as missing and yields
            // -1.
            if (OdOne > 0 && OdEnd > 0)
            {
                odlen = OdEnd - OdOne;
            }
            else
            {
                odlen = -1;
            }

            return (ret);
        }

        /// <summary>
        /// Writes a vehicle row with placeholder texts in place of all totals.
        /// </summary>
        private void UserError(string spz)
        {
            AddBlock(Lex.ITEMC);
            SetValue(Lex.ITEMC, Lex.VALUE, spz);

            SetValue(Lex.KMNONCARD, Lex.VALUE, Lex.VALN3 + REPLNG.km);
            SetValue(Lex.COUNTKMNONCARD, Lex.VALUE, Lex.MIN2);
            SetValue(Lex.KMMAXNONCARD, Lex.VALUE , Lex.MIN3);
            SetValue(Lex.EQUALITY, Lex.VALUE, Lex.MIN3);
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Only the LOGO item has an image; any other name returns null.
            if (name == (Lex.LOGO))
                return (lornerex.Welmerio.Properties.Resources.root);
            return (null);
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == (Lex.LOCUSER))
            {
                rXXX.XTextDB(m_info, m_user, Lex.LOCUSER, ref m_newUser);
            }

            if (item.Name == (Lex.USERSET))
            {
                rXXX.XSet(new string[] { Lex.USERSET1 }, ref m_modified);
            }

            // A settings change made through XSet sets m_modified. In that case this click does
            // not re-render and only clears the flag; otherwise the report is rebuilt.
            if (!m_modified)
            {
                UpdateReport();
            }
            else
            {
                m_modified = false;
            }
        }
    }
}
