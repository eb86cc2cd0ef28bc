/*
 * Models the structure of one database version, built by reflection in the constructor. System
 * tables are mapped first. For non-system versions, every type in the version's namespace that
 * carries the table attribute is mapped next. Types inheriting a mapped table are then attached to
 * it, the tables are initialized, and the list is sorted into export/import order. Versions found
 * in deeper namespaces become separate nested models, sorted by DatabaseVersion. Lookups search
 * this instance's own table list, except FindTableField(object, ...), which uses the global bbDBS
 * registry.
 */
using lornerex.App;
using d;

namespace lornerex.DBII;

public class bbDBSDatabase : IComparable<bbDBSDatabase>
{
    private bbDBSVersionInfo _version;
    /// <summary>
    /// Holds the nested models built by InitVersions, in ascending DatabaseVersion order after the
    /// sort.
    /// </summary>
    private List<bbDBSDatabase> _versions = new List<bbDBSDatabase>();
    public bbDBSVersionInfo Version => _version;
    // .................................................

    public List<bbDBSDatabase> Versions { get => _versions; set => _versions = value; }
    private List<bbDBSTable> _tables = new List<bbDBSTable>();

    public List<bbDBSTable> Tables => _tables;
    public bbDBSDatabase(bbDBSVersionInfo version)
    {
        _version = version;

        // Runs even for the system version, so every model contains the system tables.
        InitSystemClasses();

        // An exact type test, so a subclass of bbDBSVersionInfoSYSTEM does not stop here.
        if (version.GetType() == typeof(bbDBSVersionInfoSYSTEM))
        {
            return;
        }
        // All tables must exist before Initialize runs, so each table can resolve the others
        // through this model; the ordering sort then runs over the initialized tables.
        InitAllObjectTypes(); // SVE TIPOVE KLASA NAĐI
        Initialize(); // CUSTOM INICIJALIZACIJA
        OptimizePublishOrder();

        // ........ Initializes later versions as new instances of bbDBSDatabase

        InitVersions();
    }

    // .................................................

    public void Initialize()
    {
        foreach (bbDBSTable item in _tables)
        {
            item.Initialize(this);
        }
    }
    private void OptimizePublishOrder() // SORTIRA TABLICE PO REDOSLIJEDU EXPORTA / IMPORTA
    {
        bbDBSTableExportImportOrder bbDBSTableExportImportOrder = new bbDBSTableExportImportOrder(_tables);
        // Replaces the list with the sorted one, so later lookups by name return the first match
        // in export order.
        _tables = bbDBSTableExportImportOrder.Sort();
    }
    // .................................................

    // IMPLEMENATCIJA IComparable
    int IComparable<bbDBSDatabase>.CompareTo(bbDBSDatabase other)
    {
        // Compares by DatabaseVersion only; this is what _versions.Sort uses.
        return _version.CompareTo(other._version);
    }
    // .................................................

    private void Mapper(Type type)
    {
        // Types without the attribute get a null here and are skipped, so non-table types in the
        // namespace are ignored.
        bbDBTableAttribute bbDBTableAttribute = bbDBTableAttribute.FromType(type, false, false);
        if (bbDBTableAttribute == null)
        {
            return;
        }
        bbDBSTable bbDBSTable = new bbDBSTable(this, bbDBTableAttribute, type);
        Tables.Add(bbDBSTable);
        bbDBS.RegisterTableType(type, bbDBSTable);
    }
    // .................................................

    private void MapInheritedType(Type type)
    {
        // The second pass. A type that already owns a table from the first pass is skipped.
        // Otherwise the table named in its attribute must exist or the call throws, and the type
        // is attached to that table and registered globally against it.
        bbDBTableAttribute bbDBTableAttribute = bbDBTableAttribute.FromType(type, false, true);
        if (bbDBTableAttribute == null)
        {
            return;
        }
        bbDBSTable bbDBSTable = FindTable(type, exceptionIfNotFound: false);
        if (bbDBSTable != null)
        {
            return;
        }
        bbDBSTable = FindTableByName(bbDBTableAttribute.TableName, exceptionIfNotFound: true);
        // Prevents a duplicate entry if the same type is seen twice.
        if (bbDBSTable.InheritedTypes.IndexOf(type) == -1)
        {
            bbDBSTable.InheritedTypes.Add(type);
        }
        bbDBS.RegisterTableType(type, bbDBSTable);
    }
    private void InitSystemClasses()
    {
        Mapper(typeof(bbSYS_INFO));
        Mapper(typeof(bbSYS_CONN));
        Mapper(typeof(bbSYS_LOG));
        Mapper(typeof(bbSYS_CONVERT));
        Mapper(typeof(bbSYS_EXPORT));
    }
    private void InitAllObjectTypes()
    {
        Type[] namespaceTypes = _version.GetNamespaceTypes();
        foreach (Type type in namespaceTypes)
        {
            Mapper(type);
        }
        foreach (Type type2 in namespaceTypes)
        {
            MapInheritedType(type2);
        }
    }
    private void InitVersions()
    {
        // Each version type needs a parameterless constructor. Each nested model runs this same
        // constructor, including its own InitVersions over its deeper namespaces.
        Type[] versionEnterTypes = _version.GetVersionEnterTypes();
        foreach (Type type in versionEnterTypes)
        {
            if (Activator.CreateInstance(type) is bbDBSVersionInfo versionInfo)
            {
                _versions.Add(new bbDBSDatabase(versionInfo));
            }
        }
        // Ascending by DatabaseVersion through the IComparable implementation above.
        _versions.Sort();
    }
    // .................................................

    public static bbVersionText v00 = new bbVersionText(dp.퀪큝(), dp.퀪퀰());
    // .................................................

    public bbDBSTable FindTableByName(string tableName, bool exceptionIfNotFound)
    {
        // An exact name match; the first table in export order wins.
        foreach (bbDBSTable table in _tables)
        {
            if (table.TableName == tableName)
            {
                return table;
            }
        }
        if (exceptionIfNotFound)
        {
            throw new Exception(dp.퀪퀁() + tableName + dp.퀦큮());
        }
        return null;
    }
    // .................................................

    public bbDBSField FindTableField(string tableName, string fieldName, bool exceptionIfNotFound)
    {
        // When the flag is set, a missing table or field throws from the callee.
        bbDBSTable bbDBSTable = FindTableByName(tableName, exceptionIfNotFound);
        if (bbDBSTable == null)
        {
            return null;
        }
        return bbDBSTable.FindFieldByName(fieldName, exceptionIfNotFound);
    }
    // .................................................

    public bbDBSField FindTableField(object tableObj, string fieldName, bool exceptionIfNotFound)
    {
        // Goes through the global bbDBS registry, so the table may belong to a different database
        // model than this one.
        bbDBSTable bbDBSTable = bbDBS.FindTable(tableObj, exceptionIfNotFound);
        if (bbDBSTable == null)
        {
            return null;
        }
        return bbDBSTable.FindFieldByName(fieldName, exceptionIfNotFound);
    }
    // .................................................

    public bbDBSTable FindTable(Type tableType, bool exceptionIfNotFound = false)
    {
        // Matches only the table's own TableType; inherited types attached to a table are not
        // found here.
        foreach (bbDBSTable table in _tables)
        {
            if (table.TableType == tableType)
            {
                return table;
            }
        }
        if (exceptionIfNotFound)
        {
            throw new Exception(dp.퀪퀐() + tableType.ToString());
        }
        return null;
    }
    // .................................................

    public bbDBSTable FindTable(string tableName, bool exceptionIfNotFound = false)
    {
        foreach (bbDBSTable table in _tables)
        {
            if (table.TableName == tableName)
            {
                return table;
            }
        }
        if (exceptionIfNotFound)
        {
            // Behaves the same as FindTableByName but throws with a different message.
            throw new Exception(dp.퀪퀻() + tableName);
        }
        return null;
    }
    // .................................................

    public bbDBSTable FindTable(object obj, bool exceptionIfNotFound)
    {
        Type type = obj.GetType();
        return FindTable(type, exceptionIfNotFound);
    }
    // .................................................

    public override string ToString()
    {
        return dp.퀪쿹() + _version.ToString();
    }
    // .................................................
}
