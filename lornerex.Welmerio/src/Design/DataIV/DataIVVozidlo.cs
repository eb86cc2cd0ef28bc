/*
 * Shows one vehicle data download in a user control with two tabs. The overview tab has header
 * fields and four collapsible list-and-detail pairs: downloads, company locks, controls and
 * calibrations. The tree tab mirrors the whole vehicle data object. SetData fills the header and
 * lists from whichever record generations are present, and turns first-generation records into G2
 * records before wrapping them. Selecting a list row runs an OnSelectRow handler, wired in
 * InitializeComponent, that copies that record into the detail fields beside the list. The tree is
 * rebuilt only when the vehicle data object differs from the one held in dataVozidla.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Digitach;
using lornerex.UI;

namespace lornerex.Welmerio.Design.DataIV;

public class DataIVVozidlo: UserControl
{
	public static bbVersionText v00 = new("25-06-2018", "Dev");

	/// <summary>
	/// The vehicle data object last drawn into the tree tab. SetData compares it with the incoming
	/// one using == and rebuilds the tree only when they differ. It stays null until the first
	/// SetData call reaches the tree step.
	/// </summary>
	ValbevoDDPData? dataVozidla;

	/// <summary>
	/// Owns imageList, which is created with this container, and is disposed in Dispose. The child
	/// controls are added to Controls instead and are disposed by the base class.
	/// </summary>
	private IContainer? components = null;
	private TabControl tabControl = null!;
	private TabPage tabPrehled = null!;
	private TabPage tabStrom = null!;
	private ImageList imageList = null!;
	private FastIIPanel panelVozidlo = null!;
	private ctrlFastIIGroup groupVozidlo = null!;
	private ctrlFastIIText ctrlVIN = null!;
	private ctrlFastIIText ctrlRegistracniZnacka = null!;
	private ctrlFastIIText ctrlDataOd = null!;
	private ctrlFastIIText ctrlDataDo = null!;
	private TreeView ctrlTree = null!;
	private FastIICollapsePanel collapseKontroly = null!;
	private ctrlFastIIPanel panelKontrolySeznam = null!;
	private ctrlFastIIPanel panelKontrolyDetail = null!;
	private FastIIPanel fastPanelKontroly = null!;
	private ctrlFastIIText ctrlTypKontroly = null!;
	private ctrlFastIIText ctrlKontrolaCas = null!;
	private ctrlFastIIText ctrlKontrola_StahnutoOd = null!;
	private ctrlFastIIText ctrlKontrola_StahnutoDo = null!;
	private ctrlFastIIText ctrlKarta_Cislo = null!;
	private ctrlFastIIText ctrlKarta_Cislo_RI = null!;
	private ctrlFastIIText ctrlKarta_Cislo_RI2 = null!;
	private ctrlFastIIText ctrlKarta_Cislo_Generation = null!;
	private ctrlFastIIText ctrlKarta_Cislo_StatNositele = null!;
	private FastIICollapsePanel collapseKalibrace = null!;
	private ctrlFastIIPanel panelKalibraceSeznam = null!;
	private ctrlFastIIPanel panelKalibraceDetail = null!;
	private FastIIPanel fastPanelKalibrace = null!;
	private ctrlFastIIText ctrlKalibrace_UcelKalibrace = null!;
	private ctrlFastIIText ctrlKalibrace_Firma = null!;
	private ctrlFastIIText ctrlKalibrace_KndFirma = null!;
	private ctrlFastIIText ctrlKalibrace_ObvodKol = null!;
	private ctrlFastIIText ctrlKalibrace_StaryTachoProM = null!;
	private ctrlFastIIText ctrlKalibrace_StaryCasNaPristroji = null!;
	private ctrlFastIIText ctrlKalibrace_Vin = null!;
	private ctrlFastIIText ctrlStat = null!;
	private ctrlFastIIText ctrlKalibrace_NovyTachoProM = null!;
	private ctrlFastIIText ctrlKalibrace_AutorRychlost = null!;
	private ctrlFastIIText ctrlKalibrace_Pneu = null!;
	private ctrlFastIIText ctrlKalibrace_WFref = null!;
	private ctrlFastIIText ctrlKalibrace_KFref = null!;
	private ctrlFastIIText ctrlKalibrace_Sz = null!;
	private ctrlFastIIText ctrlKalibrace_StatKarty = null!;
	private ctrlFastIIText ctrlKalibrace_NaKdyDalsi = null!;
	private ctrlFastIIText ctrlKalibrace_NovyCasNaPristroji = null!;
	private ctrlFastIIText ctrlKalibrace_KndFirma_RI = null!;
	private ctrlFastIIText ctrlKalibrace_KndFirma_RI2 = null!;
	/// <summary>
	/// List of control records. Its rows hold VVKontrola objects, and
	/// ctrlBrowserControl_OnSelectRow fills the detail fields from them.
	/// </summary>
	private FastIITreeList ctrlBrowserControl = null!;
	private FastIITreeList ctrlBrowserKalibrace = null!;
	private FastIICollapsePanel collapseFirmy = null!;
	private ctrlFastIIPanel panelFirmySeznam = null!;
	/// <summary>
	/// List of company lock records. Its rows hold VVFirma objects, and
	/// ctrlBrowserCache_OnSelectRow fills the detail fields from them.
	/// </summary>
	private FastIITreeList ctrlBrowserCache = null!;
	private ctrlFastIIPanel panelFirmyDetail = null!;
	private FastIIPanel fastPanelFirmy = null!;
	private ctrlFastIIText ctrlFirma = null!;
	private ctrlFastIIText ctrlAdresa = null!;
	private ctrlFastIIText ctrlFirma_KndCislo = null!;
	private ctrlFastIIText ctrlFirma_KndCislo_RI = null!;
	private ctrlFastIIText ctrlFirma_KndCislo_RI2 = null!;
	private ctrlFastIIText ctrlFirma_KndCislo_StatNositele = null!;
	private ctrlFastIIText ctrlFirma_KndCislo_Generation = null!;
	private ctrlFastIIText ctrlFirma_CasOd = null!;
	private ctrlFastIIText ctrlFirma_CasDo = null!;
	private ToolStrip toolStrip = null!;
	private ToolStripButton toolStripButton1 = null!;
	private SaveFileDialog boxSaveBin = null!;
	private FastIICollapsePanel collapseStazeni = null!;
	private ctrlFastIIPanel panelStazeniSeznam = null!;
	/// <summary>
	/// List of download records. A first-generation download gives exactly one row, while the G2
	/// variants give one row per record.
	/// </summary>
	private FastIITreeList ctrlBrowserStazeni = null!;
	private ctrlFastIIPanel panelStazeniDetail = null!;
	private FastIIPanel fastPanelStazeni = null!;
	private ctrlFastIIText ctrlDataCas = null!;
	private ctrlFastIIText ctrlKndk = null!;
	private ctrlFastIIText ctrlKndk_RI = null!;
	private ctrlFastIIText ctrlKndk_RI2 = null!;
	private ctrlFastIIText ctrlKndkStat = null!;
	private ctrlFastIIText ctrlKndkTyp = null!;
	private ctrlFastIIText ctrlFirmaVozidelna = null!;

	public DataIVVozidlo(bbLng lng)
	{
		// InitializeComponent must run first so that every control exists when Localize is handed
		// this control.
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this);
	}

	public DataIVVozidlo()
	{
		// Same order as the other constructor: build the controls, then localize them with
		// bbApp.Lng.
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this);
	}

	/// <summary>
	/// Mirrors the zn subtree into tn in place, reusing existing TreeNode objects so only text and
	/// child counts change. Children are matched by index: with 5 tree children and 3 model
	/// children, the two last ones are removed, then children 0 to 2 are updated recursively.
	/// Recursion depth equals the depth of the model tree.
	/// </summary>
	public void UpdateNode(bbTreezualizerNode zn, TreeNode tn)
	{
		// Text and tooltip are written on every call, so a node that is reused from an earlier
		// pass still picks up changed model text.
		tn.Text        = zn.ToString();
		tn.ToolTipText = zn.ToString();
		// Surplus nodes are removed from the end so that the remaining indices still line up with
		// zn.Nodes.
		while(tn.Nodes.Count > zn.Nodes.Count)
		{
			tn.Nodes.RemoveAt(tn.Nodes.Count-1);
		}

		while(tn.Nodes.Count < zn.Nodes.Count)
		{
			// Empty placeholders get their text and children from the recursive call below.
			tn.Nodes.Add(new TreeNode());
		}

		// After the two loops above, tn.Nodes.Count equals zn.Nodes.Count, so every index used
		// here exists in both collections.
		for(int index = 0; index < zn.Nodes.Count; index++)
		{
			UpdateNode(zn.Nodes[index], tn.Nodes[index]);
		}
	}

	/// <summary>
	/// Fills the overview, the four lists and the raw tree from one download.
	/// data.Zdroj.DataVozidla is read without a null check, so it must be set. The overview
	/// variants are applied in the order first generation, G2, G2_2, and so are the technical data
	/// variants. When several are present, the later one overwrites the header fields and replaces
	/// the list contents. When none is present, the controls keep whatever the previous call left.
	/// </summary>
	public void SetData(bbDigitachImportII data)
	{
		// Each of the six variants is nullable and is checked on its own below. A download can
		// carry any combination, and each one that is present overwrites what the one before it
		// wrote.
		ValbevoDDP_029_VuOverview?      overview   = data.Zdroj.DataVozidla.VuOverview;
		ValbevoDDP_029_VuOverview_G2?   overview3  = data.Zdroj.DataVozidla.VuOverview_G2;
		ValbevoDDP_029_VuOverview_G2_2? overview32 = data.Zdroj.DataVozidla.VuOverview_G2_2;

		ValbevoDDP_033_VuTechnicalData?      tech    = data.Zdroj.DataVozidla.VuTechnicalData;
		ValbevoDDP_033_VuTechnicalData_G2?   tech3   = data.Zdroj.DataVozidla.VuTechnicalData_G2;
		ValbevoDDP_033_VuTechnicalData_G2_2? tech3_2 = data.Zdroj.DataVozidla.VuTechnicalData_G2_2;

		
		/////////////////////////////////////////////////////////////////////////////////// 

		if(overview is not null)
		{
			// Only the first generation path also fills the download detail fields here, because
			// it has exactly one download record.
			ctrlRegistracniZnacka.Value = overview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value;
			ctrlStat.Value              = overview.VehicleRegistrationIdentification.VehicleRegistrationNation.ToString();
			ctrlVIN.Value               = overview.VehicleIdentificationNumber.Value;
			// First-generation times are unwrapped through Value before ToString, while the G2
			// blocks below call ToString on the time object itself.
			ctrlDataOd.Value            = overview.VuDownloadablePeriod.MinDownloadableTime.Value.ToString();
			ctrlDataDo.Value            = overview.VuDownloadablePeriod.MaxDownloadableTime.Value.ToString();

			ctrlDataCas.Value = overview.VuDownloadActivityData.DownloadingTime.Value.ToString();
			ctrlKndk.Value    = overview.VuDownloadActivityData.FullCardNumber.CardNumber.DriverIdentification;
			ctrlKndk_RI.Value = overview.VuDownloadActivityData.FullCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
			ctrlKndk_RI2.Value = overview.VuDownloadActivityData.FullCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
			ctrlKndkStat.Value         = overview.VuDownloadActivityData.FullCardNumber.CardIssuingMemberState.ToString();
			ctrlKndkTyp.Value          = overview.VuDownloadActivityData.FullCardNumber.CardType.ToString();
			ctrlFirmaVozidelna.Value   = overview.VuDownloadActivityData.CompanyOrWorkshopName.Name;

			#region Stazeni

			List<VVStazeni> radkyStazeni = new();
			// The single first generation record is converted to the G2 type, so VVStazeni,
			// VVFirma and VVKontrola only ever wrap G2 records. The selection handlers rely on
			// that.
			radkyStazeni.Add(new VVStazeni(ValbevoVuDownloadActivityData_G2.FromG1(overview.VuDownloadActivityData)));

			// Every list block calls PrepareRows right after FromObjects. Keep the two calls
			// together when adding or changing a list.
			ctrlBrowserStazeni.FromObjects(radkyStazeni);
			ctrlBrowserStazeni.PrepareRows();

			#endregion

			#region Firopu

			List<VVFirma> radkyFirmaCache = new();

			// An empty lock array gives an empty row list, so the list is still handed a new,
			// empty set of objects instead of keeping old rows.
			foreach(ValbevoVuCompanyLocksRecord record in overview.VuCompanyLocksData.VuCompanyLocksRecords)
			{
				radkyFirmaCache.Add(new VVFirma(ValbevoVuCompanyLocksRecord_G2.FromG1(record)));
			}

			ctrlBrowserCache.FromObjects(radkyFirmaCache);
			ctrlBrowserCache.PrepareRows();

			#endregion

			#region Kontroly

			List<VVKontrola> radkyKontrola = new();

			// Each first-generation control record is converted with FromG1, so
			// ctrlBrowserControl_OnSelectRow can read the same G2 fields whatever the source
			// generation.
			foreach(ValbevoVuControlActivityRecord record in overview.VuControlActivityData.VuControlActivityRecords)
			{
				radkyKontrola.Add(new VVKontrola(ValbevoVuControlActivityRecord_G2.FromG1(record)));
			}

			ctrlBrowserControl.FromObjects(radkyKontrola);
			ctrlBrowserControl.PrepareRows();

			#endregion
		}

		/////////////////////////////////////////////////////////////////////////////////// 

		if(overview3 is not null)
		{
			// Only the first record of each array feeds the header fields.
			ctrlRegistracniZnacka.Value = overview3.VehicleRegistrationNumberRecordArray.First.Value;
			// This variant offers no registration nation, so the field is cleared rather than left
			// showing a nation from an earlier block or call.
			ctrlStat.Value              = "";
			ctrlVIN.Value               = overview3.VehicleIdentificationNumberRecordArray.First.Value;
			// The period comes from the first record of the array. Any later records in that array
			// are not shown in the header.
			ctrlDataOd.Value            = overview3.VuDownloadablePeriodRecordArray.First.MinDownloadableTime.ToString();
			ctrlDataDo.Value            = overview3.VuDownloadablePeriodRecordArray.First.MaxDownloadableTime.ToString();

			#region Stazeni

			// This block leaves the download detail fields alone. With G2 data they show whatever
			// an earlier call or selection wrote until the user picks a row in this list.
			List<VVStazeni> radkyStazeni = new();

			foreach(ValbevoVuDownloadActivityData_G2 record in overview3.VuDownloadActivityDataRecordArray.Records)
			{
				// Records are wrapped directly because they are already of the G2 type that the
				// selection handler reads.
				radkyStazeni.Add(new VVStazeni(record));
			}

			ctrlBrowserStazeni.FromObjects(radkyStazeni);
			ctrlBrowserStazeni.PrepareRows();

			#endregion

			#region Firmu

			List<VVFirma> radkyFirmaCache = new();

			foreach(ValbevoVuCompanyLocksRecord_G2 record in overview3.VuCompanyLocksRecordArray.Records)
			{
				radkyFirmaCache.Add(new VVFirma(record));
			}

			ctrlBrowserCache.FromObjects(radkyFirmaCache);
			ctrlBrowserCache.PrepareRows();

			#endregion

			#region Kontroly

			List<VVKontrola> radkyKontrola = new();

			foreach(ValbevoVuControlActivityRecord_G2 record in overview3.VuControlActivityRecordArray.Records)
			{
				radkyKontrola.Add(new VVKontrola(record));
			}

			ctrlBrowserControl.FromObjects(radkyKontrola);
			ctrlBrowserControl.PrepareRows();

			#endregion
		}

		/////////////////////////////////////////////////////////////////////////////////// 

		if(overview32 is not null)
		{
			// Unlike the G2 variant, the G2_2 registration record carries the nation as well.
			ctrlRegistracniZnacka.Value = overview32.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNumber.Value;
			// For G2_2 data the nation field is filled again here, after the G2 block may have
			// cleared it. If both variants are present, this value is the one shown.
			ctrlStat.Value              = overview32.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNation.ToString();
			ctrlVIN.Value               = overview32.VehicleIdentificationNumberRecordArray.First.Value;
			ctrlDataOd.Value            = overview32.VuDownloadablePeriodRecordArray.First.MinDownloadableTime.ToString();
			ctrlDataDo.Value            = overview32.VuDownloadablePeriodRecordArray.First.MaxDownloadableTime.ToString();

			#region Stazeni

			// As in the G2 block, the download details are not written here and wait for a row
			// selection.
			List<VVStazeni> radkyStazeni = new();

			foreach(ValbevoVuDownloadActivityData_G2 record in overview32.VuDownloadActivityDataRecordArray.Records)
			{
				radkyStazeni.Add(new VVStazeni(record));
			}

			ctrlBrowserStazeni.FromObjects(radkyStazeni);
			ctrlBrowserStazeni.PrepareRows();

			#endregion

			#region Firmu

			List<VVFirma> radkyFirmaCache = new();

			foreach(ValbevoVuCompanyLocksRecord_G2 record in overview32.VuCompanyLocksRecordArray.Records)
			{
				radkyFirmaCache.Add(new VVFirma(record));
			}

			ctrlBrowserCache.FromObjects(radkyFirmaCache);
			ctrlBrowserCache.PrepareRows();

			#endregion

			#region Kontroly

			List<VVKontrola> radkyKontrola = new();

			foreach(ValbevoVuControlActivityRecord_G2 record in overview32.VuControlActivityRecordArray.Records)
			{
				radkyKontrola.Add(new VVKontrola(record));
			}

			ctrlBrowserControl.FromObjects(radkyKontrola);
			ctrlBrowserControl.PrepareRows();

			#endregion
		}

		/////////////////////////////////////////////////////////////////////////////////// 

		if(tech is not null)
		{
			#region Kaibrace

			// Calibrations come only from technical data, not from the overview, so a download
			// that has an overview but no technical data leaves the calibration list as it was.
			List<VVKalibrace> radkyKalibrace = new();

			foreach(ValbevoVuCalibrationRecord record in tech.VuCalibrationData.VuCalibrationRecords)
			{
				// Each first-generation calibration record is converted to G2 before wrapping,
				// matching what the other lists do.
				radkyKalibrace.Add(new VVKalibrace(ValbevoVuCalibrationRecord_G2.FromG1(record)));
			}

			ctrlBrowserKalibrace.FromObjects(radkyKalibrace);
			ctrlBrowserKalibrace.PrepareRows();

			#endregion
		}

		if(tech3 is not null)
		{
			#region Kaibrace

			List<VVKalibrace> radkyKalibrace = new();

			foreach(ValbevoVuCalibrationRecord_G2 record in tech3.VuCalibrationRecordArray.Records)
			{
				// G2 calibration records are wrapped without conversion.
				radkyKalibrace.Add(new VVKalibrace(record));
			}

			ctrlBrowserKalibrace.FromObjects(radkyKalibrace);
			ctrlBrowserKalibrace.PrepareRows();

			#endregion
		}

		if(tech3_2 is not null)
		{
			#region Kaibrace

			List<VVKalibrace> radkyKalibrace = new();

			foreach(ValbevoVuCalibrationRecord_G2_2 record in tech3_2.VuCalibrationRecordArray.Records)
			{
				// Here VVKalibrace is built from a G2_2 record, while the two blocks above build
				// it from a G2 record.
				radkyKalibrace.Add(new VVKalibrace(record));
			}

			ctrlBrowserKalibrace.FromObjects(radkyKalibrace);
			ctrlBrowserKalibrace.PrepareRows();

			#endregion
		}

		/////////////////////////////////////////////////////////////////////////////////// 

		if(dataVozidla == data.Zdroj.DataVozidla)
		{
			return;
		}

		// The reference is stored before the rebuild. If building the tree throws, a later call
		// with the same object skips the tree step.
		dataVozidla = data.Zdroj.DataVozidla;

		// EndUpdate sits in finally so the tree resumes painting even if building the model
		// throws.
		try
		{
			ctrlTree.BeginUpdate();
			// The whole tree is cleared and rebuilt from one root, so no nodes from the previous
			// download survive.
			ctrlTree.Nodes.Clear();
			// The model root wraps the whole vehicle data object, with its ToString as the name,
			// no parent and the wheel image. UpdateNode then walks its children.
			bbTreezualizerNode zn = new(dataVozidla, dataVozidla.ToString(), null, IMG.IMG16_WHEEL.IMAGE16);
			// The root TreeNode starts with zn.Name as its text. UpdateNode replaces that text
			// with zn.ToString() and adds all descendant nodes.
			TreeNode           tn = ctrlTree.Nodes.Add(zn.Name);
			UpdateNode(zn, tn);
		}
		finally
		{
			ctrlTree.EndUpdate();
		}
	}

	private void ctrlBrowserStazeni_BeforeSetColumnLayout(object sender, PaintEventArgs e)
	{
	}

	/// <summary>
	/// Wired to ctrlBrowserStazeni.OnSelectRow in InitializeComponent. The index argument is not
	/// read; all data comes from the row's DataObject.
	/// </summary>
	private void ctrlBrowserStazeni_OnSelectRow(int index, Libs.FastII.FastTreeGridRow row)
	{
		// Rows whose DataObject is not a VVStazeni, including a null one, are ignored and the
		// detail fields keep their last values.
		if(row.DataObject is not VVStazeni vv) return;
		// Writes the same seven detail fields that SetData fills for a first-generation download,
		// so both paths show their data in the same place.
		ctrlDataCas.Value               = vv.Rec.DownloadingTime.ToString();
		// A G2 record reaches the card number through FullCardNumberAndGeneration, whereas the
		// first-generation path in SetData reads FullCardNumber directly.
		ctrlKndk.Value                  = vv.Rec.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification;
		ctrlKndk_RI.Value               = vv.Rec.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
		ctrlKndk_RI2.Value              = vv.Rec.FullCardNumberAndGeneration.FullCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
		ctrlKndkStat.Value              = vv.Rec.FullCardNumberAndGeneration.FullCardNumber.CardIssuingMemberState.ToString();
		ctrlKndkTyp.Value               = vv.Rec.FullCardNumberAndGeneration.FullCardNumber.CardType.ToString();
		ctrlFirmaVozidelna.Value        = vv.Rec.CompanyOrWorkshopName.Name;
	}

	/// <summary>
	/// Wired to ctrlBrowserCache.OnSelectRow. It fills the company detail panel from the selected
	/// lock record.
	/// </summary>
	private void ctrlBrowserCache_OnSelectRow(int index, Libs.FastII.FastTreeGridRow row)
	{
		// Rows whose DataObject is not a VVFirma, including a null one, are ignored and the detail
		// fields keep their last values.
		if(row.DataObject is not VVFirma vv) return;
		ctrlFirma.Value                      = vv.Rec.CompanyName.Name;
		ctrlAdresa.Value                     = vv.Rec.CompanyAddress.Adresa;
		// Lock-in and lock-out times are shown with the default ToString of the record's time
		// values.
		ctrlFirma_CasOd.Value                = vv.Rec.LockInTime.ToString();
		ctrlFirma_CasDo.Value                = vv.Rec.LockOutTime.ToString();
		// This field shows the whole CardNumber object through its ToString, unlike the other
		// handlers, which read DriverIdentification.
		ctrlFirma_KndCislo.Value             = vv.Rec.CompanyCardNumberAndGeneration.FullCardNumber.CardNumber.ToString();
		ctrlFirma_KndCislo_RI.Value          = vv.Rec.CompanyCardNumberAndGeneration.FullCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
		ctrlFirma_KndCislo_RI2.Value         = vv.Rec.CompanyCardNumberAndGeneration.FullCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
		ctrlFirma_KndCislo_Generation.Value  = vv.Rec.CompanyCardNumberAndGeneration.FullCardNumber.CardType.ToString();
		ctrlFirma_KndCislo_StatNositele.Value = vv.Rec.CompanyCardNumberAndGeneration.FullCardNumber.CardIssuingMemberState.ToString();
	}

	/// <summary>
	/// Wired to ctrlBrowserControl.OnSelectRow. It fills the control detail panel, which includes
	/// the downloaded period stored in the control record.
	/// </summary>
	private void ctrlBrowserControl_OnSelectRow(int index, Libs.FastII.FastTreeGridRow row)
	{
		// Rows whose DataObject is not a VVKontrola, including a null one, are ignored and the
		// detail fields keep their last values.
		if(row.DataObject is not VVKontrola vv) return;
		ctrlTypKontroly.Value              = vv.Rec.ControlType.ToString();
		ctrlKarta_Cislo.Value              = vv.Rec.ControlCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification.ToString();
		ctrlKarta_Cislo_RI.Value           = vv.Rec.ControlCardNumberAndGeneration.FullCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
		ctrlKarta_Cislo_RI2.Value          = vv.Rec.ControlCardNumberAndGeneration.FullCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
		ctrlKarta_Cislo_Generation.Value   = vv.Rec.ControlCardNumberAndGeneration.FullCardNumber.CardType.ToString();
		ctrlKontrolaCas.Value              = vv.Rec.ControlTime.ToString();
		ctrlKarta_Cislo_StatNositele.Value = vv.Rec.ControlCardNumberAndGeneration.FullCardNumber.CardIssuingMemberState.ToString();
		// The begin and end of the period downloaded during the control, taken from the record
		// itself rather than from the header's downloadable period.
		ctrlKontrola_StahnutoOd.Value      = vv.Rec.DownloadPeriodBeginTime.ToString();
		ctrlKontrola_StahnutoDo.Value      = vv.Rec.DownloadPeriodEndTime.ToString();
	}

	/// <summary>
	/// Wired to ctrlBrowserKalibrace.OnSelectRow. It copies each calibration field of the selected
	/// record into its own text field.
	/// </summary>
	private void ctrlBrowserKalibrace_OnSelectRow(int index, Libs.FastII.FastTreeGridRow row)
	{
		// Rows whose DataObject is not a VVKalibrace, including a null one, are ignored and the
		// detail fields keep their last values.
		if(row.DataObject is not VVKalibrace vv) return;
		
		ctrlKalibrace_UcelKalibrace.Value       = vv.Rec.CalibrationPurpose.ToString();
		// Name and address share one field, joined as "name / address".
		ctrlKalibrace_Firma.Value               = vv.Rec.WorkshopName.Name.ToString() + " / " + vv.Rec.WorkshopAddress.Adresa.ToString();
		// The workshop card number, with its replacement and renewal indices, fills three separate
		// fields.
		ctrlKalibrace_KndFirma.Value            = vv.Rec.WorkshopCardNumber.CardNumber.DriverIdentification.ToString();
		ctrlKalibrace_KndFirma_RI.Value         = vv.Rec.WorkshopCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
		ctrlKalibrace_KndFirma_RI2.Value        = vv.Rec.WorkshopCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
		ctrlKalibrace_Vin.Value                 = vv.Rec.VehicleIdentificationNumber.Value.ToString();
		// Numeric calibration values are shown through Value.ToString() with no unit conversion or
		// formatting.
		ctrlKalibrace_ObvodKol.Value            = vv.Rec.LTyreCircumference.Value.ToString();
		ctrlKalibrace_Pneu.Value                = vv.Rec.TyreSize.Value.ToString();
		ctrlKalibrace_AutorRychlost.Value       = vv.Rec.AuthorizedSpeed.Value.ToString();
		ctrlKalibrace_StaryTachoProM.Value      = vv.Rec.OldOdometerValue.Value.ToString();
		ctrlKalibrace_NovyTachoProM.Value       = vv.Rec.NewOdometerValue.Value.ToString();
		ctrlKalibrace_StaryCasNaPristroji.Value = vv.Rec.OldTimeValue.Value.ToString();
		ctrlKalibrace_NovyCasNaPristroji.Value  = vv.Rec.NewTimeValue.Value.ToString();
		ctrlKalibrace_NaKdyDalsi.Value          = vv.Rec.NextCalibrationDate.Value.ToString();
		// The card state shown here is the issuing member state of the workshop card, read from
		// WorkshopCardNumber.
		ctrlKalibrace_StatKarty.Value           = vv.Rec.WorkshopCardNumber.CardIssuingMemberState.ToString();
		// The registration number comes from the calibration record itself, so it can differ from
		// the one in the header fields.
		ctrlKalibrace_Sz.Value                  = vv.Rec.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value.ToString();
		ctrlKalibrace_KFref.Value               = vv.Rec.KConstantOfRecordingEquipment.Value.ToString();
		ctrlKalibrace_WFref.Value               = vv.Rec.WVehicleCharacteristicConstant.Value.ToString();
	}

	void ToolStripButton1_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Disposes components only when disposing is true, meaning it was called from Dispose() and
	/// not from a finalizer, before the base class disposes the child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing && (components != null)) 
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Each list column binds by the row type's full name and a property name given as a string.
	/// The compiler does not check that string, so renaming the property on the VV row type breaks
	/// the column without a build error.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(DataIVVozidlo));
		FastTreeListHeaderColumn columnKalibrace = new FastTreeListHeaderColumn();
		FastTreeListHeaderColumn columnKontroly  = new FastTreeListHeaderColumn();
		FastTreeListHeaderColumn columnFirmy     = new FastTreeListHeaderColumn();
		FastTreeListHeaderColumn columnStazeni   = new FastTreeListHeaderColumn();
		collapseKalibrace = new FastIICollapsePanel();
		panelKalibraceSeznam = new ctrlFastIIPanel();
		ctrlBrowserKalibrace = new FastIITreeList();
		panelKalibraceDetail = new ctrlFastIIPanel();
		fastPanelKalibrace = new FastIIPanel();
		ctrlKalibrace_UcelKalibrace = new ctrlFastIIText();
		ctrlKalibrace_Firma = new ctrlFastIIText();
		ctrlKalibrace_Vin = new ctrlFastIIText();
		ctrlKalibrace_NaKdyDalsi = new ctrlFastIIText();
		ctrlKalibrace_KndFirma = new ctrlFastIIText();
		ctrlKalibrace_KndFirma_RI = new ctrlFastIIText();
		ctrlKalibrace_KndFirma_RI2 = new ctrlFastIIText();
		ctrlKalibrace_ObvodKol = new ctrlFastIIText();
		ctrlKalibrace_Pneu = new ctrlFastIIText();
		ctrlKalibrace_AutorRychlost = new ctrlFastIIText();
		ctrlKalibrace_StaryTachoProM = new ctrlFastIIText();
		ctrlKalibrace_NovyTachoProM = new ctrlFastIIText();
		ctrlKalibrace_StaryCasNaPristroji = new ctrlFastIIText();
		ctrlKalibrace_NovyCasNaPristroji = new ctrlFastIIText();
		ctrlKalibrace_StatKarty = new ctrlFastIIText();
		ctrlKalibrace_Sz = new ctrlFastIIText();
		ctrlKalibrace_KFref = new ctrlFastIIText();
		ctrlKalibrace_WFref = new ctrlFastIIText();
		collapseKontroly = new FastIICollapsePanel();
		panelKontrolySeznam = new ctrlFastIIPanel();
		ctrlBrowserControl = new FastIITreeList();
		panelKontrolyDetail = new ctrlFastIIPanel();
		fastPanelKontroly = new FastIIPanel();
		ctrlTypKontroly = new ctrlFastIIText();
		ctrlKontrolaCas = new ctrlFastIIText();
		ctrlKarta_Cislo = new ctrlFastIIText();
		ctrlKarta_Cislo_RI = new ctrlFastIIText();
		ctrlKarta_Cislo_RI2 = new ctrlFastIIText();
		ctrlKarta_Cislo_StatNositele = new ctrlFastIIText();
		ctrlKarta_Cislo_Generation = new ctrlFastIIText();
		ctrlKontrola_StahnutoOd = new ctrlFastIIText();
		ctrlKontrola_StahnutoDo = new ctrlFastIIText();
		collapseFirmy = new FastIICollapsePanel();
		panelFirmySeznam = new ctrlFastIIPanel();
		ctrlBrowserCache = new FastIITreeList();
		panelFirmyDetail = new ctrlFastIIPanel();
		fastPanelFirmy = new FastIIPanel();
		ctrlFirma = new ctrlFastIIText();
		ctrlAdresa = new ctrlFastIIText();
		ctrlFirma_KndCislo = new ctrlFastIIText();
		ctrlFirma_KndCislo_RI = new ctrlFastIIText();
		ctrlFirma_KndCislo_RI2 = new ctrlFastIIText();
		ctrlFirma_KndCislo_StatNositele = new ctrlFastIIText();
		ctrlFirma_KndCislo_Generation = new ctrlFastIIText();
		ctrlFirma_CasOd = new ctrlFastIIText();
		ctrlFirma_CasDo = new ctrlFastIIText();
		collapseStazeni = new FastIICollapsePanel();
		panelStazeniSeznam = new ctrlFastIIPanel();
		ctrlBrowserStazeni = new FastIITreeList();
		panelStazeniDetail = new ctrlFastIIPanel();
		fastPanelStazeni = new FastIIPanel();
		ctrlDataCas = new ctrlFastIIText();
		ctrlKndk = new ctrlFastIIText();
		ctrlKndk_RI = new ctrlFastIIText();
		ctrlKndk_RI2 = new ctrlFastIIText();
		ctrlKndkStat = new ctrlFastIIText();
		ctrlKndkTyp = new ctrlFastIIText();
		ctrlFirmaVozidelna = new ctrlFastIIText();
		tabControl = new TabControl();
		tabPrehled = new TabPage();
		panelVozidlo = new FastIIPanel();
		groupVozidlo = new ctrlFastIIGroup();
		ctrlRegistracniZnacka = new ctrlFastIIText();
		ctrlVIN = new ctrlFastIIText();
		ctrlStat = new ctrlFastIIText();
		ctrlDataOd = new ctrlFastIIText();
		ctrlDataDo = new ctrlFastIIText();
		tabStrom = new TabPage();
		ctrlTree = new TreeView();
		toolStrip = new ToolStrip();
		toolStripButton1 = new ToolStripButton();
		imageList = new ImageList(components);
		boxSaveBin = new SaveFileDialog();
		collapseKalibrace.Panel.SuspendLayout();
		collapseKalibrace.SuspendLayout();
		panelKalibraceSeznam.Panel.SuspendLayout();
		panelKalibraceSeznam.SuspendLayout();
		panelKalibraceDetail.Panel.SuspendLayout();
		panelKalibraceDetail.SuspendLayout();
		fastPanelKalibrace.SuspendLayout();
		collapseKontroly.Panel.SuspendLayout();
		collapseKontroly.SuspendLayout();
		panelKontrolySeznam.Panel.SuspendLayout();
		panelKontrolySeznam.SuspendLayout();
		panelKontrolyDetail.Panel.SuspendLayout();
		panelKontrolyDetail.SuspendLayout();
		fastPanelKontroly.SuspendLayout();
		collapseFirmy.Panel.SuspendLayout();
		collapseFirmy.SuspendLayout();
		panelFirmySeznam.Panel.SuspendLayout();
		panelFirmySeznam.SuspendLayout();
		panelFirmyDetail.Panel.SuspendLayout();
		panelFirmyDetail.SuspendLayout();
		fastPanelFirmy.SuspendLayout();
		collapseStazeni.Panel.SuspendLayout();
		collapseStazeni.SuspendLayout();
		panelStazeniSeznam.Panel.SuspendLayout();
		panelStazeniSeznam.SuspendLayout();
		panelStazeniDetail.Panel.SuspendLayout();
		panelStazeniDetail.SuspendLayout();
		fastPanelStazeni.SuspendLayout();
		tabControl.SuspendLayout();
		tabPrehled.SuspendLayout();
		panelVozidlo.SuspendLayout();
		tabStrom.SuspendLayout();
		toolStrip.SuspendLayout();
		SuspendLayout();
		// 
		// collapseKalibrace
		// 
		resources.ApplyResources(collapseKalibrace, "collapseKalibrace");
		collapseKalibrace.Header.Closed = true;
		resources.ApplyResources(collapseKalibrace.Header, "collapseKalibrace.Header");
		collapseKalibrace.Header.ForeColor = Color.FromArgb(55, 91, 6);
		collapseKalibrace.Header.Image = (Image)resources.GetObject("collapseKalibrace.Header.Image");
		collapseKalibrace.Header.Name = "Header";
		collapseKalibrace.Header.TabStop = false;
		collapseKalibrace.Header.ValidationImage = (Image)resources.GetObject("collapseKalibrace.Header.ValidationImage");
		collapseKalibrace.LastOpenedHeight = 200;
		collapseKalibrace.Name = "collapseKalibrace";
		collapseKalibrace.Panel.Controls.Add(panelKalibraceSeznam);
		collapseKalibrace.Panel.Controls.Add(panelKalibraceDetail);
		resources.ApplyResources(collapseKalibrace.Panel, "collapseKalibrace.Panel");
		collapseKalibrace.Panel.FastLayout = true;
		collapseKalibrace.Panel.Name = "Panel";
		collapseKalibrace.Panel.UpdateParentWindowClientHeight = false;
		// 
		// panelKalibraceSeznam
		// 
		panelKalibraceSeznam.Caption.Caption = resources.GetString("panelKalibraceSeznam.Caption.Caption");
		panelKalibraceSeznam.Caption.Used = true;
		panelKalibraceSeznam.ControlHeight = 280;
		resources.ApplyResources(panelKalibraceSeznam, "panelKalibraceSeznam");
		panelKalibraceSeznam.Name = "panelKalibraceSeznam";
		panelKalibraceSeznam.Panel.Controls.Add(ctrlBrowserKalibrace);
		panelKalibraceSeznam.Panel.FastLayout = false;
		resources.ApplyResources(panelKalibraceSeznam.Panel, "panelKalibraceSeznam.Panel");
		panelKalibraceSeznam.Panel.Name = "Panel";
		panelKalibraceSeznam.Panel.UpdateParentWindowClientHeight = false;
		panelKalibraceSeznam.ValidationState = true;
		// 
		// ctrlBrowserKalibrace
		// 
		ctrlBrowserKalibrace.BackColor = SystemColors.InactiveBorder;
		columnKalibrace.Ascending = false;
		columnKalibrace.Autosize = true;
		columnKalibrace.Caption.Caption = resources.GetString("columnKalibrace.Caption.Caption");
		columnKalibrace.Caption.Used = true;
		columnKalibrace.DataConnection.FullTypeName = typeof(VVKalibrace).FullName;
		columnKalibrace.DataConnection.PropertyName = "PROPERTY_A";
		columnKalibrace.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		columnKalibrace.DateTimeToLocalTime = true;
		ctrlBrowserKalibrace.Columns = new FastTreeListHeaderColumn[] { columnKalibrace };
		resources.ApplyResources(ctrlBrowserKalibrace, "ctrlBrowserKalibrace");
		ctrlBrowserKalibrace.DoubleClickedRow = false;
		ctrlBrowserKalibrace.Name = "ctrlBrowserKalibrace";
		ctrlBrowserKalibrace.RowHeight = 16;
		ctrlBrowserKalibrace.SelectedIndex = 0;
		ctrlBrowserKalibrace.UseFilter = false;
		ctrlBrowserKalibrace.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(ctrlBrowserKalibrace_OnSelectRow);
		// 
		// panelKalibraceDetail
		// 
		panelKalibraceDetail.AutoWidth = true;
		panelKalibraceDetail.Caption.Caption = resources.GetString("panelKalibraceDetail.Caption.Caption");
		panelKalibraceDetail.Caption.Used = true;
		panelKalibraceDetail.ControlHeight = 280;
		panelKalibraceDetail.LineEnd = true;
		resources.ApplyResources(panelKalibraceDetail, "panelKalibraceDetail");
		panelKalibraceDetail.Name = "panelKalibraceDetail";
		resources.ApplyResources(panelKalibraceDetail.Panel, "panelKalibraceDetail.Panel");
		panelKalibraceDetail.Panel.Controls.Add(fastPanelKalibrace);
		panelKalibraceDetail.Panel.FastLayout = false;
		panelKalibraceDetail.Panel.Name = "Panel";
		panelKalibraceDetail.Panel.UpdateParentWindowClientHeight = false;
		panelKalibraceDetail.ValidationState = true;
		// 
		// fastPanelKalibrace
		// 
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_UcelKalibrace);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_Firma);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_Vin);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_NaKdyDalsi);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_KndFirma);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_KndFirma_RI);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_KndFirma_RI2);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_ObvodKol);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_Pneu);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_AutorRychlost);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_StaryTachoProM);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_NovyTachoProM);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_StaryCasNaPristroji);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_NovyCasNaPristroji);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_StatKarty);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_Sz);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_KFref);
		fastPanelKalibrace.Controls.Add(ctrlKalibrace_WFref);
		resources.ApplyResources(fastPanelKalibrace, "fastPanelKalibrace");
		fastPanelKalibrace.FastLayout = true;
		fastPanelKalibrace.Name = "fastPanelKalibrace";
		fastPanelKalibrace.UpdateParentWindowClientHeight = false;
		// 
		// ctrlKalibrace_UcelKalibrace
		// 
		ctrlKalibrace_UcelKalibrace.AutoWidth = true;
		ctrlKalibrace_UcelKalibrace.Caption.Caption = resources.GetString("ctrlKalibrace_UcelKalibrace.Caption.Caption");
		ctrlKalibrace_UcelKalibrace.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_UcelKalibrace, "ctrlKalibrace_UcelKalibrace");
		ctrlKalibrace_UcelKalibrace.LineEnd = true;
		ctrlKalibrace_UcelKalibrace.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_UcelKalibrace.MeasureValue.MeasureValue");
		ctrlKalibrace_UcelKalibrace.MeasureValue.Used = true;
		ctrlKalibrace_UcelKalibrace.Name = "ctrlKalibrace_UcelKalibrace";
		ctrlKalibrace_UcelKalibrace.ValidationState = true;
		ctrlKalibrace_UcelKalibrace.Value = "";
		// 
		// ctrlKalibrace_Firma
		// 
		ctrlKalibrace_Firma.AutoWidth = true;
		ctrlKalibrace_Firma.Caption.Caption = resources.GetString("ctrlKalibrace_Firma.Caption.Caption");
		ctrlKalibrace_Firma.Caption.Used = true;
		ctrlKalibrace_Firma.LineEnd = true;
		resources.ApplyResources(ctrlKalibrace_Firma, "ctrlKalibrace_Firma");
		ctrlKalibrace_Firma.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_Firma.MeasureValue.MeasureValue");
		ctrlKalibrace_Firma.MeasureValue.Used = true;
		ctrlKalibrace_Firma.Name = "ctrlKalibrace_Firma";
		ctrlKalibrace_Firma.ValidationState = true;
		ctrlKalibrace_Firma.Value = "";
		// 
		// ctrlKalibrace_Vin
		// 
		ctrlKalibrace_Vin.AutoWidth = true;
		ctrlKalibrace_Vin.Caption.Caption = resources.GetString("ctrlKalibrace_Vin.Caption.Caption");
		ctrlKalibrace_Vin.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_Vin, "ctrlKalibrace_Vin");
		ctrlKalibrace_Vin.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_Vin.MeasureValue.MeasureValue");
		ctrlKalibrace_Vin.MeasureValue.Used = true;
		ctrlKalibrace_Vin.Name = "ctrlKalibrace_Vin";
		ctrlKalibrace_Vin.ValidationState = true;
		ctrlKalibrace_Vin.Value = "";
		// 
		// ctrlKalibrace_NaKdyDalsi
		// 
		ctrlKalibrace_NaKdyDalsi.Caption.Caption = resources.GetString("ctrlKalibrace_NaKdyDalsi.Caption.Caption");
		ctrlKalibrace_NaKdyDalsi.Caption.Used = true;
		ctrlKalibrace_NaKdyDalsi.LineEnd = true;
		resources.ApplyResources(ctrlKalibrace_NaKdyDalsi, "ctrlKalibrace_NaKdyDalsi");
		ctrlKalibrace_NaKdyDalsi.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_NaKdyDalsi.MeasureValue.MeasureValue");
		ctrlKalibrace_NaKdyDalsi.MeasureValue.Used = true;
		ctrlKalibrace_NaKdyDalsi.Name = "ctrlKalibrace_NaKdyDalsi";
		ctrlKalibrace_NaKdyDalsi.ValidationState = true;
		ctrlKalibrace_NaKdyDalsi.Value = "";
		// 
		// ctrlKalibrace_KndFirma
		// 
		ctrlKalibrace_KndFirma.Caption.Caption = resources.GetString("ctrlKalibrace_KndFirma.Caption.Caption");
		ctrlKalibrace_KndFirma.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_KndFirma, "ctrlKalibrace_KndFirma");
		ctrlKalibrace_KndFirma.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_KndFirma.MeasureValue.MeasureValue");
		ctrlKalibrace_KndFirma.MeasureValue.Used = true;
		ctrlKalibrace_KndFirma.Name = "ctrlKalibrace_KndFirma";
		ctrlKalibrace_KndFirma.ValidationState = true;
		ctrlKalibrace_KndFirma.Value = "";
		// 
		// ctrlKalibrace_KndFirma_RI
		// 
		ctrlKalibrace_KndFirma_RI.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_KndFirma_RI, "ctrlKalibrace_KndFirma_RI");
		ctrlKalibrace_KndFirma_RI.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_KndFirma_RI.MeasureValue.MeasureValue");
		ctrlKalibrace_KndFirma_RI.MeasureValue.Used = true;
		ctrlKalibrace_KndFirma_RI.Name = "ctrlKalibrace_KndFirma_RI";
		ctrlKalibrace_KndFirma_RI.ValidationState = true;
		ctrlKalibrace_KndFirma_RI.Value = "";
		// 
		// ctrlKalibrace_KndFirma_RI2
		// 
		ctrlKalibrace_KndFirma_RI2.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_KndFirma_RI2, "ctrlKalibrace_KndFirma_RI2");
		ctrlKalibrace_KndFirma_RI2.LineEnd = true;
		ctrlKalibrace_KndFirma_RI2.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_KndFirma_RI2.MeasureValue.MeasureValue");
		ctrlKalibrace_KndFirma_RI2.MeasureValue.Used = true;
		ctrlKalibrace_KndFirma_RI2.Name = "ctrlKalibrace_KndFirma_RI2";
		ctrlKalibrace_KndFirma_RI2.ValidationState = true;
		ctrlKalibrace_KndFirma_RI2.Value = "";
		// 
		// ctrlKalibrace_ObvodKol
		// 
		ctrlKalibrace_ObvodKol.Caption.Caption = resources.GetString("ctrlKalibrace_ObvodKol.Caption.Caption");
		ctrlKalibrace_ObvodKol.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_ObvodKol, "ctrlKalibrace_ObvodKol");
		ctrlKalibrace_ObvodKol.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_ObvodKol.MeasureValue.MeasureValue");
		ctrlKalibrace_ObvodKol.MeasureValue.Used = true;
		ctrlKalibrace_ObvodKol.Name = "ctrlKalibrace_ObvodKol";
		ctrlKalibrace_ObvodKol.ValidationState = true;
		ctrlKalibrace_ObvodKol.Value = "";
		// 
		// ctrlKalibrace_Pneu
		// 
		ctrlKalibrace_Pneu.Caption.Caption = resources.GetString("ctrlKalibrace_Pneu.Caption.Caption");
		ctrlKalibrace_Pneu.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_Pneu, "ctrlKalibrace_Pneu");
		ctrlKalibrace_Pneu.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_Pneu.MeasureValue.MeasureValue");
		ctrlKalibrace_Pneu.MeasureValue.Used = true;
		ctrlKalibrace_Pneu.Name = "ctrlKalibrace_Pneu";
		ctrlKalibrace_Pneu.ValidationState = true;
		ctrlKalibrace_Pneu.Value = "";
		// 
		// ctrlKalibrace_AutorRychlost
		// 
		ctrlKalibrace_AutorRychlost.Caption.Caption = resources.GetString("ctrlKalibrace_AutorRychlost.Caption.Caption");
		ctrlKalibrace_AutorRychlost.Caption.Used = true;
		ctrlKalibrace_AutorRychlost.LineEnd = true;
		resources.ApplyResources(ctrlKalibrace_AutorRychlost, "ctrlKalibrace_AutorRychlost");
		ctrlKalibrace_AutorRychlost.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_AutorRychlost.MeasureValue.MeasureValue");
		ctrlKalibrace_AutorRychlost.MeasureValue.Used = true;
		ctrlKalibrace_AutorRychlost.Name = "ctrlKalibrace_AutorRychlost";
		ctrlKalibrace_AutorRychlost.ValidationState = true;
		ctrlKalibrace_AutorRychlost.Value = "";
		// 
		// ctrlKalibrace_StaryTachoProM
		// 
		ctrlKalibrace_StaryTachoProM.Caption.Caption = resources.GetString("ctrlKalibrace_StaryTachoProM.Caption.Caption");
		ctrlKalibrace_StaryTachoProM.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_StaryTachoProM, "ctrlKalibrace_StaryTachoProM");
		ctrlKalibrace_StaryTachoProM.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_StaryTachoProM.MeasureValue.MeasureValue");
		ctrlKalibrace_StaryTachoProM.MeasureValue.Used = true;
		ctrlKalibrace_StaryTachoProM.Name = "ctrlKalibrace_StaryTachoProM";
		ctrlKalibrace_StaryTachoProM.ValidationState = true;
		ctrlKalibrace_StaryTachoProM.Value = "";
		// 
		// ctrlKalibrace_NovyTachoProM
		// 
		ctrlKalibrace_NovyTachoProM.Caption.Caption = resources.GetString("ctrlKalibrace_NovyTachoProM.Caption.Caption");
		ctrlKalibrace_NovyTachoProM.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_NovyTachoProM, "ctrlKalibrace_NovyTachoProM");
		ctrlKalibrace_NovyTachoProM.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_NovyTachoProM.MeasureValue.MeasureValue");
		ctrlKalibrace_NovyTachoProM.MeasureValue.Used = true;
		ctrlKalibrace_NovyTachoProM.Name = "ctrlKalibrace_NovyTachoProM";
		ctrlKalibrace_NovyTachoProM.ValidationState = true;
		ctrlKalibrace_NovyTachoProM.Value = "";
		// 
		// ctrlKalibrace_StaryCasNaPristroji
		// 
		ctrlKalibrace_StaryCasNaPristroji.Caption.Caption = resources.GetString("ctrlKalibrace_StaryCasNaPristroji.Caption.Caption");
		ctrlKalibrace_StaryCasNaPristroji.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_StaryCasNaPristroji, "ctrlKalibrace_StaryCasNaPristroji");
		ctrlKalibrace_StaryCasNaPristroji.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_StaryCasNaPristroji.MeasureValue.MeasureValue");
		ctrlKalibrace_StaryCasNaPristroji.MeasureValue.Used = true;
		ctrlKalibrace_StaryCasNaPristroji.Name = "ctrlKalibrace_StaryCasNaPristroji";
		ctrlKalibrace_StaryCasNaPristroji.ValidationState = true;
		ctrlKalibrace_StaryCasNaPristroji.Value = "";
		// 
		// ctrlKalibrace_NovyCasNaPristroji
		// 
		ctrlKalibrace_NovyCasNaPristroji.Caption.Caption = resources.GetString("ctrlKalibrace_NovyCasNaPristroji.Caption.Caption");
		ctrlKalibrace_NovyCasNaPristroji.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_NovyCasNaPristroji, "ctrlKalibrace_NovyCasNaPristroji");
		ctrlKalibrace_NovyCasNaPristroji.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_NovyCasNaPristroji.MeasureValue.MeasureValue");
		ctrlKalibrace_NovyCasNaPristroji.MeasureValue.Used = true;
		ctrlKalibrace_NovyCasNaPristroji.Name = "ctrlKalibrace_NovyCasNaPristroji";
		ctrlKalibrace_NovyCasNaPristroji.ValidationState = true;
		ctrlKalibrace_NovyCasNaPristroji.Value = "";
		// 
		// ctrlKalibrace_StatKarty
		// 
		ctrlKalibrace_StatKarty.Caption.Caption = resources.GetString("ctrlKalibrace_StatKarty.Caption.Caption");
		ctrlKalibrace_StatKarty.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_StatKarty, "ctrlKalibrace_StatKarty");
		ctrlKalibrace_StatKarty.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_StatKarty.MeasureValue.MeasureValue");
		ctrlKalibrace_StatKarty.MeasureValue.Used = true;
		ctrlKalibrace_StatKarty.Name = "ctrlKalibrace_StatKarty";
		ctrlKalibrace_StatKarty.ValidationState = true;
		ctrlKalibrace_StatKarty.Value = "";
		// 
		// ctrlKalibrace_Sz
		// 
		ctrlKalibrace_Sz.Caption.Caption = resources.GetString("ctrlKalibrace_Sz.Caption.Caption");
		ctrlKalibrace_Sz.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_Sz, "ctrlKalibrace_Sz");
		ctrlKalibrace_Sz.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_Sz.MeasureValue.MeasureValue");
		ctrlKalibrace_Sz.MeasureValue.Used = true;
		ctrlKalibrace_Sz.Name = "ctrlKalibrace_Sz";
		ctrlKalibrace_Sz.ValidationState = true;
		ctrlKalibrace_Sz.Value = "";
		// 
		// ctrlKalibrace_KFref
		// 
		ctrlKalibrace_KFref.Caption.Caption = resources.GetString("ctrlKalibrace_KFref.Caption.Caption");
		ctrlKalibrace_KFref.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_KFref, "ctrlKalibrace_KFref");
		ctrlKalibrace_KFref.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_KFref.MeasureValue.MeasureValue");
		ctrlKalibrace_KFref.MeasureValue.Used = true;
		ctrlKalibrace_KFref.Name = "ctrlKalibrace_KFref";
		ctrlKalibrace_KFref.ValidationState = true;
		ctrlKalibrace_KFref.Value = "";
		// 
		// ctrlKalibrace_WFref
		// 
		ctrlKalibrace_WFref.Caption.Caption = resources.GetString("ctrlKalibrace_WFref.Caption.Caption");
		ctrlKalibrace_WFref.Caption.Used = true;
		resources.ApplyResources(ctrlKalibrace_WFref, "ctrlKalibrace_WFref");
		ctrlKalibrace_WFref.MeasureValue.MeasureValue = resources.GetString("ctrlKalibrace_WFref.MeasureValue.MeasureValue");
		ctrlKalibrace_WFref.MeasureValue.Used = true;
		ctrlKalibrace_WFref.Name = "ctrlKalibrace_WFref";
		ctrlKalibrace_WFref.ValidationState = true;
		ctrlKalibrace_WFref.Value = "";
		// 
		// collapseKontroly
		// 
		resources.ApplyResources(collapseKontroly, "collapseKontroly");
		collapseKontroly.Header.Closed = true;
		resources.ApplyResources(collapseKontroly.Header, "collapseKontroly.Header");
		collapseKontroly.Header.ForeColor = Color.FromArgb(55, 91, 6);
		collapseKontroly.Header.Image = (Image)resources.GetObject("collapseKontroly.Header.Image");
		collapseKontroly.Header.Name = "Header";
		collapseKontroly.Header.TabStop = false;
		collapseKontroly.Header.ValidationImage = (Image)resources.GetObject("collapseKontroly.Header.ValidationImage");
		collapseKontroly.LastOpenedHeight = 200;
		collapseKontroly.Name = "collapseKontroly";
		collapseKontroly.Panel.Controls.Add(panelKontrolySeznam);
		collapseKontroly.Panel.Controls.Add(panelKontrolyDetail);
		resources.ApplyResources(collapseKontroly.Panel, "collapseKontroly.Panel");
		collapseKontroly.Panel.FastLayout = true;
		collapseKontroly.Panel.Name = "Panel";
		collapseKontroly.Panel.UpdateParentWindowClientHeight = false;
		// 
		// panelKontrolySeznam
		// 
		panelKontrolySeznam.Caption.Caption = resources.GetString("panelKontrolySeznam.Caption.Caption");
		panelKontrolySeznam.Caption.Used = true;
		panelKontrolySeznam.ControlHeight = 200;
		resources.ApplyResources(panelKontrolySeznam, "panelKontrolySeznam");
		panelKontrolySeznam.Name = "panelKontrolySeznam";
		panelKontrolySeznam.Panel.Controls.Add(ctrlBrowserControl);
		panelKontrolySeznam.Panel.FastLayout = false;
		resources.ApplyResources(panelKontrolySeznam.Panel, "panelKontrolySeznam.Panel");
		panelKontrolySeznam.Panel.Name = "Panel";
		panelKontrolySeznam.Panel.UpdateParentWindowClientHeight = false;
		panelKontrolySeznam.ValidationState = true;
		// 
		// ctrlBrowserControl
		// 
		ctrlBrowserControl.BackColor = SystemColors.InactiveBorder;
		columnKontroly.Ascending = false;
		columnKontroly.Autosize = true;
		columnKontroly.Caption.Caption = resources.GetString("columnKontroly.Caption.Caption");
		columnKontroly.Caption.Used = true;
		columnKontroly.DataConnection.FullTypeName = typeof(VVKontrola).FullName;
		columnKontroly.DataConnection.PropertyName = "PROPERTY_A";
		columnKontroly.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		columnKontroly.DateTimeToLocalTime = true;
		ctrlBrowserControl.Columns = new FastTreeListHeaderColumn[] { columnKontroly };
		resources.ApplyResources(ctrlBrowserControl, "ctrlBrowserControl");
		ctrlBrowserControl.DoubleClickedRow = false;
		ctrlBrowserControl.Name = "ctrlBrowserControl";
		ctrlBrowserControl.RowHeight = 16;
		ctrlBrowserControl.SelectedIndex = 0;
		ctrlBrowserControl.UseFilter = false;
		ctrlBrowserControl.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(ctrlBrowserControl_OnSelectRow);
		// 
		// panelKontrolyDetail
		// 
		panelKontrolyDetail.AutoWidth = true;
		panelKontrolyDetail.Caption.Caption = resources.GetString("panelKontrolyDetail.Caption.Caption");
		panelKontrolyDetail.Caption.Used = true;
		panelKontrolyDetail.ControlHeight = 200;
		panelKontrolyDetail.LineEnd = true;
		resources.ApplyResources(panelKontrolyDetail, "panelKontrolyDetail");
		panelKontrolyDetail.Name = "panelKontrolyDetail";
		resources.ApplyResources(panelKontrolyDetail.Panel, "panelKontrolyDetail.Panel");
		panelKontrolyDetail.Panel.Controls.Add(fastPanelKontroly);
		panelKontrolyDetail.Panel.FastLayout = false;
		panelKontrolyDetail.Panel.Name = "Panel";
		panelKontrolyDetail.Panel.UpdateParentWindowClientHeight = false;
		panelKontrolyDetail.ValidationState = true;
		// 
		// fastPanelKontroly
		// 
		fastPanelKontroly.Controls.Add(ctrlTypKontroly);
		fastPanelKontroly.Controls.Add(ctrlKontrolaCas);
		fastPanelKontroly.Controls.Add(ctrlKarta_Cislo);
		fastPanelKontroly.Controls.Add(ctrlKarta_Cislo_RI);
		fastPanelKontroly.Controls.Add(ctrlKarta_Cislo_RI2);
		fastPanelKontroly.Controls.Add(ctrlKarta_Cislo_StatNositele);
		fastPanelKontroly.Controls.Add(ctrlKarta_Cislo_Generation);
		fastPanelKontroly.Controls.Add(ctrlKontrola_StahnutoOd);
		fastPanelKontroly.Controls.Add(ctrlKontrola_StahnutoDo);
		resources.ApplyResources(fastPanelKontroly, "fastPanelKontroly");
		fastPanelKontroly.FastLayout = true;
		fastPanelKontroly.Name = "fastPanelKontroly";
		fastPanelKontroly.UpdateParentWindowClientHeight = false;
		// 
		// ctrlTypKontroly
		// 
		ctrlTypKontroly.AutoWidth = true;
		ctrlTypKontroly.Caption.Caption = resources.GetString("ctrlTypKontroly.Caption.Caption");
		ctrlTypKontroly.Caption.Used = true;
		resources.ApplyResources(ctrlTypKontroly, "ctrlTypKontroly");
		ctrlTypKontroly.LineEnd = true;
		ctrlTypKontroly.MeasureValue.MeasureValue = resources.GetString("ctrlTypKontroly.MeasureValue.MeasureValue");
		ctrlTypKontroly.MeasureValue.Used = true;
		ctrlTypKontroly.Name = "ctrlTypKontroly";
		ctrlTypKontroly.ValidationState = true;
		ctrlTypKontroly.Value = "";
		// 
		// ctrlKontrolaCas
		// 
		ctrlKontrolaCas.Caption.Caption = resources.GetString("ctrlKontrolaCas.Caption.Caption");
		ctrlKontrolaCas.Caption.Used = true;
		resources.ApplyResources(ctrlKontrolaCas, "ctrlKontrolaCas");
		ctrlKontrolaCas.MeasureValue.MeasureValue = resources.GetString("ctrlKontrolaCas.MeasureValue.MeasureValue");
		ctrlKontrolaCas.MeasureValue.Used = true;
		ctrlKontrolaCas.Name = "ctrlKontrolaCas";
		ctrlKontrolaCas.ValidationState = true;
		ctrlKontrolaCas.Value = "";
		// 
		// ctrlKarta_Cislo
		// 
		ctrlKarta_Cislo.Caption.Caption = resources.GetString("ctrlKarta_Cislo.Caption.Caption");
		ctrlKarta_Cislo.Caption.Used = true;
		resources.ApplyResources(ctrlKarta_Cislo, "ctrlKarta_Cislo");
		ctrlKarta_Cislo.LineStart = true;
		ctrlKarta_Cislo.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Cislo.MeasureValue.MeasureValue");
		ctrlKarta_Cislo.MeasureValue.Used = true;
		ctrlKarta_Cislo.Name = "ctrlKarta_Cislo";
		ctrlKarta_Cislo.ValidationState = true;
		ctrlKarta_Cislo.Value = "";
		// 
		// ctrlKarta_Cislo_RI
		// 
		ctrlKarta_Cislo_RI.Caption.Used = true;
		resources.ApplyResources(ctrlKarta_Cislo_RI, "ctrlKarta_Cislo_RI");
		ctrlKarta_Cislo_RI.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Cislo_RI.MeasureValue.MeasureValue");
		ctrlKarta_Cislo_RI.MeasureValue.Used = true;
		ctrlKarta_Cislo_RI.Name = "ctrlKarta_Cislo_RI";
		ctrlKarta_Cislo_RI.ValidationState = true;
		ctrlKarta_Cislo_RI.Value = "";
		// 
		// ctrlKarta_Cislo_RI2
		// 
		ctrlKarta_Cislo_RI2.Caption.Used = true;
		resources.ApplyResources(ctrlKarta_Cislo_RI2, "ctrlKarta_Cislo_RI2");
		ctrlKarta_Cislo_RI2.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Cislo_RI2.MeasureValue.MeasureValue");
		ctrlKarta_Cislo_RI2.MeasureValue.Used = true;
		ctrlKarta_Cislo_RI2.Name = "ctrlKarta_Cislo_RI2";
		ctrlKarta_Cislo_RI2.ValidationState = true;
		ctrlKarta_Cislo_RI2.Value = "";
		// 
		// ctrlKarta_Cislo_StatNositele
		// 
		ctrlKarta_Cislo_StatNositele.AutoWidth = true;
		ctrlKarta_Cislo_StatNositele.Caption.Caption = resources.GetString("ctrlKarta_Cislo_StatNositele.Caption.Caption");
		ctrlKarta_Cislo_StatNositele.Caption.Used = true;
		resources.ApplyResources(ctrlKarta_Cislo_StatNositele, "ctrlKarta_Cislo_StatNositele");
		ctrlKarta_Cislo_StatNositele.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Cislo_StatNositele.MeasureValue.MeasureValue");
		ctrlKarta_Cislo_StatNositele.MeasureValue.Used = true;
		ctrlKarta_Cislo_StatNositele.Name = "ctrlKarta_Cislo_StatNositele";
		ctrlKarta_Cislo_StatNositele.ValidationState = true;
		ctrlKarta_Cislo_StatNositele.Value = "";
		// 
		// ctrlKarta_Cislo_Generation
		// 
		ctrlKarta_Cislo_Generation.Caption.Caption = resources.GetString("ctrlKarta_Cislo_Generation.Caption.Caption");
		ctrlKarta_Cislo_Generation.Caption.Used = true;
		ctrlKarta_Cislo_Generation.LineEnd = true;
		resources.ApplyResources(ctrlKarta_Cislo_Generation, "ctrlKarta_Cislo_Generation");
		ctrlKarta_Cislo_Generation.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Cislo_Generation.MeasureValue.MeasureValue");
		ctrlKarta_Cislo_Generation.MeasureValue.Used = true;
		ctrlKarta_Cislo_Generation.Name = "ctrlKarta_Cislo_Generation";
		ctrlKarta_Cislo_Generation.ValidationState = true;
		ctrlKarta_Cislo_Generation.Value = "";
		// 
		// ctrlKontrola_StahnutoOd
		// 
		ctrlKontrola_StahnutoOd.Caption.Caption = resources.GetString("ctrlKontrola_StahnutoOd.Caption.Caption");
		ctrlKontrola_StahnutoOd.Caption.Used = true;
		resources.ApplyResources(ctrlKontrola_StahnutoOd, "ctrlKontrola_StahnutoOd");
		ctrlKontrola_StahnutoOd.MeasureValue.MeasureValue = resources.GetString("ctrlKontrola_StahnutoOd.MeasureValue.MeasureValue");
		ctrlKontrola_StahnutoOd.MeasureValue.Used = true;
		ctrlKontrola_StahnutoOd.Name = "ctrlKontrola_StahnutoOd";
		ctrlKontrola_StahnutoOd.ValidationState = true;
		ctrlKontrola_StahnutoOd.Value = "";
		// 
		// ctrlKontrola_StahnutoDo
		// 
		ctrlKontrola_StahnutoDo.Caption.Caption = resources.GetString("ctrlKontrola_StahnutoDo.Caption.Caption");
		ctrlKontrola_StahnutoDo.Caption.Used = true;
		resources.ApplyResources(ctrlKontrola_StahnutoDo, "ctrlKontrola_StahnutoDo");
		ctrlKontrola_StahnutoDo.MeasureValue.MeasureValue = resources.GetString("ctrlKontrola_StahnutoDo.MeasureValue.MeasureValue");
		ctrlKontrola_StahnutoDo.MeasureValue.Used = true;
		ctrlKontrola_StahnutoDo.Name = "ctrlKontrola_StahnutoDo";
		ctrlKontrola_StahnutoDo.ValidationState = true;
		ctrlKontrola_StahnutoDo.Value = "";
		// 
		// collapseFirmy
		// 
		resources.ApplyResources(collapseFirmy, "collapseFirmy");
		collapseFirmy.Header.Closed = true;
		resources.ApplyResources(collapseFirmy.Header, "collapseFirmy.Header");
		collapseFirmy.Header.ForeColor = Color.FromArgb(55, 91, 6);
		collapseFirmy.Header.Image = (Image)resources.GetObject("collapseFirmy.Header.Image");
		collapseFirmy.Header.Name = "Header";
		collapseFirmy.Header.TabStop = false;
		collapseFirmy.Header.ValidationImage = (Image)resources.GetObject("collapseFirmy.Header.ValidationImage");
		collapseFirmy.LastOpenedHeight = 200;
		collapseFirmy.Name = "collapseFirmy";
		collapseFirmy.Panel.Controls.Add(panelFirmySeznam);
		collapseFirmy.Panel.Controls.Add(panelFirmyDetail);
		resources.ApplyResources(collapseFirmy.Panel, "collapseFirmy.Panel");
		collapseFirmy.Panel.FastLayout = true;
		collapseFirmy.Panel.Name = "Panel";
		collapseFirmy.Panel.UpdateParentWindowClientHeight = false;
		// 
		// panelFirmySeznam
		// 
		panelFirmySeznam.Caption.Caption = resources.GetString("panelFirmySeznam.Caption.Caption");
		panelFirmySeznam.Caption.Used = true;
		panelFirmySeznam.ControlHeight = 200;
		resources.ApplyResources(panelFirmySeznam, "panelFirmySeznam");
		panelFirmySeznam.Name = "panelFirmySeznam";
		panelFirmySeznam.Panel.Controls.Add(ctrlBrowserCache);
		panelFirmySeznam.Panel.FastLayout = false;
		resources.ApplyResources(panelFirmySeznam.Panel, "panelFirmySeznam.Panel");
		panelFirmySeznam.Panel.Name = "Panel";
		panelFirmySeznam.Panel.UpdateParentWindowClientHeight = false;
		panelFirmySeznam.ValidationState = true;
		// 
		// ctrlBrowserCache
		// 
		ctrlBrowserCache.BackColor = SystemColors.InactiveBorder;
		columnFirmy.Ascending = false;
		columnFirmy.Autosize = true;
		columnFirmy.Caption.Caption = resources.GetString("columnFirmy.Caption.Caption");
		columnFirmy.Caption.Used = true;
		columnFirmy.DataConnection.FullTypeName = typeof(VVFirma).FullName;
		columnFirmy.DataConnection.PropertyName = "PROPERTY_B";
		columnFirmy.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		columnFirmy.DateTimeToLocalTime = true;
		ctrlBrowserCache.Columns = new FastTreeListHeaderColumn[] { columnFirmy };
		resources.ApplyResources(ctrlBrowserCache, "ctrlBrowserCache");
		ctrlBrowserCache.DoubleClickedRow = false;
		ctrlBrowserCache.Name = "ctrlBrowserCache";
		ctrlBrowserCache.RowHeight = 16;
		ctrlBrowserCache.SelectedIndex = 0;
		ctrlBrowserCache.UseFilter = false;
		ctrlBrowserCache.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(ctrlBrowserCache_OnSelectRow);
		// 
		// panelFirmyDetail
		// 
		panelFirmyDetail.AutoWidth = true;
		panelFirmyDetail.Caption.Caption = resources.GetString("panelFirmyDetail.Caption.Caption");
		panelFirmyDetail.Caption.Used = true;
		panelFirmyDetail.ControlHeight = 200;
		panelFirmyDetail.LineEnd = true;
		resources.ApplyResources(panelFirmyDetail, "panelFirmyDetail");
		panelFirmyDetail.Name = "panelFirmyDetail";
		resources.ApplyResources(panelFirmyDetail.Panel, "panelFirmyDetail.Panel");
		panelFirmyDetail.Panel.Controls.Add(fastPanelFirmy);
		panelFirmyDetail.Panel.FastLayout = false;
		panelFirmyDetail.Panel.Name = "Panel";
		panelFirmyDetail.Panel.UpdateParentWindowClientHeight = false;
		panelFirmyDetail.ValidationState = true;
		// 
		// fastPanelFirmy
		// 
		fastPanelFirmy.Controls.Add(ctrlFirma);
		fastPanelFirmy.Controls.Add(ctrlAdresa);
		fastPanelFirmy.Controls.Add(ctrlFirma_KndCislo);
		fastPanelFirmy.Controls.Add(ctrlFirma_KndCislo_RI);
		fastPanelFirmy.Controls.Add(ctrlFirma_KndCislo_RI2);
		fastPanelFirmy.Controls.Add(ctrlFirma_KndCislo_StatNositele);
		fastPanelFirmy.Controls.Add(ctrlFirma_KndCislo_Generation);
		fastPanelFirmy.Controls.Add(ctrlFirma_CasOd);
		fastPanelFirmy.Controls.Add(ctrlFirma_CasDo);
		resources.ApplyResources(fastPanelFirmy, "fastPanelFirmy");
		fastPanelFirmy.FastLayout = true;
		fastPanelFirmy.Name = "fastPanelFirmy";
		fastPanelFirmy.UpdateParentWindowClientHeight = false;
		// 
		// ctrlFirma
		// 
		ctrlFirma.AutoWidth = true;
		ctrlFirma.Caption.Caption = resources.GetString("ctrlFirma.Caption.Caption");
		ctrlFirma.Caption.Used = true;
		resources.ApplyResources(ctrlFirma, "ctrlFirma");
		ctrlFirma.LineEnd = true;
		ctrlFirma.MeasureValue.MeasureValue = resources.GetString("ctrlFirma.MeasureValue.MeasureValue");
		ctrlFirma.MeasureValue.Used = true;
		ctrlFirma.Name = "ctrlFirma";
		ctrlFirma.ValidationState = true;
		ctrlFirma.Value = "";
		// 
		// ctrlAdresa
		// 
		ctrlAdresa.AutoWidth = true;
		ctrlAdresa.Caption.Caption = resources.GetString("ctrlAdresa.Caption.Caption");
		ctrlAdresa.Caption.Used = true;
		resources.ApplyResources(ctrlAdresa, "ctrlAdresa");
		ctrlAdresa.LineEnd = true;
		ctrlAdresa.MeasureValue.MeasureValue = resources.GetString("ctrlAdresa.MeasureValue.MeasureValue");
		ctrlAdresa.MeasureValue.Used = true;
		ctrlAdresa.Name = "ctrlAdresa";
		ctrlAdresa.ValidationState = true;
		ctrlAdresa.Value = "";
		// 
		// ctrlFirma_KndCislo
		// 
		ctrlFirma_KndCislo.Caption.Caption = resources.GetString("ctrlFirma_KndCislo.Caption.Caption");
		ctrlFirma_KndCislo.Caption.Used = true;
		resources.ApplyResources(ctrlFirma_KndCislo, "ctrlFirma_KndCislo");
		ctrlFirma_KndCislo.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_KndCislo.MeasureValue.MeasureValue");
		ctrlFirma_KndCislo.MeasureValue.Used = true;
		ctrlFirma_KndCislo.Name = "ctrlFirma_KndCislo";
		ctrlFirma_KndCislo.ValidationState = true;
		ctrlFirma_KndCislo.Value = "";
		// 
		// ctrlFirma_KndCislo_RI
		// 
		ctrlFirma_KndCislo_RI.Caption.Used = true;
		resources.ApplyResources(ctrlFirma_KndCislo_RI, "ctrlFirma_KndCislo_RI");
		ctrlFirma_KndCislo_RI.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_KndCislo_RI.MeasureValue.MeasureValue");
		ctrlFirma_KndCislo_RI.MeasureValue.Used = true;
		ctrlFirma_KndCislo_RI.Name = "ctrlFirma_KndCislo_RI";
		ctrlFirma_KndCislo_RI.ValidationState = true;
		ctrlFirma_KndCislo_RI.Value = "";
		// 
		// ctrlFirma_KndCislo_RI2
		// 
		ctrlFirma_KndCislo_RI2.Caption.Used = true;
		resources.ApplyResources(ctrlFirma_KndCislo_RI2, "ctrlFirma_KndCislo_RI2");
		ctrlFirma_KndCislo_RI2.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_KndCislo_RI2.MeasureValue.MeasureValue");
		ctrlFirma_KndCislo_RI2.MeasureValue.Used = true;
		ctrlFirma_KndCislo_RI2.Name = "ctrlFirma_KndCislo_RI2";
		ctrlFirma_KndCislo_RI2.ValidationState = true;
		ctrlFirma_KndCislo_RI2.Value = "";
		// 
		// ctrlFirma_KndCislo_StatNositele
		// 
		ctrlFirma_KndCislo_StatNositele.AutoWidth = true;
		ctrlFirma_KndCislo_StatNositele.Caption.Caption = resources.GetString("ctrlFirma_KndCislo_StatNositele.Caption.Caption");
		ctrlFirma_KndCislo_StatNositele.Caption.Used = true;
		resources.ApplyResources(ctrlFirma_KndCislo_StatNositele, "ctrlFirma_KndCislo_StatNositele");
		ctrlFirma_KndCislo_StatNositele.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_KndCislo_StatNositele.MeasureValue.MeasureValue");
		ctrlFirma_KndCislo_StatNositele.MeasureValue.Used = true;
		ctrlFirma_KndCislo_StatNositele.Name = "ctrlFirma_KndCislo_StatNositele";
		ctrlFirma_KndCislo_StatNositele.ValidationState = true;
		ctrlFirma_KndCislo_StatNositele.Value = "";
		// 
		// ctrlFirma_KndCislo_Generation
		// 
		ctrlFirma_KndCislo_Generation.Caption.Caption = resources.GetString("ctrlFirma_KndCislo_Generation.Caption.Caption");
		ctrlFirma_KndCislo_Generation.Caption.Used = true;
		resources.ApplyResources(ctrlFirma_KndCislo_Generation, "ctrlFirma_KndCislo_Generation");
		ctrlFirma_KndCislo_Generation.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_KndCislo_Generation.MeasureValue.MeasureValue");
		ctrlFirma_KndCislo_Generation.MeasureValue.Used = true;
		ctrlFirma_KndCislo_Generation.Name = "ctrlFirma_KndCislo_Generation";
		ctrlFirma_KndCislo_Generation.ValidationState = true;
		ctrlFirma_KndCislo_Generation.Value = "";
		// 
		// ctrlFirma_CasOd
		// 
		ctrlFirma_CasOd.Caption.Caption = resources.GetString("ctrlFirma_CasOd.Caption.Caption");
		ctrlFirma_CasOd.Caption.Used = true;
		resources.ApplyResources(ctrlFirma_CasOd, "ctrlFirma_CasOd");
		ctrlFirma_CasOd.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_CasOd.MeasureValue.MeasureValue");
		ctrlFirma_CasOd.MeasureValue.Used = true;
		ctrlFirma_CasOd.Name = "ctrlFirma_CasOd";
		ctrlFirma_CasOd.ValidationState = true;
		ctrlFirma_CasOd.Value = "";
		// 
		// ctrlFirma_CasDo
		// 
		ctrlFirma_CasDo.Caption.Caption = resources.GetString("ctrlFirma_CasDo.Caption.Caption");
		ctrlFirma_CasDo.Caption.Used = true;
		ctrlFirma_CasDo.LineEnd = true;
		resources.ApplyResources(ctrlFirma_CasDo, "ctrlFirma_CasDo");
		ctrlFirma_CasDo.MeasureValue.MeasureValue = resources.GetString("ctrlFirma_CasDo.MeasureValue.MeasureValue");
		ctrlFirma_CasDo.MeasureValue.Used = true;
		ctrlFirma_CasDo.Name = "ctrlFirma_CasDo";
		ctrlFirma_CasDo.ValidationState = true;
		ctrlFirma_CasDo.Value = "";
		// 
		// collapseStazeni
		// 
		resources.ApplyResources(collapseStazeni, "collapseStazeni");
		resources.ApplyResources(collapseStazeni.Header, "collapseStazeni.Header");
		collapseStazeni.Header.ForeColor = Color.FromArgb(55, 91, 6);
		collapseStazeni.Header.Image = (Image)resources.GetObject("collapseStazeni.Header.Image");
		collapseStazeni.Header.Name = "Header";
		collapseStazeni.Header.TabStop = false;
		collapseStazeni.Header.ValidationImage = (Image)resources.GetObject("collapseStazeni.Header.ValidationImage");
		collapseStazeni.LastOpenedHeight = 200;
		collapseStazeni.Name = "collapseStazeni";
		collapseStazeni.Panel.Controls.Add(panelStazeniSeznam);
		collapseStazeni.Panel.Controls.Add(panelStazeniDetail);
		resources.ApplyResources(collapseStazeni.Panel, "collapseStazeni.Panel");
		collapseStazeni.Panel.FastLayout = true;
		collapseStazeni.Panel.Name = "Panel";
		collapseStazeni.Panel.UpdateParentWindowClientHeight = false;
		// 
		// panelStazeniSeznam
		// 
		panelStazeniSeznam.Caption.Caption = resources.GetString("panelStazeniSeznam.Caption.Caption");
		panelStazeniSeznam.Caption.Used = true;
		panelStazeniSeznam.ControlHeight = 200;
		resources.ApplyResources(panelStazeniSeznam, "panelStazeniSeznam");
		panelStazeniSeznam.Name = "panelStazeniSeznam";
		panelStazeniSeznam.Panel.Controls.Add(ctrlBrowserStazeni);
		panelStazeniSeznam.Panel.FastLayout = false;
		resources.ApplyResources(panelStazeniSeznam.Panel, "panelStazeniSeznam.Panel");
		panelStazeniSeznam.Panel.Name = "Panel";
		panelStazeniSeznam.Panel.UpdateParentWindowClientHeight = false;
		panelStazeniSeznam.ValidationState = true;
		// 
		// ctrlBrowserStazeni
		// 
		ctrlBrowserStazeni.BackColor = SystemColors.InactiveBorder;
		columnStazeni.Ascending = false;
		columnStazeni.Autosize = true;
		columnStazeni.Caption.Caption = resources.GetString("columnStazeni.Caption.Caption");
		columnStazeni.Caption.Used = true;
		columnStazeni.DataConnection.FullTypeName = typeof(VVStazeni).FullName;
		columnStazeni.DataConnection.PropertyName = "PROPERTY_B";
		columnStazeni.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
		columnStazeni.DateTimeToLocalTime = true;
		ctrlBrowserStazeni.Columns = new FastTreeListHeaderColumn[] { columnStazeni };
		resources.ApplyResources(ctrlBrowserStazeni, "ctrlBrowserStazeni");
		ctrlBrowserStazeni.DoubleClickedRow = false;
		ctrlBrowserStazeni.Name = "ctrlBrowserStazeni";
		ctrlBrowserStazeni.RowHeight = 16;
		ctrlBrowserStazeni.SelectedIndex = 0;
		ctrlBrowserStazeni.UseFilter = false;
		ctrlBrowserStazeni.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(ctrlBrowserStazeni_OnSelectRow);
		// 
		// panelStazeniDetail
		// 
		panelStazeniDetail.AutoWidth = true;
		panelStazeniDetail.Caption.Caption = resources.GetString("panelStazeniDetail.Caption.Caption");
		panelStazeniDetail.Caption.Used = true;
		panelStazeniDetail.ControlHeight = 200;
		panelStazeniDetail.LineEnd = true;
		resources.ApplyResources(panelStazeniDetail, "panelStazeniDetail");
		panelStazeniDetail.Name = "panelStazeniDetail";
		resources.ApplyResources(panelStazeniDetail.Panel, "panelStazeniDetail.Panel");
		panelStazeniDetail.Panel.Controls.Add(fastPanelStazeni);
		panelStazeniDetail.Panel.FastLayout = false;
		panelStazeniDetail.Panel.Name = "Panel";
		panelStazeniDetail.Panel.UpdateParentWindowClientHeight = false;
		panelStazeniDetail.ValidationState = true;
		// 
		// fastPanelStazeni
		// 
		fastPanelStazeni.Controls.Add(ctrlDataCas);
		fastPanelStazeni.Controls.Add(ctrlKndk);
		fastPanelStazeni.Controls.Add(ctrlKndk_RI);
		fastPanelStazeni.Controls.Add(ctrlKndk_RI2);
		fastPanelStazeni.Controls.Add(ctrlKndkStat);
		fastPanelStazeni.Controls.Add(ctrlKndkTyp);
		fastPanelStazeni.Controls.Add(ctrlFirmaVozidelna);
		resources.ApplyResources(fastPanelStazeni, "fastPanelStazeni");
		fastPanelStazeni.FastLayout = true;
		fastPanelStazeni.Name = "fastPanelStazeni";
		fastPanelStazeni.UpdateParentWindowClientHeight = false;
		// 
		// ctrlDataCas
		// 
		ctrlDataCas.Caption.Caption = resources.GetString("ctrlDataCas.Caption.Caption");
		ctrlDataCas.Caption.Used = true;
		resources.ApplyResources(ctrlDataCas, "ctrlDataCas");
		ctrlDataCas.MeasureValue.MeasureValue = resources.GetString("ctrlDataCas.MeasureValue.MeasureValue");
		ctrlDataCas.MeasureValue.Used = true;
		ctrlDataCas.Name = "ctrlDataCas";
		ctrlDataCas.ValidationState = true;
		ctrlDataCas.Value = "";
		// 
		// ctrlKndk
		// 
		ctrlKndk.Caption.Caption = resources.GetString("ctrlKndk.Caption.Caption");
		ctrlKndk.Caption.Used = true;
		resources.ApplyResources(ctrlKndk, "ctrlKndk");
		ctrlKndk.MeasureValue.MeasureValue = resources.GetString("ctrlKndk.MeasureValue.MeasureValue");
		ctrlKndk.MeasureValue.Used = true;
		ctrlKndk.Name = "ctrlKndk";
		ctrlKndk.ValidationState = true;
		ctrlKndk.Value = "";
		// 
		// ctrlKndk_RI
		// 
		ctrlKndk_RI.Caption.Used = true;
		resources.ApplyResources(ctrlKndk_RI, "ctrlKndk_RI");
		ctrlKndk_RI.MeasureValue.MeasureValue = resources.GetString("ctrlKndk_RI.MeasureValue.MeasureValue");
		ctrlKndk_RI.MeasureValue.Used = true;
		ctrlKndk_RI.Name = "ctrlKndk_RI";
		ctrlKndk_RI.ValidationState = true;
		ctrlKndk_RI.Value = "";
		// 
		// ctrlKndk_RI2
		// 
		ctrlKndk_RI2.Caption.Used = true;
		resources.ApplyResources(ctrlKndk_RI2, "ctrlKndk_RI2");
		ctrlKndk_RI2.MeasureValue.MeasureValue = resources.GetString("ctrlKndk_RI2.MeasureValue.MeasureValue");
		ctrlKndk_RI2.MeasureValue.Used = true;
		ctrlKndk_RI2.Name = "ctrlKndk_RI2";
		ctrlKndk_RI2.ValidationState = true;
		ctrlKndk_RI2.Value = "";
		// 
		// ctrlKndkStat
		// 
		ctrlKndkStat.AutoWidth = true;
		ctrlKndkStat.Caption.Caption = resources.GetString("ctrlKndkStat.Caption.Caption");
		ctrlKndkStat.Caption.Used = true;
		resources.ApplyResources(ctrlKndkStat, "ctrlKndkStat");
		ctrlKndkStat.MeasureValue.MeasureValue = resources.GetString("ctrlKndkStat.MeasureValue.MeasureValue");
		ctrlKndkStat.MeasureValue.Used = true;
		ctrlKndkStat.Name = "ctrlKndkStat";
		ctrlKndkStat.ValidationState = true;
		ctrlKndkStat.Value = "";
		// 
		// ctrlKndkTyp
		// 
		ctrlKndkTyp.Caption.Caption = resources.GetString("ctrlKndkTyp.Caption.Caption");
		ctrlKndkTyp.Caption.Used = true;
		resources.ApplyResources(ctrlKndkTyp, "ctrlKndkTyp");
		ctrlKndkTyp.MeasureValue.MeasureValue = resources.GetString("ctrlKndkTyp.MeasureValue.MeasureValue");
		ctrlKndkTyp.MeasureValue.Used = true;
		ctrlKndkTyp.Name = "ctrlKndkTyp";
		ctrlKndkTyp.ValidationState = true;
		ctrlKndkTyp.Value = "";
		// 
		// ctrlFirmaVozidelna
		// 
		ctrlFirmaVozidelna.AutoWidth = true;
		ctrlFirmaVozidelna.Caption.Caption = resources.GetString("ctrlFirmaVozidelna.Caption.Caption");
		ctrlFirmaVozidelna.Caption.Used = true;
		resources.ApplyResources(ctrlFirmaVozidelna, "ctrlFirmaVozidelna");
		ctrlFirmaVozidelna.MeasureValue.MeasureValue = resources.GetString("ctrlFirmaVozidelna.MeasureValue.MeasureValue");
		ctrlFirmaVozidelna.MeasureValue.Used = true;
		ctrlFirmaVozidelna.Name = "ctrlFirmaVozidelna";
		ctrlFirmaVozidelna.ValidationState = true;
		ctrlFirmaVozidelna.Value = "";
		// 
		// tabControl
		// 
		tabControl.Controls.Add(tabPrehled);
		tabControl.Controls.Add(tabStrom);
		resources.ApplyResources(tabControl, "tabControl");
		tabControl.ImageList = imageList;
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		// 
		// tabPrehled
		// 
		resources.ApplyResources(tabPrehled, "tabPrehled");
		tabPrehled.BackColor = SystemColors.Window;
		tabPrehled.Controls.Add(collapseKalibrace);
		tabPrehled.Controls.Add(collapseKontroly);
		tabPrehled.Controls.Add(collapseFirmy);
		tabPrehled.Controls.Add(collapseStazeni);
		tabPrehled.Controls.Add(panelVozidlo);
		tabPrehled.Name = "tabPrehled";
		// 
		// panelVozidlo
		// 
		panelVozidlo.Controls.Add(groupVozidlo);
		panelVozidlo.Controls.Add(ctrlRegistracniZnacka);
		panelVozidlo.Controls.Add(ctrlVIN);
		panelVozidlo.Controls.Add(ctrlStat);
		panelVozidlo.Controls.Add(ctrlDataOd);
		panelVozidlo.Controls.Add(ctrlDataDo);
		resources.ApplyResources(panelVozidlo, "panelVozidlo");
		panelVozidlo.FastLayout = true;
		panelVozidlo.Name = "panelVozidlo";
		panelVozidlo.UpdateParentWindowClientHeight = false;
		// 
		// groupVozidlo
		// 
		groupVozidlo.AutoWidth = true;
		groupVozidlo.Caption.Caption = resources.GetString("groupVozidlo.Caption.Caption");
		groupVozidlo.Caption.Used = true;
		resources.ApplyResources(groupVozidlo, "groupVozidlo");
		groupVozidlo.LineEnd = true;
		groupVozidlo.LineStart = true;
		groupVozidlo.MeasureValue.MeasureValue = resources.GetString("groupVozidlo.MeasureValue.MeasureValue");
		groupVozidlo.MeasureValue.Used = true;
		groupVozidlo.Name = "groupVozidlo";
		groupVozidlo.ValidationState = true;
		// 
		// ctrlRegistracniZnacka
		// 
		ctrlRegistracniZnacka.Caption.Caption = resources.GetString("ctrlRegistracniZnacka.Caption.Caption");
		ctrlRegistracniZnacka.Caption.Used = true;
		resources.ApplyResources(ctrlRegistracniZnacka, "ctrlRegistracniZnacka");
		ctrlRegistracniZnacka.MeasureValue.MeasureValue = resources.GetString("ctrlRegistracniZnacka.MeasureValue.MeasureValue");
		ctrlRegistracniZnacka.MeasureValue.Used = true;
		ctrlRegistracniZnacka.Name = "ctrlRegistracniZnacka";
		ctrlRegistracniZnacka.ValidationState = true;
		ctrlRegistracniZnacka.Value = "";
		// 
		// ctrlVIN
		// 
		ctrlVIN.AutoWidth = true;
		ctrlVIN.Caption.Caption = resources.GetString("ctrlVIN.Caption.Caption");
		ctrlVIN.Caption.Used = true;
		resources.ApplyResources(ctrlVIN, "ctrlVIN");
		ctrlVIN.LineEnd = true;
		ctrlVIN.MeasureValue.MeasureValue = resources.GetString("ctrlVIN.MeasureValue.MeasureValue");
		ctrlVIN.MeasureValue.Used = true;
		ctrlVIN.Name = "ctrlVIN";
		ctrlVIN.ValidationState = true;
		ctrlVIN.Value = "";
		// 
		// ctrlStat
		// 
		ctrlStat.Caption.Caption = resources.GetString("ctrlStat.Caption.Caption");
		ctrlStat.Caption.Used = true;
		resources.ApplyResources(ctrlStat, "ctrlStat");
		ctrlStat.MeasureValue.MeasureValue = resources.GetString("ctrlStat.MeasureValue.MeasureValue");
		ctrlStat.MeasureValue.Used = true;
		ctrlStat.Name = "ctrlStat";
		ctrlStat.ValidationState = true;
		ctrlStat.Value = "";
		// 
		// ctrlDataOd
		// 
		ctrlDataOd.Caption.Caption = resources.GetString("ctrlDataOd.Caption.Caption");
		ctrlDataOd.Caption.Used = true;
		resources.ApplyResources(ctrlDataOd, "ctrlDataOd");
		ctrlDataOd.MeasureValue.MeasureValue = resources.GetString("ctrlDataOd.MeasureValue.MeasureValue");
		ctrlDataOd.MeasureValue.Used = true;
		ctrlDataOd.Name = "ctrlDataOd";
		ctrlDataOd.ValidationState = true;
		ctrlDataOd.Value = "";
		// 
		// ctrlDataDo
		// 
		ctrlDataDo.Caption.Caption = resources.GetString("ctrlDataDo.Caption.Caption");
		ctrlDataDo.Caption.Used = true;
		resources.ApplyResources(ctrlDataDo, "ctrlDataDo");
		ctrlDataDo.MeasureValue.MeasureValue = resources.GetString("ctrlDataDo.MeasureValue.MeasureValue");
		ctrlDataDo.MeasureValue.Used = true;
		ctrlDataDo.Name = "ctrlDataDo";
		ctrlDataDo.ValidationState = true;
		ctrlDataDo.Value = "";
		// 
		// tabStrom
		// 
		tabStrom.BackColor = SystemColors.Window;
		tabStrom.Controls.Add(ctrlTree);
		tabStrom.Controls.Add(toolStrip);
		resources.ApplyResources(tabStrom, "tabStrom");
		tabStrom.Name = "tabStrom";
		// 
		// ctrlTree
		// 
		resources.ApplyResources(ctrlTree, "ctrlTree");
		ctrlTree.Name = "ctrlTree";
		// 
		// toolStrip
		// 
		toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButton1 });
		resources.ApplyResources(toolStrip, "toolStrip");
		toolStrip.Name = "toolStrip";
		// 
		// toolStripButton1
		// 
		toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(toolStripButton1, "toolStripButton1");
		toolStripButton1.Name = "toolStripButton1";
		toolStripButton1.Click += new EventHandler(ToolStripButton1_Click);
		// 
		// imageList
		// 
		imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
		imageList.TransparentColor = Color.Transparent;
		imageList.Images.SetKeyName(0, "IMAGE_0");
		imageList.Images.SetKeyName(1, "IMAGE_1");
		// 
		// boxSaveBin
		// 
		boxSaveBin.DefaultExt = "bin";
		resources.ApplyResources(boxSaveBin, "boxSaveBin");
		// 
		// DataIVVozidlo
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(tabControl);
		Name = "DataIVVozidlo";
		collapseKalibrace.Panel.ResumeLayout(false);
		collapseKalibrace.Panel.PerformLayout();
		collapseKalibrace.ResumeLayout(false);
		panelKalibraceSeznam.Panel.ResumeLayout(false);
		panelKalibraceSeznam.ResumeLayout(false);
		panelKalibraceSeznam.PerformLayout();
		panelKalibraceDetail.Panel.ResumeLayout(false);
		panelKalibraceDetail.ResumeLayout(false);
		panelKalibraceDetail.PerformLayout();
		fastPanelKalibrace.ResumeLayout(false);
		fastPanelKalibrace.PerformLayout();
		collapseKontroly.Panel.ResumeLayout(false);
		collapseKontroly.Panel.PerformLayout();
		collapseKontroly.ResumeLayout(false);
		panelKontrolySeznam.Panel.ResumeLayout(false);
		panelKontrolySeznam.ResumeLayout(false);
		panelKontrolySeznam.PerformLayout();
		panelKontrolyDetail.Panel.ResumeLayout(false);
		panelKontrolyDetail.ResumeLayout(false);
		panelKontrolyDetail.PerformLayout();
		fastPanelKontroly.ResumeLayout(false);
		fastPanelKontroly.PerformLayout();
		collapseFirmy.Panel.ResumeLayout(false);
		collapseFirmy.Panel.PerformLayout();
		collapseFirmy.ResumeLayout(false);
		panelFirmySeznam.Panel.ResumeLayout(false);
		panelFirmySeznam.ResumeLayout(false);
		panelFirmySeznam.PerformLayout();
		panelFirmyDetail.Panel.ResumeLayout(false);
		panelFirmyDetail.ResumeLayout(false);
		panelFirmyDetail.PerformLayout();
		fastPanelFirmy.ResumeLayout(false);
		fastPanelFirmy.PerformLayout();
		collapseStazeni.Panel.ResumeLayout(false);
		collapseStazeni.Panel.PerformLayout();
		collapseStazeni.ResumeLayout(false);
		panelStazeniSeznam.Panel.ResumeLayout(false);
		panelStazeniSeznam.ResumeLayout(false);
		panelStazeniSeznam.PerformLayout();
		panelStazeniDetail.Panel.ResumeLayout(false);
		panelStazeniDetail.ResumeLayout(false);
		panelStazeniDetail.PerformLayout();
		fastPanelStazeni.ResumeLayout(false);
		fastPanelStazeni.PerformLayout();
		tabControl.ResumeLayout(false);
		tabPrehled.ResumeLayout(false);
		panelVozidlo.ResumeLayout(false);
		panelVozidlo.PerformLayout();
		tabStrom.ResumeLayout(false);
		tabStrom.PerformLayout();
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		ResumeLayout(false);
	}
}
