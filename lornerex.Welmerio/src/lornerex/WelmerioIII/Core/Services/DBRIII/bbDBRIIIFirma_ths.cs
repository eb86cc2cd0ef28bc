/*
 * Keeps one company's vehicle and card lists behind a single lock, and hands out array copies so
 * callers can iterate while other threads change the lists. Work loads both lists from the
 * database and starts the downloader. Then, once a minute while the company is enabled, it asks
 * the server for company info, syncs the vehicles with UpdateVozidla and imports waiting files
 * through LoadFiles. The downloader uses the same commander and calls FindNearestRequest to pick
 * vehicles, so the vehicle state set here decides what it queues.
 */
using System.ComponentModel;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    /// <summary>
    /// One company of the DBR service: its record, vehicles, driver cards and downloader. Its own
    /// loop reads the company info from the server every minute, keeps the vehicle list in step
    /// with it and loads the files the vehicles sent.
    /// </summary>
    public class bbDBRIIIFirma_ths : bbBackgroundTask_ths
    {
        /// <summary>
        /// Guards the company row fields, both lists and _dbr01, so property reads and list changes
        /// from the downloader and this loop do not interleave.
        /// </summary>
        private readonly object SLOCK = new();
        private readonly bbgDBRIII_ths _service;
        private readonly bbDBRIII_FIRMA _db;
        private readonly List<bbDBRIIIVozidlo_ths> _vozidla = new();
        private readonly List<bbDBRIIIKarta_ths> _karty = new();
        private bbDBRIIIServerState _dbr00 = bbDBRIIIServerState.idle;
        /// <summary>
        /// Stays unknown until the first loop pass sets it to ok, error or idle.
        /// </summary>
        private bbDBRIIIServerState _dbr01 = bbDBRIIIServerState.unknown;

        public bbDBRIIIFirma_ths(bbgDBRIII_ths service, bbDBRIII_FIRMA firma) : base(nameof(bbDBRIIIFirma_ths), service.Progress)
        {
            _service = service;
            _db = firma;
            Progress.Name = firma.NAME;
            // The downloader is created here but only started by Work, and it shares this
            // company's Progress.
            Downloader = new bbDBRIIIDownloader_ths(this);
        }

        /// <summary>The service the company runs in; it holds the database and the card readers.</summary>
        [Browsable(false)] public bbgDBRIII_ths FIRMA => _service;
        [Browsable(false)] public bbDBRIIIDownloader_ths Downloader { get; }
        /// <summary>
        /// The database comes from the service, so every company of that service uses the same one.
        /// </summary>
        internal bbDB DB() => _service.DB;

        /// <summary>
        /// Zero means the row has not been stored yet; DBUpdate uses this to choose between insert
        /// and update.
        /// </summary>
        [Browsable(false)] public long ID_DBRIII_FIRMA { get { lock (SLOCK) return _db.ID_DBRIII_FIRMA; } }
        public string Name { get { lock (SLOCK) return _db.NAME; } set { lock (SLOCK) _db.NAME = value; } }
        public bool Enabled { get { lock (SLOCK) return _db.ENABLED; } set { lock (SLOCK) _db.ENABLED = value; } }
        public string ServerAddress { get { lock (SLOCK) return _db.SERVER_ADDRESS; } set { lock (SLOCK) _db.SERVER_ADDRESS = value; } }
        public string ServerUser { get { lock (SLOCK) return _db.SERVER_USER; } set { lock (SLOCK) _db.SERVER_USER = value; } }
        [PasswordPropertyText(true)] public string ServerPassword { get { lock (SLOCK) return _db.SERVER_PASSWORD; } set { lock (SLOCK) _db.SERVER_PASSWORD = value; } }
        public string CompanyCardNumber { get { lock (SLOCK) return _db.COMPANY_CARD_NUMBER; } set { lock (SLOCK) _db.COMPANY_CARD_NUMBER = value; } }
        public string VehiclePin { get { lock (SLOCK) return _db.VEHICLE_PIN; } set { lock (SLOCK) _db.VEHICLE_PIN = value; } }

        /// <summary>Only an enabled company downloads; the others are just kept on the server.</summary>
        [Browsable(false)] public bbDBRIIICompanyMode Mode => Enabled ? bbDBRIIICompanyMode.download : bbDBRIIICompanyMode.server;
        /// <summary>
        /// A disabled company reports disabled whatever the downloader last set.
        /// </summary>
        [Browsable(false)] public bbDBRIIISystemState SystemState => Mode == bbDBRIIICompanyMode.download ? Downloader.SystemState : bbDBRIIISystemState.disabled;
        [Browsable(false)] public bbDBRIIIServerState DBR00 { get { lock (SLOCK) return _dbr00; } }
        [Browsable(false)] public bbDBRIIIServerState DBR01 { get { lock (SLOCK) return _dbr01; } private set { lock (SLOCK) _dbr01 = value; } }

        /// <summary>The worst state of the vehicles and cards that are not ignored.</summary>
        [Browsable(false)] public bbDBRIIIDataState DataState => Worst(DataStateVozidla, DataStateKarty);
        /// <summary>
        /// Ignored vehicles are left out. With none left, DefaultIfEmpty makes Max return the
        /// enum's default value, so an empty company is not reported as worse.
        /// </summary>
        [Browsable(false)] public bbDBRIIIDataState DataStateVozidla => VozidlaGet().Where(v => !v.IGNORE).Select(v => v.DataState).DefaultIfEmpty().Max();
        [Browsable(false)] public bbDBRIIIDataState DataStateKarty => KartyGet().Where(k => !k.IGNORE).Select(k => k.DataState).DefaultIfEmpty().Max();
        /// <summary>
        /// Returns the higher enum value, so a higher value counts as worse.
        /// </summary>
        private static bbDBRIIIDataState Worst(bbDBRIIIDataState a, bbDBRIIIDataState b) => a > b ? a : b;

        public bbDBRIIIVozidlo_ths[] VozidlaGet() { lock (SLOCK) return _vozidla.ToArray(); }
        public bbDBRIIIKarta_ths[] KartyGet() { lock (SLOCK) return _karty.ToArray(); }

        public void DBUpdate()
        {
            lock (SLOCK)
            {
                using (var cmdr = DB().CreateCommander())
                {
                    // A new row is inserted and gets its ID; an existing one is updated.
                    if (_db.ID_DBRIII_FIRMA == 0) cmdr.Insert(_db);
                    else cmdr.Update(_db, true);
                }
                // Refreshed because Name may have been changed through the property since the last
                // save.
                Progress.Name = _db.NAME;
            }
            // Logged after the lock is released.
            Progress.WriteMessage(nameof(DBUpdate), ConsoleColor.White);
        }

        /// <summary>
        /// Finds the card by its number; when it is not listed and create is set, a new card row is
        /// stored and listed. Returns null for an empty number or when not found and not created.
        /// </summary>
        public bbDBRIIIKarta_ths? FindOrCreateCard(string cisloKarty, bool create)
        {
            // A blank number returns null before the lock is taken, even when create is set.
            if (string.IsNullOrWhiteSpace(cisloKarty)) return null;
            lock (SLOCK)
            {
                // The number must match exactly, with case and spaces as given.
                var k = _karty.Find(x => x.CISLOKARTY == cisloKarty);
                if (k != null || !create) return k;
                k = new bbDBRIIIKarta_ths(this, new bbDBRIII_KARTA { ID_DBRIII_FIRMA = ID_DBRIII_FIRMA, CISLOKARTY = cisloKarty, RIDIC = "", LAST_CARD_DOWNLOAD = DateTime.MinValue, NEXT_CARD_DOWNLOAD = DateTime.MinValue });
                // The card is written before it is listed, so if the write throws, the list is not
                // changed.
                k.DBUpdate();
                _karty.Add(k);
                // Sorting after each add keeps the list in the card type's own order.
                _karty.Sort();
                return k;
            }
        }

        /// <summary>
        /// The vehicle due first for a download: enabled, watched, not queued, its next download
        /// time passed and something to request.
        /// </summary>
        public bbDBRIIIVozidlo_ths? FindNearestRequest()
        {
            bbDBRIIIVozidlo_ths? ret = null;
            foreach (var v in VozidlaGet())
            {
                // Disabled vehicles include those the server no longer has, because UpdateVozidla
                // clears Enabled for them.
                if (!v.Enabled || v.IGNORE) continue;
                // Only sleeping vehicles qualify; waiting or downloading ones are already in the
                // downloader's hands.
                if (v.DownloadState.State != bbDBRIIIDownloadState_ths.enState.sleeping) continue;
                if (v.DownloadState.NextDownload > DateTime.UtcNow) continue;
                // Called only for vehicles that passed the checks above, and it refreshes their
                // stored request as a side effect.
                v.UpdateDownloadRequest();
                if (v.Request.IsEmpty) continue;
                // The earliest NextDownload wins, and ties keep the first found. For example, if
                // the due times are 09:30 and 10:00 and both have passed, the 09:30 vehicle is
                // returned.
                if (ret == null || v.DownloadState.NextDownload < ret.DownloadState.NextDownload) ret = v;
            }
            return ret;
        }

        public void Delete(bbDBRIIIKarta_ths karta)
        {
            // The row is deleted first, so if that throws, the card stays listed.
            karta.DBDelete();
            lock (SLOCK) _karty.Remove(karta);
        }

        public void DeleteVozidlo(bbDBRIIIVozidlo_ths vozidlo)
        {
            using (var cmdr = DB().CreateCommander())
            {
                // Cascade delete by vehicle ID; if it throws, the vehicle is not removed from the
                // list and nothing is logged.
                cmdr.DeleteCascade<bbDBRIII_VOZIDLO>(vozidlo.ID_DBRIII_VOZIDLO);
            }
            lock (SLOCK) _vozidla.Remove(vozidlo);
            Progress.WriteMessage(nameof(DeleteVozidlo) + " " + vozidlo.Index.ToString(), ConsoleColor.White);
        }

        private void Load()
        {
            using (var cmdr = DB().CreateCommander())
            {
                // Both sets of rows are read with one commander before the lock is taken.
                var vs = bbDBRIII_VOZIDLO.Load(cmdr, ID_DBRIII_FIRMA);
                var ks = bbDBRIII_KARTA.Load(cmdr, ID_DBRIII_FIRMA);
                lock (SLOCK)
                {
                    // The lists are rebuilt, so objects from an earlier load are dropped.
                    _vozidla.Clear();
                    _vozidla.AddRange(vs.Select(v => new bbDBRIIIVozidlo_ths(this, v)));
                    _vozidla.Sort();
                    _karty.Clear();
                    _karty.AddRange(ks.Select(k => new bbDBRIIIKarta_ths(this, k)));
                    _karty.Sort();
                }
            }
            // Data maps are built outside the lock, on a copy of the new list.
            foreach (var v in VozidlaGet()) v.UpdateDataMap();
        }

        /// <summary>
        /// Vehicles on the server are enabled and get their state from the info, a new index is
        /// stored as a new vehicle; listed vehicles the server no longer has are marked
        /// notConfiguredOnServer.
        /// </summary>
        internal void UpdateVozidla(DBR01.Server.API.CompanyInfo info)
        {
            foreach (var vi in info.Vehicles)
            {
                // A fresh copy is searched for each entry, so a vehicle added earlier in this loop
                // is found again if the info repeats its index.
                var v = VozidlaGet().FirstOrDefault(x => x.Index == vi.Index);
                if (v == null)
                {
                    v = new bbDBRIIIVozidlo_ths(this, new bbDBRIII_VOZIDLO { ID_DBRIII_FIRMA = ID_DBRIII_FIRMA, DBR_INDEX = vi.Index });
                    // The new vehicle is stored before it is listed.
                    v.DBUpdate();
                    lock (SLOCK) { _vozidla.Add(v); _vozidla.Sort(); }
                }
                // Every vehicle in the info is enabled again, including one disabled on an earlier
                // pass.
                v.Enabled = true;
                v.UpdateConnectionState(true, vi.Refresh, vi.LastActivity);
                v.UpdateValue(vi.Value);
                v.UpdateDataMap();
            }
            // Vehicles missing from the info are kept and not deleted; they are only disabled, so
            // their rows and data stay.
            foreach (var v in VozidlaGet())
            {
                if (info.FindVehicle(v.Index) != null) continue;
                v.Enabled = false;
                v.UpdateConnectionState(false, 9999, DateTime.MinValue);
            }
        }

        /// <summary>
        /// Loads the files waiting on the server: vehicle-unit files into the vehicle with the
        /// file's index, driver-card files into the card with their number.
        /// </summary>
        private async Task LoadFiles(bbDBRIII_Commander cmd, DBR01.Server.API.CompanyInfo info)
        {
            // Each file has its own try, so a failed file is logged and the remaining files still
            // load.
            foreach (var fi in info.Files)
            {
                try
                {
                    byte[] data = await cmd.FILE_(ServerUser, ServerPassword, fi.Index, fi.FileName);
                    // The type is judged from the file's bytes, not from its name.
                    switch (dtTachoFile.DetectFileType(data))
                    {
                        case dtTachoFileType.Vehicle:
                            // A vehicle file whose index matches no listed vehicle is dropped
                            // without a message.
                            VozidlaGet().FirstOrDefault(x => x.Index == fi.Index)?.LoadData(data, fi.FileName);
                            break;
                        case dtTachoFileType.Card:
                            LoadCard(data, fi.FileName);
                            break;
                        default:
                            // An unrecognised file is only logged by its name.
                            Progress.WriteWarning(fi.FileName, ConsoleColor.Yellow);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Progress.WriteError(fi.FileName + ": " + ex.Message, null, ConsoleColor.Red);
                }
            }
        }

        private void LoadCard(byte[] data, string fileName)
        {
            var import = new bbDigitachImportIIZdroj { DataKarty = Welmerio.Digitach.CardII.dtCardII.LoadFromBytes(data) };
            var c = import.DataKarty as Welmerio.Digitach.CardII.dtCardII_DriverCard;
            // The file name becomes the error message when the data is not a driver card or has
            // neither generation.
            if (c == null || (c.G1 == null && c.G2 == null)) throw new Exception(fileName);
            // The second generation is preferred over the first for both the holder name and the
            // last download time.
            var name = c.G2 != null ? c.G2.EF_Identification.DriverCardHolderIdentification.CardHolderName : c.G1.EF_Identification.DriverCardHolderIdentification.CardHolderName;
            DateTime last = c.G2 != null ? c.G2.EF_Card_Download.LastCardDownload.Value : c.G1.EF_Card_Download.LastCardDownload.Value;
            // The card is matched by GetDSID and created if new, so the non-null assertion holds
            // unless GetDSID returns a blank number. The name is stored as surname, a space, then
            // first name.
            FindOrCreateCard(import.GetDSID(), true)!.LoadData(data, fileName, name.HolderSurname.Name + " " + name.HolderFirstName.Name, last);
        }

        protected override async Task Work()
        {
            try
            {
                // A failed load is only logged; the downloader still starts and the loop runs with
                // whatever lists exist.
                Load();
            }
            catch (Exception ex)
            {
                Progress.WriteError(ex.Message, null, ConsoleColor.Red);
            }
            // Run starts the downloader as its own task, and this loop goes on alongside it.
            Downloader.Run();
            while (!Progress.CancelRequest)
            {
                if (Mode == bbDBRIIICompanyMode.download)
                {
                    try
                    {
                        var cmd = Downloader.Commander;
                        // The info is read with the same commander the downloader uses for its own
                        // server calls.
                        var info = await cmd.INFO_(ServerUser, ServerPassword);
                        UpdateVozidla(info);
                        await LoadFiles(cmd, info);
                        // Set to ok once the info read, the vehicle sync and the file pass finish.
                        // Single file failures are caught inside LoadFiles and do not set error.
                        DBR01 = bbDBRIIIServerState.ok;
                    }
                    catch (Exception ex)
                    {
                        DBR01 = bbDBRIIIServerState.error;
                        Progress.WriteError(ex.Message, null, ConsoleColor.Red);
                    }
                }
                else
                {
                    // A disabled company makes no server calls.
                    DBR01 = bbDBRIIIServerState.idle;
                }
                // The wait is outside the try, so a failed pass also waits a minute, and a cancel
                // can take up to 60 seconds to be seen.
                await Task.Delay(60000);
            }
            // The downloader is stopped only after this loop ends.
            Downloader.Cancel();
        }
    }
}
