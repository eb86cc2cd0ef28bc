/*
 * Shows a list of AetrMessage objects with post, order number, date and time, and sender columns,
 * and deletes the one the user selects. The constructor that takes database info stores it, fills
 * the tree list from the given messages and prepares the rows. OK takes the selected row's message
 * and deletes the record keyed by its ExternID through a commander on that database, then closes
 * the dialog with OK. Cancel closes with Cancel and deletes nothing.
 */
using lornerex.App;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Formulář pro výběr a vymazání zprávy AetrIII
    /// </summary>
    public class frmAetrIIIMsgRemove : Form
    {
        /// <summary>
        /// AppInfo
        /// </summary>
        private bbDBAppInfo appInfo;
        #region Konstruktory

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmAetrIIIMsgRemove(bbLng lng)
        {
            // This constructor leaves appInfo unset; only the other one supplies the database used
            // for deletion.
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public frmAetrIIIMsgRemove(bbDBAppInfo info, List<AetrMessage> msgs)
        {
            appInfo = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // InitializeComponent must run first because it creates bbFormTreeList and binds its
            // columns to AetrMessage properties; FromObjects loads the messages and PrepareRows
            // then builds the visible rows.
            this.bbFormTreeList.FromObjects(msgs);
            this.bbFormTreeList.PrepareRows();
        }
        #endregion

        /// <summary>
        /// Builds a record holding only the key and deletes by that ID; the commander is disposed
        /// right after.
        /// </summary>
        void msgRemove(long idAetrMsg)
        {
            // Only ID_AETRMSG is set on the record before Delete.
            bbAETRMSG rMsg=new bbAETRMSG();
            rMsg.ID_AETRMSG=idAetrMsg;
            // The using block disposes the commander even if Delete throws; the exception then
            // reaches the OK handler before DialogResult is set, so the dialog stays open.
            using (var c = appInfo.Database.CreateCommander())
            {
                rMsg.Delete(c, true);
            }

        }
        #region eventy formu

        private void bbOKbutton_Click(object sender, EventArgs e)
        {
            // With no row selected, or a row not holding an AetrMessage, nothing is deleted and
            // DialogResult stays unset, so the dialog stays open.
            if (bbFormTreeList.SelectedRow != null &&
                bbFormTreeList.SelectedRow.DataObject is AetrMessage)
            {
                // The message's ExternID is used as the database key ID_AETRMSG, so rows must come
                // from stored messages.
                msgRemove((bbFormTreeList.SelectedRow.DataObject as AetrMessage).ExternID);
                // Set only after the delete returns; on a modal form this closes the dialog.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void bbCancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so the caller sees Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // InitializeComponent never assigns components, so it stays null and this branch
                // is skipped.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAetrIIIMsgRemove));
            bbOKbutton = new System.Windows.Forms.Button();
            bbCancelButton = new System.Windows.Forms.Button();
            bbFormTreeList = new FastIITreeList();
            SuspendLayout();
            // 
            // bbOKbutton
            // 
            bbOKbutton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            bbOKbutton.Location = new System.Drawing.Point(725, 259);
            bbOKbutton.Name = "bbOKbutton";
            bbOKbutton.Size = new System.Drawing.Size(121, 23);
            bbOKbutton.TabIndex = 2;
            bbOKbutton.Text = "OK";
            bbOKbutton.UseVisualStyleBackColor = true;
            bbOKbutton.Click += bbOKbutton_Click;
            // 
            // bbCancelButton
            // 
            bbCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            bbCancelButton.Location = new System.Drawing.Point(598, 259);
            bbCancelButton.Name = "bbCancelButton";
            bbCancelButton.Size = new System.Drawing.Size(121, 23);
            bbCancelButton.TabIndex = 2;
            bbCancelButton.Text = "Zrušit";
            bbCancelButton.UseVisualStyleBackColor = true;
            bbCancelButton.Click += bbCancelButton_Click;
            // 
            // bbFormTreeList
            // 
            bbFormTreeList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bbFormTreeList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            bbFormTreeList.Columns = new FastTreeListHeaderColumn[] { new FastTreeListHeaderColumn() { Caption = { Caption = "Pošta", Used = true }, DataConnection = { FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage", PropertyName = "PostID" }, DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0), MeasureValue = { MeasureValue = "-1", Used = true } }, new FastTreeListHeaderColumn() { Caption = { Caption = "Objednávka č.", Used = true }, DataConnection = { FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage", PropertyName = "RNC" }, DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0), MeasureValue = { MeasureValue = "-1", Used = true } }, new FastTreeListHeaderColumn() { Caption = { Caption = "Datum a čas", Used = true }, DataConnection = { FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage", PropertyName = "DateTime" }, DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0), MeasureValue = { MeasureValue = "-1", Used = true } }, new FastTreeListHeaderColumn() { Autosize = true, Caption = { Caption = "Odesíatel", Used = true }, DataConnection = { FullTypeName = "lornerex.Welmerio.AetrIII.Core.AetrMessage", PropertyName = "SenderName" }, DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0) } };
            bbFormTreeList.DoubleClickedRow = false;
            bbFormTreeList.Location = new System.Drawing.Point(12, 12);
            bbFormTreeList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            bbFormTreeList.Name = "bbFormTreeList";
            bbFormTreeList.RowHeight = 16;
            bbFormTreeList.SelectedIndex = 0;
            bbFormTreeList.Size = new System.Drawing.Size(834, 241);
            bbFormTreeList.TabIndex = 3;
            bbFormTreeList.UseFilter = false;
            // 
            // frmAetrIIIMsgRemove
            // 
            AcceptButton = bbOKbutton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(858, 294);
            Controls.Add(bbFormTreeList);
            Controls.Add(bbCancelButton);
            Controls.Add(bbOKbutton);
            Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmAetrIIIMsgRemove";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "AetrIII Zprávy k vymazání";
            ResumeLayout(false);
        }
        /// <summary>
        /// The OK button is also the form's AcceptButton, so pressing Enter runs the same delete
        /// path.
        /// </summary>
        private System.Windows.Forms.Button bbOKbutton;
        private System.Windows.Forms.Button bbCancelButton;
        /// <summary>
        /// Windows FormTreeList
        /// </summary>
        private FastIITreeList bbFormTreeList;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
