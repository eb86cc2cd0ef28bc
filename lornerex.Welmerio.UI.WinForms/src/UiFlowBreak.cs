namespace lornerex.Welmerio.UI.WinForms
{
    public class UiFlowBreak : Panel
    {
        public UiFlowBreak()
        {
            // Zero margin keeps the spacer from adding gaps to the row it breaks.
            Margin = new Padding(0);
        }

        // Zajistíme viditelný debug v designeru
        // Samotná "rozpěra" musí mít velikost alespoň 1x1 pixel pro fungování zlomu
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            AdjustVisibility();
        }

        private void AdjustVisibility()
        {
            // DesignMode is reliable here because the control is already sited when
            // OnCreateControl runs.
            if (DesignMode)
            {
                // V designeru necháme tmavě šedou výplň pro snadný výběr myší
                this.Size = new System.Drawing.Size(8, 8);
                this.BackColor = System.Drawing.Color.Gray;
                this.MinimumSize = new System.Drawing.Size(8, 8);
            }
            else
            {
                // V reálném běhu aplikace nastavme průhlednost a minimální velikost
                this.Size = new System.Drawing.Size(1, 1);
                this.BackColor = System.Drawing.Color.Transparent;
                this.MinimumSize = new System.Drawing.Size(1, 1);
            }
        }

        // Trik: WinForms jej při vložení automaticky umístí tak, aby zalomil řádek,
        // ale v DesignMode bývá pro FlowLayoutPanel problematické definovat toto
        // jako viditelnou kontrolu bez handleru, tak toho využijeme jako standardního dítěte:
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // The break makes the FlowLayoutPanel start a new row after this control. Under any
            // other parent it is just a small panel.
            if (Parent is FlowLayoutPanel flp)
            {
                flp.SetFlowBreak(this, true);
            }
        }
    }
}
