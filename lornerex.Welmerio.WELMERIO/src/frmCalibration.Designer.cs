namespace lornerex.Welmerio.WELMERIO
{
	partial class frmCalibration
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibration));
			lornerex.Libs.Ctrls.TreeListHeaderColumn colDate = new lornerex.Libs.Ctrls.TreeListHeaderColumn();
			lornerex.Libs.Ctrls.TreeListHeaderColumn colTime = new lornerex.Libs.Ctrls.TreeListHeaderColumn();
			lornerex.Libs.Ctrls.TreeListHeaderColumn colPurpose = new lornerex.Libs.Ctrls.TreeListHeaderColumn();
			lornerex.Libs.Ctrls.TreeListHeaderColumn colRegNum = new lornerex.Libs.Ctrls.TreeListHeaderColumn();
			lornerex.Libs.Ctrls.TreeListHeaderColumn colWorkshop = new lornerex.Libs.Ctrls.TreeListHeaderColumn();
			lornerex.Libs.Ctrls.TreeListHeaderColumn colVIN = new lornerex.Libs.Ctrls.TreeListHeaderColumn();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbView = new System.Windows.Forms.ToolStripButton();
			this.tsbCancel = new System.Windows.Forms.ToolStripButton();
			this.tsbSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSearch = new System.Windows.Forms.ToolStripButton();
			this.tsbSearchStart = new System.Windows.Forms.ToolStripButton();
			this.tsbSearchEnd = new System.Windows.Forms.ToolStripButton();
			this.tsbSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbExcel = new System.Windows.Forms.ToolStripButton();
			this.tcList = new System.Windows.Forms.TabControl();
			this.tpList = new System.Windows.Forms.TabPage();
			this.tlList = new lornerex.Libs.Ctrls.TreeList();
			this.gbFilter = new System.Windows.Forms.GroupBox();
			this.reCar = new lornerex.Libs.DB.Ctrls.bbDBRefBox();
			this.reRidic = new lornerex.Libs.DB.Ctrls.bbDBRefBox();
			this.dtmTo = new System.Windows.Forms.DateTimePicker();
			this.dtmOd = new System.Windows.Forms.DateTimePicker();
			this.lblFilter1 = new System.Windows.Forms.Label();
			this.lblFilter2 = new System.Windows.Forms.Label();
			this.lblFilter3 = new System.Windows.Forms.Label();
			this.lblFilter4 = new System.Windows.Forms.Label();
			this.tcDetail = new System.Windows.Forms.TabControl();
			this.tpDetail = new System.Windows.Forms.TabPage();
			this.lblDetail1 = new System.Windows.Forms.Label();
			this.lblDetail2 = new System.Windows.Forms.Label();
			this.lblDetail3 = new System.Windows.Forms.Label();
			this.lblDetail4 = new System.Windows.Forms.Label();
			this.lblDetail5 = new System.Windows.Forms.Label();
			this.lblDetail6 = new System.Windows.Forms.Label();
			this.lblDetail7 = new System.Windows.Forms.Label();
			this.lblDetail8 = new System.Windows.Forms.Label();
			this.lblDetail9 = new System.Windows.Forms.Label();
			this.lblDetail10 = new System.Windows.Forms.Label();
			this.lblDetail11 = new System.Windows.Forms.Label();
			this.lblDetail12 = new System.Windows.Forms.Label();
			this.lblDetail13 = new System.Windows.Forms.Label();
			this.lblDetail14 = new System.Windows.Forms.Label();
			this.lblDetail15 = new System.Windows.Forms.Label();
			this.lblDetail16 = new System.Windows.Forms.Label();
			this.lblDetail17 = new System.Windows.Forms.Label();
			this.lblDetail18 = new System.Windows.Forms.Label();
			this.lblDetail19 = new System.Windows.Forms.Label();
			this.lblDetail20 = new System.Windows.Forms.Label();
			this.lblDetail21 = new System.Windows.Forms.Label();
			this.txtRegNat = new System.Windows.Forms.TextBox();
			this.txtRegNum = new System.Windows.Forms.TextBox();
			this.txtWorkAddress = new System.Windows.Forms.TextBox();
			this.txtWorkName = new System.Windows.Forms.TextBox();
			this.txtPrp = new System.Windows.Forms.TextBox();
			this.txtPlaštěSize = new System.Windows.Forms.TextBox();
			this.txtCasoveNov = new System.Windows.Forms.TextBox();
			this.txtNewOdom = new System.Windows.Forms.TextBox();
			this.txtWorkCardNat = new System.Windows.Forms.TextBox();
			this.txtWorkCardExpire = new System.Windows.Forms.TextBox();
			this.txtWorkCardNum = new System.Windows.Forms.TextBox();
			this.txtVuSN = new System.Windows.Forms.TextBox();
			this.txtSeSN = new System.Windows.Forms.TextBox();
			this.txtVuPN = new System.Windows.Forms.TextBox();
			this.txtOldDate = new System.Windows.Forms.TextBox();
			this.txtOldOdom = new System.Windows.Forms.TextBox();
			this.txtSpd = new System.Windows.Forms.TextBox();
			this.txtOb = new System.Windows.Forms.TextBox();
			this.txtK = new System.Windows.Forms.TextBox();
			this.txtW = new System.Windows.Forms.TextBox();
			this.txtVIN = new System.Windows.Forms.TextBox();
			this.splitter = new System.Windows.Forms.Splitter();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.sfdExport = new System.Windows.Forms.SaveFileDialog();
			this.tsMain.SuspendLayout();
			this.tcList.SuspendLayout();
			this.tpList.SuspendLayout();
			this.gbFilter.SuspendLayout();
			this.tcDetail.SuspendLayout();
			this.tpDetail.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsMain
			// 
			resources.ApplyResources(this.tsMain, "tsMain");
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsbView,
				this.tsbCancel,
				this.tsbSep1,
				this.tsbSearch,
				this.tsbSearchStart,
				this.tsbSearchEnd,
				this.tsbSep2,
				this.tsbExcel});
			this.tsMain.Name = "tsMain";
			// 
			// tsbView
			// 
			this.tsbView.AutoToolTip = false;
			resources.ApplyResources(this.tsbView, "tsbView");
			this.tsbView.Name = "tsbView";
			this.tsbView.Click += new System.EventHandler(this.bt_Click);
			// 
			// tsbCancel
			// 
			this.tsbCancel.AutoToolTip = false;
			resources.ApplyResources(this.tsbCancel, "tsbCancel");
			this.tsbCancel.Name = "tsbCancel";
			this.tsbCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// tsbSep1
			// 
			this.tsbSep1.Name = "tsbSep1";
			resources.ApplyResources(this.tsbSep1, "tsbSep1");
			// 
			// tsbSearch
			// 
			this.tsbSearch.AutoToolTip = false;
			resources.ApplyResources(this.tsbSearch, "tsbSearch");
			this.tsbSearch.Name = "tsbSearch";
			this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
			// 
			// tsbSearchStart
			// 
			this.tsbSearchStart.AutoToolTip = false;
			resources.ApplyResources(this.tsbSearchStart, "tsbSearchStart");
			this.tsbSearchStart.Name = "tsbSearchStart";
			this.tsbSearchStart.Click += new System.EventHandler(this.tsbSearchStart_Click);
			// 
			// tsbSearchEnd
			// 
			this.tsbSearchEnd.AutoToolTip = false;
			resources.ApplyResources(this.tsbSearchEnd, "tsbSearchEnd");
			this.tsbSearchEnd.Name = "tsbSearchEnd";
			this.tsbSearchEnd.Click += new System.EventHandler(this.frmArticles_Load);
			// 
			// tsbSep2
			// 
			this.tsbSep2.Name = "tsbSep2";
			resources.ApplyResources(this.tsbSep2, "tsbSep2");
			// 
			// tsbExcel
			// 
			this.tsbExcel.AutoToolTip = false;
			resources.ApplyResources(this.tsbExcel, "tsbExcel");
			this.tsbExcel.Name = "tsbExcel";
			this.tsbExcel.Click += new System.EventHandler(this.tsbExcel_Click);
			// 
			// tcList
			// 
			this.tcList.Controls.Add(this.tpList);
			resources.ApplyResources(this.tcList, "tcList");
			this.tcList.Name = "tcList";
			this.tcList.SelectedIndex = 0;
			// 
			// tpList
			// 
			this.tpList.Controls.Add(this.tlList);
			this.tpList.Controls.Add(this.gbFilter);
			resources.ApplyResources(this.tpList, "tpList");
			this.tpList.Name = "tpList";
			this.tpList.UseVisualStyleBackColor = true;
			// 
			// tlList
			// 
			this.tlList.BackColor = System.Drawing.SystemColors.Window;
			colDate.Ascending = true;
			colDate.Autosize = false;
			colDate.DateTimeToLocalTime = false;
			colDate.FilterColor = System.Drawing.Color.SkyBlue;
			colDate.FilterStyle = "";
			colDate.Fixed = false;
			colDate.Group = false;
			colDate.GroupDisableClose = false;
			colDate.GroupValueColor = System.Drawing.SystemColors.ControlText;
			colDate.GUID = "00000000-0000-0000-0000-000000000001";
			colDate.ImageClosedGroup = null;
			colDate.ImageOpenedGroup = null;
			colDate.NoClip = false;
			colDate.PropName = "UTC_DATUM";
			resources.ApplyResources(colDate, "colDate");
			colDate.TextColor = System.Drawing.SystemColors.ControlText;
			colDate.ValueFormatString = "g";
			colDate.ValueImages = null;
			colDate.Visible = true;
			colDate.Width = 128;
			colTime.Ascending = true;
			colTime.Autosize = false;
			colTime.DateTimeToLocalTime = false;
			colTime.FilterColor = System.Drawing.Color.SkyBlue;
			colTime.FilterStyle = "";
			colTime.Fixed = false;
			colTime.Group = false;
			colTime.GroupDisableClose = false;
			colTime.GroupValueColor = System.Drawing.SystemColors.ControlText;
			colTime.GUID = "00000000-0000-0000-0000-000000000002";
			colTime.ImageClosedGroup = null;
			colTime.ImageOpenedGroup = null;
			colTime.NoClip = false;
			colTime.PropName = "NEW_TIME_VALUE";
			resources.ApplyResources(colTime, "colTime");
			colTime.TextColor = System.Drawing.SystemColors.ControlText;
			colTime.ValueFormatString = "g";
			colTime.ValueImages = null;
			colTime.Visible = true;
			colTime.Width = 128;
			colPurpose.Ascending = true;
			colPurpose.Autosize = false;
			colPurpose.DateTimeToLocalTime = false;
			colPurpose.FilterColor = System.Drawing.Color.SkyBlue;
			colPurpose.FilterStyle = "";
			colPurpose.Fixed = false;
			colPurpose.Group = false;
			colPurpose.GroupDisableClose = false;
			colPurpose.GroupValueColor = System.Drawing.SystemColors.ControlText;
			colPurpose.GUID = "00000000-0000-0000-0000-000000000003";
			colPurpose.ImageClosedGroup = null;
			colPurpose.ImageOpenedGroup = null;
			colPurpose.NoClip = false;
			colPurpose.PropName = "CALIBRATION_PURPOSE_STR";
			resources.ApplyResources(colPurpose, "colPurpose");
			colPurpose.TextColor = System.Drawing.SystemColors.ControlText;
			colPurpose.ValueImages = null;
			colPurpose.Visible = true;
			colPurpose.Width = 150;
			colRegNum.Ascending = true;
			colRegNum.Autosize = false;
			colRegNum.DateTimeToLocalTime = false;
			colRegNum.FilterColor = System.Drawing.Color.SkyBlue;
			colRegNum.FilterStyle = "";
			colRegNum.Fixed = false;
			colRegNum.Group = false;
			colRegNum.GroupDisableClose = false;
			colRegNum.GroupValueColor = System.Drawing.SystemColors.ControlText;
			colRegNum.GUID = "00000000-0000-0000-0000-000000000004";
			colRegNum.ImageClosedGroup = null;
			colRegNum.ImageOpenedGroup = null;
			colRegNum.NoClip = false;
			colRegNum.PropName = "VEHICLE_REGISTRATION_NUMBER";
			resources.ApplyResources(colRegNum, "colRegNum");
			colRegNum.TextColor = System.Drawing.SystemColors.ControlText;
			colRegNum.ValueImages = null;
			colRegNum.Visible = true;
			colRegNum.Width = 64;
			colWorkshop.Ascending = true;
			colWorkshop.Autosize = false;
			colWorkshop.DateTimeToLocalTime = false;
			colWorkshop.FilterColor = System.Drawing.Color.SkyBlue;
			colWorkshop.FilterStyle = "";
			colWorkshop.Fixed = false;
			colWorkshop.Group = false;
			colWorkshop.GroupDisableClose = false;
			colWorkshop.GroupValueColor = System.Drawing.SystemColors.ControlText;
			colWorkshop.GUID = "00000000-0000-0000-0000-000000000005";
			colWorkshop.ImageClosedGroup = null;
			colWorkshop.ImageOpenedGroup = null;
			colWorkshop.NoClip = false;
			colWorkshop.PropName = "WORKSHOP_NAME";
			resources.ApplyResources(colWorkshop, "colWorkshop");
			colWorkshop.TextColor = System.Drawing.SystemColors.ControlText;
			colWorkshop.ValueImages = null;
			colWorkshop.Visible = true;
			colWorkshop.Width = 128;
			colVIN.Ascending = true;
			colVIN.Autosize = true;
			colVIN.DateTimeToLocalTime = false;
			colVIN.FilterColor = System.Drawing.Color.SkyBlue;
			colVIN.FilterStyle = "";
			colVIN.Fixed = false;
			colVIN.Group = false;
			colVIN.GroupDisableClose = false;
			colVIN.GroupValueColor = System.Drawing.SystemColors.ControlText;
			colVIN.GUID = "00000000-0000-0000-0000-000000000006";
			colVIN.ImageClosedGroup = null;
			colVIN.ImageOpenedGroup = null;
			colVIN.NoClip = false;
			colVIN.PropName = "VEHICLE_IDENTIFICATION_NUMBER";
			resources.ApplyResources(colVIN, "colVIN");
			colVIN.TextColor = System.Drawing.SystemColors.ControlText;
			colVIN.ValueImages = null;
			colVIN.Visible = true;
			colVIN.Width = 64;
			this.tlList.Columns = new lornerex.Libs.Ctrls.TreeListHeaderColumn[] {
				colDate,
				colTime,
				colPurpose,
				colRegNum,
				colWorkshop,
				colVIN};
			this.tlList.DataRowStyles = null;
			resources.ApplyResources(this.tlList, "tlList");
			this.tlList.DynamicFilter = true;
			this.tlList.FontStyles = null;
			this.tlList.Name = "tlList";
			this.tlList.RowHeight = 16;
			this.tlList.SelectedIndex = 0;
			this.tlList.UseFilter = true;
			this.tlList.OnSelectRow += new lornerex.Libs.Ctrls.TreeList.TreeListOnSelectRow(this.tlList_OnSelectRow);
			// 
			// gbFilter
			// 
			this.gbFilter.BackColor = System.Drawing.Color.Transparent;
			this.gbFilter.Controls.Add(this.reCar);
			this.gbFilter.Controls.Add(this.reRidic);
			this.gbFilter.Controls.Add(this.dtmTo);
			this.gbFilter.Controls.Add(this.dtmOd);
			this.gbFilter.Controls.Add(this.lblFilter1);
			this.gbFilter.Controls.Add(this.lblFilter2);
			this.gbFilter.Controls.Add(this.lblFilter3);
			this.gbFilter.Controls.Add(this.lblFilter4);
			resources.ApplyResources(this.gbFilter, "gbFilter");
			this.gbFilter.ForeColor = System.Drawing.SystemColors.Highlight;
			this.gbFilter.Name = "gbFilter";
			this.gbFilter.TabStop = false;
			// 
			// reCar
			// 
			this.reCar.DBValue = 0L;
			this.reCar.EnabledClear = true;
			this.reCar.EnabledReference = true;
			resources.ApplyResources(this.reCar, "reCar");
			this.reCar.Name = "reCar";
			this.reCar.ReadOnly = true;
			this.reCar.RefButtonClick += new System.EventHandler(this.reCar_RefButtonClick);
			// 
			// reRidic
			// 
			this.reRidic.DBValue = 0L;
			this.reRidic.EnabledClear = true;
			this.reRidic.EnabledReference = true;
			resources.ApplyResources(this.reRidic, "reRidic");
			this.reRidic.Name = "reRidic";
			this.reRidic.ReadOnly = true;
			this.reRidic.RefButtonClick += new System.EventHandler(this.reRidic_RefButtonClick);
			// 
			// dtmTo
			// 
			resources.ApplyResources(this.dtmTo, "dtmTo");
			this.dtmTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmTo.Name = "dtmTo";
			// 
			// dtmOd
			// 
			resources.ApplyResources(this.dtmOd, "dtmOd");
			this.dtmOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtmOd.Name = "dtmOd";
			// 
			// lblFilter1
			// 
			resources.ApplyResources(this.lblFilter1, "lblFilter1");
			this.lblFilter1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFilter1.Name = "lblFilter1";
			// 
			// lblFilter2
			// 
			resources.ApplyResources(this.lblFilter2, "lblFilter2");
			this.lblFilter2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFilter2.Name = "lblFilter2";
			// 
			// lblFilter3
			// 
			resources.ApplyResources(this.lblFilter3, "lblFilter3");
			this.lblFilter3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFilter3.Name = "lblFilter3";
			// 
			// lblFilter4
			// 
			resources.ApplyResources(this.lblFilter4, "lblFilter4");
			this.lblFilter4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblFilter4.Name = "lblFilter4";
			// 
			// tcDetail
			// 
			this.tcDetail.Controls.Add(this.tpDetail);
			resources.ApplyResources(this.tcDetail, "tcDetail");
			this.tcDetail.Name = "tcDetail";
			this.tcDetail.SelectedIndex = 0;
			// 
			// tpDetail
			// 
			this.tpDetail.Controls.Add(this.lblDetail1);
			this.tpDetail.Controls.Add(this.lblDetail2);
			this.tpDetail.Controls.Add(this.lblDetail3);
			this.tpDetail.Controls.Add(this.lblDetail4);
			this.tpDetail.Controls.Add(this.lblDetail5);
			this.tpDetail.Controls.Add(this.lblDetail6);
			this.tpDetail.Controls.Add(this.lblDetail7);
			this.tpDetail.Controls.Add(this.lblDetail8);
			this.tpDetail.Controls.Add(this.lblDetail9);
			this.tpDetail.Controls.Add(this.lblDetail10);
			this.tpDetail.Controls.Add(this.lblDetail11);
			this.tpDetail.Controls.Add(this.lblDetail12);
			this.tpDetail.Controls.Add(this.lblDetail13);
			this.tpDetail.Controls.Add(this.lblDetail14);
			this.tpDetail.Controls.Add(this.lblDetail15);
			this.tpDetail.Controls.Add(this.lblDetail16);
			this.tpDetail.Controls.Add(this.lblDetail17);
			this.tpDetail.Controls.Add(this.lblDetail18);
			this.tpDetail.Controls.Add(this.lblDetail19);
			this.tpDetail.Controls.Add(this.lblDetail20);
			this.tpDetail.Controls.Add(this.lblDetail21);
			this.tpDetail.Controls.Add(this.txtRegNat);
			this.tpDetail.Controls.Add(this.txtRegNum);
			this.tpDetail.Controls.Add(this.txtWorkAddress);
			this.tpDetail.Controls.Add(this.txtWorkName);
			this.tpDetail.Controls.Add(this.txtPrp);
			this.tpDetail.Controls.Add(this.txtPlaštěSize);
			this.tpDetail.Controls.Add(this.txtCasoveNov);
			this.tpDetail.Controls.Add(this.txtNewOdom);
			this.tpDetail.Controls.Add(this.txtWorkCardNat);
			this.tpDetail.Controls.Add(this.txtWorkCardExpire);
			this.tpDetail.Controls.Add(this.txtWorkCardNum);
			this.tpDetail.Controls.Add(this.txtVuSN);
			this.tpDetail.Controls.Add(this.txtSeSN);
			this.tpDetail.Controls.Add(this.txtVuPN);
			this.tpDetail.Controls.Add(this.txtOldDate);
			this.tpDetail.Controls.Add(this.txtOldOdom);
			this.tpDetail.Controls.Add(this.txtSpd);
			this.tpDetail.Controls.Add(this.txtOb);
			this.tpDetail.Controls.Add(this.txtK);
			this.tpDetail.Controls.Add(this.txtW);
			this.tpDetail.Controls.Add(this.txtVIN);
			resources.ApplyResources(this.tpDetail, "tpDetail");
			this.tpDetail.Name = "tpDetail";
			this.tpDetail.UseVisualStyleBackColor = true;
			// 
			// lblDetail1
			// 
			resources.ApplyResources(this.lblDetail1, "lblDetail1");
			this.lblDetail1.Name = "lblDetail1";
			// 
			// lblDetail2
			// 
			resources.ApplyResources(this.lblDetail2, "lblDetail2");
			this.lblDetail2.Name = "lblDetail2";
			// 
			// lblDetail3
			// 
			resources.ApplyResources(this.lblDetail3, "lblDetail3");
			this.lblDetail3.Name = "lblDetail3";
			// 
			// lblDetail4
			// 
			resources.ApplyResources(this.lblDetail4, "lblDetail4");
			this.lblDetail4.Name = "lblDetail4";
			// 
			// lblDetail5
			// 
			resources.ApplyResources(this.lblDetail5, "lblDetail5");
			this.lblDetail5.Name = "lblDetail5";
			// 
			// lblDetail6
			// 
			resources.ApplyResources(this.lblDetail6, "lblDetail6");
			this.lblDetail6.Name = "lblDetail6";
			// 
			// lblDetail7
			// 
			resources.ApplyResources(this.lblDetail7, "lblDetail7");
			this.lblDetail7.Name = "lblDetail7";
			// 
			// lblDetail8
			// 
			resources.ApplyResources(this.lblDetail8, "lblDetail8");
			this.lblDetail8.Name = "lblDetail8";
			// 
			// lblDetail9
			// 
			resources.ApplyResources(this.lblDetail9, "lblDetail9");
			this.lblDetail9.Name = "lblDetail9";
			// 
			// lblDetail10
			// 
			resources.ApplyResources(this.lblDetail10, "lblDetail10");
			this.lblDetail10.Name = "lblDetail10";
			// 
			// lblDetail11
			// 
			resources.ApplyResources(this.lblDetail11, "lblDetail11");
			this.lblDetail11.Name = "lblDetail11";
			// 
			// lblDetail12
			// 
			resources.ApplyResources(this.lblDetail12, "lblDetail12");
			this.lblDetail12.Name = "lblDetail12";
			// 
			// lblDetail13
			// 
			resources.ApplyResources(this.lblDetail13, "lblDetail13");
			this.lblDetail13.Name = "lblDetail13";
			// 
			// lblDetail14
			// 
			resources.ApplyResources(this.lblDetail14, "lblDetail14");
			this.lblDetail14.Name = "lblDetail14";
			// 
			// lblDetail15
			// 
			resources.ApplyResources(this.lblDetail15, "lblDetail15");
			this.lblDetail15.Name = "lblDetail15";
			// 
			// lblDetail16
			// 
			resources.ApplyResources(this.lblDetail16, "lblDetail16");
			this.lblDetail16.Name = "lblDetail16";
			// 
			// lblDetail17
			// 
			resources.ApplyResources(this.lblDetail17, "lblDetail17");
			this.lblDetail17.Name = "lblDetail17";
			// 
			// lblDetail18
			// 
			resources.ApplyResources(this.lblDetail18, "lblDetail18");
			this.lblDetail18.Name = "lblDetail18";
			// 
			// lblDetail19
			// 
			resources.ApplyResources(this.lblDetail19, "lblDetail19");
			this.lblDetail19.Name = "lblDetail19";
			// 
			// lblDetail20
			// 
			resources.ApplyResources(this.lblDetail20, "lblDetail20");
			this.lblDetail20.Name = "lblDetail20";
			// 
			// lblDetail21
			// 
			resources.ApplyResources(this.lblDetail21, "lblDetail21");
			this.lblDetail21.Name = "lblDetail21";
			// 
			// txtRegNat
			// 
			resources.ApplyResources(this.txtRegNat, "txtRegNat");
			this.txtRegNat.Name = "txtRegNat";
			this.txtRegNat.ReadOnly = true;
			// 
			// txtRegNum
			// 
			resources.ApplyResources(this.txtRegNum, "txtRegNum");
			this.txtRegNum.Name = "txtRegNum";
			this.txtRegNum.ReadOnly = true;
			// 
			// txtWorkAddress
			// 
			resources.ApplyResources(this.txtWorkAddress, "txtWorkAddress");
			this.txtWorkAddress.Name = "txtWorkAddress";
			this.txtWorkAddress.ReadOnly = true;
			// 
			// txtWorkName
			// 
			resources.ApplyResources(this.txtWorkName, "txtWorkName");
			this.txtWorkName.Name = "txtWorkName";
			this.txtWorkName.ReadOnly = true;
			// 
			// txtPrp
			// 
			resources.ApplyResources(this.txtPrp, "txtPrp");
			this.txtPrp.Name = "txtPrp";
			this.txtPrp.ReadOnly = true;
			// 
			// txtPlaštěSize
			// 
			resources.ApplyResources(this.txtPlaštěSize, "txtPlaštěSize");
			this.txtPlaštěSize.Name = "txtPlaštěSize";
			this.txtPlaštěSize.ReadOnly = true;
			// 
			// txtCasoveNov
			// 
			resources.ApplyResources(this.txtCasoveNov, "txtCasoveNov");
			this.txtCasoveNov.Name = "txtCasoveNov";
			this.txtCasoveNov.ReadOnly = true;
			// 
			// txtNewOdom
			// 
			resources.ApplyResources(this.txtNewOdom, "txtNewOdom");
			this.txtNewOdom.Name = "txtNewOdom";
			this.txtNewOdom.ReadOnly = true;
			// 
			// txtWorkCardNat
			// 
			resources.ApplyResources(this.txtWorkCardNat, "txtWorkCardNat");
			this.txtWorkCardNat.Name = "txtWorkCardNat";
			this.txtWorkCardNat.ReadOnly = true;
			// 
			// txtWorkCardExpire
			// 
			resources.ApplyResources(this.txtWorkCardExpire, "txtWorkCardExpire");
			this.txtWorkCardExpire.Name = "txtWorkCardExpire";
			this.txtWorkCardExpire.ReadOnly = true;
			// 
			// txtWorkCardNum
			// 
			resources.ApplyResources(this.txtWorkCardNum, "txtWorkCardNum");
			this.txtWorkCardNum.Name = "txtWorkCardNum";
			this.txtWorkCardNum.ReadOnly = true;
			// 
			// txtVuSN
			// 
			resources.ApplyResources(this.txtVuSN, "txtVuSN");
			this.txtVuSN.Name = "txtVuSN";
			this.txtVuSN.ReadOnly = true;
			// 
			// txtSeSN
			// 
			resources.ApplyResources(this.txtSeSN, "txtSeSN");
			this.txtSeSN.Name = "txtSeSN";
			this.txtSeSN.ReadOnly = true;
			// 
			// txtVuPN
			// 
			resources.ApplyResources(this.txtVuPN, "txtVuPN");
			this.txtVuPN.Name = "txtVuPN";
			this.txtVuPN.ReadOnly = true;
			// 
			// txtOldDate
			// 
			resources.ApplyResources(this.txtOldDate, "txtOldDate");
			this.txtOldDate.Name = "txtOldDate";
			this.txtOldDate.ReadOnly = true;
			// 
			// txtOldOdom
			// 
			resources.ApplyResources(this.txtOldOdom, "txtOldOdom");
			this.txtOldOdom.Name = "txtOldOdom";
			this.txtOldOdom.ReadOnly = true;
			// 
			// txtSpd
			// 
			resources.ApplyResources(this.txtSpd, "txtSpd");
			this.txtSpd.Name = "txtSpd";
			this.txtSpd.ReadOnly = true;
			// 
			// txtOb
			// 
			resources.ApplyResources(this.txtOb, "txtOb");
			this.txtOb.Name = "txtOb";
			this.txtOb.ReadOnly = true;
			// 
			// txtK
			// 
			resources.ApplyResources(this.txtK, "txtK");
			this.txtK.Name = "txtK";
			this.txtK.ReadOnly = true;
			// 
			// txtW
			// 
			resources.ApplyResources(this.txtW, "txtW");
			this.txtW.Name = "txtW";
			this.txtW.ReadOnly = true;
			// 
			// txtVIN
			// 
			resources.ApplyResources(this.txtVIN, "txtVIN");
			this.txtVIN.Name = "txtVIN";
			this.txtVIN.ReadOnly = true;
			// 
			// splitter
			// 
			resources.ApplyResources(this.splitter, "splitter");
			this.splitter.Name = "splitter";
			this.splitter.TabStop = false;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tcList);
			this.pnlMain.Controls.Add(this.tcDetail);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			// 
			// frmCalibration
			// 
			resources.ApplyResources(this, "$this");
			this.Padding = new System.Windows.Forms.Padding(10);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.tsMain);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.KeyPreview = true;
			this.Name = "frmCalibration";
			this.ShowInTaskbar = false;
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCalibration_KeyUp);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.tcList.ResumeLayout(false);
			this.tpList.ResumeLayout(false);
			this.gbFilter.ResumeLayout(false);
			this.gbFilter.PerformLayout();
			this.tcDetail.ResumeLayout(false);
			this.tpDetail.ResumeLayout(false);
			this.tpDetail.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripButton tsbView;
		private System.Windows.Forms.ToolStripButton tsbCancel;
		private System.Windows.Forms.ToolStripSeparator tsbSep1;
		private System.Windows.Forms.ToolStripButton tsbSearch;
		private System.Windows.Forms.ToolStripButton tsbSearchStart;
		private System.Windows.Forms.ToolStripButton tsbSearchEnd;
		private System.Windows.Forms.TabControl tcList;
		private System.Windows.Forms.TabPage tpList;
		private System.Windows.Forms.TabControl tcDetail;
		private System.Windows.Forms.TabPage tpDetail;
		private lornerex.Libs.Ctrls.TreeList tlList;
		private System.Windows.Forms.GroupBox gbFilter;
		private System.Windows.Forms.Label lblFilter3;
		private System.Windows.Forms.Label lblFilter4;
		private lornerex.Libs.DB.Ctrls.bbDBRefBox reRidic;
		private System.Windows.Forms.DateTimePicker dtmTo;
		private System.Windows.Forms.DateTimePicker dtmOd;
		private System.Windows.Forms.Label lblFilter2;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.SaveFileDialog sfdExport;
		private lornerex.Libs.DB.Ctrls.bbDBRefBox reCar;
		private System.Windows.Forms.Label lblFilter1;
		private System.Windows.Forms.Label lblDetail1;
		private System.Windows.Forms.Label lblDetail2;
		private System.Windows.Forms.Label lblDetail5;
		private System.Windows.Forms.Label lblDetail6;
		private System.Windows.Forms.Label lblDetail7;
		private System.Windows.Forms.Label lblDetail8;
		private System.Windows.Forms.Label lblDetail9;
		private System.Windows.Forms.Label lblDetail10;
		private System.Windows.Forms.Label lblDetail14;
		private System.Windows.Forms.Label lblDetail15;
		private System.Windows.Forms.Label lblDetail16;
		private System.Windows.Forms.Label lblDetail17;
		private System.Windows.Forms.Label lblDetail18;
		private System.Windows.Forms.Label lblDetail19;
		private System.Windows.Forms.Label lblDetail20;
		private System.Windows.Forms.Label lblDetail21;
		private System.Windows.Forms.TextBox txtRegNat;
		private System.Windows.Forms.TextBox txtRegNum;
		private System.Windows.Forms.TextBox txtPrp;
		private System.Windows.Forms.TextBox txtPlaštěSize;
		private System.Windows.Forms.TextBox txtCasoveNov;
		private System.Windows.Forms.TextBox txtNewOdom;
		private System.Windows.Forms.TextBox txtVuSN;
		private System.Windows.Forms.TextBox txtSeSN;
		private System.Windows.Forms.TextBox txtVuPN;
		private System.Windows.Forms.TextBox txtOldDate;
		private System.Windows.Forms.TextBox txtOldOdom;
		private System.Windows.Forms.TextBox txtSpd;
		private System.Windows.Forms.TextBox txtOb;
		private System.Windows.Forms.TextBox txtK;
		private System.Windows.Forms.TextBox txtW;
		private System.Windows.Forms.TextBox txtVIN;
		private System.Windows.Forms.Label lblDetail3;
		private System.Windows.Forms.Label lblDetail4;
		private System.Windows.Forms.Label lblDetail13;
		private System.Windows.Forms.TextBox txtWorkAddress;
		private System.Windows.Forms.TextBox txtWorkName;
		private System.Windows.Forms.TextBox txtWorkCardNum;
		private System.Windows.Forms.Label lblDetail11;
		private System.Windows.Forms.Label lblDetail12;
		private System.Windows.Forms.TextBox txtWorkCardNat;
		private System.Windows.Forms.TextBox txtWorkCardExpire;
		private System.Windows.Forms.ToolStripSeparator tsbSep2;
		private System.Windows.Forms.ToolStripButton tsbExcel;
	}
}
