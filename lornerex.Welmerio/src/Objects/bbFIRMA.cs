/*
 * Maps rows of the FIRMY table to bbFIRMA objects, with ICO as the key that decides whether a firm
 * already exists. AllreadyExists is the single lookup behind FindOrCreate, Insert and Update.
 * FindOrCreate inserts only when no firm has this ICO, Insert throws the bbFIRMY_LNG message
 * instead, and Update throws only when the match is a different row. Static loaders select by ID,
 * by web group, by change time, or by web group with optional ICO and name patterns and a row cap.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using lornerex.Libs.Utils;
using lornerex.App;
using lornerex.Welmerio.Objects;
using lornerex.Libs.DataModel;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Holds the localized text used as the exception message when another firm already has the
    /// entered ICO.
    /// </summary>
    public static class bbFIRMY_LNG
    {
        public static bbL strFirmaSeZadanymIC = new bbL(a.cz.늿늤(), a.cz.늍());
    }
    
    [bbDBTable("FIRMY")]
    [bbDBExportFullMarked()]
    public partial class bbFIRMA : bbTABLE_BASE, IbbDBIIImportable
    {
        private long _idFirmy;
        /// <summary>
        /// A single equality on ICO, so ICO alone identifies a firm here; returns the first match
        /// as object, which callers cast with as.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            p.Condition.AndEquals(a.cz.늿늇(), ICO);
            return cmd.SelectFirst<bbFIRMA>(p);
        }
        [bbDBFieldIdentity()]
        public long ID_FIRMY
        {
            get { return this._idFirmy; }
            set { this._idFirmy = value; }
        }
        private long _idWebgroup = 0;
        /// <summary>
        /// References WEBGROUP.ID_WEBGROUP through constraint FK_FIRMY_WEBGROUP with
        /// bbDBCascadeDeleteMode.None; Load and LoadFiltered always restrict by this value.
        /// </summary>
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_FIRMY_WEBGROUP", bbDBSQLJoinType.Join, false, bbDBCascadeDeleteMode.None)]
        public long ID_WEBGROUP
        {
            get { return this._idWebgroup; }
            set { this._idWebgroup = value; }
        }
        private string _ico = string.Empty;
        [bbDBFieldValue(40)]
        [bbDMCaption("IČ")]
        [bbDMMeasureValue("{514F5C24-994F-4677-8EF9-C95327AC77D9}")]
        [bbDMValueSizeAttibute(40)]
        [bbDMEnableNull(false)]
        public string ICO
        {
            get { return this._ico; }
            set { this._ico = value; }
        }
        private string _nazev = string.Empty;
        [bbDBFieldValue(128)]
        [bbDMCaption("Název")]
        [bbDMMeasureValue("Transport firma s.r.o.")]
        [bbDMValueSizeAttibute(128)]
        [bbDMEnableNull(false)]
        public string NAZEV
        {
            get { return this._nazev; }
            set { this._nazev = value; }
        }
        private string _psc = string.Empty;
        [bbDBFieldValue(6)]
        [bbDMCaption("PSČ")]
        [bbDMMeasureValue("99999")]
        [bbDMValueSizeAttibute(6)]
        public string PSC
        {
            get { return this._psc; }
            set { this._psc = value; }
        }
        private string _mesto = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("Město")]
        [bbDMMeasureValue("Kostomlaty pod milesovkou")]
        [bbDMValueSizeAttibute(50)]
        public string MESTO
        {
            get { return this._mesto; }
            set { this._mesto = value; }
        }
        private string _ulice = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("Ulice")]
        [bbDMMeasureValue("Kostomlaty pod milesovkou")]
        [bbDMValueSizeAttibute(50)]
        public string ULICE
        {
            get { return this._ulice; }
            set { this._ulice = value; }
        }
        private string _telefon = string.Empty;
        [bbDBFieldValue(30)]
        [bbDMCaption("Telefon")]
        [bbDMMeasureValue("+420 123 456 789")]
        [bbDMValueSizeAttibute(30)]
        public string TELEFON
        {
            get { return this._telefon; }
            set { this._telefon = value; }
        }
        private string _fax = string.Empty;
        [bbDBFieldValue(30)]
        [bbDMCaption("Fax")]
        [bbDMMeasureValue("+420 123 456 789")]
        [bbDMValueSizeAttibute(30)]
        public string FAX
        {
            get { return this._fax; }
            set { this._fax = value; }
        }
        private string _email = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("Email")]
        [bbDMMeasureValue("jan.novak@firma.example")]
        [bbDMValueSizeAttibute(50)]
        public string EMAIL
        {
            get { return this._email; }
            set { this._email = value; }
        }
        private string _www = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("Web")]
        [bbDMMeasureValue("www.firma.example")]
        [bbDMValueSizeAttibute(50)]
        public string WWW
        {
            get { return this._www; }
            set { this._www = value; }
        }
        private string _poznamka = string.Empty;
        [bbDBFieldValue(1024)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("Poznamecka jedna malinka nachazejici se u firmy")]
        [bbDMValueSizeAttibute(1024)]
        public string POZNAMKA
        {
            get { return this._poznamka; }
            set { this._poznamka = value; }
        }
        private string _stat = string.Empty;
        /// <summary>
        /// A three-character CHAR column referencing bbSTAT by KOD; STR_STAT turns the code into
        /// display text through bbSTAT.STR_STAT.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR)]
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Nemecka spolkova republika")]
        [bbDMValueSizeAttibute(3)]
        [bbDMReferenceAttribute(typeof(bbSTAT),"KOD")]
        public string STAT
        {
            get { return this._stat; }
            set { this._stat = value; }
        }
        private string _stav = string.Empty;
        [bbDBFieldValue(10)]
        public string STAV
        {
            get { return this._stav; }
            set { this._stav = value; }
        }
        private string _dic = string.Empty;
        [bbDBFieldValue(20)]
        [bbDMCaption("DIČ")]
        [bbDMMeasureValue("123 456 789 - 123")]
        [bbDMValueSizeAttibute(20)]
        [Category("Main")]
        public string DIC
        {
            get { return this._dic; }
            set { this._dic = value; }
        }
        private string _kontakt = string.Empty;
        [bbDBFieldValue(100)]
        [bbDMCaption("Kontakt")]
        [bbDMMeasureValue("ing.Josef Visarionovic Stalin ml. na hlavní vrátnici, tel. 123 456 789")]
        [bbDMValueSizeAttibute(100)]
        [Category("Main")]
        public string KONTAKT
        {
            get { return this._kontakt; }
            set { this._kontakt = value; }
        }
        private string _eurolicence = string.Empty;
        [bbDBFieldValue(32)]
        [bbDMCaption("Eurolicence")]
        [bbDMMeasureValue("01234567890123456789")]
        [bbDMValueSizeAttibute(32)]
        [Category("Main")]
        public string EUROLICENCE
        {
            get { return this._eurolicence; }
            set { this._eurolicence = value; }
        }
        /// <summary>
        /// Display form of ICO passed through bbStringUtils.RemoveGUID; it has no database
        /// attribute and cannot be set.
        /// </summary>
        [bbDMCaption("IČ")]
        [bbDMMeasureValue("1234567890")]
        public string ICO_NOGUID { get { return bbStringUtils.RemoveGUID(ICO); } }
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Nemecka spolkova republika")]
        public string STR_STAT { get { return bbSTAT.STR_STAT(STAT); } }

        /// <summary>
        /// Inserts only when AllreadyExists returns nothing; the is test is false for null, so a
        /// missing match leads to the insert. When a firm with this ICO exists, nothing happens: no
        /// exception is thrown and its ID_FIRMY is not copied into this object.
        /// </summary>
        public void FindOrCreate(bbDBCommander cmd)
        {
            bbFIRMA firma = this.AllreadyExists(cmd) as bbFIRMA;
            
            if (!(firma is bbFIRMA))
            {
                cmd.Insert(this);
            }
        }
        /// <summary>
        /// Returns the firm with this ID_FIRMY, or whatever SelectFirst yields when none exists.
        /// </summary>
        public static bbFIRMA LoadByID(bbDBCommander cmd, long ID_FIRMY)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(a.cz.늿뉹(), ID_FIRMY);
            return cmd.SelectFirst<bbFIRMA>(p);
        }
        /// <summary>
        /// Returns the bbFIRMA[] result as object[] through array covariance, so storing a
        /// non-bbFIRMA element in it throws ArrayTypeMismatchException.
        /// </summary>
        public static object[] Load(bbDBCommander cmd, long ID_WEBGROUP)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);
            return cmd.Select<bbFIRMA>(p);
        }
        /// <summary>
        /// The comparison is strictly greater: passing the last seen change time T returns rows
        /// changed after T, but not a row changed exactly at T.
        /// </summary>
        public static bbFIRMA[] LoadBySYS_CHANGED(bbDBCommander cmd, DateTime SYS_CHANGED)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndGreater(a.cz.늩늊(), SYS_CHANGED);
            return cmd.Select<bbFIRMA>(p);
        }
        /// <summary>
        /// The web group condition always applies. ICO and NAZEV each add a LIKE condition, wrapped
        /// on both sides by the same string, only when not null and not equal to a.cz.늍(). maxRows
        /// goes to Select to cap the number of rows returned.
        /// </summary>
        public static object[] LoadFiltered(bbDBCommander cmd, long ID_WEBGROUP, int maxRows, string ICO, string NAZEV)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);
            if (ICO != null && ICO != a.cz.늍())
            {
                p.Condition.AndLikeUpper(a.cz.늿늇(), a.cz.늿뉥() + ICO + a.cz.늿뉥());
            }
            if (NAZEV != null && NAZEV != a.cz.늍())
            {
                p.Condition.AndLikeUpper(a.cz.늩늝(), a.cz.늿뉥() + NAZEV + a.cz.늿뉥());
            }
            return cmd.Select<bbFIRMA>(p, maxRows);
        }

        /// <summary>
        /// Throws a plain Exception with the bbFIRMY_LNG text when any firm already has this ICO,
        /// including this row itself if it was already stored; otherwise inserts.
        /// </summary>
        public void Insert(bbDBCommander cmd)
        {
            if (this.AllreadyExists(cmd) != null)
            {
                throw new Exception((string)bbFIRMY_LNG.strFirmaSeZadanymIC);
            }
            cmd.Insert(this);
        }
        /// <summary>
        /// Lets a firm keep its own ICO, because a match throws only when its ID_FIRMY differs.
        /// Example: firm 5 switching to an ICO held by firm 7 throws, while saving firm 5 with its
        /// ICO unchanged finds firm 5 itself and updates.
        /// </summary>
        public void Update(bbDBCommander cmd)
        {
            bbFIRMA firma = this.AllreadyExists(cmd) as bbFIRMA;
            if (firma is bbFIRMA && firma.ID_FIRMY != this.ID_FIRMY)
            {
                throw new Exception((string)bbFIRMY_LNG.strFirmaSeZadanymIC);
            }
            cmd.Update(this, true);
        }
        /// <summary>
        /// Deletes through DeleteCascade rather than a plain delete.
        /// </summary>
        public void Delete(bbDBCommander cmd)
        {
            cmd.DeleteCascade(this);
        }

        #region Super Class Implementation
        /// <summary>
        /// Parameterless constructor; fields keep their initializers, so strings start empty and
        /// both IDs start at zero.
        /// </summary>
        public bbFIRMA() { }

        #endregion

    }/*class end*/
} /*namespace end*/
