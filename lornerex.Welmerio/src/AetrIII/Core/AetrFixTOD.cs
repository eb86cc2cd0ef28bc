namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>How a correction treats the weekly rest (TOD) it covers.</summary>
    public enum AetrFixTOD
    {
        x_nemenit,
        N_nepouzivat,
        P_pomocny,
        T_tydenni,
        C_ctyrtydenni_storno,
        S_ctyrtydenni_staty
    }
}
