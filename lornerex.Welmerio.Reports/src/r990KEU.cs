/*
 * Builds a fillable report from a control record, its driver record, the driver's data, the
 * logged-in user, the user's centre, the vehicle and the trailer, and lets the user edit the form
 * by clicking template items. MakeReport loads these records through one database commander. On
 * first use it runs a one-time initialisation and stores a marker in the driver parameters, then
 * loads the image and template and calls UpdateReport. UpdateReport switches the application
 * language for the duration of the render, reloads whatever the change flags mark, clears the
 * document, and fills two blocks. ActiveItemClicked dispatches on the clicked item's name,
 * changing parameters, entities or flags, and then re-renders unless a help item was shown.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using static lornerex.Welmerio.Reports.r9XX;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Report identity, group, icon and required inputs come from the overrides below; the rendered
	/// content comes from MakeReport and UpdateReport.
	/// </summary>
	public class r990KEU : milaBexReport
	{
		private bbKONTROLA control;
		private bbDBAppInfo appInfo;
		private bbKONTROLARIDICI controlDriver;
		private bbKONTROLAVOZIDLA vehicle;

		private bbKONTROLAVOZIDLA trailer;
		/// <summary>
		/// Replaced by reportparams.DataDriver in MakeReport; its Aetr messages feed the second
		/// block in UpdateReport.
		/// </summary>
		private bbDataIVRidic driverData = new bbDataIVRidic();
		private milaBexReportParams reportParams;
		private bbKONTROLAUZIVATEL[] users;
		private bbKONTROLAUZIVATEL user;
		/// <summary>
		/// Passed by ref to rXXX.PrepareNorms together with aetrResult; UpdateReport uses whichever
		/// of the two it gets back.
		/// </summary>
		private lornerex.Welmerio.AetrIII.Core.AetrResults aetrResults = new lornerex.Welmerio.AetrIII.Core.AetrResults();
		private bbSTREDISKO centre;
		/// <summary>
		/// Id of the currently loaded vehicle; UpdateReport compares it with
		/// controlDriver.ID_KVOZIDLO to decide whether the vehicle must be reloaded. trailerId does
		/// the same for ID_KPRIVES.
		/// </summary>
		private long vehicleId;
		private long trailerId;
		/// <summary>
		/// note1 and note2 receive the two parts of the note text that Prepare splits with
		/// r9XX.WrapText.
		/// </summary>
		private string note1 = string.Empty;
		private string note2 = string.Empty;
		/// <summary>
		/// Error text collected during one render; reset at the start of each UpdateReport and
		/// filled by ref.
		/// </summary>
		private string errors = string.Empty;
		private lornerex.Welmerio.AetrIII.Core.AetrResult aetrResult;
		/// <summary>
		/// The change flags are set by click handlers or helpers and consumed by UpdateReport,
		/// which reloads the matching record or image.
		/// </summary>
		private bool vehicleChanged;
		private bool trailerChanged;
		private System.Drawing.Image image;
		private bool userChanged;
		private bool imageChanged;
		/// <summary>
		/// Set by rXXX.XHelp; while true, the click that showed help does not re-render.
		/// </summary>
		private bool helpShown;
		/// <summary>
		/// Passed by ref to r9XX.SetValue and then handed to r9XX.SetZL for the second block.
		/// </summary>
		private int errorCount;

		public r990KEU()
		{ }

		/// <summary>
		/// Loads the template immediately so the report has a Template before MakeReport runs.
		/// </summary>
		public r990KEU(lornerex.App.bbLng lng)
		{ LoadTemplate(); }

		private void LoadTemplate()
		{
			// The template is loaded from an embedded resource and localised for this report type.
			// MakeReport calls this again, so each run starts from a fresh template.
			Template = bbReportItemDocument.LoadFromResource(Loc.xR());
			Template.Localize(GetType(), null);
		}

		public override string ReportID { get { return global::a.Const.x990(); } }
		public override string ReportName { get { return REPLNG.str900kontrolaeu; } }
		public override string ReportDescription { get { return global::a.Const.x10841(); } }
		/// <summary>
		/// A new group instance is returned on each access.
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
		public override string[] WorkGroups { get { return [global::a.Const.x4150()]; } }
		public override System.Drawing.Image ReportIcon { get { return Resources.Resource.r900; } }

		/// <summary>
		/// These are the four inputs MakeReport reads: Info, Kontrola, KontrolaRidici and
		/// DataDriver.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams => [milaBexReportParams.ReportParamType.AppInfo,
				milaBexReportParams.ReportParamType.Kontrola,
				milaBexReportParams.ReportParamType.KontrolaRidici,
				milaBexReportParams.ReportParamType.DataRidic];

		/// <summary>
		/// Entry point from the host. It stores the inputs in fields, loads the dependent records,
		/// initialises once per driver record, and finishes with the same UpdateReport that every
		/// click calls.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			control = reportparams.Kontrola;
			controlDriver = reportparams.KontrolaRidici;
			driverData = reportparams.DataDriver;
			reportParams = reportparams;

			// All database reads share this commander and finish before it is disposed. Image
			// loading and rendering below run without it.
			using (var c = appInfo.Database.CreateCommander())
			{
				// The user must be loaded first, because the user id selects the bbUZIVATEL record
				// whose ID_STREDISKA in turn selects the centre.
				user = LoadUser(c, control);
				users = bbKONTROLAUZIVATEL.Load(c, control.ID_KONTROLA, control.ID_UZIVATEL);
				bbUZIVATEL d = bbUZIVATEL.LoadByID(c, user.ID_UZIVATEL);
				centre = bbSTREDISKO.LoadByID(c, d.ID_STREDISKA);
				// The ids are passed by ref so the helpers can set the ids that UpdateReport later
				// compares against the driver record.
				vehicle = LoadCar(c, controlDriver, ref vehicleId);
				trailer = LoadTrailer(c, controlDriver, ref trailerId);

				if (controlDriver.Params.GetString(ReportID + global::a.Const.x1694()) == string.Empty)
				{
					r9XX.FirstInit(appInfo, control, user,
						[global::a.Const.x4628(), global::a.Const.x10012(), global::a.Const.x9922(), global::a.Const.x4672(), global::a.Const.x5466()],
						[global::a.Const.x488()], ref userChanged, ref imageChanged);
					controlDriver.Params.SetString(ReportID + global::a.Const.x1694(), global::a.Const.x4688());
					// Also stores the marker value under x6722. The click handler compares that
					// same parameter with this value, and the date handler clears it.
					controlDriver.Params.SetString(global::a.Const.x6722(), global::a.Const.x4688());
				}
			}

			// Reads the image stored on the user under the x488 name. GetImage later returns this
			// image for the same name.
			image = r9XX.GetImageBlob(user, global::a.Const.x488(), ref imageChanged);
			LoadTemplate();
			UpdateReport();
		}

		/// <summary>
		/// Re-renders the whole document from the current state. It is called at the end of
		/// MakeReport and after every click that is not a help click.
		/// </summary>
		public void UpdateReport()
		{

			// The global language code is restored at the end of this method, so switching it here
			// only affects this render.
			string savedLocCode = lornerex.App.bbApp.Lng.LOC_CODE_CURRENT;
			// The per-report language chosen via r9XX.XLang in ActiveItemClicked. An empty value
			// keeps the current application language.
			string code = controlDriver.Params.GetString(ReportID + global::a.Const.x5311());

			if (code != string.Empty)
				lornerex.App.bbApp.Lng.LOC_CODE_CURRENT = code;

			// Localising after the switch makes template captions follow the chosen language.
			Template.Localize(GetType(), null);

			// These fourteen keys are passed again, in the same order, to r9XX.SetValue near the
			// end of this method, so both lists must stay in step. Most of them are also toggled
			// through r9XX.XCheckErr in ActiveItemClicked.
			r9XX.SetValueParams(controlDriver, [
					global::a.Const.x2581(),
					global::a.Const.x10625(),
					global::a.Const.x9898(),
					global::a.Const.x2571(),
					global::a.Const.x2512(),
					global::a.Const.x9319(),
					global::a.Const.x2576(),
					global::a.Const.x2515(),
					global::a.Const.x2575(),
					global::a.Const.x2519(),
					global::a.Const.x2564(),
					global::a.Const.x2572(),
					global::a.Const.x11015(),
					global::a.Const.x11016()
				]);

			// The user is reloaded before the image, because the image is read from the user
			// object.
			if (userChanged)
				UpdateUser(appInfo, ref user, ref userChanged);

			if (imageChanged)
				image = r9XX.GetImageBlob(user, global::a.Const.x488(), ref imageChanged);

			// A different vehicle id on the driver record triggers a reload. The second check
			// covers edits to the same vehicle flagged by a click. The trailer follows the same
			// pattern.
			if (vehicleId != controlDriver.ID_KVOZIDLO)
				UpdateCar(appInfo, controlDriver, ref vehicle, ref vehicleId, ref vehicleChanged);

			if (vehicleChanged && vehicle != null)
				UpdateCar(appInfo, controlDriver, ref vehicle, ref vehicleId, ref vehicleChanged);

			if (trailerId != controlDriver.ID_KPRIVES)
				UpdateTrailer(appInfo, controlDriver, ref trailer, ref trailerId, ref trailerChanged);

			if (trailerChanged && trailer != null)
				UpdateTrailer(appInfo, controlDriver, ref trailer, ref trailerId, ref trailerChanged);

			// Cleared here because the helpers below add to it by ref on every render.
			errors = String.Empty;

			// Without clearing, each click would add the blocks again to the existing pages.
			Pages.ClearDocument();

			AddBlock(global::a.Const.x1127());
			AddBlock(global::a.Const.x6289());
			SelectBlock(global::a.Const.x1127());

			UpdateLang(this, code, [global::a.Const.x10267(), global::a.Const.x1156(), global::a.Const.x10059(), global::a.Const.x10692()]);

			// The x4577 item deletes the image in ActiveItemClicked, so it is shown as active only
			// when an image exists.
			if (image == null)
				SetValue(global::a.Const.x4577(), global::a.Const.x10795(), false);
			else
				SetValue(global::a.Const.x4577(), global::a.Const.x10795(), true);

			// PrepareNorms yields either one result or a collection. The caption uses the single
			// norm's description when present, otherwise a combined description of all results.
			rXXX.PrepareNorms(this, driverData, controlDriver, ref aetrResult, ref aetrResults);

			if (aetrResult != null) SetValue(global::a.Const.x426(), global::a.Const.x204(), aetrResult.Norma.Description + REPLNG.strcaption3821_165);
			else SetValue(global::a.Const.x426(), global::a.Const.x204(), rXXX.GetNormsDescription(aetrResults) + REPLNG.strcaption3821_165);

			r9XX.SetValueZam(this, centre, user);

			r9XX.SetFormInfo(this, appInfo, control, controlDriver, user);

			SetValue(global::a.Const.x439(), global::a.Const.x204(), control.POKUTA.ToString());
			SetValue(global::a.Const.x2568(), global::a.Const.x204(), control.MENA);

			// The clear-fine item is active when a currency is set or the fine is positive; for
			// example POKUTA 0 with MENA "  " trims to empty and leaves it inactive.
			if (control.MENA.Trim() != string.Empty || control.POKUTA > 0)
				SetValue(global::a.Const.x10410(), global::a.Const.x10795(), true);
			else
				SetValue(global::a.Const.x10410(), global::a.Const.x10795(), false);

			lornerex.Welmerio.AetrIII.Core.AetrMessages mssg;

			// The language combo is shown only under one specific thread culture, prefilled with
			// the user's stored value when there is one.
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == global::a.Const.x8707())
			{
				SetValue(global::a.Const.x5466(), global::a.Const.x10795(), true);
				string langCode = user.Params.GetString(global::a.Const.x5466());
				if (langCode != string.Empty)
					SetValue(global::a.Const.x5466(), global::a.Const.x204(), langCode);
			}

			// Unless the x9892 parameter holds the marker value, the fine values written above are
			// overwritten: the amount gets a fixed text, the currency is blanked, and both items
			// plus the clear item are deactivated. EditFine sets that marker when the fine is
			// positive.
			if (controlDriver.Params.GetString(global::a.Const.x9892()) != global::a.Const.x4688())
			{
				SetValue(global::a.Const.x439(), global::a.Const.x204(), global::a.Const.x6554());
				SetValue(global::a.Const.x439(), global::a.Const.x10795(), false);
				SetValue(global::a.Const.x2568(), global::a.Const.x204(), string.Empty);
				SetValue(global::a.Const.x2568(), global::a.Const.x10795(), false);
				SetValue(global::a.Const.x10410(), global::a.Const.x10795(), false);
			}

			r9XX.SetValue(this, vehicle, trailer);

			r9XX.SetValue(this, control);

			SetValue(global::a.Const.x9837(), global::a.Const.x204(), control.FRM_ICO_NOGUID);

			r9XX.SetValue(this, controlDriver);

			// Passes CISLO_OP and CISLOPASU in that order to the table item x9835.
			if (controlDriver != null)
				SetValueTableFirstNotNull(this, global::a.Const.x9835(), [controlDriver.CISLO_OP, controlDriver.CISLOPASU]);
			else
				SetValueDeActive(this, global::a.Const.x9835());

			r9XX.SetValue(this, control, controlDriver);

			mssg = new lornerex.Welmerio.AetrIII.Core.AetrMessages();

			// The same single-or-collection choice as for the norm caption decides which results
			// produce the error messages.
			if (aetrResult != null)
				mssg = GetErrors(aetrResult, controlDriver);
			else
				mssg = GetErrors(aetrResults, controlDriver);

			// Fills errorCount and errors, which SetZL in the second block receives next.
			r9XX.SetValue(this, mssg, controlDriver, ref errorCount, ref errors);

			SelectBlock(global::a.Const.x6289());
			// Only Aetr messages between the driver record's CAS_OD and CAS_DO are passed to the
			// second block.
			r9XX.SetZL(this, driverData.Aetr.Messages.GetMessages(controlDriver.CAS_OD, controlDriver.CAS_DO), control, controlDriver, errorCount, ref errors);


			r9XX.SetValue(this, controlDriver, [
					global::a.Const.x2581(),
					global::a.Const.x10625(),
					global::a.Const.x9898(),
					global::a.Const.x2571(),
					global::a.Const.x2512(),
					global::a.Const.x9319(),
					global::a.Const.x2576(),
					global::a.Const.x2515(),
					global::a.Const.x2575(),
					global::a.Const.x2519(),
					global::a.Const.x2564(),
					global::a.Const.x2572(),
					global::a.Const.x11015(),
					global::a.Const.x11016()
				]);

			// Collected errors come first, joined by a separator to the user's note stored under
			// x7538; Prepare then splits the combined text across both blocks.
			if (errors != string.Empty)
				Prepare(errors + global::a.Const.x1334() + controlDriver.Params.GetString(global::a.Const.x7538()), ref note1, ref note2, 10, 145);
			else
				Prepare(controlDriver.Params.GetString(global::a.Const.x7538()), ref note1, ref note2, 10, 145);

			// Restores the global language saved at the start of this method.
			lornerex.App.bbApp.Lng.LOC_CODE_CURRENT = savedLocCode;
		}

		/// <summary>
		/// Splits text with r9XX.WrapText using the given length and width (10 and 145 from
		/// UpdateReport). The first part goes to x7538 in the first block and the rest to x9001 in
		/// the second block. The x1139 property of x7022 becomes Transparent when there is a
		/// remainder and Silver when there is none.
		/// </summary>
		private void Prepare(string text, ref string first, ref string rest, int length, int width)
		{
			r9XX.WrapText(text, ref first, ref rest, length, width);
			if (rest != string.Empty)
				SetValue(global::a.Const.x1127(), global::a.Const.x7022(), global::a.Const.x1139(), Color.Transparent);
			else
				SetValue(global::a.Const.x1127(), global::a.Const.x7022(), global::a.Const.x1139(), Color.Silver);
			SetValue(global::a.Const.x1127(), global::a.Const.x7538(), global::a.Const.x204(), first);
			SetValue(global::a.Const.x6289(), global::a.Const.x9001(), global::a.Const.x204(), rest);
		}

		/// <summary>
		/// Only the x488 name yields the user's image; every other name returns null.
		/// </summary>
		public override System.Drawing.Image GetImage(string name)
		{
			if (name == global::a.Const.x488())
				return image;

			return null;
		}

		/// <summary>
		/// Opens a numeric dialog prefilled with the current fine. Cancel changes nothing.
		/// </summary>
		private void EditFine()
		{
			using (frmReportNumeric f = new frmReportNumeric(control.POKUTA, 1, global::a.Const.x11017()))
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// A positive amount sets the x9892 marker, clears the x9826 parameter and
						// sets POCET_POKUT to 1. Zero or less clears the marker and sets the count
						// to 0.
						control.POKUTA = f.TIMESPAN;

						if (control.POKUTA > 0)
						{
							controlDriver.Params.SetString(global::a.Const.x9892(), global::a.Const.x4688());
							controlDriver.Params.SetString(global::a.Const.x9826(), string.Empty);
							control.POCET_POKUT = 1;
						}
						else
						{
							controlDriver.Params.SetString(global::a.Const.x9892(), string.Empty);
							control.POCET_POKUT = 0;
						}
					}
					catch
					{
						// Any exception in the block above leaves the no-fine flag and a count of
						// 0.
						controlDriver.Params.SetString(global::a.Const.x9892(), string.Empty);
						control.POCET_POKUT = 0;
					}
				}
			}
		}

		/// <summary>
		/// The checks are independent ifs rather than else-ifs, so every matching branch runs. Only
		/// the first check looks at LockID; all the others compare Name. Afterwards the report is
		/// re-rendered unless help was shown.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// Items locked under x5311 select a language. The item's name is stored under ReportID
			// plus x5311, and UpdateReport reads it from there. The x8806 item resets it to empty,
			// which keeps the default language.
			if (item.LockID == global::a.Const.x5311())
				r9XX.XLang(controlDriver, ReportID + global::a.Const.x5311(), item.Name);

			if (item.Name == global::a.Const.x8806())
				r9XX.XLang(controlDriver, ReportID + global::a.Const.x5311(), string.Empty);

			// These items only raise a report event with no argument; the host handles whatever
			// follows.
			if (item.Name == global::a.Const.x1330() || item.Name == global::a.Const.x9837() ||
				item.Name == global::a.Const.x2339() || item.Name == global::a.Const.x3410() ||
				item.Name == global::a.Const.x9780() || item.Name == global::a.Const.x9885())
			{
				DoReportEvent(global::a.Const.x329(), null);
			}

			if (item.Name == global::a.Const.x508() || item.Name == global::a.Const.x3346() || item.Name == global::a.Const.x9725() || item.Name == global::a.Const.x3487() ||
				item.Name == global::a.Const.x9835() || item.Name == global::a.Const.x3424() || item.Name == global::a.Const.x3439() || item.Name == global::a.Const.x3307() ||
				item.Name == global::a.Const.x3448() || item.Name == global::a.Const.x3772())
			{
				DoReportEvent(global::a.Const.x326(), null);
			}

			// Besides raising the event, these set vehicleChanged so the next UpdateReport reloads
			// the vehicle. The trailer items below do the same with trailerChanged.
			if (item.Name == global::a.Const.x487() || item.Name == global::a.Const.x3771() || item.Name == global::a.Const.x3422() || item.Name == global::a.Const.x3509() ||
				item.Name == global::a.Const.x3376() || item.Name == global::a.Const.x9942())
			{
				DoReportEvent(global::a.Const.x1615(), null);
				vehicleChanged = true;
			}

			if (item.Name == global::a.Const.x491() || item.Name == global::a.Const.x3475() || item.Name == global::a.Const.x3532() || item.Name == global::a.Const.x3688())
			{
				DoReportEvent(global::a.Const.x2537(), null);
				trailerChanged = true;
			}

			if (item.Name == global::a.Const.x5453())
			{
				DoReportEvent(global::a.Const.x2505(), null);
			}

			if (item.Name == global::a.Const.x412() || item.Name == global::a.Const.x3724() || item.Name == global::a.Const.x3553() || item.Name == global::a.Const.x3663())
			{
				DoReportEvent(global::a.Const.x2503(), null);
			}

			// Image changes go through the user record by ref and set the flags that make
			// UpdateReport reload the user and the image.
			if (item.Name == global::a.Const.x488())
				r9XX.XFileDB(appInfo, user, item.Name, ref image, ref userChanged, ref imageChanged);

			if (item.Name == global::a.Const.x4577())
				r9XX.XFileDel(appInfo, user, global::a.Const.x488(), ref imageChanged, ref userChanged);

			// These text edits are stored on the user through rXXX.XTextDB and set userChanged, so
			// UpdateReport calls UpdateUser.
			if (item.Name == global::a.Const.x4628())
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

			if (item.Name == global::a.Const.x10012())
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

			if (item.Name == global::a.Const.x9922())
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

			if (item.Name == global::a.Const.x4672())
				rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

			// This item edits the user value under the x11001 key instead of its own name; x11002
			// deletes that same key.
			if (item.Name == global::a.Const.x2560())
				rXXX.XTextDB(appInfo, user, global::a.Const.x11001(), ref userChanged);

			if (item.Name == global::a.Const.x11002())
				r9XX.ItemDeleteDB(appInfo, user, global::a.Const.x11001(), ref userChanged);

			if (item.Name == global::a.Const.x11003())
				rXXX.XText(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11004())
				rXXX.XText(controlDriver, item.Name);

			if (item.Name == global::a.Const.x3463())
				rXXX.XText(controlDriver, item.Name);

			// The numeric value is stored on the vehicle and flags it for reload.
			if (item.Name == global::a.Const.x2565())
				r9XX.XNumericDB(appInfo, vehicle, item.Name, ref vehicleChanged);

			// Both items edit the same date. Setting a real date clears x6722, and the x6722
			// handler below resets the date to MinValue when its value equals the marker, so the
			// two stay exclusive.
			if (item.Name == global::a.Const.x3531() || item.Name == global::a.Const.x3552())
			{
				r9XX.XDate(controlDriver, global::a.Const.x11005(), global::a.Const.x8863());

				if (controlDriver.Params.GetDateTime(global::a.Const.x11005()) != DateTime.MinValue)
					controlDriver.Params.SetString(global::a.Const.x6722(), string.Empty);
			}

			if (item.Name == global::a.Const.x5466())
				r9XX.XComboDB(appInfo, user, item.Name, ref userChanged);

			if (item.Name == global::a.Const.x6722())
			{
				rXXX.XCheck(controlDriver, item.Name);

				if (controlDriver.Params.GetString(global::a.Const.x6722()) == global::a.Const.x4688())
					controlDriver.Params.SetDateTime(global::a.Const.x11005(), DateTime.MinValue);
			}

			if (item.Name == global::a.Const.x7538())
				rXXX.XText(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11006())
				rXXX.XText(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11007())
				rXXX.XText(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11008())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11009())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11010())
				rXXX.XCheck(controlDriver, item.Name);

			// The fine amount is edited through EditFine, which also keeps the x9892 flag and
			// POCET_POKUT in line with the amount.
			if (item.Name == global::a.Const.x439())
				EditFine();

			if (item.Name == global::a.Const.x2568())
				r9XX.XComboCurrency(control);

			// Clears the currency, amount, flag and count together, giving the same no-fine state
			// as EditFine with zero.
			if (item.Name == global::a.Const.x10410())
			{
				control.MENA = string.Empty;

				control.POKUTA = 0;
				controlDriver.Params.SetString(global::a.Const.x9892(), string.Empty);
				control.POCET_POKUT = 0;
			}

			if (item.Name == global::a.Const.x2533())
				rXXX.XCheck(controlDriver, item.Name);

			// x9892 and x9826 clear each other when toggled, matching EditFine, which clears x9826
			// when it sets x9892.
			if (item.Name == global::a.Const.x9892())
				r9XX.XCheckOtherClear(controlDriver, item.Name, global::a.Const.x9826());

			if (item.Name == global::a.Const.x11011())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2579())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x9826())
				r9XX.XCheckOtherClear(controlDriver, item.Name, global::a.Const.x9892());

			// Paired toggle. If FIR_VNITROSTATNI holds x1372 it becomes x1427; otherwise it
			// becomes x1372 and FIR_MEZINARODNI is forced to x1427. Through these handlers, both
			// fields of a pair can hold x1427, but never both x1372.
			if (item.Name == global::a.Const.x2556())
			{
				if (control.FIR_VNITROSTATNI == global::a.Const.x1372())
					control.FIR_VNITROSTATNI = global::a.Const.x1427();
				else
				{
					control.FIR_VNITROSTATNI = global::a.Const.x1372();
					control.FIR_MEZINARODNI = global::a.Const.x1427();
				}
			}

			if (item.Name == global::a.Const.x11012())
			{
				if (control.FIR_MEZINARODNI == global::a.Const.x1372())
					control.FIR_MEZINARODNI = global::a.Const.x1427();
				else
				{
					control.FIR_MEZINARODNI = global::a.Const.x1372();
					control.FIR_VNITROSTATNI = global::a.Const.x1427();
				}
			}

			// The same paired toggle for FIR_ZBOZI and FIR_OSOBY.
			if (item.Name == global::a.Const.x11013())
			{
				if (control.FIR_ZBOZI == global::a.Const.x1372())
					control.FIR_ZBOZI = global::a.Const.x1427();
				else
				{
					control.FIR_ZBOZI = global::a.Const.x1372();
					control.FIR_OSOBY = global::a.Const.x1427();
				}
			}

			if (item.Name == global::a.Const.x11014())
			{
				if (control.FIR_OSOBY == global::a.Const.x1372())
					control.FIR_OSOBY = global::a.Const.x1427();
				else
				{
					control.FIR_OSOBY = global::a.Const.x1372();
					control.FIR_ZBOZI = global::a.Const.x1427();
				}
			}

			// A three-way group on the control record: choosing one clears the other two.
			if (item.Name == global::a.Const.x9346())
				r9XX.XCheckOtherClear(control, item.Name, [global::a.Const.x2550(), global::a.Const.x10415()]);

			if (item.Name == global::a.Const.x2550())
				r9XX.XCheckOtherClear(control, item.Name, [global::a.Const.x9346(), global::a.Const.x10415()]);

			if (item.Name == global::a.Const.x10415())
				r9XX.XCheckOtherClear(control, item.Name, [global::a.Const.x9346(), global::a.Const.x2550()]);

			if (item.Name == global::a.Const.x2334())
				rXXX.XCheck(controlDriver, item.Name);

			// Error options handled by r9XX.XCheckErr. Their keys are among those passed to
			// SetValueParams and SetValue in UpdateReport.
			if (item.Name == global::a.Const.x2581())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x10625())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x9898())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2571())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2512())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2576())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2515())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2575())
				r9XX.XCheckErr(controlDriver, item.Name);

			// Plain check options stored in the driver record's parameters through rXXX.XCheck.
			if (item.Name == global::a.Const.x11020())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11021())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11022())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11023())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11024())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11025())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11026())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11027())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11028())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11029())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11030())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11031())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11032())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11033())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11034())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11035())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11036())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2519())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2564())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x2572())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11015())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11016())
				r9XX.XCheckErr(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11040())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11041())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11042())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11043())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11044())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11045())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11046())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11047())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11048())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11049())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11050())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11051())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11052())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11053())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11054())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11055())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11056())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11057())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11058())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11059())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11060())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11061())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11062())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11063())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11064())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11065())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11066())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11067())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11068())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11069())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11070())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11071())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11072())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11073())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11074())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11075())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11076())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11077())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11078())
				rXXX.XCheck(controlDriver, item.Name);

			if (item.Name == global::a.Const.x11079())
				rXXX.XCheck(controlDriver, item.Name);

			// Help items pass a topic to rXXX.XHelp and set helpShown; x2322 and x2305 open the
			// same topic.
			if (item.Name == global::a.Const.x9926())
				rXXX.XHelp(global::a.Const.x7850(), ref helpShown);

			if (item.Name == global::a.Const.x11018())
				rXXX.XHelp(global::a.Const.x11019(), ref helpShown);

			if (item.Name == global::a.Const.x2322())
				rXXX.XHelp(global::a.Const.x7852(), ref helpShown);

			if (item.Name == global::a.Const.x2305())
				rXXX.XHelp(global::a.Const.x7852(), ref helpShown);

			if (item.Name == global::a.Const.x2324())
				rXXX.XHelp(global::a.Const.x7853(), ref helpShown);

			if (item.Name == global::a.Const.x1655() || item.Name == global::a.Const.x657() || item.Name == global::a.Const.x897())
				rXXX.XHelp(global::a.Const.x7854(), ref helpShown);

			// After help, the render is skipped and the flag is reset, so the next click
			// re-renders normally.
			if (!helpShown)
				UpdateReport();
			else
				helpShown = false;
		}
	}
}
