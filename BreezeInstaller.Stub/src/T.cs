namespace BreezeInstaller.Stub
{
    /// <summary>
    /// Ids of the messages in Texts; the members are the keys of Texts.English.
    /// </summary>
    internal enum T
    {
        WindowTitle, Install, Upgrade, Uninstall, Cancel, Exit, Run, AllUsers, Error, InstallFailed, UninstallFailed,
        Completed, WaitingForAdmin, FilesInUseTitle, FilesInUse, AndMore, CloseAndRetry, PreviousTitle, PreviousFound,
        PreviousRemove, UninstallTitle, UninstallConfirm, Uninstalling, UninstallDone, CompleteTitle, StatusLocked,
        StatusExisting, StatusFolder, StatusExtract, StatusDesktop, StatusStartMenu, StatusRegister, StatusAssoc,
        StatusPath, StatusUninstaller, StatusRemovingPrevious, StatusRemovingVersion, ErrRemovalFailed,
        ErrUninstallerNotFinished, ErrNoConfig, AlsoInstall, StatusPrerequisite, PrerequisiteFailed, PrerequisiteManual
    }
}
