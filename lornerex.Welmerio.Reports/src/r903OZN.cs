/*
 * Builds a report from an inspection, its driver record and the driver's data, and rebuilds it
 * after each click on an active item. MakeReport stores the parameters in fields, loads the user,
 * car and trailer, and on the first run for a driver record initializes stored texts and sets a
 * marker so this happens only once. UpdateReport clears the pages, reloads the user, car or
 * trailer when a flag or a changed ID asks for it, evaluates norms and writes the header, carrier,
 * vehicles, message rows and footer through ReportHelper. ActiveItemClicked edits values or raises
 * events, then rebuilds unless a help call set _isCancel.
 */
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Reports.Common;
using System.Windows.Forms;
using System.Data.Common;

namespace lornerex.Welmerio.Reports
{
	public class r903OZN : milaBexReport
	{
		private bbKONTROLA _k = null;
		private bbDBAppInfo _i = null;
		/// <summary>
		/// Set through rXXX.XHelp to skip one rebuild; it is cleared again at the end of
		/// ActiveItemClicked.
		/// </summary>
		private bool _isCancel = false;
		private bbKONTROLARIDICI _r = null;
		private bbKONTROLAVOZIDLA _v = null;
		private bbKONTROLAVOZIDLA _t = null;
		private bbKONTROLAUZIVATEL _u = null;
		private bbDataIVRidic _a = new bbDataIVRidic();
		private milaBexReportParams _trp = null;
		private AetrResult _an = null;
		private AetrResults _ap = new AetrResults();
		/// <summary>
		/// _cv and _ct are set when the car or trailer item is clicked, so the next UpdateReport
		/// reloads that record.
		/// </summary>
		private bool _cv = false;
		private bool _ct = false;
		private bool _cu = false;
		/// <summary>
		/// _cidv and _cidt hold the IDs of the loaded car and trailer. UpdateReport compares them
		/// with ID_KVOZIDLO and ID_KPRIVES to detect a changed assignment.
		/// </summary>
		private long _cidv = 0;
		private long _cidt = 0;

		public r903OZN()
			: base()
		{
		}

		public r903OZN(lornerex.App.bbLng lng)
			: this()
		{
			// Loads the template here; the parameterless constructor leaves Template unset until
			// MakeReport calls Init.
			this.Init();
		}

		private void Init()
		{
			// Template is reassigned from the embedded resource on every call and localized for
			// this type.
			Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춘());
			Template.Localize(this.GetType(), null);
		}

		public override string ReportID
		{
			get { return a.bm.췑춢(); }
		}

		public override string ReportName
		{
			get { return REPLNG.stroznamenikrajskemuuradu; }
		}

		public override string ReportDescription
		{
			get { return a.bm.췧춚(); }
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpExpired(); }
		}

		public override string[] WorkGroups
		{
			get
			{

				return new string[] { a.bm.췉춰() }
;
			}
		}

		public override Image ReportIcon
		{
			get { return global::춧.춌.춆(); }
		}

		protected override bool LanguageEnabledCode(string language)
		{
			// Only one language code enables this report.
			return language == a.bm.췳춟();
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] {
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Kontrola,
					milaBexReportParams.ReportParamType.KontrolaRidici,
					milaBexReportParams.ReportParamType.DataRidic
				};
			}
		}


		public override void MakeReport(milaBexReportParams reportparams)
		{
			_i = reportparams.Info;
			_k = reportparams.Kontrola;
			_r = reportparams.KontrolaRidici;
			_a = reportparams.DataDriver;
			_trp = reportparams;

			this.Init();

			// The commander is disposed as soon as the user, car and trailer are loaded.
			using (DBII.bbDBCommander fta = _i.Database.CreateCommander())
			{
				_u = r9XX.LoadUser(fta, _k);
				_v = r9XX.LoadCar(fta, _r, ref _cidv);
				_t = r9XX.LoadTrailer(fta, _r, ref _cidt);
			}
			

			//first init
			if (_r.Params.GetString(this.ReportID + a.bm.춲췦()) == string.Empty)
			{
				// The marker key, ReportID plus a suffix in the driver's Params, limits this block
				// to the first run for a driver record. Later runs keep the edited texts.
				r9XX.FirstInitText(_i, _k, _u,
					new string[] { a.bm.췗춦(), a.bm.췰축(), a.bm.췗춨(), a.bm.췗춈() }
				, ref _cu);
				
				r9XX.FirstInitText(_i, _k, _r, 
					new string[] { a.bm.췗췲() }
				);
				
				_r.Params.SetString(this.ReportID + a.bm.춲췦(), a.bm.춐());
			}


			this.UpdateReport();
		}

		public void UpdateReport()
		{
			rXXX.TestExpiredGroup(this);//check for expired group
			this.Pages.ClearDocument();

			//update user
			if (this._cu)
			{
				r9XX.UpdateUser(_i, ref _u , ref _cu);
			}
			//update car if changed
			if (this._cidv != _r.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(this._i, _r, ref _v , ref _cidv, ref _cv);
			}
			// A click on the car item forces a reload, but only while a car is loaded; the ID
			// check above covers a newly assigned one.
			if (this._cv && _v != null)
			{
				r9XX.UpdateCar(this._i, _r, ref _v , ref _cidv, ref _cv);
			}
			//update trailer if changed
			if (this._cidt != _r.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(this._i, _r, ref _t , ref _cidt, ref _ct);
			}
			if (this._ct && _t != null)
			{
				r9XX.UpdateTrailer(this._i, _r, ref _t , ref _cidt, ref _ct);
			}


			this.AddBlock(a.bm.췎춞());
			rXXX.PrepareNorms(this,
				_a, _r, ref _an, ref _ap);

			AetrMessages mess = new AetrMessages();
			AetrMessages messu = new AetrMessages();

			// The flag on this item records whether any norms were found. It is set to false again
			// below when exactly one candidate norm applies.
			if (_ap.Count > 0)
			{
				this.SetValue(a.bm.췷춥(), a.bm.췊(), true);
			}
			else
			{
				this.SetValue(a.bm.췷춥(), a.bm.췊(), false);
			}

			// A single resolved norm in _an takes precedence. Otherwise the candidates in _ap give
			// either the one description or a combined description.
			if (_an != null)
			{
				this.SetValue(a.bm.췷춥(), a.bm.췥(), _an.Norma.Description);
				mess = rXXX.GetMessOnce(_an.Messages,
					_r.CAS_OD, _r.CAS_DO);

				mess = Common.ReportHelper.DistinctMessages(mess);
			}
			else
			{

				if (_ap.Count == 1)
				{
					this.SetValue(a.bm.췷춥(), a.bm.췊(), false);
					this.SetValue(a.bm.췷춥(), a.bm.췥(), _ap[0].Norma.Description);
					mess = rXXX.GetMessOnce(_ap[0].Messages,
						_r.CAS_OD, _r.CAS_DO);
				}

				else
				{
					this.SetValue(a.bm.췷춥(), a.bm.췥(),
						rXXX.GetNormsDescription(_ap));
				}

				mess = rXXX.GetMessOnce(_ap,
					_r.CAS_OD, _r.CAS_DO);

				mess = Common.ReportHelper.DistinctMessages(mess);
			}

			messu = rXXX.GetMessOnceUser(_a.Aetr,
					_r.CAS_OD, _r.CAS_DO);
			//from kontrola
			r9XX.SetValue(this, _u, a.bm.췰축());
			// These calls run after the block added above and before the next AddBlock.
			Common.ReportHelper.SetHeader(this, _k, _r, _u);
			Common.ReportHelper.SetCarrier(this, _k);
			Common.ReportHelper.SetViolationText(this, _k);
			Common.ReportHelper.SetVehicles(this, _v, _t);
			this.AddBlock(a.bm.춺춣());

			// Both lists are sorted with the same arguments. Inspection messages come before user
			// messages, and each message gets its own block.
			Array amess = rXXX.Sort(mess, a.bm.츃춾(), true);
			Array amessu = rXXX.Sort(messu, a.bm.츃춾(), true);

			foreach (AetrMessage m in amess)
			{
				this.AddBlock(a.bm.춠췬());
				this.SetValue(a.bm.춺춓(), a.bm.췥(), rXXX.StrMess(m));
			}
			foreach (AetrMessage u in amessu)
			{
				this.AddBlock(a.bm.춠췬());
				this.SetValue(a.bm.춺춓(), a.bm.췥(), rXXX.StrMess(u));
			}


			//from kontrola ridici
			this.AddBlock(a.bm.츃춛());
			r9XX.SetValue(this, _r, a.bm.췱춬());
			this.AddBlock(a.bm.췎충());
			Common.ReportHelper.SetFooter(this, _k, _r, _u);
		}


		public override Image GetImage(string name)
		{
			if (name == a.bm.춺춭())
			{
				return global::춧.춌.췡();
			}
			return null;
		}

		/// <summary>
		/// The checks are independent ifs rather than else-if, so an item that matches several
		/// names runs every matching branch before the single rebuild at the end.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == a.bm.췏()
				|| item.Name == a.bm.췗출()
				)
			{
				this.DoReportEvent(a.bm.춯충(), null);
			}
			if (item.Name == a.bm.췗()
				)
			{
				//edit UI
				this.DoReportEvent(a.bm.춤췸(), null);
				this._cv = true;
			}
			if (item.Name == a.bm.췱()
				)
			{
				//edit UI
				this.DoReportEvent(a.bm.춯춿(), null);
				this._ct = true;
			}
			if (item.Name == a.bm.췆췙()
				)
			{
				//edit UI
				this.DoReportEvent(a.bm.춯춋(), null);
			}

			
			if (item.Name == a.bm.춯춦()
				)
			{
				// Storing the current time under this key makes SetHeader show the stored date and
				// set the flag field to true, instead of deriving the value from CAS.
				_k.Params.SetDateTime(a.bm.춺(), DateTime.Now);
			}
			// This branch tests LockID rather than Name, so it applies to every item locked to
			// this key.
			if (item.LockID == a.bm.춺()
				)
			{
				r9XX.XDate(_k, item.LockID, a.bm.췧췅());
			}
			if (item.Name == a.bm.춻()
				)
			{
				r9XX.XDateClear(_k, a.bm.춺());
			}

			if (item.Name == a.bm.췷춥()
				)
			{
				r9XX.XCombo(_r,
					a.bm.췷췿(),
					rXXX.GetNormsList(this.ReportID,
					_an, _ap));
			}

			if (item.Name == a.bm.췰축()
				)
			{
				rXXX.XTextDB(_i, _u, item.Name, ref _cu);
			}
			if (item.Name == a.bm.췗춨()
				)
			{
				rXXX.XTextDB(_i, _u, item.Name, ref _cu);
			}
			if (item.Name == a.bm.췗춮()
				)
			{
				rXXX.XText(_r, a.bm.췗춛());
			}

			if (item.Name == a.bm.췣()
				)
			{
				r9XX.XDate(_r, a.bm.췷춟());
			}
			if (item.Name == a.bm.췗췚()
				)
			{
				r9XX.XDate(_r, a.bm.췗췚());
			}
			if (item.Name == a.bm.췗츂()
				)
			{
				rXXX.XText(_r, item.Name);
			}
			if (item.Name == a.bm.췗췒()
				)
			{
				rXXX.XText(_r, item.Name);
			}
			if (item.Name == a.bm.췗츀()
				)
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.췗췠()
				)
			{
				rXXX.XText(_k, item.Name);
			}
			if (item.Name == a.bm.췗춇()
				)
			{
				r9XX.XDate(_k, item.Name);
			}
			if (item.Name == a.bm.췱춬()
				)
			{
				rXXX.XText(_r, item.Name);
			}
			if (item.Name == a.bm.췗춊()
				)
			{
				rXXX.XTextDB(_i, _u, item.Name, ref _cu);
			}
			if (item.Name == a.bm.췗췲()
				)
			{
				rXXX.XText(_r, item.Name);
			}
			if (item.Name == a.bm.췰췕()
				)
			{
				rXXX.XTextDB(_i, _u, a.bm.췗춦(), ref _cu);
			}
			if (item.Name == a.bm.췱춻()
				)
			{
				r9XX.ItemDeleteDB(_i, _u, a.bm.췗춦(), ref _cu);
			}
			if (item.Name == a.bm.췗춈()
				)
			{
				rXXX.XTextDB(_i, _u, item.Name, ref _cu);
			}


			//help
			if (item.Name == a.bm.춯춲()
			
				)
			{
				rXXX.XHelp(a.bm.췥췐(), ref _isCancel);
			}
			if (item.Name == a.bm.췰춬()
				)
			{
				rXXX.XHelp(a.bm.췥췉(), ref _isCancel);
			}
			


			// After any edit the report is rebuilt. A help call that sets _isCancel skips one
			// rebuild, and the flag is then cleared so the next click rebuilds as usual.
			if (!_isCancel)
			{
				this.UpdateReport();
			}
			else
			{
				this._isCancel = false;
			}
		}
	}
}
