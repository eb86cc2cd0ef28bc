/*
 * Builds a time chart of vehicles for one period. bbVPlan loads the vehicles, and each
 * bbVPlanVozidlo loads three lists of intervals for its vehicle: driver blocks, bbZAKAZKY records
 * and bbRIDICI_PLAN records. Each list is a bbVPlanRadkovanyList, whose Odradkuj gives every
 * interval a Radek so that intersecting intervals of one list sit on different rows. TouchObject
 * turns a time and a y coordinate into the interval found there, using each object's DynamicY and
 * DynamicYY span. The Refresh methods reload a whole vehicle for the period remembered by the last
 * Load. Reloading replaces a vehicle's lists with new objects, so references taken earlier no
 * longer belong to it.
 */
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Digitach;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Data
{
    /// <summary>
    /// Sorted by CAS_OD alone. Radek is the row index Odradkuj assigns, and DynamicY to DynamicYY
    /// is the vertical span TouchObject tests, lower bound included and upper bound excluded.
    /// </summary>
    public abstract class bbVPlanIntervalObject : IComparable<bbVPlanIntervalObject>
    {
        public int Radek = 0;
        public int DynamicY;
        public int DynamicYY;

        public abstract string ICON_NAME { get; }
        public abstract DateTime CAS_OD { get; }
        public abstract DateTime CAS_DO { get; }
        public abstract string Text { get; }


        /// <summary>
        /// other must not be null, since its CAS_OD is read directly.
        /// </summary>
        public int CompareTo(bbVPlanIntervalObject other)
        {
            return CAS_OD.CompareTo(other.CAS_OD);
        }
    }

    public class bbVPlanDatablock : bbVPlanIntervalObject
    {
        private DateTime mCAS_OD = DateTime.MinValue;
        private DateTime mCAS_DO = DateTime.MinValue;
        private string mText = "";


        public bbVPlanDatablock(DateTime CAS_OD, DateTime CAS_DO, string text) : base()
        {
            mCAS_OD = CAS_OD;
            mCAS_DO = CAS_DO;
            mText = text;
        }

        public override DateTime CAS_OD { get => mCAS_OD; }
        public override DateTime CAS_DO { get => mCAS_DO; }
        public override string Text { get => mText; }
        public override string ICON_NAME { get => ""; }
    }

    public class bbVPlanZakazka : bbVPlanIntervalObject
    {
        public int RadkaVykresleni = 0;
        public bbZAKAZKY Zakazka;

        public bbVPlanZakazka(bbZAKAZKY zak) : base()
        {
            Zakazka = zak;
        }

        public override DateTime CAS_OD { get => Zakazka.CAS_OD; }
        public override DateTime CAS_DO { get => Zakazka.CAS_DO; }
        public override string Text { get => Zakazka.STR_FIRMA; }

        public override string ICON_NAME 
        {
            get 
            {
                // STAV "D" gets the orange marker; every other state, null included, gets the
                // purple one.
                if (Zakazka.STAV == "D") return "marker_orange.png";
                else return "marker_purple.png";
            } 
        }
    }

    public class bbVPlanPlan : bbVPlanIntervalObject
    {
        public int RadkaVykresleni = 0;
        public bbRIDICI_PLAN Plan;

        public bbVPlanPlan(bbRIDICI_PLAN plan) : base()
        {
            Plan = plan;
        }

        public override DateTime CAS_OD { get => Plan.CAS_OD; }
        public override DateTime CAS_DO { get => Plan.CAS_DO; }
        public override string Text { get => Plan.STR_RIDIC; }
        public override string ICON_NAME { get => ""; }
    }

    /// <summary>
    /// T is not constrained, yet every method casts elements to bbVPlanIntervalObject; an element
    /// of another type yields null from the cast and the next member access throws
    /// NullReferenceException.
    /// </summary>
    public class bbVPlanRadkovanyList<T> : List<T>
    {
        /// <summary>
        /// True when some element before index shares its Radek and its time range intersects per
        /// bbDateTime.Intersects. Later elements are not checked, because Odradkuj places them
        /// afterwards.
        /// </summary>
        private bool IsInRadek(int index)
        {
            bbVPlanIntervalObject obj = this[index] as bbVPlanIntervalObject;
            for (int i = 0; i < index; i++)
            {
                bbVPlanIntervalObject chk = this[i] as bbVPlanIntervalObject;
                if (chk.Radek == obj.Radek)
                {
                    if (bbDateTime.Intersects(chk.CAS_OD, chk.CAS_DO, obj.CAS_OD, obj.CAS_DO))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Tries rows 0, 1, 2 and so on and keeps the first where no earlier element clashes, so
        /// rows grow only as far as the overlaps need.
        /// </summary>
        private void FindRadek(int index)
        {
            (this[index] as bbVPlanIntervalObject).Radek = 0;
            while (IsInRadek(index))
            {
                (this[index] as bbVPlanIntervalObject).Radek++;
            }
        }

        /// <summary>
        /// First-fit row assignment after sorting by start. For intervals 8–10, 9–11 and 11–12
        /// (hours), the first goes to row 0 and the second clashes with it and goes to row 1. The
        /// third does not overlap the first, so it goes back to row 0. Each element is compared
        /// with all earlier ones for every row tried, so the cost grows with the square of the
        /// count.
        /// </summary>
        public void Odradkuj()
        {
            // Sorting first is what lets IsInRadek look only at earlier elements.
            Sort();
            for (int i = 0; i < Count; i++)
            {
                FindRadek(i);
            }
        }


    }

    public class bbVPlanVozidlo
    {
        public bbVOZIDLO Vozidlo = new bbVOZIDLO();
        public bbVPlanRadkovanyList<bbVPlanDatablock> Ridici = new bbVPlanRadkovanyList<bbVPlanDatablock>();
        public bbVPlanRadkovanyList<bbVPlanZakazka> Zakazky = new bbVPlanRadkovanyList<bbVPlanZakazka>();
        public bbVPlanRadkovanyList<bbVPlanPlan> Plany = new bbVPlanRadkovanyList<bbVPlanPlan>();

        public bool NodeOpened;
        public int DynamicLineStart;
        public int DynamicLineEnd;

        public bbVPlanVozidlo(bbVOZIDLO vozidlo) : base()
        {
            Vozidlo = vozidlo;
        }

        /// <summary>
        /// Builds a fresh cache for this vehicle and window, then rebuilds all three lists as new
        /// objects instead of updating the old ones.
        /// </summary>
        public void Load(bbDBAppInfo info, bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDataIVVozidlo cache = new bbDataIVVozidlo();
            cache.Load(cmd, CAS_OD, CAS_DO, Vozidlo.ID_VOZIDLA, 0, true);


            Ridici = new bbVPlanRadkovanyList<bbVPlanDatablock>();
            // Driver intervals come from two sources, the card slot data blocks and Kotoucky,
            // merged into one list before rows are assigned, so intervals from both compete for
            // the same rows.
            foreach (bbDigitachAktivityDatablock itm in cache.SlotRidice.Datablocks.Items)
            {
                Ridici.Add(new bbVPlanDatablock(itm.CAS_OD, itm.CAS_DO, itm.Ridic.DBRidic.STR_RIDIC));
            }

            foreach (bbDATABLOCK itm in cache.Kotoucky)
            {
                Ridici.Add(new bbVPlanDatablock(itm.CAS_OD, itm.CAS_DO, itm.STR_RIDIC));
            }
            Ridici.Odradkuj();

            bbZAKAZKY[] tmp = bbZAKAZKY.Load(cmd, Vozidlo.ID_VOZIDLA, 0, CAS_OD, CAS_DO);
            Zakazky = new bbVPlanRadkovanyList<bbVPlanZakazka>();
            foreach (bbZAKAZKY itm in tmp)
            {
                Zakazky.Add(new bbVPlanZakazka(itm));
            }

            Zakazky.Odradkuj();


            bbRIDICI_PLAN[] tmp2 = bbRIDICI_PLAN.Load(cmd, 0, Vozidlo.ID_VOZIDLA, CAS_OD, CAS_DO);
            Plany = new bbVPlanRadkovanyList<bbVPlanPlan>();
            foreach (bbRIDICI_PLAN itm in tmp2)
            {
                Plany.Add(new bbVPlanPlan(itm));
            }

            Plany.Odradkuj();
        }

        /// <summary>
        /// Hit test in the order Ridici, Zakazky, Plany. The first object whose time range holds
        /// CAS (start inclusive, end exclusive) and whose vertical span holds y wins; with no match
        /// it returns null.
        /// </summary>
        public bbVPlanIntervalObject TouchObject(DateTime CAS, int y)
        {
            foreach (bbVPlanIntervalObject obj in Ridici)
            {
                if (y >= obj.DynamicY && y < obj.DynamicYY && CAS >= obj.CAS_OD && CAS < obj.CAS_DO) return obj;
            }
            foreach (bbVPlanIntervalObject obj in Zakazky)
            {
                if (y >= obj.DynamicY && y < obj.DynamicYY && CAS >= obj.CAS_OD && CAS < obj.CAS_DO) return obj;
            }
            foreach (bbVPlanIntervalObject obj in Plany)
            {
                if (y >= obj.DynamicY && y < obj.DynamicYY && CAS >= obj.CAS_OD && CAS < obj.CAS_DO) return obj;
            }

            return null;
        }

        /// <summary>
        /// Compares by reference, so once Load has rebuilt the lists, an object taken from the
        /// earlier lists is no longer found.
        /// </summary>
        public bool HasObject(object obj)
        {
            foreach (bbVPlanDatablock itm in Ridici)
            {
                if (itm == obj) return true;
            }
            foreach (bbVPlanZakazka itm in Zakazky)
            {
                if (itm == obj) return true;
            }
            foreach (bbVPlanPlan itm in Plany)
            {
                if (itm == obj) return true;
            }
            return false;
        }

    }

    public class bbVPlan
    {
        /// <summary>
        /// Until Load runs, the remembered period spans DateTime.MinValue to DateTime.MaxValue, and
        /// any Refresh call would pass that range on.
        /// </summary>
        private DateTime mCAS_OD = DateTime.MinValue;
        private DateTime mCAS_DO = DateTime.MaxValue;

        public List<bbVPlanVozidlo> Vozidla = new List<bbVPlanVozidlo>();

        /// <summary>The vehicle row's caption, also the text a row's height is measured by.</summary>
        public static string strVozidlo => bbDataIVLNG.strVozidlo;

        public bbVPlan() { }

        /// <summary>
        /// Stores the period for later refreshes, replaces Vozidla with one entry per loaded
        /// vehicle and loads each of them through one shared commander.
        /// </summary>
        public void Load(bbDBAppInfo info, DateTime CAS_OD, DateTime CAS_DO)
        {
            mCAS_OD = CAS_OD;
            mCAS_DO = CAS_DO;

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbVOZIDLO[] tmp = bbVOZIDLO.Load(cmd, info, false, 16);
                Vozidla.Clear();
                foreach (bbVOZIDLO itm in tmp)
                {
                    Vozidla.Add(new bbVPlanVozidlo(itm));
                }

                foreach (bbVPlanVozidlo itm in Vozidla)
                {
                    itm.Load(info, cmd, CAS_OD, CAS_DO);
                }
            }
        }

        /// <summary>
        /// Reloads every vehicle with this SPZ, not just the first, for the period from the last
        /// Load.
        /// </summary>
        public void RefreshVozidlo(bbDBAppInfo info, string SPZ)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                foreach (bbVPlanVozidlo itm in Vozidla)
                {
                    if (itm.Vozidlo.SPZ == SPZ)
                    {
                        itm.Load(info, cmd, mCAS_OD, mCAS_DO);
                    }
                }
            }
        }

        public void RefreshVozidlo(bbDBAppInfo info, long ID_VOZIDLA)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                foreach (bbVPlanVozidlo itm in Vozidla)
                {
                    if (itm.Vozidlo.ID_VOZIDLA == ID_VOZIDLA)
                    {
                        itm.Load(info, cmd, mCAS_OD, mCAS_DO);
                    }
                }
            }
        }


        /// <summary>
        /// Looks the record up only to find its ID_VOZIDLA and reloads that vehicle; an unknown ID
        /// changes nothing. RefreshVozidlo opens a second commander while this one is still open.
        /// </summary>
        public void RefreshZakazka(bbDBAppInfo info, long ID_ZAKAZKY)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbZAKAZKY zak = bbZAKAZKY.LoadByID(cmd, ID_ZAKAZKY);
                if (zak != null)
                {
                    RefreshVozidlo(info, zak.ID_VOZIDLA);
                }
            }
        }

        /// <summary>
        /// Returns the first hit over vehicles in Vozidla order, or null when none matches.
        /// </summary>
        public bbVPlanIntervalObject TouchObject(DateTime CAS, int y)
        {
            bbVPlanIntervalObject obj = null;
            foreach (bbVPlanVozidlo itm in Vozidla)
            {
                obj = itm.TouchObject(CAS, y);
                if (obj != null) return obj;
            }

            return obj;
        }

        /// <summary>
        /// Reloads each vehicle that holds obj. Because Load builds new objects, obj itself is not
        /// in the refreshed lists afterwards.
        /// </summary>
        public void RefreshByObject(bbDBAppInfo info, object obj)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                foreach (bbVPlanVozidlo itm in Vozidla)
                {
                    if (itm.HasObject(obj))
                    {
                        itm.Load(info, cmd, mCAS_OD, mCAS_DO);
                    }
                }
            }
        }

    }
}
