namespace lornerex.Welmerio.Objects {
    using lornerex.DBII;
    
    
    /// <summary>
    /// Informace o posledním uložení dané tabulky
    /// </summary>
    [lornerex.DBII.bbDBTable("DATAHIST")]
    public class bbDATAHIST : bbTABLE_BASE, IbbDBIIImportable {
        
        /// <summary>
        /// Stays MinValue until it is set.
        /// </summary>
        private System.DateTime cas = System.DateTime.MinValue;
        
        private string typ = string.Empty;
        
        private long idDatahist;
        
        private long idDatablock;
        
        private long idUzivatel;

        /// <summary>
        /// V této metodì musí dojít k vyhledání již nahraného záznamu.
        /// Pokud vrátí <see langword="true"/>, tak se vše importuje jako
        /// update. Pokud ovšem <see langword="false"/>, všechna budou importována
        /// jako insert.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd) {
            // A match requires all four fields: block, user, time and type. Returns the first
            // matching row, or null when there is none.
            bbDBSelectParams prm = new bbDBSelectParams(false, true);
            prm.Condition.AndEquals(a.cz.늩늍(), this.ID_DATABLOCK);
            prm.Condition.AndEquals(a.cz.닌뉻(), this.ID_UZIVATEL);
            prm.Condition.AndEquals(a.cz.닌늉(), this.CAS);
            prm.Condition.AndEquals(a.cz.닌능(), this.TYP);
            return cmd.SelectFirst<bbDATAHIST>(prm);
        }
        
        [lornerex.DBII.bbDBFieldIdentity()]
        public long ID_DATAHIST {
            get {
                return idDatahist;
            }
            set {
                this.idDatahist = value;
            }
        }
        
        /// <summary>
        /// Reference na nahrávaný díl
        /// </summary>
        [lornerex.DBII.bbDBFieldReference("DATABLOCK", "", "ID_DATABLOCK", "FK_DATAHIST_DATABLOCK", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        public long ID_DATABLOCK {
            get {
                return idDatablock;
            }
            set {
                this.idDatablock = value;
            }
        }
        
        /// <summary>
        /// Kdo naposled uložil
        /// </summary>
        [lornerex.DBII.bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_DATAHIST_UZIVATEL", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        public long ID_UZIVATEL {
            get {
                return idUzivatel;
            }
            set {
                this.idUzivatel = value;
            }
        }
        
        /// <summary>
        /// Kdy naposled uložil
        /// </summary>
        [lornerex.DBII.bbDBFieldValue(false)]
        public System.DateTime CAS {
            get {
                return this.cas;
            }
            set {
                this.cas = value;
            }
        }
        
        /// <summary>
        /// Typ Datablocku
        /// </summary>
        [lornerex.DBII.bbDBFieldValue(3, bbDBStringType.CHAR, false)]
        public string TYP {
            get {
                return this.typ;
            }
            set {
                this.typ = value;
            }
        }

        /// <summary>
        /// Kdy naposled danı DATABLOCK a TYP byl uložen
        /// </summary>
        /// <returns>0, pokud je zadání chybné</returns>
        public static long FindRowID(bbDBCommander cmd, long ID_DATABLOCK, string TYP) {
            bbDBSelectParams par = new bbDBSelectParams(false, true);
            // Only block and type are compared, not user or time. A result of 0 means no row was
            // found.
            par.Condition.AndEqualsRef(a.cz.늩늍(), ID_DATABLOCK);
            par.Condition.AndEquals(a.cz.닌능(), TYP);
            bbDATAHIST row = cmd.SelectFirst<bbDATAHIST>(par);
            if ((row == null)) {
                return 0;
            }
            return row.ID_DATAHIST;
        }

        /// <summary>
        /// Pøipravì nastavenı riadok. Vloí ho, nebo vybere plnı z databáze
        /// </summary>
        public static void PrepareRow(bbDBCommander cmd, bbDATAHIST DATAHIST) {
            bbDBSelectParams sp;
            sp = new bbDBSelectParams(false, true);
            // The lookup uses block and type only. With no match, the given object is inserted.
            // Otherwise it takes over the existing row's ID so later writes reach that row, and
            // its other fields are not written here.
            sp.Condition.AndEqualsRef(a.cz.늩늍(), DATAHIST.ID_DATABLOCK);
            sp.Condition.AndEquals(a.cz.닌능(), DATAHIST.TYP);
            bbDATAHIST br = cmd.SelectFirst<bbDATAHIST>(sp);
            if ((br == null)) {
                cmd.Insert(DATAHIST);
                return;
            }
            DATAHIST.ID_DATAHIST = br.ID_DATAHIST;
        }
    }
}
