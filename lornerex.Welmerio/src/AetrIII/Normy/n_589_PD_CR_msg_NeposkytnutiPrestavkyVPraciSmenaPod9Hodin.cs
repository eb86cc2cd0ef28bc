/*
 * Models one missing work-break message: it keeps a length in minutes, passes it through
 * MinToHHMMStr into a localized template for Text, and grades Zavaznost from the same minutes. The
 * time span itself is kept in the inherited CAS_OD and CAS_DO.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy;

public class n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin : n_589_PD_CR_message
{
    public override AetrMessage.AetrMessageClass ErrorClass => AetrMessage.AetrMessageClass.PrestavkyVPraci;
    private double _minutDelkySmeny = 0;
    public double MinutDelkySmeny
    {
        get => _minutDelkySmeny;
        set => _minutDelkySmeny = value;
    }
    public n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin()
    {
    }
    /// <summary>
    /// Sets the inherited span and the length. The parameterless constructor leaves the length at
    /// 0, which grades as Mirne.
    /// </summary>
    public n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
    {
        this.CAS_OD = CAS_OD;
        this.CAS_DO = CAS_DO;
        this.MinutDelkySmeny = MinutDelkySmeny;
    }
    public override string Text => AetrUtils.PrepareParams(n_589_PD_CR_LNG.n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny));
    public override AetrMessage.AetrMessageZavaznost Zavaznost
    {
        // Bounds are exclusive upper limits in minutes: under 390 is Mirne, 390 to 419 is Zavazne,
        // and 420 or more is VelmiZavazne. For example, 400 minutes gives Zavazne.
        get => MinutDelkySmeny switch
        {
            < (6 * 60) + 30 => AetrMessage.AetrMessageZavaznost.Mirne,
            < 7 * 60 => AetrMessage.AetrMessageZavaznost.Zavazne,
            _ => AetrMessage.AetrMessageZavaznost.VelmiZavazne,
        };
    }
    public override AetrMessage.AetrMessageType Type => AetrMessage.AetrMessageType.Error;
    public override string Clanek => "";
    public override string Odstavec => "";
    public override string Zakon => n_589_PD_CR_LNG.normaZakonikPrace;
}
