/*
 * Fetches import files from an SFTP server through SSH.NET, as the SFTP variant of bbImporter.
 * GetFiles opens one connection, checks that the import path exists and walks it with
 * ListDirectoryRecursive. That walk applies the same extension, date and size filters as the local
 * importer. ReadFileData opens a separate connection for each file and downloads it into memory.
 */
using Renci.SshNet;
using System.IO;
using System.Threading.Tasks;
using lornerex.App;
using lornerex.DBII;

using lornerex.Extensions;
using System;
using System.Collections.Generic;


namespace lornerex.Welmerio.Services.Import
{
	public class bbImporter_SFTP : bbImporter
	{
        public static bbVersionText v000 = new bbVersionText("1.0.0", a.cz.뉪늢());

		public bbImporter_SFTP(bbImportItem item) : base(item)
		{
		}

		protected override Task<List<bbImportFileInfo>> GetFiles(bbDBCommander cmd, bbAppProgress_ths progress, DateTime startDate)
		{
			var files = new List<bbImportFileInfo>();

			try
			{
				using (var sftp = new SftpClient(this.Item.SftpServer, this.Item.SftpPort, this.Item.SftpUserName, this.Item.SftpPassword))
				{
					sftp.Connect();

					if (!sftp.Exists(this.Item.ImportPath))
					{
						progress.WriteWarning(this.Item.Name + a.cz.뉪님() + Item.ImportPath + a.cz.뉪뉷(), ConsoleColor.Yellow);
						sftp.Disconnect();
						return Task.FromResult(files);
					}

					ListDirectoryRecursive(sftp, this.Item.ImportPath, startDate, progress, files);

					sftp.Disconnect();
				}
			}
			catch (Exception ex)
			{
				// Any connection or listing error is logged, and the files gathered before the
				// error are still returned, so a partial listing can go on to be imported.
				progress.WriteError(this.Item.Name + a.cz.뉪닃() + ex.Message, null, ConsoleColor.Red);
			}

			return Task.FromResult(files);
		}

		private void ListDirectoryRecursive(SftpClient client, string currentPath, DateTime startDate, bbAppProgress_ths progress, List<bbImportFileInfo> files, int depth = 0)
		{
			// Depth counts levels below the import path, which is depth 0. At depth 21 the walk
			// stops for that branch only and warns; other branches continue.
			if (depth > 20)
			{
				// Safety limit: Recursive search does not support more than 20 levels
				progress.WriteWarning(this.Item.Name + a.cz.뉪닇() + currentPath + a.cz.뉪닣(), ConsoleColor.Yellow);
				return;
			}

			var listing = client.ListDirectory(currentPath);
			foreach (var entry in listing)
			{
				// Skips two fixed names before any other check, so they are never recursed into or
				// imported.
				if (entry.Name == a.cz.뉸뉽() || entry.Name == a.cz.뉪늀()) continue;

				if (entry.IsDirectory)
				{
					// Without RecursiveSearch, subdirectories are ignored and only files directly
					// in the import path count.
					if (this.Item.RecursiveSearch)
					{
						ListDirectoryRecursive(client, entry.FullName, startDate, progress, files, depth + 1);
					}
					continue;
				}

				var name = entry.Name;
				var ext = Path.GetExtension(name);

				if (this.IsSupportedExtension(ext))
				{
					var date = entry.LastWriteTimeUtc;
					// Same whole-second rule as the local importer: a file must be strictly newer
					// than startDate.
					if (date.StartOfTheSecond() <= startDate.StartOfTheSecond()) continue;

					if (entry.Length > 1048576)
					{
						progress.WriteWarning(a.cz.뉪니() + name + a.cz.뉪늈() + entry.Length + a.cz.뉪뉾(), ConsoleColor.Yellow);
					}
					else
					{
						files.Add(new bbImportFileInfo
						{
							FullPath = entry.FullName,
							Name = name,
							Date = date,
							Size = entry.Length
						});
					}
				}
			}
		}

		protected override Task<byte[]> ReadFileData(bbImportFileInfo info)
		{
			// Each call opens and closes its own connection, so reading n files makes n
			// connections in addition to the one used for listing.
			using (var sftp = new SftpClient(this.Item.SftpServer, this.Item.SftpPort, this.Item.SftpUserName, this.Item.SftpPassword))
			{
				sftp.Connect();
				using (var ms = new MemoryStream())
				{
					sftp.DownloadFile(info.FullPath, ms);
					sftp.Disconnect();
					return Task.FromResult(ms.ToArray());
				}
			}
		}
	}
}
