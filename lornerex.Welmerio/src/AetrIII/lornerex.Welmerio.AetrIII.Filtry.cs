/*
 * Keeps a process-wide registry of norms, norm groups, messages and filters. It builds them lazily
 * by scanning this assembly's exported types and creating one instance of each through its
 * parameterless constructor. The public getters and lookups first call Inicializace, so the lists
 * fill on first use. Name lookups then pick the newest norm version not later than
 * Aetr.AetrVersion, build filtered and sorted norm lists, and hand out fresh message instances
 * created from the stored prototypes' types. AetrDriverInfo is a small cloneable holder for a
 * driver's name and attached data.
 */
namespace lornerex.Welmerio.AetrIII;
using System;
using System.Linq;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using System.Reflection;
using System.Xml.XPath;
using System.Dynamic;


public static class AetrManager
{
    #region Inicializace
    /// <summary>
    /// Set only after all three registries are built, so if a step throws, the next access runs the
    /// whole initialization again.
    /// </summary>
    static private bool initialized = false;
    private static List<AetrNormaGroup> groups = new List<AetrNormaGroup>();
    private static List<AetrNorma> normy = new List<AetrNorma>();
    private static List<AetrNormaInfo> normyInfo = new List<AetrNormaInfo>();
    /// <summary>
    /// Builds norms, then messages, then filters, once per process; later calls return at once.
    /// </summary>
    public static void Inicializace() 
    {
        if (initialized) { return; }
        InicializaceNorem();
        InitializeMessages();
        InitializeFilters();
        initialized = true;
    }
    #endregion

    #region Normy
    public static List<AetrNormaGroup> Groups
    {
        get { Inicializace(); return groups; }
    }
    public static List<AetrNorma> Normy
    {
        get { Inicializace(); return normy; }
    }

    public static List<AetrNormaInfo> NormySAtributy
    {
        get { Inicializace(); return normyInfo; }
    }

    /// <summary>
    /// Also public: calling it directly clears and rebuilds the norm, group and info lists without
    /// touching the initialized flag.
    /// </summary>
    public static void InicializaceNorem()
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        normy.Clear();
        groups.Clear();
        foreach (Type type in assembly.GetExportedTypes())
        {
            // Only types whose direct base is AetrNorma or AetrNormaGroup are taken, so a class
            // derived one level further is skipped, unlike the IsSubclassOf test used for filters
            // and messages; each needs a public parameterless constructor.
            if (type.BaseType == typeof(AetrNorma))
            {
                normy.Add((AetrNorma)Activator.CreateInstance(type));
            }
            if (type.BaseType == typeof(AetrNormaGroup))
            {
                groups.Add((AetrNormaGroup)Activator.CreateInstance(type));
            }
        }
        // Relies on AetrNormaGroup being comparable; the group order comes from that comparison.
        groups.Sort();
        // vytvořím seznamHodnot s atributy
        normyInfo.Clear();
        // Each norm yields one info entry flagged as not an attribute, followed by one entry per
        // attribute that borrows the norm's version, location code and group.
        foreach (AetrNorma norma in normy)
        {
            normyInfo.Add(
                new AetrNormaInfo(norma.Name, norma.Version, norma.LocCode, false, norma.Description, norma.Group)
            );
            foreach (AetrNormaAttribute att in norma.Attributes)
            {
                normyInfo.Add(
                    new AetrNormaInfo(att.Name, norma.Version, norma.LocCode, true, att.Description, norma.Group)
                );
            }
        }

    }

    /// <summary>
    /// Returns the newest version of the named norm whose Version is not after Aetr.AetrVersion, or
    /// null if none qualifies; with versions A &lt; B &lt; C and AetrVersion between B and C, B
    /// wins, and between equal versions the first found stays because the test is strictly greater.
    /// </summary>
    public static AetrNorma NormaByName(string name)
    {
        Inicializace();
        AetrNorma result = null;
        DateTime platnost = DateTime.MinValue;
        foreach (AetrNorma norma in Normy)
        {
            if ((norma.Name == name) && (norma.Version > platnost) && (norma.Version <= Aetr.AetrVersion))
            {
                result = norma;
                platnost = norma.Version;
            }
        }
        return result;
    }

    /// <summary>The main group: the driver's work (AGPrace), under which most norms stand.</summary>
    public static AetrNormaGroup GroupMain
    {
        get
        {
            Inicializace();
            return Groups.Find(g => g is Normy.AGPrace);
        }
    }

    public static AetrNormaGroup GroupByName(string name)
    {
        Inicializace();
        foreach (AetrNormaGroup group in Groups)
        {
            if (group.Name == name)
            {
                return group;
            }
        }
        return null;
    }
    /// <summary>
    /// Same version choice as NormaByName but over norm and attribute entries together, so an
    /// attribute sharing a norm's name competes with it.
    /// </summary>
    public static AetrNormaInfo NormaInfoByName(string name)
    {
        Inicializace();
        AetrNormaInfo result = null;
        DateTime platnost = DateTime.MinValue;
        foreach (AetrNormaInfo info in NormySAtributy)
        {
            if ((info.Name == name) && (info.Version > platnost) && (info.Version <= Aetr.AetrVersion))
            {
                // odstraním duplicity
                result = info;
                platnost = info.Version;
            }
        }
        return result;
    }

    /// <summary>
    /// True only for the very entry NormaInfoByName picks, compared by reference, so older,
    /// future-dated and duplicate entries fail; each call rescans the whole info list.
    /// </summary>
    private static bool IsNewestVersion(AetrNormaInfo info)
    {
        // zjistím jestli je je nejnovější verze infa.název normy
        return (AetrManager.NormaInfoByName(info.Name) == info);
    }

    /// <summary>
    /// Keeps only the newest entries; attribute entries are included only when atributy is true,
    /// and the result is sorted by AetrNormaInfo's own comparison.
    /// </summary>
    public static AetrNormaInfo[] NormySeznam(bool atributy)
    {
        Inicializace();
        List<AetrNormaInfo> result = new List<AetrNormaInfo>();
        foreach (AetrNormaInfo info in NormySAtributy)
        {
            if (IsNewestVersion(info))
            {
                // položka s nejnovější verzí
                if (info.Atribut)
                {
                    if (atributy)
                    {
                        result.Add(info);
                    }
                }
                else
                {
                    result.Add(info);
                }
            }
        }
        result.Sort();
        return result.ToArray();
    }

    /// <summary>
    /// Returns the description of the first matching entry in list order, whatever its version; an
    /// unknown name comes back wrapped between two copies of the same value, and one special name
    /// maps to itself.
    /// </summary>
    public static string NormaDescription(string name)
    {
        Inicializace();
        if (name == a.cz.늍()) { return a.cz.늍(); }
        // najdu verzi s popisem
        foreach (AetrNormaInfo info in NormySAtributy)
        {
            if (info.Name == name)
            {
                return info.Description;
            }
        }
        return a.cz.늡() + name + a.cz.늡();
    }
    
    /// <summary>
    /// Works like NormaDescription but returns the description of the matching entry's group.
    /// </summary>
    public static string NormaGroupDescription(string name)
    {
        Inicializace();
        if (name == a.cz.늍()) { return a.cz.늍(); }
        // najdu verzi s popisem
        foreach (AetrNormaInfo info in NormySAtributy)
        {
            if (info.Name == name)
            {
                return info.Group.Description;
            }
        }
        return a.cz.늡() + name + a.cz.늡();
    }
    #endregion

    #region Filtry
    private static List<AetrFilter> filters = new List<AetrFilter>();

    public static List<AetrFilter> Filters
    {
        get { Inicializace(); return filters; }
    }

    /// <summary>
    /// Returns the first filter with this name; when none matches it returns null, or throws with
    /// the name appended to the message if exception is true.
    /// </summary>
    public static AetrFilter FilterByName(string name, bool exception = false)
    {
        Inicializace();
        foreach (AetrFilter filter in filters)
        {
            if (filter.Name == name)
            {
                return filter;
            }
        }
        if (exception) { throw new Exception(a.cz.늏닍() + name); }
        return null;
    }

    private static void InitializeFilters()
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        filters.Clear();
        foreach (Type type in assembly.GetExportedTypes())
        {
            // Any non-abstract subclass at any depth is registered, one instance each.
            if (type.IsSubclassOf(typeof(AetrFilter)) && !type.IsAbstract)
            {
                filters.Add((AetrFilter)Activator.CreateInstance(type));
            }
        }
    }
    #endregion

    #region Messages

    /// <summary>
    /// Holds one prototype instance per message type; callers get fresh instances through
    /// CreateMessage and SeznamManualnichPoruseni.
    /// </summary>
    private static List<AetrMessage> messages = new List<AetrMessage>();

    public static List<AetrMessage> Messages
    {
        get { Inicializace(); return messages; }
    }

    public static void InitializeMessages()
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        messages.Clear();
        foreach (Type type in assembly.GetExportedTypes())
        {
            if (type.IsSubclassOf(typeof(AetrMessage)) && !type.IsAbstract)
            {
                messages.Add((AetrMessage)Activator.CreateInstance(type));
            }
        }
    }

    /// <summary>
    /// Returns new instances of message types marked with AetrManualMessageAttribute, also when the
    /// mark is inherited, whose range PLATNOST_OD to PLATNOST_DO contains the date with both ends
    /// inclusive.
    /// </summary>
    public static AetrMessage[] SeznamManualnichPoruseni(DateTime platnostKDatu)
    {
        Inicializace();
        List<AetrMessage> result = new List<AetrMessage>();
        foreach (AetrMessage message in AetrManager.Messages)
        {
            object[] attrs = message.GetType().GetCustomAttributes(typeof(AetrManualMessageAttribute), true);
            if ((attrs != null) && (attrs.Length > 0))
            {
                AetrMessage um = (Activator.CreateInstance(message.GetType()) as AetrMessage);
                if ((um != null) && (platnostKDatu >= um.PLATNOST_OD) && (platnostKDatu <= um.PLATNOST_DO))
                {
                    result.Add(um);
                }
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// Creates a fresh instance of the first registered message type with this ID, so callers never
    /// share the prototype; an unknown ID throws.
    /// </summary>
    public static AetrMessage CreateMessage(string ID)
    {
        Inicializace();
        foreach (AetrMessage m in AetrManager.Messages)
        {
            if (m.ID == ID)
            {
                return Activator.CreateInstance(m.GetType()) as AetrMessage;
            }
        }
        throw new Exception(a.cz.늏뉵() + ID + a.cz.늏뉦());
    }
    #endregion
}

public class AetrDriverInfo : ICloneable
{
    public object ExtData;
    public string DriverName = string.Empty;

    /// <summary>
    /// Copies the fields, but ExtData stays shared between original and clone; DriverName must not
    /// be null or the clone throws.
    /// </summary>
    public object Clone()
    {
        AetrDriverInfo result = MemberwiseClone() as AetrDriverInfo;
        result.DriverName = DriverName.Clone() as string;
        result.ExtData = ExtData;
        return result;
    }
}
