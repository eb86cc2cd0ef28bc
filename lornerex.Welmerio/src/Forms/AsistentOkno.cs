using lornerex.Welmerio.Core;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Text.Json;
using System.Drawing;
using System.Windows.Forms;


namespace lornerex.Welmerio.Forms;

internal class AsistentOkno : Form
{
    private readonly WebView2 webView = new WebView2();

    private bool started;            // whether the WebView has been started
    private bool closingForGood;     // when true — really closing, do not intercept

    public bool IsStarted => started;

    public AsistentOkno(float b)
    {
        Text = bbAsistent.textTitulek;
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        // b scales the size; for b = 1.5 the window is 600×900, with a minimum of 450×525.
        this.ClientSize = new(
            (int)(400f * b),
            (int)(600f * b));
        MinimumSize = new Size(
            (int)(300f * b),
            (int)(350f * b)
        );
        // background while the WebView is initialising
        this.BackColor = Color.White;

        webView.Dock = DockStyle.Fill;
        Controls.Add(webView);
    }

    public async void Open(string b)
    {
        if (started)
        {
            // already started: only push the new route
            PushRoute(b);
            return;
        }
        // Set before the first await, so a second Open during start-up goes to PushRoute, which
        // does nothing until CoreWebView2 exists.
        started = true;

        string url = bbAsistent.Dodej(b);
        try
        {
            Directory.CreateDirectory(bbAsistent.slozkaDat);
            var environment = await CoreWebView2Environment.CreateAsync(null,
                System.IO.Path.Combine(bbAsistent.slozkaDat, a.cz.늣늒()));
            await webView.EnsureCoreWebView2Async(environment);

            webView.CoreWebView2.Settings.AreDevToolsEnabled = false;
            webView.CoreWebView2.Settings.IsStatusBarEnabled = false;

            // new windows are not opened inside the app
            webView.CoreWebView2.NewWindowRequested += static (s, e) =>
            {
                // Handled with no replacement window means WebView2 opens no popup of its own.
                e.Handled = true;
                bbAsistent.Prohlizec(e.Uri);
            };

            // addresses outside the assistant's site leave the window.
            // The initial Navigate below is not a navigation event, so it is unaffected.
            webView.CoreWebView2.NavigationStarting += static (s, e) =>
            {
                if (!NaUvnitrAsistenta(e.Uri))
                {
                    e.Cancel = true;
                    bbAsistent.Prohlizec(e.Uri);
                }
            };

            webView.CoreWebView2.Navigate(url);
        }
        catch (Exception)
        {
            // the WebView could not be started; hand the address on
            // so the function is never dead
            started = false;
            // With started reset, a later Open tries to start the WebView again.
            Hide();
            bbAsistent.Prohlizec(url);
        }
    }

    // Used when the window is already open or only hidden.
    public async void PushRoute(string b)
    {
        // Best effort: any failure, including a script error, is swallowed.
        try
        {
            if (webView.CoreWebView2 is not null)
            {
                string script =
                    a.cz.늣닎() +
                    JsonSerializer.Serialize(bbAsistent.Odstranuj(b)) +
                    a.cz.늣늏();
                await webView.CoreWebView2.ExecuteScriptAsync(script);
            }
        }
        catch (Exception) { }
    }

    // Whether an address may stay inside the window; only http(s) addresses
    // on other hosts leave it.
    private static bool NaUvnitrAsistenta(string b)
    {
        if (!Uri.TryCreate(b, UriKind.Absolute, out Uri? c))
            return true;

        if (c.Scheme != Uri.UriSchemeHttp && c.Scheme != Uri.UriSchemeHttps)
            return true;

        return c.Host == a.cz.닝늏() || c.Host.EndsWith(a.cz.닝닑());
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // user closing the window — keep it running so it opens again fast
        if (!closingForGood && e.CloseReason == CloseReason.UserClosing)
        {
            e.Cancel = true;
            Hide();
            return;
        }
        base.OnFormClosing(e);
    }

    public void CloseForGood()
    {
        // Must be set before Close, or OnFormClosing cancels the close and only hides.
        closingForGood = true;
        Close();
        Dispose();
    }
}
