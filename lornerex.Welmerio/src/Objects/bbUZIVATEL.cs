/*
 * Maps one row of the UZIVATEL table and holds the account operations for it, all run through a
 * bbDBCommander passed into each call. Attributes on the properties describe the stored columns,
 * the foreign keys and the columns joined in from related tables, while the computed properties
 * build display text and the visibility icon from those values. Insert, Update and Delete refuse
 * to alter the protected login, use AllreadyExists to reject a login or GUID already taken, and
 * turn a plain PASS into a Hash value before writing. Login and LoadUser check a typed password by
 * hashing it the same way and comparing it with the stored PASS. A small resource class at the end
 * supplies the ON and OFF bitmaps that VISIBLE_IMG shows.
 */
using lornerex.DBII;
using lornerex.App;
using lornerex.Libs.DataModel;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Drawing;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("UZIVATEL")]
    [bbDBExportFullMarked]
    public partial class bbUZIVATEL : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// Returns the first stored user whose GUID equals this GUID or whose LOGIN equals this
        /// LOGIN, or null when none does; Insert, Update and FindOrCreate all use it as their
        /// duplicate test, so the result may be this very row when it is already saved.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, false);
            // The GUID and LOGIN tests are joined with OR, so a clash on either value alone is
            // enough for a match.
            select.Condition.AndEquals(bbUZIVATEL.Fields.GUID, GUID);
            select.Condition.OrEquals(bbUZIVATEL.Fields.LOGIN, LOGIN);
            return cmd.SelectFirst<bbUZIVATEL>(select);
        }

        /// <summary>
        /// Identity column, so the database assigns the value; FindOrCreate also copies it from an
        /// existing row instead of inserting a new one.
        /// </summary>
        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_UZIVATEL { get; set; }
        #region Reference
        /// <summary>
        /// Mandatory link to the user group; CheckOrCreateOSUser fills it with the group that
        /// bbSKUPINA.CheckOrCreateOSGroup returns.
        /// </summary>
        [bbDBFieldReference(bbSKUPINA.TableName, "", bbSKUPINA.Fields.ID_SKUPINA, "FK_UZIVATEL_SKUPINA")]
        [bbDMCaption("Skupina")]
        [bbDMMeasureValue("Tohle je velmi dlouhy nazev skupiny")]
        [bbDMReference(typeof(bbSKUPINA), bbSKUPINA.Fields.ID_SKUPINA)]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_SKUPINA { get; set; }

        /// <summary>
        /// Every Load overload filters on this column, and CheckOrCreateOSUser copies it from the
        /// SADMIN account.
        /// </summary>
        [bbDBFieldReference("WEBGROUP", "", bbDBT.WEBGROUP.Fields.ID_WEBGROUP, "FK_UZIVATEL_WEBGROUP")]
        [Category("ID")]
        public long ID_WEBGROUP { get; set; }
        /// <summary>
        /// Nullable company link; deleting the referenced company sets this column to null instead
        /// of deleting the user.
        /// </summary>
        [bbDMCaption("Firma")]
        [bbDBFieldReference(bbFIRMA.TableName, "", bbFIRMA.Fields.ID_FIRMY, "FK_UZIVATEL_FIRMY", enableNull: true, cascadeDeleteMode: bbDBCascadeDeleteMode.SetNull)]
        [bbDMMeasureValue("Tohle je velmi dlouhy nazev firmy")]
        [bbDMReference(typeof(bbFIRMA), bbFIRMA.Fields.ID_FIRMY)]
        [Category("ID")]
        public long ID_FIRMY { get; set; }
        /// <summary>
        /// Nullable cost-centre link with the same set-null behaviour on delete as ID_FIRMY.
        /// </summary>
        [bbDMCaption("Středisko")]
        [bbDBFieldReference(bbSTREDISKO.TableName, "", bbSTREDISKO.Fields.ID_STREDISKA, "FK_UZIVATEL_STREDISKA", enableNull: true, cascadeDeleteMode: bbDBCascadeDeleteMode.SetNull)]
        [bbDMMeasureValue("Tohle je velmi dlouhy nazev strediska")]
        [bbDMReference(typeof(bbSTREDISKO), bbSTREDISKO.Fields.ID_STREDISKA)]
        [Category("ID")]
        public long ID_STREDISKA { get; set; }

        #endregion
        #region Columns
        /// <summary>
        /// Login is matched by AllreadyExists, LoadByLOGIN and LoadUser, and compared in upper case
        /// against ProtectedUser before inserts and deletes.
        /// </summary>
        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Login")]
        [bbDMMeasureValue("karel.dlouhonosovic.novak@firma.example")]
        [bbDMValueSizeAttibute(64)]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string LOGIN { get; set; } = string.Empty;

        /// <summary>
        /// Holds either an empty string or a Hash result; Insert and Update hash any value that
        /// does not start with the hash header before saving.
        /// </summary>
        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        [bbDBFieldNoUpdate]
        [bbDMCaption("Heslo")]
        [bbDMMeasureValue("Tohle je hodne dlouhe heslo")]
        [bbDMValueSizeAttibute(64)]
        [Category("Main")]
        public string PASS { get; set; } = string.Empty;

        
        /// <summary>
        /// Insert fills this with a new Guid string when asked to, and Update writes it with its
        /// own single-column update only when updateGUID is set.
        /// </summary>
        [bbDBFieldValue(40, bbDBStringType.STRING_ASCII, true)]
        [bbDBFieldNoUpdate]
        [bbDMValueSizeAttibute(40)]
        [Category("Main")]
        public string GUID { get; set; } = string.Empty;

        [bbDBFieldValue(20, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Osobní číslo")]
        [bbDMMeasureValue("112233445566")]
        [bbDMValueSizeAttibute(20)]
        [Category("Main")]
        public string OSOBNICISLO { get; set; } = string.Empty;

        [bbDBFieldValue(20, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Titul")]
        [bbDMMeasureValue("112233445566")]
        [bbDMValueSizeAttibute(20)]
        [Category("Main")]
        public string TITUL { get; set; } = string.Empty;

        [bbDBFieldValue(35, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Jméno")]
        [bbDMMeasureValue("Dlouhejmeno")]
        [bbDMValueSizeAttibute(35)]
        [Category("Main")]
        public string JMENO { get; set; } = string.Empty;

        [bbDBFieldValue(35, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Příjmení")]
        [bbDMMeasureValue("Hodnedlouheprijmeni")]
        [bbDMValueSizeAttibute(35)]
        [Category("Main")]
        public string PRIJMENI { get; set; } = string.Empty;

        [bbDBFieldValue(10, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Přípis(ml.,st.)")]
        [bbDMMeasureValue("senior")]
        [bbDMValueSizeAttibute(10)]
        [Category("Main")]
        public string PRIPIS { get; set; } = string.Empty;


        [bbDBFieldValue(50, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("Tohle je dlouha poznamka k uzivateli a to nejni jen tak.")]
        [bbDMValueSizeAttibute(50)]
        [Category("Main")]
        public string POZNAMKA { get; set; } = string.Empty;


        [bbDBFieldValue(16, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Oslovení")]
        [bbDMMeasureValue("dlouheosloveni")]
        [bbDMValueSizeAttibute(16)]
        [Category("Main")]
        public string OSLOVENI { get; set; } = string.Empty;

        [bbDBFieldValue(100, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Nadpis")]
        [bbDMMeasureValue("Tohle je dlouhy nadpis a nevim k cemu")]
        [bbDMValueSizeAttibute(100)]
        [Category("Bezpredmetne")]
        public string NADPIS { get; set; } = string.Empty;


        [bbDBFieldValue(10, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("PSČ")]
        [bbDMMeasureValue("530 09")]
        [bbDMValueSizeAttibute(10)]
        [Category("Main")]
        public string PSC { get; set; } = string.Empty;


        [bbDBFieldValue(50, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Město")]
        [bbDMMeasureValue("Kostomlaty pod Milesovkou")]
        [bbDMValueSizeAttibute(50)]
        [Category("Main")]
        public string MESTO { get; set; } = string.Empty;


        [bbDBFieldValue(50, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Ulice")]
        [bbDMMeasureValue("Pod parou a pesinou 239")]
        [bbDMValueSizeAttibute(50)]
        [Category("Main")]
        public string ULICE { get; set; } = string.Empty;


        /// <summary>
        /// Three-character state code that STR_STAT turns into a display name through bbSTAT.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR, true)]
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [bbDMReference(typeof(bbSTAT), bbSTAT.Fields.KOD)]
        [Category("Main")]
        public string STAT { get; set; } = string.Empty;


        [bbDBFieldValue(20, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Telefon")]
        [bbDMMeasureValue("+420 123 456 789")]
        [bbDMValueSizeAttibute(20)]
        [Category("Main")]
        public string TELEFON { get; set; } = string.Empty;

        [bbDBFieldValue(true)]
        public DateTime DAT_ZMENY { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Inspektorát")]
        [bbDMMeasureValue("Inspektorát Kradec Králové")]
        [bbDMValueSizeAttibute(32)]
        [Category("Bezpredmetne")]
        public string INSPEKTORAT { get; set; } = string.Empty;


        [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Inspektor")]
        [bbDMMeasureValue("Inspektor Vacatko")]
        [bbDMValueSizeAttibute(32)]
        [Category("Bezpredmetne")]
        public string INSPEKTOR { get; set; } = string.Empty;



        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Pozice")]
        [bbDMMeasureValue("Inspektor nad kasari")]
        [bbDMValueSizeAttibute(64)]
        [Category("Main")]
        public string POZICE { get; set; } = string.Empty;



        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        [bbDMValueSizeAttibute(64)]
        [Category("Autentizace")]
        public string AUTH { get; set; } = string.Empty;

        /// <summary>
        /// License expiry shown as dd.MM.yyyy HH:mm; the attributes limit entry to 1990-01-01
        /// through 2099-01-01 and use 1990-01-01 for the empty value.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost licence do")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Autentizace")]
        public DateTime DAT_LICENSE { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Stores VISIBLE_Y or VISIBLE_N; a new object starts as VISIBLE_Y, and the Load methods
        /// hide rows whose value is not VISIBLE_Y unless ShowHidden is set.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR, true)]
        public string VISIBLE { get; set; } = bbDBT.WEBGROUP.Values.VISIBLE_Y;


        #endregion
        #region Joined Fields
        /// <summary>
        /// Filled from the joined group row's NAZEV column and not stored in UZIVATEL itself.
        /// </summary>
        [bbDBJoinedField(bbSKUPINA.TableName, bbSKUPINA.Fields.NAZEV)]
        [bbDMCaption("Skupina")]
        [bbDMMeasureValue("Tohle je nazev skupiny")]
        [Category("EXT_pole")]
        public string STR_SKUPINA { get; set; } = string.Empty;

        [bbDBJoinedField(bbFIRMA.TableName, bbFIRMA.Fields.NAZEV)]
        [bbDMCaption("Firma")]
        [bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
        [Category("ID")]
        public string STR_FIRMA { get; set; } = string.Empty;
        #region EXT

        [bbDBJoinedField(bbSTREDISKO.TableName, bbSTREDISKO.Fields.NAZEV)]
        [bbDMCaption("Středisko")]
        [bbDMMeasureValue("Tohle je nazev strediska")]
        [Category("EXT_pole")]
        public string STR_STREDISKO { get; set; } = string.Empty;

        [bbDBJoinedField(bbSTREDISKO.TableName, bbSTREDISKO.Fields.KOD)]
        [bbDMCaption("Kód střediska")]
        [bbDMMeasureValue("Tohle je stredisko")]
        [Category("EXT_pole")]
        public string KOD_STREDISKO { get; set; } = string.Empty;

        /// <summary>
        /// Computed on each read from STAT, so it needs no stored or joined column.
        /// </summary>
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [Category("EXT_pole")]
        public string STR_STAT
        {
            get
            {
                return bbSTAT.STR_STAT(STAT);
            }
        }

        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("ing Hubertovec Megalomansky mladsi")]
        [Category("EXT_pole")]
        public string STR_UZIVATEL
        {
            get
            {
                // Missing parts leave their spaces behind and Trim removes only the outer ones:
                // JMENO "Jan", PRIJMENI "" and PRIPIS "ml." give "Jan  ml." with two inner spaces,
                // while an empty JMENO just loses its leading space.
                return $"{JMENO} {PRIJMENI} {PRIPIS}".Trim();
            }
        }
        #endregion
        #endregion
        #region bbImage

        [bbDMCaption("Zobrazit")]
        [bbDMMeasureValue("Zobrazit")]
        public bool VISIBLE_BOOL
        {
            get
            {
                // True only for the exact VISIBLE_Y value, so any other stored text reads as
                // hidden.
                return this.VISIBLE == bbDBT.WEBGROUP.Values.VISIBLE_Y;
            }
            set
            {
                if (value)
                    this.VISIBLE = bbDBT.WEBGROUP.Values.VISIBLE_Y;
                else
                    this.VISIBLE = bbDBT.WEBGROUP.Values.VISIBLE_N;
            }
        }

        /// <summary>
        /// Chooses the ON or OFF bitmap from VISIBLE_BOOL, so a grid column bound to it follows the
        /// visibility flag.
        /// </summary>
        [bbDMCaption("Archiv")]
        [bbDMMeasureValue("Archiv")]
        public Image VISIBLE_IMG
        {
            get
            {
                if (VISIBLE_BOOL)
                    return bbUZIVATEL_IMG.ON;

                return bbUZIVATEL_IMG.OFF;
            }
        }

        #endregion

        #region Authentication

        /// <summary>
        /// Login that Insert, Update and Delete guard; the comparisons upper-case the row's LOGIN
        /// first, so "sadmin" is caught as well.
        /// </summary>
        public static string ProtectedUser = "SADMIN";
        /// <summary>
        /// Boolean application setting that starts out false.
        /// </summary>
        public static bbAppSetting<bool> SET_OSAuth = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);

        /// <summary>
        /// Returns the 20-byte SHA-1 digest of the given bytes.
        /// </summary>
        public static byte[] SHA1HashOld(byte[] data)
        {
            var Hash = SHA1.Create();
            return Hash.ComputeHash(data);
        }
        /// <summary>
        /// Empty text maps to empty output, while null reaches text.Length and throws, which is why
        /// Hash screens out null first.
        /// </summary>
        public static string SHA1HashOld(string text)
        {
            if (text == string.Empty) return string.Empty;
            byte[] data = new byte[text.Length * 2];
            // Copies the raw UTF-16 code units, two bytes per char in memory order, so "abc"
            // becomes 6 bytes whose 20-byte digest turns into 28 Base64 characters.
            System.Buffer.BlockCopy(text.ToCharArray(), 0, data, 0, data.Length);
            return Convert.ToBase64String(SHA1HashOld(data));
        }

        /// <summary>
        /// A null or empty string gives an empty string with no header, so an empty password stays
        /// empty after hashing and IsHashed reports it as not hashed.
        /// </summary>
        public static string Hash(string str)
        {
            if (str == null || str == string.Empty) return string.Empty;
            return Crypt.Crypt.HASH_HEADER + SHA1HashOld(str);
        }
        /// <summary>
        /// Insert and Update call this so a value that already carries the header is not hashed a
        /// second time; a null argument throws.
        /// </summary>
        public static bool IsHashed(string pass)
        {
            return pass.StartsWith(Crypt.Crypt.HASH_HEADER);
        }

        /// <summary>
        /// Returns the user with this login, creating one first when none exists; the new account
        /// has an empty password, the group from CheckOrCreateOSGroup and the web group copied from
        /// the SADMIN account.
        /// </summary>
        public static bbUZIVATEL CheckOrCreateOSUser(bbDBCommander cmd,string login)
        {
            bbUZIVATEL USR = LoadByLOGIN(cmd,login);
            if (USR != null) return USR;

            bbSKUPINA GROUP = bbSKUPINA.CheckOrCreateOSGroup(cmd);

            // The SADMIN row only supplies ID_WEBGROUP, so creation fails with an exception when
            // that account is missing.
            bbUZIVATEL USR_EMPTY = LoadByLOGIN(cmd, "SADMIN");
            if (USR_EMPTY == null) throw new Exception($"OSAuth: Empty.login!");

            USR = new bbUZIVATEL();
            USR.ID_WEBGROUP = USR_EMPTY.ID_WEBGROUP;
            USR.LOGIN = login;
            USR.PASS = string.Empty;
            USR.ID_SKUPINA = GROUP.ID_SKUPINA;

            // Goes through the instance Insert, so the protected-login and duplicate checks still
            // apply and a new GUID is generated; the empty PASS stays empty because Hash returns
            // it unchanged.
            USR.Insert(cmd, bbDBUpdateMode.Ignore, true);

            return USR;
        }

        /// <summary>
        /// Throws one localized message for an unknown login and another for a wrong password
        /// instead of returning null.
        /// </summary>
        public static bbUZIVATEL Login(bbDBCommander cmd,string login, string passwordNoHash)
        {
            bbUZIVATEL USR = LoadByLOGIN(cmd, login);
            if (USR == null) throw new Exception(bbUZIVATEL_LNG.strNeexistujiciUzivatel);

            // The typed password is hashed and compared to the stored value; an account with an
            // empty PASS matches only an empty password, since both hash to an empty string.
            if (USR.PASS != Hash(passwordNoHash)) throw new Exception(bbUZIVATEL_LNG.strNeplatneHeslo);

            return USR;
        }

        /// <summary>
        /// Returns the first user with exactly this login, or null when none matches.
        /// </summary>
        public static bbUZIVATEL LoadByLOGIN(bbDBCommander cmd,string login)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, true);
            select.Condition.AndEquals(bbUZIVATEL.Fields.LOGIN, login);
            return cmd.SelectFirst<bbUZIVATEL>(select);
        }

        public static bbUZIVATEL LoadByGUID(bbDBCommander cmd, string GUID,long NotID)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, true);
            select.Condition.AndEquals(bbUZIVATEL.Fields.GUID, GUID);
            // NotID 0 disables the exclusion; any other value skips that user, so a caller can
            // look for a different row holding the same GUID.
            if(NotID!=0)select.Condition.AndNotEqualsRef(bbUZIVATEL.Fields.ID_UZIVATEL, NotID);
            return cmd.SelectFirst<bbUZIVATEL>(select);
        }

        #endregion
        /// <summary>
        /// Reuses the ID of a row that matches by GUID or LOGIN, or else inserts this object
        /// directly through cmd.Insert, which skips the instance Insert's protected-login check,
        /// GUID generation and password hashing.
        /// </summary>
        public void FindOrCreate(bbDBCommander cmd)
        {
            bbUZIVATEL EXIST_ITEM = AllreadyExists(cmd) as bbUZIVATEL;
            if (EXIST_ITEM == null) cmd.Insert(this, bbDBUpdateMode.Ignore);
            else this.ID_UZIVATEL = EXIST_ITEM.ID_UZIVATEL;
        }
        /// <summary>
        /// Fetches the single user with this identity value.
        /// </summary>
        public static bbUZIVATEL LoadByID(bbDBCommander cmd,long ID_UZIVATEL)
        {
            return cmd.SelectFirst<bbUZIVATEL>(ID_UZIVATEL, true, true);
        }
        /// <summary>
        /// Always filters by web group; ID_FIRMY 0 means users from every company, and ShowHidden
        /// false keeps only rows marked VISIBLE_Y.
        /// </summary>
        public static bbUZIVATEL[] Load(bbDBCommander cmd, long ID_FIRMY, long ID_WEBGROUP, bool ShowHidden)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, true);
            select.Condition.AndEqualsRef(bbUZIVATEL.Fields.ID_WEBGROUP, ID_WEBGROUP);
            if (ID_FIRMY != 0) select.Condition.AndEqualsRef(bbUZIVATEL.Fields.ID_FIRMY, ID_FIRMY);
            if (!ShowHidden) select.Condition.AndEquals(bbUZIVATEL.Fields.VISIBLE, bbDBT.WEBGROUP.Values.VISIBLE_Y);
            return cmd.Select<bbUZIVATEL>(select);
        }
        /// <summary>
        /// Same as the overload above without the company filter.
        /// </summary>
        public static bbUZIVATEL[] Load(bbDBCommander cmd, long ID_WEBGROUP, bool ShowHidden)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, true);
            select.Condition.AndEqualsRef(bbUZIVATEL.Fields.ID_WEBGROUP, ID_WEBGROUP);
            if (!ShowHidden) select.Condition.AndEquals(bbUZIVATEL.Fields.VISIBLE, bbDBT.WEBGROUP.Values.VISIBLE_Y);
            return cmd.Select<bbUZIVATEL>(select);
        }
        /// <summary>
        /// Returns the users of one group as object[] with the same visibility filter; the
        /// bbUZIVATEL array is handed back through array covariance.
        /// </summary>
        public static object[] LoadSkupina(bbDBCommander cmd, long ID_SKUPINA, bool ShowHidden)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, true);
            select.Condition.AndEqualsRef(bbUZIVATEL.Fields.ID_SKUPINA, ID_SKUPINA);
            if (!ShowHidden) select.Condition.AndEquals(bbUZIVATEL.Fields.VISIBLE, bbDBT.WEBGROUP.Values.VISIBLE_Y);
            return cmd.Select<bbUZIVATEL>(select);
        }


        /// <summary>
        /// The checks run in a fixed order: protected login, optional new GUID, duplicate test,
        /// password hashing, and only then the database insert.
        /// </summary>
        public void Insert(bbDBCommander cmd, bbDBUpdateMode updateMode, bool generateGUID)
        {
            if(LOGIN.ToUpper()== bbUZIVATEL.ProtectedUser) throw new Exception($"{bbUZIVATEL_LNG.strChranenyUzivatel}{bbUZIVATEL.ProtectedUser}{bbUZIVATEL_LNG.strNelzeZalozit}");

            // Generated before the duplicate test so that the GUID actually written is the one
            // checked for clashes.
            if(generateGUID) this.GUID = Guid.NewGuid().ToString();

            // Any match rejects the insert, whether it clashed on LOGIN or on GUID.
            bbUZIVATEL EXIST_ITEM = AllreadyExists(cmd) as bbUZIVATEL;
            if (EXIST_ITEM!=null) throw new Exception(bbUZIVATEL_LNG.strUzivatelSeStejnymLoginemNeboGUIDJizExistuje);

            // A value already carrying the hash header is stored as given; plain text is hashed
            // first.
            if (!bbUZIVATEL.IsHashed(PASS)) PASS = bbUZIVATEL.Hash(PASS);
             cmd.Insert(this, updateMode);
            
        }
        /// <summary>
        /// Rejects renaming the protected account and any clash with another user, hashes a plain
        /// PASS, then writes the row; GUID is written afterwards only when updateGUID is true.
        /// </summary>
        public void Update(bbDBCommander cmd, bbDBUpdateMode updateMode, bool updateGUID = false)
        {
            // The stored row is read first because the protected-login test must look at the login
            // as saved, not at the value being written.
            bbUZIVATEL OLD_ITEM = bbUZIVATEL.LoadByID(cmd,this.ID_UZIVATEL);
            // The rename test compares the exact strings, so even a case-only change from "SADMIN"
            // to "sadmin" is refused.
            if (OLD_ITEM.LOGIN.ToUpper()== bbUZIVATEL.ProtectedUser && OLD_ITEM.LOGIN!=this.LOGIN) throw new Exception($"{bbUZIVATEL_LNG.strChranenyUzivatel}{bbUZIVATEL.ProtectedUser}{bbUZIVATEL_LNG.strNelzeZmenitLogin}");

            bbUZIVATEL EXIST_ITEM = AllreadyExists(cmd) as bbUZIVATEL;
            // A match that has this row's own ID is allowed, so saving a user unchanged does not
            // clash with itself.
            if (EXIST_ITEM!=null && EXIST_ITEM.ID_UZIVATEL!=this.ID_UZIVATEL) throw new Exception(bbUZIVATEL_LNG.strUzivatelSeStejnymLoginemNeboGUIDJizExistuje);

            if (!bbUZIVATEL.IsHashed(PASS)) PASS = bbUZIVATEL.Hash(PASS);
            cmd.Update(this, true, updateMode);

            // GUID gets its own single-column update, written only when updateGUID is set.
            if(updateGUID) cmd.Update<bbUZIVATEL>(this.ID_UZIVATEL, bbUZIVATEL.Fields.GUID, GUID, updateMode);
            
        }

        /// <summary>
        /// Refuses to delete the protected login; Cascade picks DeleteCascade over a plain Delete.
        /// </summary>
        public void Delete(bbDBCommander cmd, bool Cascade)
        {
            if(LOGIN.ToUpper() == bbUZIVATEL.ProtectedUser) throw new Exception($"{bbUZIVATEL_LNG.strChranenyUzivatel}{bbUZIVATEL.ProtectedUser}{bbUZIVATEL_LNG.strNelzeZrusit}");

            if (Cascade) cmd.DeleteCascade(this);
            else cmd.Delete(this);
            
        }
        /// <summary>
        /// Stores the given value without checking it and writes only the VISIBLE column.
        /// </summary>
        public void SetVisibility(bbDBCommander cmd, string valueY_N)
        {
            this.VISIBLE = valueY_N;
            cmd.Update(this, bbUZIVATEL.Fields.VISIBLE, bbDBUpdateMode.Ignore);
        }

        public void InvertVisibility(bbDBCommander cmd)
        {
            string newValue = bbDBT.WEBGROUP.Values.VISIBLE_Y;
            // Only an exact VISIBLE_Y becomes VISIBLE_N; VISIBLE_N or any other text becomes
            // VISIBLE_Y.
            if (this.VISIBLE == bbDBT.WEBGROUP.Values.VISIBLE_Y) newValue = bbDBT.WEBGROUP.Values.VISIBLE_N;
            SetVisibility(cmd, newValue);
        }
        /// <summary>
        /// Unlike Login, this returns null instead of throwing when the login is unknown or the
        /// password does not match.
        /// </summary>
        public static bbUZIVATEL LoadUser(bbDBCommander cmd, string user, string passwordNoHash)
        {
            bbDBSelectParams select = new bbDBSelectParams(false, true);
            select.Condition.AndEquals(bbUZIVATEL.Fields.LOGIN, user);
            // The password is hashed before it goes into the query, so the database compares it
            // against the stored hash.
            select.Condition.AndEquals(bbUZIVATEL.Fields.PASS, bbUZIVATEL.Hash( passwordNoHash));
            return cmd.SelectFirst<bbUZIVATEL>(select);
        }
    }
}
namespace lornerex.Welmerio.Objects
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class bbUZIVATEL_IMG
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused on every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Stays null until Culture is set; a null culture makes ResourceManager use the current
        /// thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal bbUZIVATEL_IMG()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built only once, when the cached field is still empty.
                if ((resourceMan is null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("bb.Welmerio.bb.Welmerio.Objects.bbUZIVATEL_IMG", typeof(bbUZIVATEL_IMG).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap OFF
        {
            get
            {
                // The result is cast to Bitmap; a resource that cannot be found comes back as
                // null.
                object obj = ResourceManager.GetObject("OFF", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ON
        {
            get
            {
                // Same lookup as OFF, returning the bitmap VISIBLE_IMG shows for a visible user.
                object obj = ResourceManager.GetObject("ON", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
