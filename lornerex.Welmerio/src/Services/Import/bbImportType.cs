namespace lornerex.Welmerio.Services.Import
{
    /// <summary>Where an import item takes its files from: a folder, an SFTP server or the Sherlog service.</summary>
    public enum bbImportType
    {
        FileSystem,
        SFTP,
        Sherlog
    }
}
