/*
 * Builds a vehicle report from imported tachograph unit data. The header shows the vehicle, firm
 * name, stamps and reporting period, and the body lists, day by day, the times when driving was
 * recorded with no card inserted and no manual entry. Both the importer object and the parsed unit
 * data are kept in fields. MakeReport clears the document and redraws everything from them and
 * from the stored report parameters. ActiveItemClicked opens small dialogs that change those
 * parameters and then always calls MakeReport again, so every change is shown by a full rebuild.
 */
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using System;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using Img = Resources.R035;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report d101 - karta Jizdy vozidla za provozu
    /// </summary>
    public class r035JizCardOut : bbReport
    {
        #region Protected member
        // Work
        private bbDBAppInfo db_info;

        // Work data
        private bbDigitachImportII data;
        /// <summary>
        /// Parsed unit data; supplies the period bounds and the activity records that MakeReport
        /// walks.
        /// </summary>
        private ValbevoDDPData dData;

        /// <summary>
        /// Set on each MakeReport from the timeUTC parameter; picks UTC or local formatting for the
        /// period and the row times.
        /// </summary>
        private bool ok_UTC = false;
        #endregion

        /// <summary>
        /// Report from PID file
        /// </summary>
        public r035JizCardOut(lornerex.Welmerio.Bussiness.bbDBAppInfo info, lornerex.Welmerio.Digitach.bbDigitachImportII import, ValbevoDDPData data)
        {
            // Stores the inputs first. With a null importer it returns before MakeReport, so no
            // template is loaded and the document is empty.
            db_info = info;
            this.data = import;
            dData = data;
            if (import == null)
                return;
            MakeReport();
        }

        public r035JizCardOut(lornerex.App.bbLng lng)
        {
            // Loads the template only; no data is attached to this instance.
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // Each call replaces Template with a fresh localized copy from the resource.
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Img.r035_out_);
            // Localize
            Template.Localize(GetType());
        }

        /// <summary>
        /// Create report when update doc(s)
        /// </summary>
        public void MakeReport()
        {
            // Clear block list and names
            Pages.ClearDocument();

            // The template is reloaded after clearing, so a rebuild starts from the unmodified
            // layout.
            LoadTemplate();

            // The vehicle comes from the importer's database record; without it the method stops
            // after reloading the template.
            bbVOZIDLO car = data.Vozidlo.DBVozidlo;

            // No file
            if (car == null)
                return;

            // Single block for the whole header. When the FirmName parameter is empty, the
            // localized default name is shown instead.
            AddBlock(r035JizCardOutBlocks.All);

            // Constant service
            if (REPParams.GetParam(r035JizCardOutNames.FirmName) == String.Empty)
                SetValue(r035JizCardOutNames.FirmName, r035JizCardOutNames.TxtLabel, REPLNG.initFirmName);
            else
                SetValue(r035JizCardOutNames.FirmName, r035JizCardOutNames.TxtLabel, REPParams.GetParam(r035JizCardOutNames.FirmName));

            // In REAL mode both stamps get a transparent foreground. In any other mode FirmName is
            // made transparent with Interpol off, and StampPrepared gets Interpol on.
            if (db_info.Mode == milaBexMode.REAL)
            {
                SetValue(r035JizCardOutNames.StampOriginal, r035JizCardOutNames.FgColor, System.Drawing.Color.Transparent);
                SetValue(r035JizCardOutNames.StampPrepared, r035JizCardOutNames.FgColor, System.Drawing.Color.Transparent);
            }
            else
            {
                SetValue(r035JizCardOutNames.FirmName, r035JizCardOutNames.Interpol, false);
                SetValue(r035JizCardOutNames.FirmName, r035JizCardOutNames.FgColor, System.Drawing.Color.Transparent);
                SetValue(r035JizCardOutNames.StampPrepared, r035JizCardOutNames.Interpol, true);
            }

            //UTC
            if (REPParams.GetParam(r035JizCardOutNames.timeUTC) == r035JizCardOutNames.YesCross)
            {
                // Only the exact YesCross value selects UTC; any other stored value gives local
                // time.
                ok_UTC = true;
                SetValue(r035JizCardOutNames.UTCtime, r035JizCardOutNames.TxtLabel, REPLNG.strUTCtime);
            }
            else
            {
                ok_UTC = false;
                SetValue(r035JizCardOutNames.UTCtime, r035JizCardOutNames.TxtLabel, REPLNG.strLOCALtime);
            }


            // The prepared stamp text is always taken from the stored parameter.
            SetValue(r035JizCardOutNames.StampPrepared, r035JizCardOutNames.TxtLabel, REPParams.GetParam(r035JizCardOutNames.StampPrepared));

            SetValue(r035JizCardOutNames.CarSPZ, r035JizCardOutNames.TxtLabel, car.SPZ);
            SetValue(r035JizCardOutNames.CarVIN, r035JizCardOutNames.TxtLabel, car.VYRCISVIN);
            SetValue(r035JizCardOutNames.CarCountry, r035JizCardOutNames.TxtLabel, car.STATEVID);

            // Period bounds come from the unit data, not from the PeriodFrom or PeriodTo
            // parameters edited in ActiveItemClicked.
            if (ok_UTC)
                Fmt.SetReportIntervalUTC(this, dData.CAS_OD(), dData.CAS_DO());
            else
                Fmt.SetReportInterval(this, dData.CAS_OD(), dData.CAS_DO());

            // Footer
            rXXX.FootService(this, db_info);

            // Load data
            StringBuilder zacatek = new StringBuilder();
            // inInterval tracks an open driving interval. lastDate holds the date of the record
            // where that interval opened, or MinValue when nothing is pending. zacatek collects
            // the text for the current day row, and an open interval carries over from one day
            // record into the next.
            bool inInterval = false;
            DateTime lastDate = DateTime.MinValue;
            // Starts at index 0, so every entry of VuActivities is read.
            for (int i = 0; i < dData.VuActivities.Count; i++)
            {
                object o = dData.VuActivities[i];
                // Entries of any other type are skipped.
                if (o is ValbevoDDP_030_VuActivities)
                {
                    ValbevoDDP_030_VuActivities activity = o as ValbevoDDP_030_VuActivities;
                    // Example: take a record whose TimeReal is 5 March 00:00, with a qualifying
                    // Driving change at 08:00 and a Driver slot change at 09:00. The start is
                    // appended, then the end. Since 09:00 falls on the same date as lastDate, the
                    // text is kept and flushed as one row for 5 March after this loop.
                    foreach (ValbevoActivityChangeInfo aci in activity.VuActivityDailyData.ActivityChangeInfos)
                    {
                        // Only this driver - no team
                        if (inInterval && aci.Slot == ValbevoActivityChangeInfoSlot.Driver)
                        {
                            // Only a Driver slot change ends an open interval; changes in other
                            // slots pass through.
                            inInterval = false;
                            // If the closing change falls on a different date than the record
                            // where the interval opened, the row is flushed at once under that
                            // opening date. For example, an interval opened on the 5th at 23:00
                            // and closed by a change at 01:00 on the 6th gives a row dated the
                            // 5th.
                            if (lastDate > DateTime.MinValue && lastDate != aci.Cas.Date)
                            {
                                if (ok_UTC)
                                    ReportHelper.AppendEnd(zacatek, aci.Cas);
                                else
                                    ReportHelper.AppendLocalEnd(zacatek, aci.Cas);
                                AddBlock(r035JizCardOutBlocks.Day);
                                SetValue(r035JizCardOutNames.Date, r035JizCardOutNames.TxtLabel, lastDate.ToShortDateString());

                                AddBlock(r035JizCardOutBlocks.Row);
                                SetValue(r035JizCardOutNames.RowValue, r035JizCardOutNames.TxtLabel, zacatek.ToString());
                                // Clearing the builder and lastDate makes the next interval start
                                // a new row.
                                zacatek.Remove(0, zacatek.Length);
                                lastDate = DateTime.MinValue;
                            }
                            else
                            {
                                // Same date: the end is appended and the text is kept, so several
                                // intervals of one day share a row.
                                if (ok_UTC)
                                    ReportHelper.AppendEnd(zacatek, aci.Cas);
                                else
                                    ReportHelper.AppendLocalEnd(zacatek, aci.Cas);
                                inInterval = false;
                            }
                        }

                        // Is interval ? else add
                        if (aci.KartaVlozena == false && aci.Manualne == false && inInterval == false && aci.Cinnost == ValbevoActivityChangeInfoCinnost.Driving)
                        {
                            // A new interval opens on a Driving change with no card inserted and
                            // no manual entry; this test does not look at the slot. Because the
                            // close step above runs first, a single change can end one interval
                            // and open the next.
                            if (ok_UTC)
                                ReportHelper.AppendDate(zacatek, aci.Cas);
                            else
                                ReportHelper.AppendLocalDate(zacatek, aci.Cas);
                            inInterval = true;
                            // lastDate is the record's own date, not the time of the change.
                            lastDate = activity.TimeReal.Value;
                        }
                    }

                    // Add if last not null
                    if (zacatek.Length > 0 && !inInterval)
                    {

                        // After each record the pending text is flushed under the record's date,
                        // but only when no interval is still open. An open interval is left for a
                        // later record to close.
                        AddBlock(r035JizCardOutBlocks.Day);
                        SetValue(r035JizCardOutNames.Date, r035JizCardOutNames.TxtLabel, activity.TimeReal.Value.ToShortDateString());

                        AddBlock(r035JizCardOutBlocks.Row);
                        SetValue(r035JizCardOutNames.RowValue, r035JizCardOutNames.TxtLabel, zacatek.ToString());
                        lastDate = DateTime.MinValue;
                        zacatek.Remove(0, zacatek.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Return text unchanged
        /// </summary>
        /// <param name="text"></param>
        /// <param name="date"></param>
        /// <param name="lastdate"></param>
        /// <returns></returns>
        private StringBuilder LoopTD(StringBuilder text, DateTime date, DateTime lastdate)
        {
            return text;
        }

        /// <summary>
        /// Return image from resource by name
        /// <para>Button images has name with strButton_ prefix</para>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override System.Drawing.Image GetImage(string name)
        {
            // Only the print button has an image.
            if (name==r035JizCardOutNames.ActiveButton2)
                return (Img.print);
            return null;
        }

        /// <summary>
        /// XCheckbox change value
        /// </summary>
        /// <param name="name"></param>
        public void XCheck(string name)
        {
            // Toggles between YesCross and empty; any other stored value is replaced by YesCross.
            if (REPParams.GetParam(name) == r035JizCardOutNames.YesCross)
            {
                 REPParams.SetParam(name, String.Empty);
            }
            else
            {
                 REPParams.SetParam(name, r035JizCardOutNames.YesCross);
            }
        }

        /// <summary>
        /// Edit text convert
        /// </summary>
        /// <param name="item"></param>
        private void DoText(string item)
        {
            // The editor is seeded with the current value; cancelling leaves the parameter
            // unchanged.
            using (frmbbReportEditText f = new frmbbReportEditText(REPParams.GetParam(item)))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(item, f.TEXT);
                }
            }
        }

        /// <summary>
        /// Date and labelable convert
        /// </summary>
        /// <param name="item"></param>
        private void DoDate(string item, DateTime date, int type)
        {
            // type is passed straight to the date dialog; PeriodFrom uses 0 and PeriodTo uses 1.
            // The chosen date is stored on OK.
            using (frmReportDate f = new frmReportDate(date, type))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(item, f.DATE);
                }
            }
        }

        /// <summary>
        /// Dropdown
        /// </summary>
        /// <param name="item"></param>
        /// <param name="data"></param>
        private void DoDropDown(string item, string[] data)
        {
            // Stores the dialog's NUM value on OK; cancelling keeps the old value.
            using (frmReportCombo f = new frmReportCombo(item, data))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(item, f.NUM);
                }
            }
        }

        /// <summary>
        /// Event handler for all active items
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Names are tested one by one without else, and MakeReport then redraws the page
            // whether or not anything changed.
            if (item.Name == r035JizCardOutNames.FirmName)
                DoText(item.Name);
            if (item.Name == r035JizCardOutNames.StampPrepared)
                DoText(item.Name);
            if (item.Name == r035JizCardOutNames.saveStampPrepared)
                XCheck(item.Name);
            // format
            if (item.Name == r035JizCardOutNames.UTCtime)
                DoDropDown(r035JizCardOutNames.timeUTC, new string[] { REPLNG.strvykazvlocalcase, REPLNG.strvykazvutccase });
            // driver
            if (item.Name == r035JizCardOutNames.PeriodFrom)
                if (REPParams.GetParam(r035JizCardOutNames.PeriodFrom) == string.Empty)
                    DoDate(item.Name, DateTime.Now, 0);
                else
                    DoDate(item.Name, Convert.ToDateTime(REPParams.GetParam(item.Name)), 0);

            // For both period items, an empty parameter seeds the dialog with the current time.
            // Otherwise the stored string is parsed with Convert.ToDateTime, which throws
            // FormatException if it is not a valid date.
            if (item.Name == r035JizCardOutNames.PeriodTo)
                if (REPParams.GetParam(r035JizCardOutNames.PeriodTo) == string.Empty)
                    DoDate(item.Name, DateTime.Now, 1);
                else
                    DoDate(item.Name, Convert.ToDateTime(REPParams.GetParam(item.Name)),1);

            // The rebuild reads all parameters again, so edits show at once.
            MakeReport();
        }
    }
}
