/*
 * Stores attached files as raw bytes in the DOKUMENTY table. Each row points to one of three
 * parents, a control, a driver control or a vehicle control, through three reference columns;
 * SetTarget fills one of them and clears the others. AddDocument builds a new row with a fresh
 * GUID and inserts it, Load lists the rows for one parent, and ExecuteDocument writes a stored
 * file to the temp folder and opens it. AllreadyExists treats the parent references plus the GUID
 * as the key when importing.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using System;
using System.IO;
using lornerex.Welmerio.Forms;
using lornerex.App;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Binds the class to the DOKUMENTY table and provides the import duplicate check.
    /// </summary>
    [bbDBTable("DOKUMENTY")]
    public class bbDOKUMENTY : bbTABLE_BASE, IbbDBIIImportable
    {
        long _ID_DOKUMENTY;
        /// <summary>
        /// File contents; this is null until data is loaded or assigned.
        /// </summary>
        byte[] _DOKUMENT;
        string _FILENAME = string.Empty;
        string _NAZEV = string.Empty;
        string _POZNAMKA = string.Empty;
        /// <summary>
        /// Set once by AddDocument and excluded from updates, so the duplicate key of an imported
        /// row stays fixed.
        /// </summary>
        string _GUID = string.Empty;

        /// <summary>
        /// Automaticky generovane ID radky
        /// </summary>
        [bbDBFieldIdentity()]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("ID")]
        public long ID_DOKUMENTY
        {
            get { return _ID_DOKUMENTY; }
            set { _ID_DOKUMENTY = value; }
        }


        [bbDBFieldValue(true)]
        [bbDMCaption("Dokument")]
        [System.ComponentModel.Category("Main")]
        public byte[] DOKUMENT
        {
            get { return _DOKUMENT; }
            set { _DOKUMENT = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [bbDMCaption("Jméno souboru")]
        [bbDMMeasureValue("JmenoSouboruNaDisku.pdf")]
        [bbDMValueSizeAttibute(64)]
        [System.ComponentModel.Category("Main")]
        public string FILENAME
        {
            get { return _FILENAME; }
            set { _FILENAME = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [bbDMCaption("Název dokumentu")]
        [bbDMMeasureValue("technicky prukaz vozidla")]
        [bbDMValueSizeAttibute(64)]
        [System.ComponentModel.Category("Main")]
        public string NAZEV
        {
            get { return _NAZEV; }
            set { _NAZEV = value; }
        }

        [bbDBFieldValue(1024, bbDBStringType.STRING, true)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("poznamka k dokumentu, tezko rici, jak bude dlouha")]
        [bbDMValueSizeAttibute(1024)]
        [System.ComponentModel.Category("Main")]
        public string POZNAMKA
        {
            get { return _POZNAMKA; }
            set { _POZNAMKA = value; }
        }

        /// <summary>
        /// SetTarget leaves at most one of these three references nonzero.
        /// </summary>
        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_DOKUMENTY_KONTROLA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_KONTROLA { get; set; }

        [bbDBFieldReference("KONTROLARIDICI", "", "ID_KONTROLARIDICI", "FK_DOKUMENTY_KONTROLARIDICI", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_KONTROLARIDICI { get; set; }

        [bbDBFieldReference("KONTROLAVOZIDLA", "", "ID_KONTROLAVOZIDLA", "FK_DOKUMENTY_KONTROLAVOZIDLA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_KONTROLAVOZIDLA { get; set; }

        /// <summary>
        /// 40 characters is enough for Guid.ToString(), which returns 36.
        /// </summary>
        [System.ComponentModel.Category("Main")]
        [bbDBFieldValue(40, bbDBStringType.STRING, true)]
        [bbDBFieldNoUpdate()]
        [bbDMValueSizeAttibute(40)]
        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }



        public void SetTarget(bbDOKUMENTYTarget target, long ID)
        {
            // All three references are cleared first so that retargeting leaves no old parent
            // behind; an unsupported target throws only after this clearing.
            ID_KONTROLA = 0;
            ID_KONTROLARIDICI = 0;
            ID_KONTROLAVOZIDLA = 0;

            if (target == bbDOKUMENTYTarget.Kontrola)
            { ID_KONTROLA = ID; return; }
            if (target == bbDOKUMENTYTarget.KontrolaRidici)
            { ID_KONTROLARIDICI = ID; return; }
            if (target == bbDOKUMENTYTarget.KontrolaVozidla)
            { ID_KONTROLAVOZIDLA = ID; return; }
            throw new Exception(bbDOKUMENTY_LNG.UnsupportedKey + target.ToString());

        }

        /// <summary>
        /// Same parent and same GUID make a duplicate; returns the first matching row.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, false);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLA, ID_KONTROLA);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLARIDICI, ID_KONTROLARIDICI);
            sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            sp.Condition.AndEquals(bbFLD.GUID, GUID);
            return cmd.SelectFirst<bbDOKUMENTY>(sp);

        }

        public static bbDOKUMENTY LoadByID(bbDBCommander cmd, long ID_DOKUMENTY, bool loadData)
        {
            // Selects the row whose identity equals ID_DOKUMENTY.
            bbDBSelectParams sp = new bbDBSelectParams(true, true);
            sp.Condition.AndEqualsRef(bbFLD.ID_DOKUMENTY, ID_DOKUMENTY);
            return cmd.SelectFirst<bbDOKUMENTY>(sp);
        }

        public static void ExecuteDocument(bbDBCommander cmd, long ID_DOKUMENTY)
        {
            try
            {
                bbDOKUMENTY d = LoadByID(cmd, ID_DOKUMENTY, true);
                // Path.GetFileName drops any directory part stored in FILENAME, so the file is
                // written directly into the temp folder, and File.WriteAllBytes replaces an
                // earlier file with the same name.
                string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(d.FILENAME));
                File.WriteAllBytes(tempfile, d.DOKUMENT);
                bbApp.StartProcess(tempfile);
            }
            catch (Exception ex)
            {
                // Any failure, including a missing row, missing data, a write error or a start
                // error, is shown as a message with no owner form and is not thrown further.
                TG_MESSAGE.Show(bbDOKUMENTY_LNG.OpeningError, ex.Message, bbCS.Close, (System.Windows.Forms.Form)null);

            }
        }

        /// <summary>
        /// Loads a documents by target and ID. We do not use a BLOB !!!
        /// </summary>
        /// <param name="cmd">sql command object</param>
        /// <param name="target">document target</param>
        /// <param name="ID">target ID</param>
        public static bbDOKUMENTY[] Load(bbDBCommander cmd, bbDOKUMENTYTarget target, long ID)
        {
            // Each target adds only its own reference condition.
            bbDBSelectParams sp = new bbDBSelectParams(false, true);

            if (target == bbDOKUMENTYTarget.Kontrola)
                sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLA, ID);

            if (target == bbDOKUMENTYTarget.KontrolaRidici)
                sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLARIDICI, ID);
            if (target == bbDOKUMENTYTarget.KontrolaVozidla)
                sp.Condition.AndEqualsRef(bbFLD.ID_KONTROLAVOZIDLA, ID);

            // -1 passes no row limit to cmd.Select.
            return cmd.Select<bbDOKUMENTY>(sp,-1);
        }

        public static void AddDocument(bbDBCommander cmd, bbDOKUMENTYTarget target, long ID,
            string dataName, string Nazev, string Description, byte[] data)
        {
            // SetTarget runs before Insert, so an unsupported target throws before anything is
            // written to the database.
            bbDOKUMENTY d = new bbDOKUMENTY();
            d.GUID = Guid.NewGuid().ToString();
            d.SetTarget(target, ID);
            d.FILENAME = dataName;
            d.NAZEV = Nazev;
            d.POZNAMKA = Description;
            d.DOKUMENT = data;
            cmd.Insert(d, bbDBUpdateMode.MarkDatChange);
        }

    }
}
