/*
 * Loads driver norms from the database and pushes them into an Aetr instance's NormyRidice. It
 * does this through a begin / item / end sequence. One instance keeps the last loaded array, keyed
 * by driver id and control id, so repeated calls for the same pair skip the database. The uncached
 * overloads and the static helper always query through a caller-supplied commander.
 */
using System;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core.PCSCCards;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicNormy
{
    private long _idRidici = 0L;

    private long _idKontrola = 0L;
    private bbNORMY_RIDICU[] _normy;

    /// <summary>
    /// Clearing _normy is enough to force the next cached load to query again, because the cache is
    /// only reused while _normy is non-null.
    /// </summary>
    public void AetrNormyResetCasch()
    {
        _idRidici = 0L;
        _normy = null;
    }

    /// <summary>
    /// LoadBegin must come before the items and LoadEnd after them. An empty array still produces a
    /// begin/end pair.
    /// </summary>
    public void AetrLoadConfig(Aetr aetr, bbNORMY_RIDICU[] nrm)
    {
        aetr.NormyRidice.LoadBegin();
        foreach (var item in nrm)
            aetr.NormyRidice.LoadItem(item.ID_NORMY_RIDICU, item.CAS, item.SKUPINA, item.KOD_NORMY, item.CASOVE_PASMO);
        aetr.NormyRidice.LoadEnd();
    }

    /// <summary>
    /// A change in either id drops the cache. The ids are stored only after Load returns, so a
    /// failed query leaves _normy null and the next call tries again.
    /// </summary>
    public void AetrNormyCashedLoad(bbDBAppInfo info, Aetr aetr, long ID_RIDICI, long ID_KONTROLA)
    {
        if (ID_RIDICI != _idRidici)
            _normy = null;
        if (ID_KONTROLA != _idKontrola)
            _normy = null;

        if (_normy == null)
        {
            var cmd = info.Database.CreateCommander();
            try
            {
                _normy = bbNORMY_RIDICU.Load(cmd, ID_RIDICI, ID_KONTROLA);
                _idRidici = ID_RIDICI;
                _idKontrola = ID_KONTROLA;
            }
            finally
            {
                cmd.Dispose();
            }
        }

        AetrLoadConfig(aetr, _normy);
    }

    public void AetrNormyLoad(bbDBCommander cmd, Aetr aetr, long ID_RIDICI, long ID_KONTROLA)
    {
        var nrm = bbNORMY_RIDICU.Load(cmd, ID_RIDICI, ID_KONTROLA);
        AetrLoadConfig(aetr, nrm);
    }

    public void AetrNormyLoad(bbDBCommander cmd, Aetr aetr, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI,
        long ID_KONTROLA)
    {
        var nrm = bbNORMY_RIDICU.Load(cmd, ID_RIDICI, ID_KONTROLA);
        AetrLoadConfig(aetr, nrm);
    }

    /// <summary>
    /// The parameters are in the order control then driver, the reverse of the instance overloads.
    /// A fresh Aetr is built only to carry the loaded norms out.
    /// </summary>
    public static AetrNormyRidice LoadNormyRidice(bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI)
    {
        var aetr = new Aetr();
        var nrmAetr = new bbDataIVRidicNormy();
        nrmAetr.AetrNormyLoad(cmd, aetr, ID_RIDICI, ID_KONTROLA);
        return aetr.NormyRidice;
    }
}
