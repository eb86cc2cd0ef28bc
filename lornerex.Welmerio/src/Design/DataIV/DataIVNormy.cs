/*
 * Wraps a DataIVTimeline and keeps four views in step with its data: a grid of AETR messages that
 * overlap the timeline range, a tree of source and analysis messages, a counter tab of times and
 * distances summed over the timeline selection, and a grid and map of positions for the selected
 * driver or vehicle. Data enters through the DataAdd overloads, which add to Timeline.Data and
 * then rebuild the views. Events from the data object and clicks in the grids trigger partial
 * rebuilds. Picking a message row moves the timeline selection, recomputes the counters and loads
 * the message's detail and law page. Two flags are shared between handlers: busy blocks the detail
 * grid's handler while it is refilled, and SuspendGraphRangeChange blocks both grid handlers.
 */
using a;
using cz = a.cz;
using lornerex.App;
using lornerex.Classes;
using lornerex.Extensions;
using lornerex.Libs.Ctrls;
using lornerex.Libs.FastII;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Threading;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    public partial class DataIVNormy : UserControl
    {
        public static bbVersionText v00 = new bbVersionText(cz.DataIVNormy_v000_1, cz.DataIVNormy_v000_2);
        public static bbVersionText v01 = new bbVersionText(cz.DataIVNormy_v001_1, cz.DataIVNormy_v001_2);
        public static bbVersionText v02 = new bbVersionText(cz.DataIVNormy_v002_1, cz.DataIVNormy_v002_2);
        public static bbVersionText v03 = new bbVersionText(cz.DataIVNormy_v003_1, cz.DataIVNormy_v003_2);
        public static bbVersionText v04 = new bbVersionText(cz.DataIVNormy_v004_1, cz.DataIVNormy_v004_2);
        public static bbVersionText v05 = new bbVersionText(cz.DataIVNormy_v005_1, cz.DataIVNormy_v005_2);
        /// <summary>
        /// Localized captions: the first prefixes the message-tab title in UpdateMessageTree, the
        /// other two label the group nodes under each driver or vehicle.
        /// </summary>
        public static bbL locChybyAUpozorneni = new bbL(cz.DataIVNormy_locChybyAUpozorneni, cz.Empty);
        public static bbL locZdrojeDat = new bbL(cz.DataIVNormy_locZdrojeDat, cz.Empty);
        public static bbL locAnalyzaDat = new bbL(cz.DataIVNormy_locAnalyzaDat, cz.Empty);

        /// <summary>
        /// Raised after a message's Printable flag is toggled, with the driver ID taken from the
        /// clicked row.
        /// </summary>
        public delegate void AetrMsgPrintebleChangedDelegate(long ID_RIDICI, AetrMessage msg);
        public delegate void OnSnapshotDelegate(DataIVTimeline timeline);
        /// <summary>
        /// Backing field for the explicit OnAetrMsgPrintebleChanged event;
        /// trvNormy_OnClickRowColumn invokes it directly.
        /// </summary>
        private AetrMsgPrintebleChangedDelegate OnAetrMsgPrintebleChangedDelegate;

        #region "Init"
        /// <summary>
        /// Unlike the parameterless constructor, this one does not subscribe to the timeline data's
        /// DataRemoved and OnSelectedDataChanged events and does not hide btnSnapshot, so with it
        /// those refreshes happen only through the public calls below.
        /// </summary>
        public DataIVNormy(bbLng lng)
            : base()
        {
            // Controls must exist before Localize walks them, so InitializeComponent runs first.
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public DataIVNormy()
            : base()
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // Removals refresh the message grid, and a change of selected data rebuilds the
            // position list and map.
            Timeline.Data.DataRemoved += Data_DataRemoved;
            Timeline.Data.DynamicContext.OnSelectedDataChanged += Data_DynamicContext_OnSelectedDataChanged;
            // The button starts hidden; ShowSnapshotButton can show it. F11 on the timeline still
            // raises OnSnapshot whether or not it is visible.
            btnSnapshot.Visible = false;
        }

        /// <summary>
        /// Receives the Timeline control itself when raised from the button or from F11.
        /// </summary>
        public event OnSnapshotDelegate OnSnapshot;
        public void ShowSnapshotButton(bool visible)
        {
            btnSnapshot.Visible = visible;
        }

        /// <summary>
        /// When true, selecting a row in trvNormy or trvMessageDetail leaves the timeline,
        /// counters, detail grid and law page untouched.
        /// </summary>
        private bool suspendGraphRangeChange= false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool SuspendGraphRangeChange
        {
            get { return suspendGraphRangeChange; }
            set { suspendGraphRangeChange = value; }
        }
        #endregion

        /// <summary>
        /// Pass-throughs to the timeline; CAS_OD and CAS_DO are the interval UpdateMessages filters
        /// against.
        /// </summary>
        public DataIVTimeLineData Data { get { return Timeline.Data; } }
        public DateTime CAS_OD { get { return Timeline.CAS_OD; } }
        public DateTime CAS_DO { get { return Timeline.CAS_DO; } }

        #region "add data"
        /// <summary>
        /// Order matters: the data is added first, then the message grid (which rebuilds the tree),
        /// the tree, the positions and finally the timeline repaint.
        /// </summary>
        public void DataAdd(bbDataIVRidic data, bool clearOther)
        {
            Data.Add(data, clearOther);
            UpdateMessages();
            UpdateMessageTree();
            UpdatePolohy();
            Timeline.Invalidate();
        }

        /// <summary>
        /// The card and vehicle overloads skip UpdatePolohy; their positions appear once the
        /// selected data changes.
        /// </summary>
        public void DataAdd(bbDataIVKKarta data, bool clearOther)
        {
            Data.Add(data, clearOther);
            UpdateMessages();
            UpdateMessageTree();
            Timeline.Invalidate();
        }

        public void DataAdd(bbDataIVVozidlo data, bool clearOther)
        {
            Data.Add(data, clearOther);
            UpdateMessages();
            UpdateMessageTree();
            Timeline.Invalidate();
        }
        #endregion

        void Data_DataRemoved()
        {
            // Rebuilds the message grid, and through it the message tree.
            UpdateMessages();
        }

        /// <summary>
        /// Clears all data and refreshes the grid and tree; it does not call UpdatePolohy itself.
        /// </summary>
        public void RemoveAll()
        {
            Data.RemoveAll();
            UpdateMessages();
            Timeline.Invalidate();
        }

        void Data_DynamicContext_OnSelectedDataChanged(DataIVTimeLineDynamicContext obj)
        {
            UpdatePolohy();
        }

        #region "messages search"
        /// <summary>
        /// Collects, from driver groups only, every AETR message overlapping the timeline range
        /// whose category button is checked. With the default state (only chkErrors checked) an
        /// error passes but a warning or info message is skipped. A message flagged both Error and
        /// Warning is dropped as soon as either of those buttons is off. Vehicle and card groups
        /// add nothing here.
        /// </summary>
        public void UpdateMessages()
        {
            List<DataIVMsgInfo> list = new List<DataIVMsgInfo>();
            foreach (var o in Data.Items)
            {
                //ridic
                if (o is DataIVTimeLineGroupRidic)
                {
                    DataIVTimeLineGroupRidic ridic = o as DataIVTimeLineGroupRidic;

                    foreach (var msg in ridic.Data.Aetr.Messages)
                    {
                        // Messages outside the timeline's current CAS_OD..CAS_DO window never
                        // reach the grid.
                        if (bbDataIVInterval.PrekryvajiSe(msg.CAS_OD, msg.CAS_DO, CAS_OD, CAS_DO))
                        {
                            if (chkErrors.Checked == false && msg.Error)
                                continue;
                            if (chkWarnings.Checked == false && msg.Warning)
                                continue;
                            if (chkInfo.Checked == false && msg.Info)
                                continue;

                            // The row keeps the driver's name and ID next to the message so the
                            // column-click handler can report the ID.
                            list.Add(new DataIVMsgInfo(ridic.Data.Ridic.STR_RIDIC, ridic.Data.Ridic.ID_RIDICI, msg));
                        }
                    }
                }
            }
            // Rows must be prepared after FromObjects for the new list to show.
            trvNormy.FromObjects(list);
            trvNormy.PrepareRows();
            UpdateMessageTree();
        }

        private void CasFilter_Changed(object sender, EventArgs e)
        {
            // Shared by the three toolbar buttons, so any toggle re-filters the whole grid.
            UpdateMessages();
        }

        #endregion

        #region "aetr messages"
        public event AetrMsgPrintebleChangedDelegate OnAetrMsgPrintebleChanged
        {
            add { OnAetrMsgPrintebleChangedDelegate += value; }
            remove { OnAetrMsgPrintebleChangedDelegate -= value; }
        }

        private void trvNormy_OnClickRowColumn(FastTreeListHeaderColumn  column)
        {
            // Only a click in the column bound to cz.sAnotator acts; other columns are ignored.
            if (column.DataConnection.PropertyName == cz.sAnotator)
            {
                DataIVMsgInfo dataMsg = trvNormy.SelectedRow.DataObject as DataIVMsgInfo;
                if (dataMsg == null) return;
                // Flips the flag, tells subscribers, then rebuilds the grid so the painter can
                // show the new state.
                dataMsg.Message.Printable = !dataMsg.Message.Printable;
                if (OnAetrMsgPrintebleChangedDelegate != null)
                {
                    OnAetrMsgPrintebleChangedDelegate(dataMsg.ID_RIDICI, dataMsg.Message);
                }
                UpdateMessages();
            }
        }

        /// <summary>
        /// Rows whose message is not printable get grey lines; other rows keep the grid's colours.
        /// </summary>
        private void trvNormy_OnPaintDataNode(FastTreeGridNode Node, bool selected, ref Color colorBack, ref Color colorFore, ref Color colorLines, ref Font _font)
        {
            DataIVMsgInfo dataMsg = Node.Row.DataObject as DataIVMsgInfo;
            if (dataMsg == null) return;
            if (dataMsg.Message.Printable == false)
            {
                colorLines = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Builds a path to a local HTML file from bbStorage.DocPath, cz parts, a two-letter
        /// language code and message.ZakonHtmlID, then navigates to it with an anchor built from
        /// ClanekOdstavecHtmlID. If the file does not exist the browser keeps its current page. Any
        /// exception is shown in a message box.
        /// </summary>
        private void OpenAetrMessageNormy(AetrMessage message)
        {
            try
            {
                string HtmlZakon;
                string HtmlChapterParagraphAnchor;
                string lng = cz.ru;
                // Takes the first two letters of the culture name, so "cs-CZ" gives "cs". A name
                // shorter than two characters throws, and lng keeps its cz.ru default.
                try { lng = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2); }
                catch { }
                HtmlZakon = bbStorage.DocPath + cz.bin + lng + cz.ZakonIII + message.ZakonHtmlID + cz.ZakonSuffix;

                HtmlChapterParagraphAnchor = cz.HtmlAnchorPrefix + message.ClanekOdstavecHtmlID;
                // Only an existing file is navigated to.
                if (System.IO.File.Exists(HtmlZakon))
                {
                    webApp.Navigate(HtmlZakon + HtmlChapterParagraphAnchor);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the detail grid with the message's DetailMessages and shows the violation text and
        /// local start and end times. Opening the law page comes last, and its exceptions are
        /// swallowed so the fields above stay filled.
        /// </summary>
        private void UpdateSelectedAetrMessage(AetrMessage message)
        {
            trvMessageDetail.FromObjects(message.DetailMessages);
            trvMessageDetail.PrepareRows();
            txtPoruseni.Text = message.ZakonClanekOdstavecPoruseni;
            txtCAS_OD.Text = message.CAS_OD.ToLocalTime().ToString();
            txtCAS_DO.Text = message.CAS_DO.ToLocalTime().ToString();
            try
            {
                this.OpenAetrMessageNormy(message);
            }
            catch { }
        }
        #endregion

        private void trvNormy_OnSelectRow(int col, FastTreeGridRow row)
        {
            // The flag is checked first, before anything on the timeline changes.
            if (this.SuspendGraphRangeChange) return;
            DataIVMsgInfo dataMsg = row.DataObject as DataIVMsgInfo;
            if (dataMsg == null) return;

            // The selection is set before SelectContextByAetrMessage and UpdateInfoAsync, because
            // UpdateInfoAsync reads the counter range from SelectionStart and SelectionEnd.
            Timeline.SelectionStart = dataMsg.Message.CAS_OD.ToLocalTime();
            Timeline.SelectionEnd = dataMsg.Message.CAS_DO.ToLocalTime();
            Timeline.Data.SelectContextByAetrMessage(dataMsg.Message);
            UpdateInfoAsync();

            // The view is narrowed to the message interval only after the counters are computed.
            Timeline.SetRange(dataMsg.Message.CAS_OD.ToLocalTime(), dataMsg.Message.CAS_DO.ToLocalTime(), 40);
            Timeline.Refresh();
            try
            {
                // While busy is set, trvMessageDetail_OnSelectRow returns at once, so no selection
                // raised during the refill can move the timeline. The finally block clears the
                // flag even if the refill throws.
                this.busy = true;
                UpdateSelectedAetrMessage(dataMsg.Message);
            }
            finally
            {
                this.busy = false;
            }
        }

        /// <summary>
        /// Does the same timeline work as trvNormy_OnSelectRow for a detail message, but leaves the
        /// detail grid and law page alone.
        /// </summary>
        private void trvMessageDetail_OnSelectRow(int col, FastTreeGridRow row)
        {
            if (this.busy) return;
            if (this.SuspendGraphRangeChange) return;
            AetrMessage message = row.DataObject as AetrMessage;
            if (message == null) return;

            Timeline.SelectionStart = message.CAS_OD.ToLocalTime();
            Timeline.SelectionEnd = message.CAS_DO.ToLocalTime();
            Timeline.Data.SelectContextByAetrMessage(message);
            UpdateInfoAsync();

            Timeline.SetRange(message.CAS_OD.ToLocalTime(), message.CAS_DO.ToLocalTime(), 40);
            Timeline.Refresh();
        }

        #region "add data messages"
        /// <summary>
        /// Adds one node per bbMessage, with the message in Tag so trvMessages_AfterSelect can read
        /// it back. The icon key defaults to "information" and is replaced by "warning" or "error"
        /// by type; these keys match names set on iListTachoscopeDigitach.
        /// </summary>
        private void AddMessages(TreeNode parentNode, IList messages)
        {
            foreach (bbMessage m in messages)
            {
                TreeNode node = new TreeNode(m.Text);
                node.Tag = m;

                string imageKey = "information";
                if (m.Type == bbMessage.enType.warning) imageKey = "warning";
                if (m.Type == bbMessage.enType.error) imageKey = "error";

                node.ImageKey = imageKey;
                node.SelectedImageKey = imageKey;
                node.StateImageKey = imageKey;

                parentNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Labels the node with the driver and adds a data-source child and an analysis child, each
        /// only when its collection is non-empty. msgCount grows by each collection's item count.
        /// </summary>
        private void AddDataIVRidicMessages(TreeNode node, bbDataIVRidic data, ref int msgCount)
        {
            node.Text = data.Ridic.ToString();
            string iconCode = "ridici_ridic";
            node.ImageKey = iconCode;
            node.SelectedImageKey = iconCode;
            node.StateImageKey = iconCode;

            if (data.DataMessages.Items.Count > 0)
            {
                msgCount += data.DataMessages.Items.Count;
                TreeNode nodeSource = new TreeNode((string)locZdrojeDat);
                iconCode = "datamessage";
                nodeSource.ImageKey = iconCode;
                nodeSource.SelectedImageKey = iconCode;
                nodeSource.StateImageKey = iconCode;
                node.Nodes.Add(nodeSource);
                this.AddMessages(nodeSource, data.DataMessages.Items);
            }

            //analyza
            if (data.Analyza.Items.Count > 0)
            {
                msgCount += data.Analyza.Items.Count;
                TreeNode nodeAnalyza = new TreeNode((string)locAnalyzaDat);
                iconCode = "analyza_normy";
                nodeAnalyza.ImageKey = iconCode;
                nodeAnalyza.SelectedImageKey = iconCode;
                nodeAnalyza.StateImageKey = iconCode;
                node.Nodes.Add(nodeAnalyza);
                this.AddMessages(nodeAnalyza, data.Analyza.Items);
            }
        }

        /// <summary>
        /// A vehicle gets only the analysis child, counted from Analyza.Messages.Items.
        /// </summary>
        private void AddDataIVVozidloMessages(TreeNode node, bbDataIVVozidlo data, ref int msgCount)
        {
            node.Text = data.Vozidlo.SPZ;
            string iconCode = "vozidlo";
            node.ImageKey = iconCode;
            node.SelectedImageKey = iconCode;
            node.StateImageKey = iconCode;

            //analyza
            if (data.Analyza.Messages.Items.Count > 0)
            {
                msgCount += data.Analyza.Messages.Items.Count;
                TreeNode nodeAnalyza = new TreeNode((string)locAnalyzaDat);
                iconCode = "analyza_normy";
                nodeAnalyza.ImageKey = iconCode;
                nodeAnalyza.SelectedImageKey = iconCode;
                nodeAnalyza.StateImageKey = iconCode;
                node.Nodes.Add(nodeAnalyza);
                this.AddMessages(nodeAnalyza, data.Analyza.Messages.Items);
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch: one top node per driver or vehicle group, kept only if
        /// it has children. The tab title becomes the localized prefix, a space, the count and a
        /// trailing space. For example, a driver with 3 source and 2 analysis messages plus a
        /// vehicle with 4 analysis messages gives 9.
        /// </summary>
        private void UpdateMessageTree()
        {
            int msgCount = 0;
            trvMessages.BeginUpdate();
            try
            {
                trvMessages.Nodes.Clear();
                foreach (var o in Data.Items)
                {
                    // One node serves both type checks; if neither matches, it has no children and
                    // is dropped.
                    TreeNode ridicNode = new TreeNode();

                    //ridic
                    if (o is DataIVTimeLineGroupRidic)
                    {
                        DataIVTimeLineGroupRidic ridic = o as DataIVTimeLineGroupRidic;
                        if (ridic != null && ridic.Data != null)
                        {
                            AddDataIVRidicMessages(ridicNode, ridic.Data, ref msgCount);
                        }
                    }

                    //vozidlo
                    if (o is DataIVTimeLineGroupVozidlo)
                    {
                        DataIVTimeLineGroupVozidlo vozidlo = o as DataIVTimeLineGroupVozidlo;
                        if (vozidlo != null && vozidlo.Data != null)
                        {
                            this.AddDataIVVozidloMessages(ridicNode, vozidlo.Data, ref msgCount);
                        }
                    }

                    if (ridicNode.Nodes.Count > 0) trvMessages.Nodes.Add(ridicNode);
                }
            }
            catch { }
            // This runs after the catch, so an exception part-way leaves a partial tree and count,
            // but the update is still ended.
            trvMessages.EndUpdate();
            tpMessages.Text = (string)locChybyAUpozorneni + " " + msgCount.ToString() + " ";
        }

        #endregion

        private void trvMessages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Group nodes carry no bbMessage in Tag and return here; only message leaves zoom the
            // timeline.
            if (trvMessages.SelectedNode == null) return;
            bbMessage msg = trvMessages.SelectedNode.Tag as bbMessage;
            if (msg == null) return;
            Timeline.SetRange(msg.Time.ToLocalTime(), msg.TimeEnd.ToLocalTime(), 40);
            Timeline.Refresh();
        }

        #region "DataCounter"
        /// <summary>
        /// Runs on the calling thread and fills the counter tab for the timeline selection. If
        /// SelectedItems is null it returns early, and every field keeps its previous value. The
        /// selection bounds pass through negT before summing, and each total is formatted with
        /// DateTimeToHHMMString.
        /// </summary>
        void UpdateInfoAsync()
        {
            var item = Data.DynamicContext.SelectedItems;
            var selectedResult = Data.DynamicContext.SelectedResult;
            if (item == null) return;

            txtRozsah_OD.Text = Timeline.SelectionStart.ToString();
            txtRozsah_DO.Text = Timeline.SelectionEnd.ToString();
            DateTime start = Data.DynamicContext.negT(Timeline.SelectionStart);
            DateTime stop = Data.DynamicContext.negT(Timeline.SelectionEnd);
            // Each field sums the listed cz categories over start..stop.
            txtRizeni.Text = Design.Text.DateTimeToHHMMString(item.Sum(start, stop, new[] { cz.JAZDA_CASE, cz.PSR_CASE_NADRAZENE }, cz.Empty));
            txtPrestavky.Text = Design.Text.DateTimeToHHMMString(item.Sum(start, stop, new[] { cz.PRESTAVKA_CASE, cz.KONEC_SMENY_DO }, cz.Empty));
            txtDojezdy.Text = Design.Text.DateTimeToHHMMString(item.Sum(start, stop, new[] { cz.DOJEZD_CASE, cz.DOJEZD_CASE_NADRAZENE }, cz.Empty));
            txtPrace.Text = Design.Text.DateTimeToHHMMString(item.Sum(start, stop, new[] { cz.PRACICINNOST_CASE }, cz.Empty));
            txtJizSluCas.Text = Design.Text.DateTimeToHHMMString(item.Sum(start, stop, new[] { cz.OPERACE_JIZDA_SLU }, cz.OPERACE_JIZDA_SLU));
            txtPSR.Text = Design.Text.DateTimeToHHMMString(item.Sum(start, stop, new[] { cz.PSR_CASE }, cz.Empty));
            // The interruption total adds selectedResult's own interval sum when a result is
            // selected.
            double tempPreruseniSouvislehoRizeni = item.Sum(start, stop, new[] { cz.PSR_PRERUSENI_CASE }, cz.Empty);
            if (selectedResult != null)
            {
                tempPreruseniSouvislehoRizeni += selectedResult.PreruseniSouvislehoRizeni.Sum(start, stop);
            }
            txtPreruseni.Text = Design.Text.DateTimeToHHMMString(tempPreruseniSouvislehoRizeni);
            // tempDepto first holds the break sum shown in txtPSRPrestavky, then is reset and
            // reused for BePrestavky in txtDepto. With no selected result, txtDepto therefore
            // shows a formatted zero.
            double tempDepto = item.Sum(start, stop, new[] { cz.PSR_PRESTAVKA_CASE }, cz.Empty);
            txtPSRPrestavky.Text = Design.Text.DateTimeToHHMMString(tempDepto);

            if (Data.DynamicContext.SelectedAetr != null)
            {
                double tempDobyNezname = Data.DynamicContext.SelectedAetr.DobyNezname.Sum(start, stop);
                txtDobyNezname.Text = Design.Text.DateTimeToHHMMString(tempDobyNezname);
                double tempManuals = Data.DynamicContext.SelectedAetr.Manuals.Sum(start, stop);
                txtManuals.Text = Design.Text.DateTimeToHHMMString(tempManuals);
            }
            else
            {
                // Without a selected AETR object these fields show the cz.EmptyHHMM text.
                txtDobyNezname.Text = cz.EmptyHHMM;
                txtManuals.Text = cz.EmptyHHMM;
            }

            tempDepto = 0d;
            if (selectedResult != null)
            {
                tempDepto += selectedResult.BePrestavky.Sum(start, stop);
            }
            txtDepto.Text = Design.Text.DateTimeToHHMMString(tempDepto);

            if (selectedResult != null)
            {
                txtTODS.Text = Design.Text.DateTimeToHHMMString(selectedResult.TODS.Sum(start, stop));
            }
            else
            {
                txtTODS.Text = cz.HHMM;
            }

            // A single AetrSum supplies three distance/time pairs: combined, Jiz and Slu.
            AetrSum AS = item.Sum(start, stop, cz.OPERACE_JIZDA_SLU);
            TimeSpan jizSluCasJizdy = AS.JizSluDrivingTime;
            double jizSluKm = AS.JizSluKm;

            txtJizSluKm.Text = Math.Round(jizSluKm).ToString() + cz.OS_Dig_L2_52;

            double dJizSluKmh = 0d;
            // Speed is km divided by hours, with zero time giving 0. For example, 150 km over 2 h
            // 30 min gives 60. Math.Round rounds halves to even, so 62.5 shows as 62.
            if (jizSluCasJizdy.TotalHours > 0) dJizSluKmh = jizSluKm / jizSluCasJizdy.TotalHours;
            txtJizSluKmh.Text = Math.Round(dJizSluKmh).ToString() + cz.OS_Dig_L2_51;

            // The same two locals are reused for the second pair, then for the third.
            jizSluCasJizdy = AS.JizDrivingTime;
            jizSluKm = AS.JizKm;

            txtJizKm.Text = Math.Round(jizSluKm).ToString() + cz.OS_Dig_L2_52;

            dJizSluKmh = 0d;
            if (jizSluCasJizdy.TotalHours > 0) dJizSluKmh = jizSluKm / jizSluCasJizdy.TotalHours;
            txtJizKmh.Text = Math.Round(dJizSluKmh).ToString() + cz.OS_Dig_L2_51;

            jizSluCasJizdy = AS.SluDrivingTime;
            jizSluKm = AS.SluKm;

            txtSluKm.Text = Math.Round(jizSluKm).ToString() + cz.OS_Dig_L2_52;

            dJizSluKmh = 0d;
            if (jizSluCasJizdy.TotalHours > 0) dJizSluKmh = jizSluKm / jizSluCasJizdy.TotalHours;
            txtSluKmh.Text = Math.Round(dJizSluKmh).ToString() + cz.OS_Dig_L2_51;

            if (selectedResult != null)
            {
                // Unconfirmed and confirmed totals come only from the selected result; otherwise
                // both boxes are set to cz.Empty.
                double tmpDojezdy = selectedResult.DojezdyNepotvrzene.Sum(start, stop);
                txtDojezdy1.Text = Design.Text.DateTimeToHHMMString(tmpDojezdy);
                tmpDojezdy = selectedResult.DojezdyPotvrzene.Sum(start, stop);
                txtDojezdy2.Text = Design.Text.DateTimeToHHMMString(tmpDojezdy);
            }
            else
            {
                txtDojezdy1.Text = cz.Empty;
                txtDojezdy2.Text = cz.Empty;
            }

            // The state list is rebuilt only for driver data; for a vehicle, listStat keeps its
            // previous contents.
            bbDataIVRidic dataIV = Data.DynamicContext.SelectedData as bbDataIVRidic;
            if (dataIV != null)
            {
                List<bbDataIVStaty.StatMinuty> stat = dataIV.Staty.GroupStatyMinuty(start, stop);
                listStat.BeginUpdate();
                listStat.Items.Clear();
                foreach (bbDataIVStaty.StatMinuty m in stat)
                {
                    listStat.Items.Add(m.Stat + cz.tab + Design.Text.DateTimeToHHMMString(m.Minuty));
                }
                listStat.EndUpdate();
            }
        }
        #endregion

        #region "DataCounter"
        /// <summary>
        /// Wired to Timeline.OnSelectionChange, so every selection change switches to the counter
        /// tab and recomputes.
        /// </summary>
        private void btnOkAll_Click(object sender, EventArgs e)
        {
            Tabs.SelectedTab = tpCounter;
            UpdateInfoAsync();
        }
        #endregion

        private void RaiseOnSnapshot(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            if (OnSnapshot != null)
            {
                OnSnapshot(Timeline);
            }
        }

        private void DataIVNormy_KeyDown(object sender, KeyEventArgs e)
        {
            // Wired to the timeline's KeyDown; F11 goes through the same path as the button.
            if (e.KeyCode == Keys.F11)
            {
                this.RaiseOnSnapshot(null, null);
            }
        }

        #region "map"
        /// <summary>
        /// The selected data as a vehicle, or null for anything else.
        /// </summary>
        private bbDataIVVozidlo getSelectedBbDataIVVozidlo
        {
            get
            {
                var o = Data.DynamicContext.SelectedData;
                if (o is bbDataIVVozidlo) return o as bbDataIVVozidlo;
                return null;
            }
        }

        private bbDataIVRidic getSelectedBbDataIVRidic
        {
            get
            {
                var o = Data.DynamicContext.SelectedData;
                if (o is bbDataIVRidic) return o as bbDataIVRidic;
                return null;
            }
        }

        /// <summary>
        /// Projects each displayed position to pixels, walking from the last index to the first. It
        /// stores PixelPos for the mouse hit test, joins points with red lines and fills 12-pixel
        /// dots. The dot at index 0 is red, the last one green and the rest orange; a single point
        /// is index 0 and also last, so it ends green.
        /// </summary>
        private void PaintPoints(Graphics g)
        {
            if (this.polohy == null) return;

            PointF lastPoint = new PointF(-1, -1);
            float psize = 12;
            string lastVozidlo = null;

            for (int i = this.polohy.Length - 1; i >= 0; i--)
            {
                PolohaInfo p = this.polohy[i];

                PointF pixels = mapMain.WorldToPixels(p.LON, p.LAT);
                this.polohy[i].PixelPos = pixels;

                Brush brush = Brushes.Orange;
                if (i == 0) brush = Brushes.Red;
                if (i == this.polohy.Length - 1) brush = Brushes.Green;

                // The first point drawn has no predecessor; after that, a line is drawn only when
                // the previous point has the same vehicle label.
                if (lastPoint.X != -1)
                {
                    if (lastVozidlo == null || lastVozidlo == p.Vozidlo)
                        g.DrawLine(Pens.Red, lastPoint.X, lastPoint.Y, pixels.X, pixels.Y);
                }
                lastVozidlo = p.Vozidlo;

                if (p == this.selectedPoint)
                {
                    // A 16-pixel sky-blue halo under the selected point's dot.
                    g.FillEllipse(Brushes.SkyBlue, pixels.X - psize / 2 - 2, pixels.Y - psize / 2 - 2, psize + 4, psize + 4);
                }

                g.FillEllipse(brush, pixels.X - psize / 2, pixels.Y - psize / 2, psize, psize);

                lastPoint = pixels;
            }

            // Drawn after all points, so this halo covers the selected dot, even when that point
            // is not in polohy.
            if (this.selectedPoint != null)
            {
                PolohaInfo p = this.selectedPoint;
                PointF pixels = mapMain.WorldToPixels(p.LON, p.LAT);
                g.FillEllipse(Brushes.SkyBlue, pixels.X - psize / 2 - 2, pixels.Y - psize / 2 - 2, psize + 4, psize + 4);
            }
        }

        private void mapMain_PaintToGraphics(Graphics g)
        {
            this.PaintPoints(g);
        }

        /// <summary>
        /// The point the time window is centred on and that gets the halo.
        /// </summary>
        PolohaInfo selectedPoint = null;

        /// <summary>
        /// Chooses the centre point from the grid selection, or the first listed position; with
        /// none, it clears polohy and returns. If more than one row is selected, exactly those rows
        /// are shown. Otherwise the window runs from From hours before to To hours after the point.
        /// With the defaults of 72 and 1 and a point at 10:00, that is 10:00 three days earlier
        /// through 11:00 the same day.
        /// </summary>
        private void UpdateMapAsync()
        {
            this.selectedPoint = trvPolohy.SelectedData as PolohaInfo;
            if (this.selectedPoint == null)
            {
                if (polohyList.Count > 0)
                {
                    this.selectedPoint = polohyList[0];
                }
                else
                {
                    // A null polohy makes painting and hovering do nothing.
                    polohy = null;
                    return;
                }
            }

            #region "hide polohy by time interval"
            if (trvPolohy.SelectedNodes.Count > 1)
            {
                List<PolohaInfo> data = new List<PolohaInfo>();
                foreach (FastTreeGridNode node in trvPolohy.SelectedNodes)
                {
                    PolohaInfo p = node.Row.DataObject as PolohaInfo;
                    if (p != null)
                    {
                        data.Add(p);
                    }
                }
                if (data.Count > 0)
                {
                    polohy = data.ToArray();
                    return;
                }
            }

            DateTime CAS_OD = selectedPoint.Cas.AddHours(-barShowHoursFrom.Value);
            DateTime CAS_DO = selectedPoint.Cas.AddHours(barShowHoursTo.Value);
            // The hour labels are refreshed only on this path, not for a multi-row selection.
            lbShowHoursTo.Text = barShowHoursTo.Value.ToString() + cz.OS_Dig_L2_37;
            lbShowHoursFrom.Text = barShowHoursFrom.Value.ToString() + cz.OS_Dig_L2_37;
            polohy = polohyList.Where(x => x.Cas >= CAS_OD && x.Cas <= CAS_DO).ToArray();
            #endregion
        }

        /// <summary>
        /// Rebuilds polohyList from the selected vehicle's positions, labelled with its SPZ, or the
        /// selected driver's, labelled with STR_RIDIC. It then sorts with PolohaInfo's own
        /// ordering, refills the grid, recomputes the displayed subset and repaints the map.
        /// </summary>
        private void UpdatePolohy()
        {
            polohyList.Clear();

            bbDataIVVozidlo vozidlo = getSelectedBbDataIVVozidlo;
            if (vozidlo != null)
            {
                foreach (bbDigitachPolohaVozidla poloha in vozidlo.Polohy.Items)
                {
                    polohyList.Add(new PolohaInfo(poloha, vozidlo.Vozidlo.SPZ));
                }
            }

            bbDataIVRidic ridic = getSelectedBbDataIVRidic;
            if (ridic != null)
            {
                foreach (bbDigitachPolohaRidice poloha in ridic.Polohy.Items)
                {
                    polohyList.Add(new PolohaInfo(poloha, ridic.Ridic.STR_RIDIC));
                }
            }

            polohyList.Sort();
            trvPolohy.FromObjects(polohyList);
            trvPolohy.PrepareRows();
            UpdateMapAsync();
            mapMain.Invalidate();
        }

        /// <summary>
        /// polohyList holds every position of the selection; polohy is the subset drawn and
        /// hit-tested.
        /// </summary>
        List<PolohaInfo> polohyList = new List<PolohaInfo>();
        PolohaInfo[] polohy = null;

        /// <summary>
        /// Shared by both track bars; either one recomputes the window and repaints.
        /// </summary>
        private void barShowHoursFrom_ValueChanged(object sender, EventArgs e)
        {
            UpdateMapAsync();
            mapMain.Invalidate();
        }

        /// <summary>
        /// Uses the PixelPos values from the last paint and shows the first point in polohy closer
        /// than 10 pixels. With the mouse at (100,100) and a point at (106,108) the distance is
        /// exactly 10, so that point does not match. With no match the label is cleared.
        /// </summary>
        private void mapMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (polohy == null) return;
            foreach (var point in polohy)
            {
                Vector2 v = new Vector2(e.X - point.PixelPos.X, e.Y - point.PixelPos.Y);
                float l = v.Length();
                if (l < 10)
                {
                    lbMote.Text = point.ToString();
                    return;
                }
            }
            lbMote.Text = cz.Empty;
        }
        #endregion

        #region "Doprava"
        /// <summary>
        /// Any column click re-centres the window, moves the map to the chosen point and switches
        /// to the map tab.
        /// </summary>
        private void trvPolohy_OnClickRowColumn(FastTreeListHeaderColumn column)
        {
            UpdateMapAsync();
            if (selectedPoint != null)
            {
                mapMain.Navigate(selectedPoint.LAT, selectedPoint.LON, false);
            }
            tabPageMessages.SelectedTab = tpMapa2;
            mapMain.Invalidate();
        }
        #endregion

        /// <summary>
        /// Set only around UpdateSelectedAetrMessage in trvNormy_OnSelectRow.
        /// </summary>
        bool busy = false;
    }
}
