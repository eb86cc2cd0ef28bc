/*
 * Wraps one stored driver-card row, gives locked access to its fields, and saves or deletes it
 * through the company's database. Each downloaded card file is stored as a separate data row. The
 * download dates drive both the next scheduled download and the reported data state.
 */
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using lornerex.App.Web;
using lornerex.App;
using System.Security.Cryptography;
using System.ComponentModel;
using Renci.SshNet; 



using lornerex.App;





namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
	public class bbDBRIIIKarta_ths: IComparable<bbDBRIIIKarta_ths>
	{
		/// <summary>
		/// Serializes reads and writes of _DBKARTA and its saves to the database.
		/// </summary>
		private readonly object SLOCK = new();
		private readonly bbAppProgress_ths _LOG;
		private readonly bbDBRIIIFirma_ths _FIRMA;
		private bool _ENABLED;
		private lornerex.Welmerio.Objects.bbDBRIII_KARTA _DBKARTA;


		[Browsable(false)] public bbAppProgress_ths LOG => _LOG;
		public bbDBRIIIFirma_ths Firma => _FIRMA;
		internal bbDB DB => _FIRMA.DB();

		public bool Enabled
		{
			get { lock (SLOCK) return _ENABLED; }
			set { lock(SLOCK) _ENABLED = value; }
		}
		public bbDBRIIIDataState DataState
		{
			get
			{
				// If the next download was due on the 1st at midnight, the state is ok until the
				// 9th at midnight, missing after that, and error after the 17th at midnight.
				var x = NEXT_CARD_DOWNLOAD;
				if (x.AddDays(16) < DateTime.UtcNow)
				{
					return bbDBRIIIDataState.error;
				}
				else if (x.AddDays(8) < DateTime.UtcNow)
				{
					return bbDBRIIIDataState.missing;
				}
				return bbDBRIIIDataState.ok;
			}
		}

		public bbDBRIIIKarta_ths(bbDBRIIIFirma_ths firma, bbDBRIII_KARTA dbKarta)
        {
			_LOG = new bbAppProgress_ths(a.cz.늂(), firma.Progress) { Name = dbKarta.CISLOKARTY }; ;
			_FIRMA = firma;
			_DBKARTA= dbKarta;
        }
		public int CompareTo(bbDBRIIIKarta_ths? other)
		{
			// Cards sort by last download, with the oldest-downloaded first.
			return LAST_CARD_DOWNLOAD.CompareTo(other.LAST_CARD_DOWNLOAD);
		}
		public string CISLOKARTY
		{
			get { lock (SLOCK) return _DBKARTA.CISLOKARTY; }
		}
		public string RIDIC
		{
			get { lock (SLOCK) return _DBKARTA.RIDIC; }
		}
		public DateTime LAST_CARD_DOWNLOAD
		{
			get { lock (SLOCK) return _DBKARTA.LAST_CARD_DOWNLOAD; }
		}
		public DateTime NEXT_CARD_DOWNLOAD
		{
			get { lock (SLOCK) return _DBKARTA.NEXT_CARD_DOWNLOAD; }
		}
		[Browsable(false)] public long ID_DBRIII_KARTA
		{
			get { lock (SLOCK) return _DBKARTA.ID_DBRIII_KARTA; }
		}
		[Browsable(false)] public bool IGNORE
		{
			get { lock(SLOCK) return _DBKARTA.IGNORE; }
			set { lock(SLOCK) _DBKARTA.IGNORE = value; }
		}

		public void DBUpdate()
		{
			lock (SLOCK)
			{
				using (var cmdr = DB.CreateCommander())
				{
					// An ID of zero means the row has not been stored yet, so it is inserted;
					// otherwise the existing row is updated.
					if (_DBKARTA.ID_DBRIII_KARTA == 0)
					{
						cmdr.Insert(_DBKARTA);
					}
					else
					{
						cmdr.Update(_DBKARTA, true);
					}
				}
			}
			LOG.WriteMessage(a.cz.닒(), ConsoleColor.White);
		}
		public void DBDelete()
		{
			lock (SLOCK)
			{
				using (var cmdr = DB.CreateCommander())
				{
					cmdr.DeleteCascade(_DBKARTA);
				}
			}
			LOG.WriteMessage(a.cz.뉮(), ConsoleColor.White);
		}
		public DateTime NextCardDownload(DateTime lastCardDownload)
		{
			// Downloads are due on the 7th, 14th and 21st and on the 1st of the next month: a
			// download on the 10th gives the 14th, a download on the 7th gives the 14th, and the
			// 25th gives the 1st of the following month.
			var ld = bbDateTime.StartOfTheDay(lastCardDownload);
			if(ld.Day < 7) { return new DateTime(ld.Year, ld.Month, 7); }
			if (ld.Day < 14) { return new DateTime(ld.Year, ld.Month, 14); }
			if (ld.Day < 21) { return new DateTime(ld.Year, ld.Month, 21); }
			return bbDateTime.StartOfTheMonth(ld).AddMonths(1);
		}


		public void LoadData(byte[] bindata, string filename, string ridic, DateTime lastCardDownload)
		{
			lock (SLOCK)
			{
				// Only a newer download moves the dates forward, so loading an older file never
				// pulls the schedule back.
				if(_DBKARTA.LAST_CARD_DOWNLOAD < lastCardDownload)
				{
					_DBKARTA.LAST_CARD_DOWNLOAD = lastCardDownload;
					_DBKARTA.NEXT_CARD_DOWNLOAD = NextCardDownload(lastCardDownload);
				}
				if (_DBKARTA.RIDIC == null || _DBKARTA.RIDIC != ridic) { _DBKARTA.RIDIC = ridic; }
				// New data clears the ignore flag.
				_DBKARTA.IGNORE = false;

				// Saves the card row before its data row is inserted; the nested lock in DBUpdate
				// is fine because C# locks are re-entrant on the same thread.
				DBUpdate();

				var upd = new bbDBRIII_KARTA_DATA();
				upd.ID_DBRIII_KARTA = ID_DBRIII_KARTA;
				upd.ID_DBRIII_FIRMA = Firma.ID_DBRIII_FIRMA;
				// The data row records the download time that was passed in, even when it is older
				// than the card's stored last download.
				upd.DAT_DOWNLOAD = lastCardDownload;
				upd.FILENAME = filename;
				upd.DATA = bindata;

				using (var cmdr = DB.CreateCommander())
				{
					cmdr.Insert(upd);
				}
				LOG.WriteMessage(a.cz.늷() + filename + a.cz.늃(), ConsoleColor.White);
			}
		}
	}
}
