/*
 * The report lists card insertions in vehicles during the interval whose card number is not among
 * the card numbers of the loaded drivers. MakeReport loads all vehicles and drivers and builds a
 * sorted list of driver card numbers. DoUpdateReport then loads each vehicle's data in turn, shows
 * progress through a throbber that can be cancelled, and keeps each matching insertion as a
 * NormInterval that later becomes a row. UpdateReport wraps it so the throbber is hidden
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{

	public class r052VUseCardForeign : milaBexReport
	{
		private lornerex.Welmerio.Objects.bbKONTROLA pKONTROLA;
		private lornerex.Welmerio.Bussiness.bbDBAppInfo m_info;
		private bbKONTROLAUZIVATEL pKONTUZI;
		private bbRIDIC[] aRIDICE;
		private DateTime m_estart = DateTime.MinValue;
		private DateTime m_eeend = DateTime.MinValue;
		private object[] aVOZIDLO;
		private TG_WAIT throbber = new TG_WAIT();
		/// <summary>
		/// Filled and sorted only in MakeReport; DoUpdateReport reads it without rebuilding it.
		/// </summary>
		private List<string> lCARD_RIDIC = new List<string>();
		private bool m_HELP = false;
		private string mConfErrors = string.Empty;
		private bool mRECONFIG = false;

		private List<NormInterval> aNormIntervals = new List<NormInterval>();
		private List<bbDigitachKartaVeVozidle> lDigitachCardShort = new List<bbDigitachKartaVeVozidle>();


		public r052VUseCardForeign()
			: base()
		{
		}

		public r052VUseCardForeign(lornerex.App.bbLng lng)
		{
			Setting_Report();
		}

		private void Setting_Report()
		{
			base.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.XML_r052VUseCardForeign);
			base.Template.Localize(this.GetType());
		}

		public override string ReportID
		{
			get { return bmReports.r052VUseCardForeign; }
		}

		public override string ReportName
		{
			get { return REPLNG.r052VUseCardForeign; }
		}

		public override string ReportDescription
		{
			get { return string.Empty; }
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpCars(); }
		}

		public override string[] WorkGroups
		{
			get
			{
				return new string[] { bmWorkGroup.Information, bmWorkGroup.Drivers, bmWorkGroup.Data };
			}
		}

		public override Image ReportIcon
		{
			get { return Properties.Resources.ic_err_002; }
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] 
				{ 
					milaBexReportParams.ReportParamType.AppInfo, 
					milaBexReportParams.ReportParamType.Interval
				};
			}
		}

		public override void MakeReport(milaBexReportParams reppar)
		{
			m_info = reppar.Info;
			m_estart = reppar.CAS_OD;
			m_eeend = reppar.CAS_DO;

			using (bbDBCommander ccc = m_info.Database.CreateCommander())
			{
				aVOZIDLO = bbVOZIDLO.Load(ccc, m_info, false, -1);
				aRIDICE = bbRIDIC.Load(ccc, m_info, false);

				foreach (bbRIDIC i in aRIDICE)
				{
					lCARD_RIDIC.Add(i.CISLOKARTY);
				}
				// BinarySearch below only gives correct results on a sorted list; both calls use
				// the default string comparer, so the orders agree.
				lCARD_RIDIC.Sort();
			}

			Setting_Report();
			UpdateReport();
		}

		public void UpdateReport()
		{
			// The finally block hides the throbber on a normal end, on a cancel return and on an
			// exception.
			try { DoUpdateReport(); }
			finally
			{
				throbber.Hide();
			}
		}

		public void DoUpdateReport()
		{
			this.Pages.ClearDocument();
			aNormIntervals.Clear();
			lDigitachCardShort.Clear();
			throbber.StornoEnable();
			this.AddBlock(GetElementName.ELEMENT_HEADER);

			rXXX.HeadService(this, m_info);

			this.SetValue(GetElementName.ID_USER, GetAttributName.ATTR_VALUE, m_info.Uzivatel.STR_UZIVATEL);
			Fmt.SetReportInterval(this, m_estart, m_eeend);

			this.AddBlock(GetElementName.ELEMENT_US);

			this.SetValue(GetElementName.VER, GetAttributName.ATTR_VALUE, lornerex.App.bbApp.Version.Current.Version.ToString());
			rXXX.FootService(this, m_info);

			using (bbDBCommander c = m_info.Database.CreateCommander())
			{
				int i = 0;
				foreach (bbVOZIDLO v in aVOZIDLO)
				{
					throbber.Log(v.SPZ, 0, aVOZIDLO.Length, i++);
					// Rows are written only after the vehicle loop, so cancelling leaves just the
					// header and footer.
					if (throbber.STORNO) return;

					bbDataIVVozidlo data_iv = new bbDataIVVozidlo();
					data_iv.Load(c, m_estart, m_eeend, v.ID_VOZIDLA, 0, false);

					foreach (bbDigitachImportII di in data_iv.VycteniVozidel)
					{
						foreach (bbDigitachKartaVeVozidle ds in di.Ridici.KartyVeVozidle)
						{
							// Half-open window: an insertion exactly at m_eeend is left out.
							if (ds.IWRecord.CardInsertionTime.Value >= m_estart && ds.IWRecord.CardInsertionTime.Value < m_eeend)
							{
								// A negative result means the number is not in the list. The card
								// number is compared through its ToString form.
								if (lCARD_RIDIC.BinarySearch((ds.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber).ToString()) < 0)
								{
									lDigitachCardShort.Add(ds);
									aNormIntervals.Add(new NormInterval(ds.IWRecord.CardInsertionTime.Value, ds.IWRecord.CardWithdrawalTime.Value, di.Vozidlo.DBVozidlo.SPZ, ds.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification, ds.Ridic.DBRidic.STR_RIDIC));
								}
							}
						}
					}
				}
			}

			foreach (NormInterval ni in aNormIntervals)
			{
				// Intervals marked StopReport get no row.
				if (!ni.StopReport)
				{
					this.AddBlock(GetElementName.ELEMENT_ITEM);
					this.SetValue(GetElementName.ATTR_RIDIC, GetAttributName.ATTR_VALUE, ni.NormKod);
					this.SetValue(GetElementName.ATTR_DSFUA, GetAttributName.ATTR_VALUE, ni.Note);
					this.SetValue(GetElementName.ATTR_DSF_OD, GetAttributName.ATTR_VALUE, ni.CAS_OD.ToLocalTime().ToString());
					this.SetValue(GetElementName.ATTR_DSF_DO, GetAttributName.ATTR_VALUE, ni.CAS_DO.ToLocalTime().ToString());
					this.SetValue(GetElementName.ATTR_GROUP, GetAttributName.ATTR_VALUE, ni.GROUP);
				}
			}
		}

		public override Image GetImage(string name)
		{
			if (name == GetElementName.ATTR_NORM_ICO)
			{
				return Properties.Resources.ic_ok_032;
			}
			return null;
		}
	}
}
