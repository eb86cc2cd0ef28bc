using lornerex.App;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Výpis zpráv aplikačního logu (bbAppLog). Filter určuje zdroj a typy zpráv; zprávy z jiných
/// vláken se předávají do UI vlákna. Drží nejvýše MaxLines posledních řádků, nejnovější nahoře.
/// </summary>
public class UiLogView : UserControl
{
    private readonly ListBox _list;
    private readonly bbAppLogListener _listener = new bbAppLogListener();

    public int MaxLines { get; set; } = 1000;

    /// <summary>Filtr zpráv (zdroj, typy).</summary>
    public bbAppLogFilter_ths Filter => _listener.Filter;

    public UiLogView()
    {
        _list = new ListBox
        {
            Dock = DockStyle.Fill,
            BorderStyle = BorderStyle.None,
            IntegralHeight = false,
            HorizontalScrollbar = true
        };
        Controls.Add(_list);
        _listener.OnNewMessageEvent_NotSynchronizedThread += OnMessage;
    }

    private void OnMessage(bbAppLogMessage message)
    {
        if (IsDisposed || !IsHandleCreated) return;
        BeginInvoke(new Action(() => AddLine(message.ToShortString(true))));
    }

    private void AddLine(string text)
    {
        if (IsDisposed) return;
        _list.BeginUpdate();
        _list.Items.Insert(0, text);
        while (_list.Items.Count > MaxLines)
            _list.Items.RemoveAt(_list.Items.Count - 1);
        _list.EndUpdate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) _listener.OnNewMessageEvent_NotSynchronizedThread -= OnMessage;
        base.Dispose(disposing);
    }
}
