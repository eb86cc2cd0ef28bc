/*
 * Lets a user set a new password. All three masked fields feed ValidateInput, which enables the
 * confirm button only while the two new entries match and, when required, while the hashed current
 * entry matches the signed-in user's stored hash. ConfirmClick hashes the new entry, writes only
 * the PASS column of the edited user's row, reports the outcome in a message box and closes the
 * dialog. ValidateInput reads appInfo, and ConfirmClick reads both appInfo and user; only the
 * three-argument constructor sets these fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using bbLmItemPositionMode = lornerex.Libs.FastII.Layman.bbLmItem.bbLmItemPositionMode;

namespace lornerex.Welmerio.WELMERIO.FastII;

/// <summary>
/// Dialog for changing a user's password; OK is available only once the new password is typed the
/// same twice.
/// </summary>
public class frmFastIIPassword : Form
{
    public static bbL strHesloByloUspesneZmeneno = new bbL("Heslo bylo úspěšně změněno", "");

    public static bbL strPriZmeneHeslaNastalaChyba = new bbL("Při změně hesla nastala chyba: ", "");

    public static bbL strUpozorneni = new bbL("Upozornění", "");

    public static bbL strZavrit = new bbL("Zavřít", "");

    /// <summary>
    /// Supplies the database connection, and through Uzivatel the signed-in user whose stored hash
    /// the current password is checked against.
    /// </summary>
    private bbDBAppInfo appInfo;

    private bool requireOldPassword;

    /// <summary>
    /// The account whose password is written. It may differ from appInfo.Uzivatel, which supplies
    /// the hash for the current-password check.
    /// </summary>
    private bbUZIVATEL user;

    private IContainer components;

    private FastIIPanel editPanel;

    private ctrlFastIIText txtOldPassword;

    private ctrlFastIIText txtNewPassword;

    private ctrlFastIIText txtNewPasswordAgain;

    private ctrlFastIIGroup groupSeparatorBottom;

    private ctrlFastIIButton btnCancel;

    private ctrlFastIIButton btnConfirm;

    private ctrlFastIIText txtLogin;

    private ctrlFastIIGroup groupSeparatorTop;

    public frmFastIIPassword(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    /// <summary>
    /// oldPass decides both whether the current-password field is shown and whether ValidateInput
    /// checks it.
    /// </summary>
    public frmFastIIPassword(bbDBAppInfo info, bbUZIVATEL uzivatel, bool oldPass)
    {
        appInfo = info;
        requireOldPassword = oldPass;
        user = uzivatel;
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
        txtLogin.Value = uzivatel.LOGIN + ": " + uzivatel.STR_UZIVATEL + " (";
        // The same flag sets requireOldPassword, so a hidden field is never checked by
        // ValidateInput.
        txtOldPassword.Visible = oldPass;
        // Sets the confirm button's state before any typing. Both new fields start empty and so
        // compare equal.
        ValidateInput(null, null);
    }

    /// <summary>
    /// Handles OnValueChanged of all three password fields. The arguments are never read, so null
    /// is passed from the constructor.
    /// </summary>
    private void ValidateInput(object sender, object value)
    {
        if (requireOldPassword)
        {
            // The typed current password is hashed and compared with the stored hash of
            // appInfo.Uzivatel.
            btnConfirm.Enabled = txtNewPassword.Value == txtNewPasswordAgain.Value && bbUZIVATEL.Hash(txtOldPassword.Value) == appInfo.Uzivatel.PASS;
        }
        else
        {
            btnConfirm.Enabled = txtNewPassword.Value == txtNewPasswordAgain.Value;
        }
    }

    private void CancelClick(object sender, EventArgs e)
    {
        Close();
        base.DialogResult = DialogResult.Cancel;
    }

    private void ConfirmClick(object sender, EventArgs e)
    {
        try
        {
            // Only the hash is stored. PASS is left out of a whole-object update (NoUpdate), so it is
            // written as its own field.
            user.PASS = bbUZIVATEL.Hash(txtNewPassword.Value);
            using (bbDBCommander commander = appInfo.Database.CreateCommander())
            {
                // Changes only the PASS column of the row keyed by ID_UZIVATEL; the commander is
                // disposed when the using block ends.
                commander.Update<bbUZIVATEL>(user.ID_UZIVATEL, bbUZIVATEL.Fields.PASS, user.PASS);
            }

            TG_MESSAGE.Show(strUpozorneni, strHesloByloUspesneZmeneno, strZavrit);
        }
        catch (Exception ex)
        {
            // Failures are reported to the user with the exception message and are not rethrown.
            TG_MESSAGE.Show(strUpozorneni, (string)strPriZmeneHeslaNastalaChyba + ex.Message, strZavrit);
        }

        // Reached after a success and after a caught failure alike, so the caller gets OK in both
        // cases.
        base.DialogResult = DialogResult.OK;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Wires each password field's OnValueChanged to ValidateInput and the buttons to CancelClick
    /// and ConfirmClick. Tab order runs current, new and repeated password, then confirm and
    /// cancel.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmFastIIPassword));
        editPanel = new FastIIPanel();
        txtLogin = new ctrlFastIIText();
        groupSeparatorTop = new ctrlFastIIGroup();
        txtOldPassword = new ctrlFastIIText();
        txtNewPassword = new ctrlFastIIText();
        txtNewPasswordAgain = new ctrlFastIIText();
        groupSeparatorBottom = new ctrlFastIIGroup();
        btnCancel = new ctrlFastIIButton();
        btnConfirm = new ctrlFastIIButton();
        editPanel.SuspendLayout();
        SuspendLayout();
        editPanel.Controls.Add(txtLogin);
        editPanel.Controls.Add(groupSeparatorTop);
        editPanel.Controls.Add(txtOldPassword);
        editPanel.Controls.Add(txtNewPassword);
        editPanel.Controls.Add(txtNewPasswordAgain);
        editPanel.Controls.Add(groupSeparatorBottom);
        editPanel.Controls.Add(btnCancel);
        editPanel.Controls.Add(btnConfirm);
        editPanel.Dock = DockStyle.Top;
        editPanel.FastLayout = true;
        editPanel.Location = new Point(15, 15);
        editPanel.Margin = new Padding(4, 5, 4, 5);
        editPanel.Name = "editPanel";
        editPanel.Size = new Size(392, 372);
        editPanel.TabIndex = 0;
        editPanel.UpdateParentWindowClientHeight = true;
        txtLogin.AutoWidth = true;
        txtLogin.Caption.Caption = "Přihlašovací jméno";
        txtLogin.Caption.Used = true;
        txtLogin.LineEnd = true;
        txtLogin.Location = new Point(2, 2);
        txtLogin.Name = "text4";
        txtLogin.ReadOnly = true;
        txtLogin.Size = new Size(388, 47);
        txtLogin.TabIndex = 6;
        txtLogin.Text = "Přihlašovací jméno";
        txtLogin.ValidationState = true;
        txtLogin.Value = "";
        groupSeparatorTop.AutoWidth = true;
        groupSeparatorTop.Caption.Used = true;
        groupSeparatorTop.Font = new Font("Segoe UI", 11.25f);
        groupSeparatorTop.LineEnd = true;
        groupSeparatorTop.LineStart = true;
        groupSeparatorTop.Location = new Point(2, 53);
        groupSeparatorTop.Name = "group5";
        groupSeparatorTop.Size = new Size(388, 50);
        groupSeparatorTop.TabIndex = 7;
        groupSeparatorTop.Text = "group5";
        groupSeparatorTop.ValidationState = true;
        txtOldPassword.AutoWidth = true;
        txtOldPassword.Caption.Caption = "Stávající heslo";
        txtOldPassword.Caption.Used = true;
        txtOldPassword.LineEnd = true;
        txtOldPassword.Location = new Point(2, 107);
        txtOldPassword.Name = "text0";
        txtOldPassword.PasswordChar = '*';
        txtOldPassword.Size = new Size(388, 47);
        txtOldPassword.TabIndex = 0;
        txtOldPassword.Text = "Stávající heslo";
        txtOldPassword.ValidationState = true;
        txtOldPassword.Value = "";
        txtOldPassword.ValueTextChangeEvent = true;
        txtOldPassword.OnValueChanged += ValidateInput;
        txtNewPassword.AutoWidth = true;
        txtNewPassword.Caption.Caption = "Nové heslo";
        txtNewPassword.Caption.Used = true;
        txtNewPassword.LineEnd = true;
        txtNewPassword.Location = new Point(2, 158);
        txtNewPassword.Name = "text1";
        txtNewPassword.PasswordChar = '*';
        txtNewPassword.Size = new Size(388, 47);
        txtNewPassword.TabIndex = 1;
        txtNewPassword.Text = "Nové heslo";
        txtNewPassword.ValidationState = true;
        txtNewPassword.Value = "";
        txtNewPassword.ValueTextChangeEvent = true;
        txtNewPassword.OnValueChanged += ValidateInput;
        txtNewPasswordAgain.AutoWidth = true;
        txtNewPasswordAgain.Caption.Caption = "Nové heslo znovu";
        txtNewPasswordAgain.Caption.Used = true;
        txtNewPasswordAgain.Location = new Point(2, 209);
        txtNewPasswordAgain.Name = "text2";
        txtNewPasswordAgain.PasswordChar = '*';
        txtNewPasswordAgain.Size = new Size(388, 47);
        txtNewPasswordAgain.TabIndex = 2;
        txtNewPasswordAgain.Text = "Nové heslo znovu";
        txtNewPasswordAgain.ValidationState = true;
        txtNewPasswordAgain.Value = "";
        txtNewPasswordAgain.ValueTextChangeEvent = true;
        txtNewPasswordAgain.OnValueChanged += ValidateInput;
        groupSeparatorBottom.AutoWidth = true;
        groupSeparatorBottom.Caption.Used = true;
        groupSeparatorBottom.Font = new Font("Segoe UI", 11.25f);
        groupSeparatorBottom.LineEnd = true;
        groupSeparatorBottom.LineStart = true;
        groupSeparatorBottom.Location = new Point(2, 260);
        groupSeparatorBottom.Name = "group1";
        groupSeparatorBottom.Size = new Size(388, 50);
        groupSeparatorBottom.TabIndex = 3;
        groupSeparatorBottom.Text = "group1";
        groupSeparatorBottom.ValidationState = true;
        btnCancel.AutoWidth = true;
        btnCancel.ButtonText = "Zrušit";
        btnCancel.Caption.Used = true;
        btnCancel.IsAcceptButton = false;
        btnCancel.IsCancelButton = true;
        btnCancel.Location = new Point(2, 314);
        btnCancel.Name = "button1";
        btnCancel.PositionMode = bbLmItemPositionMode.Normal;
        btnCancel.Size = new Size(192, 56);
        btnCancel.TabIndex = 5;
        btnCancel.ValidationState = true;
        btnCancel.OnButtonClick += CancelClick;
        btnConfirm.AutoWidth = true;
        btnConfirm.ButtonText = "Potvrdit";
        btnConfirm.Caption.Used = true;
        btnConfirm.IsAcceptButton = true;
        btnConfirm.IsCancelButton = false;
        btnConfirm.Location = new Point(198, 314);
        btnConfirm.Name = "button0";
        btnConfirm.PositionMode = bbLmItemPositionMode.Normal;
        btnConfirm.Size = new Size(192, 56);
        btnConfirm.TabIndex = 4;
        btnConfirm.Text = "Potvrdit";
        btnConfirm.ValidationState = true;
        btnConfirm.OnButtonClick += ConfirmClick;
        base.AutoScaleDimensions = new SizeF(9f, 20f);
        base.AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        base.ClientSize = new Size(422, 402);
        base.Controls.Add(editPanel);
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.Margin = new Padding(4, 5, 4, 5);
        base.Name = "frmFastIIPassword";
        base.Padding = new Padding(15);
        base.StartPosition = FormStartPosition.CenterParent;
        Text = "Heslo";
        editPanel.ResumeLayout(performLayout: false);
        editPanel.PerformLayout();
        ResumeLayout(performLayout: false);
    }
}
