/*
 * Builds a per-control report from its drivers' data, rule (norm) evaluation and messages.
 * MakeReport loads the user and drivers, seeds stored texts on the first run, and calls
 * UpdateReport. DoUpdateReport runs behind a wait window that can be cancelled. For each driver it
 * loads that driver's data for the interval and widens the shared _min/_max range. It also
 * prepares norm results into the _normres fields and collects norm messages and user messages. It
 * then fills the header, an optional driver-name list, the message rows and page two.
 * ActiveItemClicked sends each clickable item to an editor for user texts, control params, dates,
 * the norm combo or a check box, or raises a report event, and then rebuilds.
 */
using System.Drawing;
using System.Collections.Generic;
using System;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
	public class r802OZNALL : milaBexReport
	{
		private bbKONTROLA _k;
		private bbDBAppInfo _info;
		private bbKONTROLAUZIVATEL _user;
		private bbKONTROLARIDICI[] _r;
		private bool _bWasChanges = false;

		AetrIII.Core.AetrMessages _messa = new AetrIII.Core.AetrMessages();
		/// <summary>
		/// The three norm result fields are passed by ref to rXXX.PrepareNorms for every driver,
		/// and DoUpdateReport does not reset them, so their contents persist across rebuilds.
		/// </summary>
		AetrIII.Core.AetrResult _normres;
		Forms.TG_WAIT _wait = new Forms.TG_WAIT();
		AetrIII.Core.AetrResults _normres_u = new AetrIII.Core.AetrResults();
		AetrIII.Core.AetrResults _normres_uu = new AetrIII.Core.AetrResults();
		/// <summary>
		/// _min and _max are reset only in MakeReport. Rebuilds triggered by clicks keep widening
		/// the range found by earlier runs.
		/// </summary>
		DateTime _min = DateTime.MinValue;
		DateTime _max = DateTime.MinValue;
		#region Constructors
		public r802OZNALL()
		{
		}

		public r802OZNALL(bbLng lng)
		{
			InitializeComponents();
		}
		private void InitializeComponents()
		{
			this.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧충());
			this.Template.Localize(this.GetType(), null);
		}
		#endregion

		#region IInfomasterReport Members
		public override string ReportID
		{
			get
			{
				return a.bm.췑췮();
			}
		}

		public override string ReportName
		{
			get
			{
				return (string)REPLNG.stroznamenikrajskemuuradu;
			}
		}

		public override string ReportDescription
		{
			get
			{
				return a.bm.췧춚();
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{

			get
			{
				return new grpExpired();
			}
		}
		public override string[] WorkGroups
		{
			get
			{
				return new string[] { a.bm.츃춚() };
			}
		}
		public override Image ReportIcon
		{
			get
			{
				return global::춧.춌.춆();
			}
		}
		#region Multi language
		protected override bool LanguageEnabledCode(string language)
		{
			return (language == a.bm.췳춟());
		}
		#endregion //Multi language

		#endregion

		#region IInfomasterReport Members

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] {
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Kontrola
				};
			}
		}

		public override void MakeReport(milaBexReportParams reportparams)
		{
			_info = reportparams.Info;
			_k = reportparams.Kontrola;
			_min = DateTime.MinValue;
			_max = DateTime.MinValue;
			using (bbDBCommander com = _info.Database.CreateCommander())
			{
				_user = r9XX.LoadUser(com, _k);
				_r = bbKONTROLARIDICI.Load(com, _k.ID_KONTROLA);
			}
			// An empty marker string under this report's key means the control was never
			// initialised for this report. The user texts are then seeded and the marker is
			// written, so later runs skip this. The stored date is set to the control time only
			// when none exists yet.
			if (_k.Params.GetString(this.ReportID + a.bm.춲췦()) == string.Empty)
			{
				r9XX.FirstInitText(_info, _k, _user, new string[] { a.bm.췗춦(),
				a.bm.췰축(), a.bm.췗춨(), a.bm.췗춈() }, ref _bWasChanges);
				_k.Params.SetString(this.ReportID + a.bm.춲췦(), a.bm.춐());
				if (_k.Params.GetDateTime(this.ReportID + a.bm.춠췝()) == DateTime.MinValue)
				{
					_k.Params.SetDateTime(this.ReportID + a.bm.춠췝(), _k.CAS.ToLocalTime());
				}
			}
			InitializeComponents();
			this.UpdateReport();
		}

		public void UpdateReport()
		{
			try
			{
				// The finally hides the wait window even when DoUpdateReport returns early on
				// cancel or throws.
				DoUpdateReport();
			}
			finally
			{
				_wait.Hide();
			}
		}
		public void DoUpdateReport()
		{
			this.Pages.ClearDocument();
			if (_bWasChanges)
			{
				r9XX.UpdateUser(_info, ref _user, ref _bWasChanges);
			}



			this.AddBlock(a.bm.춺춣());
			this.AddBlock(a.bm.춺춹());
			AetrIII.Core.AetrMessages _all = new AetrIII.Core.AetrMessages();
			AetrIII.Core.AetrMessages _alll = new AetrIII.Core.AetrMessages();
			string _norma = rXXX.FindGroup(this.ReportID, _k);
			string _normausr = _k.Params.GetString(this.ReportID + a.bm.춺츄());
			// Choosing the localized "all norms" entry is stored as an empty string. That makes
			// the loop read messages from _normres_u, and the norm item shows the description
			// built from _normres_uu instead of a single name.
			if (_normausr == (string)REPLNG.normall) _normausr = string.Empty;
			int _cnt = 0;

			using (bbDBCommander com = _info.Database.CreateCommander())
				foreach (bbKONTROLARIDICI _i in _r)
				{
					// _cnt is post-incremented, so the first driver is logged with progress 0 of
					// _r.Length.
					_wait.Log(_i.STR_RIDIC, 0, _r.Length, _cnt++);
					_wait.StornoEnable();
					// Cancelling returns in the middle of the loop, leaving the document with only
					// the blocks added so far.
					if (_wait.STORNO)
					{
						return;
					}
					bbDataIVRidic _da = new bbDataIVRidic();
					_da.Load(com, _i.CAS_OD, _i.CAS_DO, _i.ID_RIDICI, _k.ID_KONTROLA);

					if (_da != null)
					{
						if (_da.Aetr != null)
						{
							bbAETR_NOPRINT.SynchronizeFromDB(com, _i.ID_RIDICI, _k.ID_KONTROLA, _da.Aetr.Messages);
						}

						Common.ReportHelper.ExtendRange(ref _min, ref _max, _i);

						rXXX.PrepareNorms(this, _normausr, _norma, ref _normres, ref _normres_u, _da, _k, ref _normres_uu);
						// Exceptions while collecting messages are swallowed, so a failure for one
						// driver still lets the remaining drivers be processed.
						try
						{
							if (_normausr != string.Empty)
								rXXX.GetMessOnce(_normres, _i.CAS_OD, _i.CAS_DO, ref _all);
							else
								rXXX.GetMessOnce(_normres_u, _i.CAS_OD, _i.CAS_DO, ref _all);
							rXXX.GetMessOnceUser(_da.Aetr, _i.CAS_OD, _i.CAS_DO, ref _alll);
						}
						catch
						{
						}
					}
				}


			// The boolean property of the norm item is true only when more than one norm result
			// was collected.
			if (_normres_uu.Count > 1)
				this.SetValue(a.bm.츃춨(), a.bm.췊(), true);
			else
				this.SetValue(a.bm.츃춨(), a.bm.췊(), false);



			if (_normausr != string.Empty)
				this.SetValue(a.bm.츃춨(), a.bm.췥(), _normausr);
			else
				this.SetValue(a.bm.츃춨(), a.bm.췥(), rXXX.GetNormsDescription(_normres_uu));

			Common.ReportHelper.SetCarrier(this, _k);

			// FillData prints _min and _max, so it must run after the driver loop. With no
			// drivers, both still hold DateTime.MinValue.
			FillData();

			// The driver-name list is added only when the stored flag equals the marker value.
			// ActiveItemClicked toggles that same key through rXXX.XCheck.
			if (_k.Params.GetString(this.ReportID + a.bm.츃츀()) == a.bm.춐())
			{
				this.SetValue(a.bm.츃췠(), a.bm.췥(), a.bm.츃춇());
				this.AddBlock(a.bm.츃츀());
				string _n = a.bm.츃췚();
				string _m = a.bm.췥();
				this.SetValue(_n, _m, GetRees(_r));
			}
			else
			{
				this.SetValue(a.bm.츃췠(), a.bm.췥(), a.bm.츃춮());
			}

			this.AddBlock(a.bm.췧춎());
			// Both message sets are sorted by the same key. Norm messages are written first, then
			// user messages, each in its own row block.
			Array _norma_messa = rXXX.Sort(_all, a.bm.츃춾(), true);
			Array _norma_temper = rXXX.Sort(_alll, a.bm.츃춾(), true);
			foreach (AetrIII.Core.AetrMessage _mess in _norma_messa)
			{
				this.AddBlock(a.bm.춠췬());
				this.SetValue(a.bm.춺춓(), a.bm.췥(), rXXX.StrMess(_mess));
			}
			foreach (AetrIII.Core.AetrMessage _mess in _norma_temper)
			{
				this.AddBlock(a.bm.춠췬());
				this.SetValue(a.bm.춺춓(), a.bm.췥(), rXXX.StrMess(_mess));
			}

			this.AddBlock(a.bm.츃춛());

			this.SetValue(a.bm.췗춒(), a.bm.췥(), _k.Params.GetString(a.bm.췗춒()));

			this.AddBlock(a.bm.췎충());

			UpdatePage2(this, _k);
			r9XX.UserSet(this, _user);
		}
		#endregion
		#region Data
		private void FillData()
		{
			this.SetValue(a.bm.췗췁(), a.bm.췥(), _k.CJ);
			r9XX.SetValue(this, _user, a.bm.췰축());
			r9XX.SetValue(this, _user, a.bm.췗춨());

			r9XX.SetValue(this, _k, new string[] { this.ReportID + a.bm.췗춮(), this.ReportID + a.bm.츃츂(),
												this.ReportID + a.bm.츃췒() });
			r9XX.SetValue(this, _k, new string[] { a.bm.츃춊(), a.bm.츃췲() });
			r9XX.SetValueDateTime(this, _k, a.bm.츃춈());
			r9XX.SetValueDateTime(this, _k, this.ReportID + a.bm.춠췝());

			this.SetValue(a.bm.춺췦(), a.bm.췥(), _k.CAS.ToLocalTime().ToLongDateString());
			this.SetValue(a.bm.츃춑(), a.bm.췥(), _k.CAS.ToLocalTime().ToShortTimeString());
			this.SetValue(a.bm.췗춡(), a.bm.췥(), _k.MISTO_KONTROLY);

			this.SetValue(a.bm.춺춢(), a.bm.췥(), _min.ToShortDateString());
			this.SetValue(a.bm.춺춍(), a.bm.췥(), _max.ToShortDateString());
		}
		public void UpdateFirm(bbReport rep, bbKONTROLA kontrola)
		{
			rep.SetValue(a.bm.췏(), a.bm.췥(), kontrola.FRM_NAZEV);
			// The firm's postcode, city, street and country are joined into one value with the
			// same separator between each part.
			rep.SetValue(a.bm.췰춯(), a.bm.췥(), kontrola.FRM_PSC + a.bm.췍() + kontrola.FRM_MESTO + a.bm.췍()
			 + kontrola.FRM_ULICE + a.bm.췍() + kontrola.FRM_STAT);
			rep.SetValue(a.bm.췗췯(), a.bm.췥(), kontrola.FRM_ICO_NOGUID);
			// An empty eurolicence falls back to a text stored in the control's params instead of
			// the table form.
			if (kontrola.FRM_EUROLICENCE == string.Empty)
			{
				this.SetValue(a.bm.췗출(), a.bm.췥(), kontrola.Params.GetString(a.bm.츃춞()));
			}
			else
			{
				r9XX.SetValueTable(rep, a.bm.췗출(), kontrola.FRM_EUROLICENCE);
			}
		}
		public void UpdatePage2(bbReport rep, bbKONTROLA kontrola)
		{
			// This optional user field is filled only when the user has a non-empty value stored
			// for it.
			if (_user.Params.GetString(a.bm.췗춊()) != string.Empty)
				r9XX.SetValue(rep, _user, a.bm.췗춊());
			r9XX.SetValue(rep, kontrola, this.ReportID + a.bm.츃충());
			r9XX.UserSet(rep, _user);
			r9XX.SetValue(rep, _user, a.bm.췗춈());
		}
		/// <summary>
		/// Joins the drivers' STR_RIDIC values with a separator; an empty array gives an empty
		/// string. For example, drivers A, B and C give A, separator, B, separator, C. The
		/// parameter named a hides the type a, hence global::a inside the loop.
		/// </summary>
		private string GetRees(object[] a)
		{
			string _d = string.Empty;
			foreach (bbKONTROLARIDICI i in a)
			{
				if (_d == string.Empty)
					_d = i.STR_RIDIC;
				else
					_d = _d + global::a.bm.췍() + i.STR_RIDIC;
			}
			return _d;
		}
		#endregion Data
		public override System.Drawing.Image GetImage(string name)
		{
			if (name == a.bm.춺춭())
			{
				return global::춧.춌.췡();
			}
			return null;
		}
		/// <summary>
		/// Firm and place items raise report events. Other items edit either user texts stored in
		/// the database, which set _bWasChanges, or values in the control's params. The norm combo
		/// offers the list built from _normres_uu during the last rebuild. Every click ends with a
		/// full rebuild.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == a.bm.췏() || item.Name == a.bm.췗출())
			{
				this.DoReportEvent(a.bm.춯충(), null);
			}
			if (item.Name == a.bm.췗춡())
			{
				this.DoReportEvent(a.bm.춯춋(), null);
			}
			if (item.Name == a.bm.췰축())
			{
				rXXX.XTextDB(_info, _user, item.Name, ref _bWasChanges);
			}
			if (item.Name == a.bm.췗춨())
			{
				rXXX.XTextDB(_info, _user, item.Name, ref _bWasChanges);
			}
			if (item.Name == a.bm.츃췐())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.츃춿())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.츃춋())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.츃췀())
			{
				r9XX.XDate(_k, item.Name);
			}
			if (item.Name == a.bm.츃춦())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.츃췲())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.츃춈())
			{
				r9XX.XDate(_k, item.Name);
			}
			if (item.Name == a.bm.츃춨())
			{
				r9XX.XCombo(_k, a.bm.츃춨(), rXXX.GetNormsList(this.ReportID, _normres_uu));
			}
			if (item.Name == a.bm.츃췠())
			{
				rXXX.XCheck(_k, this.ReportID + a.bm.츃츀());
			}
			if (item.Name == a.bm.췗춒())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.췗춊())
			{
				rXXX.XTextDB(_info, _user, item.Name, ref _bWasChanges);
			}
			if (item.Name == a.bm.츃췂())
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.췰췕())
			{
				rXXX.XTextDB(_info, _user, a.bm.췗춦(), ref _bWasChanges);
			}
			if (item.Name == a.bm.췱춻())
			{
				r9XX.ItemDeleteDB(_info, _user, a.bm.췗춦(), ref _bWasChanges);
			}
			if (item.Name == a.bm.췗춈())
			{
				rXXX.XTextDB(_info, _user, item.Name, ref _bWasChanges);
			}
			this.UpdateReport();
		}
	}
}
