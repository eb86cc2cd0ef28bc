/*
 * Shows the nested flow-panel test layout that InitializeComponent builds.
 */
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms.Tests;

public partial class frmTest03_UiFlowPanel : Form
{
    public frmTest03_UiFlowPanel()
    {
        // Until this runs, every designer control field stays null.
        InitializeComponent();
    }
}
