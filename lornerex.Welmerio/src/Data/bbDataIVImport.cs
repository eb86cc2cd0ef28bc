/*
 * Wraps imported tachograph data of two kinds behind one interface, and picks which downloaded
 * vehicle datablocks to keep. bbDataIVImport is built from either a bbDigitachImportII or a
 * bbDKEYDATA, and its properties read from whichever one was given. bbDataIVVehiclesDataFilter
 * groups bbDKEYDATA blocks by registration, each into its own bbDataIVVehicleDataFilter. Each of
 * those greedily keeps the blocks that add the most not-yet-covered calendar days in the download
 * range. Filter merges the per-vehicle selections.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Digitach;
using lornerex.App;
using static lornerex.Welmerio.Data.bbDataIVLNG;

namespace lornerex.Welmerio.Data
{
  public class bbDataIVImport
    {
        /// <summary>
        /// Only one of data and impIV is set, by whichever constructor was used; the other stays
        /// null.
        /// </summary>
        bbDKEYDATA data = null;
        bbDigitachImportII impIV = null;
        /// <summary>
        /// Returns the driver string or the vehicle string for a bbDKEYDATA. For an import it
        /// returns the card's driver or the vehicle's SPZ. It gives null when neither is set or the
        /// import source is another kind.
        /// </summary>
        private string TYP_RIDIC_VOZIDLO
        {
            get
            {
                if (data != null)
                {
                    if (data.TYP == dktDataType.RIDIC)
                    {
                        return data.STR_RIDIC;
                    }
                    return data.STR_VOZIDLO;
                }
                if (impIV != null)
                {
                    if (impIV.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Karta)
                        return impIV.Ridic.DBRidic.STR_RIDIC;
                    if (impIV.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
                        return impIV.Vozidlo.DBVozidlo.SPZ;
                }
                return null;
            }
        }

        public DateTime CAS_OD
        {
            get
            {
                if (impIV != null) return impIV.DataRange.CAS_OD;
                if (data != null) return data.CAS_OD;
                return DateTime.MinValue;
            }
        }
        public DateTime CAS_DO
        {
            get
            {
                if (impIV != null) return impIV.DataRange.CAS_DO;
                if (data != null) return data.CAS_DO;
                return DateTime.MinValue;
            }
        }
        public DateTime CasStazeni
        {
            get
            {
                if (impIV != null) return impIV.DataRange.CasStazeni;
                if (data != null) return data.DOWNLOADDATE;
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Needs one of the two sources to be non-null. A wrapper built with null has no impIV, and
        /// data is dereferenced here.
        /// </summary>
        public bbDigitachImportII GetImport()
        {
            if (impIV != null) return impIV;
            return data.GetImportII();
        }
   
        public bbDataIVImport(bbDigitachImportII import)
        {
            impIV = import;
        }
        public bbDataIVImport(bbDKEYDATA data)
        {
            this.data = data;
        }

    }
    public class bbDataIVImports
    {
        public List<bbDataIVImport> Items = new List<bbDataIVImport>();
        public void Add(bbDigitachImportII import)
        {
            
            Items.Add(new bbDataIVImport(import));
        }
        public void Add(bbDKEYDATA data)
        {
            Items.Add(new bbDataIVImport(data));
        }
    }
    /// <summary>
    /// Chooses, for one registration, a subset of datablocks that together cover the calendar days
    /// of the download range, dropping blocks that add no new day.
    /// </summary>
    public class bbDataIVVehicleDataFilter
    {
        private readonly string _RZ;
        private DateTime stazeni_od;
        private DateTime stazeni_do;

        public string RZ
        {
            get { return _RZ; }
        }
        List<bbDKEYDATA> data = new List<bbDKEYDATA>();
        List<dne> dny = new List<dne>();

        public bbDataIVVehicleDataFilter(string rz, DateTime cas_od, DateTime cas_do)
        {
            _RZ = rz;
            stazeni_od = cas_od;
            stazeni_do = cas_do;
        }
        /// <summary>
        /// Builds one entry per calendar day from the start day to the end day inclusive. For
        /// example, a range from the 1st 14:00 to the 3rd 08:00 gives days 1, 2 and 3, all marked
        /// unused.
        /// </summary>
        private void ZalozDny()
        {
            dny.Clear();
            DateTime cas = bbDateTime.StartOfTheDay(stazeni_od);
            DateTime doo = bbDateTime.StartOfTheDay(stazeni_do);
            while (cas <= doo)
            {
                dne den = new dne();
                den.cas = cas;
                den.use = false;
                dny.Add(den);
                cas = bbDateTime.StartOfTheDay(cas.AddDays(1));
            }
        }
        public void Add(bbDKEYDATA data)
        {
            this.data.Add(data);
        }
        /// <summary>
        /// Counts the days that a block spanning cas_od..cas_do would cover and that no chosen
        /// block has covered yet.
        /// </summary>
        private int PocetVObleceni(DateTime cas_od, DateTime cas_do)
        {
            int pocet = 0;
            foreach (dne den in dny)
            {
                if (!den.use)
                {
                    if (den.Patri(cas_od, cas_do)) pocet++;
                }
            }
            return pocet;
        }
        private void PouzitoVObleceni(DateTime cas_od, DateTime cas_do)
        {
            foreach (dne den in dny)
            {
                if (den.Patri(cas_od, cas_do))
                {
                    den.use = true;
                }
            }
        }

        /// <summary>
        /// Picks the block not yet in prevzate with the most uncovered days. Because of the strict
        /// comparison, ties go to the block added first. It returns null when no remaining block
        /// covers at least one uncovered day, which ends the loop in Filter.
        /// </summary>
        private bbDKEYDATA MaxPoUzito(List<bbDKEYDATA> prevzate)
        {
            bbDKEYDATA max = null;
            int pocetMaxPoUzito = 0;
            foreach (bbDKEYDATA attr in data)
            {
                if (prevzate.IndexOf(attr) == -1)
                {
                    int pocetD = PocetVObleceni(attr.CAS_OD, attr.CAS_DO);
                    if (pocetD > pocetMaxPoUzito)
                    {
                        max = attr;
                        pocetMaxPoUzito = pocetD;
                    }
                }
            }
            return max;
        }
        /// <summary>
        /// Greedy cover: take the best block, mark its days used, and repeat until nothing adds a
        /// day. ZalozDny resets the days first, so Filter can be called again after more Adds.
        /// </summary>
        public List<bbDKEYDATA> Filter()
        {
            List<bbDKEYDATA> vystup = new List<bbDKEYDATA>();

            ZalozDny();

            bbDKEYDATA nejvetsiPoUzito = MaxPoUzito(vystup);
            while (nejvetsiPoUzito != null)
            {
                vystup.Add(nejvetsiPoUzito);
                PouzitoVObleceni(nejvetsiPoUzito.CAS_OD, nejvetsiPoUzito.CAS_DO);
                nejvetsiPoUzito = MaxPoUzito(vystup);
            }
            return vystup;
        }
        private class dne
        {
            public DateTime cas;
            public bool use;
            /// <summary>
            /// Day starts are compared against the block's truncated start and end, with the end
            /// day excluded. A block from the 1st 10:00 to the 3rd 09:00 covers days 1 and 2. A
            /// block starting and ending on the same day covers none, so it is never chosen.
            /// </summary>
            public bool Patri(DateTime cas_od, DateTime cas_do)
            {
                cas_od = bbDateTime.StartOfTheDay(cas_od);
                cas_do = bbDateTime.StartOfTheDay(cas_do);
                return (cas >= cas_od && cas < cas_do);
            }
        }
    }
    public class bbDataIVVehiclesDataFilter
    {
        private DateTime stazeni_od;
        private DateTime stazeni_do;
        List<bbDataIVVehicleDataFilter> filtery = new List<bbDataIVVehicleDataFilter>();
        public bbDataIVVehiclesDataFilter(DateTime cas_od, DateTime cas_do)
        {
            stazeni_od = cas_od;
            stazeni_do = cas_do;
        }

        /// <summary>
        /// Returns the existing filter for this registration, or creates one with this object's
        /// download range on first use.
        /// </summary>
        private bbDataIVVehicleDataFilter FilterPro(string rz)
        {
            bbDataIVVehicleDataFilter filter;
            foreach (bbDataIVVehicleDataFilter filtr in filtery)
            {
                if (filtr.RZ == rz) return filtr;
            }
            filter = new bbDataIVVehicleDataFilter(rz, stazeni_od, stazeni_do);
            filtery.Add(filter);
            return filter;
        }
        /// <summary>
        /// Accepts only vehicle blocks; any other TYP throws with the localized message.
        /// </summary>
        public void Add(bbDKEYDATA data)
        {
            if (data.TYP!=dktDataType.VOZIDLO) throw new Exception(strKontrolniKartaNenalezena);
            string RZ = data.VOZ_SPZ;
            FilterPro(RZ).Add(data);
        }

        /// <summary>
        /// Concatenates per-vehicle selections in the order each registration was first added.
        /// </summary>
        public List<bbDKEYDATA> Filter()
        {
            List<bbDKEYDATA> vystup = new List<bbDKEYDATA>();
            foreach (bbDataIVVehicleDataFilter filter in filtery)
            {
                List<bbDKEYDATA> vyfiltrovane=filter.Filter();
                vystup.AddRange(vyfiltrovane);
            }
            return vystup;
        }
        
    }
}
