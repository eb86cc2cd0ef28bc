/*
 * Abstract description of a database version. Subclasses give a DatabaseID and a DatabaseVersion
 * and may override hooks that receive a commander. The reflection helpers scan the subclass's
 * assembly: types in its own namespace become table candidates, and subclasses in deeper
 * namespaces become later versions. Versions compare by DatabaseVersion alone.
 * bbDBSVersionInfoSYSTEM is the version 0 used for the system-only model.
 */
using lornerex.App;
using System.Reflection;
using d;

namespace lornerex.DBII;

public abstract class bbDBSVersionInfo : IComparable<bbDBSVersionInfo>
{
    /// <summary>
    /// Key of a table structure block in an export stream (bbDBIIExport / bbDBIIImport).
    /// </summary>
    public const string LOAD_FILE_VERSION_KEY = "S!";

    public abstract string DatabaseID { get; }
    // .................................................

    public abstract long DatabaseVersion { get; }
    // .................................................

    public virtual DateTime DatabaseBuild => bbApp.Version.Current.Date;

    // .................................................
    public virtual Task InitializeDatabase(bbDBCommander cmd) { return Task.FromResult(0); }
    /// <summary>
    /// These hooks do nothing by default. In the code shown, only InitializeDatabase is called,
    /// from bbDB.DatabaseInitialize.
    /// </summary>
    public virtual void InitializeEmptyDatabase(bbDBCommander cmd) { }
    public virtual void LeaveOldVersion(bbDBCommander cmd,long oldVersion) { }
    public virtual void EnterVersion(bbDBCommander cmd) { }
    // .................................................

    public override string ToString()
    {
        return dp.퀪큙() + DatabaseID + dp.퀪퀫() + DatabaseVersion.ToString();
    }
    // .................................................

    public Type[] GetNamespaceTypes()
    {
        // Requires exact namespace equality, so sub-namespaces are excluded. The result also
        // includes the version class itself and any non-table types.
        Type type = GetType();
        Assembly assembly = type.Assembly;
        string @namespace = type.Namespace;
        Type[] types = assembly.GetTypes();
        List<Type> list = new List<Type>();
        foreach (Type type2 in types)
        {
            if (type2.Namespace == @namespace)
            {
                list.Add(type2);
            }
        }
        return list.ToArray();
    }
    // .................................................

    public Type[] GetVersionEnterTypes()
    {
        Type type = GetType();
        Assembly assembly = type.Assembly;
        string @namespace = type.Namespace;
        Type[] types = assembly.GetTypes();
        List<Type> list = new List<Type>();
        foreach (Type type2 in types)
        {
            // A prefix test on the namespace string. With a version in "A.DB", a subclass in
            // "A.DB.V2" qualifies, and so does one in "A.DBX".
            if (type2.IsSubclassOf(typeof(bbDBSVersionInfo)) && type2.Namespace != @namespace && type2.Namespace.StartsWith(@namespace))
            {
                list.Add(type2);
            }
        }
        return list.ToArray();
    }
    // .................................................

    public int CompareTo(bbDBSVersionInfo other)
    {
        // DatabaseID is ignored, so versions of different databases compare by number alone.
        return DatabaseVersion.CompareTo(other.DatabaseVersion);
    }
    // .................................................

    public static bbDBSVersionInfo FromDatabaseType(Type objectType)
    {
        Assembly assembly = objectType.Assembly;
        string @namespace = objectType.Namespace;
        Type[] types = assembly.GetTypes();
        List<Type> list = new List<Type>();
        foreach (Type type in types)
        {
            // Returns the first matching subclass in GetTypes order and throws if none exists.
            if (type.IsSubclassOf(typeof(bbDBSVersionInfo)) && type.Namespace == @namespace)
            {
                return Activator.CreateInstance(type) as bbDBSVersionInfo;
            }
        }
        throw new Exception(dp.퀪퀮());
    }
    // .................................................

    public static bbDBSVersionInfo FromDatabaseObject(object obj)
    {
        return FromDatabaseType(obj.GetType());
    }
}
// .................................................

public class bbDBSVersionInfoSYSTEM : bbDBSVersionInfo
{
    public override string DatabaseID => dp.큅큎();

    /// <summary>
    /// Version 0, so the system model sorts before any numbered version.
    /// </summary>
    public override long DatabaseVersion => 0L;
}
