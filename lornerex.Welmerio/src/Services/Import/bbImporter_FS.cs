/*
 * Lists the files in a local folder that an import item should fetch and reads their bytes, as the
 * file-system variant of bbImporter. GetFiles keeps only files with a supported extension, a
 * last-write time after startDate and a size within the limit. A missing folder yields a warning
 * and an empty list. ReadFileData then loads each chosen file whole.
 */
using System.IO;
using System.Threading.Tasks;
using lornerex.App;
using lornerex.DBII;

using lornerex.Extensions;
using System;
using System.Collections.Generic;


namespace lornerex.Welmerio.Services.Import
{
	public class bbImporter_FS : bbImporter
	{
		public bbImporter_FS(bbImportItem item) : base(item)
		{
		}

		protected override Task<List<bbImportFileInfo>> GetFiles(bbDBCommander cmd, bbAppProgress_ths progress, DateTime startDate)
		{
			var files = new List<bbImportFileInfo>();

			if (!System.IO.Directory.Exists(this.Item.ImportPath))
			{
				progress.WriteWarning(this.Item.Name + a.cz.뉪뉫() + Item.ImportPath + a.cz.뉪뉷(), ConsoleColor.Yellow);
				return Task.FromResult(files);
			}

			var option = this.Item.RecursiveSearch
				? System.IO.SearchOption.AllDirectories
				: System.IO.SearchOption.TopDirectoryOnly;

			foreach (var path in System.IO.Directory.GetFiles(this.Item.ImportPath, a.cz.뉪닡(), option))
			{
				var name = System.IO.Path.GetFileName(path);
				var ext = System.IO.Path.GetExtension(name);

				var fInfo = new System.IO.FileInfo(path);
				var date = fInfo.LastWriteTimeUtc;


				// Both timestamps pass through StartOfTheSecond before comparing, and only a
				// strictly later result is taken, so a file from the same second as startDate is
				// not fetched.
				if (this.IsSupportedExtension(ext) && date.StartOfTheSecond() > startDate.StartOfTheSecond())
				{
					// Files over 1048576 bytes (1 MiB) are reported as a warning and left out of
					// the list.
					if (fInfo.Length > 1048576)
					{
						progress.WriteWarning(a.cz.뉪니() + name + a.cz.뉪늈() + fInfo.Length + a.cz.뉪뉾(), ConsoleColor.Yellow);
					}
					else
					{
						var info = new bbImportFileInfo();
						info.FullPath = path;
						info.Name = name;
						info.Date = date;
						info.Size = fInfo.Length;
						files.Add(info);
					}
				}
			}

			return Task.FromResult(files);
		}

		protected override async Task<byte[]> ReadFileData(bbImportFileInfo info)
		{
			// Runs the blocking read on the thread pool so that awaiting callers are not blocked
			// while the file loads.
			return await Task.Run(() => File.ReadAllBytes(info.FullPath)); // net48 has no File.ReadAllBytesAsync
		}
	}

}
