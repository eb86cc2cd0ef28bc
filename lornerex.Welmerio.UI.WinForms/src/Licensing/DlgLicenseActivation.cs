/*
 * Collects a license number, an authorization code and an all-users flag in a modal dialog and
 * returns them through the static Show method, which returns null unless the dialog closes with
 * OK. The OK and Cancel handlers only set DialogResult, which closes the modal form, and Enter and
 * Esc reach them through AcceptButton and CancelButton. Two links handle offline licensing: one
 * builds a request from the text returned by DlgLicenseWorkstation.Show and writes it to a file,
 * the other loads a chosen file through LicenseInfo and then closes the dialog as cancelled.
 * Errors in either link are shown in a message box instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Libs.License;
using Sdl = System.Drawing;

namespace lornerex.Welmerio.UI.WinForms.Licensing {
		/// <summary>
		/// Диалог для подтверждения удаленной активации лицензии
		/// </summary>
		public class DlgLicenseActivation : Form {
				#region Translating
				public static bbL strTitle			= new bbL("Укажите информацию для активации", string.Empty);
				public static bbL strLicenseNumber	= new bbL("Номер лицензии:", string.Empty);
				public static bbL strAuthCode		= new bbL("Код авторизации:", string.Empty);
				public static bbL	strOK			= new bbL("&ОК", string.Empty);
				public static bbL	strCancel		= new bbL("&Отмена", string.Empty);
				public static bbL	strForAllUsers	= new bbL("Активировать для всех пользователей терминального сервера", string.Empty);
				#endregion

				// Элементы управления
				private IContainer		components	= null;
				private UiFlowPanel		pnlMain;
				private UiFlowPanel		pnl003;
				private UiFlowPanel		pnlButtons;
				private Button				btnCancel;
				private Button				btnYes;
				private UiFlowPanel		pnl002;
				/// <summary>
				/// Holds the license number; edt002 holds the authorization code, which
				/// InitializeComponent masks with '*'.
				/// </summary>
				private UiControlText	edt001;
				private UiControlText	edt002;
				private LinkLabel			lnkLoadOffline;
				private LinkLabel			lnkSaveOffline;
				/// <summary>
				/// Its Checked state becomes ActivationResult.ForAllUsers.
				/// </summary>
				private CheckBox			chbAllUsers;

				/// <summary>
				/// Конструктор
				/// </summary>
				public DlgLicenseActivation(bbLng lng) {
					this.InitializeComponent();
					// Localization runs after InitializeComponent because it works on controls
					// that must already exist.
					bbLocalizationWinForms.Localize(bbApp.Lng, this);
				}

				/// <summary>
				/// Конструктор (дизайнер)
				/// </summary>
				public DlgLicenseActivation() {
					this.InitializeComponent();
					bbLocalizationWinForms.Localize(bbApp.Lng, this);

					// Признак активации для всех пользователей терминального сервера
					this.chbAllUsers.Checked = LicenseInfo.IsTerminalSession;
				}

				/// <summary>
				/// Результат подтверждения активации
				/// </summary>
				public struct ActivationResult {
						public string	LicenseNumber;
						public string	AuthCode;
						public bool		ForAllUsers;
				}

				/// <summary>
				/// Выводит диалог активации и возвращает введённые данные для активации
				/// </summary>
				public static ActivationResult? Show(IWin32Window owner) {
						// The field values are read inside the using block, before the form and
						// its controls are disposed.
						using(DlgLicenseActivation dlg = new DlgLicenseActivation()) {
								if(dlg.ShowDialog(owner) == DialogResult.OK) {
										// Both texts are trimmed and a null Value becomes an empty
										// string, so " A-17 " yields "A-17"; empty entries are not
										// rejected here.
										return new ActivationResult() {
												LicenseNumber	= dlg.edt001.Value?.Trim() ?? string.Empty,
												AuthCode			= dlg.edt002.Value?.Trim() ?? string.Empty,
												ForAllUsers		= dlg.chbAllUsers.Checked,
										};
								}
						}

						// Reached on Cancel, Esc or closing the window, and also after an offline
						// license load has closed the dialog as cancelled.
						return null;
				}

				/// <summary>
				/// Обработчик выбора результата диалога
				/// </summary>
				void btnYes_Click(object sender, EventArgs e) {
						// Setting DialogResult on a modally shown form closes it, and Show then
						// reads the fields.
						this.DialogResult	= DialogResult.OK;
				}

				/// <summary>
				/// Обработчик выбора результата диалога
				/// </summary>
				void btnCancel_Click(object sender, EventArgs e) {
						this.DialogResult	= DialogResult.Cancel;
				}

				/// <summary>
				/// Обработчик ссылки на загрузку файла с офлайновой лицензией
				/// </summary>
				void lnkLoadOffline_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
						try {
								using(OpenFileDialog dlg = new OpenFileDialog()) {
										dlg.Title	= "Загрузка файла запроса офлайновой лицензии";
										dlg.Filter	= @"Файлы офлайновых запросов лицензии (*.bblicreq2)|*.bblicreq2";
										dlg.FilterIndex = 1;
										// Cancelling the file picker returns before the final
										// assignment, so the activation dialog stays open.
										if(dlg.ShowDialog() != DialogResult.OK) {
												return;
										}

										// Загружаем информацию о файле лицензии
										LicenseInfo.OnlineLicenseLoadOfflineTokens(dlg.FileName);
										// Отображаем дополнительную информацию
										MessageBox.Show("Офлайновая лицензия на ПП Э обработана успешно!", "Офлайновая лицензия", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
						}
						catch(Exception ex) {
								// A failed load is reported and then, like a successful one, falls
								// through to close the dialog with Cancel, so Show returns null
								// either way.
								MessageBox.Show(ex.Message, Strs.SERVICENAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						// Закрываем диалог
						this.DialogResult	= DialogResult.Cancel;
				}

				/// <summary>
				/// Обработчик ссылки на формирование файла запроса для офлайновой лицензии
				/// </summary>
				void lnkSaveOffline_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
						try {
								// Выводим информацию об отпечатке рабочей станции
								string	info	= DlgLicenseWorkstation.Show(this);
								// A null result means the workstation dialog was dismissed: no
								// request is built and the activation dialog stays open.
								if(info == null) {
										return;
								}

								// Формируем запрос
								lornerex.App.Server.Licensing_02.API.Token_OfflineRequest	req	= LicenseInfo.OnlineLicenseGetOfflineRequest(info);

								// Выводим диалог сохранения файла запроса
								using(SaveFileDialog dlg = new SaveFileDialog()) {
										dlg.Title	= "Сохранение файла запроса для офлайновой лицензии";
										dlg.Filter	= @"Файлы запросов офлайновой лицензии (*.bblicreq2)|*.bblicreq2";
										dlg.FilterIndex = 1;
										// The request's own Filename is offered as the default
										// name.
										dlg.FileName	= req.Filename;
										if(dlg.ShowDialog() != DialogResult.OK) {
												return;
										}

										// Сохраняем файл запроса
										File.WriteAllBytes(dlg.FileName, req.Data);

										// Отображаем дополнительную информацию
										MessageBox.Show("Файл запроса на офлайновую лицензию успешно сохранён в файл " + dlg.FileName + " !\nНеобходимо выслать его по почте в поддержку для получения офлайновой лицензии!", "Офлайновая лицензия", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
						}
						catch(Exception ex) {
								// Unlike loading, this handler never sets DialogResult, so the
								// user can still enter a number and code afterwards.
								MessageBox.Show(ex.Message, Strs.SERVICENAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
				}

				/// <summary>
				/// Освобождает используемые ресурсы
				/// </summary>
				protected override void Dispose(bool disposing) {
						// InitializeComponent never assigns components, so the null check is what
						// keeps this call from running.
						if(disposing && this.components != null) {
								this.components.Dispose();
						}
						base.Dispose(disposing);
				}

				/// <summary>
				/// Создает элементы управления
				/// </summary>
				private void InitializeComponent() {
						this.pnlMain = new UiFlowPanel();
						this.pnl002 = new UiFlowPanel();
						this.edt001 = new UiControlText();
						this.edt002 = new UiControlText();
						this.chbAllUsers = new CheckBox();
						this.pnl003 = new UiFlowPanel();
						this.lnkSaveOffline = new LinkLabel();
						this.lnkLoadOffline = new LinkLabel();
						this.pnlButtons = new UiFlowPanel();
						this.btnCancel = new Button();
						this.btnYes = new Button();
						this.pnlMain.SuspendLayout();
						this.pnl002.SuspendLayout();
						this.pnl003.SuspendLayout();
						this.pnlButtons.SuspendLayout();
						this.SuspendLayout();
						// 
						// pnlMain
						// 
						this.pnlMain.AdjustParentFormHeight = true;
						this.pnlMain.BackColor = Color.White;
						this.pnlMain.Controls.Add(this.pnl002);
						this.pnlMain.Controls.Add(this.pnl003);
						this.pnlMain.Controls.Add(this.pnlButtons);
						this.pnlMain.DisplayStyle = UiFlowPanelStyle.Background;
						this.pnlMain.Dock = DockStyle.Top;
						this.pnlMain.HorizontalSpacing = 10;
						this.pnlMain.IsAutoHeight = true;
						this.pnlMain.Location = new Point(0, 0);
						this.pnlMain.Name = "pnlMain";
						this.pnlMain.Padding = new Padding(10);
						this.pnlMain.Size = new Size(443, 196);
						this.pnlMain.TabIndex = 0;
						this.pnlMain.VerticalSpacing = 10;
						// 
						// pnl002
						// 
						this.pnl002.BackColor = Color.FromArgb(235, 235, 235);
						this.pnl002.Controls.Add(this.edt001);
						this.pnl002.Controls.Add(this.edt002);
						this.pnl002.Controls.Add(this.chbAllUsers);
						this.pnl002.DisplayStyle = UiFlowPanelStyle.Group;
						this.pnl002.IsAutoHeight = true;
						this.pnl002.IsFillWidth = true;
						this.pnl002.IsLineEnd = true;
						this.pnl002.Location = new Point(10, 10);
						this.pnl002.Name = "pnl002";
						this.pnl002.Padding = new Padding(10);
						this.pnl002.Size = new Size(423, 73);
						this.pnl002.TabIndex = 2;
						// 
						// edt001
						// 
						this.edt001.CaptionPosition = UiControlCaptionPosition.Left;
						this.edt001.CaptionText = "Номер лицензии:";
						this.edt001.CaptionWidth = 120;
						this.edt001.DataColumn = null;
						this.edt001.DescriptionText = "Номер лицензии для активации";
						this.edt001.HighlightColor = null;
						this.edt001.IsFillWidth = true;
						this.edt001.IsLineEnd = true;
						this.edt001.Location = new Point(10, 10);
						this.edt001.MinimumSize = new Size(16, 16);
						this.edt001.Name = "edt001";
						this.edt001.PaddingKoef = 0.25F;
						this.edt001.Size = new Size(403, 24);
						this.edt001.TabIndex = 0;
						// 
						// edt002
						// 
						this.edt002.CaptionPosition = UiControlCaptionPosition.Left;
						this.edt002.CaptionText = "Код авторизации:";
						this.edt002.CaptionWidth = 120;
						this.edt002.DataColumn = null;
						this.edt002.HighlightColor = null;
						this.edt002.IsFillWidth = true;
						this.edt002.IsLineEnd = true;
						this.edt002.Location = new Point(10, 39);
						this.edt002.MinimumSize = new Size(16, 16);
						this.edt002.Name = "edt002";
						this.edt002.PaddingKoef = 0.25F;
						this.edt002.PasswordChar = '*';
						this.edt002.Size = new Size(403, 24);
						this.edt002.TabIndex = 1;
						// 
						// chbAllUsers
						// 
						this.chbAllUsers.Location = new Point(10, 68);
						this.chbAllUsers.Name = "chbAllUsers";
						this.chbAllUsers.Size = new Size(403, 24);
						this.chbAllUsers.TabIndex = 2;
						this.chbAllUsers.Text = "Активировать для всех пользователей терминального сервера";
						this.chbAllUsers.UseVisualStyleBackColor = false;
						// 
						// pnl003
						// 
						this.pnl003.BackColor = Color.FromArgb(235, 235, 235);
						this.pnl003.Controls.Add(this.lnkSaveOffline);
						this.pnl003.Controls.Add(this.lnkLoadOffline);
						this.pnl003.DefaultAlignment = UiFlowItemAlignment.End;
						this.pnl003.DisplayStyle = UiFlowPanelStyle.Group;
						this.pnl003.IsAutoHeight = true;
						this.pnl003.IsFillWidth = true;
						this.pnl003.IsLineEnd = true;
						this.pnl003.Location = new Point(10, 93);
						this.pnl003.Name = "pnl003";
						this.pnl003.Padding = new Padding(10);
						this.pnl003.Size = new Size(423, 35);
						this.pnl003.TabIndex = 0;
						// 
						// lnkSaveOffline
						// 
						this.lnkSaveOffline.AutoSize = true;
						this.lnkSaveOffline.Location = new Point(110, 10);
						this.lnkSaveOffline.Name = "lnkSaveOffline";
						this.lnkSaveOffline.Size = new Size(170, 15);
						this.lnkSaveOffline.TabIndex = 0;
						this.lnkSaveOffline.TabStop = true;
						this.lnkSaveOffline.Text = "Запрос офлайновой лицензии";
						this.lnkSaveOffline.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSaveOffline_LinkClicked);
						// 
						// lnkLoadOffline
						// 
						this.lnkLoadOffline.AutoSize = true;
						this.lnkLoadOffline.Location = new Point(290, 10);
						this.lnkLoadOffline.Name = "lnkLoadOffline";
						this.lnkLoadOffline.Size = new Size(123, 15);
						this.lnkLoadOffline.TabIndex = 1;
						this.lnkLoadOffline.TabStop = true;
						this.lnkLoadOffline.Text = "Загрузить лицензию";
						this.lnkLoadOffline.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLoadOffline_LinkClicked);
						// 
						// pnlButtons
						// 
						this.pnlButtons.BackColor = SystemColors.Control;
						this.pnlButtons.Controls.Add(this.btnCancel);
						this.pnlButtons.Controls.Add(this.btnYes);
						this.pnlButtons.DefaultAlignment = UiFlowItemAlignment.End;
						this.pnlButtons.IsAutoHeight = true;
						this.pnlButtons.IsFillWidth = true;
						this.pnlButtons.Location = new Point(10, 138);
						this.pnlButtons.Name = "pnlButtons";
						this.pnlButtons.Padding = new Padding(10);
						this.pnlButtons.Size = new Size(423, 48);
						this.pnlButtons.TabIndex = 1;
						// 
						// btnCancel
						// 
						this.btnCancel.Location = new Point(240, 10);
						this.btnCancel.Name = "btnCancel";
						this.btnCancel.Size = new Size(84, 28);
						this.btnCancel.TabIndex = 1;
						this.btnCancel.Text = "&Отмена";
						this.btnCancel.UseVisualStyleBackColor = true;
						this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
						// 
						// btnYes
						// 
						this.btnYes.Location = new Point(329, 10);
						this.btnYes.Name = "btnYes";
						this.btnYes.Size = new Size(84, 28);
						this.btnYes.TabIndex = 0;
						this.btnYes.Text = "&ОК";
						this.btnYes.UseVisualStyleBackColor = true;
						this.btnYes.Click += new EventHandler(this.btnYes_Click);
						// 
						// DlgLicenseActivation
						// 
						this.AcceptButton = this.btnYes;
						this.AutoScaleDimensions = new SizeF(7F, 15F);
						this.AutoScaleMode = AutoScaleMode.Font;
						this.BackColor = Color.White;
						this.CancelButton = this.btnCancel;
						this.ClientSize = new Size(443, 196);
						this.Controls.Add(this.pnlMain);
						this.FormBorderStyle = FormBorderStyle.FixedDialog;
						this.MaximizeBox = false;
						this.MinimizeBox = false;
						this.Name = "DlgLicenseActivation";
						this.StartPosition = FormStartPosition.CenterParent;
						this.Text = "Укажите информацию для активации";
						this.pnlMain.ResumeLayout(false);
						this.pnl002.ResumeLayout(false);
						this.pnl003.ResumeLayout(false);
						this.pnl003.PerformLayout();
						this.pnlButtons.ResumeLayout(false);
						this.ResumeLayout(false);
				}
		}
}
