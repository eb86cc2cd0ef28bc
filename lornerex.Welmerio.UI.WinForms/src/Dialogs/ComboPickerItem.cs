namespace lornerex.Welmerio.UI.WinForms.Dialogs;

/// <summary>
/// Generic item for combo picker dialogs.
/// </summary>
public class ComboPickerItem
{
	public string Text { get; set; }
	public object? Value { get; set; }

	public ComboPickerItem(string text, object? value = null)
	{
		Text = text;
		// Without a value, the display text doubles as the value.
		Value = value ?? text;
	}

	public override string ToString() => Text;
}
