/*
 * Writes stored data files for the chosen ridici and vozidla entries of one web group, within a
 * time range, into a folder on disk as a background task. Work first makes sure the base folder
 * exists, then exports each ridici entry through ExportRidic and each vozidla entry through
 * ExportVozidlo. Each of those loads its record, picks a target folder and writes every matching
 * bbDKEYDATA item under its FILENAME. A failure for one entry is logged and the loop moves on to
 * the next.
 */
using System;
using System.Threading.Tasks;
using lornerex.App;
using lornerex.DBII;
using System.IO;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Services
{
	public class bbgExport : bbBackgroundTask_ths
	{
		/// <summary>
		/// ID_WEBGROUP and the range CAS_OD to CAS_DO are passed unchanged to every lookup and
		/// load. ridici and vozidla must not be null, because Work iterates both.
		/// </summary>
		public bbgExport(bbDBCommander cmd, long ID_WEBGROUP, string path, bool createFolder, bool mergeData, DateTime CAS_OD, DateTime CAS_DO, string[] ridici, string[] vozidla) 
			: base("Export", null) 
		{
			_cmd = cmd;
			_path = path;
			_createFolder = createFolder;
			_mergeData = mergeData;
			_casOd = CAS_OD;
			_casDo = CAS_DO;
			_ridici = ridici;
			_vozidla = vozidla;
			_idWebGroup = ID_WEBGROUP;
		}

		private void ExportRidic(string ident)
		{
			bbRIDIC ridic = bbRIDIC.LoadByIDENT(_cmd, ident, _idWebGroup);
			if (ridic == null)
			{
				throw new Exception("Group with IDENT: " + ident + " was not found!");
			}

			var targetPath = _path;

			// With mergeData, every record writes straight into _path. Otherwise each record gets
			// its own subfolder, named from IDENT and STR_RIDIC and passed through
			// GetSafeFilename.
			if (!_mergeData)
			{
				targetPath = Path.Combine(_path, bbString.GetSafeFilename(ridic.IDENT + "_" + ridic.STR_RIDIC));
			}

			base.Progress.WriteMessage("Writting to path: " + targetPath, ConsoleColor.White);

			if (!Directory.Exists(targetPath))
			{
				Directory.CreateDirectory(targetPath);
			}

			// File.WriteAllBytes overwrites existing files, so items sharing a FILENAME replace
			// one another. This can happen across records when mergeData puts them all in one
			// folder.
			foreach (var item in bbDKEYDATA.Load(_cmd, _idWebGroup, _casOd, _casDo, ridic.ID_RIDICI, 0L, a.cz.늘(), 0))
			{
				string fileName = Path.Combine(targetPath, item.FILENAME);
				byte[] data = item.GetDataFile(_cmd);
				File.WriteAllBytes(fileName, data);
				base.Progress.WriteMessage(fileName, ConsoleColor.White);
			}
		}

		private void ExportVozidlo(string spz)
		{
			bbVOZIDLO vozidlo = bbVOZIDLO.LoadBySPZ(_cmd, spz, _idWebGroup);
			if (vozidlo == null)
			{
				throw new Exception("Vehicle with SPZ: " + spz + " was not found!");
			}

			var targetPath = _path;

			if (!_mergeData)
			{
				targetPath = Path.Combine(_path, bbString.GetSafeFilename(vozidlo.SPZ));
			}

			base.Progress.WriteMessage("Writting to path: " + targetPath, ConsoleColor.White);

			if (!Directory.Exists(targetPath))
			{
				Directory.CreateDirectory(targetPath);
			}

			// Here the ridici ID is 0L and the vehicle ID is set, which mirrors ExportRidic's
			// call, where the vehicle ID is 0L.
			foreach (var item in bbDKEYDATA.Load(_cmd, _idWebGroup, _casOd, _casDo, 0L, vozidlo.ID_VOZIDLA, a.cz.늦(), 0))
			{
				string fileName = Path.Combine(targetPath, item.FILENAME);
				byte[] data = item.GetDataFile(_cmd);
				File.WriteAllBytes(fileName, data);
				base.Progress.WriteMessage(fileName, ConsoleColor.White);
			}
		}

		protected override async Task Work()
		{
			base.Progress.WriteBegin("Export Data", ConsoleColor.DarkMagenta);

			if (!Directory.Exists(_path))
			{
				// Only the base folder depends on createFolder. Per-record subfolders are created
				// whenever they are missing.
				if (!_createFolder)
				{
					throw new Exception("Folder was not found! Check \"create folder\" option.");
				}

				Directory.CreateDirectory(_path);
			}

			foreach (var s in _ridici)
			{
				try
				{
					ExportRidic(s);
				}
				catch (Exception e)
				{
					// Catching per entry keeps one missing or failing record from stopping the
					// rest. The exception message goes to the progress log.
					base.Progress.WriteError(a.cz.뉪뉼() + e.Message, null, ConsoleColor.Red);
				}
			}

			foreach (var s in _vozidla)
			{
				try
				{
					ExportVozidlo(s);
				}
				catch (Exception e)
				{
					base.Progress.WriteError(a.cz.뉪뉼() + e.Message, null, ConsoleColor.Red);
				}
			}

			base.Progress.WriteEnd("Export Data done.", ConsoleColor.DarkMagenta);
			// Every step above runs synchronously, so this await only completes the async method.
			await Task.CompletedTask;
		}

		private bbDBCommander _cmd;
		private bool _createFolder;
		private bool _mergeData;
		private string _path;
		private long _idWebGroup;
		private DateTime _casOd;
		private DateTime _casDo;
		private string[] _ridici;
		private string[] _vozidla;
		private object _syncRoot = new object();
	}

}
