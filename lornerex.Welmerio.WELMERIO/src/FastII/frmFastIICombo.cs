/*
 * Shows a read-only grid of caller-supplied objects so the user can pick one and read it back
 * through Value. The constructor copies the items into an array, builds one grid column per column
 * description and initializes the grid. The grid's load handler, wired in the designer, then hands
 * that stored array back as the rows.
 */
namespace lornerex.Welmerio.WELMERIO.FastII
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using lornerex.App;
    using lornerex.Libs.FastII;
    using lornerex.Welmerio.Bussiness;

    /// <summary>
    /// Universal Window for selecting objeto for combo
    /// </summary>
    public partial class frmFastIICombo : Form
    {
        /// <summary>
        /// Snapshot of the items taken by the list constructor; the language-only constructor
        /// leaves it null, so the load handler then returns null.
        /// </summary>
        private object[] data;

        public frmFastIICombo(bbLng lng)
        {
            this.InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        /// <summary>
        /// Constructor for combo box
        /// </summary>
        /// <param name="data">Data array of object for show in combo</param>
        /// <param name="columsPropertiesNames">Property Name , Column Description</param>
        public frmFastIICombo(IEnumerable<object> data, IEnumerable<bbFRMComboColumn> columsPropertiesNames)
        {
            this.InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // Copying into a new array enumerates the caller's sequence once, so adding or
            // removing items in the caller's collection afterwards does not change the rows.
            List<object> dataList = new List<object>(data);
            this.data = dataList.ToArray();
            List<FastTreeListHeaderColumn> columns = new List<FastTreeListHeaderColumn>();
            string filterPropertyName = null;
            foreach (bbFRMComboColumn col in columsPropertiesNames)
            {
                FastTreeListHeaderColumn column = new FastTreeListHeaderColumn()
                {
                    Caption = { Used = true, Caption = col.Caption },
                    Autosize = col.Autosize,
                    MeasureValue = { Used = true, MeasureValue = col.MeasureValue },
                    DataConnection = { PropertyName = col.PropertyName }
                };
                // Only columns that carry a Filter get one. When several do, filterPropertyName
                // keeps the last such column's property, so only that column gets the filter
                // editor opened below.
                if (col.Filter != null)
                {
                    column.Filter = col.Filter;
                    filterPropertyName = col.PropertyName;
                }
                columns.Add(column);
            }
            this.fiiDatagrid.Tree.Columns = columns.ToArray();

            this.fiiDatagrid.StartMode = FastIIDatagrid.FormStartMode.Look;
            this.fiiDatagrid.State = FastIIDatagrid.FormWinState.Look;
            // Initialize runs after the columns and Look mode are set, and the filter editor is
            // opened only once the grid is initialized.
            this.fiiDatagrid.Initialize();
            if (filterPropertyName != null)
            {
                this.fiiDatagrid.Tree.BeginEditFilter(filterPropertyName);
            }
        }

        /// <summary>
        /// Value that user select in window
        /// </summary>
        public object Value
        {
            // Returns the grid's selected row object, or null when the grid has no selection.
            get
            {
                if (this.fiiDatagrid.SelectedObject == null)
                {
                    return null;
                }
                return this.fiiDatagrid.SelectedObject;
            }
        }

        /// <summary>
        /// Handler for the grid's OnLoadData event, wired in the designer. It hands over the stored
        /// array as is, so every load shows the same items.
        /// </summary>
        private void OnLoadDataDatagrid(out object[] data)
        {
            data = this.data;
        }
    }
}
