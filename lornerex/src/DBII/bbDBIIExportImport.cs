/*
 * Offers high-level operations built from bbDBIIExport and bbDBIIImport: copy an object graph
 * between two database commanders, save one or more graphs to a file, and load a file into a
 * database. The same Controller is handed to both the exporter and the importer, so one set of
 * hooks governs both sides. When requested, target writes run inside a transaction; on any
 * exception it is rolled back and the exception is rethrown.
 */
using lornerex.App;
using lornerex.IO;

namespace lornerex.DBII
{
    public class bbDBIIExportImport
    {
        private bbDBIIExportImportController controller = new bbDBIIExportImportController();
        public bbDBIIExportImportController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        private bbAppProgress_ths log = new bbAppProgress_ths("Export-Import", null);
        public bbAppProgress_ths Log
        {
            get
            {
                return log;
            }
            set
            {
                log = value;
            }
        }

        /// <summary>
        /// Collection runs against the source before the try block, so an error while gathering
        /// rows never touches the target transaction. LoadFromExportList then rereads each listed
        /// row from the source and writes it to the target.
        /// </summary>
        public void CopyObject(Object obj, bbDBCommander cmdSource, bbDBCommander cmdTarget, bool targetTransaction)
        {
            //get list to export
            bbDBIIExport export = new bbDBIIExport(obj);
            export.Controller = Controller;
            export.ExportObject(cmdSource, obj);

            try
            {
                bbDBIIImport import = new bbDBIIImport(obj);
                import.Controller = Controller;

                if (targetTransaction) cmdTarget.BeginTran();
                //import tables
                import.LoadFromExportList(cmdSource, cmdTarget, export.ExportedList);

                if (targetTransaction) cmdTarget.Commit();
            }
            catch
            {
                if (targetTransaction) cmdTarget.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Progress is reported at three milestones: 0 before searching, 50 after collection and
        /// 100 after writing. FileMode.Create creates the file or truncates an existing one.
        /// </summary>
        public void SaveObjectToFile(String filename, Object obj, bbDBCommander cmdSource)
        {
            //get list to export
            bbDBIIExport exp = new bbDBIIExport(obj);

            Log.WriteProgress("Search", 0, ConsoleColor.DarkYellow);

            exp.Controller = Controller;
            exp.ExportObject(cmdSource, obj);

            Log.WriteProgress("Search", 50, ConsoleColor.DarkYellow);


            using (FileStream fil = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                exp.SaveToPropStream(cmdSource, fil);
            }

            Log.WriteProgress("Search", 100, ConsoleColor.DarkYellow);
        }

        /// <summary>
        /// A null or empty array returns without creating the file.
        /// </summary>
        public void SaveObjectsToFile(String filename, Object[] objects, bbDBCommander cmdSource)
        {
            if (objects == null) return;
            if (objects.Length == 0) return;

            //get list to export
            bbDBIIExport exp = new bbDBIIExport(objects[0]);

            Log.WriteProgress("Search", 0, ConsoleColor.DarkYellow);

            exp.Controller = Controller;
            int counter = 0;
            foreach (var obj in objects)
            {
                exp.ExportObject(cmdSource, obj);
                counter++;
                Log.WriteProgress("Search", 0, objects.Length, counter, ConsoleColor.DarkYellow);
            }


            Log.WriteProgress("Search", 50, ConsoleColor.DarkYellow);


            using (FileStream fil = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                exp.SaveToPropStream(cmdSource, fil);
            }

            Log.WriteProgress("Search", 100, ConsoleColor.DarkYellow);
        }

        /// <summary>
        /// The database structure has to be passed in here, because there is no live object to
        /// derive it from. The transaction covers the whole load, including the deferred reference
        /// updates at its end.
        /// </summary>
        public void LoadObjectFromFile(String filename, bbDBCommander cmdTarget, bool targetTransaction, bbDBSDatabase database)
        {
            Log.WriteProgress("Load", 0, ConsoleColor.DarkYellow);

            bbDBIIImport import = new bbDBIIImport(database);
            import.Controller = Controller;

            using (FileStream fil = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    if (targetTransaction) cmdTarget.BeginTran();

                    import.LoadFromPropStream(cmdTarget, fil);

                    if (targetTransaction) cmdTarget.Commit();
                }
                catch
                {
                    if (targetTransaction) cmdTarget.Rollback();
                    throw;
                }
            }

            Log.WriteProgress("Load", 100, ConsoleColor.DarkYellow);
        }
    }
}
