/*
 * A modal design-time editor for bbDataConnection values. It gets the editor service from the
 * provider, shows frmEditDataConnection loaded with the current connection and returns the form's
 * connection when the dialog ends with OK. Otherwise it returns the original value.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.Libs.Utils;

namespace lornerex.Libs.DataModel
{
	public class UIDataConnectionEditor : UITypeEditor
	{
		public UIDataConnectionEditor()
			: base()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService svc = null;
			if (provider != null)
				svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			// Without the editor service the value comes back unchanged.
			if (svc != null)
				{
			using (frmEditDataConnection ctrl = new frmEditDataConnection())
				{
					bbDataConnection DataConnection = null;

					DataConnection = value as bbDataConnection;
					// Any value that is not a bbDataConnection, null included, throws; for null
					// the type name part is empty.
					if (DataConnection == null)
					{
						String FullName = null;
						if (value != null)
							FullName = value.GetType().FullName;
						throw new Exception(Localization.S("DBConnEditUnknownValueType", new LS("Unknown value type")) + ":" + FullName);
					}

					ctrl.Connection = DataConnection;

					if (svc.ShowDialog(ctrl) == DialogResult.OK)
					{
						// The change notification and the returned connection happen only for OK.
						context.OnComponentChanged();

						return ctrl.Connection;
					}
				}
			}

			// Reached on Cancel, or when no service is available.
			return value;
		}
	}
}
