using System.ComponentModel;
using System.Windows.Forms;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// The loaded drivers, vehicles and control cards (Data) with their time line and evaluation
    /// (Normy). What is selected on the time line is the selected driver or vehicle.
    /// </summary>
    public class DataIVScreen : UserControl
    {
        public DataIVScreen()
        {
            Normy = new DataIVNormy { Dock = DockStyle.Fill };
            Controls.Add(Normy);
        }

        public DataIVNormy Normy { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bbDataIV Data { get; set; } = new bbDataIV();

        public bbDataIVRidic SelectedDriverData => Normy.Data.DynamicContext.SelectedData as bbDataIVRidic;
        public bbDataIVVozidlo SelectedVehicleData => Normy.Data.DynamicContext.SelectedData as bbDataIVVozidlo;

        /// <summary>
        /// Keeps the data (replacing an entry with the same key) and shows it: next to what is
        /// shown when addToGraph is set, else alone. updateGraphRange moves the time line to its
        /// period. The loaded data becomes the selection.
        /// </summary>
        public void DataLoad(bbDataIVRidic data, bool addToGraph, bool updateGraphRange)
        {
            Data.LoadRidic(data);
            Normy.DataAdd(data, !addToGraph);
            Loaded(data, data.CAS_OD, data.CAS_DO, updateGraphRange);
        }

        public void DataLoad(bbDataIVVozidlo data, bool addToGraph, bool updateGraphRange)
        {
            Data.LoadVozidlo(data);
            Normy.DataAdd(data, !addToGraph);
            Loaded(data, data.CAS_OD, data.CAS_DO, updateGraphRange);
        }

        public void DataLoad(bbDataIVKKarta data, bool addToGraph, bool updateGraphRange)
        {
            Data.LoadKKarta(data);
            Normy.DataAdd(data, !addToGraph);
            Loaded(data, data.CAS_OD, data.CAS_DO, updateGraphRange);
        }

        private void Loaded(object data, DateTime CAS_OD, DateTime CAS_DO, bool updateGraphRange)
        {
            if (updateGraphRange && CAS_OD > DateTime.MinValue && CAS_DO > CAS_OD)
            {
                Normy.Timeline.SetRange(CAS_OD, CAS_DO, 5);
            }
            Normy.Data.DynamicContext.SelectedData = data;
            Normy.UpdateMessages();
            Normy.Timeline.Invalidate();
        }

        public void DataRemoveSelected()
        {
            object selected = Normy.Data.DynamicContext.SelectedData;
            if (selected == null) return;
            Data.Remove(selected);
            Normy.Data.Remove(selected);
            Normy.Data.DynamicContext.SelectedData = null;
            Normy.UpdateMessages();
            Normy.Timeline.Invalidate();
        }

        public void DataRemoveAll()
        {
            Data.Ridici.Clear();
            Data.Vozidla.Clear();
            Data.KKarty.Clear();
            Normy.Data.DynamicContext.SelectedData = null;
            Normy.RemoveAll();
        }

        /// <summary>
        /// Only the drivers and vehicles shown on the time line are printed.
        /// </summary>
        public void DataUpdatePrintable()
        {
            foreach (var r in Data.Ridici) r.Printable = Normy.Data.IsVisible(r);
            foreach (var v in Data.Vozidla) v.Printable = Normy.Data.IsVisible(v);
        }
    }
}
