/*
 * Tests how UiFlowPanel places its children. Items run left to right with HorizontalSpacing
 * between them and wrap to a new row once the next one no longer fits in the width. The tests also
 * cover the per-item flags IsLineEnd, IsLineBegin, IsFillWidth and ItemAlignment. Panel lays out a
 * fixed 300 px wide panel at once, so positions can be read without showing it, and Item builds
 * fixed-width text controls.
 */
using System.Drawing;
using System.Windows.Forms;
using lornerex.Welmerio.UI.WinForms;
using lornerex.Welmerio.UI.WinForms.Tests;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioUIWinFormsTests
{
    public class UiFlowPanelTests
    {
        // Panel with no padding, 5 px spacing, 300 px of content width.
        static UiFlowPanel Panel(params Control[] items)
        {
            // With AutoScroll off, the expected positions here take the full 300 px as the row
            // width.
            var panel = new UiFlowPanel { Size = new Size(300, 400), AutoScroll = false };
            panel.HorizontalSpacing = 5;
            panel.Controls.AddRange(items);
            // PerformLayout places the children immediately, so their Top and Left are final
            // before any assert reads them.
            panel.PerformLayout();
            return panel;
        }

        static UiControlText Item(int width = 100)
        {
            var item = new UiControlText();
            // DefaultWidth is the item's width in the row arithmetic; it is 100 px unless a test
            // asks for another.
            item.DefaultWidth = width;
            return item;
        }

        // The flow panel test form opens with its groups laid out in rows.
        [Fact]
        public void FlowPanelTestForm_OpensWithControlsInRows()
        {
            using (var form = new frmTest03_UiFlowPanel())
            {
                form.Show();
                // The controls are found by their Name; a cast throws if the form holds a
                // different type under that name.
                var main = (UiFlowPanel)form.Controls["panelMain"];
                var group2 = (UiFlowPanel)main.Controls["panelGroup2"];
                var first = group2.Controls["flowControlNumber7"];
                var next = group2.Controls["flowControlBool8"];
                // Same Top and a larger Left mean both items sit in one row, side by side.
                Assert.Equal(first.Top, next.Top);
                Assert.True(next.Left > first.Right);
                Assert.Equal("10", ((UiControlNumber)first).Value.ToString());
            }
        }

        [Fact]
        public void Flow_WrapsItemThatNoLongerFits()
        {
            Control a = Item(), b = Item(), c = Item();
            Panel(a, b, c);                  // 100+5+100+5+100 = 310 > 300
            Assert.Equal(a.Top, b.Top);
            // b starts after a's 100 px plus the 5 px spacing.
            Assert.Equal(105, b.Left);
            Assert.True(c.Top > a.Top);
            // The wrapped item starts its row at x = 0 because the panel has no padding.
            Assert.Equal(0, c.Left);
        }

        [Fact]
        public void Flow_LineBeginAndLineEnd_BreakRows()
        {
            var a = Item(50); var b = Item(50); var c = Item(50); var d = Item(50);
            // Four 50 px items would fit in one row; the flags force the breaks: c starts a row
            // after b ends one, and d begins another.
            b.IsLineEnd = true;
            d.IsLineBegin = true;
            Panel(a, b, c, d);
            Assert.Equal(a.Top, b.Top);
            Assert.True(c.Top > b.Top);
            Assert.True(d.Top > c.Top);
        }

        [Fact]
        public void Flow_FillWidthTakesSpareSpace_EndAlignedSitsRight()
        {
            var a = Item(100); var b = Item(100);
            b.IsFillWidth = true;
            Panel(a, b);
            Assert.Equal(300 - 100 - 5, b.Width);    // the row's spare 95 px go to b

            var c = Item(80);
            c.ItemAlignment = UiFlowItemAlignment.End;
            Panel(Item(80), c);
            // End alignment places c so that its right edge meets the 300 px edge of the row.
            Assert.Equal(300, c.Right);
        }
    }
}
