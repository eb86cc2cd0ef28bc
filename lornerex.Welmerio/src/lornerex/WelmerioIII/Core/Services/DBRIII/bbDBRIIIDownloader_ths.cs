/*
 * Runs a background loop that, every ten seconds while the company is in download mode, finds the
 * card reader holding the company card and fills a bounded queue of vehicles from Firma. It then
 * reads each queued vehicle's current state from the server and downloads data for at most one of
 * them per cycle. The queue, status text and flags are shared with other threads and are touched
 * only under SLOCK. Vehicles move through the waiting, downloading and sleeping states, and a
 * failure puts a vehicle back to sleeping with a next-download time that grows with its error
 * count.
 */
using System.Data.SqlTypes;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.App.Web;
using lornerex.App;
using System.Security.Cryptography;

using System.Linq;

namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
	public class bbDBRIIIDownloader_ths : bbBackgroundTask_ths
	{
		/// <summary>
		/// Guards every mutable field below and the request queue, because the background loop and
		/// outside callers reach them from different threads.
		/// </summary>
		private readonly object SLOCK = new();
		private bbHttpSharedClient DIGITACH_DOWNLOAD_TRAY;
		private bbHttpSharedClient DIGITACH_INFO_TRAY;
		public bbDBRIIIFirma_ths Firma => _FIRMA;
		private bbDBRIII_Commander _MANAGER;
		internal bbDBRIII_Commander Commander => _MANAGER;
		private readonly bbDBRIIIFirma_ths _FIRMA;
		private string _STATE = a.cz.닑();
		private bool _ISDOWNLOADING;
		private string _READERNAME;
		/// <summary>
		/// Caps how many vehicles LoadCars may hold in the queue at once.
		/// </summary>
		private int _MAXREQUESTS = 4;
		private List<bbDBRIIIVozidlo_ths> _REQUESTS = new();
		private bbDBRIIISystemState _SSTATE;
		public string State
		{
			get { lock (SLOCK) return _STATE; }
			set { lock (SLOCK) _STATE = value; }
		}
		public bool IsDownloading
		{
			get { lock (SLOCK) return _ISDOWNLOADING; }
			set { lock (SLOCK) _ISDOWNLOADING = value; }
		}
		public int MaxRequests
		{
			get{ lock (SLOCK) return _MAXREQUESTS; }
			set { lock (SLOCK) _MAXREQUESTS = value; }
		}
		public string CardReaderName
		{
			get { lock (SLOCK) return _READERNAME; }
			set { lock (SLOCK) _READERNAME = value; }
		}
		public bbDBRIIISystemState SystemState
		{
			get { lock (SLOCK) return _SSTATE; }
			private set { lock (SLOCK) _SSTATE = value; }
		}

		public bbDBRIIIDownloader_ths(bbDBRIIIFirma_ths firma) : base(a.cz.닉(), firma.Progress)
		{
			_FIRMA = firma;
			DIGITACH_DOWNLOAD_TRAY = new bbHttpSharedClient(a.cz.뉪());
			DIGITACH_INFO_TRAY = new bbHttpSharedClient(a.cz.늣());
			// The commander gets both HTTP clients and this task's progress log, and performs the
			// actual server reads and downloads.
			_MANAGER = new bbDBRIII_Commander(DIGITACH_DOWNLOAD_TRAY, DIGITACH_INFO_TRAY, Progress);
		}
		public bbDBRIIIVozidlo_ths[] GetRequests()
		{
			// Returns a copy, so callers can iterate while the queue keeps changing under the
			// lock.
			lock (SLOCK) return _REQUESTS.ToArray();
		}
		private void AddRequest(bbDBRIIIVozidlo_ths v)
		{
			// A vehicle that is already queued is not added a second time.
			lock (SLOCK) { if (_REQUESTS.IndexOf(v) == -1) _REQUESTS.Add(v); }
		}
		private void RemoveRequest(bbDBRIIIVozidlo_ths v)
		{
			lock (SLOCK) { if (_REQUESTS.IndexOf(v) != -1) _REQUESTS.Remove(v); }
		}
		private int ActiveRequests
		{
			get { lock (SLOCK) return _REQUESTS.Count; }
		}
		/// <summary>
		/// Takes the next vehicle to download off the queue, or returns null when none qualifies.
		/// </summary>
		private bbDBRIIIVozidlo_ths? GetRequest()
		{
			lock (SLOCK)
			{
				bbDBRIIIVozidlo_ths? ret = null;

				foreach(var r in _REQUESTS)
				{
					// A candidate must be ready, must have a refresh value of 80 or less and must
					// have a pending request.
					if(r.IsDownloadReady && r.Refresh <= 80 && !r.Request.IsEmpty)
					{
						if (ret == null) ret = r;
						else
						{
							// Each manual candidate replaces the current pick; a non-manual one
							// replaces it only when its DownloadStart is earlier.
							if (r.Request.IsManualRequest) ret = r;
							else if (r.DownloadState.DownloadStart < ret.DownloadState.DownloadStart) ret = r;
						}
					}
				}
				if (ret != null)
				{
					// Removing the pick under the same lock stops another caller from taking the
					// same vehicle.
					_REQUESTS.Remove(ret);
					ret.DownloadState.State = bbDBRIIIDownloadState_ths.enState.downloading;
				}
				return ret;
			}
		}
		private DateTime NextCall(int LostConnection, bool NoDriverCard)
		{
			if (NoDriverCard)
			{
				return DateTime.UtcNow.AddMinutes(30);
			}
			else
			{
				// Integer arithmetic rounds the wait up to a multiple of five minutes: 3 errors
				// give (9 + 4) / 5 * 5 = 10 minutes, and 1 error gives 5 minutes.
				double q = ((LostConnection * LostConnection) + 4) / 5 * 5;
				return DateTime.UtcNow.AddMinutes(q);
			}
		}
		private void LoadCars()
		{
			// Returns early when the queue is already full, so FindNearestRequest is not called.
			if (ActiveRequests >= MaxRequests) return;
			for(var v = Firma.FindNearestRequest(); v != null && ActiveRequests < MaxRequests; v = Firma.FindNearestRequest())
			{
				v.DownloadState.State = bbDBRIIIDownloadState_ths.enState.waiting;
				// DownloadStart sets the order in GetRequest and starts the 25-minute limit
				// checked in ReadData.
				v.DownloadState.DownloadStart = DateTime.UtcNow;
				AddRequest(v);
			}
		}
		private async Task VehicleDownloader(bbDBRIIIVozidlo_ths v)
		{
			IsDownloading = true;
			try
			{
				Progress.Name = v.Index.ToString(a.cz.닆());
				Progress.WriteMessage(a.cz.뉪늿() + v.Index.ToString(), ConsoleColor.White);
				var request = new ValbevoDataTransferRequest();
				if(!v.Request.IsManualRequest)
				{
					var f = v.Request.PeriodStart;
					var t = v.Request.PeriodEnd;

					var s1 = v.Request.Slot1;
					var s2 = v.Request.Slot2;

					// With no valid period, at least one card slot must be requested; otherwise
					// the vehicle fails at once.
					if ((f <= 0 || t <= 0)) // bez období
					{
						if (!s1 && !s2) throw new Exception(a.cz.뉪뉸());
					}

	
					// A period is used only when both ends are positive, and it also turns on
					// events, technical data and the overview.
					if (f > 0 && t > 0)
					{
						request.SetPeriodRange(f, t);
						request.EventsAndFaults = true;
						request.DetailedSpeed = false;
						request.TechnicalData = true;
						request.Overview = true;
					}
					
					request.CardSlot1 = s1;
					request.CardSlot2 = s2;
				}
				else
				{
					var m = v.Request.ManualRequest ?? throw new Exception(a.cz.뉪늪());
					// nastavit datumovani
					if(m.DayStart > new DateTime(2018, 1, 1) && m.DayEnd < DateTime.UtcNow.AddMonths(1))
					{
						request.SetPeriodStart(m.DayStart);
						request.SetPeriodEnd(m.DayEnd);
					}
					request.Overview = m.Overview;
					request.EventsAndFaults = m.EventsAndFaults;
					request.DetailedSpeed = m.DetailedSpeed;
					request.TechnicalData = m.TechnicalData;
					request.CardSlot1 = m.CardSlot1;
					request.CardSlot2 = m.CardSlot2;
				}
				// The pending request is cleared before the download, so it is used up even if the
				// download then fails.
				v.Request.Clear();

				if(request.IsEmpty) throw new Exception(a.cz.뉪늳());
				await _MANAGER.DOWNLOAD_(CardReaderName, v, request);

				v.DownloadState.State = bbDBRIIIDownloadState_ths.enState.sleeping;
			}
			catch (Exception ex)
			{
				// Errors while saving the error count are swallowed, so the rescheduling below
				// still runs.
				try
				{
					v.ERRORS += 1;
					v.DBUpdate();
				}
				catch { }
				v.DownloadState.State = bbDBRIIIDownloadState_ths.enState.sleeping;
				v.DownloadState.NextDownload = NextCall(v.ERRORS, v.DRIVERCARD_IGNORE);
				Progress.WriteError(a.cz.뉪늕() + ex.Message, null, ConsoleColor.Red);
			}
			Progress.Name = a.cz.늍();
			IsDownloading = false;
		}
		private async Task ReadData(bbDBRIIIVozidlo_ths v)
		{
			try
			{
				// Refreshes the vehicle from the server with the company credentials before
				// deciding whether it can stay queued.
				var sr = await _MANAGER.READ_(Firma.ServerUser, Firma.ServerPassword, v.Index);

				v.UpdateConnectionState(sr.Refresh);
				v.UpdateValue(sr.Value);
				v.UpdateDataMap();
				v.UpdateDownloadRequest();

				if (v.Refresh > 80)
				{
					// A vehicle whose refresh stays above 80 is given 25 minutes from its
					// DownloadStart before it counts as an error.
					if (v.DownloadState.DownloadStart.AddMinutes(25) < DateTime.UtcNow)
					{
						v.ERRORS += 1;
						v.DBUpdate();
						throw new Exception(a.cz.뉪늟());
					}
				}
				if (!v.IsDownloadReady)
				{
					v.ERRORS += 1;
					v.DBUpdate();
					throw new Exception(a.cz.뉪뉽());
				}

				if (v.Request.IsEmpty) throw new Exception(a.cz.뉪뉺());
			}
			catch (Exception ex)
			{
				v.DownloadState.NextDownload = NextCall(v.ERRORS, v.DRIVERCARD_IGNORE);
				// A failed vehicle leaves the queue and sleeps until NextDownload, which frees a
				// slot for LoadCars.
				RemoveRequest(v);
				v.DownloadState.State = bbDBRIIIDownloadState_ths.enState.sleeping;
				Progress.WriteError(a.cz.뉪닝() + v.Index.ToString(a.cz.닆()) + a.cz.뉪늚() + ex.Message, null, ConsoleColor.Red);
			}
		}

		protected override async Task Work()
		{
			while (!Progress.CancelRequest)
			{
				try
				{

					// Outside download mode the loop only reports a warning and waits.
					if (Firma.Mode == bbDBRIIICompanyMode.download)
					{
						await Loader();
					}
					else
					{
						State = a.cz.뉪닊();
						SystemState = bbDBRIIISystemState.warning;
					}
					// Sets the ten-second cycle; an exception skips this wait, is reported as an
					// error state, and the loop runs again.
					await Task.Delay(10000);
				}
				catch (Exception ex)
				{
					SystemState = bbDBRIIISystemState.error;
					State = a.cz.뉪닋() + ex.Message;
					Progress.WriteError(a.cz.뉪늹() + ex.Message, null, ConsoleColor.Red);
				}
			}
			try
			{
				// Runs once after cancellation to report that the loop has stopped.
				Progress.WriteWarning(a.cz.뉪늴(), ConsoleColor.Yellow);

				State = a.cz.뉪늴();
				SystemState = bbDBRIIISystemState.warning;
			}
			catch { }
		}

		private async Task Loader()
		{
			if (Firma.CompanyCardNumber == null || Firma.CompanyCardNumber.Trim() == a.cz.늍())
			{
				var s = a.cz.뉪뉨();
				// The message is written only when it differs from the current state, so the same
				// error is not logged every cycle.
				if (State != s)
				{
					Progress.WriteError(s, null, ConsoleColor.Red);
					State = s;
				}
				SystemState = bbDBRIIISystemState.error;
				return;
			}
			var rn = Firma.FIRMA.Cards.GetCompanyCardReaderName(Firma.CompanyCardNumber);
			if (rn == null)
			{
				var s = a.cz.뉪늌() + Firma.CompanyCardNumber + a.cz.늿뉧();
				if (State != s)
				{
					Progress.WriteError(s, null, ConsoleColor.Red);
					State = s;
				}
				SystemState = bbDBRIIISystemState.error;
				return;
			}
			// The reader name is looked up again on every cycle, so moving the company card to
			// another reader takes effect on the next pass.
			CardReaderName = rn;
			State = CardReaderName + a.cz.뉪늜() + Firma.CompanyCardNumber;
			SystemState = bbDBRIIISystemState.ok;

			// Order matters: fill the queue, refresh every queued vehicle, then download the
			// single best candidate.
			LoadCars();

			await ReadDataTask();

			var v = GetRequest();

			if (v != null)
			{
				await VehicleDownloader(v);
			}
		}

		private async Task ReadDataTask()
		{
			var vs = GetRequests();
			for (int i = 0; i < vs.Length; i++)
			{
				var x = vs[i];
				await ReadData(x);
				// Waits two seconds between server reads for consecutive vehicles.
				await Task.Delay(2000);
			}
		}
	}
}
