namespace lornerex.Welmerio.Bussiness
{
    /// <summary>Edition and mode the application runs in (bbDBAppInfo.Mode).</summary>
    public enum milaBexMode
    {
        WELMERIO,
        WELMERIO_MAX,
        Large,
        Control,
        Generalita,
        PRO,
        LITE,
        DEMO,
        REAL,
        Cesky,
        Export,
        Load,
        Kondiro
    }
}
