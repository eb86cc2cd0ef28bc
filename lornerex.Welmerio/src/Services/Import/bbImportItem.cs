/*
 * Describes one configured import source, either a local folder or an SFTP server, with its
 * look-back, overlap, interval and history settings, plus the file entries found in it.
 * bbImportItem copies itself field by field through Assign, which both the copy constructor and
 * Clone use. bbImportFileInfo is one listed file, and these entries sort by date.
 */
using System;
using lornerex.App;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Services.Import
{
	public class bbImportItem
	{
		public string GUID { get; set; }

		public string Name { get; set; }

		[bbDMImportTypeCombo]
		public bbImportType Type { get; set; }

		public string ImportPath { get; set; }

		// SFTP Settings
		public string SftpServer { get; set; }

		public int SftpPort { get; set; }

		public string SftpUserName { get; set; }

		public string SftpPassword { get; set; }

		// Import Intervals
		public int InitialLookbackDays { get; set; }

		public int SafetyOverlapSec { get; set; }

		public int ImportIntervalSec { get; set; }

		public int MaximumHistorySec { get; set; }

		// Recursive search
		public bool RecursiveSearch { get; set; }

		public string ImportIntervalStr
		{
			get
			{
				// An interval of zero or less means the item only runs on demand. Otherwise
				// SecondSpan formats it: for example, 5400 gives one hour part (5400 / 3600 = 1,
				// leaving 1800) and a thirty-minute part.
				if (ImportIntervalSec <= 0) return "manual";
				return new SecondSpan(ImportIntervalSec).ToString();
			}
		}

		public bbImportItem()
		{
			// A new item gets a fresh GUID. Copies made through Assign take the source's GUID
			// instead, so a clone keeps its source's identity.
			GUID = Guid.NewGuid().ToString();
			Name = "New Import";
			Type = bbImportType.FileSystem;
			ImportPath = bbString.Empty;
			SftpServer = bbString.Empty;
			SftpPort = 22;
			SftpUserName = bbString.Empty;
			SftpPassword = bbString.Empty;
			InitialLookbackDays = 7;
			SafetyOverlapSec = 1;
			ImportIntervalSec = 0;
			// 2592000 seconds is 30 days (30 × 86400).
			MaximumHistorySec = 2592000;
			RecursiveSearch = false;
		}

		public bbImportItem(bbImportItem other)
		{
			Assign(other);
		}

		public bbImportItem Clone()
		{
			return new bbImportItem(this);
		}

		public void Assign(bbImportItem other)
		{
			// Every field is copied, GUID included, so the copy and its source compare alike by
			// identity.
			if (other == null) throw new ArgumentNullException(nameof(other));
			GUID = other.GUID;
			Name = other.Name;
			Type = other.Type;
			ImportPath = other.ImportPath;
			SftpServer = other.SftpServer;
			SftpPort = other.SftpPort;
			SftpUserName = other.SftpUserName;
			SftpPassword = other.SftpPassword;
			InitialLookbackDays = other.InitialLookbackDays;
			SafetyOverlapSec = other.SafetyOverlapSec;
			ImportIntervalSec = other.ImportIntervalSec;
			MaximumHistorySec = other.MaximumHistorySec;
			RecursiveSearch = other.RecursiveSearch;
		}
	}

	public class bbImportFileInfo : IComparable<bbImportFileInfo>
	{
		public string Name { get; set; }

		public string FullPath { get; set; }

		public long Size { get; set; }

		public DateTime Date { get; set; }

		public int CompareTo(bbImportFileInfo other)
		{
			// Compares Date only, so sorting puts the oldest file first and treats files with the
			// same timestamp as equal.
			return Date.CompareTo(other.Date);
		}
	}
}
