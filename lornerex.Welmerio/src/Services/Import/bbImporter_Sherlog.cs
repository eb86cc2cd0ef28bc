/*
 * Feeds the base import loop with items from a remote client and caches downloaded content in a
 * per-item folder on disk. GetFiles lists the cached files first, then any remote items not yet
 * cached, and records each remote item's key under its generated name in _fileKeys. The base class
 * sorts the returned list in place and reads each entry through ReadFileData. That method serves a
 * cached file directly; otherwise it downloads a batch of uncached items starting at the requested
 * entry and writes all of them to the cache. OnFileDone then deletes each cached copy, after
 * copying it to the errors folder when the file failed.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Services.Import;

/// <summary>
/// Sherlog importer:
/// downloads files from the SFTP server through a local store cache and returns them to bbImporter base class.
/// </summary>
public class bbImporter_Sherlog : bbImporter
{
  private const int MAX_BATCH = 20;

  private readonly bbSherlogClient _client;

  private List<bbImportFileInfo> _files = new();

  private readonly Dictionary<string, bbSherlogFileKey> _fileKeys = new();  // map of file name -> original data key (type/id)

  private readonly string _localStore;

  private bool _downloadFailed;  // set after a download failure; remaining uncached files are skipped



  public bbImporter_Sherlog(bbImportItem item)
    : base(item)
  {
    _client = new bbSherlogClient(item.SftpServer, item.SftpUserName, item.SftpPassword);

    // Each import item gets its own cache folder under its GUID, so cached files of different
    // items stay apart.
    _localStore = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
      lornerex.App.bbApp.Environment.AppFolderName,
      v000.DefaultText,
      "LocalStore",
      item.GUID);
  }

  private string CachedPath(string name)
  {
    return Path.Combine(_localStore, name);
  }

  public static bbVersionText v000 = new("01a0cbe6-cb44-4d9f-856e-fa8ec0890ff4", "矿泉水");

  public static string FileName(bbSherlogFileKey key)
  {
    var type = key.Type switch
    {
      1 => "Event",
      2 => "Image",
      _ => key.Type.ToString(),
    };
    // For example, Type 1 with Id 42 gives "SHL~CACHED~Event~42.bin" and Type 3 gives
    // "SHL~CACHED~3~42.bin"; the shape matches the search pattern in GetFiles, so cached files are
    // found again on the next run.
    return $"SHL~CACHED~{type}~{key.Id}.bin";
  }

  protected override async Task<List<bbImportFileInfo>> GetFiles(DBII.bbDBCommander cmd, bbAppProgress_ths progress, DateTime startDate)
  {
    // The same list instance is returned and then sorted by the base class, so the indexes used in
    // ReadFileData follow the sorted order.
    _files = new List<bbImportFileInfo>();
    _fileKeys.Clear();



    // read files already cached in the local store
    try
    {
      if (Directory.Exists(_localStore))
      {
        foreach (var path in Directory.GetFiles(_localStore, "SHL~*~*~*.bin", SearchOption.TopDirectoryOnly))
        {
          var file = new FileInfo(path);
          // A cached entry is dated by the time it was written to disk, not by the remote creation
          // time.
          _files.Add(new bbImportFileInfo
          {
            Name = file.Name,
            FullPath = path,
            Date = file.LastWriteTimeUtc,
            Size = file.Length,
          });
        }
      }

      if (_files.Count > 0)
        progress.WriteMessage($"{Item.Name}: {_files.Count} cached items");
    }
    catch (Exception error)
    {
      progress.WriteError($"{Item.Name}: error while reading local store items: {error.Message}", null, ConsoleColor.Red);
    }



    var have = new HashSet<string>(_files.Select(file => file.Name)); // already loaded files



    // request the available remote files, which aren't loaded yet
    try
    {
      // startDate does not filter anything here; items that were already imported are skipped by
      // the base loop's history check.
      var remote = await _client.AvailableAsync(0);

      foreach (var file in remote)
      {
        var key = file.Key;
        var name = FileName(key);

        // A remote item that is already cached is listed once, from its cached file, and gets no
        // key.
        if (_fileKeys.ContainsKey(name) || have.Contains(name))
          continue; // it's already loaded or cached

        _fileKeys[name] = key;

        _files.Add(new bbImportFileInfo
        {
          Name = name,
          FullPath = name,
          Date = file.CreatedAtUtc,
          Size = file.Size,
        });
      }

      progress.WriteMessage($"{Item.Name}: {_fileKeys.Count} sighted items");
    }
    catch (Exception error)
    {
      // Errors are only logged, so cached files still import when the remote listing fails.
      progress.WriteError($"{Item.Name}: error while reading items: {error.Message}", null, ConsoleColor.Red);
    }



    return _files;
  }

  protected override async Task<byte[]> ReadFileData(bbImportFileInfo info)
  {
    // load all uncached files in a batch

    var path = CachedPath(info.Name);

    if (File.Exists(path))
      return await Task.Run(() => File.ReadAllBytes(path));


    if (_downloadFailed)
      throw new Exception("Downloading of a preceding file failed");


    var keys = new List<bbSherlogFileKey>();

    // IndexOf returns -1 when info is not in the list, so the scan then starts from the first
    // entry.
    for (var index = Math.Max(_files.IndexOf(info), 0); index < _files.Count && keys.Count < MAX_BATCH; index++)
    {
      if (_fileKeys.TryGetValue(_files[index].Name, out var pending) && !File.Exists(CachedPath(_files[index].Name)))
        keys.Add(pending);
    }


    // If this still leaves no key, the download yields nothing for info and the throw at the end
    // reports it.
    if (keys.Count == 0 && _fileKeys.TryGetValue(info.Name, out var fallback))
      keys.Add(fallback);


    List<bbSherlogFile> files;

    try
    {
      files = await _client.DownloadNewAsync(keys);
    }
    catch (Exception error)
    {
      // Later uncached files fail at once, while cached ones are still read from disk.
      _downloadFailed = true;
      var ids = new List<string>();

      foreach (var key in keys)
        ids.Add($"{key.Type}:{key.Id}");

      throw new Exception($"Error while preloading a batch: {error.Message}: {string.Join(", ", ids)}", error);
    }


    Directory.CreateDirectory(_localStore);

    byte[]? result = null;

    foreach (var file in files)
    {
      if (file.Data == null)
        continue;

      var name = FileName(file.Key);

      // Every item in the batch is cached, so the following entries are served from disk without
      // another download.
      await Task.Run(() => File.WriteAllBytes(CachedPath(name), file.Data));

      if (name == info.Name)
        result = file.Data;
    }

    return result ?? throw new Exception($"The content of '{info.Name}' was not extracted from the batch");
  }

  protected override void OnFileDone(bbImportFileInfo info, byte[]? data, bool failed, bbAppProgress_ths progress)
  {
    // remove the cached file; a failed one is kept in the errors folder
    var path = CachedPath(info.Name);

    try
    {
      if (!File.Exists(path))
        return;

      if (failed)
      {
        var target = Path.Combine(bbStorage.ErrorsPath, info.Name);
        // An older copy in the errors folder is overwritten.
        File.Copy(path, target, true);
        progress.WriteWarning("Failed file was copied to " + target, ConsoleColor.Yellow);
      }

      File.Delete(path);
    }
    catch (Exception error)
    {
      progress.WriteError("Error while removing cached file " + path + ": " + error.Message, null, ConsoleColor.Red);
    }
  }
}
