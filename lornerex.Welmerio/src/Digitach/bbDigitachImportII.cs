/*
 * Turns one raw tachograph download, either vehicle unit data or a driver card, into an in-memory
 * import and then stores it. A static factory parses the bytes and calls one Load overload. That
 * overload records the source type in Zdroj once, then passes this import and the parsed data to
 * each section collection in a fixed order, so later sections can look up the drivers and the
 * vehicle already collected. Save then writes vehicles, drivers, one bbDKEYDATA record and its
 * per-driver or per-vehicle date ranges inside a single transaction, and rolls everything back on
 * any failure.
 */
using lornerex.App;
using lornerex.Classes;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using System;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// One instance serves one source only: Load may run once, and Save, Vozidlo and Ridic all
    /// check or branch on the source type that Load recorded.
    /// </summary>
    public class bbDigitachImportII
    {

        /// <summary>
        /// Holds the kind of data loaded, the parsed data itself and the file name; its type stays
        /// Neurceno until a Load call, and every Load refuses to run once it is set.
        /// </summary>
        public bbDigitachImportIIZdroj Zdroj = new bbDigitachImportIIZdroj();

        /// <summary>
        /// Wall-clock duration of the last Load; TimeSpan.MinValue means no load has finished yet.
        /// </summary>
        public TimeSpan CasNahravani = TimeSpan.MinValue;

        /// <summary>
        /// Set from the card chip identification by the card Load overload; stays empty for vehicle
        /// data. Save looks up the control card record by this value.
        /// </summary>
        public string CHIPID = "";

        /// <summary>
        /// Filled only by the vehicle-data Load, after every section has been loaded.
        /// </summary>
        public bbDigitachAnalyza Analyza = new bbDigitachAnalyza();

        public static bbVersionText ver000 = new bbVersionText("00", "");
        public static bbVersionText ver001 = new bbVersionText("G1", "");
        public static bbVersionText ver002 = new bbVersionText("G2", "");
        public static bbVersionText ver003 = new bbVersionText("002", "");
        public static bbVersionText ver004 = new bbVersionText("", "");
        public static bbVersionText ver005 = new bbVersionText("", "");
        public static bbVersionText ver006 = new bbVersionText("T1", "");

        public bbDigitachDataRange DataRange = new bbDigitachDataRange();

        public bbDigitachImportII()
        {
        }

        /// <summary>
        /// Throws unless the source is vehicle data; otherwise returns the first entry of Vozidla,
        /// so Vozidla must already be loaded. Section loaders such as the overspeed one read it
        /// while Load is still running, which works because Zdroj.Typ is set before loading starts.
        /// </summary>
        public bbDigitachVozidlo Vozidlo
        {
            get
            {
                if (Zdroj.Typ != bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
                {
                    throw new Exception("Importovaný záznam není typu záznam vozidla");
                }
                return Vozidla.Items[0];
            }
        }

        /// <summary>
        /// Throws unless the source is a driver card; otherwise returns the first entry of Ridici.
        /// </summary>
        public bbDigitachRidic Ridic
        {
            get
            {
                if (Zdroj.Typ != bbDigitachImportIIZdroj.TypZdroje.Karta)
                {
                    throw new Exception("Importovaný záznam není typu záznam řidiče");
                }
                return Ridici.Items[0];
            }
        }

        public bbDigitachVozidla Vozidla = new bbDigitachVozidla();

        public bbDigitachRidici Ridici = new bbDigitachRidici();

        public bbDigitachTachometr Tachometr = new bbDigitachTachometr();

        public bbDigitachAktivity Aktivity = new bbDigitachAktivity();

        public bbDigitachFaults Poruchy = new bbDigitachFaults();

        public bbDigitachEvents Udalosti = new bbDigitachEvents();

        public bbDigitachSmeny Smeny = new bbDigitachSmeny();

        public bbDigitachOverspeeds PrekroceniRychlosti = new bbDigitachOverspeeds();

        public bbDigitachSpeeds Rychlosti = new bbDigitachSpeeds();

        public bbDigitachCalibrations Kalibrace = new bbDigitachCalibrations();

        public bbDigitachDoklady Doklady = new bbDigitachDoklady();

        public bbDigitachPolohyVozidla PolohyVozidla = new bbDigitachPolohyVozidla();
        public bbDigitachPolohyRidice PolohyRidice = new bbDigitachPolohyRidice();

        /// <summary>
        /// Načte data ze souboru digitachu
        /// </summary>
        public void Load(ValbevoDDPData data, string FILENAMEInfo)
        {
            // A second Load on the same instance, of either kind, fails here instead of mixing two
            // sources.
            if (Zdroj.Typ != bbDigitachImportIIZdroj.TypZdroje.Neurceno)
            {
                throw new Exception("Zdroj dat importu byl už definován");
            }
            // The type is set before the section loads so that the Vozidlo property already
            // answers during them.
            Zdroj.Typ = bbDigitachImportIIZdroj.TypZdroje.Vozidlo;
            Zdroj.DataVozidla = data;
            Zdroj.FileNameInfo = FILENAMEInfo;
            DateTime tick = DateTime.Now;

            //načtení
            DataRange.Load(this, data);
            // Vozidla and Ridici are loaded before the remaining sections, which resolve drivers
            // and the vehicle through this import; moving them later would break lookups such as
            // the Vozidlo property used by the overspeed section.
            Vozidla.Load(this, data);
            Ridici.Load(this, data);
            Tachometr.Load(this, data);
            Aktivity.Load(this, data);
            Poruchy.Load(this, data);
            Udalosti.Load(this, data);
            Smeny.Load(this, data);
            PrekroceniRychlosti.Load(this, data);
            Rychlosti.Load(this, data);
            Kalibrace.Load(this, data);
            Doklady.Load(this, data);
            // Only vehicle data fills PolohyVozidla; the card path fills PolohyRidice instead.
            PolohyVozidla.Load(this, data);

            //analýza
            Analyza.Analyze(this, data);

            // Measured with DateTime.Now across all section loads and the analysis, so the result
            // shifts if the system clock is changed meanwhile.
            CasNahravani = DateTime.Now - tick;
        }

        /// <summary>
        /// Načte karty řidiče
        /// </summary>
        private void LoadFromCard(dtCardII_DriverCard data, string FILENAMEInfo)
        {
            // Same single-use guard as the vehicle Load; the card path skips the overspeed, speed
            // and calibration sections and the analysis.
            if (Zdroj.Typ != bbDigitachImportIIZdroj.TypZdroje.Neurceno)
            {
                throw new Exception("Zdroj dat importu byl už definován");
            }
            Zdroj.Typ = bbDigitachImportIIZdroj.TypZdroje.Karta;
            Zdroj.DataKarty = data;
            Zdroj.FileNameInfo = FILENAMEInfo;
            DateTime tick = DateTime.Now;

            //načtení
            DataRange.Load(this, data);
            Vozidla.Load(this, data);
            Ridici.Load(this, data);
            Tachometr.Load(this, data);
            Aktivity.Load(this, data);
            Poruchy.Load(this, data);
            Udalosti.Load(this, data);
            Smeny.Load(this, data);
            Doklady.Load(this, data);
            PolohyRidice.Load(this, data);

            CasNahravani = DateTime.Now - tick;
        }

        public void Load(dtCardII data, string FILENAMEInfo)
        {
            // Read before the type check, so CHIPID is set even when the card kind is then
            // rejected.
            CHIPID = data.EF_IC.CardChipIdentification.ToString();

            // Only driver cards are accepted; any other dtCardII kind ends in the exception below,
            // whose message appends the object's ToString.
            if (data is dtCardII_DriverCard)
            {
                LoadFromCard(data as dtCardII_DriverCard, FILENAMEInfo);
                return;
            }

            throw new Exception(bbDigitachImportLNG.strNepodporovanyTypKarty + data.ToString());
        }

        /// <summary>
        /// uloží všechna platná období do tabulky rozsahu dat pro nahrávané záznamy
        /// </summary>
        public void SaveDataRangeInfo(bbDBCommander cmd, long ID_DKEYDATA)
        {
            //vozidlo
            if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
            {
                // For vehicle data, one range row per driver seen on the vehicle. Drivers with an
                // empty IDENT or a non-positive ID_RIDICI are skipped, as are ranges marked
                // invalid. Save calls this only after Vozidla.Save, Ridici.Save and the record
                // insert, inside the same transaction.
                foreach (bbDigitachRidic r in Ridici.Items)
                {
                    if (r.DBRidic.IDENT != "")
                    {

                        bbDigitachVehicleDriverDataRange range = new bbDigitachVehicleDriverDataRange(this, r);
                        if (range.Valid)
                        {
                            if (r.DBRidic.ID_RIDICI > 0)
                            {
                                bbDKEYDATA_RIDICI.Write(cmd, ID_DKEYDATA, r.DBRidic.ID_RIDICI, range.CAS_OD, range.CAS_DO);
                            }
                        }

                    }
                }
            }

            //karta řidiče
            if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Karta)
            {
                // For a driver card, one range row per vehicle the card was used in. Vehicles with
                // an empty SPZ are skipped, and the != 0 test together with the > 0 test below
                // lets only positive ID_VOZIDLA through.
                foreach (bbDigitachVozidlo v in Vozidla.Items)
                {
                    if (v.DBVozidlo.SPZ != "" && v.DBVozidlo.ID_VOZIDLA != 0)
                    {

                        bbDigitachCardVehicleDataRange range = new bbDigitachCardVehicleDataRange(this, v);
                        if (range.Valid)
                        {
                            if (v.DBVozidlo.ID_VOZIDLA > 0)
                            {
                                bbDKEYDATA_VOZIDLA.Write(cmd, ID_DKEYDATA, v.DBVozidlo.ID_VOZIDLA, range.CAS_OD, range.CAS_DO);
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Uloží dat a vrací informaci o novém záznamu
        /// </summary>
        public bbDKEYDATA Save(bbDBAppInfo info, bbDBCommander cmd, long ID_KONTROLA, long ID_UZIVATEL)
        {
            // Save needs a prior Load; it reads the user, the raw bytes and the type-specific IDs,
            // and writes all of it in one transaction.
            if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Neurceno)
            {
                throw new Exception("Zdroj dat je neurčen");
            }

            //informace o uživateli zadávajícím záznam
            bbUZIVATEL UZIVATEL = bbUZIVATEL.LoadByID(cmd, ID_UZIVATEL);
            if (UZIVATEL == null)
            {
                throw new Exception("Nebylo možno načíst informace o uživateli.");
            }

            //mám binární data?
            byte[] data = null;
            // The raw bytes stored with the record come from the parsed source: vehicle data keeps
            // them as BinaryData, while cards rebuild them with GetBinaryData. A null result stops
            // the save before the transaction opens.
            if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
            {
                data = Zdroj.DataVozidla.BinaryData;
            }
            if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Karta)
            {
                data = Zdroj.DataKarty.GetBinaryData();
            }
            if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KontrolniKarta)
            {
                data = Zdroj.DataKarty.GetBinaryData();
            }

            if (data == null)
            {
                throw new Exception("Nebylo možno získat binární data.");
            }

            //hlavní objekt
            string FILENAME = "";
            // Only the file name part of FileNameInfo is stored; if Path.GetFileName throws, the
            // string is kept unchanged.
            try
            {
                FILENAME = System.IO.Path.GetFileName(Zdroj.FileNameInfo);
            }
            catch
            {
                FILENAME = Zdroj.FileNameInfo;
            }

            //uložení dat
            cmd.BeginTran();
            try
            {
                // Any positive inspection ID counts as an assignment; the flag is passed to both
                // the vehicle save and the driver save.
                bool vozidloBylaPriraditKeKontrole = ID_KONTROLA > 0;

                //uložení vozidel a řidičů
                Vozidla.Save(cmd, this, UZIVATEL.ID_SKUPINA, UZIVATEL.ID_WEBGROUP, Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Vozidlo, vozidloBylaPriraditKeKontrole);
                // The preceding flag argument is true for Vozidla.Save only with vehicle data and
                // for Ridici.Save only with card data.
                Ridici.Save(cmd, UZIVATEL.ID_SKUPINA, UZIVATEL.ID_WEBGROUP, Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Karta, vozidloBylaPriraditKeKontrole);

                //založení dat
                bbDKEYDATA obj = new bbDKEYDATA();
                obj.ID_UZIVATEL = UZIVATEL.ID_UZIVATEL;
                obj.ID_KONTROLA = ID_KONTROLA;
                obj.ID_WEBGROUP = UZIVATEL.ID_WEBGROUP;
                obj.ID_FIRMY = UZIVATEL.ID_FIRMY;
                // The record timestamp is stored in UTC, while the download date and the covered
                // range come from DataRange.
                obj.CAS = DateTime.Now.ToUniversalTime();

                //přenesení dat
                obj.FILEDATA = data;
                obj.FILENAME = FILENAME;
                obj.DOWNLOADDATE = DataRange.CasStazeni;
                obj.CAS_OD = DataRange.CAS_OD;
                obj.CAS_DO = DataRange.CAS_DO;
                // The hash is calculated only after the file data, name, download date and range
                // have been assigned on the object.
                obj.HASH = obj.CalculateHash();
                obj.DSID = Zdroj.GetDSID();
                obj.PACKED = "";
                obj.STAV_KONTROLY = bbDKEYDATA.ST_NEZPRACOVANO;

                //doplnění typu a vozidla do souboru
                obj.TYP = bbDKEYDATA.TYP_NEURCEN;
                // The branch for the source type sets one subject ID and zeroes the other two; the
                // vehicle and driver IDs are read from the records saved above.
                if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
                {
                    obj.ID_VOZIDLA = Vozidlo.DBVozidlo.ID_VOZIDLA;
                    obj.ID_RIDICI = 0;
                    obj.ID_KKARTY = 0;
                    obj.TYP = bbDKEYDATA.TYP_VOZIDLO;
                }
                if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.Karta)
                {
                    obj.ID_VOZIDLA = 0;
                    obj.ID_RIDICI = Ridic.DBRidic.ID_RIDICI;
                    obj.ID_KKARTY = 0;
                    obj.TYP = bbDKEYDATA.TYP_RIDIC;
                }
                if (Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KontrolniKarta)
                {
                    // A control card is matched by CHIPID; if none exists, a new one is created
                    // through the provider, and a null result from both aborts the save.
                    bbKKARTY kk = bbKKARTY.LoadByCIPID(cmd, CHIPID);
                    if (kk == null)
                    {
                        kk = bbFRM.Provider.NewKKarta(info, CHIPID, null);
                    }
                    if (kk == null)
                    {
                        throw new Exception(bbDigitachImportLNG.strKontrolniKartaNebylaUlozena);
                    }

                    obj.ID_VOZIDLA = 0;
                    obj.ID_RIDICI = 0;
                    obj.ID_KKARTY = kk.ID_KKARTY;
                    obj.TYP = bbDKEYDATA.TYP_KK;

                }

                // Reached only if the source type matched none of the three branches above.
                if (obj.TYP == bbDKEYDATA.TYP_NEURCEN)
                {
                    throw new Exception("Nebylo možno určit typ záznamu (vozidlo, karta atd)");
                }

                //je surový soubor již v databázi?
                bbDKEYDATA DBobj = obj.AllreadyExists(cmd) as bbDKEYDATA;
                // A duplicate raw file is rejected with a dedicated exception that carries the
                // source type. Because it is thrown inside the transaction, the vehicle and driver
                // saves above are rolled back as well.
                if (DBobj != null)
                {
                    throw new bbDigitachImportIIAllreadyExistsException(bbDigitachImportLNG.strTentoSouborJeJizVDatabaziUlozen + System.Environment.NewLine + "Soubor: " + FILENAME + System.Environment.NewLine + "V databázi: " + DBobj.FILENAME, this.Zdroj.Typ);
                }

                cmd.Insert(obj);

                //povinné období, které musí soubor pokrývat
                SaveDataRangeInfo(cmd, obj.ID_DKEYDATA);

                // Commit happens only after the record and all of its range rows are written.
                cmd.Commit();
                
                return obj;
            }
            catch
            {
                // Any exception, including the duplicate one, undoes the whole transaction and is
                // rethrown with its original stack trace.
                cmd.Rollback();
                throw;
            }
        }
      
        /// <summary>
        /// Staví na základě známe vozidlo
        /// </summary>
        public static bbDigitachImportII FromVehicleData(byte[] data, string fileNameInfo)
        {
            //vytvoření objektu
            bbDigitachImportII importii = new bbDigitachImportII();
            // Parsing and loading errors are both caught below. Callers receive a plain Exception
            // whose message is the original message plus the file name and a fixed marker; the
            // original exception type is not kept.
            try
            {
                //načtení dat vozidla
                ValbevoDDPData ddp = new ValbevoDDPData();
                // The stream only wraps the byte array and is disposed as soon as parsing ends.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data))
                {
                    ddp.LoadFromStream(ms);
                }

                importii.Load(ddp, fileNameInfo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " FileNameInfo: " + fileNameInfo + "!HR!");
            }
            return importii;
        }

        /// <summary>
        /// Načte objekt na základě známého typu v data
        /// </summary>
        public static bbDigitachImportII FromCardData(byte[] data, string fileNameInfo)
        {
            //vytvoření objektu
            bbDigitachImportII importii = new bbDigitachImportII();
            try
            {
                // The loader decides the card kind from the bytes; Load then accepts only driver
                // cards.
                dtCardII driverCard = dtCardII.LoadFromBytes(data); //načtení tachografu
                importii.Load(driverCard, fileNameInfo);
            }
            catch (Exception ex)
            {
                // Same wrapping as FromVehicleData: only the message of the original error reaches
                // the caller, extended with the file name and the marker.
                throw new Exception(ex.Message + " FileNameInfo: " + fileNameInfo + "!HR!");
            }
            return importii;
        }
    }
}
