/*
 * A process-wide static registry of database structure models. Databases holds the bbDBSDatabase
 * instances that GetDatabase creates on demand, one per DatabaseID and version pair. Tables maps
 * each mapped type to its table model and is filled through RegisterTableType while structures are
 * built. The lookup helpers find a database or table by version, type, object or table name and
 * either return null or throw, depending on a flag. The name helpers normalize object names before
 * lookups and checks.
 */
using lornerex.App;
using d;

namespace lornerex.DBII;

public static class bbDBS
{
    // SVE BAZE PODATAKA U APLIKACIJI 
    public static List<bbDBSDatabase> Databases = new List<bbDBSDatabase>();
    // .................................................

    // SVA MODEL SADRŽAJA BAZA PODATAKA U APPU
    public static Dictionary<Type, bbDBSTable> Tables = new Dictionary<Type, bbDBSTable>();
    // .................................................

    /// <summary>
    /// Database object name in the stored form (trimmed, upper case); an empty name throws with the
    /// given text.
    /// </summary>
    public static string up(string name, string emptyNameError)
    {
        // The normalization is done by bbDBSQL.Name. If the result is empty, the exception uses
        // emptyNameError as its message.
        name = bbDBSQL.Name(name);
        if (name.Length == 0)
            throw new Exception(emptyNameError);
        return name;
    }

    /// <summary>
    /// The second argument is used only as the exception message when the normalized value is
    /// empty.
    /// </summary>
    public static string Name(string value, string fieldName)
    {
        return up(value, fieldName);
    }
    // .................................................

    public static bbDBSDatabase FindDatabase(bbDBSVersionInfo version, bool exceptionIfNotFound)
    {
        // Both DatabaseID and DatabaseVersion must be equal; the first match in insertion order is
        // returned.
        bool databaseID;
        bool version2;
        foreach (bbDBSDatabase database in Databases)
        {
            databaseID = database.Version.DatabaseID == version.DatabaseID;
            version2 = database.Version.DatabaseVersion == version.DatabaseVersion;
            if (databaseID & version2)
            {
                return database;
            }
        }
        if (exceptionIfNotFound)
        {
            throw new Exception(dp.퀪퀠() + version.ToString());
        }
        return null;
    }
    // .................................................

    public static bbDBSDatabase FindDatabase(Type objectType, bool exceptionIfNotFound = true)
    {
        // Uses bbDBSDatabase.FindTable, which matches only a table's own TableType, so types
        // attached through InheritedTypes do not identify their database here.
        bool notFound;
        bool found;
        foreach (bbDBSDatabase database in Databases)
        {
            notFound = database.FindTable(objectType, false) == null;
            found = !notFound;
            if (found)
            {
                return database;
            }
        }
        if (exceptionIfNotFound)
        {
            throw new Exception(dp.퀪퀝() + objectType.ToString());
        }
        return null;
    }
    // .................................................

    public static bbDBSDatabase GetDatabase(bbDBSVersionInfo version)
    {
        // Get-or-create. Nested version models built inside the bbDBSDatabase constructor are not
        // added to Databases.
        bbDBSDatabase bbDBSDatabase = FindDatabase(version, exceptionIfNotFound: false);
        if (bbDBSDatabase != null)
        {
            return bbDBSDatabase;
        }
        bbDBSDatabase = new bbDBSDatabase(version);
        Databases.Add(bbDBSDatabase);
        return bbDBSDatabase;
    }
    // .................................................

    public static bbDBSDatabase SystemDatabase => new bbDBSDatabase(new bbDBSVersionInfoSYSTEM());
    // .................................................

    internal static string FormatObjectName(string name, string objectKind = "")
    {
        // FORMAT BB-DBII OBJEKT NAME
        if (name == null)
        {
            // A null name throws; objectKind is embedded in the message.
            throw new Exception(dp.퀪퀢() + objectKind + dp.퀦큊());
        }
        // Example: " abc " becomes "ABC" before the checks below.
        name = name.Trim().ToUpper();
        if (name == dp.퀣())
        {
            throw new Exception(dp.퀪크() + objectKind + dp.퀦큊());
        }
        // The length limit applies after trimming, so 33 characters throws and 32 passes.
        if (name.Length > 32)
        {
            throw new Exception(dp.퀪퀜() + objectKind + dp.퀦큊());
        }

        return name;
    }
    // .................................................

    // PRONAĐI MODEL TABLICE PO TIPU
    public static bbDBSTable FindTable(Type tableType, bool exceptionIfNotFound = false)
    {
        // Keyed by exact type. Inherited types registered by bbDBSDatabase resolve to their base
        // table here, unlike in FindDatabase(Type).
        if (Tables.ContainsKey(tableType))
        {
            return Tables[tableType];
        }
        if (exceptionIfNotFound)
        {
            throw new Exception(dp.퀪퀐() + tableType.ToString());
        }
        return null;
    }
    // .................................................

    public static bbDBSField FindField(Type tableType, string fieldName)
    {
        // The field name is normalized but the type is not checked; an unregistered type returns
        // null rather than throwing.
        fieldName = bbDBSQL.Name(fieldName);
        bbDBSTable bbDBSTable = FindTable(tableType);
        if (bbDBSTable == null)
        {
            return null;
        }
        return bbDBSTable.FindFieldByName(fieldName, false);
    }
    // .................................................

    public static bbDBSField FindField(object obj, string fieldName)
    {
        return FindField(obj.GetType(), fieldName);
    }
    // .................................................

    public static bbDBSTable FindTable(string tableName, bool exceptionIfNotFound = false)
    {
        // An exact, case-sensitive name comparison with no normalization. If tables in several
        // databases share the name, the result depends on dictionary enumeration order.
        foreach (KeyValuePair<Type, bbDBSTable> table in Tables)
        {
            if (table.Value.TableName == tableName)
            {
                return table.Value;
            }
        }
        if (exceptionIfNotFound)
        {
            throw new Exception(dp.퀪퀻() + tableName);
        }
        return null;
    }
    // .................................................

    public static bbDBSTable FindTable(object obj, bool exceptionIfNotFound = false)
    {
        return FindTable(obj.GetType(), exceptionIfNotFound);
    }
    // .................................................

    public static void RegisterTableType(Type tableType, bbDBSTable table)
    {
        // The first registration wins; a later model mapping the same type does not replace it.
        if (!Tables.ContainsKey(tableType))
        {
            Tables.Add(tableType, table);
        }
    }
    // .................................................
}
