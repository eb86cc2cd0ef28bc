/*
 * Builds a summary report for one control (bbKONTROLA). MakeReport loads the control's user
 * record, drivers and vehicles. UpdateReport then rebuilds the whole document from those fields: a
 * header block, a drivers block and a vehicles block. Each driver or vehicle gets a row with its
 * time range, and each list also gets an overall range from rXXX.GetBigestInterval.
 * ActiveItemClicked edits user texts and sets _bWasChanges before rebuilding, so the next
 * UpdateReport first passes the edited user to r9XX.UpdateUser. MakeReport must run before
 * UpdateReport, because the fields it fills are null until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	public class r801Summary : milaBexReport
	{
		private bbDBAppInfo _info;
		private bbKONTROLA _k;
		private bbKONTROLARIDICI[] _r;
		private bbKONTROLAVOZIDLA[] _v;
		private bbKONTROLAUZIVATEL _user;
		private bool _bWasChanges;
		/// <summary>
		/// Both interval lists are cleared at the start of every UpdateReport, so repeated rebuilds
		/// do not carry over intervals from earlier runs.
		/// </summary>
		private List<AetrInterval> _driverIntervals = new List<AetrInterval>();
		private List<AetrInterval> _vehicleIntervals = new List<AetrInterval>();

		public r801Summary()
		{
		}

		public r801Summary(bbLng lng)
		{
			this.InitializeComponents();
		}

		private void InitializeComponents()
		{
			Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춞());
			Template.Localize(GetType(), null);
		}
		public override string ReportID => a.bm.츃췞();

		public override string ReportName => (string)REPLNG.r801;

		public override string ReportDescription => a.bm.췧춚();

		public override milaBexReportGroupInfo ReportGroup => new grpPrehled();

		public override string[] WorkGroups => new string[]
		{
			a.bm.츃춚()
		};

		public override Image ReportIcon => global::춧.춌.춆();

		public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
		{
			milaBexReportParams.ReportParamType.AppInfo,
			milaBexReportParams.ReportParamType.Kontrola
		};

		public override void MakeReport(milaBexReportParams reppar)
		{
			// The template is loaded again on each MakeReport, even when the lng constructor has
			// already loaded it.
			this.InitializeComponents();
			this._info = reppar.Info;
			this._k = reppar.Kontrola;
			// The commander is disposed once the three loads finish; UpdateReport works only on
			// the loaded arrays and opens no connection of its own.
			using (bbDBCommander com = this._info.Database.CreateCommander())
			{
				this._user = r9XX.LoadUser(com, this._k);
				this._r = bbKONTROLARIDICI.Load(com, this._k.ID_KONTROLA);
				this._v = bbKONTROLAVOZIDLA.Load(com, this._k.ID_KONTROLA);
			}
			this.UpdateReport();
		}

		public void UpdateReport()
		{
			base.Pages.ClearDocument();
			this._driverIntervals.Clear();
			this._vehicleIntervals.Clear();
			if (this._bWasChanges)
			{
				// The user record and the change flag are both passed by ref, so this call can
				// replace the record and clear the flag before the header is filled.
				r9XX.UpdateUser(this._info, ref this._user, ref this._bWasChanges);
			}
			base.AddBlock(a.bm.춺춹());
			r9XX.UserSet(this, this._user);
			base.SetValue(a.bm.췗췁(), a.bm.췥(), this._k.CJ);
			r9XX.SetValue(this, this._user, a.bm.췰축());
			base.SetValue(a.bm.췏(), a.bm.췥(), this._k.FRM_NAZEV);
			bbPropertyComparer comparer = new bbPropertyComparer();
			comparer.Add(a.bm.췧췼(), true);
			rXXX.FootService(this, this._info);
			base.AddBlock(a.bm.춺췞());
			base.SetValue(a.bm.췖춚(), a.bm.췥(), this._r.Length.ToString());
			// With no drivers, the drivers range gets a fixed text instead of a range computed
			// over an empty interval list.
			if (this._r.Length != 0)
			{
				object[] drivers = comparer.SortArray(this._r);
				for (int i = 0; i < drivers.Length; i++)
				{
					bbKONTROLARIDICI ridic = (bbKONTROLARIDICI)drivers[i];
					base.AddBlock(a.bm.츃췯());
					base.SetValue(a.bm.츃출(), a.bm.췥(), ridic.STR_RIDIC);
					// Times are shown in local time, but the interval list keeps the stored
					// values, so the overall range is computed on unconverted times and converted
					// only when printed.
					base.SetValue(a.bm.츃췁(), a.bm.췥(), Fmt.ToShortDateTimeString(ridic.CAS_OD.ToLocalTime()) + a.bm.춫() + Fmt.ToShortDateTimeString(ridic.CAS_DO.ToLocalTime()));
					this._driverIntervals.Add(new AetrInterval(ridic.CAS_OD, ridic.CAS_DO));
				}
				AetrInterval bigestInterval = rXXX.GetBigestInterval(this._driverIntervals);
				base.SetValue(a.bm.춺췞(), a.bm.췅(), a.bm.췥(), Fmt.ToShortDateTimeString(bigestInterval.CAS_OD.ToLocalTime()) + a.bm.춫() + Fmt.ToShortDateTimeString(bigestInterval.CAS_DO.ToLocalTime()));
			}
			else
			{
				base.SetValue(a.bm.춺췞(), a.bm.췅(), a.bm.췥(), a.bm.췖췣());
			}
			base.AddBlock(a.bm.춐췄());
			base.SetValue(a.bm.췖춚(), a.bm.췥(), this._v.Length.ToString());
			comparer.Clear();
			comparer.Add(a.bm.췝춊(), true);
			object[] vehicles = comparer.SortArray(this._v);
			for (int i = 0; i < vehicles.Length; i++)
			{
				bbKONTROLAVOZIDLA vozidlo = (bbKONTROLAVOZIDLA)vehicles[i];
				DateTime on;
				DateTime d;
				// A vehicle time not later than 1900-01-01 counts as unset, and the control's own
				// time is used instead. For example, a vehicle CAS_OD of 1900-01-01 00:00 is not
				// greater, so on becomes _k.CAS_OD.
				if (vozidlo.CAS_OD > new DateTime(1900, 1, 1))
				{
					on = vozidlo.CAS_OD;
				}
				else
				{
					on = this._k.CAS_OD;
				}
				if (vozidlo.CAS_DO > new DateTime(1900, 1, 1))
				{
					d = vozidlo.CAS_DO;
				}
				else
				{
					d = this._k.CAS_DO;
				}
				base.AddBlock(a.bm.츃췯());
				base.SetValue(a.bm.츃출(), a.bm.췥(), vozidlo.SPZ);
				// The date and the time are formatted separately and joined with a separator,
				// unlike the drivers block, which uses Fmt.ToShortDateTimeString.
				base.SetValue(a.bm.츃췁(), a.bm.췥(), on.ToLocalTime().ToShortDateString() + a.bm.췧춾() + on.ToLocalTime().ToShortTimeString() + a.bm.춫() + d.ToLocalTime().ToShortDateString() + a.bm.췧춾() + d.ToLocalTime().ToShortTimeString());
				this._vehicleIntervals.Add(new AetrInterval(on, d));
			}
			AetrInterval bigestInterval2 = rXXX.GetBigestInterval(this._vehicleIntervals);
			base.SetValue(a.bm.춐췄(), a.bm.췅(), a.bm.췥(), Fmt.ToShortDateTimeString(bigestInterval2.CAS_OD.ToLocalTime()) + a.bm.춫() + Fmt.ToShortDateTimeString(bigestInterval2.CAS_DO.ToLocalTime()));
		}

		public override Image GetImage(string name)
		{
			if (name == a.bm.춺춭())
			{
				return global::춧.춌.췽();
			}
			return null;
		}

		/// <summary>
		/// Each branch edits the stored user text and may set _bWasChanges. The rebuild that
		/// follows then saves the user before rendering.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == a.bm.췰축())
			{
				rXXX.XTextDB(this._info, this._user, a.bm.췰축(), ref this._bWasChanges);
			}
			if (item.Name == a.bm.췰췕())
			{
				rXXX.XTextDB(this._info, this._user, a.bm.췗춦(), ref this._bWasChanges);
			}
			if (item.Name == a.bm.췱춻())
			{
				r9XX.ItemDeleteDB(this._info, this._user, a.bm.췗춦(), ref this._bWasChanges);
			}
			this.UpdateReport();
		}
	}
}
