/*
 * Maps a vehicle record to a database table through attributes, adds captions and sample widths
 * for display, and supplies static loaders, save and delete methods, visibility switching and a
 * merge of two vehicles. Insert and Update both call AllreadyExists first, which looks for another
 * vehicle with the same SPZ in the same ID_WEBGROUP, so a plate must be unique within a web group.
 * Every loader except LoadByID and LoadBySYS_CHANGED is scoped to one web group. SlouceniVozidel
 * runs the whole merge inside one transaction that it opens and commits itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using lornerex.Libs.DataModel;
using lornerex.DBII;
using lornerex.App;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("VOZIDLA")]
    [bbDBExportFullMarked]
    public partial class bbVOZIDLO : bbTABLE_BASE, IbbDBIIImportable
    {
        public static bbVersionText v00 = new bbVersionText(a.cz.뉺늃(), a.cz.뉺늨());
        public static bbVersionText v01 = new bbVersionText(a.cz.뉸닒(), a.cz.뉺닢());
        public static bbVersionText v02 = new bbVersionText(a.cz.뉺닅(), a.cz.뉺늧());

        /// <summary>
        /// Returns the first stored vehicle whose SPZ and ID_WEBGROUP equal this instance's values.
        /// Insert and Update treat a null result as meaning there is no conflict.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            // Unlike the static loaders, this passes false as the second constructor flag.
            bbDBSelectParams pars = new bbDBSelectParams(false, false);
            pars.Condition.AndEquals(a.cz.뉺닒(), SPZ);
            // Scoping the match to the web group means the same plate can exist once in each web
            // group without a conflict.
            pars.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);

            return cmd.SelectFirst<bbVOZIDLO>(pars);
        }

        /// <summary>
        /// Identity key, 0 until stored. Insert reads it right after cmd.Insert to link the vehicle
        /// to a group, so it relies on the insert filling it in.
        /// </summary>
        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_VOZIDLA { get; set; } = 0;

        /// <summary>
        /// Left join to FIRMY through FK_VOZIDLA_FIRMY. STR_FIRMA is read through this join.
        /// </summary>
        [bbDBFieldReference("FIRMY", "", "ID_FIRMY", "FK_VOZIDLA_FIRMY", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [Category("ID")]
        [bbDMCaption("Firma")]
        [bbDMReference(typeof(bbFIRMA), "ID_FIRMY")]
        public long ID_FIRMY { get; set; } = 0;

        /// <summary>
        /// STR_UZIVATEL reads LOGIN through this join. Unlike ID_FIRMY, this reference uses
        /// bbDBCascadeDeleteMode.RemoveRecord.
        /// </summary>
        [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_VOZIDLA_UZIVATEL", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
        [Category("ID")]
        public long ID_UZIVATEL { get; set; } = 0;

        /// <summary>
        /// Scopes the duplicate check, Count and the loaders. This reference passes false as its
        /// sixth argument, where the other two pass true.
        /// </summary>
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_VOZIDLA_WEBGROUP", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        [Category("ID")]
        public long ID_WEBGROUP { get; set; } = 0;

        /// <summary>
        /// RZ
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [Category("Main")]
        [bbDMCaption("RZ")]
        [bbDMValueSizeAttibute(20)]
        [bbDMMeasureValue("0123456789012345")]
        [bbDMEnableNull(false)]
        public string SPZ { get; set; } = string.Empty;

        /// <summary>
        /// Vozidlo marka
        /// </summary>
        [bbDBFieldValue(128, bbDBStringType.STRING, true)]
        [Category("Main")]
        [bbDMCaption("Značka")]
        [bbDMValueSizeAttibute(128)]
        [bbDMMeasureValue("Mercedes-Benz daimler a pod")]
        public string ZNACKA { get; set; } = string.Empty;

        [bbDBFieldValue(512, bbDBStringType.STRING, true)]
        [Category("NaZruseni-asi")]
        [bbDMCaption("Náklad")]
        [bbDMValueSizeAttibute(512)]
        [bbDMMeasureValue("nejaky nebezpecny toxicky a jaderny naklad")]
        public string NAKLAD { get; set; } = string.Empty;

        [bbDBFieldValue(1024, bbDBStringType.STRING, true)]
        [Category("Main")]
        [bbDMCaption("Poznámka")]
        [bbDMValueSizeAttibute(1024)]
        [bbDMMeasureValue("nejaka akorat dlouha uplne bezpredmetna poznamcicka u vozidla")]
        public string POZNAMKA { get; set; } = string.Empty;

        [bbDBFieldValue(32, bbDBStringType.STRING, true)]
        [Category("Main")]
        [bbDMCaption("Typ")]
        [bbDMValueSizeAttibute(32)]
        [bbDMMeasureValue("typ vozidla 3456")]
        public string TYP { get; set; } = string.Empty;

        /// <summary>
        /// One-character code. STR_TACHOGRAF_KOD turns it into text, and an unrecognised code
        /// yields a.cz.늡().
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
        [bbDMCaption("Typ tachografu")]
        [bbDMMeasureValue("Analogovy tachograf")]
        [bbDMVozidloTachografCombo]
        [Category("Tachograph")]
        public string TACHOGRAF { get; set; } = string.Empty;

        /// <summary>
        /// LoadByVIN and LoadFiltered match on this value. When both vehicles in a merge have key
        /// data, their values must be equal.
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [Category("Main")]
        [bbDMCaption("VIN")]
        [bbDMValueSizeAttibute(20)]
        [bbDMMeasureValue("LI110.0458989898CGD")]
        public string VYRCISVIN { get; set; } = string.Empty;

        /// <summary>
        /// Code resolved to a display name by STR_STATEVID through bbSTAT.STR_STAT.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR_ASCII, true)]
        [Category("Main")]
        [bbDMCaption("Stát evidence vozidla")]
        [bbDMMeasureValue("Nemecka spolkova republika")]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        public string STATEVID { get; set; } = string.Empty;

        [bbDBFieldValue(true)]
        [Category("Main")]
        [bbDMCaption("Hmotnost")]
        [bbDMMeasureValue("#####")]
        [bbDMUnits("kg")]
        public int HMOTNOST { get; set; } = 0;

        [bbDBFieldValue(true)]
        [Category("Main")]
        [bbDMCaption("Rok výroby")]
        [bbDMMeasureValue("#####")]
        public int ROKVYR { get; set; } = 0;

        /// <summary>
        /// Defaults to DateTime.MinValue. The attributes give the editor a 1990-01-01 to 2099-01-01
        /// range and pass 1990-01-01 to bbDMEnableNull. The same holds for DAT_KALIBRACE and
        /// ADR_PLATNOST.
        /// </summary>
        [bbDBFieldValue(true)]
        [Category("Tachograph")]
        [bbDMCaption("Datum vyčtení vozidla")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        public DateTime DAT_VYCTENI { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [Category("Tachograph")]
        [bbDMCaption("Datum příští kalibrace vozidla")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        public DateTime DAT_KALIBRACE { get; set; } = DateTime.MinValue;


        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [Category("ADR")]
        [bbDMCaption("ADR číslo")]
        [bbDMValueSizeAttibute(20)]
        [bbDMMeasureValue("123456789")]
        public string ADR_CISLO { get; set; } = string.Empty;

        [bbDBFieldValue(true)]
        [Category("ADR")]
        [bbDMCaption("ADR - Datum platnosti")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        public DateTime ADR_PLATNOST { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Stored as an int, though the sample value is TRUE. The matching ADR_*_BOOL property
        /// reads only 1 as true and writes 1 or 0, so a stored 2 reads as false. The same holds for
        /// ADR_EX3, ADR_FL, ADR_OX and ADR_AT.
        /// </summary>
        [bbDBFieldValue(true)]
        [Category("ADR")]
        [bbDMCaption("ADR - EXII")]
        [bbDMMeasureValue("TRUE")]
        public int ADR_EX2 { get; set; } = 0;

        [bbDBFieldValue(true)]
        [Category("ADR")]
        [bbDMCaption("ADR - EXIII")]
        [bbDMMeasureValue("TRUE")]
        public int ADR_EX3 { get; set; } = 0;

        [bbDBFieldValue(true)]
        [Category("ADR")]
        [bbDMCaption("ADR - FL")]
        [bbDMMeasureValue("TRUE")]
        public int ADR_FL { get; set; } = 0;

        [bbDBFieldValue(true)]
        [Category("ADR")]
        [bbDMCaption("ADR - 0X")]
        [bbDMMeasureValue("TRUE")]
        public int ADR_OX { get; set; } = 0;

        [bbDBFieldValue(true)]
        [Category("ADR")]
        [bbDMCaption("ADR - AT")]
        [bbDMMeasureValue("TRUE")]
        public int ADR_AT { get; set; } = 0;

        /// <summary>
        /// (M1) (M2) (M3) (N1) (N2) (N3) (O1) (O2) (O3) (O4)
        /// </summary>
        [bbDBFieldValue(4, bbDBStringType.STRING_ASCII, true)]
        [Category("Main")]
        [bbDMCaption("Druh")]
        [bbDMMeasureValue("M1 - doprava do 8 osob kromě řidiče, víceúčelová vozidla")]
        [bbDMVozidloDruhCombo]
        public string DRUH { get; set; } = string.Empty;


        /// <summary>
        /// New instances start with a.cz.늰늉(). VISIBLE_BOOL treats that value as true, so new
        /// vehicles start visible.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
        public string VISIBLE { get; set; } = a.cz.늰늉();

        /// <summary>
        /// Unlike the tachograph and ADR dates, these three dates carry no range or null
        /// attributes. Each defaults to DateTime.MinValue.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost STK do")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_STK_DO { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost emisí do")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_SME_DO { get; set; } = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum příštího servisu")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime DAT_SERVIS { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Both odometer values are 64-bit to fit the twelve-digit sample width.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Stav tachometru")]
        [bbDMMeasureValue("999999999999")]
        public Int64 STAV_TACHO { get; set; } = 0;

        [bbDBFieldValue(true)]
        [bbDMCaption("Servis při stavu tachometru")]
        [bbDMMeasureValue("999999999999")]
        public Int64 TACHO_SERVIS { get; set; } = 0;

        /// <summary>
        /// Filled from the LOGIN column of the UZIVATEL join declared on ID_UZIVATEL.
        /// </summary>
        [bbDBJoinedField("UZIVATEL", "LOGIN")]
        [Category("ID")]
        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("ing. Adam Administrator, ml.")]
        public string STR_UZIVATEL { get; set; } = string.Empty;

        [bbDBJoinedField("FIRMY", "NAZEV")]
        [Category("ID")]
        [bbDMCaption("Firma")]
        [bbDMMeasureValue("Nazev firmy nejaky transport s.r.o.")]
        public string STR_FIRMA { get; set; } = string.Empty;


        /// <summary>
        /// Computed on every read from STATEVID and has no setter, so it always follows the current
        /// code.
        /// </summary>
        [Category("Main")]
        [bbDMCaption("Stát evidence vozidla")]
        [bbDMMeasureValue("Panenske souostrovi kam chci jet")]
        public string STR_STATEVID
        {
            get
            {
                return bbSTAT.STR_STAT(STATEVID);
            }
        }

        /// <summary>
        /// The setter writes one of two values. The getter is true only when VISIBLE equals
        /// a.cz.늰늉() exactly, so an empty or unknown stored value reads as hidden.
        /// </summary>
        [bbDMCaption("Zobrazit")]
        [bbDMMeasureValue("Zobrazit")]
        public bool VISIBLE_BOOL
        {
            set
            {
                if ( value == true ) VISIBLE = a.cz.늰늉(); else VISIBLE = a.cz.뉷();
            }
            get
            {
                return (VISIBLE == a.cz.늰늉());
            }
        }

        /// <summary>
        /// Picks one of two list images from VISIBLE_BOOL on each read.
        /// </summary>
        [bbDMCaption("Archiv")]
        [bbDMMeasureValue("Archiv")]
        public Image VISIBLE_IMG
        {
            get
            {
                if ( VISIBLE_BOOL == true ) return bbIMAGES.LIST_ZOBRAZ(); else return bbIMAGES.LIST_SKRYJ();
            }
        }

        /// <summary>
        /// Read-only view of TACHOGRAF that delegates to STR_TACHOGRAF_KOD.
        /// </summary>
        [Category("Tachograph")]
        [bbDMCaption("Typ tachografu")]
        [bbDMMeasureValue("Analogovy tachograf")]
        public string STR_TACHOGRAF
        {
            get
            {
                return STR_TACHOGRAF_KOD(TACHOGRAF);
            }
        }

        /// <summary>
        /// Compares the code against five values in turn using ordinal, case-sensitive string
        /// equality, and the first match wins. Any other input falls through to a.cz.늡().
        /// </summary>
        public static string STR_TACHOGRAF_KOD(string kod)
        {
            if ( kod == a.cz.닌늽() ) return bbVOZIDLA_LNG.Analogovy;
            if ( kod == a.cz.늦() ) return bbVOZIDLA_LNG.Digitalni_G1;
            if ( kod == a.cz.뉬() ) return bbVOZIDLA_LNG.Digitalni_G2;
            if ( kod == a.cz.닌늺() ) return bbVOZIDLA_LNG.Digitalni_G22;
            if ( kod == a.cz.뉷() ) return bbVOZIDLA_LNG.Neni;
            return a.cz.늡();
        }

        /// <summary>
        /// Maps the ten vehicle-category codes to the bbVOZIDLA_LNG texts M1 through O4, with the
        /// same fallback as STR_TACHOGRAF_KOD.
        /// </summary>
        public static string STR_DRUH_KOD(string kod)
        {
            if ( kod == a.cz.뉺늅() ) return bbVOZIDLA_LNG.M1;
            if ( kod == a.cz.뉺늎() ) return bbVOZIDLA_LNG.M2;
            if ( kod == a.cz.뉺늒() ) return bbVOZIDLA_LNG.M3;
            if ( kod == a.cz.뉺닎() ) return bbVOZIDLA_LNG.N1;
            if ( kod == a.cz.뉺늏() ) return bbVOZIDLA_LNG.N2;
            if ( kod == a.cz.뉺닑() ) return bbVOZIDLA_LNG.N3;
            if ( kod == a.cz.뉺닉() ) return bbVOZIDLA_LNG.O1;
            if ( kod == a.cz.뉺뉪() ) return bbVOZIDLA_LNG.O2;
            if ( kod == a.cz.뉺늣() ) return bbVOZIDLA_LNG.O3;
            if ( kod == a.cz.뉺늂() ) return bbVOZIDLA_LNG.O4;
            return a.cz.늡();
        }

        [Category("ADR")]
        [bbDMCaption("ADR - EXII")]
        public bool ADR_EX2_BOOL
        {
            get => ADR_EX2 == 1;
            set => ADR_EX2 = value ? 1 : 0;
        }

        [Category("ADR")]
        [bbDMCaption("ADR - EXIII")]
        public bool ADR_EX3_BOOL
        {
            get => ADR_EX3 == 1;
            set => ADR_EX3 = value ? 1 : 0;
        }

        [Category("ADR")]
        [bbDMCaption("ADR - FL")]
        public bool ADR_FL_BOOL
        {
            get => ADR_FL == 1;
            set => ADR_FL = value ? 1 : 0;
        }

        [Category("ADR")]
        [bbDMCaption("ADR - 0X")]
        public bool ADR_OX_BOOL
        {
            get => ADR_OX == 1;
            set => ADR_OX = value ? 1 : 0;
        }

        [Category("ADR")]
        [bbDMCaption("ADR - AT")]
        public bool ADR_AT_BOOL
        {
            get => ADR_AT == 1;
            set => ADR_AT = value ? 1 : 0;
        }

        /// <summary>
        /// Counts every vehicle of the web group, hidden ones included, because no visibility
        /// condition is added.
        /// </summary>
        public static long Count(bbDBCommander cmd, long ID_WEBGROUP)
        {
            bbDBSQLCondition cond = new bbDBSQLCondition();
            cond.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);
            return cmd.SelectCount(new bbVOZIDLO(), cond).AsLong;
        }

        /// <summary>
        /// Looks up by key alone, with no web-group or rights filter. SlouceniVozidel loads both of
        /// its vehicles this way.
        /// </summary>
        public static bbVOZIDLO LoadByID(bbDBCommander cmd, long ID_VOZIDLA)
        {
            return cmd.SelectFirst<bbVOZIDLO>(ID_VOZIDLA, true, true);
        }

        /// <summary>
        /// Uses the same conditions as AllreadyExists but is static and passes true as the second
        /// flag.
        /// </summary>
        public static bbVOZIDLO LoadBySPZ(bbDBCommander cmd, string SPZ, long ID_WEBGROUP)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, true);
            pars.Condition.AndEquals(a.cz.뉺닒(), SPZ);
            pars.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);

            return cmd.SelectFirst<bbVOZIDLO>(pars);
        }

        public static bbVOZIDLO LoadByVIN(bbDBCommander cmd, string VIN, long ID_WEBGROUP)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, true);
            pars.Condition.AndEquals(a.cz.뉺뉮(), VIN);
            pars.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);

            return cmd.SelectFirst<bbVOZIDLO>(pars);
        }

        /// <summary>
        /// Restricts to the current user's web group and, unless ShowHidden is set, to visible
        /// vehicles. maxrows goes unchanged to cmd.Select.
        /// </summary>
        public static bbVOZIDLO[] Load(bbDBCommander cmd, bbDBAppInfo info, bool ShowHidden, int maxrows = -1)
        {
            // filtering of a vehicles
            bbDBSelectParams pars = new bbDBSelectParams(false, true);
            pars.Condition.AndEqualsRef(a.cz.닌늊(), info.Uzivatel.ID_WEBGROUP);
            if ( ShowHidden == false ) pars.Condition.AndEquals(a.cz.늪닙(), a.cz.늰늉());

            // Users without rights to all vehicles see only vehicles linked to their group. The
            // inner join drops any vehicle that has no link row, and this branch reads
            // info.Skupina.
            if ( bbPRAVA.PravoNaVsechnaVozidla(info) == false )
            {
                pars.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, a.cz.늪늋(), a.cz.늍(), a.cz.닌닏(), a.cz.늰늘(), a.cz.닌닏());
                pars.Condition.AndEquals(a.cz.늪늋(), a.cz.늩늒(), info.Skupina.ID_SKUPINA);
            }

            return cmd.Select<bbVOZIDLO>(pars, maxrows);
        }

        /// <summary>
        /// Strictly later than SYS_CHANGED, across all web groups, with hidden vehicles included. A
        /// vehicle changed exactly at the given time is not returned.
        /// </summary>
        public static bbVOZIDLO[] LoadBySYS_CHANGED(bbDBCommander cmd, DateTime SYS_CHANGED)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, true);
            pars.Condition.AndGreater(a.cz.늩늊(), SYS_CHANGED);

            return cmd.Select<bbVOZIDLO>(pars, -1);
        }

        /// <summary>
        /// Same web-group and visibility filtering as the other Load, but without the group-rights
        /// join, returned as object[].
        /// </summary>
        public static object[] Load(bbDBCommander cmd, long ID_WEBGROUP, bool ShowHidden, int maxrows = -1)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, true);
            pars.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);
            if ( ShowHidden == false ) pars.Condition.AndEquals(a.cz.늪닙(), a.cz.늰늉());

            return cmd.Select<bbVOZIDLO>(pars, maxrows);
        }

        /// <summary>
        /// Each text filter is applied only when it is neither null nor equal to a.cz.늍(). Applied
        /// filters are combined with AND. The company filter works on the joined table, so it
        /// compares against the joined company name, not ID_FIRMY.
        /// </summary>
        public static object[] LoadFiltered(bbDBCommander cmd, long ID_WEBGROUP, int maxRows, string SPZ, string VIN, string STR_FIRMA)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, true);
            pars.Condition.AndEqualsRef(a.cz.닌늊(), ID_WEBGROUP);

            // The search text is wrapped with a.cz.늿뉥() on both sides before being passed to
            // AndLikeUpper.
            if ( SPZ != null && SPZ != a.cz.늍() ) pars.Condition.AndLikeUpper(a.cz.뉺닒(), a.cz.늿뉥() + SPZ + a.cz.늿뉥());
            if ( VIN != null && VIN != a.cz.늍() ) pars.Condition.AndLikeUpper(a.cz.뉺뉮(), a.cz.늿뉥() + VIN + a.cz.늿뉥());
            if ( STR_FIRMA != null && STR_FIRMA != a.cz.늍() ) pars.Condition.AndLikeUpper(a.cz.늪늽(), a.cz.늩늝(), a.cz.늿뉥() + STR_FIRMA + a.cz.늿뉥());

            return cmd.Select<bbVOZIDLO>(pars, maxRows);
        }

        /// <summary>
        /// Checks for a duplicate plate, inserts, and then links the new key to group ID_SKUPINA.
        /// Passing 0 skips the link, and such a vehicle is then missed by the rights join in Load
        /// for users limited to their group.
        /// </summary>
        public void Insert(bbDBCommander cmd, long ID_SKUPINA)
        {

            if ( AllreadyExists(cmd) != null ) throw new Exception(bbVOZIDLA_LNG.strVozidloSeZadanouRZJizExistuje);

            cmd.Insert(this);

            if ( ID_SKUPINA != 0 )
            {
                bbSKUPINA_VOZIDLA.PridejVozidlo(cmd, ID_SKUPINA, ID_VOZIDLA, false);
            }
        }

        /// <summary>
        /// A match whose key equals this record's key is the record itself and is allowed. For
        /// example, changing vehicle 5's plate to one already held by vehicle 7 in the same group
        /// throws.
        /// </summary>
        public void Update(bbDBCommander cmd)
        {
            bbVOZIDLO onefound = AllreadyExists(cmd) as bbVOZIDLO;

            if ( onefound != null ) if ( onefound.ID_VOZIDLA != this.ID_VOZIDLA ) throw new Exception(bbVOZIDLA_LNG.strVozidloSeZadanouRZJizExistuje);

            cmd.Update(this, true);
        }

        /// <summary>
        /// Delegates the whole removal to cmd.DeleteCascade.
        /// </summary>
        public void Delete(bbDBCommander cmd)
        {
            cmd.DeleteCascade(this);
        }

        /// <summary>
        /// Stores valueY_N without checking it, and updates only the column given by a.cz.늪닙(), the
        /// same one Load filters on when hidden vehicles are excluded.
        /// </summary>
        public void SetVisibility(bbDBCommander cmd, string valueY_N)
        {
            VISIBLE = valueY_N;
            cmd.Update(this, a.cz.늪닙());
        }

        /// <summary>
        /// Maps true and false to the same two values that VISIBLE_BOOL writes.
        /// </summary>
        public void SetVisibility(bbDBCommander cmd, bool visible)
        {
            SetVisibility(cmd, visible ? a.cz.늰늉() : a.cz.뉷());
        }

        /// <summary>
        /// Only a.cz.늰늉() turns into a.cz.뉷(). Any other current value, empty included, becomes
        /// a.cz.늰늉(), so the vehicle ends up visible.
        /// </summary>
        public void InvertVisibility(bbDBCommander cmd)
        {
            string newValue = a.cz.늰늉();

            if ( this.VISIBLE == a.cz.늰늉() ) newValue = a.cz.뉷();

            this.SetVisibility(cmd, newValue);
        }

        /// <summary>
        /// Localised messages passed straight to the exceptions thrown by SlouceniVozidel.
        /// </summary>
        public static bbL locChybneZadaniVozidel = new bbL(a.cz.뉺늮(), a.cz.늍());
        public static bbL locVozidlaNelzeSloucitVIN = new bbL(a.cz.뉺늙(), a.cz.늍());
        public static bbL locVozidlaDigiDoManual = new bbL(a.cz.뉺늓(), a.cz.늍());

        /// <summary>
        /// Separate type so callers can tell the key-data case apart from other merge failures,
        /// which throw a plain Exception.
        /// </summary>
        public class DigiToManualVehicleException : Exception
        {
            public DigiToManualVehicleException(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// Merges vehicle ID_VOZIDLA_OLD into ID_VOZIDLA_NEW. It validates both, removes the old
        /// vehicle's rows from two tables, repoints references from old to new, deletes the old
        /// vehicle with its dependants, writes a log entry, and commits.
        /// </summary>
        public static void SlouceniVozidel(bbDBCommander cmd, bbAppProgress_ths p, long ID_UZIVATEL, long ID_WEBGROUP, long ID_VOZIDLA_OLD, long ID_VOZIDLA_NEW)
        {
            cmd.BeginTran();

            bbVOZIDLO pvoz = bbVOZIDLO.LoadByID(cmd, ID_VOZIDLA_OLD);
            bbVOZIDLO novoz = bbVOZIDLO.LoadByID(cmd, ID_VOZIDLA_NEW);

            // Rejects a missing key on either side.
            if ( pvoz == null || novoz == null )
            {
                throw new Exception(locChybneZadaniVozidel);
            }

            // Rejects merging a vehicle into itself.
            if ( pvoz.ID_VOZIDLA == novoz.ID_VOZIDLA )
            {
                throw new Exception(locChybneZadaniVozidel);
            }

            // Fetches the bbDKEYDATA rows for each vehicle. Only whether each count is zero is
            // used below.
            bbDBSelectParams dpars = new bbDBSelectParams(false, true);
            dpars.Condition.AndEqualsRef(a.cz.닌닏(), ID_VOZIDLA_OLD);
            bbDKEYDATA[] odkey = cmd.Select<bbDKEYDATA>(dpars, -1);

            dpars = new bbDBSelectParams(false, true);
            dpars.Condition.AndEqualsRef(a.cz.닌닏(), ID_VOZIDLA_NEW);
            bbDKEYDATA[] ndkey = cmd.Select<bbDKEYDATA>(dpars, -1);

            // Key data may not move onto a vehicle without any. For example, 3 rows on the old
            // vehicle and 0 on the new one throws, while 0 old and 2 new passes with no VIN check.
            if ( odkey.Length > 0 && ndkey.Length == 0 )
            {
                throw new DigiToManualVehicleException(locVozidlaDigiDoManual);
            }

            // When both have key data, the VINs must match exactly, case included.
            if ( odkey.Length > 0 && ndkey.Length > 0 )
            {
                if ( pvoz.VYRCISVIN != novoz.VYRCISVIN )
                {
                    throw new Exception(locVozidlaNelzeSloucitVIN);
                }
            }

            // Deletes the old vehicle's rows in table a.cz.뉺늷().
            bbDBSQLDelete del = new bbDBSQLDelete();
            del.Table.TableName = a.cz.뉺늷();
            del.Condition.AndEquals(a.cz.닌닏(), pvoz.ID_VOZIDLA);

            cmd.ExecuteCommand(del);

            // Reuses the same condition on the table that Load joins for group membership. Because
            // these rows are gone before ReplaceReference runs, the old vehicle's group links are
            // not moved onto the new one.
            del.Table.TableName = a.cz.늪늋();
            cmd.ExecuteCommand(del);

            // References are switched to the new vehicle before the cascade delete, so rows that
            // now point at it are no longer tied to the old vehicle when it is removed.
            cmd.DB.Administration.ReplaceReference(cmd, p, pvoz, novoz);
            cmd.DB.Administration.DeleteCascade(cmd, p, pvoz);

            // The log text is the old plate, a.cz.늪늄(), and the new plate, written inside the
            // transaction so it commits together with the merge.
            bbLOG.Write(cmd, ID_UZIVATEL, ID_WEBGROUP, bbLOG.K_SlouceniVozidla, pvoz.SPZ + a.cz.늪늄() + novoz.SPZ);

            cmd.Commit();
        }

    }
}
