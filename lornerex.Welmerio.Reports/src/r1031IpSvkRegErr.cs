/*
 * Builds a report of registered nonconformities for one checked driver, showing the driver's
 * identity, the place and time of the check, the nonconformity texts chosen by the user, and the
 * fine. MakeReport stores the parameters, loads the database user, seeds the default and identity
 * texts once, reloads the template and calls UpdateReport. UpdateReport redraws the whole document
 * from the control, the driver params and the user. It also rebuilds the merged list of AETR
 * messages, which the set action in ActiveItemClicked offers as choices. Each click stores its
 * edit in the driver params or in the user's database texts and then calls UpdateReport again.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Report of registered nonconformities of a checked driver.
	/// </summary>
	public class r1031IpSvkRegErr : milaBexReport
	{
		#region Envi ********************************************************************************************
		/// <summary>
		/// Report params.
		/// </summary>
		milaBexReportParams reportparams = new milaBexReportParams();
		/// <summary>
		/// Application info.
		/// </summary>
		bbDBAppInfo dbInfo;
		/// <summary>
		/// Control.
		/// </summary>
		bbKONTROLA kontrola;
		/// <summary>
		/// Control related driver info.
		/// </summary>
		bbKONTROLARIDICI kontRidici;
		/// <summary>
		/// Driver all data.
		/// </summary>
		bbDataIVRidic dataRidice;
		/// <summary>
		/// DataBase user author.
		/// </summary>
		bbKONTROLAUZIVATEL dbUser;
		/// <summary>
		/// User update from DB flag.
		/// </summary>
		bool dbUserUpdateFromDatabase;
		/// <summary>
		/// Pause print flag.
		/// </summary>
		bool pauzePrint;
		/// <summary>
		/// List of all messages.
		/// </summary>
		List<AetrMessages> msgs = new List<AetrMessages>();
		/// <summary>
		/// Same messages merged.
		/// </summary>
		AetrMessages msgsUnique = new AetrMessages();
		#endregion **********************************************************************************************

		#region Cons ********************************************************************************************
		/// <summary>
		/// Constructor.
		/// </summary>
		public r1031IpSvkRegErr()
		{
		}
		/// <summary>
		/// Constructor, creates the instance and loads the report template.
		/// </summary>
		public r1031IpSvkRegErr(bbLng lng)
		{
			// The parameterless constructor loads no template; MakeReport always loads one.
			InitializeComponent();
		}
		/// <summary>
		/// Inicializuje komponentu a nastaví grafické zdroje.
		/// </summary>
		private void InitializeComponent()
		{
			Template = bbReportItemDocument.LoadFromResource(global::Welmerio.Reports.Report1031.Report);
			Template.Localize(GetType());
		}
		#endregion **********************************************************************************************

		#region Report properties *******************************************************************************
		/// <summary>
		/// Report ID.
		/// </summary>
		public override string ReportID
		{
			get => STR.IDReport1031IPSVKRegerr;
		}
		/// <summary>
		/// Report name.
		/// </summary>
		public override string ReportName
		{
			get => REPLNG.r101IP_SVK_reg_err;
		}
		/// <summary>
		/// Report description.
		/// </summary>
		public override string ReportDescription
		{
			get => REPLNG.r101IP_SVK_reg_err_DESCRIPTION;
		}
		/// <summary>
		/// Report group.
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup { get => new grpIP(); }
		/// <summary>
		/// Work groups list for this report.
		/// </summary>
		public override string[] WorkGroups { get => new string[] { STR.WorkGroupWELMERIO }; }
		/// <summary>
		/// Makes the report available only when the language is English.
		/// </summary>
		protected override bool LanguageEnabledCode(string language)
		{
			return language == STR.LanguageEnglish;
		}
		/// <summary>
		/// Report icon.
		/// </summary>
		public override Image ReportIcon
		{
			get => Resources.report_empty;
		}
		/// <summary>
		/// Required parametres info.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get => new milaBexReportParams.ReportParamType[] {
				   milaBexReportParams.ReportParamType.AppInfo,
				   milaBexReportParams.ReportParamType.Kontrola,
				   milaBexReportParams.ReportParamType.KontrolaRidici,
				   milaBexReportParams.ReportParamType.DataRidic,
			    };
		}
		#endregion *********************************************************************************************

		#region Base methods ************************************************************************************
		/// <summary>
		/// Make report.
		/// </summary>
		public override void MakeReport(milaBexReportParams reppar)
		{
			reportparams = reppar;
			dbInfo = reppar.Info;
			kontrola = reppar.Kontrola;
			kontRidici = reppar.KontrolaRidici;
			dataRidice = reppar.DataDriver;

			// The commander is disposed right after the user is loaded.
			using (bbDBCommander dbc = dbInfo.Database.CreateCommander())
				dbUser = r9XX.LoadUser(dbc, kontrola);

			// Runs once per driver params set, because the init flag is stored under ReportID plus
			// the init suffix.
			if (kontRidici.Params.GetString(ReportID + STR.ReportSTR_TXTINIT) == string.Empty)
			{
				r9XX.FirstInitText(dbInfo, kontrola, dbUser, new string[] { STR.ReportSTR_TXT1, STR.ReportSTR_IDENTITY_NAME, STR.ReportSTR_IDENTITY_CARD, STR.ReportSTR_IDENTITY_PHONE }, ref dbUserUpdateFromDatabase);
				kontRidici.Params.SetString(ReportID + STR.ReportSTR_TXTINIT, STR.VALUETRUE);
			}

			InitializeComponent();

			UpdateReport();
		}
		/// <summary>
		/// Update report.
		/// </summary>
		public void UpdateReport()
		{
			// Rereads the user when a text edit has marked it changed through the ref flag.
			if (dbUserUpdateFromDatabase)
				r9XX.UpdateUser(dbInfo, ref dbUser, ref dbUserUpdateFromDatabase);

			Pages.ClearDocument();
			// Any non-empty stored value counts as ticked, and clicking the item switches it
			// through rXXX.XCheck.
			if (kontRidici.Params.GetString(STR.ReportSTR_TickPause) != string.Empty)
				pauzePrint = true;
			else
				pauzePrint = false;
			
			AddBlock(STR.ItemHEADER);
			r9XX.SetValue(this, dbUser, STR.ReportSTR_IDENTITY_NAME, STR.ReportSTR_IDENTITY_CARD, STR.ReportSTR_IDENTITY_PHONE);

			rXXX.FootService(this, dbInfo);

			AddBlock(STR.ItemDISABLED);
			AddBlock(STR.ItemRIDIC);
			Perdsonal();

			// The place and the check time in local time without seconds, joined by the TRENNER
			// string.
			SetValue(STR.ReportPLACE, STR.ItemTEXT, kontrola.MISTO_KONTROLY + STR.TRENNER + kontrola.CAS.ToLocalTime().ToString(STR.TIMEFORMAT_NOSEC));

			if (pauzePrint)
			{
				SetValue(STR.ReportSTR_TickPause, STR.ItemTEXT, STR.ReportSTR_TickPauseChecked);
				SetValue(STR.ReportSTR_TickPause, STR.ItemTEXTCLR, Color.LimeGreen);
			}
			else
			{
				SetValue(STR.ReportSTR_TickPause, STR.ItemTEXT, STR.ReportSTR_TickPauseUnChecked);
				SetValue(STR.ReportSTR_TickPause, STR.ItemTEXTCLR, Color.Red);
			}

			// The three flags read from the driver params are passed on to PrepareNorms. The
			// merged result is kept in msgsUnique for the set action in ActiveItemClicked, so
			// UpdateReport must have run before that action is used.
			msgs = rXXX.PrepareNorms(this, dataRidice, rXXX.GetBool(kontRidici, STR.ReportSTR_RiderIsVisibleManager), rXXX.GetBool(kontRidici, STR.ReportSTR_DriverNotPrinted), rXXX.GetBool(kontRidici, STR.ReportSTR_MessNotPrinted));
			msgsUnique = rXXX.MergeMessages(msgs);

			rXXX.SetValue(this, kontRidici, STR.ReportSTR_CISELREGNONC);
			rXXX.SetValue(this, kontRidici, STR.ReportSTR_CISELSUBJ);
			rXXX.SetValueDateShort(this, kontRidici, STR.ReportSTR_DATUM);
			rXXX.SetValue(this, kontRidici, STR.ReportSTR_LAWPOINT);

			// The fine amount and the currency, separated by the report's space string.
			SetValue(STR.ReportFINE, STR.ItemTEXT, kontrola.POKUTA.ToString() + REPLNG.r101IP_SVK_reg_err_SPACE + kontrola.MENA);

			r9XX.UserSet(this, dbUser);
		}

		/// <summary>
		/// Perdsonal. Driver's identity.
		/// </summary>
		private void Perdsonal()
		{
			// With no driver record, the name and the four table cells are shown empty.
			if (kontRidici != null)
			{
				SetValue(STR.ReportNAME, STR.ItemTEXT, kontRidici.JMENO + REPLNG.r101IP_SVK_reg_err_SPACE + kontRidici.PRIJMENI + REPLNG.r101IP_SVK_reg_err_SPACE + kontRidici.PRIPIS);
				r9XX.SetValueTable(this, STR.RepStr_TableDatNar, kontRidici.DATNAROZ);
				// Street, town and postal code go into one table cell.
				r9XX.SetValueTable(this, STR.RepStr_TableAdress, kontRidici.ULICE, kontRidici.MESTO, kontRidici.PSC);
				r9XX.SetValueTable(this, STR.RepStr_TableState, kontRidici.STR_STAT);
				r9XX.SetValueTable(this, STR.RepStr_TableCiselOP, kontRidici.CISLO_OP);
			}
			else
			{
				SetValue(STR.ReportNAME, STR.ItemTEXT, string.Empty);
				r9XX.SetValueEmpty(this, new string[] { STR.RepStr_TableDatNar, STR.RepStr_TableAdress, STR.RepStr_TableState, STR.RepStr_TableCiselOP });
			}
		}

		/// <summary>
		/// Give report image.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == ReExp.bbReEvent_CK.GetReportImage)
				return Resources.CK;
			return null;
		}
		/// <summary>
		/// Active item clicked.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// Clicking any part of the driver's identity raises the event that asks the host to
			// choose the driver.
			if (item.Name == STR.ReportNAME ||
				item.Name == STR.RepStr_TableAdress ||
				item.Name == STR.RepStr_TableCiselOP ||
				item.Name == STR.RepStr_TableDatNar ||
				item.Name == STR.RepStr_TableState)
				DoReportEvent(ReExp.bbReEvent_CK.SetReportDriver);
			
			if (item.Name == STR.ReportPLACE)
				DoReportEvent(ReExp.bbReEvent_CK.SetReportPlace);

			if (item.Name == STR.ReportSTR_IDENTITY_NAME)
				rXXX.XTextDB(dbInfo, dbUser, item.Name, ref dbUserUpdateFromDatabase);
			if (item.Name == STR.ReportSTR_IDENTITY_CARD)
				rXXX.XTextDB(dbInfo, dbUser, item.Name, ref dbUserUpdateFromDatabase);
			if (item.Name == STR.ReportSTR_IDENTITY_PHONE)
				rXXX.XTextDB(dbInfo, dbUser, item.Name, ref dbUserUpdateFromDatabase);

			if (item.Name == STR.ReportSTR_TickPause)
				rXXX.XCheck(kontRidici, item.Name);
			// The set action lets the user pick one merged message, and the pause flag is passed
			// along with the messages. When the nonconformity text is empty, the pick becomes the
			// whole text. Otherwise the pick is appended to the displayed text after the newline
			// string, and the pick is cleared. For example, with text "A" and pick "B" the result
			// is A, the separator, then B.
			if (item.Name == REPLNG.rEditSET)
			{
				rXXX.XCombo(kontRidici, STR.ReportSTR_LAWSEL, rXXX.MessagesToArray(msgsUnique, pauzePrint));
				if (rXXX.GetString(kontRidici, STR.ReportSTR_CISELREGNONC) == string.Empty)
					rXXX.SetString(kontRidici, STR.ReportSTR_CISELREGNONC, rXXX.GetString(kontRidici, STR.ReportSTR_LAWSEL));
				else
				{
					// Reads the text shown on the page, not the stored param, so it relies on
					// UpdateReport having written the field at the last redraw.
					rXXX.SetString(kontRidici, STR.ReportSTR_CISELREGNONC, GetValue(STR.ReportSTR_CISELREGNONC, STR.ItemTEXT) + REPLNG.r101IP_SVK_reg_err_NEWLINE + rXXX.GetString(kontRidici, STR.ReportSTR_LAWSEL));
					rXXX.SetStringEmpty(kontRidici, STR.ReportSTR_LAWSEL);
				}
			}

			if (item.Name == STR.ReportSTR_CISELREGNONC)
				rXXX.XText(kontRidici, item.Name);
			// The subject can only be one of the three fixed REPLNG choices.
			if (item.Name == STR.ReportSTR_CISELSUBJ)
				rXXX.XCombo(kontRidici, item.Name, new List<string>() { REPLNG.r101IP_SVK_reg_err_LICENT, REPLNG.r101IP_SVK_reg_err_INFORM, REPLNG.r101IP_SVK_reg_err_KONTR });

			if (item.Name == STR.ReportSTR_LAWPOINT)
				rXXX.XText(kontRidici, item.Name);
			if (item.Name == STR.ReportSTR_DATUM)
				r9XX.XDate(kontRidici, item.Name);

			// Edits the user's default text in the database, and the ref flag triggers a reload on
			// the next update.
			if (item.Name == REPLNG.rEditDefText)
				rXXX.XTextDB(dbInfo, dbUser, STR.ReportSTR_TXT1, ref dbUserUpdateFromDatabase);
			// Deletes the user's stored default text in the database.
			if (item.Name == REPLNG.rEditReDefText)
				r9XX.ItemDeleteDB(dbInfo, dbUser, STR.ReportSTR_TXT1, ref dbUserUpdateFromDatabase);

			// Redraws after each click, including clicks that changed nothing.
			UpdateReport();
		}

		#endregion ********************************************************************************************
	}
}
