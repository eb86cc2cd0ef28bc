namespace lornerex.Welmerio.Objects;

using System;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Data;

/// <summary>
/// Cached statistics per driver, one row per driver by the unique index. A row waits for refresh
/// while DAT_UPDATE_REQUEST is later than DAT_CHANGED.
/// </summary>
[bbDBTable("RIDICI_STATS")]
[bbDBIndex("UQ_RIDICI_STATS_RIDICI", bbDBIndexType.uniqueIndex, "ID_RIDICI")]
public class bbRIDICI_STATS : bbTABLE_BASE, IbbDBIIImportable
{
    private long _ID_RIDICI_STATS;
    private long _ID_RIDICI;
    private byte[] _STATS;
    private DateTime _DAT_CHANGED = DateTime.MinValue;
    private DateTime _DAT_UPDATE_REQUEST = DateTime.MinValue;
    private DateTime _DAT_CLAIM = DateTime.MinValue;
    private DateTime _DAT_DOWNLOAD = DateTime.MinValue;
    private bbRIDIC _RIDIC = new bbRIDIC();

    public object AllreadyExists(bbDBCommander cmd)
    {
        var p = new bbDBSelectParams();
        p.Condition.AndEqualsRef(bbRIDICI_STATS_LNG.ID_RIDICI, ID_RIDICI);
        return cmd.SelectFirst<bbRIDICI_STATS>(p);
    }

    [bbDBFieldIdentity]
    public Int64 ID_RIDICI_STATS
    {
        get { return _ID_RIDICI_STATS; }
        set { _ID_RIDICI_STATS = value; }
    }

    [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_RSTATS_RIDICI", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
    public Int64 ID_RIDICI
    {
        get { return _ID_RIDICI; }
        set { _ID_RIDICI = value; }
    }

    /// <summary>
    /// bbDataIVRidicStats serialized into xml than compressed with td0 packer.
    /// </summary>
    [bbDBFieldValue(true)]
    public byte[] STATS
    {
        get { return _STATS; }
        set { _STATS = value; }
    }

    /// <summary>
    /// Last STATS field changed time.
    /// </summary>
    [bbDBFieldValue(false)]
    public DateTime DAT_CHANGED
    {
        get { return _DAT_CHANGED; }
        set { _DAT_CHANGED = value; }
    }

    /// <summary>
    /// When the read stats was requested. On server side contains record with latest request time.
    /// </summary>
    [bbDBFieldValue(false)]
    public DateTime DAT_UPDATE_REQUEST
    {
        get { return _DAT_UPDATE_REQUEST; }
        set { _DAT_UPDATE_REQUEST = value; }
    }

    /// <summary>
    /// May be not the same as the DAT_CHANGED. This server is actually workerking on this request. This request is considered be close when this time is reached. This is set by the KeyCom or this program itself.
    /// </summary>
    [bbDBFieldValue(false)]
    public DateTime DAT_CLAIM
    {
        get { return _DAT_CLAIM; }
        set { _DAT_CLAIM = value; }
    }

    /// <summary>
    /// When has the STATS been last changed.
    /// </summary>
    [bbDBFieldValue(false)]
    public DateTime DAT_DOWNLOAD
    {
        get { return _DAT_DOWNLOAD; }
        set { _DAT_DOWNLOAD = value; }
    }

    [bbDBJoinedTable("RIDICI")]
    public bbRIDIC RIDIC
    {
        get { return _RIDIC; }
        set { _RIDIC = value; }
    }

    //---------------------------------------------------------
    // STATIC MEMBERS
    //---------------------------------------------------------

    public static bbRIDICI_STATS LoadByID(bbDBCommander cmd, Int64 ID_RIDICI_STATS)
    {
        return (cmd.SelectFirst<bbRIDICI_STATS>(ID_RIDICI_STATS, true, true));
    }

    public static bbRIDICI_STATS LoadByRidic(bbDBCommander cmd, Int64 ID_RIDICI)
    {
        var p = new bbDBSelectParams(true, true);
        p.Condition.AndEqualsRef(bbRIDICI_STATS_LNG.ID_RIDICI, ID_RIDICI);
        return cmd.SelectFirst<bbRIDICI_STATS>(p);
    }

    public static bbRIDICI_STATS[] Load(bbDBCommander cmd, DateTime DAT_CHANGED)
    {
        var p = new bbDBSelectParams(true, true);
        p.Condition.AndGreaterEquals(bbRIDICI_STATS_LNG.DAT_CHANGED, DAT_CHANGED);
        return cmd.Select<bbRIDICI_STATS>(p);
    }

    /// <summary>
    /// Returns the requested record and sets the DAT_CLAIM to CLAIMED[10]
    /// </summary>
    /// <param name="cmd"></param>
    /// <returns></returns>
    public static bbRIDICI_STATS Claim(bbDBCommander cmd)
    {
        // The selection and the claim stamp are committed together. Any failure rolls both back
        // and rethrows.
        cmd.BeginTran();
        try
        {
            var p = new bbDBSelectParams(false, true);
            // Eligible rows have a request newer than their last change and no running claim,
            // meaning DAT_CLAIM is already in the past.
            p.Condition.AndGreater(String.Empty, bbRIDICI_STATS_LNG.DAT_UPDATE_REQUEST, String.Empty, bbRIDICI_STATS_LNG.DAT_CHANGED);
            p.Condition.AndLower(bbRIDICI_STATS_LNG.DAT_CLAIM, DateTime.UtcNow);

            var res = cmd.SelectFirst<bbRIDICI_STATS>(p);
            if (res is not null)
            {
                // A claim lasts ten minutes. Claimed at 12:00 UTC gives DAT_CLAIM 12:10, and Claim
                // skips the row until then.
                res.DAT_CLAIM = DateTime.UtcNow.AddMinutes(10);
                cmd.Update(res, bbRIDICI_STATS_LNG.DAT_CLAIM, bbDBUpdateMode.MarkDatChange);
            }
            // Commits also when no row qualifies, and the result is then null.
            cmd.Commit();
            return res;
        }
        catch
        {
            cmd.Rollback();
            throw;
        }
    }

    public static bbRIDICI_STATS? FindOrCreate(bbDBCommander cmd, long ID_RIDICI)
    {
        cmd.BeginTran();
        try
        {
            var ret = LoadByRidic(cmd, ID_RIDICI);

            if (ret is not null)
            {
                // Nothing was written, so the rollback only ends the transaction.
                cmd.Rollback();
                return ret;
            }

            ret = new bbRIDICI_STATS();
            ret.ID_RIDICI = ID_RIDICI;
            // Old fixed dates together with a current request make a new row eligible for Claim at
            // once: the request is later than the change, and the claim time is already past.
            ret.DAT_CHANGED = new DateTime(2000, 1, 1);
            ret.DAT_UPDATE_REQUEST = DateTime.UtcNow;
            ret.DAT_CLAIM = new DateTime(2000, 1, 1);
            ret.DAT_DOWNLOAD = new DateTime(2000, 1, 1);
            cmd.Insert(ret);
            cmd.Commit();
            return ret;
        }
        catch
        {
            // Any failure, including an insert rejected by the unique index on ID_RIDICI, rolls
            // back and returns null instead of throwing.
            cmd.Rollback();
            return null;
        }
    }

    internal void SaveStats(bbDBCommander cmd, bbDataIVRidicStats stats)
    {
        // Update stats in the loaded database object 
        STATS = stats.Save();
        // With DAT_CHANGED set to now, earlier requests no longer qualify in Claim. Setting
        // DAT_CLAIM to now ends the ten-minute claim early.
        DAT_CHANGED = DateTime.UtcNow;
        DAT_CLAIM = DateTime.UtcNow;

        // save into database
        cmd.Update(this, true);
    }

    public bbDataIVRidicStats? GetStats()
    {
        try
        {
            // Null is returned both when no stats are stored and when the stored bytes fail to
            // load.
            if (STATS is null) return null;

            var ret = new bbDataIVRidicStats();
            ret.Load(STATS);
            return ret;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Requests update asynchronously. Take time before it will be updated.
    /// </summary>
    /// <param name="cmd"></param>
    public static void RequestUpdate(bbDBCommander cmd)
    {
        // No condition is added, so the request time is stamped without narrowing to one driver.
        var cnd = new bbDBSQLCondition();
        cmd.Update<bbRIDICI_STATS>(cnd, bbRIDICI_STATS_LNG.DAT_UPDATE_REQUEST, DateTime.UtcNow);
    }
}
