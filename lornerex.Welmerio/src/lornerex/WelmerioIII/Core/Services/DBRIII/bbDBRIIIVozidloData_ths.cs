/*
 * Wraps one stored vehicle-data row for a single period and guards all access to it with a lock.
 * It exposes read-only fields and an IGNORE flag, and writes changes back through the vehicle's
 * database. Reset and UpdateData change the row, then call DBUpdate while still holding the lock,
 * then log through a progress object. That progress object is a child of the vehicle's log.
 * CompareTo orders instances by period, highest first.
 */
using lornerex;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using System;
using System.ComponentModel;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    public class bbDBRIIIVozidloData_ths : IComparable<bbDBRIIIVozidloData_ths>
    {
        private readonly bbAppProgress_ths progress;

        public bbAppProgress_ths LOG { get { return this.progress; } }
        private readonly bbDBRIIIVozidlo_ths vozidlo;

        public bbDBRIIIVozidlo_ths Vozidlo { get { return this.vozidlo; } }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal DBII.bbDB GetDB()
        {
            return Vozidlo.DB();
        }

        private object syncRoot = new object();

        private bbDBRIII_VOZIDLO_DATA data;

        public bbDBRIIIVozidloData_ths(bbDBRIIIVozidlo_ths vozidlo, bbDBRIII_VOZIDLO_DATA dbVozidloData)
        {
            // The progress log is named after the row's period, so its messages can be told apart
            // per period.
            this.progress = new bbAppProgress_ths(a.cz.늨(), vozidlo.LOG);
            this.progress.Name = dbVozidloData.PERIOD.ToString();
            this.vozidlo = vozidlo;
            this.data = dbVozidloData;
        }

        public int CompareTo(bbDBRIIIVozidloData_ths other)
        {
            // Negating the result reverses the order, so periods 5 and 3 sort as 5 then 3.
            return -PERIOD.CompareTo(other.PERIOD);
        }

        [Browsable(false)]
        public long ID_DBRIII_VOZIDLO_DATA
        {
            get
            {
                lock (syncRoot)
                    return data.ID_DBRIII_VOZIDLO_DATA;
            }
        }

        public int PERIOD
        {
            get
            {
                lock (syncRoot)
                    return data.PERIOD;
            }
        }

        public bool DOWNLOADED
        {
            get
            {
                lock (syncRoot)
                    return data.DOWNLOADED;
            }
        }

        [Browsable(false)]
        public bool IGNORE
        {
            get
            {
                lock (syncRoot)
                    return data.IGNORE;
            }
            set
            {
                lock (syncRoot)
                    data.IGNORE = value;
            }
        }

        public string FILENAME
        {
            // Both null and the value that Reset stores come back as the same substitute text
            // instead of the raw field.
            get { lock (syncRoot) { if ((data.FILENAME == null) || (data.FILENAME == a.cz.늍())) { return a.cz.닢(); } else { return data.FILENAME; } } }
        }

        public void DBUpdate(bool blobs)
        {
            lock (syncRoot)
            {
                using (DBII.bbDBCommander commander = this.GetDB().CreateCommander())
                {
                    // An ID still at its default of 0 means the row has never been stored, so it
                    // is inserted; any other ID updates the existing row.
                    if (data.ID_DBRIII_VOZIDLO_DATA == default(long))
                    {
                        commander.Insert(data, DBII.bbDBUpdateMode.MarkDatChange);
                    }
                    else
                    {
                        commander.Update(data, true, DBII.bbDBUpdateMode.MarkDatChange);
                    }
                }
            }
            // Logging happens after the lock is released, so a slow log write does not block other
            // access to the row.
            LOG.WriteMessage(a.cz.닅() + PERIOD.ToString() + a.cz.늧(), ConsoleColor.White);
        }

        public void Reset()
        {
            lock (syncRoot)
            {
                // All fields are cleared and saved inside one lock, so other threads using this
                // wrapper never see a half-reset row. DBUpdate takes the same lock again, which is
                // reentrant.
                data.DATA = null;
                data.DAT_DOWNLOAD = DateTime.MinValue;
                data.FILENAME = a.cz.늍();
                data.DOWNLOADED = false;
                data.ERRORS = 0;
                DBUpdate(true);
            }

            LOG.WriteMessage(a.cz.늮() + PERIOD.ToString() + a.cz.늙(), ConsoleColor.White);
        }

        public void UpdateData(byte[] bindata, string filename)
        {
            lock (syncRoot)
            {
                data.DATA = bindata;
                // The download time is recorded in UTC.
                data.DAT_DOWNLOAD = DateTime.UtcNow;
                data.FILENAME = filename;
                data.DOWNLOADED = true;
                data.ERRORS = 0;
                DBUpdate(true);
                // The bytes are dropped after the save, so this wrapper does not keep the
                // downloaded data in memory.
                data.DATA = null;
            }

            LOG.WriteMessage(a.cz.늮() + PERIOD.ToString() + a.cz.늓() + filename, ConsoleColor.White);
        }
    }

}
