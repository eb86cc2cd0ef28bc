namespace lornerex.Welmerio.UI.WinForms.DBR
{
	partial class DlgVehicleSetup
	{
		private System.ComponentModel.IContainer components = null;
		private UiFlowPanel pnlMain;
		private UiFlowPanel pnlProtocol;
		private UiFlowCaption capProtocol;
		private UiButton btnSwitchProtocol;
		private UiButton btnDrivercardIgnore;
		private UiFlowPanel pnlRequest;
		private UiFlowCaption capRequest;
		private UiControlNumber numDays;
		private UiControlBool chkEventsAndFaults;
		private UiControlBool chkTechnicalData;
		private UiControlBool chkDetailedSpeed;
		private UiControlBool chkCardSlot1;
		private UiControlBool chkCardSlot2;
		private UiButton btnSendRequest;
		private UiFlowPanel pnlButtons;
		private UiButton btnOk;

		/// <summary>
		/// Designer part
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new UiFlowPanel();
			this.pnlProtocol = new UiFlowPanel();
			this.capProtocol = new UiFlowCaption();
			this.btnSwitchProtocol = new UiButton();
			this.btnDrivercardIgnore = new UiButton();
			this.pnlRequest = new UiFlowPanel();
			this.capRequest = new UiFlowCaption();
			this.numDays = new UiControlNumber();
			this.chkEventsAndFaults = new UiControlBool();
			this.chkTechnicalData = new UiControlBool();
			this.chkDetailedSpeed = new UiControlBool();
			this.chkCardSlot1 = new UiControlBool();
			this.chkCardSlot2 = new UiControlBool();
			this.btnSendRequest = new UiButton();
			this.pnlButtons = new UiFlowPanel();
			this.btnOk = new UiButton();

			this.pnlMain.SuspendLayout();
			this.pnlProtocol.SuspendLayout();
			this.pnlRequest.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain - Main container panel
			// 
			this.pnlMain.AdjustParentFormHeight = true;
			this.pnlMain.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
			this.pnlMain.Controls.Add(this.pnlProtocol);
			this.pnlMain.Controls.Add(this.pnlRequest);
			this.pnlMain.Controls.Add(this.pnlButtons);
			this.pnlMain.DisplayStyle = UiFlowPanelStyle.Background;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMain.HorizontalSpacing = 10;
			this.pnlMain.IsAutoHeight = true;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = STRINGS.NameOf(STRINGS.NAME.pnlMain);
			this.pnlMain.Padding = new System.Windows.Forms.Padding(10);
			this.pnlMain.Size = new System.Drawing.Size(489, 467);
			this.pnlMain.TabIndex = 0;
			this.pnlMain.VerticalSpacing = 10;
			// 
			// pnlProtocol - Protocol
			// 
			this.pnlProtocol.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this.pnlProtocol.Controls.Add(this.capProtocol);
			this.pnlProtocol.Controls.Add(this.btnSwitchProtocol);
			this.pnlProtocol.Controls.Add(this.btnDrivercardIgnore);
			this.pnlProtocol.DefaultWidth = 400;
			this.pnlProtocol.DisplayStyle = UiFlowPanelStyle.Group;
			this.pnlProtocol.IsAutoHeight = true;
			this.pnlProtocol.IsFillWidth = true;
			this.pnlProtocol.Location = new System.Drawing.Point(10, 10);
			this.pnlProtocol.Name = STRINGS.NameOf(STRINGS.NAME.pnlProtocol);
			this.pnlProtocol.Padding = new System.Windows.Forms.Padding(10);
			this.pnlProtocol.Size = new System.Drawing.Size(469, 120);
			this.pnlProtocol.TabIndex = 0;
			// 
			// capProtocol - Protocol Caption
			// 
			this.capProtocol.Caption = STRINGS.NameOf(STRINGS.NAME.capProtocol);
			this.capProtocol.CaptionColor = System.Drawing.Color.Black;
			this.capProtocol.CaptionFont = new System.Drawing.Font(FONTS.STR_FONT_ARIAL, 10F, System.Drawing.FontStyle.Bold);
			this.capProtocol.DefaultWidth = 200;
			this.capProtocol.IsFillWidth = true;
			this.capProtocol.IsLineBegin = true;
			this.capProtocol.IsLineEnd = true;
			this.capProtocol.LineColor = System.Drawing.Color.Gray;
			this.capProtocol.LineThickness = 1;
			this.capProtocol.Location = new System.Drawing.Point(10, 10);
			this.capProtocol.Name = STRINGS.NameOf(STRINGS.NAME.capProtocol);
			this.capProtocol.ShowLine = true;
			this.capProtocol.Size = new System.Drawing.Size(449, 30);
			this.capProtocol.TabIndex = 0;
			// 
			// btnSwitchProtocol - Switch to T1
			// 
			this.btnSwitchProtocol.DefaultWidth = 75;
			this.btnSwitchProtocol.IsFillWidth = true;
			this.btnSwitchProtocol.IsLineEnd = true;
			this.btnSwitchProtocol.Location = new System.Drawing.Point(10, 45);
			this.btnSwitchProtocol.Name = STRINGS.NameOf(STRINGS.NAME.btnSwitchProtocol);
			this.btnSwitchProtocol.Size = new System.Drawing.Size(449, 30);
			this.btnSwitchProtocol.TabIndex = 1;
			this.btnSwitchProtocol.Text = STRINGS.STR_SWITCH_TO_T1;
			this.btnSwitchProtocol.UseVisualStyleBackColor = true;
			this.btnSwitchProtocol.Click += new System.EventHandler(this.btnSwitchProtocol_Click);
			// 
			// btnDrivercardIgnore - Allow without card
			// 
			this.btnDrivercardIgnore.DefaultWidth = 75;
			this.btnDrivercardIgnore.IsFillWidth = true;
			this.btnDrivercardIgnore.IsLineEnd = true;
			this.btnDrivercardIgnore.Location = new System.Drawing.Point(10, 80);
			this.btnDrivercardIgnore.Name = STRINGS.NameOf(STRINGS.NAME.btnDrivercardIgnore);
			this.btnDrivercardIgnore.Size = new System.Drawing.Size(449, 30);
			this.btnDrivercardIgnore.TabIndex = 2;
			this.btnDrivercardIgnore.Text = STRINGS.STR_ALLOW_WITHOUT_CARD;
			this.btnDrivercardIgnore.UseVisualStyleBackColor = true;
			this.btnDrivercardIgnore.Click += new System.EventHandler(this.btnDrivercardIgnore_Click);
			// 
			// pnlRequest - Request
			// 
			this.pnlRequest.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this.pnlRequest.Controls.Add(this.capRequest);
			this.pnlRequest.Controls.Add(this.numDays);
			this.pnlRequest.Controls.Add(this.chkEventsAndFaults);
			this.pnlRequest.Controls.Add(this.chkTechnicalData);
			this.pnlRequest.Controls.Add(this.chkDetailedSpeed);
			this.pnlRequest.Controls.Add(this.chkCardSlot1);
			this.pnlRequest.Controls.Add(this.chkCardSlot2);
			this.pnlRequest.Controls.Add(this.btnSendRequest);
			this.pnlRequest.DefaultWidth = 400;
			this.pnlRequest.DisplayStyle = UiFlowPanelStyle.Group;
			this.pnlRequest.IsAutoHeight = true;
			this.pnlRequest.IsFillWidth = true;
			this.pnlRequest.Location = new System.Drawing.Point(10, 140);
			this.pnlRequest.Name = STRINGS.NameOf(STRINGS.NAME.pnlRequest);
			this.pnlRequest.Padding = new System.Windows.Forms.Padding(10);
			this.pnlRequest.Size = new System.Drawing.Size(469, 259);
			this.pnlRequest.TabIndex = 1;
			// 
			// capRequest - Request Caption
			// 
			this.capRequest.Caption = STRINGS.NameOf(STRINGS.NAME.capRequest);
			this.capRequest.CaptionColor = System.Drawing.Color.Black;
			this.capRequest.CaptionFont = new System.Drawing.Font(FONTS.STR_FONT_ARIAL, 10F, System.Drawing.FontStyle.Bold);
			this.capRequest.DefaultWidth = 200;
			this.capRequest.IsFillWidth = true;
			this.capRequest.IsLineBegin = true;
			this.capRequest.IsLineEnd = true;
			this.capRequest.LineColor = System.Drawing.Color.Gray;
			this.capRequest.LineThickness = 1;
			this.capRequest.Location = new System.Drawing.Point(10, 10);
			this.capRequest.Name = STRINGS.NameOf(STRINGS.NAME.capRequest);
			this.capRequest.ShowLine = true;
			this.capRequest.Size = new System.Drawing.Size(449, 30);
			this.capRequest.TabIndex = 0;
			// 
			// numDays - Days control
			// 
			this.numDays.CaptionPosition = UiControlCaptionPosition.Left;
			this.numDays.CaptionText = STRINGS.NameOf(STRINGS.NAME.numDays);
			this.numDays.CaptionWidth = 200;
			this.numDays.DataColumn = null;
			this.numDays.IsFillWidth = true;
			this.numDays.IsLineEnd = true;
			this.numDays.Location = new System.Drawing.Point(10, 45);
			this.numDays.MaxValue = 365;
			this.numDays.MinimumSize = new System.Drawing.Size(16, 16);
			this.numDays.MinValue = 0;
			this.numDays.Name = STRINGS.NameOf(STRINGS.NAME.numDays);
			this.numDays.NumberType = UiNumberType.Integer;
			this.numDays.PaddingKoef = 0.25F;
			this.numDays.Size = new System.Drawing.Size(449, 24);
			this.numDays.TabIndex = 1;
			this.numDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.numDays.Value = 0;
			// 
			// chkEventsAndFaults - EventsAndFaults
			// 
			this.chkEventsAndFaults.CaptionPosition = UiControlCaptionPosition.Left;
			this.chkEventsAndFaults.CaptionText = STRINGS.NameOf(STRINGS.NAME.chkEventsAndFaults);
			this.chkEventsAndFaults.CaptionWidth = 200;
			this.chkEventsAndFaults.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
			this.chkEventsAndFaults.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
			this.chkEventsAndFaults.DataColumn = null;
			this.chkEventsAndFaults.IsFillWidth = true;
			this.chkEventsAndFaults.IsLineEnd = true;
			this.chkEventsAndFaults.Location = new System.Drawing.Point(10, 74);
			this.chkEventsAndFaults.MinimumSize = new System.Drawing.Size(16, 16);
			this.chkEventsAndFaults.Name = STRINGS.NameOf(STRINGS.NAME.chkEventsAndFaults);
			this.chkEventsAndFaults.PaddingKoef = 0.25F;
			this.chkEventsAndFaults.Size = new System.Drawing.Size(449, 24);
			this.chkEventsAndFaults.TabIndex = 2;
			this.chkEventsAndFaults.ThumbColor = System.Drawing.Color.White;
			// 
			// chkTechnicalData - TechnicalData
			// 
			this.chkTechnicalData.CaptionPosition = UiControlCaptionPosition.Left;
			this.chkTechnicalData.CaptionText = STRINGS.NameOf(STRINGS.NAME.chkTechnicalData);
			this.chkTechnicalData.CaptionWidth = 200;
			this.chkTechnicalData.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
			this.chkTechnicalData.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
			this.chkTechnicalData.DataColumn = null;
			this.chkTechnicalData.IsFillWidth = true;
			this.chkTechnicalData.IsLineEnd = true;
			this.chkTechnicalData.Location = new System.Drawing.Point(10, 103);
			this.chkTechnicalData.MinimumSize = new System.Drawing.Size(16, 16);
			this.chkTechnicalData.Name = STRINGS.NameOf(STRINGS.NAME.chkTechnicalData);
			this.chkTechnicalData.PaddingKoef = 0.25F;
			this.chkTechnicalData.Size = new System.Drawing.Size(449, 24);
			this.chkTechnicalData.TabIndex = 3;
			this.chkTechnicalData.ThumbColor = System.Drawing.Color.White;
			// 
			// chkDetailedSpeed - DetailedSpeed
			// 
			this.chkDetailedSpeed.CaptionPosition = UiControlCaptionPosition.Left;
			this.chkDetailedSpeed.CaptionText = STRINGS.NameOf(STRINGS.NAME.chkDetailedSpeed);
			this.chkDetailedSpeed.CaptionWidth = 200;
			this.chkDetailedSpeed.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
			this.chkDetailedSpeed.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
			this.chkDetailedSpeed.DataColumn = null;
			this.chkDetailedSpeed.IsFillWidth = true;
			this.chkDetailedSpeed.IsLineEnd = true;
			this.chkDetailedSpeed.Location = new System.Drawing.Point(10, 132);
			this.chkDetailedSpeed.MinimumSize = new System.Drawing.Size(16, 16);
			this.chkDetailedSpeed.Name = STRINGS.NameOf(STRINGS.NAME.chkDetailedSpeed);
			this.chkDetailedSpeed.PaddingKoef = 0.25F;
			this.chkDetailedSpeed.Size = new System.Drawing.Size(449, 24);
			this.chkDetailedSpeed.TabIndex = 4;
			this.chkDetailedSpeed.ThumbColor = System.Drawing.Color.White;
			// 
			// chkCardSlot1 - CardSlot1
			// 
			this.chkCardSlot1.CaptionPosition = UiControlCaptionPosition.Left;
			this.chkCardSlot1.CaptionText = STRINGS.NameOf(STRINGS.NAME.chkCardSlot1);
			this.chkCardSlot1.CaptionWidth = 200;
			this.chkCardSlot1.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
			this.chkCardSlot1.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
			this.chkCardSlot1.DataColumn = null;
			this.chkCardSlot1.IsFillWidth = true;
			this.chkCardSlot1.IsLineEnd = true;
			this.chkCardSlot1.Location = new System.Drawing.Point(10, 161);
			this.chkCardSlot1.MinimumSize = new System.Drawing.Size(16, 16);
			this.chkCardSlot1.Name = STRINGS.NameOf(STRINGS.NAME.chkCardSlot1);
			this.chkCardSlot1.PaddingKoef = 0.25F;
			this.chkCardSlot1.Size = new System.Drawing.Size(449, 24);
			this.chkCardSlot1.TabIndex = 5;
			this.chkCardSlot1.ThumbColor = System.Drawing.Color.White;
			// 
			// chkCardSlot2 - CardSlot2
			// 
			this.chkCardSlot2.CaptionPosition = UiControlCaptionPosition.Left;
			this.chkCardSlot2.CaptionText = STRINGS.NameOf(STRINGS.NAME.chkCardSlot2);
			this.chkCardSlot2.CaptionWidth = 200;
			this.chkCardSlot2.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
			this.chkCardSlot2.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
			this.chkCardSlot2.DataColumn = null;
			this.chkCardSlot2.IsFillWidth = true;
			this.chkCardSlot2.IsLineEnd = true;
			this.chkCardSlot2.Location = new System.Drawing.Point(10, 190);
			this.chkCardSlot2.MinimumSize = new System.Drawing.Size(16, 16);
			this.chkCardSlot2.Name = STRINGS.NameOf(STRINGS.NAME.chkCardSlot2);
			this.chkCardSlot2.PaddingKoef = 0.25F;
			this.chkCardSlot2.Size = new System.Drawing.Size(449, 24);
			this.chkCardSlot2.TabIndex = 6;
			this.chkCardSlot2.ThumbColor = System.Drawing.Color.White;
			// 
			// btnSendRequest - Send manual request
			// 
			this.btnSendRequest.AutoSize = true;
			this.btnSendRequest.DefaultWidth = 75;
			this.btnSendRequest.IsFillWidth = true;
			this.btnSendRequest.IsLineBegin = true;
			this.btnSendRequest.IsLineEnd = true;
			this.btnSendRequest.Location = new System.Drawing.Point(10, 219);
			this.btnSendRequest.Name = STRINGS.NameOf(STRINGS.NAME.btnSendRequest);
			this.btnSendRequest.Size = new System.Drawing.Size(449, 30);
			this.btnSendRequest.TabIndex = 0;
			this.btnSendRequest.Text = STRINGS.NameOf(STRINGS.NAME.btnSendRequest);
			this.btnSendRequest.UseVisualStyleBackColor = true;
			this.btnSendRequest.Click += new System.EventHandler(this.btnSendRequest_Click);
			// 
			// pnlButtons - Bottom flow panel with End alignment
			// 
			this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
			this.pnlButtons.Controls.Add(this.btnOk);
			this.pnlButtons.DefaultAlignment = UiFlowItemAlignment.End;
			this.pnlButtons.DefaultWidth = 400;
			this.pnlButtons.IsAutoHeight = true;
			this.pnlButtons.IsFillWidth = true;
			this.pnlButtons.Location = new System.Drawing.Point(10, 409);
			this.pnlButtons.Name = STRINGS.NameOf(STRINGS.NAME.pnlButtons);
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(10);
			this.pnlButtons.Size = new System.Drawing.Size(469, 48);
			this.pnlButtons.TabIndex = 3;
			// 
			// btnOk - OK button (positioned at End by flow panel alignment)
			// 
			this.btnOk.DefaultWidth = 128;
			this.btnOk.Location = new System.Drawing.Point(331, 10);
			this.btnOk.Name = STRINGS.NameOf(STRINGS.NAME.btnOk);
			this.btnOk.Size = new System.Drawing.Size(128, 28);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = STRINGS.NameOf(STRINGS.NAME.btnOk);
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// DlgVehicleSetup - Form settings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(489, 467);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = STRINGS.NameOf(STRINGS.NAME.DlgVehicleSetup);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = STRINGS.NameOf(STRINGS.NAME.DlgVehicleSetup);

			this.pnlMain.ResumeLayout(false);
			this.pnlProtocol.ResumeLayout(false);
			this.pnlRequest.ResumeLayout(false);
			this.pnlRequest.PerformLayout();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
