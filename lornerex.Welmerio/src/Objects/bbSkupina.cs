/*
 * Maps the SKUPINA table of named groups, where each name is unique and a group named "all" in any
 * letter case is protected. Insert, Update and Delete enforce these rules before they write.
 * LoadByNazev and FindOrCreate look groups up by name and may add them. UpdateInheritence walks
 * contained groups through SKUPINA_INHERIT, recursing via InheritUp, to copy their drivers and
 * vehicles into a top group and to drop inherited members that are no longer reachable.
 */
namespace lornerex.Welmerio.Objects;

using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;

/// <summary>
/// Vozidlova skupina vozidel a ridicu
/// </summary>
[bbDBTable("SKUPINA")]
[bbDBExportFullMarked()]
public partial class bbSKUPINA : bbTABLE_BASE, IbbDBIIImportable
{
    public static bbVersionText v00 = new(string.Empty, string.Empty);
    public static bbVersionText v01 = new(string.Empty, string.Empty);
    /// <summary>
    /// Compared with the lowercased NAZEV, so this value must stay lowercase for the protection to
    /// hold.
    /// </summary>
    public static string ProtectedGroup = "all";
    private long _ID_SKUPINA = 0;
    private string _NAZEV = string.Empty;
    private string _POZNAMKA = string.Empty;

    /// <summary>
    /// Create deep copey.
    /// </summary>
    /// <returns></returns>
    public new bbSKUPINA Clone() => MemberwiseClone() as bbSKUPINA;

    /// <summary>
    /// Natahne zaznam do teto tabulky
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    public new object AllreadyExists(bbDBCommander cmd)
    {
        // Matches on NAZEV alone; Insert, Update and FindOrCreate all rely on this lookup to keep
        // group names unique.
        var p = new bbDBSelectParams();
        p.Condition.AndEquals(bbSKUPINA_LNG.NAZEV, NAZEV);
        return cmd.SelectFirst<bbSKUPINA>(p);
    }

    [bbDBFieldIdentity()]
    public Int64 ID_SKUPINA
    {
        get { return _ID_SKUPINA; }
        set { _ID_SKUPINA = value; }
    }

    [bbDMCaption("Jméno skupiny")]
    [bbDBFieldValue(20, bbDBStringType.STRING, true)]
    public string NAZEV
    {
        get { return _NAZEV; }
        set { _NAZEV = value; }
    }

    [bbDMCaption("Poznámka")]
    [bbDBFieldValue(255, bbDBStringType.STRING, true)]
    public string POZNAMKA
    {
        get { return _POZNAMKA; }
        set { _POZNAMKA = value; }
    }

    public static bbSKUPINA CheckOrCreateOSGroup(bbDBCommander cmd) => LoadByNazev(cmd, "os", true);

    public void FindOrCreate(bbDBCommander cmd)
    {
        // On a hit the instance takes the existing row's ID instead of inserting, and no other
        // field of that row is copied in, so POZNAMKA keeps this instance's value.
        if (AllreadyExists(cmd) is not bbSKUPINA item)
            cmd.Insert(this);
        else
            ID_SKUPINA = item.ID_SKUPINA;
    }

    public static bbSKUPINA LoadByID(bbDBCommander cmd, Int64 ID_SKUPINA) =>
        cmd.SelectFirst<bbSKUPINA>(ID_SKUPINA, true, true);

    public static bbSKUPINA LoadByNazev(bbDBCommander cmd, string nazev, bool insertNewIfNotExists)
    {
        var p = new bbDBSelectParams(false, true);
        p.Condition.AndEquals(bbSKUPINA_LNG.NAZEV, nazev);
        var ret = cmd.SelectFirst<bbSKUPINA>(p);

        // The non-short-circuit & gives the same result as && on two bools. The insert goes
        // straight to cmd.Insert, so the protected-name and duplicate checks in Insert do not run
        // here.
        if (ret == null & insertNewIfNotExists)
        {
            ret = new bbSKUPINA();
            ret.NAZEV = nazev;
            ret.POZNAMKA = "default";
            cmd.Insert(ret);
        }
        return ret;
    }

    public static object[] Load(bbDBCommander cmd, Int64 ID_WEBGROUP)
    {
        var p = new bbDBSelectParams(false, true);
        return cmd.Select<bbSKUPINA>(p);
    }

    /// <summary>
    /// Pokud jiz existuje - nepridava - je vyhozena vyjimka
    /// </summary>
    /// <param name="cmd"></param>
    public void Insert(bbDBCommander cmd)
    {
        // ToLower makes the check case-insensitive, so "All" and "ALL" are refused as well.
        if (NAZEV.ToLower() == ProtectedGroup) throw new Exception(bbSKUPINA_LNG.ProtectedGroupMessage0 + ProtectedGroup + bbSKUPINA_LNG.ProtectedGroupMessage1);

        if (AllreadyExists(cmd) != null) throw new Exception(bbSKUPINA_LNG.UnableToCreateSkupinaNameAllreadyExists);

        cmd.Insert(this);
    }

    public void Update(bbDBCommander cmd)
    {
        var since_db = LoadByID(cmd, ID_SKUPINA);
        // The stored name, not the new one, is tested against the protected name, and the rename
        // test is case-sensitive, so changing "all" to "All" is refused too.
        if (since_db.NAZEV.ToLower() == ProtectedGroup && since_db.NAZEV != NAZEV)
            throw new Exception(bbSKUPINA_LNG.ProtectedGroupMessage0 + bbSKUPINA_LNG.CannotRename + ProtectedGroup + bbSKUPINA_LNG.IsProtected + bbSKUPINA_LNG.ProtectedGroupMessage2);


        // When the name is unchanged, the name lookup finds this same row, so only a match with a
        // different ID counts as a clash.
        if (AllreadyExists(cmd) is bbSKUPINA since_db2 && since_db2.ID_SKUPINA != ID_SKUPINA)
            throw new Exception(bbSKUPINA_LNG.UnableToCreateSkupinaNameAllreadyExists);

        cmd.Update(this, true);
    }

    /// <summary>
    /// Protected groups cannot be deleted and protected group membership cannot be modifed.
    /// </summary>
    /// <param name="cmd"></param>
    public void Delete(bbDBCommander cmd)
    {
        // Checks the in-memory NAZEV, so an instance whose name was changed but not saved is
        // judged by its new name.
        if (NAZEV.ToLower() == ProtectedGroup)
            throw new Exception(bbSKUPINA_LNG.ProtectedGroupMessage0 + ProtectedGroup + bbSKUPINA_LNG.ProtectedGroupMessage1);

        cmd.DeleteCascade(this);
        cmd.Delete(this);
    }

    private static void InheritUp(bbDBCommander cmd, Int64 TOP_SKUPINA_ID, Int64 ID_SKUPINA, List<long> done, List<long> explicitRidice, List<long> explicitVozidla)
    {
        // Marking the group before walking its children means each group is visited once, which
        // ends the recursion even when groups contain each other in a loop.
        done.Add(ID_SKUPINA);
        foreach (var inh in bbSKUPINA_INHERIT.Load(cmd, ID_SKUPINA))
        {
            if (!done.Contains(inh.ID_SKUPINA))
            {
                // own children
                foreach (var rch in bbSKUPINA_RIDICI.Load(cmd, inh.ID_SKUPINA))
                {
                    // Every member of a reachable group is added to the top group with the flag
                    // true. Crossing it off the leftover list keeps it from being removed once the
                    // walk ends.
                    bbSKUPINA_RIDICI.PridejRidice(cmd, TOP_SKUPINA_ID, rch.ID_RIDICI, true);
                    // remove from explicit
                    if (explicitRidice.Contains(rch.ID_RIDICI))
                        explicitRidice.Remove(rch.ID_RIDICI);
                }
                foreach (var vch in bbSKUPINA_VOZIDLA.Load(cmd, inh.ID_SKUPINA))
                {
                    bbSKUPINA_VOZIDLA.PridejVozidlo(cmd, TOP_SKUPINA_ID, vch.ID_VOZIDLA, true);
                    // remove from explicit
                    if (explicitVozidla.Contains(vch.ID_VOZIDLA))
                        explicitVozidla.Remove(vch.ID_VOZIDLA);
                }

                // uploading the otcomes of the child groups to the parent but even saved in the child
                InheritUp(cmd, TOP_SKUPINA_ID, inh.ID_SKUPINA, done, explicitRidice, explicitVozidla);
            }
        }
    }

    public static void UpdateInheritence(bbDBCommander cmd, Int64 ID_SKUPINA)
    {
        var done = new List<Int64>();
        var explicitRidice = new List<Int64>();
        var explicitVozidla = new List<Int64>();

        // Starts from the members currently flagged INHERITED, and InheritUp removes each one that
        // is still reachable; the rest are dropped below. For example, inherited drivers 5 and 7
        // with only 5 still found in a contained group leave 7 to be removed. Members whose flag
        // is false never enter these lists, so they are not removed.
        foreach (var ig in bbSKUPINA_RIDICI.Load(cmd, ID_SKUPINA))
            if (ig.INHERITED) explicitRidice.Add(ig.ID_RIDICI);
        foreach (var iv in bbSKUPINA_VOZIDLA.Load(cmd, ID_SKUPINA))
            if (iv.INHERITED) explicitVozidla.Add(iv.ID_VOZIDLA);

        InheritUp(cmd, ID_SKUPINA, ID_SKUPINA, done, explicitRidice, explicitVozidla);

        // zbytecna rezie hazet to tech uplne extra
        foreach (var ec in explicitRidice) bbSKUPINA_RIDICI.OdeberRidice(cmd, ID_SKUPINA, ec);
        foreach (var vc in explicitVozidla) bbSKUPINA_VOZIDLA.OdeberVozidlo(cmd, ID_SKUPINA, vc);
    }

    public override string ToString()
    {
        return NAZEV;
    }
}
