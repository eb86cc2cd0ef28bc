namespace lornerex.Welmerio.UI.WinForms.Dialogs;

/// <summary>
/// Mini kalendář s volbou času: OK vrátí SelectedDate, Storno nechá hodnotu beze změny.
/// </summary>
public class frmDateTimePicker : Form
{
    private readonly MonthCalendar _calendar;
    private readonly DateTimePicker _time;

    public DateTime SelectedDate => _calendar.SelectionStart.Date + _time.Value.TimeOfDay;

    public frmDateTimePicker(DateTime? value)
    {
        var start = value ?? DateTime.Now;
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = Txt.UiControlDate.SelectDateAndTime;

        _calendar = new MonthCalendar { MaxSelectionCount = 1, Location = new Point(4, 4) };
        _calendar.SetDate(start.Date);
        _calendar.DateSelected += (s, e) => { DialogResult = DialogResult.OK; };
        _time = new DateTimePicker
        {
            Format = DateTimePickerFormat.Time, ShowUpDown = true, Value = start,
            Location = new Point(4, _calendar.Bottom + 6), Width = 100
        };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(_time.Right + 6, _time.Top - 1) };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(ok.Right + 4, ok.Top) };
        Controls.AddRange(new Control[] { _calendar, _time, ok, cancel });
        AcceptButton = ok;
        CancelButton = cancel;
        ClientSize = new Size(Math.Max(_calendar.Right, cancel.Right) + 4, cancel.Bottom + 6);
    }
}
