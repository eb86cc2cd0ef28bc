/*
 * Builds a printable calibration report in which every row carries its own vehicle registration
 * number, nation and identification number, because the query passes 0 in the vehicle position.
 * The full constructor stores the app info, control and interval, then MakeReport clears the
 * pages, reloads the template and writes the header, firm name, interval and print date. It then
 * adds one short or detailed row per calibration record, depending on mHEAD. ActiveItemClicked
 * edits the saved firm name or switches the layout, then rebuilds the report from the stored
 * fields.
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
    public class r503Cal : bbReport
    {
        private lornerex.Welmerio.Bussiness.bbDBAppInfo mINFO;
        private lornerex.Welmerio.Objects.bbKONTROLA mKONTROLA;
        private DateTime mCASOD = DateTime.MinValue;
        private DateTime mCASDO = DateTime.MinValue;
        /// <summary>
        /// Layout switch: false gives short header and rows, true gives detailed ones with tyre,
        /// speed, odometer, constants and serial numbers. It starts false.
        /// </summary>
        private bool mHEAD;

        /// <summary>
        /// MakeReport takes no arguments, so everything it reads must be stored in these fields
        /// before the call.
        /// </summary>
        public r503Cal(bbDBAppInfo info, bbKONTROLA kontrola, DateTime casod, DateTime casdo)
        {
            mINFO = info;
            mKONTROLA = kontrola;
            mCASOD = casod;
            mCASDO = casdo;
            MakeReport();
        }

        /// <summary>
        /// Leaves mINFO null, so on this instance MakeReport returns at once and only the template
        /// is loaded.
        /// </summary>
        public r503Cal(bbLng lng)
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.R503Cal);
            this.Template.Localize(this.GetType(), null);
        }

        public void MakeReport()
        {
            // Without app info there is no database to query; the existing pages are left as they
            // are.
            if (this.mINFO == null)
                return;

            // Clearing the pages and reloading the template means each rebuild replaces the
            // previous content.
            this.Pages.ClearDocument();
            LoadTemplate();

            using (lornerex.DBII.bbDBCommander c = mINFO.Database.CreateCommander())
            {
                if (!mHEAD)
                {
                    this.AddBlock(bm.c9N());
                }
                else
                {
                    this.AddBlock(bm.DJu());
                }

                // An empty saved firm name falls back to the REPLNG default; otherwise the saved
                // text is shown.
                if (REPParams.GetParam(bm.c9q()) == string.Empty)
                    this.SetValue(bm.c9q(), bm.VI8(), REPLNG.initFirmName);
                else
                    this.SetValue(bm.c9q(), bm.VI8(), REPParams.GetParam(bm.c9q()));

                Fmt.SetReportInterval(this, mCASOD, mCASDO);
                this.AddBlock(bm.c9d());
                this.SetValue(bm.c9X(), bm.VI8(), System.DateTime.Now.ToLongDateString());

                // Arguments are the web group, the control ID, then 0 for both ID positions, then
                // the interval; an empty result gives a report with the header only.
                lornerex.Welmerio.Objects.bbCALIBRATION[] calibs = lornerex.Welmerio.Objects.bbCALIBRATION.Load(c, mINFO.Uzivatel.ID_WEBGROUP, mKONTROLA.ID_KONTROLA, 0, 0, mCASOD, mCASDO);

                foreach (lornerex.Welmerio.Objects.bbCALIBRATION cal in calibs)
                {                    
                    // The short row still carries the vehicle data, so records from different
                    // vehicles can be told apart.
                    if (!mHEAD)
                    {
                        this.AddBlock(bm.NAA());
                        this.SetValue(bm.WOw(), bm.VI8(), cal.RIDIC_PRIJMENI + bm.DJO() + cal.RIDIC_JMENO + bm.DJO() + cal.RIDIC_PRIPIS);
                        this.SetValue(bm.NAl(), bm.VI8(), cal.OLD_TIME_VALUE.ToString());
                        this.SetValue(bm.gFH(), bm.VI8(), cal.VEHICLE_REGISTRATION_NUMBER);
                        this.SetValue(bm.NAi(), bm.VI8(), cal.VEHICLE_REGISTRATION_NATION_STR);
                        this.SetValue(bm.NAc(), bm.VI8(), cal.VEHICLE_IDENTIFICATION_NUMBER);
                        this.SetValue(bm.NAE(), bm.VI8(), cal.CALIBRATION_PURPOSE_STR);
                        this.SetValue(bm.NAH(), bm.VI8(), cal.NEXT_CALIBRATION_DATE.ToShortDateString());
                    }
                    else
                    {
                        this.AddBlock(bm.NAR());
                        this.SetValue(bm.WOw(), bm.VI8(), cal.RIDIC_PRIJMENI + bm.DJO() + cal.RIDIC_JMENO + bm.DJO() + cal.RIDIC_PRIPIS);
                        this.SetValue(bm.NAE(), bm.VI8(), cal.CALIBRATION_PURPOSE_STR);
                        this.SetValue(bm.NAH(), bm.VI8(), cal.NEXT_CALIBRATION_DATE.ToShortDateString());
                        this.SetValue(bm.gFH(), bm.VI8(), cal.VEHICLE_REGISTRATION_NUMBER);
                        this.SetValue(bm.NAi(), bm.VI8(), cal.VEHICLE_REGISTRATION_NATION_STR);
                        this.SetValue(bm.NAc(), bm.VI8(), cal.VEHICLE_IDENTIFICATION_NUMBER);
                        this.SetValue(bm.MAK(), bm.VI8(), cal.TYRE_SIZE);
                        // Units are appended to the number; for example, a speed of 90 becomes
                        // "90", then the separator, then the REPLNG.kmh text. Odometer values get
                        // the REPLNG.km text the same way.
                        this.SetValue(bm.NAu(), bm.VI8(), cal.AUTHORIZED_SPEED.ToString() + bm.DJO() + REPLNG.kmh);
                        this.SetValue(bm.NAW(), bm.VI8(), cal.L_TYRE_CIRKUMFERENCE.ToString());
                        this.SetValue(bm.NAl(), bm.VI8(), cal.OLD_TIME_VALUE.ToString());
                        this.SetValue(bm.NAo(), bm.VI8(), cal.NEW_TIME_VALUE.ToString());
                        this.SetValue(bm.NAY(), bm.VI8(), cal.OLD_ODOMETER_VALUE.ToString() + bm.DJO() + REPLNG.km);
                        this.SetValue(bm.NAZ(), bm.VI8(), cal.NEW_ODOMETER_VALUE.ToString() + bm.DJO() + REPLNG.km);
                        this.SetValue(bm.NAs(), bm.VI8(), cal.K_EQUIPMENT_CONSTANT.ToString());
                        this.SetValue(bm.NAX(), bm.VI8(), cal.W_VEHICLE_CONSTANT.ToString());
                        this.SetValue(bm.NAK(), bm.VI8(), cal.VU_PART_NUMBER);
                        this.SetValue(bm.NAM(), bm.VI8(), cal.VU_SERIAL_NUMBER + bm.DJO() + cal.VU_SN_MANUFACTURER_CODE_STR);
                        this.SetValue(bm.NAL(), bm.VI8(), cal.SE_SERIAL_NUMBER + bm.DJO() + cal.SE_SN_MANUFACTURER_CODE_STR);
                    }
                }
            }
        }

        /// <summary>
        /// Gives a clone of the header resource image for the matching name and null for every
        /// other name.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == bm.c9p())
                return (System.Drawing.Image)Properties.Resources.FORMHEADER.Clone();

            return null;
        }

        /// <summary>
        /// The new text is saved only when the dialog returns OK.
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
        /// Each check only updates the saved text or the flag; the report is rebuilt after every
        /// click, whether or not a check matched.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == bm.c9q())
                EditREPText(item.Name);

            if (item.Name == bm.NAd())
                mHEAD = true;

            if (item.Name == bm.NAg())
                mHEAD = false;

            MakeReport();
        }
    }
}
