/*
 * Provides a left-hand tab strip. A BindingList of FastIITabsPanel pages is mirrored into a
 * scrolling page area (panel1), and one button for each non-hidden page is stacked in panel3 above
 * a fixed common panel. List changes, and changes to a page's Caption, Image or Hidden, all go
 * through UpdatePanels. UpdatePanels reconciles the page area and rebuilds every button, and pages
 * locate their owner by walking up the parent chain with FindTabsParent. ShowTab makes one page
 * visible, raises TabChanged and refreshes the buttons. SelectedTab reads the selection back as
 * the first visible page, so Visible is the only selection state.
 */
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Layout: panel5, docked left, holds panel3 (buttons, docked top) and panel2 (common panel,
    /// fill). splitter1 resizes panel5, and panel4 fills the rest with padding around panel1, the
    /// page area.
    /// </summary>
    [ToolboxBitmap(@"lornerex.Libs.FastII.FastIILeftTabs.bmp")]
    [Designer(typeof(FastIILeftTabsDesigner))]
    public class FastIILeftTabs : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel3;
        public delegate void OnTabChanged(FastIITabsPanel panel);
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Only this initial list receives the ListChanged subscription made in the constructor.
        /// </summary>
        private BindingList<FastIITabsPanel> tabPanels = new BindingList<FastIITabsPanel>();

        public FastIILeftTabs()
        {
            // Every add, remove or reset on the list rebuilds the pages and buttons through
            // UpdatePanels.
            tabPanels.ListChanged += new ListChangedEventHandler(Panels_ListChanged);
            this.InitializeComponent();
            // The caption color shows in panel4's padding around the page area and on the
            // splitter.
            panel4.BackColor = FastIIColors.ActiveCaptionColor(FastIIColors.Style.NormalOne);
            splitter1.BackColor = FastIIColors.ActiveCaptionColor(FastIIColors.Style.NormalOne);
        }

        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TabsWidth
        {
            // Reads panel5 directly, so a width changed by dragging the splitter is reported and
            // serialized as well.
            get {
                return panel5.Width;
            }
            set {
                panel5.Width = value;
            }
        }

        /// <summary>
        /// Shows the first page on load. With an empty list nothing is selected and TabChanged is
        /// not raised.
        /// </summary>
        private void FastIILeftTabs_Load(object sender, System.EventArgs e)
        {

            if (tabPanels.Count > 0)
            {
                ShowTab(tabPanels[0]);
            }
        }

        private void Panels_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            UpdatePanels();
        }

        /// <summary>
        /// On Tab Change event
        /// </summary>
        public event OnTabChanged TabChanged = null;

        /// <summary>
        /// Избира панела да се покаже
        /// </summary>
        /// <param name="panel">The tab to activate</param>
        public void ShowTab(FastIITabsPanel panel)
        {
            // The panel must not be null because its BackColor is read below. A panel that is not
            // in the list leaves every listed page hidden.
            this.panel1.SuspendLayout();
            foreach (FastIITabsPanel p in tabPanels)
            {
                p.Visible = (p == panel);
            }

            // Pages dock to the top, so the empty space below a short page takes the page's color.
            this.panel1.BackColor = panel.BackColor;
            this.panel1.ResumeLayout();


            // Raised after the visibility update so handlers already see the new page through
            // SelectedTab.
            if (this.TabChanged != null)
            {
                this.TabChanged(panel);
            }

            RefresTabs();
        }

        /// <summary>
        /// Брой на видимите елементи
        /// </summary>
        public int VisibleTabsCount
        {
            get
            {
                // Counts by Hidden, not Visible, so a listed page that is simply not the shown one
                // still counts.
                int ret = 0;
                foreach (FastIITabsPanel p in tabPanels)
                {
                    if (p.Hidden == false)
                    {
                        ret++;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Обновява панелите в групата
        /// </summary>
        public void UpdatePanels()
        {
            // The Panels setter can assign null, in which case nothing is rebuilt.
            if (tabPanels == null)
            {
                return;
            }

            // Pages no longer in the list are taken out of the page area.
            foreach (FastIITabsPanel old in this.panel1.Controls.OfType<FastIITabsPanel>().ToList())
            {
                // The ToList snapshot above allows removing from Controls while iterating.
                if (!tabPanels.Contains(old))
                {
                    this.panel1.Controls.Remove(old);
                }
            }

            foreach (FastIITabsPanel p in tabPanels)
            {
                if (!this.panel1.Controls.Contains(p))
                {
                    p.Parent = this.panel1;
                    this.panel1.Controls.Add(p);
                    // A newly added page becomes visible alongside the current one until the next
                    // ShowTab; SelectedTab then reports whichever visible page comes first in list
                    // order.
                    p.Show();
                }
            }

            while (this.panel3.Controls.Count > 0)
            {
                // Disposing a control removes it from panel3.Controls, so the loop always takes
                // index 0 until the collection is empty.
                this.panel3.Controls[0].Dispose();
            }

            // добавя бутоните за подмяна
            for (int i = tabPanels.Count - 1; i >= 0; i--)
            {
                FastIITabsPanel p = tabPanels[i];

                // Hidden pages get no button, but the page itself stays in the page area.
                if (p.Hidden == false)
                {
                    FastIITabsPanelButton b = new FastIITabsPanelButton(p);
                    // Controls.Add on the next line reparents the button to panel3, so p is its
                    // parent only briefly.
                    b.Parent = p;
                    this.panel3.Controls.Add(b);
                    b.Show();
                }
            }

            // panel3 is sized to the total button height so the common panel fills the rest; four
            // 38-pixel buttons make it 152 tall.
            int tot = 0;
            foreach (FastIITabsPanelButton b in this.panel3.Controls)
            {
                tot += b.Height;
            }

            this.panel3.Height = tot;
        }

        /// <summary>
        /// Called at the end of every ShowTab, so each button is updated and repainted after the
        /// visible page changes.
        /// </summary>
        public void RefresTabs()
        {
            foreach (FastIITabsPanelButton button in this.panel3.Controls)
            {
                button.FBoundsChanged();
                button.Invalidate();
            }
        }

        /// <summary>
        /// Панел, който се фиксира отгоре на групата
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel CommonPanel
        {
            get { return panel2; }
        }

        /// <summary>
        /// Панелите в групата
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BindingList<FastIITabsPanel> Panels
        {
            get { return tabPanels; }
            set { tabPanels = value; }
        }

        /// <summary>
        /// Това е необходимо за да могат табовете да знаят кои са родителите им
        /// </summary>
        public static FastIILeftTabs FindTabsParent(Control child)
        {
            // Recursion ends at the nearest FastIILeftTabs ancestor, or returns null for a control
            // with no such ancestor, such as a page not yet parented.
            if (child.Parent == null)
            {
                return null;
            }

            if (child.Parent is FastIILeftTabs)
            {
                return child.Parent as FastIILeftTabs;
            }
            else
            {
                return FindTabsParent(child.Parent);
            }
        }

        /// <summary>
        /// Избраният панел
        /// </summary>
        public FastIITabsPanel SelectedTab
        {
            get
            {
                // The first visible page in list order, or null when none is visible, for example
                // before Load or with an empty list.
                foreach (FastIITabsPanel panel in Panels)
                {
                    if (panel.Visible)
                    {
                        return panel;
                    }
                }
                return null;
            }
        }

        public void NextTab()
        {
            FastIITabsPanel p = SelectedTab;
            int pos = tabPanels.IndexOf(p);

            // Without a visible page there is no position to advance from.
            if (pos == -1) { return; }

            pos++;
            // Wraps from the last page to the first; with three pages, index 2 moves to 0. Hidden
            // pages are visited like any other.
            if (pos == tabPanels.Count)
            {
                pos = 0;
            }

            this.ShowTab(tabPanels[pos]);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Controls.Add(this.panel3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel5.Name = d.dp.쿻퀢();
            this.panel5.Size = new System.Drawing.Size(273, 691);
            this.panel5.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 154);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel2.Name = d.dp.쿻크();
            this.panel2.Padding = new System.Windows.Forms.Padding(12, 12, 12, 12);
            this.panel2.Size = new System.Drawing.Size(273, 537);
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Window;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Font = new System.Drawing.Font(d.dp.퀾퀎(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(238)));
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel3.Name = d.dp.쿻퀜();
            this.panel3.Size = new System.Drawing.Size(273, 154);
            this.panel3.TabIndex = 1;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitter1.Location = new System.Drawing.Point(273, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitter1.Name = d.dp.큏쿾();
            this.splitter1.Size = new System.Drawing.Size(15, 691);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(288, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel4.Name = d.dp.쿻퀐();
            this.panel4.Padding = new System.Windows.Forms.Padding(0, 15, 15, 15);
            this.panel4.Size = new System.Drawing.Size(678, 691);
            this.panel4.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font(d.dp.퀾퀎(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panel1.Location = new System.Drawing.Point(0, 15);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = d.dp.쿻퀻();
            this.panel1.Size = new System.Drawing.Size(663, 661);
            this.panel1.TabIndex = 0;
            // 
            // FastIILeftTabs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel5);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = d.dp.쿻퀁();
            this.Size = new System.Drawing.Size(966, 691);
            this.Load += new System.EventHandler(this.FastIILeftTabs_Load);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// One tab page. Each setter calls DoRefres so that the owning FastIILeftTabs rebuilds its
    /// buttons from the new values.
    /// </summary>
    [ToolboxItem(false)]
    public class FastIITabsPanel : FastIIPanel
    {
        private System.Drawing.Image image;
        private bool hidden;

        public FastIITabsPanel()
        {
            // Docked to the top so a page fills the width of the page area and scrolls vertically
            // within it.
            Dock = DockStyle.Top;
        }

        private System.String caption = d.dp.퀗퀓();

        private void DoRefres()
        {
            // With no FastIILeftTabs ancestor yet, property changes are stored without any
            // rebuild.
            FastIILeftTabs p = FastIILeftTabs.FindTabsParent(this);
            if (p != null)
            {
                p.UpdatePanels();
            }
        }

        /// <summary>
        /// Заглавие на закачката
        /// </summary>
        [Localizable(true)]
        [Category("Appearance")]
        [DefaultValue("New tab")]
        public System.String Caption
        {
            get { return caption; }
            set { caption = value; DoRefres(); }
        }

        /// <summary>
        /// Иконка за закачката
        /// </summary>
        [DefaultValue(null)]
        [Category("Appearance")]
        public System.Drawing.Image Image
        {
            get { return image; }
            set { image = value; DoRefres(); }
        }

        /// <summary>
        /// Дали този ел. е скрит
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Hidden
        {
            get { return hidden; }
            // Only controls whether a button is built; the page's Visible is untouched, so a
            // hidden page that is currently shown stays shown.
            set { hidden = value; DoRefres(); }
        }
    }
}
