using lornerex.Welmerio.UI.WinForms.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Custom kontrolka pro combobox s výběrem z rozbalovacího seznamu
    /// </summary>
    public class UiControlCombo : UiControlBase
    {
        /// <summary>
        /// Created in CreateEditControl. UpdateDisplayText checks it for null, so items and
        /// selection can be set before it exists.
        /// </summary>
        private global::UiTextBox mEditControl;
        private List<ComboPickerItem> mItems = new List<ComboPickerItem>();
        private ComboPickerItem mSelectedItem;

        /// <summary>
        /// Adds a primary action button that opens the picker, the same as clicking or pressing a
        /// key in the text box.
        /// </summary>
        public UiControlCombo()
        {
            // Change texst action
            WithActionPrimary(
                icon: null,
                tooltipText: lornerex.Welmerio.UI.WinForms.Txt.UiControlCombo.SelectChoiceToolTip,
                onClick: OnBrowseClick,
                caption: lornerex.Welmerio.UI.WinForms.Txt.UiControlCombo.SelectButtonText);
        }

        protected override Control CreateEditControl()
        {
            mEditControl = new global::UiTextBox();
            mEditControl.Padding = new Padding(PD);

            // Read-only, so the shown text only ever comes from the selected item. Clicking and
            // the keys in OnKeyDown open the picker instead of typing.
            mEditControl.TextBox.ReadOnly = true;
            mEditControl.TextBox.Cursor = Cursors.Hand;

            mEditControl.TextBox.Click += OnTextBoxClick;
            mEditControl.TextBox.KeyDown += OnKeyDown;

            return mEditControl;
        }

        protected override void AdaptLineheight(int lineheight, int padding)
        {
            mEditControl.Padding = new Padding(padding, 0, padding, 0);
            mEditControl.Height = lineheight;
        }

        /// <summary>
        /// Kolekce položek v comboboxu
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ComboPickerItem> Items
        {
            get { return mItems; }
            set
            {
                // A null list is replaced by an empty one. A selection that List.Contains no
                // longer finds is cleared without raising SelectedIndexChanged.
                mItems = value ?? new List<ComboPickerItem>();
                if (mSelectedItem != null && !mItems.Contains(mSelectedItem))
                {
                    mSelectedItem = null;
                    UpdateDisplayText();
                }
            }
        }

        /// <summary>
        /// Nastaví položky pro combobox z jednoduchého seznamu stringů
        /// </summary>
        /// <param name="items">Seznam textů pro položky</param>
        public void SetItems(IEnumerable<string> items) => mItems = items.Select(t => new ComboPickerItem(t, null)).ToList();

        /// <summary>
        /// Nastaví položky pro combobox ze seznamu objektů s libovolnou strukturou
        /// Lambda funkce určují, jak se mají objekty převést na text a hodnotu pro combo
        /// </summary>
        /// <param name="items">Seznam objektů pro položky</param>
        /// <param name="textSelector">Funkce pro získání textu z objektu (za co se položka v comboboxu zobrazí)</param>
        /// <param name="valueSelector">Funkce pro získání hodnoty z objektu (uchovává se pro případ, kdy nás zajímá objekt původně vložený do combo)</param>
        public void SetItems<T>(IEnumerable<T> items, Func<T, string> textSelector, Func<T, object> valueSelector = null)
        {
            if (items == null) throw new ArgumentNullException(nameof(items));
            if (textSelector == null) throw new ArgumentNullException(nameof(textSelector));

            mItems = items.Select(item =>
            {
                string text = textSelector(item);
                // Without a valueSelector, each source object itself becomes the item's Value.
                object value = valueSelector != null ? valueSelector(item) : item;
                return new ComboPickerItem(text, value);
            }).ToList();
        }

        /// <summary>
        /// Přidá jedinou novou položku do kolekce, pokud je požadováno, je možné dodat value
        /// </summary>
        /// <param name="text"></param>
        /// <param name="value"></param>
        public void AddItem(string text, object value = null) => mItems.Add(new ComboPickerItem(text, value));

        /// <summary>
        /// Vyprázdní celou kolekci.
        /// </summary>
        public void ClearItems()
        {
            // Clears the selection without raising SelectedIndexChanged.
            mItems.Clear();
            mSelectedItem = null;
            UpdateDisplayText();
        }

        /// <summary>
        /// Currently selected item from combobox
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ComboPickerItem SelectedItem
        {
            get { return mSelectedItem; }
            set
            {
                // SelectedIndexChanged is raised on every assignment, even when the item is
                // unchanged or null. The item need not be in Items; SelectedIndex then reads -1.
                mSelectedItem = value;
                UpdateDisplayText();
                OnSelectedIndexChanged();
            }
        }

        /// <summary>
        /// Currently selected item index from combobox
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                if (mSelectedItem == null) return -1;
                return mItems.IndexOf(mSelectedItem);
            }
            set
            {
                // Any index outside 0..Count-1, including -1, clears the selection.
                if (value >= 0 && value < mItems.Count)
                {
                    SelectedItem = mItems[value];
                }
                else
                {
                    SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Hodnota aktuálně vybrané položky (Value v ComboPickerItem)
        /// Setter nastaví položku podle Value nebo podle Text
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get => SelectedItem?.Value;
            set
            {
                // Null clears the selection. Otherwise the first item in list order wins if its
                // Value equals the argument or its Text equals the argument's ToString(). With
                // items ("1", value 2) and ("2", value 1), assigning 1 selects the first. No match
                // also clears the selection.
                if (value == null)
                {
                    SelectedItem = null;
                    return;
                }

                // Try to find item by Value
                var item = mItems.FirstOrDefault(i =>
                    Equals(i.Value, value) ||
                    Equals(i.Text, value.ToString())); // Fallback: check Text

                SelectedItem = item;
            }
        }

        /// <summary>
        /// The setter hands the string to SelectedValue. It therefore selects an item whose Value
        /// equals the string or whose Text matches it.
        /// </summary>
        [Category(Txt.Base.Edit), Description(Txt.UiControlCombo.SelectedTextDesc), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Text { get => SelectedItem?.Text ?? ""; set => SelectedValue = value; }

        private void UpdateDisplayText()
        {
            // Items and ClearItems can run before the edit control exists.
            if (mEditControl?.TextBox != null)
            {
                mEditControl.TextBox.Text = mSelectedItem?.Text ?? Txt.Base.Empty;
            }
        }

        [Category(Txt.Base.Action), Description(Txt.UiControlCombo.OnSelectedIndexChangeDesc)]
        public event EventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged()
        {
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override object GetControlValue()
        {
            return SelectedValue;
        }

        protected override void SetControlValue(object value)
        {
            SelectedValue = value;
        }

        private void OnBrowseClick()
        {
            // With no items, the picker is not shown at all.
            if (mItems.Count == 0) return;

            var selectedItem = frmComboPicker.ShowBelow(mEditControl,mItems, SelectedValue);
            // A null result leaves the selection as it was, so the picker cannot clear it.
            if (selectedItem != null) SelectedItem = selectedItem;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Down)
            {
                OnBrowseClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Nastavit fokus (metoda)
        /// </summary>
        public void Focus()
        {
            // Hides Control.Focus and returns nothing. It moves focus to the inner TextBox and
            // does nothing before that exists.
            mEditControl?.TextBox.Focus();
        }

        private void OnTextBoxClick(object sender, EventArgs e)
        {
            OnBrowseClick();
        }
    }
}
