/*
 * Builds the shared translation registry for Windows Forms lazily, on first use. Form and
 * UserControl become roots, and properties marked with bbLocalizeAttribute are found by scanning
 * every application type. A fixed set of control text properties is then added. The bbLng
 * extension methods go through this setup, so callers can localize a form or open the translation
 * manager without initializing anything first.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;

namespace lornerex.App
{
  public static class bbLocalizationWinForms
  {
    public static bbVersionText v00 = new bbVersionText("0.0", "2026-05-20");

    public static bbLocalization Localization = null;

    private static void LookupCtrls()
    {
      int count = 0;
      // The empty catch skips a type whose properties cannot be inspected, so the scan carries on
      // over the remaining types.
      bbApp.Assemblies.ForeachType((t)=> {
        try
        {
          var properties = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);

          foreach (var item in properties)
          {
            var attr = item.GetCustomAttribute<bbLocalizeAttribute>(true);

            if (attr != null)
            {
              // These run before the fixed list below, and the first registration of a type and
              // name wins. An attribute's ExplicitOnly setting therefore takes precedence over a
              // matching fixed entry.
              Localization.RegisterProperty(t, item.Name, attr.ExplicitOnly);
              count++;
            }
          }
        }
        catch (Exception)
        {

        }
      });
    }

    public static void EnsureInitialized()
    {
      Localize();
    }

    private static void Localize()
    {
      // The registry is built only once; later calls leave it unchanged.
      if (Localization != null) return;

      Localization = new bbLocalization();

      Localization.RegisterRoot(typeof(Form));
      Localization.RegisterRoot(typeof(UserControl));

      LookupCtrls();


      Localization.RegisterProperty<Form>( a => a.Text, false);

      Localization.RegisterProperty<Label>(a => a.Text, false);
      Localization.RegisterProperty<Button>(a => a.Text, false);
      // TextBox text is explicit-only: it is translated in the caption pass only when the caption
      // starts with "@@".
      Localization.RegisterProperty<TextBox>(a => a.Text, true);

      Localization.RegisterProperty<ToolStripMenuItem>(a => a.Text, false);
      Localization.RegisterProperty<ToolStripButton>(a => a.ToolTipText, false);

      Localization.RegisterProperty<ToolStripButton>(a => a.Text, false);
      Localization.RegisterProperty<ToolStripSplitButton>(a => a.Text, false);
      Localization.RegisterProperty<ToolStripDropDownButton>(a => a.Text, false);

      Localization.RegisterProperty<GroupBox>(a => a.Text, false);

      Localization.RegisterProperty<FastIIIconButton>( a => a.Caption, false);
      Localization.RegisterProperty<FastIITabsPanel>( a => a.Caption, false);

      Localization.RegisterProperty<ctrlFastIIControl>(a => a.Caption.Caption, false);
      // Actions and Columns are collections. Each item is localized with the entries for its own
      // type, such as ctrlFastActionItem.Caption or FastTreeListHeaderColumn.Caption.Caption.
      Localization.RegisterProperty<ctrlFastIIControl>(a => a.Actions, false);

      Localization.RegisterProperty<ctrlFastIIButton>(a => a.ButtonText, false);
      Localization.RegisterProperty<FastIICollapsePanel>(a => a.Header.Text, false);
      Localization.RegisterProperty<ctrlFastActionItem>(a => a.Caption, false);



      Localization.RegisterProperty<TabPage>(a => a.Text, false);
      Localization.RegisterProperty<CheckBox>(a => a.Text, false);
      Localization.RegisterProperty<LinkLabel>(a => a.Text, false);
      Localization.RegisterProperty<RadioButton>(a => a.Text, false);

      Localization.RegisterProperty<FastIITreeList>(a => a.Columns, false);
      Localization.RegisterProperty<FastTreeListHeaderColumn>(a => a.Caption.Caption, false);

      Localization.RegisterProperty<lornerex.Libs.Ctrls.TreeList>(a => a.Columns, false);
      Localization.RegisterProperty<lornerex.Libs.Ctrls.TreeListHeaderColumn>(a => a.Text, false);

      Localization.RegisterProperty<lornerex.Libs.Ctrls.bbGroupPanel>(a => a.TabText, false);
      Localization.RegisterProperty<lornerex.Libs.Ctrls.bbGroupPanelImageButton>(a => a.ButtonText, false);
    }


    public static void ShowManager(this bbLng lng, Form parentForm, string loc_code = null)
    {
      Localize();

      using (frmUILocalize f = new frmUILocalize())
      {
        f.ShowDialog(parentForm);
      }

      // After the dialog closes and is disposed, the parent form is localized again with loc_code.
      Localize(lng,parentForm, loc_code);

      GC.WaitForFullGCComplete();

    }

    /// <summary>
    /// The lng receiver only makes this an extension method; translation goes through the shared
    /// registry and bbApp.Lng.
    /// </summary>
    public static void Localize( this bbLng lng, object parentObject, string loc_code = null)
    {
      bbLocalizationWinForms.Localize();
      bbLocalizationWinForms.Localization.Localize(parentObject, loc_code);

    }

  }
}
