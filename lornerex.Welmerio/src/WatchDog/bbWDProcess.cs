/*
 * Runs every watchdog for one user on a BackgroundWorker thread. DoWork calls CheckWD. CheckWD
 * loads the user's watchdog types and passes each driver, then each vehicle, to every enabled type
 * whose TABLENAME matches. Last, it calls ProcessAll on each type. Progress is reported in three
 * equal thirds, and cancellation is checked after each object or type.
 */
using System;
using System.ComponentModel;
using lornerex.DBII;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System.Threading;

namespace lornerex.Welmerio.WatchDog
{
    public class bbWDProcess : BackgroundWorker
    {
        bbDBAppInfo appinfo;
        System.Globalization.CultureInfo ci;

        public bbWDProcess(bbDBAppInfo info
            , System.Globalization.CultureInfo ci)
        {
            this.appinfo = info;
            this.ci = ci;
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            this.DoWork += new DoWorkEventHandler(bgWatchDog_DoWork);
        }

        /// <summary>
        /// Rounded percentage of pos within max, so Proc(4,1) gives 25; a max of 0 gives 100, so an
        /// empty list counts as finished.
        /// </summary>
        public int Proc(int max,int pos)
        {
            if (max == 0) return 100;
            return (int)Math.Round((double)pos / max * 100.0);
        }

        void bgWatchDog_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread takes the caller's culture, so dates that the watchdogs format
            // into messages follow that culture.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            try
            {
                CheckWD(appinfo, appinfo.Uzivatel.ID_UZIVATEL);
            }
            catch (Exception ex)
            { Console.WriteLine("Error in thread: "+ex.Message); }
        }

        public bool TableUsed(string tablename, bbWD_TYPE[] types)
        {
            foreach (bbWD_TYPE t in types)
            {
                // The comparison ignores case; it lets a whole table load be skipped when no
                // enabled type watches that table.
                if (t.Enabled && (t.WDObject.TABLENAME.ToUpper() == tablename.ToUpper())) return true;

            }
            return false;
        }
        public void CheckWD(bbDBAppInfo info, long ID_UZIVATEL)
        {
            bbWD_TYPE[] types;

            ReportProgress(0);

            // The types are loaded on their own commander, which is disposed before the second
            // commander is opened for the object loops.
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                types = bbWD_TYPE.Load(cmd, ID_UZIVATEL);
            }

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                if (TableUsed("RIDIC", types))
                {
                    bbRIDIC[] ridic = bbRIDIC.Load(cmd, info, false);
                    int i = 0;
                    foreach (bbRIDIC r in ridic)
                    {
                        foreach (bbWD_TYPE w in types)
                        {
                            if (w.Enabled && w.WDObject.TABLENAME.ToUpper() == "RIDIC")
                                try
                                {
                                    w.WDObject.ProcessObject(cmd, w, r);
                                }
                                catch (Exception)
                                {
                                }
                        }
                        // Drivers fill 0 to 100 of a 300 scale: after 2 of 4 drivers, Proc(4,2) is
                        // 50 and Proc(300,50) reports 17.
                        ReportProgress(Proc(3*100,Proc(ridic.Length, ++i)));
                        if (this.CancellationPending) return;
                    }
                }
                if (TableUsed("VOZIDLO", types))
                {
                    bbVOZIDLO[] vozidla = bbVOZIDLO.Load(cmd, info, false, -1);
                    int i = 0;
                    foreach (bbVOZIDLO v in vozidla)
                    {
                        foreach (bbWD_TYPE w in types)
                        {
                            if (w.Enabled && w.WDObject.TABLENAME.ToUpper() == "VOZIDLO")
                                try
                                {
                                    w.WDObject.ProcessObject(cmd, w, v);
                                }
                                catch (Exception)
                                {
                                }
                        }
                        // Vehicles fill 100 to 200 of the scale; halfway through gives
                        // Proc(300,150), which is 50.
                        ReportProgress(Proc(3*100,100+Proc(vozidla.Length, ++i)));
                        if (this.CancellationPending) return;
                    }
                }
            }
            // Phase three calls ProcessAll on every loaded type without the Enabled test used
            // above; it passes info, not a commander.
            int q = 0;
            foreach (bbWD_TYPE w in types)
            {
                try
                {
                    w.WDObject.ProcessAll(info);
                }
                catch (Exception)
                {
                }
                ReportProgress(Proc(3*100, 200 + Proc(types.Length, ++q)));
                // Returning here on cancellation leaves the remaining types unprocessed.
                if (this.CancellationPending) return;
            }
        }

    }
}
