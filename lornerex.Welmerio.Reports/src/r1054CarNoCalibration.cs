/*
 * Builds a vehicle report that lists the error messages with the VRT.lg() text from the vehicle
 * analysis that overlap the control interval, and for each one the driver-card insertion periods
 * that overlap it. MakeReport stores the parameters, loads user data, runs a one-time text setup,
 * then calls UpdateReport, which rebuilds the document from the start. For each matching message
 * the IWrecord list is refilled from the card-in-vehicle records of all vehicle downloads, sorted,
 * and written out with odometer values and distance. ActiveItemClicked runs a settings handler for
 * the clicked item and then always rebuilds.
 */
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
namespace lornerex.Welmerio.Reports
{
    public class r1054CarNoCalibration : milaBexReport
    {
        bbDBAppInfo m_Info;
        bbKONTROLA m_Kontrola;
        bbKONTROLAVOZIDLA m_KontrolaVozidla;
        private bbKONTROLAUZIVATEL m_UserData;
        private bool m_GenerateReport;
        /// <summary>
        /// Taken from a per-report parameter in UpdateReport; every shown time is converted through
        /// rXXX.DateFinal with it.
        /// </summary>
        private bool m_TimeUTC;

        private bbDataIVVozidlo DataCar = new bbDataIVVozidlo();
        private bbDATABLOCK[] blockaFunction;
        /// <summary>
        /// Reused for each message: it is cleared before each message's card records are gathered.
        /// </summary>
        List<IWRecord> IWrecord = new List<IWRecord>();

        public r1054CarNoCalibration()
        {
        }

        public r1054CarNoCalibration(lornerex.App.bbLng lng)
        {
            this.Init();
        }
        private void Init()
        {
            this.Template = bbReportItemDocument.LoadFromResource(ARR64.CarCalibration());
            this.Template.Localize(base.GetType(), null);
        }
        public override string ReportID
        {
            get { return VRT.h7(); }
        }
        public override string ReportName
        {
            get { return (string)REPLNG.r1054CarNoCalibration; }
        }
        public override string ReportDescription
        {
            get { return (string)REPLNG.GRP_Car; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpOther(); }
        }
        public override string[] WorkGroups
        {
            get
            {
                List<string> WorkGroups = new List<string>();
                WorkGroups.Add(VRT.Ra());
                return WorkGroups.ToArray(); ;
            }
        }
        public override Image ReportIcon
        {
            get { return IMG.R1050(); }
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaVozidla, milaBexReportParams.ReportParamType.DataVozidlo }; }
        }
        /// <summary>
        /// Needs the parameters in RequiredParams. Unlike r1053WPState, the template is loaded
        /// after the one-time setup, just before the first UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_Info = reportparams.Info;
            m_Kontrola = reportparams.Kontrola;
            m_KontrolaVozidla = reportparams.KontrolaVozidla;
            DataCar = reportparams.DataCar;
            using (bbDBCommander cmd = m_Info.Database.CreateCommander())
            {
                m_UserData = r9XX.LoadUser(cmd, m_Kontrola);
            }
            // An empty marker under ReportID plus VRT.p8() means first use for this vehicle check;
            // the setup runs once and the marker is then stored.
            if (m_KontrolaVozidla.Params.GetString(this.ReportID + VRT.p8()) == string.Empty)
            {
                r9XX.FirstInitText(m_Info, m_Kontrola, m_UserData, new string[] { VRT.p9() }, ref m_GenerateReport);
                m_KontrolaVozidla.Params.SetString(this.ReportID + VRT.p8(), VRT.k());
            }
            this.Init();
            this.UpdateReport();
        }
        public void UpdateReport()
        {
            this.Pages.ClearDocument();
            this.AddBlock(VRT.k2());
            this.SetValue(VRT.kk(), VRT.k1(), m_Kontrola.CJ);
            r9XX.UserSet(this, m_UserData);
            r9XX.SetValue(this, m_UserData, VRT.p2());
            this.SetValue(VRT.ka(), VRT.k1(), m_Kontrola.FRM_NAZEV);
            // The UTC choice is read again on every rebuild, so a change made through XComboUTC
            // takes effect on the next UpdateReport.
            if (m_KontrolaVozidla.Params.GetString(this.ReportID + VRT.p6()) == VRT.k())
            {
                m_TimeUTC = true;
                this.SetValue(VRT.pc(), VRT.k1(), (string)REPLNG.strUTCtime);
            }
            else
            {
                m_TimeUTC = false;
                this.SetValue(VRT.pc(), VRT.k1(), (string)REPLNG.strLOCALtime);
            }
            this.SetValue(VRT.kd(), VRT.k1(), m_KontrolaVozidla.SPZ);
            this.SetValue(VRT.kj(), VRT.k1(), m_KontrolaVozidla.STATEVID);
            Fmt.SetReportInterval(this, m_KontrolaVozidla.CAS_OD, m_KontrolaVozidla.CAS_DO, m_TimeUTC);
            rXXX.FootService(this, m_Info);
            this.AddBlock(VRT.ka1());
            this.AddBlock(VRT.lk());
            // Without vehicle downloads the empty-result block is added and the method returns
            // before any message is checked.
            if (DataCar.VycteniVozidel.Count == 0)
            {
                this.AddBlock(VRT.kv());
                return;
            }
            foreach (bbDigitachMessage message in DataCar.Analyza.Messages.Items)
            {
                // Overlap test with strict bounds: the message must start before the interval ends
                // and end after it starts. With an interval from 1 March 00:00 to 2 March 00:00, a
                // message from 28 February 22:00 to 1 March 02:00 is taken; one that ends exactly
                // at 1 March 00:00 is not.
                if (message.Time < m_KontrolaVozidla.CAS_DO && message.TimeEnd > m_KontrolaVozidla.CAS_OD && message.Type == bbMessage.enType.error && message.Text == VRT.lg())
                {
                    IWrecord.Clear();
                    this.AddBlock(VRT.kc());
                    // Start and end cells are written as date, then VRT.lp(), then short time,
                    // both converted by DateFinal.
                    this.SetValue(VRT.ln(), VRT.k1(), rXXX.DateFinal(message.Time, m_TimeUTC).ToShortDateString() + VRT.lp() + rXXX.DateFinal(message.Time, m_TimeUTC).ToShortTimeString());
                    this.SetValue(VRT.lo(), VRT.k1(), rXXX.DateFinal(message.TimeEnd, m_TimeUTC).ToShortDateString() + VRT.lp() + rXXX.DateFinal(message.TimeEnd, m_TimeUTC).ToShortTimeString());
                    // Duration uses the raw times, so the UTC setting does not affect it.
                    this.SetValue(VRT.le(), VRT.k1(), (message.TimeEnd - message.Time).ToString());
                    foreach (bbDigitachImportII import in DataCar.VycteniVozidel)
                    {
                        foreach (bbDigitachKartaVeVozidle record in import.Ridici.KartyVeVozidle)
                        {
                            // A card record is taken when its insertion period overlaps the
                            // message period, with strict bounds on both sides; rXXX.FindItem
                            // keeps a record from being added twice across downloads.
                            if (record.IWRecord.CardInsertionTime.Value < message.TimeEnd && record.IWRecord.CardWithdrawalTime.Value > message.Time)
                            {
                                if (rXXX.FindItem(IWrecord, record) == null)
                                {
                                    IWrecord.Add(new IWRecord(record));
                                }
                            }
                        }
                    }
                    IWrecord.Sort();
                    if (IWrecord.Count > 0)
                    {
                        foreach (IWRecord w in IWrecord)
                        {
                            // Records whose Slot equals VRT.lq() use the VRT.lj() block; all
                            // others use VRT.ba(), whose distance cell is cleared first.
                            if (w.Slot == VRT.lq())
                            {
                                this.AddBlock(VRT.lj());
                            }
                            else
                            {
                                this.AddBlock(VRT.ba());
                                this.SetValue(VRT.kh(), VRT.k1(), string.Empty);
                            }
                            this.SetValue(VRT.ln(), VRT.k1(), rXXX.DateFinal(w.CAS_OD, m_TimeUTC).ToString());
                            this.SetValue(VRT.lo(), VRT.k1(), rXXX.DateFinal(w.CAS_DO, m_TimeUTC).ToString());
                            this.SetValue(VRT.km(), VRT.k1(), w.Driver);
                            this.SetValue(VRT.bb(), VRT.k1(), w.DriverCard);
                            // An odometer value of 0 or less is shown as VRT.pd() instead of a
                            // number.
                            if (w.OdoStart > 0)
                            {
                                this.SetValue(VRT.bc(), VRT.k1(), w.OdoStart.ToString());
                            }
                            else
                            {
                                this.SetValue(VRT.bc(), VRT.k1(), VRT.pd());
                            }
                            if (w.OdoEnd > 0)
                            {
                                this.SetValue(VRT.bd(), VRT.k1(), w.OdoEnd.ToString());
                            }
                            else
                            {
                                this.SetValue(VRT.bd(), VRT.k1(), VRT.pd());
                            }
                            this.SetValue(VRT.be(), VRT.k1(), (w.CAS_DO - w.CAS_OD).ToString());
                            // Distance is shown only when both odometer values are positive. Start
                            // 1000 and end 1250 give 250 followed by VRT.lu(); start 120500 and
                            // end 120350 give VRT.lt(), 150 and VRT.lu(), in red.
                            if (w.OdoStart > 0 && w.OdoEnd > 0)
                            {
                                if (w.OdoStart > w.OdoEnd)
                                {
                                    this.SetValue(VRT.kh(), VRT.k1(), VRT.lt() + (w.OdoStart - w.OdoEnd).ToString() + VRT.lu());
                                    this.SetValue(VRT.kh(), VRT.k3(), Color.Red);
                                }
                                else
                                {
                                    this.SetValue(VRT.kh(), VRT.k1(), (w.OdoEnd - w.OdoStart).ToString() + VRT.lu());
                                }
                            }
                            else
                            {
                                this.SetValue(VRT.kh(), VRT.k1(), VRT.pd());
                            }
                        }
                    }
                    // Closes each message section with the same VRT.lk() block that was added
                    // before the first message.
                    this.AddBlock(VRT.lk());
                }
            }
        }
        /// <summary>
        /// Only the image name VRT.k5() gives an image; any other name gives null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == VRT.k5())
            {
                return IMG.Rb2();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The VRT.ka() item raises the report event VRT.l0(); the others change text, user data,
        /// the UTC choice or check parameters stored under ReportID plus a suffix. The report is
        /// always rebuilt afterwards, so every change shows at once.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == VRT.ka())
            {
                DoReportEvent(VRT.l0(), null);
            }
            if (item.Name == VRT.p2())
            {
                rXXX.XTextDB(m_Info, m_UserData, VRT.p2(), ref m_GenerateReport);
            }
            if (item.Name == VRT.pf())
            {
                rXXX.XTextDB(m_Info, m_UserData, VRT.p9(), ref m_GenerateReport);
            }
            if (item.Name == VRT.pe())
            {
                r9XX.ItemDeleteDB(m_Info, m_UserData, VRT.p9(), ref m_GenerateReport);
            }
            if (item.Name == VRT.pc())
            {
                r9XX.XComboUTC(m_KontrolaVozidla, this.ReportID);
            }
            if (item.Name == VRT.lr())
            {
                rXXX.XCheck(m_KontrolaVozidla, this.ReportID + VRT.ls());
            }
            if (item.Name == VRT.lv())
            {
                rXXX.XCheck(m_KontrolaVozidla, this.ReportID + VRT.p7());
            }
            if (item.Name == VRT.lw())
            {
                rXXX.XCheck(m_KontrolaVozidla, this.ReportID + VRT.lz());
            }
            this.UpdateReport();
        }
    }
}
