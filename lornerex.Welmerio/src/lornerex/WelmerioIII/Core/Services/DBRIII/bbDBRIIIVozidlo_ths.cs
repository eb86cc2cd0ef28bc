/*
 * Keeps the in-memory state of one vehicle unit inside a company object: the status text reported
 * for it, connection health, current driver and co-driver cards, a map of monthly data periods,
 * and the next download request. Status updates come in through UpdateConnectionState and then
 * UpdateValue. Their results (connection state, parsed cards, IsDownloadReady) are what
 * UpdateDownloadRequest reads to choose the period range and card slots to request. LoadData and
 * UpdateDownloadRequest act only on periods already in the list, which UpdateDataMap fills. One
 * lock object guards every mutable field, the period list and the wrapped database record, and
 * changes to that record are written back through DBUpdate.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    public partial class bbDBRIIIVozidlo_ths : IComparable<bbDBRIIIVozidlo_ths>
    {
        /// <summary>
        /// Progress logger named after the vehicle index and parented to the company's progress
        /// object; every message from this class goes through it.
        /// </summary>
        private readonly bbAppProgress_ths _log;
        private readonly bbDBRIIIFirma_ths _firma;

        /// <summary>
        /// Single lock for the mutable fields, the period list and the database record. Monitor
        /// locks are re-entrant, so a method that already holds it can call locked properties, as
        /// FindOrCreateData does when it reads ID_DBRIII_VOZIDLO.
        /// </summary>
        private readonly object _data_lock = new object();

        /// <summary>
        /// Kept only in memory, not on the database record; UpdateDownloadRequest clears the
        /// request while it is false.
        /// </summary>
        private bool _enabled = false;
        private readonly bbDBRIIIDownloadState_ths _downloadState = new bbDBRIIIDownloadState_ths();


        private string _value = cnsValueInitial;
        private string _value_state = cnsValueStateInitial;
        /// <summary>
        /// The year-2000 value means no activity is known. UpdateConnectionState ignores incoming
        /// times that are not later than it, and writes it back when the vehicle is not configured
        /// on the server.
        /// </summary>
        private DateTime _last_activity = new DateTime(2000, 1, 1);
        private bbDBRIIIDataState _data_state = bbDBRIIIDataState.ok;
        /// <summary>
        /// Starts as unknow, so UpdateValue discards reported values until UpdateConnectionState
        /// has run at least once.
        /// </summary>
        private bbDBRIIIVozidloConnectionState _connection_state = bbDBRIIIVozidloConnectionState.unknow;
        /// <summary>
        /// Seconds between status polls. The initial 3600 is above the 2700 threshold, so
        /// GetSecondsToNextResponse returns 3600 until a real refresh value arrives.
        /// </summary>
        private int _refresh = 3600;
        private bool _download_ready = false;

        private string _driver_card_number = cnsNone;
        private string _driver_name = cnsNone;
        /// <summary>
        /// Starts as null rather than cnsNone; IsCoDriverCardExist treats null the same as cnsNone.
        /// </summary>
        private string _co_driver_card_number;
        private string _co_driver_name = cnsNone;

        /// <summary>
        /// Persisted vehicle record. Several public properties read and write it under the lock,
        /// and DBUpdate inserts or updates it.
        /// </summary>
        private lornerex.Welmerio.Objects.bbDBRIII_VOZIDLO _db_vozidlo;
        /// <summary>
        /// Per-month data items, one per period number. FindOrCreateData re-sorts the list by the
        /// items' own comparison after each insert.
        /// </summary>
        private readonly List<bbDBRIIIVozidloData_ths> _data = new List<bbDBRIIIVozidloData_ths>();
        /// <summary>
        /// Created once and mutated in place by UpdateDownloadRequest.
        /// </summary>
        private readonly bbDBRIIIDownloadRequest_ths _request = new bbDBRIIIDownloadRequest_ths();

        public bbDBRIIIVozidlo_ths(bbDBRIIIFirma_ths firma, lornerex.Welmerio.Objects.bbDBRIII_VOZIDLO dbVozidlo)
        {
            // The log name is the record's index formatted with cnsIndexFormat, which tells
            // messages from different vehicles apart.
            _log = new bbAppProgress_ths("Vozidlo", firma.Progress);
            _log.Name = dbVozidlo.DBR_INDEX.ToString(cnsIndexFormat);

            _firma = firma;
            _db_vozidlo = dbVozidlo;
        }

        //==========================================================================

        [System.ComponentModel.Browsable(false)]
        public bbAppProgress_ths LOG
        {
            get
            {
                return _log;
            }
        }

        public bbDBRIIIFirma_ths Firma
        {
            get
            {
                return _firma;
            }
        }

        internal bbDB DB()
        {
            // Connections come from the company's database object; the vehicle holds none of its
            // own.
            return this.Firma.DB();
        }

        public bbDBRIIIDownloadState_ths DownloadState
        {
            get
            {
                // Returned without locking because the instance is created once and never
                // replaced.
                return _downloadState;
            }
        }

        public bool Enabled
        {
            get
            {
                lock (_data_lock)
                {
                    return _enabled;
                }
            }
            set
            {
                lock (_data_lock)
                {
                    _enabled = value;
                }
            }
        }

        //==========================================================================

        public int CompareTo(bbDBRIIIVozidlo_ths other)
        {
            // Orders by the record's index alone, so two vehicles with the same index compare
            // equal.
            return this.Index.CompareTo(other.Index);
        }

        public int Index
        {
            get
            {
                lock (_data_lock)
                {
                    // Read from the database record on each call rather than cached, so it follows
                    // any change to that record.
                    return _db_vozidlo.DBR_INDEX;
                }
            }
        }

        public string Value
        {
            get
            {
                lock (_data_lock)
                {
                    // Raw status string as last accepted by UpdateValue: trimmed, with null and
                    // cnsNone replaced by cnsUnknow.
                    return _value;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _value = value;
                }
            }
        }

        public string ValueState
        {
            get
            {
                lock (_data_lock)
                {
                    // Readable state that UpdateValue picks from the prefix of Value.
                    return _value_state;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _value_state = value;
                }
            }
        }

        public DateTime LastActivity
        {
            get
            {
                lock (_data_lock)
                {
                    return _last_activity;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _last_activity = value;
                }
            }
        }

        public bbDBRIIIDataState DataState
        {
            get
            {
                // Computed by UpdateDataMap from the number of months that are neither downloaded
                // nor ignored; the property has no setter.
                lock (_data_lock)
                {
                    return _data_state;
                }
            }
        }

        public bbDBRIIIVozidloConnectionState ConnectionState
        {
            get
            {
                lock (_data_lock)
                {
                    return _connection_state;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _connection_state = value;
                }
            }
        }

        public int Refresh
        {
            get
            {
                lock (_data_lock)
                {
                    return _refresh;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _refresh = value;
                }
            }
        }

        public bool IsDownloadReady
        {
            get
            {
                // Set by UpdateValue only when the cnsNoData code arrived and a card or an
                // override allows a download; UpdateDownloadRequest returns early while it is
                // false.
                lock (_data_lock)
                {
                    return _download_ready;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _download_ready = value;
                }
            }
        }

        //==========================================================================

        public string DriverCardNumber
        {
            get
            {
                lock (_data_lock)
                {
                    // Card number from the first part of the status payload, or cnsNone when no
                    // driver card is reported.
                    return _driver_card_number;
                }
            }
            private set
            {
                lock(_data_lock)
                {
                    _driver_card_number = value;
                }
            }
        }

        public string DriverName
        {
            get
            {
                lock (_data_lock)
                {
                    // Name from the company's card record, falling back to the card number when
                    // that record has no usable name.
                    return _driver_name;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _driver_name = value;
                }
            }
        }

        public string CoDriverCardNumber
        {
            get
            {
                lock (_data_lock)
                {
                    return _co_driver_card_number;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _co_driver_card_number = value;
                }
            }
        }

        public string CoDriverName
        {
            get
            {
                lock (_data_lock)
                {
                    return _co_driver_name;
                }
            }
            private set
            {
                lock (_data_lock)
                {
                    _co_driver_name = value;
                }
            }
        }

        //==========================================================================

        bool IsDriverCardExist()
        {
            // A card counts as present when the number is non-null and, after trimming, differs
            // from cnsNone.
            lock (_data_lock)
            {
                return (this._driver_card_number != null && this._driver_card_number.Trim() != cnsNone);
            }
        }

        bool IsCoDriverCardExist()
        {
            lock (_data_lock)
            {
                return (this._co_driver_card_number != null && this._co_driver_card_number.Trim() != cnsNone);
            }
        }

        //==========================================================================

        [System.ComponentModel.Browsable(false)]
        public long ID_DBRIII_VOZIDLO
        {
            get
            {
                lock (_data_lock)
                {
                    // Zero means the record has never been stored; DBUpdate uses this to choose
                    // Insert over Update.
                    return _db_vozidlo.ID_DBRIII_VOZIDLO;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int ERRORS
        {
            get
            {
                lock (_data_lock)
                {
                    // Error counter on the record; SwitchIgnore and a LoadData that fills at least
                    // one month reset it to zero.
                    return _db_vozidlo.ERRORS;
                }
            }
            set
            {
                lock (_data_lock)
                {
                    _db_vozidlo.ERRORS = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IGNORE
        {
            get
            {
                lock (_data_lock)
                {
                    // While true, UpdateValue never sets IsDownloadReady.
                    return _db_vozidlo.IGNORE;
                }
            }
            set
            {
                lock (_data_lock)
                {
                    _db_vozidlo.IGNORE = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string RZ
        {
            get
            {
                lock (_data_lock)
                {
                    // Never returns null: a missing registration number reads as cnsUnknow.
                    // LoadData compares tachograph values against this, so a stored null always
                    // differs from a real number and leads to an update.
                    return _db_vozidlo.DBR_RZ ?? cnsUnknow;
                }
            }
            set
            {
                lock (_data_lock)
                {
                    _db_vozidlo.DBR_RZ = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int PROTOCOL_T0_T1
        {
            get
            {
                lock (_data_lock)
                {
                    return _db_vozidlo.PROTOCOL_T0_T1;
                }
            }
            set
            {
                lock (_data_lock)
                {
                    _db_vozidlo.PROTOCOL_T0_T1 = value;
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DRIVERCARD_IGNORE
        {
            get
            {
                lock (_data_lock)
                {
                    // When true, the vehicle can become ready for download with neither a driver
                    // nor a co-driver card present.
                    return _db_vozidlo.DRIVERCARD_IGNORE;
                }
            }
            set
            {
                lock (_data_lock)
                {
                    _db_vozidlo.DRIVERCARD_IGNORE = value;
                }
            }
        }

        //==========================================================================

        public void SwitchProtocol()
        {
            // Any value other than 0 switches to 0: 1 becomes 0, 0 becomes 1, and 2 also becomes
            // 0. The change is saved immediately.
            int nActual = this.PROTOCOL_T0_T1;
            int nNew = (nActual == 0) ? 1 : 0;

            this.LOG.WriteMessage("PROTOCOL_T0_T1 " + nActual.ToString() + " -> " + nNew.ToString(), ConsoleColor.White);
            this.PROTOCOL_T0_T1 = nNew;
            this.DBUpdate();
        }

        public void SwitchIgnore()
        {
            // The error count is cleared on every toggle, whether IGNORE becomes true or false.
            this.ERRORS = 0;
            this.IGNORE = !this.IGNORE;
            // The next download time becomes the current UTC time, so the download state shows it
            // as already due.
            this.DownloadState.NextDownload = DateTime.UtcNow;
            this.DBUpdate();
        }

        public void SwitchDrivercardIgnore()
        {
            // Toggled and saved at once; it takes effect on the next UpdateValue call, which
            // recomputes IsDownloadReady.
            this.DRIVERCARD_IGNORE = !this.DRIVERCARD_IGNORE;
            this.DBUpdate();
        }

        //==========================================================================

        public void DBUpdate()
        {
            // The database write runs while the data lock is held, so no property can change the
            // record during Insert or Update. The log message is written after the lock is
            // released.
            lock (_data_lock)
            {
                using (var conn = this.DB().CreateCommander())
                {
                    if (this._db_vozidlo.ID_DBRIII_VOZIDLO == 0)
                    {
                        conn.Insert(this._db_vozidlo);
                    }
                    else
                    {
                        conn.Update(this._db_vozidlo);
                    }
                }
            }
            this.LOG.WriteMessage("Úloženo do databáze.", ConsoleColor.White);
        }

        public bbDBRIIIVozidloData_ths[] GetData()
        {
            lock (this._data_lock)
            {
                // Snapshot array taken under the lock. Only the references are copied, so the
                // items are shared with the live list.
                return _data.ToArray();
            }
        }

        //==========================================================================

        private bbDBRIIIVozidloData_ths FindOrCreateData(int nPeriod)
        {
            // Lookup order is the in-memory list, then the database by vehicle id and period, and
            // only then a new record. A new record goes through DBUpdate(false) before it joins
            // the list.
            lock (this._data_lock)
            {
                foreach (var item in this._data)
                {
                    if (item.PERIOD == nPeriod)
                    {
                        return item;
                    }
                }

                lornerex.Welmerio.Objects.bbDBRIII_VOZIDLO_DATA db_item;
                using (var conn = this.DB().CreateCommander())
                {
                    db_item = lornerex.Welmerio.Objects.bbDBRIII_VOZIDLO_DATA.Find(conn, this.ID_DBRIII_VOZIDLO, nPeriod, false);
                }

                bool bNew = false;
                if (db_item == null)
                {
                    bNew = true;
                    db_item = new lornerex.Welmerio.Objects.bbDBRIII_VOZIDLO_DATA();
                    // New records start with no data and zero errors, with the company and vehicle
                    // ids taken from the owners.
                    db_item.ID_DBRIII_FIRMA = this.Firma.ID_DBRIII_FIRMA;
                    db_item.ID_DBRIII_VOZIDLO = this.ID_DBRIII_VOZIDLO;
                    db_item.DATA = null;
                    db_item.PERIOD = nPeriod;
                    db_item.ERRORS = 0;
                }

                var newItem = new bbDBRIIIVozidloData_ths(this, db_item);
                if (bNew)
                {
                    newItem.DBUpdate(false);
                }

                _data.Add(newItem);
                // Sorting after every insert keeps the list in the item type's own order.
                // UpdateDownloadRequest depends on that order when it scans for a run of missing
                // periods.
                _data.Sort();
                return newItem;
            }
        }

        public void UpdateDataMap()
        {
            // The lock also covers the database calls inside FindOrCreateData, so other threads
            // wait for the whole map refresh.
            lock (_data_lock)
            {
                // "from" is the start of the current month and "to" is twelve months earlier. The
                // loop walks forward from "to" and leaves out the current month; if the current
                // month is 5 of 2024, it ensures periods 202305 through 202404, twelve in all.
                var from = bbDateTime.StartOfTheMonth(DateTime.Now);
                var to = from.AddMonths(-12);

                for (DateTime dt = to; dt < from; dt = dt.AddMonths(1))
                {
                    // Period numbers are year times 100 plus month, e.g. 2024*100+4 = 202404, so
                    // they sort in calendar order as plain integers.
                    int nPeriod = dt.Year * 100 + dt.Month;
                    this.FindOrCreateData(nPeriod);
                }

                int nWithoutData = 0;
                // Counts over the whole list, including older months that were added earlier and
                // lie outside the twelve just ensured.
                foreach (var item in _data)
                {
                    if (!item.DOWNLOADED && !item.IGNORE)
                    {
                        nWithoutData++;
                    }
                }

                // Zero months without data gives ok, exactly one gives missing, and two or more
                // give error.
                this._data_state = bbDBRIIIDataState.ok;
                if (nWithoutData == 1) this._data_state = bbDBRIIIDataState.missing;
                if (nWithoutData > 1) this._data_state = bbDBRIIIDataState.error;
            }
        }

        //==========================================================================

        void SaveJsFile(byte[] fileContent, string fileName)
        {
            // Writes the raw bytes into bbStorage.ErrorsPath under the downloaded file's name. Any
            // exception from building the path or writing the file is swallowed, so LoadData
            // carries on to its return regardless.
            try
            {
                string filePath = Path.Combine(bbStorage.ErrorsPath, fileName);
                File.WriteAllBytes(filePath, fileContent);
            }
            catch
            {

            }
        }

        public void LoadData(byte[] bindata, string filename)
        {
            // https://ec.europa.eu/digital-building-blocks/wikis/display/DTACHO/TACHO+Generation+2+backend+documentation

            ValbevoDDPData oData = new ValbevoDDPData();
            // The whole file is parsed up front; parsing exceptions reach the caller because none
            // are caught here.
            using (MemoryStream memoryStream = new MemoryStream(bindata))
            {
                oData.LoadFromStream(memoryStream);
            }

            // The registration number is taken from each overview generation present: first
            // generation, then the two second-generation layouts. Each one that differs from RZ
            // overwrites it and saves the record, so when several differ the last one wins. This
            // runs before the file is checked for usability, so even a rejected file can change
            // RZ.
            if (oData.VuOverview != null && oData.VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value != null)
            {
                if (oData.VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value != this.RZ)
                {
                    this.RZ = oData.VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value;
                    this.LOG.WriteMessage("Přečetl jsem info registrace RZ z tachografu pro index " + this.Index.ToString() + ": " + this.RZ, ConsoleColor.White);
                    this.DBUpdate();
                }
            }
            if (oData.VuOverview_G2 != null && oData.VuOverview_G2.VehicleRegistrationNumberRecordArray.First != null)
            {
                if (oData.VuOverview_G2.VehicleRegistrationNumberRecordArray.First.Value != this.RZ)
                {
                    this.RZ = oData.VuOverview_G2.VehicleRegistrationNumberRecordArray.First.Value;
                    this.LOG.WriteMessage("Přečetl jsem info registrace RZ z tachografu pro index " + this.Index.ToString() + ": " + this.RZ, ConsoleColor.White);
                    this.DBUpdate();
                }
            }
            if (oData.VuOverview_G2_2 != null && oData.VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First != null)
            {
                if (oData.VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNumber.Value != this.RZ)
                {
                    this.RZ = oData.VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNumber.Value;
                    this.LOG.WriteMessage("Přečetl jsem info registrace RZ z tachografu pro index " + this.Index.ToString() + ": " + this.RZ, ConsoleColor.White);
                    this.DBUpdate();
                }
            }

            // Without the DDP_INF block the file cannot be placed in time. The raw bytes are
            // copied to the errors folder and processing stops.
            ValbevoDDP_INF Info = oData.DBR_Informations;
            if (Info == null)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " nemá na začátku DDP_INF", ConsoleColor.Yellow);
                this.SaveJsFile(bindata, filename);
                return;
            }

            // Each of the four sections must exist in at least one generation. Every missing
            // section is logged before the single rejection, so one file can produce several
            // warnings.
            bool bAllOk = true;
            if (oData.VuOverview == null && oData.VuOverview_G2 == null && oData.VuOverview_G2_2 == null)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " nemá VuOverview", ConsoleColor.Yellow);
                bAllOk = false;
            }
            if (oData.VuActivities == null && oData.VuActivities_G2 == null && oData.VuActivities_G2_2 == null)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " nemá VuActivities", ConsoleColor.Yellow);
                bAllOk = false;
            }
            if (oData.VuEventsAndFaults == null && oData.VuEventsAndFaults_G2 == null && oData.VuEventsAndFaults_G2_2 == null)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " nemá VuEventsAndFaults", ConsoleColor.Yellow);
                bAllOk = false;
            }
            if (oData.VuTechnicalData == null && oData.VuTechnicalData_G2 == null && oData.VuTechnicalData_G2_2 == null)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " nemá VuTechnicalData", ConsoleColor.Yellow);
                bAllOk = false;
            }

            if (!bAllOk)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " není nějaký usable soubor, UpdateData nelze provést.", ConsoleColor.Yellow);
                return;
            }

            // Period bounds come from the request stored in DDP_INF. Every check below returns
            // without touching the data map.
            DateTime filePeriodStart = Info.Request.GetPeriodStart(); // Začátek období
            DateTime filePeriodEnd = Info.Request.GetPeriodEnd(); // Konec období

            if (filePeriodStart < new DateTime(2000, 1, 1))
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " má chybný začátek období, snad to nevyhodí exception nebo nezpůsobí cokoliv jiného nesmyslného.", ConsoleColor.Yellow);
                return;
            }
            if (filePeriodEnd < new DateTime(2000, 1, 1))
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " má chybný konec období, snad to nevyhodí exception nebo nezpůsobí cokoliv jiného nesmyslného.", ConsoleColor.Yellow);
                return;
            }
            if (filePeriodEnd < filePeriodStart)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " má konec období dříve než začátek období, snad to nevyhodí exception nebo nezpůsobí cokoliv jiného nesmyslného.", ConsoleColor.Yellow);
                return;
            }

            // Times of day are dropped before the month checks, so a start at midday on the 1st
            // still counts as the start of a month.
            filePeriodStart = bbDateTime.StartOfTheDay(filePeriodStart);
            filePeriodEnd = bbDateTime.StartOfTheDay(filePeriodEnd);

            if (filePeriodStart != bbDateTime.StartOfTheMonth(filePeriodStart))
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " nezačíná na začátku měsíce, snad to nevyhodí exception nebo nezpůsobí cokoliv jiného nesmyslného.", ConsoleColor.Yellow);
                return;
            }
            // At least one whole month is required. A start on 1 March with an end on 1 April
            // passes; an end on 31 March is rejected.
            if (filePeriodEnd < filePeriodStart.AddMonths(1))
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " je kratší než jeden celý měsíc, snad to nevyhodí exception nebo nezpůsobí cokoliv jiného nesmyslného.", ConsoleColor.Yellow);
                return;
            }

            int nStartPeriod = filePeriodStart.Year * 100 + filePeriodStart.Month;
            // The end is treated as exclusive by stepping back one day. A start on 1 March 2024
            // with an end on 1 May 2024 gives nStartPeriod 202403 and nEndPeriod 202404, because
            // the day before 1 May falls in April.
            int nEndPeriod = filePeriodEnd.AddDays(-1).Year * 100 + filePeriodEnd.AddDays(-1).Month;
            bool bUpdated = false;
            lock (this._data_lock)
            {
                // Only months not yet downloaded are updated, and each matching month receives the
                // same binary content. Months inside the range that are already downloaded keep
                // their data.
                foreach (var item in this._data)
                {
                    if (!item.DOWNLOADED && item.PERIOD >= nStartPeriod && item.PERIOD <= nEndPeriod)
                    {
                        item.UpdateData(oData.BinaryData, filename);
                        bUpdated = true;
                    }
                }
            }

            if (!bUpdated)
            {
                this.LOG.WriteWarning("Stažený soubor " + filename + " je mimo rozsah" + nStartPeriod.ToString() + " až " + nEndPeriod.ToString() + ".", ConsoleColor.Yellow);
                return;
            }

            // A file that filled at least one month clears the vehicle's error count; the record
            // is saved only if the count was nonzero.
            if (this.ERRORS > 0)
            {
                this.ERRORS = 0;
                this.DBUpdate();
            }
        }

        //==========================================================================

        public bbDBRIIIDownloadRequest_ths Request
        {
            get
            {
                return _request;
            }
        }

        public int GetSecondsToNextResponse()
        {
            DateTime lastActivityUtc;

            // Returns how many seconds to wait before the next status request.
            lastActivityUtc = LastActivity;

            DateTime nowUtc = DateTime.UtcNow;

            int nRefresh = this.Refresh;
            // A refresh above 2700 s always yields a fixed 3600. Examples are the initial 3600 and
            // the 9999 set for an unconfigured vehicle.
            if (nRefresh > 2700)
            {
                return 3600;
            }

            // With refresh 600 and last activity 100 s ago, the result is 500. With last activity
            // 595 s ago, the next time is less than 10 s away, so the full 600 is returned
            // instead.
            DateTime nextActivityUtc = lastActivityUtc.AddSeconds(nRefresh);
            if (nextActivityUtc < nowUtc.AddSeconds(10))
            {
                // Vozidlo nepovazuju za nedostupné, takže chci hned žádat dál:
                return nRefresh;
            }

            // The int cast drops fractions, so 499.8 s becomes 499.
            return (int)(nextActivityUtc - nowUtc).TotalSeconds;
        }

        //==========================================================================

        void UpdateDriverCards(string? ValueState = null)
        {
            // Every field starts as cnsNone, so a call with no argument resets both card numbers
            // and both names.
            string strDriverCard = cnsNone;
            string strDriverName = cnsNone;

            string strCoDriverCard = cnsNone;
            string strCoDriverName = cnsNone;

            if (ValueState != null && ValueState.Trim() != cnsNone)
            {
                // A payload "A;B" gives driver A and co-driver B after trimming, and parts after
                // the second are ignored. A payload without ';' is stored whole, untrimmed, as the
                // co-driver card, and the driver stays cnsNone.
                if (ValueState.Contains(';'))
                {
                    string[] lst = ValueState.Split(';');
                    if (lst.Length > 0)
                    {
                        strDriverCard = lst[0].Trim();
                    }
                    if (lst.Length > 1)
                    {
                        strCoDriverCard = lst[1].Trim();
                    }
                }
                else
                {
                    strCoDriverCard = ValueState;
                }
            }

            this.DriverCardNumber = strDriverCard;
            if (this.DriverCardNumber != cnsNone)
            {
                // This lookup passes false, where UpdateDownloadRequest passes true. A null result
                // leaves the name at cnsNone, which the next check replaces with the card number.
                bbDBRIIIKarta_ths? card = this.Firma.FindOrCreateCard(this.DriverCardNumber, false);
                if (card != null)
                {
                    strDriverName = card.RIDIC;
                }

                // A null name, or one that trims to cnsNone, falls back to the card number.
                if (strDriverName == null || strDriverName.Trim() == cnsNone)
                {
                    strDriverName = this.DriverCardNumber;
                }
            }

            this.CoDriverCardNumber = strCoDriverCard;
            if (this.CoDriverCardNumber != cnsNone)
            {
                bbDBRIIIKarta_ths? card = this.Firma.FindOrCreateCard(this.CoDriverCardNumber, false);
                if (card != null)
                {
                    strCoDriverName = card.RIDIC;
                }

                if (strCoDriverName == null || strCoDriverName.Trim() == cnsNone)
                {
                    strCoDriverName = this.CoDriverCardNumber;
                }
            }

            // Names are set after both card numbers, and each property takes the lock on its own.
            // A reader can therefore briefly see new numbers with old names.
            this.DriverName = strDriverName;
            this.CoDriverName = strCoDriverName;
            return;
        }

        public void UpdateConnectionState(bool isConfiguredOnServer, int refresh, DateTime lastActivity)
        {
            // Je mozne, ze co se odpovedi tyka, je prazdne a hodnota je tam protoze posledne jsem dostal informaci z DB
            // Nechci pak lastActivity nastavit nula hodinu 1.1.2000

            if (lastActivity > new DateTime(2000, 1, 1))
            {
                LastActivity = lastActivity;
            }
            // Stored before the configured check, so for an unconfigured vehicle it is overwritten
            // again below with 9999.
            Refresh = refresh;

            // Not being configured on the server takes priority over everything else and skips the
            // age and refresh checks.
            if (!isConfiguredOnServer)
            {
                this.ConnectionState = bbDBRIIIVozidloConnectionState.notConfiguredOnServer;
                this.LastActivity = new DateTime(2000, 1, 1); // Nastavím datum do minulosti, to je dobrá hodnota pro "nedostupné"
                this.Refresh = 9999; // Nastavím obnovu do budoucnosti, to je dobrá hodnota pro "nedostupné"
                return;
            }

            if (this.LastActivity.AddDays(3) < DateTime.UtcNow) // Nebylo aktivní 3 dny
            {
                this.ConnectionState = bbDBRIIIVozidloConnectionState.lost;
                return;
            }

            // With the three-day age check above taking priority, the thresholds in seconds run
            // from largest down: above 1800 is unawailable, 301–1800 sleeping, 11–300 awake, and
            // 10 or less online. A refresh of 600 gives sleeping.
            if (this.Refresh > 1800)
            {
                this.ConnectionState = bbDBRIIIVozidloConnectionState.unawailable;
                return;
            }

            if (this.Refresh > 300)
            {
                this.ConnectionState = bbDBRIIIVozidloConnectionState.sleeping;
                return;
            }

            if (this.Refresh > 10)
            {
                this.ConnectionState = bbDBRIIIVozidloConnectionState.awake;
                return;
            }

            this.ConnectionState = bbDBRIIIVozidloConnectionState.online;
            return;
        }

        public void UpdateConnectionState(int refresh)
        {
            // Passes DateTime.MinValue, which the full overload ignores, so only the refresh
            // interval and the state derived from it change. The vehicle is treated as configured
            // on the server.
            this.UpdateConnectionState(true, refresh, DateTime.MinValue);
        }

        public void UpdateValue(string value)
        {
            // While the connection is unawailable, lost or still unknow, the incoming value is
            // dropped: status becomes cnsUnknow, readiness is cleared and both cards are reset.
            // Any other state, including notConfiguredOnServer and sleeping, goes on to parsing.
            if (this.ConnectionState == bbDBRIIIVozidloConnectionState.unawailable ||
                this.ConnectionState == bbDBRIIIVozidloConnectionState.lost ||
                this.ConnectionState == bbDBRIIIVozidloConnectionState.unknow)
            {
                this.IsDownloadReady = false;
                this.Value = cnsUnknow;
                this.ValueState = cnsUnknow;
                this.UpdateDriverCards();
                return;
            }

            // Null and cnsNone both become cnsUnknow after trimming, so Value is never null.
            if (value != null)
            {
                value = value.Trim();
            }
            if (value == null)
            {
                value = cnsUnknow;
            }

            if (value == cnsNone)
            {
                value = cnsUnknow;
            }

            this.Value = value;

            string strInfo = cnsNone;
            string strCards = cnsNone;

            // The first character is the info code and the rest is the card payload. If the value
            // starts with the cnsNoData code followed by "A;B", strInfo is that code and strCards
            // is "A;B". An empty value leaves both at cnsNone.
            if (value.Length > 0)
                strInfo = value.Substring(0, 1);

            if (value.Length > 1)
                strCards = value.Substring(1);


            // Cards are parsed only for the cnsNoData and cnsDataNewest codes; any other code
            // keeps the driver fields from the previous update.
            if (strInfo == cnsNoData || strInfo == cnsDataNewest)
            {
                this.UpdateDriverCards(strCards);
            }

            // Ready requires three things: the vehicle is not ignored, the info code equals
            // cnsNoData exactly, and a driver card, a co-driver card, DRIVERCARD_IGNORE or a
            // manual request applies. The card checks use the cards parsed just above, so this
            // line must stay after UpdateDriverCards.
            this.IsDownloadReady = !IGNORE && strInfo == cnsNoData && (this.IsDriverCardExist() || this.IsCoDriverCardExist() || this.DRIVERCARD_IGNORE || this.Request.IsManualRequest);

            // The first matching prefix wins, so the order of these checks decides the state when
            // one code is a prefix of another. Matching is done on the whole value, not only on
            // strInfo.
            if (value.StartsWith(cnsDataConsuming)) { this.ValueState = cnsConsumingData; return; }
            if (value.StartsWith(cnsCommandFail)) { this.ValueState = cnsCommandError; return; }
            if (value.StartsWith(cnsCommandEcec)) { this.ValueState = cnsCommandEcecute; return; }
            if (value.StartsWith(cnsNoData)) { this.ValueState = cnsReadyToDownload; return; }
            if (value.StartsWith(cnsDataNewest)) { this.ValueState = cnsWaitingDataConsumer; return; }
            if (value.StartsWith(cnsBadSerialAddress)) { this.ValueState = cnsTrySignIn; return; }
            if (value.StartsWith(cnsUnknowFormatElement)) { this.ValueState = cnsUnformatted; return; }
            if (value.StartsWith(cnsOmittedRecordOutOfSeq)) { this.ValueState = cnsUnlogged; return; }
            if (value.StartsWith(cnsInvalidRecordMatrices)) { this.ValueState = cnsUnloaded; return; }
            if (value.StartsWith(cnsInvalidElementlength)) { this.ValueState = cnsUnloading; return; }
            if (value.StartsWith(cnsOmittedRecordDoubleTransmision)) { this.ValueState = cnsLoadedDuplicateNotUnloaded; return; }
            if (value.StartsWith(cnsOmittedRecordRecordFiltered)) { this.ValueState = cnsLoadedNoMatch; return; }
            if (value.StartsWith(cnsLimitReached)) { this.ValueState = cnsPartlyUnloaded; return; }
            if (value.StartsWith(cnsMoreTransactions)) { this.ValueState = cnsMoreUploadPass; return; }
            if (value.StartsWith(cnsMoreVIN)) { this.ValueState = cnsMoreVehiclesInTransaction; return; }
            if (value.StartsWith(cnsNoUploadRequired)) { this.ValueState = cnsNoUploadNecessary; return; }
            if (value.StartsWith(cnsFileNotFound)) { this.ValueState = cnsMissingUploadFile; return; }
            if (value.StartsWith(cnsFileAccessDenied)) { this.ValueState = cnsFilePermissionError; return; }
            if (value.StartsWith(cnsCommunicationValid)) { this.ValueState = cnsVehicleSaysTachoOk; return; }
            if (value.StartsWith(cnsCommunicationInvalid)) { this.ValueState = cnsVehicleSaysTachoError; return; }
            if (value.StartsWith(cnsCommunicationTimeout)) { this.ValueState = cnsVehicleSaysTachoTimeout; return; }
            if (value.StartsWith(cnsReaderIsntAvailable)) { this.ValueState = cnsReaderUnavailable; return; }
            if (value.StartsWith(cnsInvalidParameterType)) { this.ValueState = cnsInvalidCommandType; return; }
            if (value.StartsWith(cnsReaderLock)) { this.ValueState = cnsReaderDeviceLocked; return; }
            if (value.StartsWith(cnsBadAccessDenied)) { this.ValueState = cnsBadAccessRights; return; }
            if (value.StartsWith(cnsBadFileName)) { this.ValueState = cnsUploadFailsInvalidFileName; return; }
            if (value.StartsWith(cnsBadSerialOrLowVoltage)) { this.ValueState = cnsBadSerialPortOrInsufficientVoltage; return; }
            if (value.StartsWith(cnsSerialPortError)) { this.ValueState = cnsOpenTachopassFails; return; }
            if (value.StartsWith(cnsBadVehicleSimplified)) { this.ValueState = cnsVehicleSaysSimplifiedTacho; return; }
            if (value.StartsWith(cnsTachoPassNoAnswer)) { this.ValueState = cnsVehicleSaysTachoNoAnswer; return; }
            if (value.StartsWith(cnsWrongConfirmationChar)) { this.ValueState = cnsWrongConfirmationChecksum; return; }
            if (value.StartsWith(cnsWrongDataChars)) { this.ValueState = cnsWrongDataChecksum; return; }
            if (value.StartsWith(cnsWrongTimeback)) { this.ValueState = cnsVehicleClockNotSynchronized; return; }
            if (value.StartsWith(cnsValueCode34)) { this.ValueState = cnsValueState34; return; }
            if (value.StartsWith(cnsValueCode35)) { this.ValueState = cnsValueState35; return; }
            if (value.StartsWith(cnsValueCode36)) { this.ValueState = cnsValueState36; return; }
            if (value.StartsWith(cnsValueCode37)) { this.ValueState = cnsValueState37; return; }
            if (value.StartsWith(cnsValueCode38)) { this.ValueState = cnsValueState38; return; }
            if (value.StartsWith(cnsValueCode39)) { this.ValueState = cnsValueState39; return; }
            if (value.StartsWith(cnsValueCode40)) { this.ValueState = cnsValueState40; return; }
            if (value.StartsWith(cnsValueCode41)) { this.ValueState = cnsValueState41; return; }
            if (value.StartsWith(cnsValueCode42)) { this.ValueState = cnsValueState42; return; }
            if (value.StartsWith(cnsValueCode43)) { this.ValueState = cnsValueState43; return; }
            if (value.StartsWith(cnsValueCode44)) { this.ValueState = cnsValueState44; return; }
            if (value.StartsWith(cnsValueCode45)) { this.ValueState = cnsValueState45; return; }
            if (value.StartsWith(cnsValueCode46)) { this.ValueState = cnsValueState46; return; }
            if (value.StartsWith(cnsValueCode47)) { this.ValueState = cnsValueState47; return; }
            if (value.StartsWith(cnsValueCode48)) { this.ValueState = cnsValueState48; return; }
            if (value.StartsWith(cnsValueCode49)) { this.ValueState = cnsValueState49; return; }
            if (value.StartsWith(cnsValueCode50)) { this.ValueState = cnsValueState50; return; }
            if (value.StartsWith(cnsValueCode51)) { this.ValueState = cnsValueState51; return; }

            // An unrecognised value keeps its raw text after cnsUnknownDescription.
            ValueState = cnsUnknownDescription + value;
            return;
        }

        public void UpdateDownloadRequest()
        {
            // A disabled vehicle always has an empty request.
            if (!this.Enabled)
            {
                this.Request.Clear();
                return;
            }

            // When the vehicle is not ready, the request is left exactly as it was, neither
            // cleared nor recomputed.
            if (!this.IsDownloadReady)
            {
                return;
            }

            // A download in progress clears the request. A manual request is returned untouched,
            // so its range and slots are not overwritten.
            if (this.DownloadState.State == bbDBRIIIDownloadState_ths.enState.downloading)
            {
                this.Request.Clear();
                return;
            }
            if (this.Request.IsManualRequest)
            {
                return;
            }


            lock (this._data_lock)
            {
                int nStart = 0;    // Tohle je datum
                int nEnd = 0;      // Tohle je datum

                // Scans in list order. The first month that is neither downloaded nor ignored sets
                // nEnd, each later such month moves nStart, and the scan stops at the first
                // downloaded month after that. Ignored months are skipped without ending the run.
                // With the list ordered newest first, missing 202404 and 202403 followed by
                // downloaded 202402 give PeriodEnd 202404 and PeriodStart 202403.
                foreach (var item in this._data)
                {
                    if (!item.DOWNLOADED && !item.IGNORE)
                    {
                        if (nEnd == 0)
                            nEnd = item.PERIOD;

                        nStart = item.PERIOD;
                    }

                    if (nEnd > 0 && item.DOWNLOADED)
                    {
                        break;
                    }
                }

                // When no month is missing, the range is 0 to 0.
                if (nStart > 0 && nEnd > 0)
                {
                    this.Request.PeriodStart = nStart;
                    this.Request.PeriodEnd = nEnd;
                }
                else
                {
                    this.Request.PeriodStart = 0;
                    this.Request.PeriodEnd = 0;
                }
            }


            // These card lookups pass true. Slot1 becomes true once the card's NEXT_CARD_DOWNLOAD
            // time has passed, and keeps its previous value when no card is found.
            bbDBRIIIKarta_ths? driver_card = null;
            if (this.DriverCardNumber != cnsNone)
            {
                driver_card = this.Firma.FindOrCreateCard(this.DriverCardNumber, true);
            }
            if (driver_card != null)
            {
                this.Request.Slot1 = driver_card.NEXT_CARD_DOWNLOAD < DateTime.UtcNow;
            }

            // The co-driver card sets Slot2 by the same rule.
            bbDBRIIIKarta_ths? codriver_card = null;
            if (this.CoDriverCardNumber != cnsNone)
            {
                codriver_card = this.Firma.FindOrCreateCard(this.CoDriverCardNumber, true);
            }
            if (codriver_card != null)
            {
                this.Request.Slot2 = codriver_card.NEXT_CARD_DOWNLOAD < DateTime.UtcNow;
            }
        }
    }
}
