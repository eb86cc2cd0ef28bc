using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Services.Import;

public abstract class bbImporter
{
  /// <summary>
  /// 0x100000 is 1,048,576 bytes.
  /// </summary>
  public const int MAX_LENGTH = 0x100000;

  protected bbImportItem Item { get; private set; }

  protected bbImporter(bbImportItem item)
  {
    Item = item;
  }

  // The importer finds a list of supported files
  protected abstract Task<List<bbImportFileInfo>> GetFiles(bbDBCommander cmd, bbAppProgress_ths progress, DateTime startDate);

  // The importer loads particular file's content
  protected abstract Task<byte[]> ReadFileData(bbImportFileInfo info);

  /// <summary>
  /// Case-insensitive, with or without the dot: ".CBR" and "fre" both pass.
  /// </summary>
  protected bool IsSupportedExtension(string? extension)
  {
    if (string.IsNullOrEmpty(extension))
      return false;

    var lower = extension.ToLower();
    if (lower.StartsWith(".")) lower = lower.Substring(1);
    if (lower == "cbr") return true;
    if (lower == "fre") return true;
    return false;
  }

  protected virtual void OnFileDone(bbImportFileInfo info, byte[]? data, bool failed, bbAppProgress_ths progress)
  {
  }

  public async Task Process(bbDBCommander cmd, bbAppProgress_ths progress, bbDBAppInfo info, bbCancelRequest token)
  {
    // Read from import config
    var cfg = bbIMPORT_INFO.Read(cmd, Item.GUID);

    // Mark the start of this import
    cfg.LAST_IMPORT_START_UTC = DateTime.UtcNow;

    // Let's have the start date as last import date minus added safety overlap
    var startDate = cfg.LAST_IMPORT_FILE_DATE_UTC.AddSeconds(-Item.SafetyOverlapSec);

    // Leave certain count of history when starting from empty config
    var minDate = DateTime.UtcNow.AddSeconds(-Item.MaximumHistorySec);
    // The start never goes further back than MaximumHistorySec before now, whatever the stored
    // date.
    if (minDate > startDate)
      startDate = minDate;

    progress.WriteMessage($"Importing files starting from {startDate}");

    // Provide list of all files
    var files = await GetFiles(cmd, progress, startDate);

    // Sort them
    files.Sort();

    var ok = 0;
    var ko = 0;
    var fail = 0;
    var index = 0;
    var anyFailed = false;

    // Cancellation is checked only between files, so a running download and save finish first.
    foreach (var file in files)
    {
      if (token.IsCanceled)
        break;

      ++index;
      progress.WriteProgress($"Processing {file.Date}: {file.Name}", 0, files.Count, index, ConsoleColor.DarkYellow);

      byte[]? content = null;

      try
      {
        // The stored date moves forward only for skipped or saved files, and no more after a failure;
        // it is persisted only after the loop.

        // Check if this file was already imported
        if (bbIMPORT_HISTORY.Exists(cmd, file.Name))
        {
          progress.WriteWarning($"File '{file.Name}' was already done", ConsoleColor.Yellow);
          ++ko;
          if (!anyFailed) cfg.LAST_IMPORT_FILE_DATE_UTC = file.Date;
          OnFileDone(file, null, false, progress);
          continue;
        }

        // Obtain file content. This may last long
        content = await ReadFileData(file);

        // Save the data
        var saveInfo = new bbDkeyDataSaveInfo(info, info.Uzivatel.ID_UZIVATEL, file.Name, content);
        bbDKEYDATA.SaveDataIV(cmd, saveInfo);
        bbIMPORT_HISTORY.Write(cmd, file.Name, false);
        ++ok;
        if (!anyFailed) cfg.LAST_IMPORT_FILE_DATE_UTC = file.Date;
        OnFileDone(file, content, false, progress);
      }
      catch (Exception error)
      {
        // If we read file content, then mark it as fail
        if (content != null)
          bbIMPORT_HISTORY.Write(cmd, file.Name, true);

        ++fail;
        anyFailed = true;

        progress.WriteWarning($"File '{file.Name}' failed: {error.Message}", ConsoleColor.Yellow);
        OnFileDone(file, content, true, progress);
      }
    }

    // Write config
    cfg.LAST_IMPORT_END_UTC = DateTime.UtcNow;
    bbIMPORT_INFO.Write(cmd, cfg);

    // Write message
    progress.WriteMessage($"{Item.Name}: processing done: OK: {ok} / KO: {ko} / FAIL: {fail} - Last: {cfg.LAST_IMPORT_FILE_DATE_UTC}");
  }
}
