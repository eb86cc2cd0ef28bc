/*
 * Draws a one-row section heading: an optional [+]/[-] marker, the caption text, and a horizontal
 * rule that runs up to a strip of right-docked action buttons. When Collapsible is on, clicking
 * the heading flips IsExpanded. Its setter shows or hides the sibling controls that follow this
 * caption in the parent's Controls order, stopping at the next UiFlowCaption, and then re-lays out
 * the parent. The appearance setters only store the value and repaint. AddActionButton and
 * ClearActionButtons resize the button strip, which shortens or lengthens the rule.
 */
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Specialita: Zobrazuje Caption a za ním linku, volitelně umí sbalit/rozbalit následující prvky
    /// </summary>
    public class UiFlowCaption : UiPanel
    {
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Text nadpisu")]
        [lornerex.App.bbLocalize(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string Caption
        {
            get => _caption;
            set { _caption = value; Invalidate(); }
        }
        private string _caption = "Nadpisová buňka";

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Zobrazit linku za textem")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool ShowLine
        {
            get => _showLine;
            set { _showLine = value; Invalidate(); }
        }
        private bool _showLine = true;

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Barva linky")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Color LineColor
        {
            get => _lineColor;
            set { _lineColor = value; Invalidate(); }
        }
        private Color _lineColor = Color.Gray;

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Tloušťka linky")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int LineThickness
        {
            get => _lineThickness;
            set { _lineThickness = value; Invalidate(); }
        }
        private int _lineThickness = 1;

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Font nadpisu")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Font CaptionFont
        {
            get => _captionFont;
            set { _captionFont = value; Invalidate(); }
        }
        private Font _captionFont = new Font(lornerex.Welmerio.UI.UiFonts.SegoeUi, 10f, FontStyle.Bold);

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Barva textu nadpisu")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Color CaptionColor
        {
            get => _captionColor;
            set { _captionColor = value; Invalidate(); }
        }
        private Color _captionColor = Color.Black;

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Umožnit sbalení/rozbalení následujícího UiFlowPanel")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Collapsible
        {
            get => _collapsible;
            set
            {
                _collapsible = value;
                // Only the cursor follows this flag; OnPaint and OnSelfClick read _collapsible
                // directly, so turning it off stops toggling but leaves IsExpanded and the
                // siblings' visibility as they were.
                Cursor = _collapsible ? Cursors.Hand : Cursors.Default;
            }
        }
        private bool _collapsible = false;

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Stav - rozbaleno/sbaleno")]
        [System.ComponentModel.DefaultValue(true)]
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                _isExpanded = value;
                // Runs whether or not Collapsible is set, so setting IsExpanded in code hides or
                // shows the following siblings even on a non-collapsible caption; the repaint
                // afterwards updates the marker.
                UpdateTargetPanelVisibility();
                Invalidate();
            }
        }
        private bool _isExpanded = true;

        private readonly System.Collections.Generic.List<Button> _actionButtons = new System.Collections.Generic.List<Button>();
        /// <summary>
        /// Holds the buttons from AddActionButton; its Width is kept at 26 px per button and is
        /// subtracted from the rule's end in OnPaint.
        /// </summary>
        private readonly Panel _actionButtonPanel;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UiFlowCaption()
        {
            Height = 30;
            // All drawing is done in OnPaint; double buffering keeps the caption and rule from
            // flickering on the frequent Invalidate calls.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            
            // ✅ Nadpis vždy začíná i končí řádek a vyplní celou šířku
            IsLineBegin = true;
            IsLineEnd = true;
            IsFillWidth = true;

            _actionButtonPanel = new Panel
            {
                Dock = DockStyle.Right,
                Width = 0,
                BackColor = Color.Transparent
            };
            Controls.Add(_actionButtonPanel);

            // The handler sits on the caption itself, so clicks on the action buttons go to those
            // buttons and do not toggle the section.
            Click += OnSelfClick;
        }

        private void OnSelfClick(object sender, System.EventArgs e)
        {
            if (_collapsible)
            {
                IsExpanded = !IsExpanded;
            }
        }

        private void UpdateTargetPanelVisibility()
        {
            // Without a parent there are no siblings to change; the stored state is only applied
            // the next time IsExpanded is set after the caption has been added.
            if (Parent == null) return;

            // Example: with parent children [caption A, box1, box2, caption B, box3], collapsing A
            // hides box1 and box2 and stops at caption B; box3 stays as it is.
            int startIndex = Parent.Controls.GetChildIndex(this) + 1;
            for (int i = startIndex; i < Parent.Controls.Count; i++)
            {
                var ctrl = Parent.Controls[i];
                if (ctrl is UiFlowCaption) break;

                // Any control type is toggled, not only UiFlowPanel; a hidden control takes no
                // place in the parent's next flow pass.
                ctrl.Visible = _isExpanded;
            }
            Parent.PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            
            float currentX = Padding.Left;

            // 1. Indikátor sbalení [+]/[-]
            if (_collapsible)
            {
                string indicator = _isExpanded ? "[-]" : "[+]";
                SizeF indicatorSize = g.MeasureString(indicator, _captionFont);
                float iy = (Height - indicatorSize.Height) / 2;
                using (var b = new SolidBrush(_captionColor))
                {
                    g.DrawString(indicator, _captionFont, b, currentX, iy);
                }
                currentX += indicatorSize.Width + 5;
            }

            using (var b = new SolidBrush(_captionColor))
            {
                SizeF captionSize = g.MeasureString(_caption, _captionFont);
                float captionY = (Height - captionSize.Height) / 2;
                
                g.DrawString(_caption, _captionFont, b, currentX, captionY);
                currentX += captionSize.Width;

                if (_showLine)
                {
                    // Example: Width 300, Padding.Right 0 and two buttons (a 52 px strip) give
                    // lineEndX 248; a caption ending at x 120 gives lineStartX 130, leaving a 10
                    // px gap.
                    float lineStartX = currentX + 10;
                    // Height / 2 is integer division, so an odd Height such as 31 puts the rule at
                    // y 15.
                    float lineY = Height / 2;
                    float lineEndX = Width - Padding.Right - _actionButtonPanel.Width;

                    // When the caption leaves no room, no rule is drawn rather than a reversed
                    // one.
                    if (lineEndX > lineStartX)
                    {
                        using (var pen = new Pen(_lineColor, _lineThickness))
                        {
                            g.DrawLine(pen, lineStartX, lineY, lineEndX, lineY);
                        }
                    }
                }

            }
            
        }

        /// <summary>
        /// Creates a flat 24×24 icon button with an optional tooltip and click callback, docks it
        /// right in the strip, and returns this caption so calls can be chained.
        /// </summary>
        public UiFlowCaption AddActionButton(System.Drawing.Image icon, string tooltip, System.Action onClick)
        {
            var btn = new Button
            {
                Image = icon,
                FlatStyle = FlatStyle.Flat,
                Width = 24,
                Height = 24,
                Cursor = Cursors.Hand,
                Dock = DockStyle.Right
            };
            btn.FlatAppearance.BorderSize = 0;
            
            if (!string.IsNullOrEmpty(tooltip))
            {
                var tt = new ToolTip();
                tt.SetToolTip(btn, tooltip);
            }

            if (onClick != null)
            {
                // A null onClick leaves the button without a handler, so it is shown but does
                // nothing.
                btn.Click += (s, e) => onClick();
            }

            _actionButtons.Add(btn);
            _actionButtonPanel.Controls.Add(btn);
            // 24 px per button plus 2 px spare; three buttons make the strip 78 px wide, which
            // also pulls in the rule's end.
            _actionButtonPanel.Width = _actionButtons.Count * 26;

            return this;
        }

        public void ClearActionButtons()
        {
            // Removes and disposes only the buttons this class created and listed; the strip then
            // returns to zero width, so the rule can reach the right padding again.
            foreach (var btn in _actionButtons)
            {
                _actionButtonPanel.Controls.Remove(btn);
                btn.Dispose();
            }
            _actionButtons.Clear();
            _actionButtonPanel.Width = 0;
        }
    }
}
