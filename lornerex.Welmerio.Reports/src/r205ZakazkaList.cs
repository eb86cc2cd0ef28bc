/*
 * Lists orders (bbZAKAZKY), one row each, with a status image, local start and end times, number,
 * vehicle, kilometres and price. Two stored report parameters act as switches toggled by clicking
 * header items. One adds a firm and note detail row under each order. The other adds the planned
 * drivers of the order's vehicle over the order's time span, loaded from the database per order.
 * Every click rebuilds the report from those parameters.
 */
using System.Drawing;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r205ZakazkaList : bbReport
    {
        /// <summary>
        /// Nothing is built when the database info is missing or the array is empty.
        /// </summary>
        public r205ZakazkaList(bbDBAppInfo info, object[] zaks)
        {
            this.database = info;
            this.zakazkyAKT = zaks;
            if (info == null) return;
            if (zaks.Length == 0) return;
            MakeReport();
        }

        /// <summary>
        /// Loads only the localized template, with no orders to list.
        /// </summary>
        public r205ZakazkaList(App.bbLng lng)
        {
            createReport();
        }

        private bbDBAppInfo database;
        private object[] zakazkyAKT;
        /// <summary>
        /// True when the stored strReportRidic parameter is non-empty; it decides whether driver
        /// plan rows are loaded.
        /// </summary>
        private bool driverFilter;

        void createReport()
        {
            // set report template
            this.Template = bbReportItemDocument.LoadFromResource(lornerex.Reports.REPBLL.r205ZakazkaList);
            this.Template.Localize(this.GetType());
        }

        public void MakeReport()
        {
            // Clears earlier pages and reloads the template, so a click-driven rebuild doesn't
            // append to the previous output.
            Pages.ClearDocument();
            createReport();
            if (REPParams.GetParam(BLLCommon.bm.strReportRidic) != string.Empty)
            {
                driverFilter = true;
            }
            else
            {
                driverFilter = false;
            }
            AddBlock(BLLCommon.bm.Document);
            // The interval items show the raw values of the two switch parameters, so a click on
            // them toggles what they display.
            SetValue(BLLCommon.bm.strFirmName, BLLCommon.bm.Value, REPParams.GetParam(BLLCommon.bm.strFirmName));
            SetValue(BLLCommon.bm.strTimeIntervalOD, BLLCommon.bm.Value, REPParams.GetParam(BLLCommon.bm.strDateTimeOD));
            SetValue(BLLCommon.bm.strTimeIntervalDO, BLLCommon.bm.Value, REPParams.GetParam(BLLCommon.bm.strReportRidic));

            rXXX.FootService(this);

            // This comparer, keyed on strCISLOZAK, orders each order's plan entries below; the
            // orders themselves stay in array order.
            bbPropertyComparer ABBC = new bbPropertyComparer();
            ABBC.Add(BLLCommon.bm.strCISLOZAK, true);

            foreach (bbZAKAZKY myZAK in zakazkyAKT)
            {
                AddBlock(BLLCommon.bm.RowItemDriver);
                // The image name set here is resolved by GetImage: imgRectItem becomes the stripe
                // icon for the new status, imgLine the simple icon for every other status.
                if (myZAK.STAV == BLLCommon.bm.strNovaZakStatus)
                {
                    SetValue(BLLCommon.bm.mrImage003, BLLCommon.bm.Image, BLLCommon.bm.imgRectItem);
                }
                else
                {
                    SetValue(BLLCommon.bm.mrImage003, BLLCommon.bm.Image, BLLCommon.bm.imgLine);
                }
                // Order times are shown in local time with the DateTimeZakazka format.
                SetValue(BLLCommon.bm.strCasOD, BLLCommon.bm.Value, myZAK.CAS_OD.ToLocalTime().ToString(BLLCommon.bm.DateTimeZakazka));
                SetValue(BLLCommon.bm.strCasDo, BLLCommon.bm.Value, myZAK.CAS_DO.ToLocalTime().ToString(BLLCommon.bm.DateTimeZakazka));
                SetValue(BLLCommon.bm.strCisloZakazky, BLLCommon.bm.Value, myZAK.CISLOZAK);
                SetValue(BLLCommon.bm.strVehName, BLLCommon.bm.Value, myZAK.STR_VOZIDLO);
                SetValue(BLLCommon.bm.strKM, BLLCommon.bm.Value, myZAK.KM.ToString());
                // A fixed price wins when positive; otherwise a positive per-km price is shown
                // with the per-km suffix; otherwise the price is blank. Example: CENA 0 and
                // CENA_KM 12.5 gives the formatted 12.5, the separator, the currency and the
                // per-km suffix.
                if (myZAK.CENA > 0)
                {
                    SetValue(BLLCommon.bm.strPrice, BLLCommon.bm.Value, myZAK.CENA.ToString(BLLCommon.bm.reportPriceFmt) + BLLCommon.bm.reportPriceSep + myZAK.MENA);
                }
                else if (myZAK.CENA_KM > 0)
                {
                    SetValue(BLLCommon.bm.strPrice, BLLCommon.bm.Value, myZAK.CENA_KM.ToString(BLLCommon.bm.reportPriceFmt) + BLLCommon.bm.reportPriceSep + myZAK.MENA + BLLCommon.bm.reportPerKM);
                }
                else
                {
                    SetValue(BLLCommon.bm.strPrice, BLLCommon.bm.Value, string.Empty);
                }
                // The firm and note detail row appears only while the strDateTimeOD parameter is
                // non-empty.
                if (REPParams.GetParam(BLLCommon.bm.strDateTimeOD) != string.Empty)
                {
                    AddBlock(BLLCommon.bm.RowDetailFirma);
                    SetValue(BLLCommon.bm.OsobaFirma, BLLCommon.bm.Value, myZAK.STR_FIRMA);
                    SetValue(BLLCommon.bm.OsobaPoznamka, BLLCommon.bm.Value, myZAK.POZNAMKA);
                }
                if (driverFilter)
                {
                    // Opens a commander per order and loads the plan entries for the order's
                    // vehicle over its start and end, with 0 as the first id argument.
                    using (bbDBCommander myCMD = database.Database.CreateCommander())
                    {
                        object[] Ridiks = bbRIDICI_PLAN.Load(myCMD, 0, myZAK.ID_VOZIDLA, myZAK.CAS_OD, myZAK.CAS_DO);
                        foreach (bbRIDICI_PLAN planItem in ABBC.SortArray(Ridiks))
                        {
                            AddBlock(BLLCommon.bm.RowDetailRidic);
                            SetValue(BLLCommon.bm.strDetailTimeOd, BLLCommon.bm.Value, planItem.CAS_OD.ToLocalTime().ToString(BLLCommon.bm.DateTimeZakazka));
                            SetValue(BLLCommon.bm.strDetailTimeDo, BLLCommon.bm.Value, planItem.CAS_DO.ToLocalTime().ToString(BLLCommon.bm.DateTimeZakazka));
                            SetValue(BLLCommon.bm.strRidicID, BLLCommon.bm.Value, planItem.STR_RIDIC);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the two status image names and rmImage1 to icons; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == BLLCommon.bm.imgRectItem)
            {
                return REPICO.StripeIcon;
            }
            if (name == BLLCommon.bm.imgLine)
            {
                return REPICO.SimpleIcon;
            }
            if (name == BLLCommon.bm.rmImage1)
            {
                return REPICO.DriverIcon;
            }
            return null;
        }


        /// <summary>
        /// The firm name is edited as text. The OD item toggles strDateTimeOD, which switches the
        /// firm detail rows, and the DO item toggles strReportRidic, which switches the driver
        /// rows. Every click then rebuilds.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == BLLCommon.bm.strFirmName)
            {
                ReportHelper.EditTextParam(database, item.Name);
            }
            if (item.Name == BLLCommon.bm.strTimeIntervalOD)
            {
                ReportHelper.ToggleParam(database, BLLCommon.bm.strDateTimeOD);
            }
            if (item.Name == BLLCommon.bm.strTimeIntervalDO)
            {
                ReportHelper.ToggleParam(database, BLLCommon.bm.strReportRidic);
            }
            MakeReport();
        }

    }
}
