/*
 * Lists, per driver name and card number, the span over which each driver card shows up in the
 * interval, merging records from vehicle downloads and from driver-card downloads. DoUpdateReport
 * writes the header, loads all vehicles and drivers, and passes every card-in-vehicle record and
 * every card import to ProcessObject. ProcessObject either widens an existing intervki entry with
 * the same name and card number or adds a new one. The entries are sorted by name and then card
 * number and written one block each. A row is shown in red when it overlaps the previous row of
 * the same name whose card number differs only in its last two characters.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Data;
using System.Windows.Forms;
using lornerex.Welmerio.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Digitach;
using lornerex.Libs.License;
using lornerex.Welmerio.Objects;
using System.Drawing;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Libs.Utils;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    public class r046AllUseCards : milaBexReport
    {
        #region Private members

        bbDBAppInfo Info;
        DateTime CAS_OD = DateTime.Today;
        DateTime CAS_DO = DateTime.Today;
        long firma_id;
        bbFIRMA firm;
        /// <summary>
        /// Loaded anew on every build and used only by DoUpdateReport.
        /// </summary>
        object[] ridici;
        object[] auta;
        bool bold;
        /// <summary>
        /// Merged entries: GROUP holds the driver name, NormKod the card number, and CAS_OD/CAS_DO
        /// the span; it is cleared at the start of each build.
        /// </summary>
        List<NormInterval> intervki = new List<NormInterval>();
        /// <summary>
        /// group, code and time hold the previous output row for the overlap test.
        /// </summary>
        string group = string.Empty;
        string code = string.Empty;
        DateTime time = DateTime.MinValue;
        TG_WAIT wait = new TG_WAIT();

        #endregion
        #region Constructors

        /// <summary>
        /// Leaves Template unset; MakeReport calls Initialize before building.
        /// </summary>
        public r046AllUseCards()
        {
        }

        public r046AllUseCards(bbLng lng)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.Template = bbReportItemDocument.LoadFromResource(NAMES.r046AllUseCards);
            this.Template.Localize(this.GetType(), null);
        }

        #endregion

        #region Overrides

        public override string ReportID
        {
            get { return FMT.R046AllUseCards; }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r046AllUseCards;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.GRP_AllDrivers;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpDrivers(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { FMT.WKGROUP_ADMIN_DATA, FMT.WKGROUP_ADMINCASPRAC };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return ICONS.reports_1;
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Firma
                };
            }
        }

        public void UpdateReport()
        {
            // The finally hides the wait window even when the build throws, returns on a missing
            // firm or stops on cancel.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                wait.Hide();
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Stored in fields so that rebuilds from ActiveItemClicked reuse the same interval and
            // firm.
            Info = reportparams.Info;
            CAS_OD = reportparams.CAS_OD;
            CAS_DO = reportparams.CAS_DO;
            firma_id = reportparams.ID_FIRMY;
            this.Initialize();
            UpdateReport();
        }

        public void DoUpdateReport()
        {
            wait.StornoEnable();
        
            this.Pages.ClearDocument();
            // Without this, a rebuild would merge new records into the entries of the previous
            // run.
            intervki.Clear();

            using (bbDBCommander c = Info.Database.CreateCommander())
            {
                // Apart from this existence check, the firm id does not filter vehicles or drivers
                // in this method.
                if (firma_id != 0L)
                {
                    firm = bbFIRMA.LoadByID(c, firma_id);
                    if (firm == null)
                    {
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
                        return;
                    }
                }

                this.AddBlock(FMT.d);

                rXXX.HeadService(this, Info, LicenseInfo.MULTILICENSE);
                
                this.SetValue(FMT.s, FMT.Value, Info.Uzivatel.STR_UZIVATEL);

                Fmt.SetReportInterval(this, CAS_OD, CAS_DO);

                rXXX.FootService(this, Info);

                this.AddBlock(FMT.d3);
                ridici = bbRIDIC.Load(c, Info, false);

                // Vehicles are sorted ascending by SPZ, so they are processed in plate order; a
                // merged entry keeps the plate of the first vehicle that created it.
                auta = bbVOZIDLO.Load(c, Info, false, -1);
                bbPropertyComparer comparer = new bbPropertyComparer();
                comparer.Add(FMT.SPZ, true);
                auta = comparer.SortArray(auta);

                int p = 0;
                // Progress counts vehicles and drivers together; the post-increment makes the
                // first item report as 0.
                int pocet = auta.Length + ridici.Length;

                foreach (bbVOZIDLO c1 in auta)
                {
                    wait.Log(c1.SPZ, 0, pocet, p++);
                    if (wait.STORNO)
                    {
                        return;
                    }

                    bbDataIVVozidlo vozik = new bbDataIVVozidlo();
                    // Each vehicle download within the interval is scanned for its card-in-vehicle
                    // records.
                    vozik.Load(c, CAS_OD, CAS_DO, c1.ID_VOZIDLA, 0, false);

                    foreach (bbDigitachImportII d in vozik.VycteniVozidel)
                    {
                        foreach (bbDigitachKartaVeVozidle drv in d.Ridici.KartyVeVozidle)
                        {
                            ProcessObject(intervki, drv, c1.SPZ);
                        }
                    }
                }

                foreach (bbRIDIC ridic in ridici)
                {
                    wait.Log(ridic.STR_RIDIC, 0, pocet, p++);
                    if (wait.STORNO)
                    {
                        return;
                    }

                    bbDataIVRidic individual = new bbDataIVRidic();
                    // Each driver's card imports within the interval are merged too; these entries
                    // are keyed by the holder name read from the card and carry no plate.
                    individual.Load(c, CAS_OD, CAS_DO, ridic.ID_RIDICI, 0);
                    foreach (bbDataIVImport dt in individual.VycteniKaret.Items)
                    {
                        bbDigitachImportII di = dt.GetImport();
                        ProcessObject(intervki, di);
                    }
                }

                // Sorting by GROUP and then NormKod places a name's entries next to each other in
                // card-number order, which the overlap test below needs.
                intervki.Sort(delegate(NormInterval c, NormInterval d)
                {
                    int i = c.GROUP.CompareTo(d.GROUP);
                    if (i == 0)
                    {
                        return c.NormKod.CompareTo(d.NormKod);
                    }
                    else
                    {
                        return i;
                    }
                });
            }

            // This runs after the commander is disposed and uses only intervki.
            foreach (NormInterval lit in intervki)
            {
                // Remove(Length-2) drops the last two characters. Example: previous row "A", card
                // ending in 01, ending at 12:00; this row "A", same card apart from the last two
                // characters, starting at 10:00, so it is flagged.
                if (group == lit.GROUP && code.Remove(code.Length - 2) == lit.NormKod.Remove(lit.NormKod.Length - 2) && time > lit.CAS_OD)
                {
                    bold = true;
                }
                else
                {
                    bold = false;
                }

                this.AddBlock(FMT.d1);
                this.SetValue(FMT.d1, FMT.Value, lit.GROUP);
                this.SetValue(FMT.s11, FMT.Value, lit.NormKod);

                // A flagged row has its start and end in red, each followed by Note in brackets
                // when Note is non-empty.
                if (bold)
                {
                    this.SetValue(FMT.s12, FMT.Font, Color.Red);
                    this.SetValue(FMT.s13, FMT.Font, Color.Red);

                    if (lit.Note != string.Empty)
                    {
                        this.SetValue(FMT.s12, FMT.Value, lit.CAS_OD.ToString() + Symbols.OPENBRACKET + lit.Note + Symbols.CLOSEBRACKET);
                    }
                    else
                    {
                        this.SetValue(FMT.s12, FMT.Value, lit.CAS_OD.ToString());
                    }

                    if (lit.Note != string.Empty)
                    {
                        this.SetValue(FMT.s13, FMT.Value, lit.CAS_DO.ToString() + Symbols.OPENBRACKET + lit.Note + Symbols.CLOSEBRACKET);
                    }
                    else
                    {
                        this.SetValue(FMT.s13, FMT.Value, lit.CAS_DO.ToString());
                    }
                }
                else
                {
                    this.SetValue(FMT.s12, FMT.Value, lit.CAS_OD.ToString());
                    this.SetValue(FMT.s13, FMT.Value, lit.CAS_DO.ToString());
                }
                // Remembers this row for comparison with the next one.
                group = lit.GROUP;
                code = lit.NormKod;
                time = lit.CAS_DO;
            }
        }


        /// <summary>
        /// Linear search by database driver name and card number. A match has its span updated
        /// through GetLowDate and GetHighDate and then returns, so its plate is never changed. With
        /// no match, a new entry is added from the insertion and withdrawal times.
        /// </summary>
        public void ProcessObject(List<NormInterval> list, bbDigitachKartaVeVozidle c, string car)
        {
            foreach (NormInterval i in list)
            {
                if (i.GROUP == c.Ridic.DBRidic.STR_RIDIC && i.NormKod == c.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString())
                {
                    i.CAS_OD = rXXX.GetLowDate(i.CAS_OD, c.IWRecord.CardInsertionTime.Value);
                    i.CAS_DO = rXXX.GetHighDate(i.CAS_DO, c.IWRecord.CardWithdrawalTime.Value);
                    return;
                }
            }

            list.Add(new NormInterval(
                c.IWRecord.CardInsertionTime.Value,
                c.IWRecord.CardWithdrawalTime.Value,
                c.Ridic.DBRidic.STR_RIDIC,
                c.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString(), car));
        }

        /// <summary>
        /// Same merge for a card import: the key is the card-holder name and card number, the span
        /// comes from DataRange, and new entries get an empty plate.
        /// </summary>
        public void ProcessObject(List<NormInterval> list, bbDigitachImportII i)
        {
            foreach (NormInterval j in list)
            {
                if (j.GROUP == i.Ridic.IdentifikaceKartyRidice.DriverCardHolderIdentification.CardHolderName.ToString() && j.NormKod == i.Ridic.IdentifikaceKartyRidice.CardIdentification.CardNumber.ToString())
                {
                    j.CAS_OD = rXXX.GetLowDate(j.CAS_OD, i.DataRange.CAS_OD);
                    j.CAS_DO = rXXX.GetHighDate(j.CAS_DO, i.DataRange.CAS_DO);
                    return;
                }
            }
            list.Add(new NormInterval(i.DataRange.CAS_OD, i.DataRange.CAS_DO, i.Ridic.IdentifikaceKartyRidice.DriverCardHolderIdentification.CardHolderName.ToString(), i.Ridic.IdentifikaceKartyRidice.CardIdentification.CardNumber.ToString(), string.Empty));
        }

        #region Custom repository images

        /// <summary>
        /// Only FMT.HistoryLogo resolves to an image; any other name yields null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == FMT.HistoryLogo)
            {
                return ICONS.TACHO;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Only s14 triggers an action, but every click rebuilds the report.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == FMT.s14)
            {
                rXXX.XText(Info, item.Name);
            }
            UpdateReport();
        }   

        #endregion
    }
}
