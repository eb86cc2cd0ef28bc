// Table, column and constraint names the objects use in their attributes and queries, joined to the
// tables the objects declare ([bbDBTable]); a column name is the column itself (nameof). The codes
// stored in columns keep the values the objects use elsewhere; other codes and texts are their own
// names.
namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// T_VOZIDLA_NAME holds the same text as BizTransWrapper.bbVOZIDLA._TABLE, and T_FIRMY_NAME the
    /// same as bbFIRMA.TableName. Changing one side alone makes them refer to different tables.
    /// </summary>
    public static class everydbTables
    {
        public const string T_VOZIDLA_NAME = "VOZIDLA";
        public const string T_FIRMY_NAME = "FIRMY";
        public const string T_WEBGROUP_NAME = "WEBGROUP";
        public const string T_UZIVATEL_NAME = "UZIVATEL";
    }

    public static class everydbReferenceNames
    {
        /// <summary>
        /// Constraint names are FK_RIDICI_ followed by the referenced table name, so each one names
        /// the link from RIDICI to that table.
        /// </summary>
        public const string T_RIDICI_VOZIDLA = "FK_RIDICI_VOZIDLA";
        public const string T_RIDICI_UZIVATEL = "FK_RIDICI_UZIVATEL";
        public const string T_RIDICI_FIRMY = "FK_RIDICI_FIRMY";
    }

    /// <summary>Columns and codes of RIDICI (bbRIDIC).</summary>
    public static class cRidici
    {
        /// <summary>
        /// nameof gives the identifier as text, so ID_RIDICI is "ID_RIDICI". Renaming a constant
        /// here also changes the column name it stands for.
        /// </summary>
        public const string ID_RIDICI = nameof(ID_RIDICI);
        public const string ID_FIRMY = nameof(ID_FIRMY);
        public const string ID_VOZIDLA = nameof(ID_VOZIDLA);
        public const string ID_WEBGROUP = nameof(ID_WEBGROUP);
        public const string ID_UZIVATEL = nameof(ID_UZIVATEL);
        public const string IDENT = nameof(IDENT);
        public const string JMENO = nameof(JMENO);
        public const string PRIJMENI = nameof(PRIJMENI);
        public const string DATNAROZ = nameof(DATNAROZ);
        public const string CISLOPASU = nameof(CISLOPASU);
        public const string VISIBLE = nameof(VISIBLE);
        public const string SYS_CHANGED = nameof(SYS_CHANGED);
        /// <summary>The visibility codes bbVOZIDLO stores.</summary>
        public static readonly string VISIBLE_Y = a.cz.늰늉();
        public static readonly string VISIBLE_N = a.cz.뉷();
        /// <summary>
        /// Card-type and norm codes are their own names, for example TYP_KARTY_D is "TYP_KARTY_D".
        /// Each NORMA_x_TEXT is a separate string from its NORMA_x code.
        /// </summary>
        public const string TYP_KARTY_D = nameof(TYP_KARTY_D);
        public const string TYP_KARTY_F = nameof(TYP_KARTY_F);
        public const string TYP_KARTY_W = nameof(TYP_KARTY_W);
        public const string TYP_KARTY_C = nameof(TYP_KARTY_C);
        public const string TYP_KARTY_NEURCENO = nameof(TYP_KARTY_NEURCENO);
        public const string NORMA_561 = nameof(NORMA_561);
        public const string NORMA_A = nameof(NORMA_A);
        public const string NORMA_B = nameof(NORMA_B);
        public const string NORMA_B_TEXT = nameof(NORMA_B_TEXT);
        public const string NORMA_ZF = nameof(NORMA_ZF);
        public const string NORMA_ZF_TEXT = nameof(NORMA_ZF_TEXT);
        public const string NORMA_OUTA = nameof(NORMA_OUTA);
        public const string NORMA_OUTA_TEXT = nameof(NORMA_OUTA_TEXT);
        public const string NORMA_VZ = nameof(NORMA_VZ);
        public const string NORMA_VZ_TEXT = nameof(NORMA_VZ_TEXT);
        public const string NORMA_PR = nameof(NORMA_PR);
        public const string NORMA_PR_TEXT = nameof(NORMA_PR_TEXT);
        public const string NORMA_NEURCENO = nameof(NORMA_NEURCENO);
    }

    /// <summary>RIDICI (bbRIDIC) by table and column name.</summary>
    public static class bbRIDICI
    {
        public const string _TABLE = "RIDICI";
        /// <summary>
        /// TABLE_NAME is an alias of _TABLE, so both are "RIDICI" and change together.
        /// </summary>
        public const string TABLE_NAME = _TABLE;
        public const string ID_RIDICI = nameof(ID_RIDICI);
        /// <summary>
        /// These underscore members are written as literals, yet give the same text nameof would.
        /// _JMENO is "JMENO", equal to cRidici.JMENO.
        /// </summary>
        public const string _ID_DOP_FIRMY = "ID_DOP_FIRMY";
        public const string _JMENO = "JMENO";
        public const string _PRIJMENI = "PRIJMENI";
        public const string _PRIPIS = "PRIPIS";
    }

    /// <summary>The drivers of the user groups (SKUPINA_RIDICI, bbSKUPINA_RIDICI).</summary>
    public static class bbSKUPINY_UZIVATELU
    {
        /// <summary>
        /// This is the same table name as _bbSKUPINA_RIDICI._TABLE, even though the class name
        /// speaks of user groups.
        /// </summary>
        public const string TABLE_NAME = "SKUPINA_RIDICI";
        public const string ID_SKUPINA = nameof(ID_SKUPINA);
    }

    /// <summary>
    /// The nested bbRIDICI is a different class from the top-level bbRIDICI in this namespace. Code
    /// inside the wrapper gets the nested one, and code outside must write BizTransWrapper.bbRIDICI
    /// to reach it.
    /// </summary>
    public static class BizTransWrapper
    {
        public static class bbVOZIDLA
        {
            public const string _TABLE = "VOZIDLA";
            public const string _ID_VOZIDLA = "ID_VOZIDLA";
            public const string _SPZ = "SPZ";
        }

        public static class bbRIDICI
        {
            public const string _TABLE = "RIDICI";
            public const string _ID_RIDICI = "ID_RIDICI";
        }

        public static class bbFIRMY
        {
            public const string _TABLE = "FIRMY";
            public const string _NAZEV = "NAZEV";
        }
    }

    public static class bbDBT
    {
        public static class WEBGROUP
        {
            public static class Fields
            {
                public const string ID_WEBGROUP = nameof(ID_WEBGROUP);
            }

            public static class Values
            {
                /// <summary>
                /// Reading cRidici.VISIBLE_Y triggers cRidici's static initialisation first, so
                /// these copies always hold the values produced there.
                /// </summary>
                public static readonly string VISIBLE_Y = cRidici.VISIBLE_Y;
                public static readonly string VISIBLE_N = cRidici.VISIBLE_N;
            }
        }
    }

    public partial class bbSKUPINA
    {
        /// <summary>
        /// _bbSKUPINA._TABLE is defined from this constant, so changing it renames the table for
        /// both classes.
        /// </summary>
        public const string TableName = "SKUPINA";

        public static class Fields
        {
            public const string ID_SKUPINA = nameof(ID_SKUPINA);
            public const string NAZEV = nameof(NAZEV);
        }
    }

    public partial class bbSTREDISKO
    {
        /// <summary>
        /// The table name is the plural STREDISKA, while the class name is singular.
        /// </summary>
        public const string TableName = "STREDISKA";

        public static class Fields
        {
            public const string ID_STREDISKA = nameof(ID_STREDISKA);
            public const string KOD = nameof(KOD);
            public const string NAZEV = nameof(NAZEV);
        }
    }

    /// <summary>
    /// What the company list binds to: the company type and its columns. Names that are no column
    /// of bbFIRMA are only their own names.
    /// </summary>
    public static class T_FIRMA
    {
        /// <summary>
        /// This is computed at run time from the type and is namespace-qualified:
        /// "lornerex.Welmerio.Objects.bbFIRMA".
        /// </summary>
        public static readonly string TypeFullName = typeof(bbFIRMA).FullName;
        /// <summary>
        /// nameof(bbFIRMA.ID_FIRMY) yields only the member name, "ID_FIRMY". It also requires that
        /// member to exist on bbFIRMA, so renaming the member breaks the build here instead of
        /// failing silently.
        /// </summary>
        public const string p_ID = nameof(bbFIRMA.ID_FIRMY);
        public const string p_ID_WEBGROUP = nameof(bbFIRMA.ID_WEBGROUP);
        public const string p_NAZEV = nameof(bbFIRMA.NAZEV);
        /// <summary>
        /// From here on the values keep the p_ prefix, for example "p_DATUM_ZMENY", unlike the
        /// three column names above.
        /// </summary>
        public const string p_DATUM_ZMENY = nameof(p_DATUM_ZMENY);
        public const string p_DATUM_ZMENY_JIZ_ZPRACOVANA = nameof(p_DATUM_ZMENY_JIZ_ZPRACOVANA);
        public const string p_DODACI_DELNICE = nameof(p_DODACI_DELNICE);
        public const string p_ID_FIRMA_FAKTURACE = nameof(p_ID_FIRMA_FAKTURACE);
        public const string p_NAZEV_CORE = nameof(p_NAZEV_CORE);
        public const string p_NAZEV_DLOUHY = nameof(p_NAZEV_DLOUHY);
        public const string p_NAZEV_RAZENI = nameof(p_NAZEV_RAZENI);
        public const string p_PAIRUPDATE = nameof(p_PAIRUPDATE);
        public const string p_PRIJMYODESLANY = nameof(p_PRIJMYODESLANY);
        public const string p_VZORBYLOODESLAN = nameof(p_VZORBYLOODESLAN);
        public const string p_ZRIZOVACI_CISLO = nameof(p_ZRIZOVACI_CISLO);
    }

    public partial class bbFIRMA
    {
        /// <summary>
        /// "FIRMY" also appears in everydbTables.T_FIRMY_NAME and BizTransWrapper.bbFIRMY._TABLE as
        /// separate literals.
        /// </summary>
        public const string TableName = "FIRMY";

        public static class Fields
        {
            public const string ID_FIRMY = nameof(ID_FIRMY);
            public const string NAZEV = nameof(NAZEV);
        }
    }

    public partial class bbSTAT
    {
        public static class Fields
        {
            public const string KOD = nameof(KOD);
        }
    }

    public partial class bbPRAVA
    {
        public const string _TABLE = "PRAVA";
        public const string _ID_PRAVA = "ID_PRAVA";
        public const string _KOD = "KOD";
    }

    public partial class bbVOZIDLO
    {
        public static class T_VOZIDLO
        {
            /// <summary>
            /// The nested classes qualify the name, as in bbVOZIDLO.T_VOZIDLO.ID_VOZIDLA, but the
            /// value is still just "ID_VOZIDLA".
            /// </summary>
            public const string ID_VOZIDLA = nameof(ID_VOZIDLA);
        }

        public static class T_VOZIDLO_NAME
        {
            public const string SPZ = nameof(SPZ);
        }

        public static class Fields
        {
            public const string VISIBLE_BOOL = nameof(VISIBLE_BOOL);
        }
    }

    /// <summary>Names of the group tables (the leading underscore is not part of the name).</summary>
    public static class _bbSKUPINA
    {
        /// <summary>
        /// Because this is built from bbSKUPINA.TableName instead of a literal, it stays equal to
        /// that name.
        /// </summary>
        public const string _TABLE = bbSKUPINA.TableName;
        public const string _ID_SKUPINA = "ID_SKUPINA";
        public const string _NAZEV = "NAZEV";
    }

    public static class _bbSKUPINA_RIDICI
    {
        public const string _TABLE = "SKUPINA_RIDICI";
        public const string _ID_SKUPINA = "ID_SKUPINA";
        public const string _ID_RIDICI = "ID_RIDICI";
        /// <summary>
        /// The SKUPINA_RIDICI and SKUPINA_VOZIDLA link tables both have an INHERITED column.
        /// </summary>
        public const string _INHERITED = "INHERITED";
    }

    public static class _bbSKUPINA_VOZIDLA
    {
        public const string _TABLE = "SKUPINA_VOZIDLA";
        public const string _ID_SKUPINA = "ID_SKUPINA";
        public const string _ID_VOZIDLA = "ID_VOZIDLA";
        public const string _INHERITED = "INHERITED";
    }

    public static class _bbSKUPINA_PRAVA
    {
        public const string _TABLE = "SKUPINA_PRAVA";
        public const string _ID_SKUPINA = "ID_SKUPINA";
        /// <summary>
        /// _ID_PRAVA has the same text as bbPRAVA._ID_PRAVA, and _ID_SKUPINA the same as
        /// _bbSKUPINA._ID_SKUPINA, so the link columns match the key names of both joined tables.
        /// </summary>
        public const string _ID_PRAVA = "ID_PRAVA";
    }

    /// <summary>Columns of KONTROLA, KONTROLAVOZIDLA and VOZIDLA, and texts of the vehicle-inspection checks.</summary>
    public static class _colKONTROLA
    {
        public const string ID_KONTROLA = nameof(ID_KONTROLA);
        public const string ID_UZIVATEL = nameof(ID_UZIVATEL);
        public const string TYP = nameof(TYP);
    }

    public static class _colKONTROLAVOZIDLA
    {
        public const string ID_KONTROLAVOZIDLA = nameof(ID_KONTROLAVOZIDLA);
        public const string ID_KONTROLA = nameof(ID_KONTROLA);
        public const string ID_VOZIDLA = nameof(ID_VOZIDLA);
        public const string CAS = nameof(CAS);
        public const string TYP = nameof(TYP);
        /// <summary>
        /// Lower-case members keep their exact case in the value, so this one is "chyba_VOZ_null".
        /// </summary>
        public const string chyba_VOZ_null = nameof(chyba_VOZ_null);
        public const string posledni_slozeny_interval = nameof(posledni_slozeny_interval);
    }

    public static class _colVOZIDLO
    {
        public const string ID_VOZIDLA = nameof(ID_VOZIDLA);
    }
}
