/*
 * Keeps the ordered list of timeline groups for drivers, cards and vehicles shown on a
 * DataIVTimeline, and routes painting, clicks and hover lookups to them. The Add overloads create
 * or refresh a group by matching on driver IDENT, card CHIPID or vehicle SPZ, while IsVisible and
 * Remove match on the data object itself. One DataIVTimeLineDynamicContext is shared by every
 * group. It supplies the paint resources given to new groups, and it is refreshed with the
 * Graphics, graph and line height before each paint. Removal happens in two steps: groups are
 * flagged first, then ffRemoveRedundantData drops the flagged groups and raises DataRemoved if any
 * were removed.
 */
using lornerex.Welmerio.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Ucelená datová skupina (Bod, Objekt, Linie)
    /// </summary>
    public class DataIVTimeLineData
    {
        /// <summary>
        /// Groups in the order they are painted. Paint hands each group the vertical position left
        /// by the one before it, so list order decides where each group lands.
        /// </summary>
        public List<DataIVTimeLineGroup> Items = new List<DataIVTimeLineGroup>();
        /// <summary>
        /// Dynamický kontext pro vykreslování dat
        /// </summary>
        public DataIVTimeLineDynamicContext DynamicContext = new DataIVTimeLineDynamicContext();

        /// <summary>
        /// Compares by reference. data is typed object, so each == here is object reference
        /// equality, and a distinct object with equal values returns false. Types other than the
        /// three handled fall through to false.
        /// </summary>
        public bool IsVisible(object data)
        {
            if(data is bbDataIVKKarta)
                foreach (var item in Items)
                {
                    if (item is DataIVTimeLineGroupKKarta && (item as DataIVTimeLineGroupKKarta).Data == data)
                        return true;
                }
            if (data is bbDataIVRidic)
                foreach (var item in Items)
                {
                    if (item is DataIVTimeLineGroupRidic && (item as DataIVTimeLineGroupRidic).Data == data)
                        return true;
                }
            if (data is bbDataIVVozidlo)
                foreach (var item in Items)
                {
                    if (item is DataIVTimeLineGroupVozidlo && (item as DataIVTimeLineGroupVozidlo).Data == data)
                        return true;
                }
            return false;
        }

        /// <summary>
        /// Opens the matching driver group, its child rows, its NeupravenaData section when
        /// present, and every entry in Groups. Every group whose Data equals the argument is
        /// opened, not just the first. A null argument does nothing.
        /// </summary>
        public void Expand(bbDataIVRidic data)
        {
            if(data == null)
                return;

            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupRidic && (item as DataIVTimeLineGroupRidic).Data == data)
                {
                    var grid = item as DataIVTimeLineGroupRidic;
                    grid.Opened = true;
                    grid.OpenedChild = true;
                    if(grid.NeupravenaData != null)
                    grid.NeupravenaData.Opened = true;
                    foreach (var grsn in grid.Groups)
                        grsn.Opened = true;
                }
            }
        }

        /// <summary>
        /// Adds or refreshes the group for a driver, matched by Ridic.IDENT rather than by object,
        /// so a reloaded copy of the same driver replaces the data of the existing group. data and
        /// data.Ridic must be non-null, as must the Data and Ridic of every driver group already in
        /// Items. With clearOther the list ends up holding only this driver's group.
        /// </summary>
        public void Add(bbDataIVRidic data, bool clearOther)
        {
            DataIVTimeLineGroupRidic selectedItem = null;
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupRidic && (item as DataIVTimeLineGroupRidic).Data.Ridic.IDENT == data.Ridic.IDENT)
                {
                    // There is no break, so if several groups share the IDENT the last one wins.
                    selectedItem = item as DataIVTimeLineGroupRidic;
                }
            }

            //Pokud se má měnit položka řidiče, nejdříve odeberu do té doby existující položky
            if (clearOther == true)
            {
                // The match found above survives the Clear, so an existing group is re-added with
                // its own state instead of being rebuilt.
                Items.Clear();

                // Kontrola, zda už není přítomna
                if (selectedItem == null)
                {
                    selectedItem = new DataIVTimeLineGroupRidic(DynamicContext.Resources, data);
                }
                // This assignment does nothing new for a freshly built group, but a reused one
                // must be pointed at the new data object.
                selectedItem.Data = data;
                Items.Add(selectedItem);
                return;
            }
            // Without clearOther, an unknown driver is appended after the existing groups, and a
            // known one is updated in place at its current position.
            if (selectedItem == null)
            {
                selectedItem = new DataIVTimeLineGroupRidic(DynamicContext.Resources, data);
                Items.Add(selectedItem);
                return;
            }
            selectedItem.Data = data;

        }

        /// <summary>
        /// Same flow as the driver overload, keyed on CHIPID.
        /// </summary>
        public void Add(bbDataIVKKarta data, bool clearOther)
        {
            DataIVTimeLineGroupKKarta selectedItem = null;
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupKKarta && (item as DataIVTimeLineGroupKKarta).Data.CHIPID == data.CHIPID)
                {
                    selectedItem = item as DataIVTimeLineGroupKKarta;
                }
            }

            //Pokud se má měnit položka řidiče, nejdříve odeberu do té doby existující položky
            if (clearOther == true)
            {
                Items.Clear();

                // Kontrola, zda už není přítomna
                if (selectedItem == null)
                {
                    selectedItem = new DataIVTimeLineGroupKKarta(DynamicContext.Resources, data);
                }
                selectedItem.Data = data;
                Items.Add(selectedItem);
                return;
            }
            if (selectedItem == null)
            {
                selectedItem = new DataIVTimeLineGroupKKarta(DynamicContext.Resources, data);
                Items.Add(selectedItem);
                return;
            }
            selectedItem.Data = data;

        }

        /// <summary>
        /// Same flow as the driver overload, keyed on Vozidlo.SPZ. data.Vozidlo must be non-null.
        /// </summary>
        public void Add(bbDataIVVozidlo data, bool clearOther)
        {
            DataIVTimeLineGroupVozidlo selectedItem = null;
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupVozidlo && (item as DataIVTimeLineGroupVozidlo).Data.Vozidlo.SPZ == data.Vozidlo.SPZ)
                {
                    selectedItem = item as DataIVTimeLineGroupVozidlo;
                }
            }

            //Pokud se má měnit položka řidiče, nejdříve odeberu do té doby existující položky
            if (clearOther == true)
            {
                Items.Clear();

                // Kontrola, zda už není přítomna
                if (selectedItem == null)
                {
                    selectedItem = new DataIVTimeLineGroupVozidlo(DynamicContext.Resources, data);
                }
                selectedItem.Data = data;
                Items.Add(selectedItem);
                return;
            }
            if (selectedItem == null)
            {
                selectedItem = new DataIVTimeLineGroupVozidlo(DynamicContext.Resources, data);
                Items.Add(selectedItem);
                return;
            }
            selectedItem.Data = data;

        }

        /// <summary>
        /// Naje všechny prvky které používají danou zprávu
        /// </summary>
        /// <param name="msg"></param>
        public void SelectContextByAetrMessage(AetrIII.Core.AetrMessage msg)
        {
            // Only driver groups are searched. Each message in d.Aetr.Messages that equals msg (by
            // ==) is looked up in the results. When several groups hold it, the last one with a
            // result keeps the selection. If none has a result, the context is left unchanged.
            foreach (var o in Items)
            {
                if (o is DataIVTimeLineGroupRidic)
                {
                    var d = (o as DataIVTimeLineGroupRidic).Data;
                    foreach (var msgi in d.Aetr.Messages)
                    {
                        if (msgi == msg)
                        {
                            // Nalezena zpráva, najdu výsledky kam patří
                            var x = d.Aetr.Results.FindResultByMessage(msg);
                            if (x != null)
                            {
                                // SelectedData is set first, and its setter raises
                                // OnSelectedDataChanged at once. Handlers therefore run while
                                // SelectedAetr, SelectedResult and SelectedItems still hold their
                                // earlier values.
                                DynamicContext.SelectedData = d;
                                DynamicContext.SelectedAetr = d.Aetr;
                                DynamicContext.SelectedResult = x;
                                DynamicContext.SelectedItems = x.Items;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Zjistí zda je data vidět
        /// </summary>
        /// <param name="IDENT"></param>
        /// <returns></returns>
        public bool VisibleRidic(string IDENT)
        {
            // Key-based counterpart of IsVisible: true when any driver group has the given IDENT.
            // VisibleKKarta and VisibleVozidlo below do the same with CHIPID and SPZ.
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupRidic && (item as DataIVTimeLineGroupRidic).Data.Ridic.IDENT == IDENT)
                {
                    return true;
                }
            }
            return false;
        }
        public bool VisibleKKarta(string CHIPID)
        {
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupKKarta && (item as DataIVTimeLineGroupKKarta).Data.CHIPID == CHIPID)
                {
                    return true;
                }
            }
            return false;
        }
        public bool VisibleVozidlo(string SPZ)
        {
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupVozidlo && (item as DataIVTimeLineGroupVozidlo).Data.Vozidlo.SPZ == SPZ)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Označí pro smazání z přehledu
        /// </summary>
        /// <param name="data"></param>
        public void Remove(object data)
        {
            // Flags every group whose data is this exact object (reference equality, since data is
            // typed object), then removes the flagged groups in one pass. Each loop tests a
            // different group type, so together they cover cards, drivers and vehicles.
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupKKarta && (item as DataIVTimeLineGroupKKarta).Data == data)
                    item.Remove = true;
            }
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupRidic && (item as DataIVTimeLineGroupRidic).Data == data)
                    item.Remove = true;
            }
            foreach (var item in Items)
            {
                if (item is DataIVTimeLineGroupVozidlo && (item as DataIVTimeLineGroupVozidlo).Data == data)
                    item.Remove = true;
            }
            ffRemoveRedundantData();
        }

        /// <summary>
        /// Clears the list directly without flagging, so DataRemoved is not raised.
        /// </summary>
        public void RemoveAll()
        {
            Items.Clear();
        }

        /// <summary>
        /// Explicit event accessors over a private delegate. ffRemoveRedundantData invokes it with
        /// no arguments.
        /// </summary>
        private Action DataRemovedEvent;
        public event Action DataRemoved { add { DataRemovedEvent += value; } remove { DataRemovedEvent -= value; } }


        /// <summary>
        /// Compacts Items in place, dropping every group with Remove set. Example: for [A flagged,
        /// B, C flagged], index 0 drops A, B shifts to index 0 and is kept, then index 1 drops C,
        /// leaving [B].
        /// </summary>
        private void ffRemoveRedundantData()
        {
            bool removed = false;
            int index = 0;
            while (index < Items.Count)
            {
                if (Items[index].Remove)
                {
                    removed = true;
                    Items.RemoveAt(index);
                    // index is not advanced after RemoveAt because the next item has shifted into
                    // the same slot.
                    continue;
                }
                index++;
            }
            // Raised once per call, and only when something was actually removed.
            if (removed && DataRemovedEvent != null)
            {
                DataRemovedEvent();
            }
        }

        /// <summary>
        /// Vykreslovací metoda
        /// </summary>
        /// <param name="g"></param>
        /// <param name="graph"></param>
        public void Paint(System.Drawing.Graphics g, DataIVTimeline graph)
        {
            // The shared context is refreshed before any group paints, since groups draw through
            // its G, Graph and LineHeight.
            DynamicContext.G = g;
            DynamicContext.Graph = graph;
            // Row height is the measured height of a sample string in the graph font plus 10%,
            // truncated. A 15 px measure gives 16.5, stored as 16.
            DynamicContext.LineHeight = (int)(g.MeasureString(Vyrazy.DataIVTimeLineData_N_LineHeight, graph.Font).Height * 1.1);
            // Starts at the graph's bottom edge. It is passed by ref so each group can move it,
            // and the next group starts where the previous one left it.
            int windowmintop2 = (int)graph.GraphBottom;
            foreach (var grid in Items)
            {
                grid.Paint(DynamicContext, ref windowmintop2);
            }
        }
        public void MouseClick(DataIVTimeline graph, int x, int y)
        {
            DynamicContext.Graph = graph;
            foreach (var item in Items)
            {
                // Each group receives the click position and its time on the graph's axis.
                // Afterwards any group whose Remove flag is set is dropped, and DataRemoved fires.
                item.MouseClick(DynamicContext, x, y, graph.XToTime(x));
            }
            ffRemoveRedundantData();
        }
        public void TouchObject(DataIVTimeline graph, DataIVTimelineInfoWindow window, int x, int y)
        {
            DynamicContext.Graph = graph;
            foreach (var item in Items)
            {
                // The pointer time is passed twice: once as the graph reports it, and once
                // converted by negT, which gives UTC when LocalTime is on.
                item.TouchObject(DynamicContext, window, x, y, graph.XToTime(x), DynamicContext.negT(graph.XToTime(x)));
                // Stops at the first group after which the window has a DataObject, so earlier
                // groups take precedence over later ones.
                if (window.DataObject != null) return;
            }
        }

    }
}
