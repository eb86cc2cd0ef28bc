/*
 * A user control for choosing a bbAetrNorma: eKOD_NORMY shows its NAZEV with POPIS, and
 * eCASOVE_PASMO is bound to PASMO. The host sets Info and Group. Panel actions go to
 * FRM_FastII.CommonAction, while a reference search opens frmFastIINormy and writes the chosen
 * norm back into eKOD_NORMY. The control's height follows panData.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WELMERIO.FastII;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace lornerex.Welmerio.WELMERIO.Ctrls
{
public class frmNormaRidice : UserControl
{
	/// <summary>
	/// Null until the host sets Group; it is handed unchanged to frmFastIINormy.
	/// </summary>
	private AetrNormaGroup group;

	private bbDBAppInfo info;

	private IContainer components = null;

	public FastIIPanel panData;

	public ctrlFastIIGroup eNORMA_SKUPINA;

	public ctrlFastIIReference eKOD_NORMY;

	public ctrlFastIICombo eCASOVE_PASMO;
	/// <summary>
	/// Visible serialization lets the designer store Group and Info when the control is placed on a
	/// form.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public AetrNormaGroup Group
	{
		get
		{
			return group;
		}
		set
		{
			group = value;
		}
	}
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bbDBAppInfo Info
	{
		get
		{
			return info;
		}
		set
		{
			info = value;
		}
	}

	/// <summary>
	/// Both constructors localize with bbApp.Lng once the controls exist.
	/// </summary>
	public frmNormaRidice(bbLng lng)
	{
		this.InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	public frmNormaRidice()
	{
		this.InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	private void panData_Resize(object sender, EventArgs e)
	{
		// Keeps this control as tall as the panel, so the host lays it out by its fields rather
		// than by the designer height of 357.
		base.Height = panData.Height;
	}

	private void panData_OnActionInvoked(object sender, string action, object data)
	{
		// Panel actions go to the shared handler with info, so Info should be set first.
		FRM_FastII.CommonAction(info, sender, action, data);
	}

	private void eKOD_NORMY_OnActionInvoked(object sender, string action, object data)
	{
		// Only SEARCHREF is handled here; other actions are ignored.
		if (action == "SEARCHREF")
		{
			// The picker uses the current info and group, so set Info and Group before a search is
			// possible.
			using (frmFastIINormy form = new frmFastIINormy(info, group))
			{
				if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// Name and Description match the NAZEV and POPIS the field is bound to, and
					// the Norma object is passed along with them.
					eKOD_NORMY.SetControlValue(form.Norma.Name, form.Norma.Description, form.Norma, false);
				}
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// panData docks at the top, and its Resize drives panData_Resize, which keeps this control's
	/// height in step with it. Both action handlers are attached here.
	/// </summary>
	private void InitializeComponent()
	{
		panData = new FastIIPanel();
		eNORMA_SKUPINA = new ctrlFastIIGroup();
		eKOD_NORMY = new ctrlFastIIReference();
		eCASOVE_PASMO = new ctrlFastIICombo();
		panData.SuspendLayout();
		base.SuspendLayout();
		panData.Controls.Add(eNORMA_SKUPINA);
		panData.Controls.Add(eKOD_NORMY);
		panData.Controls.Add(eCASOVE_PASMO);
		panData.Dock = System.Windows.Forms.DockStyle.Top;
		panData.FastLayout = true;
		panData.Location = new System.Drawing.Point(0, 0);
		panData.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		panData.Name = "panData";
		panData.Padding = new System.Windows.Forms.Padding(15);
		panData.Size = new System.Drawing.Size(1168, 128);
		panData.TabIndex = 0;
		panData.UpdateParentWindowClientHeight = false;
		panData.OnActionInvoked += new FastIIActionInvoked(panData_OnActionInvoked);
		panData.Resize += new EventHandler(panData_Resize);
		eNORMA_SKUPINA.AutoWidth = true;
		eNORMA_SKUPINA.Caption.Caption = "#LOCALIZED_FRMNORMARIDICE#";
		eNORMA_SKUPINA.Caption.Used = true;
		eNORMA_SKUPINA.Font = new System.Drawing.Font("Segoe UI", 9f);
		eNORMA_SKUPINA.LineEnd = true;
		eNORMA_SKUPINA.LineStart = true;
		eNORMA_SKUPINA.Location = new System.Drawing.Point(17, 17);
		eNORMA_SKUPINA.Name = "eNORMA_SKUPINA";
		eNORMA_SKUPINA.Size = new System.Drawing.Size(1134, 41);
		eNORMA_SKUPINA.TabIndex = 1;
		eNORMA_SKUPINA.ValidationState = true;
		eKOD_NORMY.AutoWidth = true;
		eKOD_NORMY.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbAetrNorma";
		eKOD_NORMY.DataConnection.PropertyName = "NAZEV";
		eKOD_NORMY.DataConnection.RefCaptionPropertyName = "POPIS";
		eKOD_NORMY.EnableNull.Used = true;
		eKOD_NORMY.Key = 0L;
		eKOD_NORMY.Location = new System.Drawing.Point(17, 62);
		eKOD_NORMY.Name = "eKOD_NORMY";
		eKOD_NORMY.Size = new System.Drawing.Size(398, 47);
		eKOD_NORMY.TabIndex = 2;
		eKOD_NORMY.ValidationState = true;
		eKOD_NORMY.ValueLong = 0L;
		eKOD_NORMY.OnActionInvoked += new FastIIActionInvoked(eKOD_NORMY_OnActionInvoked);
		eCASOVE_PASMO.AutoWidth = true;
		eCASOVE_PASMO.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbAetrNorma";
		eCASOVE_PASMO.DataConnection.PropertyName = "PASMO";
		eCASOVE_PASMO.Location = new System.Drawing.Point(419, 62);
		eCASOVE_PASMO.Name = "eCASOVE_PASMO";
		eCASOVE_PASMO.Size = new System.Drawing.Size(731, 49);
		eCASOVE_PASMO.TabIndex = 3;
		eCASOVE_PASMO.ValidationState = true;
		base.AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		base.Controls.Add(panData);
		base.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
		base.Name = "frmNormaRidice";
		base.Size = new System.Drawing.Size(1168, 357);
		panData.ResumeLayout(false);
		panData.PerformLayout();
		base.ResumeLayout(false);
	}
}
}
