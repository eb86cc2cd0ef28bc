/*
 * Background service that runs one worker per company record. Start stores the application info
 * and the card service, init loads every company row and starts a worker for each, and Run then
 * starts this task's own Work loop. Work only logs memory, thread and handle counts every 100
 * seconds until cancelled. FirmyGet, FirmyCount, NovaFirma, PridejFirmu and the removal step of
 * OdstranFirmu take sLockFirma around the worker list. NovaFirma creates an unsaved worker,
 * PridejFirmu validates, saves and starts it, and OdstranFirmu stops a worker and deletes its
 * records.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Services;
using lornerex.Welmerio.Objects;


namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    public class bbgDBRIII_ths : lornerex.App.bbBackgroundTask_ths
    {

        public static lornerex.App.bbVersionText v014 = new lornerex.App.bbVersionText("14ddd023e571|", "|c0dd602e544e");
        public static lornerex.App.bbVersionText v013 = new lornerex.App.bbVersionText("140023e5|", "|f1d04544ed7c");
        public static lornerex.App.bbVersionText v012 = new lornerex.App.bbVersionText("2dda653f463dee68|", "|f1d345028f7c4495");
        public static lornerex.App.bbVersionText v011 = new lornerex.App.bbVersionText("2dda653f463dee68|", "|c0ddd0504688");
        public static lornerex.App.bbVersionText v010 = new lornerex.App.bbVersionText("4cd64694fb|", "|f1d3044f");
        public static lornerex.App.bbVersionText v009 = new lornerex.App.bbVersionText("59de4dd960025033|", "|f1d32b2c0e7b43");
        public static lornerex.App.bbVersionText v008 = new lornerex.App.bbVersionText("4ce747c033e563|", "|f1d34239193d48");
        public static lornerex.App.bbVersionText v007 = new lornerex.App.bbVersionText("4ce747c033e563|", "|f1d320380c6c67");
        public static lornerex.App.bbVersionText v006 = new lornerex.App.bbVersionText("49d94490250011e0|", "|f1d30d");
        public static lornerex.App.bbVersionText v005 = new lornerex.App.bbVersionText("4edf227b1b4d", "e245202e26");
        public static lornerex.App.bbVersionText v004 = new lornerex.App.bbVersionText("586219663b45295f", "e42e46300b");
        public static lornerex.App.bbVersionText v003 = new lornerex.App.bbVersionText("59d64553325d", "e245202e26");
        public static lornerex.App.bbVersionText v002 = new lornerex.App.bbVersionText("27f60b3d6e", "354321040111");
        public static lornerex.App.bbVersionText v001 = new lornerex.App.bbVersionText("647a3164523c704d", "224304");

        internal lornerex.Welmerio.Bussiness.bbDBAppInfo AppInfo { get; private set; }

        /// <summary>
        /// Reads through AppInfo, so it is usable only after Start has set AppInfo; before that,
        /// accessing it throws a NullReferenceException.
        /// </summary>
        internal lornerex.DBII.bbDB DB
        {
            get
            {
                return AppInfo.Database;
            }
        }

        public bbgCards_ths Cards { get; set; }

        private object sLockFirma = new object();
        private List<bbDBRIIIFirma_ths> listFirmy = new List<bbDBRIIIFirma_ths>();





        public bbgDBRIII_ths()
            : base(nameof(bbgDBRIII_ths), null)
        {
        }

        /// <summary>
        /// AppInfo must be assigned before init because init opens a commander through DB, and
        /// Cards is assigned before init starts the company workers.
        /// </summary>
        public void Start(lornerex.Welmerio.Bussiness.bbDBAppInfo info, bbgCards_ths cards)
        {
            AppInfo = info;
            Cards = cards;
            init();
            Run();
        }

    

        /// <summary>
        /// Binds the worker to this service and starts it immediately. Used while init loads the
        /// stored companies.
        /// </summary>
        private void addFirma(bbDBRIII_FIRMA firma)
        {
            bbDBRIIIFirma_ths t = new bbDBRIIIFirma_ths(this, firma);
            listFirmy.Add(t);
            t.Run();
        }

        private void init()
        {
            using (bbDBCommander cmd = DB.CreateCommander())
            {
                foreach (bbDBRIII_FIRMA firma in bbDBRIII_FIRMA.Load(cmd))
                {
                    // vytvorim thread
                    addFirma(firma);
                }
            }
        }

        /// <summary>
        /// Returns a copy of the list, so callers can iterate while other threads add or remove
        /// companies.
        /// </summary>
        public bbDBRIIIFirma_ths[] FirmyGet()
        {
            lock (sLockFirma)
            {
                return listFirmy.ToArray();
            }
        }

        public int FirmyCount
        {
            get
            {
                lock (sLockFirma)
                {
                    return listFirmy.Count;
                }
            }
        }

        /// <summary>
        /// The new worker wraps an empty company record and is not added to the list; PridejFirmu
        /// saves and registers it.
        /// </summary>
        public bbDBRIIIFirma_ths NovaFirma()
        {
            lock (sLockFirma)
            {
                return new bbDBRIIIFirma_ths(this, new bbDBRIII_FIRMA());
            }
        }

        /// <summary>
        /// Both uniqueness checks, the save, the add and the start happen under one lock, so two
        /// concurrent calls cannot both pass the checks. If DBUpdate throws, the worker is neither
        /// listed nor started.
        /// </summary>
        public void PridejFirmu(bbDBRIIIFirma_ths nova)
        {
            lock (sLockFirma)
            {
                if (listFirmy.Exists((f) => f.ID_DBRIII_FIRMA == nova.ID_DBRIII_FIRMA)) throw new Exception("Firma s tímto Vlastním identifikátorem není možné uložit. Identifikátor již existuje u jiné firmy!");
                if (listFirmy.Exists((f) => f.ServerUser == nova.ServerUser)) throw new Exception("Firma s tímto uživatelským jménem k serveru '" + nova.ServerUser + "' není možné uložit. Uživatelské jméno již existuje u jiné firmy!");
                nova.DBUpdate();
                listFirmy.Add(nova);
                nova.Run();
            }
        }

        /// <summary>
        /// Stops both the downloader and the worker, waits for them, then drops the company from
        /// the list and deletes its records. The wait ends only when both of the two report
        /// terminated.
        /// </summary>
        public async Task OdstranFirmu(bbDBRIIIFirma_ths firma, int timeoutSec = 120)
        {
            // Both are cancelled before waiting, so they can shut down in parallel while the loop
            // below polls.
            firma.Downloader.Cancel();
            firma.Cancel();

            // timeout to automatically close the background thread
            while (!firma.Downloader.IsTerminated || !firma.IsTerminated)
            {
                // Each pass waits one second and decrements the counter, and the exception is
                // thrown once the counter drops below -1. With the default 120, that happens on
                // the 122nd pass, after about 122 seconds.
                await Task.Delay(1000);
                timeoutSec--;
                if (timeoutSec < -1) throw new Exception("Vypršel časový limit na použití pro odstraninění firmy. Zkruste to prosím ješte jednou...");
            }

            lock (sLockFirma)
            {
                // The worker leaves the list only after both parts have terminated, so FirmyGet
                // never hands out a worker that is already gone.
                listFirmy.Remove(firma);
            }

            // firma je odstranena, je dobre aji odstranit cascade vsechny zaznamy
            using (bbDBCommander cmd = DB.CreateCommander())
            {
                // Runs after the list removal, deleting the company row and its dependent records
                // by ID_DBRIII_FIRMA.
                cmd.DeleteCascade<bbDBRIII_FIRMA>(firma.ID_DBRIII_FIRMA);
            }

        }

        protected override async Task Work()
        {
            // every 100s notifies, that the service is still running
            Progress.WriteMessage("Start procesu...", System.ConsoleColor.White);
            while (!Progress.CancelRequest)
            {
                // Reports private memory in bytes, thread count and handle count of the current
                // process, each read from a fresh Process snapshot.
                Progress.WriteMessage("Běžím... (Paměť=" + System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 + "B, Vlákna=" + System.Diagnostics.Process.GetCurrentProcess().Threads.Count + ", Objekty=" + System.Diagnostics.Process.GetCurrentProcess().HandleCount + ")", System.ConsoleColor.White);
                await Task.Delay(100000);
            }
            Progress.WriteMessage("Konec procesu..", System.ConsoleColor.White);
        }


    }
}
