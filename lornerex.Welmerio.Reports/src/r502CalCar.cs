/*
 * Builds a printable calibration report for one vehicle from a resource template. The calibration
 * records are loaded for the current user's web group, the stored control and the stored date
 * interval. The full constructor stores that context and builds at once. MakeReport clears the
 * pages, reloads the template and writes a header block, firm name, interval, vehicle line and
 * print date, then adds one row block per record. The mHEAD flag picks a short or a detailed
 * layout for both the header and the rows, and ActiveItemClicked changes that flag or the saved
 * firm name before rebuilding everything.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Windows.Forms;
using a;

namespace lornerex.Welmerio.Reports
{
    public class r502CalCar : bbReport
    {
        private lornerex.Welmerio.Bussiness.bbDBAppInfo mINFO;
        private lornerex.Welmerio.Objects.bbKONTROLA mKONTROLA;
        private long mID_VOZIDLA;
        private DateTime mCASOD = DateTime.MinValue;
        private DateTime mCASDO = DateTime.MinValue;
        /// <summary>
        /// Layout switch read by MakeReport. False gives short rows with times, driver, purpose and
        /// next date; true gives rows that add tyre, speed, odometer, constants and unit serial
        /// numbers. It starts false.
        /// </summary>
        private bool mHEAD;

        /// <summary>
        /// The fields must be set before MakeReport, because it takes only info and the vehicle ID
        /// as arguments and reads the control and the interval from these fields.
        /// </summary>
        public r502CalCar(bbDBAppInfo info, bbKONTROLA kontrola, long id_vozidla, DateTime casod, DateTime casdo)
        {
            mINFO = info;
            mKONTROLA = kontrola;
            mID_VOZIDLA = id_vozidla;
            mCASOD = casod;
            mCASDO = casdo;
            MakeReport(info, id_vozidla);
        }

        /// <summary>
        /// Loads only the template; the control and the interval keep their defaults, so no data
        /// rows are built here.
        /// </summary>
        public r502CalCar(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.R502CalCar);
            this.Template.Localize(this.GetType(), null);
        }

        public void MakeReport(lornerex.Welmerio.Bussiness.bbDBAppInfo info, long id_vozidla)
        {
            // Clearing the pages and reloading the template makes each call replace the report
            // instead of appending to it.
            this.Pages.ClearDocument();
            LoadTemplate();

            using (lornerex.DBII.bbDBCommander c = info.Database.CreateCommander())
            {
                if (!mHEAD)
                {
                    this.AddBlock(bm.c9N());
                }
                else
                {
                    this.AddBlock(bm.DJu());
                }

                // An empty saved firm name falls back to the default REPLNG text; any other value,
                // including text saved through EditREPText, is shown as stored.
                if (REPParams.GetParam(bm.c9q()) == string.Empty)
                    this.SetValue(bm.c9q(), bm.VI8(), REPLNG.initFirmName);
                else
                    this.SetValue(bm.c9q(), bm.VI8(), REPParams.GetParam(bm.c9q()));

                Fmt.SetReportInterval(this, mCASOD, mCASDO);

                // A vehicle ID of 0 leaves the vehicle line empty, and the same 0 is passed to the
                // calibration query below.
                if (id_vozidla != 0)
                {
                    bbVOZIDLO v = bbVOZIDLO.LoadByID(c, id_vozidla);
                    // SPZ, ZNACKA, TYP and VYRCISVIN are joined into one line with separators
                    // between them.
                    this.SetValue(bm.gFH(), bm.VI8(), v.SPZ + bm.DJW() + v.ZNACKA + bm.DJO() + v.TYP + bm.DJf() + v.VYRCISVIN);
                }
                else
                {
                    this.SetValue(bm.gFH(), bm.VI8(), string.Empty);
                }

                this.AddBlock(bm.c9d());
                this.SetValue(bm.c9X(), bm.VI8(), System.DateTime.Now.ToLongDateString());

                // Query arguments in order are the user's web group, the control ID, a fixed 0,
                // the vehicle ID and both interval bounds. Rows are written in the order the array
                // returns them, and an empty array gives no rows.
                lornerex.Welmerio.Objects.bbCALIBRATION[] calibs = lornerex.Welmerio.Objects.bbCALIBRATION.Load(c, info.Uzivatel.ID_WEBGROUP, mKONTROLA.ID_KONTROLA, 0, id_vozidla, mCASOD, mCASDO);

                foreach (lornerex.Welmerio.Objects.bbCALIBRATION cal in calibs)
                {
                    if (!mHEAD)
                    {
                        this.AddBlock(bm.NAA());
                        this.SetValue(bm.NAl(), bm.VI8(), cal.OLD_TIME_VALUE.ToString());
                        this.SetValue(bm.NAo(), bm.VI8(), cal.NEW_TIME_VALUE.ToString());
                        this.SetValue(bm.WOw(), bm.VI8(), cal.RIDIC_PRIJMENI + bm.DJO() + cal.RIDIC_JMENO + bm.DJO() + cal.RIDIC_PRIPIS);                        
                        this.SetValue(bm.NAE(), bm.VI8(), cal.CALIBRATION_PURPOSE_STR);                        
                        this.SetValue(bm.NAH(), bm.VI8(), cal.NEXT_CALIBRATION_DATE.ToShortDateString());
                    }
                    else
                    {
                        // In the detailed row, units are appended to speed and odometer values;
                        // for example, a speed of 90 becomes "90", then the separator, then the
                        // REPLNG.kmh text. Each serial number is followed by its manufacturer code
                        // string.
                        this.AddBlock(bm.NAR());
                        this.SetValue(bm.NAE(), bm.VI8(), cal.CALIBRATION_PURPOSE_STR);
                        this.SetValue(bm.NAH(), bm.VI8(), cal.NEXT_CALIBRATION_DATE.ToShortDateString());
                        this.SetValue(bm.WOw(), bm.VI8(), cal.RIDIC_PRIJMENI + bm.DJO() + cal.RIDIC_JMENO + bm.DJO() + cal.RIDIC_PRIPIS);
                        this.SetValue(bm.MAK(), bm.VI8(), cal.TYRE_SIZE);
                        this.SetValue(bm.NAu(), bm.VI8(), cal.AUTHORIZED_SPEED.ToString() + bm.DJO() + REPLNG.kmh);
                        this.SetValue(bm.NAW(), bm.VI8(), cal.L_TYRE_CIRKUMFERENCE.ToString());
                        this.SetValue(bm.NAl(), bm.VI8(), cal.OLD_TIME_VALUE.ToString());
                        this.SetValue(bm.NAo(), bm.VI8(), cal.NEW_TIME_VALUE.ToString());
                        this.SetValue(bm.NAY(), bm.VI8(), cal.OLD_ODOMETER_VALUE.ToString() + bm.DJO() + REPLNG.km);
                        this.SetValue(bm.NAZ(), bm.VI8(), cal.NEW_ODOMETER_VALUE.ToString() + bm.DJO() + REPLNG.km);
                        this.SetValue(bm.NAs(), bm.VI8(), cal.K_EQUIPMENT_CONSTANT.ToString());
                        this.SetValue(bm.NAX(), bm.VI8(), cal.W_VEHICLE_CONSTANT.ToString());
                        this.SetValue(bm.NAK(), bm.VI8(), cal.VU_PART_NUMBER);
                        this.SetValue(bm.NAM(), bm.VI8(), cal.VU_SERIAL_NUMBER + bm.DJO() +cal.VU_SN_MANUFACTURER_CODE_STR);
                        this.SetValue(bm.NAL(), bm.VI8(), cal.SE_SERIAL_NUMBER + bm.DJO() + cal.SE_SN_MANUFACTURER_CODE_STR);

                    }
                }
            }
        }

        /// <summary>
        /// Returns a clone of the header image for the one name matched here, so the caller gets
        /// its own copy of the resource. Any other name gives null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == bm.c9p())
                return (System.Drawing.Image)Properties.Resources.FORMHEADER.Clone();

            return null;
        }

        /// <summary>
        /// The edited text is saved only when the dialog closes with OK; cancelling keeps the
        /// previous value.
        /// </summary>
        private void EditREPText(string name)
        {
            using (frmbbReportEditText f = new frmbbReportEditText(REPParams.GetParam(name)))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(name, f.TEXT);
                }
            }
        }

        /// <summary>
        /// The item name is checked against each clickable item in turn. The report is rebuilt
        /// afterwards even when no check matched.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == bm.c9q())
                EditREPText(item.Name);

            if (item.Name == bm.NAd())
                mHEAD = true;

            if (item.Name == bm.NAg())
                mHEAD = false;

            // Rebuilds with the stored info and vehicle ID, so the same data reappears with the
            // new layout or firm name.
            MakeReport(mINFO, mID_VOZIDLA);
        }
    }
}
