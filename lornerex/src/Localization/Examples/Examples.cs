using lornerex.App;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Localization.Examples
{
  /// <summary>
  /// Basic custom control - a simple button
  /// Add LocalizeAttribute to any property that should be localized and
  /// DesignerSerializationVisibilityAttribute to _control_ property (here Caption)
  /// which contains text to be localized
  /// </summary>
  public class MyCustomButton : Button
  {
    /// <summary>
    /// The "caption" property
    /// </summary>
    [bbLocalize(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Caption
    {
      get
      {
        // This returns the field, which need not match Text if Text is set directly.
        return this.privateProperty;
      }
      set
      {
        // The setter writes both the field and the control text, so the two stay in step.
        this.privateProperty = value;
        this.Text = value;
      }
    }

    /// <summary>
    /// Text is not set from this initial value until Caption is assigned.
    /// </summary>
    private string privateProperty = bbLANG.Error0152_COULD_NOT_CREATE_ENVIRONMENT;
  }

  /// <summary>
  /// Better implementation which takes localization by overriding "Text" property of inehirited standard <c>TextBox</c> class...
  /// </summary>
  public class MyCustomTextBox : TextBox
  {
    /// <summary>
    /// Override the text property and mark it as localized
    /// </summary>
    [bbLocalize(true)]
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        // The override only delegates; it exists so the attribute can be applied to Text.
        base.Text = value;
      }
    }
  }

}
