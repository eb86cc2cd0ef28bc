namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    /// <summary>
    /// Data of a vehicle, card or company: ok, one period missing (shown as requested), or more
    /// missing / overdue (error).
    /// </summary>
    public enum bbDBRIIIDataState
    {
        ok,
        missing,
        error
    }

    /// <summary>
    /// State of the downloader. It stays disabled until the downloader's first pass sets it.
    /// </summary>
    public enum bbDBRIIISystemState
    {
        disabled,
        ok,
        warning,
        error
    }

    public enum bbDBRIIIVozidloConnectionState
    {
        unknow,
        notConfiguredOnServer,
        lost,
        unawailable,
        sleeping,
        awake,
        online
    }

    /// <summary>
    /// download: monitoring is enabled and the company's vehicles are downloaded through the
    /// server; server: the company is only kept on the server.
    /// </summary>
    public enum bbDBRIIICompanyMode
    {
        server,
        download
    }

    public enum bbDBRIIIServerState
    {
        unknown,
        idle,
        ok,
        error
    }
}
