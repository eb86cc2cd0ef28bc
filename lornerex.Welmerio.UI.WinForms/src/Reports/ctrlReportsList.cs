/*
 * Shows the reports of one group as image buttons in a flow panel, optionally under group
 * captions, and lets the user reconfigure which reports appear. Nothing is built until Initialize
 * supplies the bbDBAppInfo. Initialize loads the stored configuration string when AutoSaveConfig
 * is on and then calls UpdateReports, which rebuilds the panel from
 * milaBexReportsManager.GetGroupedReports. Each button is mapped to its report in a dictionary,
 * and the click handler uses that map to raise OnReportClick, let OnUpdateReportParams adjust the
 * parameters and show the report. The configure link edits the same configuration string, saves it
 * under the same key and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.UI.WinForms.Licensing;

namespace lornerex.Welmerio.UI.WinForms.Reports {
		/// <summary>
		/// Список доступных отчетов
		/// </summary>
		public class ctrlReportsList : UserControl, IbbLocalizeAction {
				#region Translating
				// Версии
				public static bbVersionText			v001	= new bbVersionText("ctrlReportsList", "Компонент с доступными отчетами");

				// Строковые значения
				public static bbL							strConfigure	= new bbL("Настроить", string.Empty);
				#endregion

				#region Properties
				/// <summary>
				/// Информация о работе системы БД
				/// </summary>
				private bbDBAppInfo	info;

				/// <summary>
				/// Отображать отчет при клике по нему?
				/// </summary>
				private bool	showReportOnClick	= true;
				/// <summary>
				/// Read at click time, so a change takes effect on the next click without a
				/// rebuild.
				/// </summary>
				[DefaultValue(true)]
				[Category("Behavior")]
				public bool		ShowReportOnClick {
						get {
								return showReportOnClick;
						}
						set {
								showReportOnClick = value;
						}
				}

				/// <summary>
				/// Отображать отчеты в разбивке по группам
				/// </summary>
				private bool	showGroups	= true;
				[DefaultValue(true)]
				[Category("Behavior")]
				public bool		ShowGroups {
						get {
								return showGroups;
						}
						set {
								showGroups = value;
								// Rebuilds immediately; before Initialize this does nothing
								// because info is still null.
								this.UpdateReports();
						}
				}

				/// <summary>
				/// Конфигурационная строка для списка отчетов
				/// </summary>				
				private string	configString	= string.Empty;
				/// <summary>
				/// Passed to GetGroupedReports and ConfigureReports; setting it does not rebuild
				/// the list, and with AutoSaveConfig on, Initialize overwrites it with the stored
				/// value.
				/// </summary>
				[Browsable(false)]
				[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
				public string		ConfigString {
						get {
								return configString;
						}
						set {
								configString = value;
						}
				}

				/// <summary>
				/// Автоматически сохранять конфигурацию
				/// </summary>
				private bool	autoSaveConfig	= true;
				/// <summary>
				/// When true, Initialize loads the configuration and the configure link saves it
				/// under "ctrlReportsList." followed by ReportsGroupName.
				/// </summary>
				[DefaultValue(true)]
				[Category("Behavior")]
				public bool		AutoSaveConfig {
						get {
								return autoSaveConfig;
						}
						set {
								autoSaveConfig = value;
						}
				}

				/// <summary>
				/// Разрешить настройку списка отчетов
				/// </summary>
				[DefaultValue(true)]
				[Category("Behavior")]
				public bool		EnableConfigure {
						// There is no backing field: the value lives in the link's Enabled flag,
						// which exists once the constructor has run InitializeComponent.
						get {
								return lnkConfigure.Enabled;
						}
						set {
								lnkConfigure.Enabled = value;
						}
				}

				/// <summary>
				/// Группа отчетов, которые требуется отобразить
				/// </summary>
				private string	reportsGroupName	= bbTextUtils.BLANK;
				/// <summary>
				/// Also forms the storage key, so it must be set before Initialize; changing it
				/// afterwards neither reloads the configuration nor rebuilds the list.
				/// </summary>
				[DefaultValue("DEMO")]
				[Category("Behavior")]
				public string		ReportsGroupName {
						get {
								return reportsGroupName;
						}
						set {
								reportsGroupName = value;
						}
				}
				#endregion

				// Событие, которое происходит при клике мышью по отчету
				public delegate void	ReportClick(string reportID);
				/// <summary>
				/// Raised with the clicked report's ID whether or not ShowReportOnClick is set.
				/// </summary>
				public event ReportClick OnReportClick;

				// Событие для возможности изменения условий отчета перед его выводом
				public delegate void	UpdateReportParamsDelegate(milaBexReportParams prms);
				/// <summary>
				/// Raised with newly created parameters just before each report is shown, so
				/// handlers can change them.
				/// </summary>
				public event UpdateReportParamsDelegate OnUpdateReportParams;

				// Словарь отчетов
				private Dictionary<UiImageButton, milaBexReportInfo>	reports	= new Dictionary<UiImageButton, milaBexReportInfo>();

				// Элементы управления
				private IContainer		components	= null;
				private Panel				pnlMain;
				/// <summary>
				/// Holds the captions and report buttons; UpdateReports clears and refills it on
				/// every call.
				/// </summary>
				private UiFlowPanel		pnl001;
				private UiFlowPanel		pnl002;
				private LinkLabel			lnkConfigure;
				
				/// <summary>
				/// Конструктор
				/// </summary>
				public ctrlReportsList(bbLng lng) {
					this.InitializeComponent();
					bbLocalizationWinForms.Localize(bbApp.Lng, this);
				}

				/// <summary>
				/// Конструктор (дизайнер)
				/// </summary>
				public ctrlReportsList() {
					this.InitializeComponent();
					bbLocalizationWinForms.Localize(bbApp.Lng, this);
				}

				/// <summary>
				/// Устанавливает настройки компонента
				/// </summary>
				public void Initialize(bbDBAppInfo info) {
						// Сохраняем ссылку
						this.info = info;

						if(this.AutoSaveConfig) {
								// Example: group "Sales" reads key "ctrlReportsList.Sales", and
								// the stored value replaces any ConfigString set earlier.
								this.ConfigString = REPParams.GetParam("ctrlReportsList." + this.ReportsGroupName);
						}

						// Настраиваем список
						this.UpdateReports();
				}

				/// <summary>
				/// Добавляет информацию о группе
				/// </summary>
				private void AddGroup(milaBexReportGroup group) {
						UiFlowCaption ctrl = new UiFlowCaption();
						ctrl.Caption = group.GroupName;
						// IsLineBegin and IsFillWidth give the caption a row of its own, so the
						// group's buttons flow below it.
						ctrl.IsLineBegin = true;
						ctrl.IsFillWidth = true;
						this.pnl001.Controls.Add(ctrl);
				}

				/// <summary>
				/// Добавляет информацию об отчете
				/// </summary>
				private void AddReport(milaBexReportInfo inf) {
						UiImageButton ctrl = new UiImageButton();
						ctrl.ButtonText				= inf.ReportName;
						ctrl.ButtonImage			= inf.ReportIcon;
						ctrl.DefaultWidth			= 200;
						ctrl.Height						= 64;
						ctrl.ImageSize				= new Size(24, 24);
						ctrl.Style						= UiImageButtonStyle.Horizontal;
						ctrl.Click += new EventHandler(this.ctrl_Click);
						// The button instance itself is the key that ctrl_Click looks up.
						this.reports[ctrl] = inf;
						this.pnl001.Controls.Add(ctrl);
				}

				/// <summary>
				/// Обновляет отображение отчетов
				/// </summary>
				public void UpdateReports() {
						// Проверяем данные
						if(this.info == null) {
								// With no info there is nothing to query, so calls from the
								// ShowGroups setter or Localize before Initialize leave the panel
								// untouched.
								return;
						}

						try {
								// Отключаем обновление информации на контроле
								this.pnl001.SuspendLayout();

								// Очищаем список отчетов
								this.reports.Clear();
								// The controls are copied out first so they can still be disposed
								// after Clear empties the collection; the dictionary is cleared
								// above, so no disposed button stays mapped.
								List<Control>	controlsToDelete	= new List<Control>();
								foreach(Control ctrl in this.pnl001.Controls) {
										controlsToDelete.Add(ctrl);
								}
								this.pnl001.Controls.Clear();
								foreach(Control ctrl in controlsToDelete) {
										ctrl.Dispose();
								}

								// Заполняем список
								var groups = milaBexReportsManager.GetGroupedReports(this.info, this.ReportsGroupName, false, this.ConfigString).Groups;
								foreach(milaBexReportGroup group in groups) {
										// Добавляем группу
										if(this.ShowGroups) {
												// With ShowGroups off, the reports of all groups run
												// together with no captions between them.
												this.AddGroup(group);
										}

										// Добавляем отчеты
										foreach(milaBexReportInfo inf in group.Reports) {
												this.AddReport(inf);
										}
								}
						}
						finally {
								// Включаем обновление информации на контроле
								this.pnl001.ResumeLayout();
						}
				}

				/// <summary>
				/// Генерирует отчет для отображения
				/// </summary>
				void ctrl_Click(object sender, EventArgs e) {
						UiImageButton btn = sender as UiImageButton;
						// Ignores any sender that is not a button created by AddReport during the
						// current rebuild.
						if(btn != null && this.reports.ContainsKey(btn)) {
								string reportID = this.reports[btn].ReportID;

								// Генерим событие клика
								if(this.OnReportClick != null) {
										// Handlers run outside the try block, so their exceptions
										// are not caught here.
										this.OnReportClick(reportID);
								}

								// Отображаем отчет
								if(this.ShowReportOnClick) {
										try {
												// Создаем параметры для печати
												milaBexReportParams prms = new milaBexReportParams(this.info);

												// Вызываем событие для возможности изменения параметров перед печатью
												if(this.OnUpdateReportParams != null) {
														this.OnUpdateReportParams(prms);
												}

												// Выводим отчет
												milaBexReportsManager.ShowReport(this.info, reportID, prms);
										}
										catch(Exception ex) {
												// Errors from building the parameters, from the
												// handlers or from ShowReport are reported in a
												// message box instead of being thrown.
												MessageBox.Show(ex.Message, Strs.SERVICENAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
										}
								}
						}
				}

				/// <summary>
				/// Вызывает диалог конфигурации списка отчетов
				/// </summary>
				void lnkConfigure_Click(object sender, EventArgs e) {
						if(this.info == null) {
								// Before Initialize the link does nothing.
								return;
						}

						// Вызываем диалог настройки отчетов
						string resultConfigString = this.ConfigString;
						// ConfigureReports receives a copy through ref and may replace it;
						// whatever comes back is stored, even when it is unchanged.
						milaBexReportsManager.ConfigureReports(this.info, ReportsGroupName, ref resultConfigString);
						this.ConfigString = resultConfigString;

						if(this.AutoSaveConfig) {
								// Saved under the same key that Initialize reads.
								REPParams.SetParam("ctrlReportsList." + this.ReportsGroupName, resultConfigString);
						}

						// Обновляем список
						this.UpdateReports();
				}

				/// <summary>
				/// Обновляет надписи
				/// </summary>
			public void Localize() {
				// Rebuilding recreates every caption and button from the reports manager.
				this.UpdateReports();
			}

				/// <summary>
				/// Освобождает используемые ресурсы
				/// </summary>
				protected override void Dispose(bool disposing) {
						if(disposing && this.components != null) {
								// The report buttons are children of pnl001, so base.Dispose
								// disposes them along with the rest of the control tree.
								this.components.Dispose();
						}
						base.Dispose(disposing);
				}

				/// <summary>
				/// Создает элементы управления
				/// </summary>
				private void InitializeComponent() {
						this.pnlMain = new Panel();
						this.pnl001 = new UiFlowPanel();
						this.pnl002 = new UiFlowPanel();
						this.lnkConfigure = new LinkLabel();
						this.pnlMain.SuspendLayout();
						this.pnl002.SuspendLayout();
						this.SuspendLayout();
						// 
						// pnlMain
						// 
						this.pnlMain.Controls.Add(this.pnl001);
						this.pnlMain.Controls.Add(this.pnl002);
						this.pnlMain.Dock = DockStyle.Fill;
						this.pnlMain.Location = new Point(0, 0);
						this.pnlMain.Margin = new Padding(4, 3, 4, 3);
						this.pnlMain.Name = "pnlMain";
						this.pnlMain.Size = new Size(933, 692);
						this.pnlMain.TabIndex = 1;
						// 
						// pnl001
						// 
						this.pnl001.AutoScroll = true;
						this.pnl001.AutoSizeMode = AutoSizeMode.GrowAndShrink;
						this.pnl001.BackColor = Color.White;
						this.pnl001.DefaultAlignment = UiFlowItemAlignment.Start;
						this.pnl001.DisplayStyle = UiFlowPanelStyle.Background;
						this.pnl001.Dock = DockStyle.Fill;
						this.pnl001.HorizontalSpacing = 10;
						this.pnl001.Location = new Point(0, 0);
						this.pnl001.Margin = new Padding(4, 3, 4, 3);
						this.pnl001.Name = "pnl001";
						this.pnl001.Padding = new Padding(12);
						this.pnl001.Size = new Size(933, 646);
						this.pnl001.TabIndex = 0;
						this.pnl001.VerticalSpacing = 10;
						// 
						// pnl002
						// 
						this.pnl002.AutoScrollMinSize = new Size(0, 46);
						this.pnl002.BackColor = Color.White;
						this.pnl002.Controls.Add(this.lnkConfigure);
						this.pnl002.DefaultAlignment = UiFlowItemAlignment.End;
						this.pnl002.DisplayStyle = UiFlowPanelStyle.Background;
						this.pnl002.Dock = DockStyle.Bottom;
						this.pnl002.HorizontalSpacing = 10;
						this.pnl002.IsAutoHeight = true;
						this.pnl002.Location = new Point(0, 646);
						this.pnl002.Name = "pnl002";
						this.pnl002.Padding = new Padding(10);
						this.pnl002.Size = new Size(933, 46);
						this.pnl002.TabIndex = 1;
						this.pnl002.VerticalSpacing = 10;
						// 
						// lnkConfigure
						// 
						this.lnkConfigure.ImeMode = ImeMode.NoControl;
						this.lnkConfigure.LinkColor = Color.FromArgb(64, 64, 64);
						this.lnkConfigure.Location = new Point(654, 10);
						this.lnkConfigure.Margin = new Padding(4, 0, 4, 0);
						this.lnkConfigure.Name = "lnkConfigure";
						this.lnkConfigure.Size = new Size(269, 26);
						this.lnkConfigure.TabIndex = 2;
						this.lnkConfigure.TabStop = true;
						this.lnkConfigure.Text = "Настроить";
						this.lnkConfigure.TextAlign = ContentAlignment.MiddleRight;
						this.lnkConfigure.Click += new EventHandler(this.lnkConfigure_Click);
						// 
						// ctrlReportsList
						// 
						this.AutoScaleDimensions = new SizeF(7F, 15F);
						this.AutoScaleMode = AutoScaleMode.Font;
						this.BackColor = SystemColors.Window;
						this.Controls.Add(this.pnlMain);
						this.Margin = new Padding(4, 3, 4, 3);
						this.Name = "ctrlReportsList";
						this.Size = new Size(933, 692);
						this.pnlMain.ResumeLayout(false);
						this.pnl002.ResumeLayout(false);
						this.ResumeLayout(false);
				}
	}
}
