using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Custom kontrolka pro výběr složky s textboxem
    /// </summary>
    public class UiControlFolder : UiControlBase
    {
        private global::UiTextBox mEditControl;
        /// <summary>
        /// Read when the dialog opens, so a change applies from the next open.
        /// </summary>
        private string mDialogDescription = Txt.UiControlFolder.FolderBrowserDialogDescription;

        public UiControlFolder() : base()
        {
            WithActionPrimary(null, Txt.UiControlFolder.SelectFolderButtonText, OnBrowseClick,  Txt.UiControlFolder.SelectFolderButtonToolTip);
        }

        protected override Control CreateEditControl()
        {
            mEditControl = new global::UiTextBox();
            mEditControl.Padding = new Padding(PD);

            return mEditControl;
        }

        protected override void AdaptLineheight(int lineheight, int padding)
        {
            mEditControl.Padding = new Padding(padding, 0, padding, 0);
            mEditControl.Height = lineheight;
        }

        /// <summary>
        /// Cesta ke složce
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlFolder.ValueDesc)]
        [DefaultValue(Txt.Base.Empty)]
        public string Value
        {
            // Reads empty before the edit control exists; writes made then are dropped.
            get => mEditControl?.TextBox.Text ?? Txt.Base.Empty;
            set
            {
                if (mEditControl?.TextBox != null)
                {
                    mEditControl.TextBox.Text = value;
                }
            }
        }

        /// <summary>
        /// Pouze pro čtení - zakáže editaci
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlFolder.ReadOnlyDesc)]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => mEditControl?.TextBox.ReadOnly ?? false;
            set
            {
                if (mEditControl?.TextBox != null)
                {
                    mEditControl.TextBox.ReadOnly = value;
                    // Back color follows the read-only state, so the locked look survives toggling
                    // either way.
                    mEditControl.TextBox.BackColor = value ? Ui.ControlReadOnlyBackColor : Ui.ControlNormalBackColor;
                }
            }
        }

        /// <summary>
        /// Popisek pro FolderBrowserDialog
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlFolder.FolderBrowserDialogDescriptionDesc)]
        [DefaultValue(Txt.UiControlFolder.FolderBrowserDialogDescription)]
        public string DialogDescription
        {
            get => mDialogDescription;
            set => mDialogDescription = value;
        }

        /// <summary>
        /// Vyvolá se při změně textu
        /// </summary>
        [Category(Txt.Base.Action)]
        [Description(Txt.UiControlFolder.OnChangeDesc)]
        public event EventHandler ValueChanged
        {
            // Forwarded to the inner TextBox's TextChanged: fires per keystroke, and handlers
            // added before the edit control exists are not attached.
            add => mEditControl?.TextBox.TextChanged += value;
            remove => mEditControl?.TextBox.TextChanged -= value;
        }

        /// <summary>
        /// Získá hodnotu ze kontroly (implementace abstraktní metody)
        /// </summary>
        protected override object GetControlValue()
        {
            return Value;
        }

        /// <summary>
        /// Nastaví hodnotu do kontroly (implementace abstraktní metody)
        /// </summary>
        protected override void SetControlValue(object value)
        {
            // Null becomes empty, so Value never receives null from binding.
            string v = value?.ToString();
            if (v == null) v = Txt.Base.Empty;
            Value = v;
        }

        /// <summary>
        /// Otevře dialog pro výběr složky
        /// </summary>
        private void OnBrowseClick()
        {
            using (var dlg = new FolderBrowserDialog())
            {
                dlg.Description = mDialogDescription;

                // Pokud je v textboxu cesta, nastavit jako výchozí
                if (!string.IsNullOrWhiteSpace(Value) && Directory.Exists(Value))
                {
                    // Only an existing folder is preselected; any other text leaves the dialog at
                    // its own start location.
                    dlg.SelectedPath = Value;
                }

                Form parentForm = this.FindForm();

                // Cancel leaves the typed path untouched.
                if (dlg.ShowDialog(parentForm) == DialogResult.OK)
                {
                    Value = dlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Zvolit všechen text (metoda)
        /// </summary>
        public void SelectAll()
        {
            if (mEditControl != null)
            {
                mEditControl.TextBox.SelectAll();
            }
        }

        /// <summary>
        /// Vyčistit cestu
        /// </summary>
        public void Clear()
        {
            if (mEditControl?.TextBox != null)
            {
                // Setting the text raises TextChanged and so ValueChanged.
                mEditControl.TextBox.Text = Txt.Base.Empty;
            }
        }

        /// <summary>
        /// Nastavit fokus (metoda)
        /// </summary>
        public void Focus()
        {
            // Hides Control.Focus and returns nothing; it moves focus to the inner TextBox.
            mEditControl?.TextBox.Focus();
        }

        /// <summary>
        /// Fluent metoda pro nastavení popisku dialogu
        /// </summary>
        public UiControlFolder WithDialogDescription(string description)
        {
            DialogDescription = description;
            return this;
        }
    }
}
