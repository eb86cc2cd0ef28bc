using System;
using System.IO;

namespace lornerex.Welmerio.IO
{
    using lornerex.Welmerio;
    using lornerex.DBII;
    using lornerex.App;
    using lornerex.Libs.Utils;

    /// <summary>
    /// Exports every bbDIGI row to files under a target folder, after checking that the caller is
    /// "admin" with a matching password.
    /// </summary>
    public static class milaBexIO
    {
        public static bbVersionText ver001 = new lornerex.App.bbVersionText("lornerex.Welmerio.IO", "1.0.0");

        public static bbL locPripojeniDB = new bbL("Připojuji se k databázi...", "");

        public static bbL locExportUkoncen = new bbL("Export ukončen.", "");

        public static bbL locAdminOnly = new bbL("Tato operace je povolena jen uživateli admin.", "");

        public static bbL locPocetSouboru = new bbL("Celkem: ", "");

        /// <summary>
        /// Login or password failures end the task with an exception before any file is written.
        /// Errors on single rows are only counted. An empty targetFolder means the current
        /// directory.
        /// </summary>
        public static async System.Threading.Tasks.Task ExportDigiData(bbAppProgress_ths p, bbDB db, string user, string password, string targetFolder)
        {
            // metoda provadi export zaloh aplikace Targa
            // user - uzivatel v databazi Targa pod kterym je prihlaseny
            // password - heslo uzivatele v databazi uvedeho v uzivatelske tabulce pod uvedenym login-name
            // targetFolder - cilovy adresar; pokud ho nemam vytvorim

            p.WriteMessage(locPripojeniDB, ConsoleColor.White);

            // The export runs on a thread-pool thread; exceptions thrown inside reach the caller
            // through the awaited task.
            await System.Threading.Tasks.Task.Run(() =>
            {

                // provedu kontrolu jmena uzivatele a z nej se pokusim urcit zda je to admin
                if (user != "admin")
                    throw new Exception(locAdminOnly);

                using (bbDBCommander cmd = db.CreateCommander())
                { 
                    // prectu z databaze heslo uzivatele se jmenem, ktere preneslo
                    bbDBSQLSelect sel = new bbDBSQLSelect();
                    sel.Table.TableName = lornerex.Welmerio.Objects.bbUZIVATEL.TblName;
                    sel.Fields.AddField(lornerex.Welmerio.Objects.bbUZIVATEL.KeyPASSWORD);
                    sel.Condition.AndEquals(lornerex.Welmerio.Objects.bbUZIVATEL.KeyLOGIN, user);

                    var res = cmd.ExecuteSelect(sel, 1);
                    // A login with no row in the user table stops the export here.
                    if (res.FirstRow == null)
                        throw new Exception("Uživatel's jménem se nepodařilo v databázi najít.");
                    
                    // porovnam hesla, pokud je heslo v databazi pouze prosty text, tak ho porovnam s tim co preneslo, 
                    // pokud je heslo v databazi hashovano, tak pred porovanim hashuji to co preneslo
                    string password_in_database = res.FirstRow.AsString(lornerex.Welmerio.Objects.bbUZIVATEL.KeyPASSWORD);
                    // The stored value decides the comparison: a hashed entry is matched against
                    // the hash of the given password, a plain entry against the password as given.
                    if (lornerex.Welmerio.Objects.bbUZIVATEL.IsHashed(password_in_database))
                    {
                        if (password_in_database != lornerex.Welmerio.Objects.bbUZIVATEL.Hash(password))
                            throw new Exception(lornerex.Welmerio.Objects.bbUZIVATEL_LNG.strNeplatneHeslo);
                    }
                    else
                    {
                        if (password_in_database != password)
                            throw new Exception(lornerex.Welmerio.Objects.bbUZIVATEL_LNG.strNeplatneHeslo);
                    }

                    // kdyz se sem dostanu, tak vim, ze jde o uzivatele s prave danym heslem
                    // je to tedy admin

                    // v ramci exportu si projdu vsechny zaznamy v tabulce bbDIGI
                    // existuje pro ne puvodni jmeno souboru (bbDIGI_ADR_NAME) pripadne i s adresarovou strukturou
                    // a jejich puvodni obsah ulozeny v poli bbDIGI_IMAGE_DATA
                    // provedu tedy export souboru do zadaneho cilove adresare se zachovanim puvodni adresarove struktury

                    // nejdrive si spocitam pocet souboru bude se to hodit v GUI

                    // spocitej pocet souboru
                    long cnt_all = cmd.SelectCount(lornerex.Welmerio.Objects.bbDIGI.TblName, null).AsLong;
                    // The total is taken once, before reading, and serves as the upper bound for
                    // the progress reports below.
                    p.WriteMessage(locPocetSouboru + cnt_all.ToString(), ConsoleColor.White);

                    // projdi jednotlive obrazky
                    sel = new bbDBSQLSelect();
                    sel.Table.TableName = lornerex.Welmerio.Objects.bbDIGI.TblName;
                    sel.Fields.AddField(lornerex.Welmerio.Objects.bbDIGI.KeyIMAGEDATA);
                    sel.Fields.AddField(lornerex.Welmerio.Objects.bbDIGI.KeyADRNAME);

                    long cnt_progress = 0;
                    long cnt_problem = 0;

                    using (bbDBReader rd = cmd.ExecuteReader(sel))
                    {
                        // Each non-null Read makes LastRow the current row.
                        while (rd.Read(true) != null)
                        {
                            string file_name = rd.LastRow.AsString(lornerex.Welmerio.Objects.bbDIGI.KeyADRNAME);
                            byte[] image_data = rd.LastRow.AsByteArray(lornerex.Welmerio.Objects.bbDIGI.KeyIMAGEDATA);
                            // Any failure for this row is counted and the loop goes on to the next
                            // one. This covers an empty name, empty data, a path outside the
                            // target or an IO error.
                            try
                            {
                                // A name of only whitespace also counts as a failure.
                                if (file_name == null || file_name.Trim() == string.Empty)
                                    throw new Exception("Nepodařilo se přečíst název souboru.");

                                if (image_data == null || image_data.Length == 0)
                                    throw new Exception("Nepodařilo se přečíst data souboru.");

                                string full_name = ResolveExportPath(targetFolder, file_name);
                                string dir_name = System.IO.Path.GetDirectoryName(full_name);
                                // This also creates the target folder itself when it is missing.
                                // It does nothing for folders that already exist.
                                if (!string.IsNullOrEmpty(dir_name))
                                    System.IO.Directory.CreateDirectory(dir_name);

                                // An existing file is overwritten, so when several rows share one
                                // name the last one read wins.
                                System.IO.File.WriteAllBytes(full_name, image_data);                                
                            }
                            catch 
                            {
                                cnt_problem++;
                            }
                            // Failed rows are counted too, so progress reaches cnt_all even when
                            // files fail.
                            cnt_progress++;
                            // With 250 rows this reports at 100 and 200; the final report after
                            // the loop shows 250.
                            if (cnt_progress % 100 == 0)
                                p.WriteProgress("Exportuji...", 0.0, cnt_all, cnt_progress, ConsoleColor.DarkYellow);
                        } //while
                        p.WriteProgress("Exportuji...", 0.0, cnt_all, cnt_progress, ConsoleColor.DarkYellow);
                        p.WriteMessage("Pokusů o export: " + cnt_progress.ToString() + ", Nepodařilo se vyexportovat: " + cnt_problem.ToString(), ConsoleColor.White);
                    } // using

                } // using

                p.WriteMessage(locExportUkoncen, ConsoleColor.White);
            }); // await
        } // ExportDigiData

        /// <summary>
        /// Returns the absolute path for fileName, or throws when the path would leave
        /// targetFolder.
        /// </summary>
        private static string ResolveExportPath(string targetFolder, string fileName)
        {
            // vysledna cesta musi zustat uvnitr ciloveho adresare
            string baseFolder = System.IO.Path.GetFullPath(string.IsNullOrEmpty(targetFolder) ? "." : targetFolder);
            // GetFullPath collapses ".." segments, and Combine returns a rooted fileName
            // unchanged. Either can lead outside the base folder, and the prefix test below
            // catches both.
            string fullName = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFolder, fileName));
            // The trailing separator keeps "C:\out" from accepting "C:\outside\a.jpg". A name that
            // resolves to the base folder itself fails the test.
            string prefix = baseFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) || baseFolder.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()) ? baseFolder : baseFolder + System.IO.Path.DirectorySeparatorChar;
            if (!fullName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Název souboru míří mimo cílový adresář.");
            return fullName;
        }
    } // class
} // ns
