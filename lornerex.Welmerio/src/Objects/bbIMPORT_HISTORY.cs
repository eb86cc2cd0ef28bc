using lornerex.Welmerio.Core;
using lornerex.DBII;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Historie importovaných souborů.
    /// Obsahuje SHA-256 hash názvu souboru a příznak, zda import selhal.
    /// </summary>
    [bbDBTable(cz.IMPORT_HISTORY)]
    [bbDBIndex(cz.UQ_IMPORT_HISTORY_FILE_HASH, bbDBIndexType.uniqueIndex, cz.FILE_HASH)]
    public class bbIMPORT_HISTORY : bbTABLE_BASE, IbbDBIIImportable
    {
        private long _ID;
        private string _FILE_HASH = string.Empty;

        [bbDBFieldIdentity()]
        public long ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        /// <summary>
        /// SHA-256 hash názvu souboru (64 hex znaků, lowercase)
        /// Slouží jako unikátní identifikátor importovaného souboru.
        /// </summary>
        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII)]
        public string FILE_HASH
        {
            get { return this._FILE_HASH; }
            set { this._FILE_HASH = value; }
        }

        /// <summary>
        /// Příznak, zda import souboru selhal
        /// True = závažná chyba (poškozený soubor, DB chyba)
        /// False = import proběhl v pořádku
        /// </summary>
        [bbDBFieldValue(true)]
        public bool IS_FAILED
        {
            get;
            set;
        }

        /// <summary>
        /// UTC datum kdy byl soubor naposledy importován
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime UTC_IMPORT_DATE
        {
            get;
            set;
        }  

        /// <summary>
        /// Kontroluje, zda záznam již existuje v DB
        /// </summary>
        /// <param name="cmd">Database commander</param>
        /// <returns>bbIMPORT_HISTORY nebo null</returns>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sel = new bbDBSelectParams(false, false);
            sel.Condition.AndEquals(cz.FILE_HASH, this.FILE_HASH);
            return cmd.SelectFirst<bbIMPORT_HISTORY>(sel);
        }

        #region Static helper methods

        /// <summary>
        /// Vypočítá SHA-256 hash názvu souboru
        /// </summary>
        /// <param name="fileName">Plný název souboru</param>
        /// <returns>Hash (64 hex znaků, lowercase)</returns>
        public static string CalculateFileHash(string fileName)
        {
            // Null, empty and whitespace-only names throw here, so Exists and Write throw too
            // instead of querying.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException(cz.Filename_cannot_be_null_or_empty, nameof(fileName));
            }

            // Normalizace na uppercase pro case-insensitive hash
            string normalized = fileName.ToUpperInvariant();

            // Upper-casing before hashing makes "a.ddd" and "A.DDD" share one hash. The whole
            // string is hashed, so the same name under another directory gets a different hash.
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(normalized);
                byte[] hash = sha256.ComputeHash(bytes);
                // BitConverter.ToString yields 32 hyphen-joined hex pairs (95 characters) for the
                // SHA-256 result, while the FILE_HASH column holds 64.
                return BitConverter.ToString(hash).Replace(cz.dash, cz.empty).ToLower();
            }
        }

        /// <summary>
        /// Zkontroluje, zda soubor existuje v historii
        /// </summary>
        /// <param name="cmd">Database commander</param>
        /// <param name="fileName">Plný název souboru</param>
        /// <returns>True pokud soubor existuje v historii</returns>
        public static bool Exists(bbDBCommander cmd, string fileName)
        {
            string hash = CalculateFileHash(fileName);
            bbDBSelectParams sel = new bbDBSelectParams(false, true);
            sel.Condition.AndEquals(cz.FILE_HASH, hash);
            
            bbIMPORT_HISTORY history = cmd.SelectFirst<bbIMPORT_HISTORY>(sel);
            return history != null;
        }

        /// <summary>
        /// Uloží úspěšný nebo neúspěšný import souboru
        /// </summary>
        /// <param name="cmd">Database commander</param>
        /// <param name="fileName">Plný název souboru</param>
        /// <param name="isFailed">True = import selhal</param>
        public static void Write(bbDBCommander cmd, string fileName, bool isFailed)
        {
            // The unique index on FILE_HASH allows one row per hash, so a repeated import selects
            // and updates that row. Each call overwrites IS_FAILED and the date, so a later
            // successful import clears an earlier failure.
            string hash = CalculateFileHash(fileName);
            
            // Pokusit se načíst existující záznam
            bbDBSelectParams sel = new bbDBSelectParams(false, true);
            sel.Condition.AndEquals(cz.FILE_HASH, hash);
            bbIMPORT_HISTORY existing = cmd.SelectFirst<bbIMPORT_HISTORY>(sel);

            if (existing == null)
            {
                // Nový záznam - přidat
                bbIMPORT_HISTORY history = new bbIMPORT_HISTORY
                {
                    FILE_HASH = hash,
                    IS_FAILED = isFailed,
                    UTC_IMPORT_DATE = DateTime.UtcNow
                };
                cmd.Insert(history);
            }
            else
            {
                // Existující záznam - aktualizovat
                existing.IS_FAILED = isFailed;
                existing.UTC_IMPORT_DATE = DateTime.UtcNow;
                cmd.Update(existing, true);
            }
        }

        /// <summary>
        /// Načte záznam z databáze podle hash
        /// </summary>
        public static bbIMPORT_HISTORY LoadByHash(bbDBCommander cmd, string FILE_HASH)
        {
            // Returns null without querying. The argument is neither hashed nor case-normalized
            // here, so it must already be in the form CalculateFileHash returns.
            if (string.IsNullOrWhiteSpace(FILE_HASH))
                return null;

            bbDBSelectParams sel = new bbDBSelectParams(false, true);
            sel.Condition.AndEquals(cz.FILE_HASH, FILE_HASH);

            return cmd.SelectFirst<bbIMPORT_HISTORY>(sel);
        }

        /// <summary>
        /// Převede objekt do databáze (vložení nebo aktualizace)
        /// </summary>
        public void InsertOrUpdate(bbDBCommander cmd)
        {
            bbIMPORT_HISTORY existing = this.AllreadyExists(cmd) as bbIMPORT_HISTORY;
            if (existing == null)
            {
                cmd.Insert(this);
            }
            else
            {
                // Copying the found ID makes Update target the stored row. All fields of this
                // object then replace the stored values.
                this.ID = existing.ID;
                cmd.Update(this, true);
            }
        }

        /// <summary>
        /// Odstraní záznam z databáze
        /// </summary>
        public void Delete(bbDBCommander cmd)
        {
            cmd.Delete(this);
        }

        /// <summary>
        /// Odstraní staré záznamy starší než zadané datum
        /// </summary>
        public static void DeleteOlderThan(bbDBCommander cmd, DateTime olderThan)
        {
            // The comparison is against UTC_IMPORT_DATE, which Write fills from DateTime.UtcNow,
            // so olderThan should be given in UTC as well.
            bbDBSQLCondition condition = new bbDBSQLCondition();
            condition.AndLower(cz.UTC_IMPORT_DATE, olderThan);
            
            cmd.Delete<bbIMPORT_HISTORY>(condition);
        }

        #endregion
    }
}
