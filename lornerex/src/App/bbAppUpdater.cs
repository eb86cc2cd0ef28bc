/*
 * Asks an update server whether a newer build exists for the current version and channel, then
 * downloads, checks and launches that build. GetServerInfo sends the clamped current version and
 * the channel taken from the application setting, with the API key header, and maps the reply into
 * a bbAppUpdaterServerInfo. Update takes that info, streams the file into TemporaryDownloadPath,
 * compares its SHA-256 with the server hash when one is given, and starts it. The download folder
 * is the one shared piece of state, guarded by a lock.
 */
using d;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using lornerex.App;
using lornerex.App.Server.Update.API;
using lornerex.App.Web;
using lornerex.IO;

namespace lornerex.App
{
    /// <summary>
    /// Holds the server's reply; string fields start with the same default used when the reply has
    /// no value, and ReleaseDate starts at DateTime.MinValue.
    /// </summary>
    public class bbAppUpdaterServerInfo
    {
        public bool UpdateAvailable;

        public int NewVersion;
        public string FileName = dp.퀣();
        public long FileSize;
        public string FileHash = dp.퀣();
        public string DownloadPath = dp.퀣();
        public string ProductPageAddress = dp.퀣();
        public DateTime ReleaseDate = DateTime.MinValue;
    }

    public class bbAppUpdater
    {
        public static bbVersionText ver001 = new bbVersionText(dp.큌퀮(), dp.큌퀠());
        public static bbVersionText ver002 = new bbVersionText(dp.큌퀝(), dp.큌퀢());
        public static bbVersionText ver003 = new bbVersionText(dp.큌크(), dp.큌퀜());

        public static bbAppSetting<bbAppUpdaterMode> SET_UpdaterApplicationMode = new bbAppSetting<bbAppUpdaterMode>(bbAppSettingsValueContext.APPLICATION, bbAppUpdaterMode.USER);
        public bbAppUpdaterMode UpdaterMode
        {
            get
            {
                // Falls back to USER when the stored setting yields no value.
                return SET_UpdaterApplicationMode.GetValue(bbAppUpdaterMode.USER);
            }
        }

        private const string API_KEY_Hearder_Name = "X-App-Key";

        object objLock = new object();
        private string _TemporaryDownloadPath;

        public bbAppUpdater()
        {
            _TemporaryDownloadPath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
        }

        private static string GetApiKey()
        {
            string apiKey = bbApp.Server.ApiKey;
            // Both the version check and the download call this before any network request, so a
            // missing key stops them with an exception.
            if (string.IsNullOrEmpty(apiKey))
                throw new Exception(dp.큌쿴());
            return apiKey;
        }

        private static bbUpdateChannel GetUpdateChannel()
        {
            var updaterMode = SET_UpdaterApplicationMode.Value;

            // INSIDER and TESTER map to their own channels; USER and any other value fall through
            // to the User channel.
            return updaterMode switch
            {
                bbAppUpdaterMode.INSIDER => bbUpdateChannel.Insider,
                bbAppUpdaterMode.TESTER => bbUpdateChannel.Tester,

                _ => bbUpdateChannel.User
            };
        }

        private static int GetCurrentVersionInt()
        {
            long current = bbApp.Version.Current.Version;
            // Clamps the long version into int range for the request, so 3000000000 becomes
            // int.MaxValue and -5 becomes 0.
            if (current > int.MaxValue)
                return int.MaxValue;
            if (current < 0)
                return 0;
            return (int)current;
        }

        public async Task<bbAppUpdaterServerInfo> GetServerInfo()
        {
            var client = new bbHttpSharedClient(dp.쿵큁());
            var checkUpdate = new CheckUpdate_Request
            {
                CurrentVersion = GetCurrentVersionInt(),
                Channel = GetUpdateChannel()
            };

            var headers = new Dictionary<string, string>
            {
                { API_KEY_Hearder_Name, GetApiKey() }
            };

            // Each call reaches the server; nothing is cached here, so CheckUpdate and a later
            // Update use separate replies unless the caller passes this info along.
            var res = await lornerex.App.Server.Update.API.Controller.CheckUpdate.CallAsync(client, checkUpdate, headers);

            var info = new bbAppUpdaterServerInfo
            {
                UpdateAvailable = res.UpdateAvailable,
                NewVersion = res.Version,

                FileName = res.FileName ?? dp.퀣(),
                FileSize = res.FileSize,
                FileHash = res.FileHash ?? dp.퀣(),

                DownloadPath = res.DownloadUrl ?? dp.퀣(),
                ReleaseDate = res.ReleaseDate,
            };

            if (!string.IsNullOrEmpty(res.ProductPageUrl))
                info.ProductPageAddress = new Uri(new Uri(dp.쿵큁()), res.ProductPageUrl).ToString();

            return info;
        }



        public async Task<bbAppUpdaterState> CheckUpdate()
        {
            var info = await GetServerInfo();
            return info.UpdateAvailable == true ? bbAppUpdaterState.NEW_VERSION : bbAppUpdaterState.UP_TO_DATE;
        }



        public async Task Update(bbAppProgress_ths progress, bbAppUpdaterServerInfo info)
        {
            // Returns without error when there is nothing to fetch, so callers need not check
            // first.
            if (info == null || !info.UpdateAvailable || string.IsNullOrEmpty(info.DownloadPath))
                return;

            string DownloadFilePath = Path.Combine(TemporaryDownloadPath, GetUpdateFileName(info.FileName, info.NewVersion));

            // An old file with the same name is removed so File.Create starts empty.
            if (File.Exists(DownloadFilePath))
                File.Delete(DownloadFilePath);

            using (var http = new HttpClient())
            {
                http.BaseAddress = new Uri(dp.쿵큁());
                // No timeout, since a large update may take longer than the HttpClient default of
                // 100 seconds.
                http.Timeout = Timeout.InfiniteTimeSpan;

                using (var request = new HttpRequestMessage(HttpMethod.Get, info.DownloadPath))
                {
                    request.Headers.Add(API_KEY_Hearder_Name, GetApiKey());

                    // ResponseHeadersRead lets the body be streamed to disk with progress instead
                    // of being buffered in memory first.
                    using (var response = await http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                    {
                        if (!response.IsSuccessStatusCode)
                            throw new Exception(dp.큅퀻() + ((int)response.StatusCode) + dp.퀪퀅() + response.ReasonPhrase + dp.큅퀁());

                        // Progress uses Content-Length when the server sends it, or else the size
                        // reported in the update info.
                        long totalBytes = response.Content.Headers.ContentLength ?? info.FileSize;
                        using (var sourceStream = await response.Content.ReadAsStreamAsync())
                        using (var destinationStream = File.Create(DownloadFilePath))
                            await bbWeb.DownloadStream(progress, sourceStream, destinationStream, totalBytes, 1000000);
                    }
                }
            }


            // The hash check runs only when the server gave a hash; with none, the file is
            // launched unchecked.
            if (!string.IsNullOrEmpty(info.FileHash))
            {
                string actualHash;
                using (var sha256 = System.Security.Cryptography.SHA256.Create())
                using (var fs = File.OpenRead(DownloadFilePath))
                    actualHash = BitConverter.ToString(sha256.ComputeHash(fs)).Replace("-", "");

                if (!string.Equals(actualHash, info.FileHash, StringComparison.OrdinalIgnoreCase))
                {
                    // A file that fails the check is deleted before the throw, so it is never
                    // started.
                    File.Delete(DownloadFilePath);
                    throw new Exception(dp.큅쿹());
                }
            }

            bbApp.StartProcess(DownloadFilePath);
        }

        private static string GetUpdateFileName(string serverFileName, int version)
        {
            // Path.GetFileName drops directory parts, so a name like "../x.exe" becomes "x.exe"
            // inside the download folder; invalid characters become '_'.
            string fileName = Path.GetFileName(serverFileName ?? dp.퀣());
            foreach (char invalid in Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(invalid, '_');

            // If nothing usable remains, a name built around the version number is used instead.
            return fileName == dp.퀣() ? dp.큌큙() + version + dp.큌퀫() : fileName;
        }


        /// <summary>
        /// Starts as the user's Internet cache folder, set in the constructor; Update reads it once
        /// when it builds the target path.
        /// </summary>
        public string TemporaryDownloadPath
        {
            get
            {
                lock (objLock)
                {
                    return _TemporaryDownloadPath;
                }
            }
            set
            {
                lock (objLock)
                {
                    _TemporaryDownloadPath = value;
                }
            }
        }


    }
}
