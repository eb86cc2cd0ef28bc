/*
 * Lets the user build a page of the current user's stored snapshot images, choosing which ones
 * appear. MakeReport loads all the user's snapshots and splits them into shown ones (IZQ), whose
 * GUIDs are in the list saved in REPParams, and available ones (IZQ2). UpdateReport draws each
 * shown snapshot in a block sized to the image. Clicks add, swap or remove snapshots by moving
 * them between the two lists, save the GUID list again and then redraw. GetImage serves the
 * pictures to the page by GUID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
namespace lornerex.Welmerio.Reports
{
    public partial class r025Snapshots : milaBexReport
    {
        private bbDBAppInfo AppInfo;

        /// <summary>
        /// All snapshots loaded for the current user; read only while splitting into IZQ and IZQ2.
        /// </summary>
        private bbSNAPSHOTS[] SET = null;

        private DateTime CAS_OD = DateTime.MinValue;

        private DateTime CAS_DO = DateTime.MinValue;

        /// <summary>
        /// IZQ holds the shown snapshots and IZQ2 those offered for adding. Each move takes a
        /// snapshot out of one list and into the other, and IZQ2 is re-sorted after each change so
        /// the chooser and ImageVoteID see the same order.
        /// </summary>
        private List<bvSnapshot> IZQ = new List<bvSnapshot>();

        private List<bvSnapshot> IZQ2 = new List<bvSnapshot>();

        /// <summary>
        /// Snapshot picked in a click handler; reset to null after it is moved, so a later handler
        /// in the same click does not reuse it.
        /// </summary>
        private bvSnapshot current;

        /// <summary>
        /// GUIDs of shown snapshots, saved joined with Strings.Vlozka under ReportID plus
        /// Strings.SnapShotGUIDS.
        /// </summary>
        private List<string> KIDS = new List<string>();

        public r025Snapshots()
        {
        }

        public r025Snapshots(bbLng lng)
        {
            LocalizeTemplate();
        }

        private void LocalizeTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Templates.repsnapshot);
            Template.Localize(GetType(), null);
        }

        public override string ReportID => Strings.sr998ID;

        public override string ReportName => REPLNG.r919ImagesD;

        public override string ReportDescription => REPLNG.r919ImagesDNote;

        public override milaBexReportGroupInfo ReportGroup => new grpSummary();

        public override string[] WorkGroups => new string[]
        {
            Strings.Role_Admins,
            Strings.Role_Majitele,
            Strings.Role_Ridici
        };

        public override Image ReportIcon => Resources.report4;

        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
        {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Interval
        };

        public override void MakeReport(milaBexReportParams reportparams)
        {
            CAS_OD = reportparams.CAS_OD;
            CAS_DO = reportparams.CAS_DO;
            AppInfo = reportparams.Info;
            using (bbDBCommander bbDBCommander = AppInfo.Database.CreateCommander())
            {
                IZQ.Clear();
                IZQ2.Clear();
                SET = bbSNAPSHOTS.Load(bbDBCommander, AppInfo.Uzivatel.ID_UZIVATEL, 0L, 0L, 0L);
                KIDS = r9XX.STR_LIST(REPParams.GetParam(ReportID + Strings.SnapShotGUIDS), Strings.Vlozka);
                // Shown snapshots keep the order of SET, so a reopened page follows load order,
                // not the order in which they were added.
                foreach (bbSNAPSHOTS bbSNAPSHOTS in SET)
                {
                    if (rXXX.FindItem(KIDS, bbSNAPSHOTS.GUID))
                    {
                        IZQ.Add(new bvSnapshot(bbDBCommander, bbSNAPSHOTS));
                    }
                    else
                    {
                        IZQ2.Add(new bvSnapshot(bbDBCommander, bbSNAPSHOTS));
                    }
                }
                IZQ2.Sort();
            }
            LocalizeTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            Pages.ClearDocument();
            AddBlock(Strings.Reportheadline);
            rXXX.HeadService(this, AppInfo, LicenseInfo.MULTILICENSE);
            Fmt.SetReportInterval(this, CAS_OD, CAS_DO);
            SetValue(Strings.Reportuser, Strings.Headlineout, AppInfo.Uzivatel.STR_UZIVATEL);
            rXXX.FootService(this, AppInfo);
            foreach (bvSnapshot item in IZQ)
            {
                // Height is scaled to a fixed width of 190 while keeping the aspect ratio: a 400
                // by 300 image gives 300 / 400 * 190 = 142.5.
                float imageHeight = item.Image.Size.Height / (float)item.Image.Size.Width * 190f;
                string text = originalimphigh(imageHeight);
                // 142.5 lies above 140 and up to 170, so it uses BlockSnapshot5; a scaled height
                // over 170 gets only the BlockSnapDone block, with no image or text.
                if (text != Strings.BlockSnapDone)
                {
                    AddBlock(text);
                    SetValue(Strings.ObrazekFormatIcons, Strings.Reportsize, imageHeight);
                    // The image item's name is the prefix plus the GUID, which GetImage later
                    // splits to find the picture.
                    SetValue(Strings.ObrazekFormatIcons, Strings.HeadlineoutFooterinfo, Strings.ImagePrefix + item.Snap.GUID);
                    SetValue(Strings.Reportsnapshotguid, Strings.Headlineouttoolstriptext, item.Snap.GUID);
                    SetValue(Strings.Snapshotguid, Strings.Headlineouttoolstriptext, item.Snap.GUID);
                    SetValue(Strings.Snapshotdescription, Strings.Headlineout, item.Snap.POPIS);
                    SetValue(Strings.Snapshotremark, Strings.Headlineout, item.Snap.POZNAMKA);
                    // With nothing left to choose, the swap cell is not bold.
                    if (IZQ2.Count == 0)
                    {
                        SetValue(Strings.Reportsnapshotguid, Strings.Headlinebold, false);
                    }
                }
                else
                {
                    AddBlock(Strings.BlockSnapDone);
                }
            }
            // The add block appears only while there is a snapshot to add.
            if (IZQ2.Count > 0)
            {
                AddBlock(Strings.NewImageHere);
            }
        }

        public override Image GetImage(string name)
        {
            if (name == Strings.ItemBackground)
            {
                return Resources.logo_report;
            }
            // Names whose first three characters equal Strings.ImagePrefix are looked up by the
            // rest of the name as a GUID, among shown snapshots only.
            if (name.Remove(3) == Strings.ImagePrefix)
            {
                return ImageVoteID(name.Substring(3));
            }
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Adding moves the chosen snapshot from IZQ2 to the end of IZQ and saves its GUID;
            // cancelling the dialog leaves current null, so nothing changes.
            if (item.Name == Strings.NewImageHere)
            {
                if (IZQ2.Count > 0)
                {
                    using (frmReportCombo frmREPSnapshotList = new frmReportCombo(SnapShotToString(IZQ2).ToArray()))
                    {
                        if (frmREPSnapshotList.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            current = ImageVoteID(frmREPSnapshotList.ITEM, frmREPSnapshotList.NUM, IZQ2);
                        }
                    }
                }
                if (current != null)
                {
                    IZQ2.Remove(current);
                    IZQ.Add(current);
                    KIDS.Add(current.Snap.GUID);
                    REPParams.SetParam(ReportID + Strings.SnapShotGUIDS, r9XX.STR_LIST(KIDS, Strings.Vlozka));
                    current = null;
                    IZQ2.Sort();
                }
            }
            // Swapping finds the clicked snapshot by matching its GUID to the item's LockID. The
            // replacement is appended to the end of IZQ, not put in its place. The clicked
            // snapshot returns to IZQ2 only if a replacement was chosen.
            if (item.Name == Strings.Reportsnapshotguid)
            {
                bvSnapshot bvSnapshot = getcuritem(item.LockID, IZQ);
                if (IZQ2.Count > 0)
                {
                    using (frmReportCombo frmREPSnapshotList2 = new frmReportCombo(SnapShotToString(IZQ2).ToArray()))
                    {
                        if (frmREPSnapshotList2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            current = ImageVoteID(frmREPSnapshotList2.ITEM, frmREPSnapshotList2.NUM, IZQ2);
                        }
                    }
                }
                if (current != null)
                {
                    IZQ2.Remove(current);
                    IZQ.Add(current);
                    KIDS.Add(current.Snap.GUID);
                    REPParams.SetParam(ReportID + Strings.SnapShotGUIDS, r9XX.STR_LIST(KIDS, Strings.Vlozka));
                    current = null;
                    IZQ2.Sort();
                    if (bvSnapshot != null)
                    {
                        IZQ2.Add(bvSnapshot);
                        IZQ.Remove(bvSnapshot);
                        KIDS.Remove(bvSnapshot.Snap.GUID);
                        REPParams.SetParam(ReportID + Strings.SnapShotGUIDS, r9XX.STR_LIST(KIDS, Strings.Vlozka));
                        bvSnapshot = null;
                        IZQ2.Sort();
                    }
                }
            }
            // Removing sends the clicked snapshot back to IZQ2 and drops its GUID from the saved
            // list.
            if (item.Name == Strings.Snapshotguid)
            {
                current = getcuritem(item.LockID, IZQ);
                if (current != null)
                {
                    IZQ2.Add(current);
                    IZQ.Remove(current);
                    KIDS.Remove(current.Snap.GUID);
                    REPParams.SetParam(ReportID + Strings.SnapShotGUIDS, r9XX.STR_LIST(KIDS, Strings.Vlozka));
                    current = null;
                    IZQ2.Sort();
                }
            }
            if (item.Name == Strings.companyname)
            {
                ReportHelper.EditTextParam(AppInfo, item.Name);
            }
            // Redraw runs after every click, whether or not anything moved.
            UpdateReport();
        }

        private Image ImageVoteID(string kod)
        {
            foreach (bvSnapshot item in IZQ)
            {
                if (item.Snap.GUID == kod)
                {
                    return item.Image;
                }
            }
            return null;
        }

        private List<string> SnapShotToString(List<bvSnapshot> item)
        {
            List<string> list = new List<string>();
            foreach (bvSnapshot item2 in item)
            {
                list.Add(item2.Snap.POPIS + Strings.Snapshotdelimiter + item2.Snap.POZNAMKA);
            }
            return list;
        }

        /// <summary>
        /// Matches both the displayed text and the list position, so two snapshots with the same
        /// description and remark are told apart: with both at positions 0 and 1, number "1"
        /// returns the second. This works because the chooser's entries were built from the same
        /// list in the same order.
        /// </summary>
        private bvSnapshot ImageVoteID(string item, string number, List<bvSnapshot> list)
        {
            int position = 0;
            foreach (bvSnapshot item2 in list)
            {
                if (item2.Snap.POPIS + Strings.Snapshotdelimiter + item2.Snap.POZNAMKA == item && position.ToString() == number)
                {
                    return item2;
                }
                position++;
            }
            return null;
        }

        private bvSnapshot getcuritem(string curitem, List<bvSnapshot> items)
        {
            foreach (bvSnapshot item in items)
            {
                if (item.Snap.GUID == curitem)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the block for the scaled height using upper bounds of 50, 80, 110, 140 and 170.
        /// </summary>
        private string originalimphigh(float height)
        {
            if (height <= 50f)
            {
                return Strings.BlockSnapshot1;
            }
            if (height <= 80f)
            {
                return Strings.BlockSnapshot2;
            }
            if (height <= 110f)
            {
                return Strings.BlockSnapshot3;
            }
            if (height <= 140f)
            {
                return Strings.BlockSnapshot4;
            }
            if (height <= 170f)
            {
                return Strings.BlockSnapshot5;
            }
            return Strings.BlockSnapDone;
        }
    }
}
