/*
 * A WinForms control that shows one driver-card import on two tabs: a panel of labelled text
 * fields and a tree of the card's structure. SetData is the single entry point. It casts the
 * import's card to a driver card and fills the fields from the G1 data and then the G2 data, so G2
 * wins when both exist. It then rebuilds the tree through the recursive UpdateNode, but only when
 * the card object differs from the one kept in bik. InitializeComponent must run first, because it
 * creates every field with a "-" placeholder that SetData later overwrites.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;


namespace lornerex.Welmerio.Design.DataIV;

/// <summary>
/// The two tab pages share imageList for their icons. The structure tab holds only treezer, and the
/// card tab holds fastPanel with all the fields.
/// </summary>
public class DataIVKartaRidice : UserControl
{
    /// <summary>
    /// Localize runs after InitializeComponent so that the designer-created controls already exist
    /// when the texts are applied.
    /// </summary>
    public DataIVKartaRidice(bbLng lng) { InitializeComponent(); bbLocalizationWinForms.Localize(bbApp.Lng, this); }
    public DataIVKartaRidice() { InitializeComponent(); bbLocalizationWinForms.Localize(bbApp.Lng, this); }

    /// <summary>
    /// Rebuilds the tree in place, reusing existing TreeNodes. Surplus children are removed from
    /// the end and missing ones are appended empty, so child i of tn always mirrors zn.Nodes[i].
    /// For example, with 5 children against 3, the last two are removed and the first three are
    /// refilled recursively. The recursion goes as deep as the zn tree.
    /// </summary>
    public void UpdateNode(lornerex.UI.bbTreezualizerNode zn, System.Windows.Forms.TreeNode tn)
    {
        tn.Text = zn.ToString();
        tn.ToolTipText = zn.ToString();

        // Removing from the end keeps the indices of the surviving children unchanged, so the
        // pairing by index in the loop below stays correct.
        while (tn.Nodes.Count > zn.Nodes.Count)
            tn.Nodes.RemoveAt(tn.Nodes.Count - 1);

        // Appended nodes start empty and get their text and children in the recursive loop that
        // follows.
        while (tn.Nodes.Count < zn.Nodes.Count)
            tn.Nodes.Add(new System.Windows.Forms.TreeNode());

        // Reused nodes keep any state not touched here, such as expansion, because only Text,
        // ToolTipText and the child list are changed. A zn with no children leaves tn with none.
        for (int i = 0; i < zn.Nodes.Count; i++)
            UpdateNode(zn.Nodes[i], tn.Nodes[i]);
    }

    /// <summary>
    /// The card object currently shown in the structure tree. SetData compares against it to decide
    /// whether to rebuild.
    /// </summary>
    private lornerex.Welmerio.Digitach.CardII.dtCardII bik;
    /// <summary>
    /// data and data.Zdroj are read before any check, while data.DataRange is read only inside a G1
    /// or G2 block. If DataKarty is null on a fresh control, bik is also null, so the method
    /// returns early and the tree stays empty.
    /// </summary>
    public void SetData(bbDigitachImportII data)
    {
        // The cast gives null for any card that is not a driver card. The field blocks are then
        // skipped, but the tree below is still built from DataKarty.
        var kr = data.Zdroj.DataKarty as dtCardII_DriverCard;


        // When the source is not a driver card, or has no G1 data, this block is skipped and its
        // fields keep the values they already showed ("-" from the designer on first use).
        if (kr != null && kr.G1 != null)
        {
            // The card number, replacement index and renewal index come from the same CardNumber
            // structure. The control-card fields further down read that structure in the same way.
            ctrlKarta_Number.Value = kr.G1.EF_Identification.CardIdentification.CardNumber.DriverIdentification;
            ctrlKarta_Index.Value = kr.G1.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString();
            ctrlKarta_Obnova.Value = kr.G1.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString();
            // ToShortDateString formats by the current culture, unlike the download and period
            // fields, which use bbCS.bbCS.DEFAULT_FORMAT_DATE.
            ctrlKarta_PlatnostOd.Value = kr.G1.EF_Identification.CardIdentification.CardValidityBegin.Value.ToShortDateString();
            ctrlKarta_PlatnostDo.Value = kr.G1.EF_Identification.CardIdentification.CardExpiryDate.Value.ToShortDateString();
            ctrlKarta_Vydano.Value = kr.G1.EF_Identification.CardIdentification.CardIssueDate.Value.ToShortDateString();
            ctrlKarta_VydalUrad.Value = kr.G1.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name;
            // The issuing state is first turned into a state code, and bbSTAT.STR_STAT then maps
            // that code to the text shown.
            ctrlKarta_VydalStat.Value = bbSTAT.STR_STAT(kr.G1.EF_Identification.CardIdentification.CardIssuingMemberState.ToStateCode());
            ctrlKarta_Jmeno.Value = kr.G1.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString();
            // The birth date is read through a method call, Value(), unlike the other dates, which
            // are read through a Value property.
            ctrlKarta_Narozeni.Value = kr.G1.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value().ToShortDateString();
            ctrlKarta_Jazyk.Value = kr.G1.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value;
            ctrlKarta_VL_Cislo.Value = kr.G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber;
            ctrlKarta_VL_VydalUrad.Value = kr.G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name;
            ctrlKarta_VL_VydalStat.Value = bbSTAT.STR_STAT(kr.G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToStateCode());
            ctrlKarta_Kontrola_Typ.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlType.ToString();
            // The control time and the control period are shown with the value's own ToString, not
            // with the shared date format.
            ctrlKarta_Kontrola_Cas.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value.ToString();
            ctrlKarta_Kontrola_OD.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value.ToString();
            ctrlKarta_Kontrola_DO.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value.ToString();
            ctrlKarta_Kontrola_Cislo.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.DriverIdentification;
            ctrlKarta_Kontrola_Index.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
            ctrlKarta_Kontrola_Obnova.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
            ctrlKarta_Kontrola_Vozidlo.Value = kr.G1.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNumber.Value;
            // When the card's own last-download time equals the import's download time, that one
            // value is shown. Otherwise the import time, a separator, the card's time and a
            // download tag are joined, both times in the default date format.
            if(kr.G1.EF_Card_Download.LastCardDownload.Value == data.DataRange.CasStazeni)
                ctrlKarta_CasStazeni.Value = kr.G1.EF_Card_Download.LastCardDownload.Value.ToString();
            else ctrlKarta_CasStazeni.Value = data.DataRange.CasStazeni.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE) + bbCS.bbCS.LINE_SEPARATOR_ROLL + kr.G1.EF_Card_Download.LastCardDownload.Value.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE) + bbCS.bbCS.TAG_DOWNLOAD;
            // The period comes from the import's data range, not from the card, so both generation
            // blocks write the same value.
            ctrlKarta_PeriodaOD.Value = data.DataRange.CAS_OD.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE);
            ctrlKarta_PeriodaDO.Value = data.DataRange.CAS_DO.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE);
            
        }
        // This block runs after the G1 block. When a card carries both G1 and G2 data, every field
        // is written twice and the G2 values are the ones shown.
        if (kr != null && kr.G2 != null)
        {
            // This block copies the G1 block line for line with G2 sources. A field added or
            // changed in one block has to be changed in the other, or the two generations will
            // show different sets.
            ctrlKarta_Number.Value = kr.G2.EF_Identification.CardIdentification.CardNumber.DriverIdentification;
            ctrlKarta_Index.Value = kr.G2.EF_Identification.CardIdentification.CardNumber.CardReplacementIndex.Value.ToString();
            ctrlKarta_Obnova.Value = kr.G2.EF_Identification.CardIdentification.CardNumber.CardRenewalIndex.Value.ToString();
            ctrlKarta_PlatnostOd.Value = kr.G2.EF_Identification.CardIdentification.CardValidityBegin.Value.ToShortDateString();
            ctrlKarta_PlatnostDo.Value = kr.G2.EF_Identification.CardIdentification.CardExpiryDate.Value.ToShortDateString();
            ctrlKarta_Vydano.Value = kr.G2.EF_Identification.CardIdentification.CardIssueDate.Value.ToShortDateString();
            ctrlKarta_VydalUrad.Value = kr.G2.EF_Identification.CardIdentification.CardIssuingAuthorityName.Name;
            ctrlKarta_VydalStat.Value = bbSTAT.STR_STAT(kr.G2.EF_Identification.CardIdentification.CardIssuingMemberState.ToStateCode());
            ctrlKarta_Jmeno.Value = kr.G2.EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString();
            ctrlKarta_Narozeni.Value = kr.G2.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value().ToShortDateString();
            ctrlKarta_Jazyk.Value = kr.G2.EF_Identification.DriverCardHolderIdentification.CardHolderPreferredLanguage.Value;
            ctrlKarta_VL_Cislo.Value = kr.G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber;
            ctrlKarta_VL_VydalUrad.Value = kr.G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingAuthority.Name;
            ctrlKarta_VL_VydalStat.Value = bbSTAT.STR_STAT(kr.G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseIssuingNation.ToStateCode());
            ctrlKarta_Kontrola_Typ.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlType.ToString();
            ctrlKarta_Kontrola_Cas.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlTime.Value.ToString();
            ctrlKarta_Kontrola_OD.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodBegin.Value.ToString();
            ctrlKarta_Kontrola_DO.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlDownloadPeriodEnd.Value.ToString();
            ctrlKarta_Kontrola_Cislo.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.DriverIdentification;
            ctrlKarta_Kontrola_Index.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.CardReplacementIndex.Value.ToString();
            ctrlKarta_Kontrola_Obnova.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlCardNumber.CardNumber.CardRenewalIndex.Value.ToString();
            ctrlKarta_Kontrola_Vozidlo.Value = kr.G2.EF_Control_Activity_Data.CardControlActivityDataRecord.ControlVehicleRegistration.VehicleRegistrationNumber.Value;
            // The same exact-equality rule as in the G1 block decides whether one time or the
            // combined text is shown.
            if (kr.G2.EF_Card_Download.LastCardDownload.Value == data.DataRange.CasStazeni)
                ctrlKarta_CasStazeni.Value = kr.G2.EF_Card_Download.LastCardDownload.Value.ToString();
            else ctrlKarta_CasStazeni.Value = data.DataRange.CasStazeni.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE) + bbCS.bbCS.LINE_SEPARATOR_ROLL + kr.G2.EF_Card_Download.LastCardDownload.Value.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE) + bbCS.bbCS.TAG_DOWNLOAD;
            // These lines write the same period values the G1 block wrote, because the period
            // depends only on data.DataRange.
            ctrlKarta_PeriodaOD.Value = data.DataRange.CAS_OD.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE);
            ctrlKarta_PeriodaDO.Value = data.DataRange.CAS_DO.ToString(bbCS.bbCS.DEFAULT_FORMAT_DATE);
        }

        // The tree is rebuilt only when a different card object arrives; the check is by
        // reference. The fields above are refilled on every call, but the tree is left as it is
        // when the same card object is passed again.
        if (bik == data.Zdroj.DataKarty)
            return;

        // The card is stored before the tree is built. If building throws, a later call with the
        // same card returns early and does not retry.
        bik = data.Zdroj.DataKarty;
        try
        {
            // EndUpdate sits in finally so that painting resumes even if building the tree throws.
            treezer.BeginUpdate();
            // Clearing first means the root added below starts with no children, so UpdateNode
            // creates every node instead of reusing any.
            treezer.Nodes.Clear();
            // The root wraps the whole card object, labelled with its ToString and shown with the
            // card icon.
            lornerex.UI.bbTreezualizerNode kb0 = new lornerex.UI.bbTreezualizerNode(bik, bik.ToString(), null, bbPIC.bbPIC_16x16_CARD_KARTA);
            // The text given here is replaced by UpdateNode, which sets Text and ToolTipText from
            // kb0.ToString().
            System.Windows.Forms.TreeNode kn0 = treezer.Nodes.Add(kb0.Name);

            // A single call fills the whole tree, because UpdateNode recurses through all the
            // children of kb0.
            UpdateNode(kb0, kn0);
        }
        finally { treezer.EndUpdate(); }
    }

    /// <summary>
    /// Disposing components also disposes imageList, which was created inside that container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only an explicit Dispose releases the container's components. The child controls are
        // disposed by base.Dispose through the Controls collection.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// The container owns imageList, which is created with it in InitializeComponent, so disposing
    /// the container also frees the images.
    /// </summary>
    private IContainer components;
    private TabControl tabControl;
    private TabPage tabPageKarta;
    private TabPage tabPageStruktura;
    private ImageList imageList;
    private FastIIPanel fastPanel;
    private ctrlFastIIGroup grpKarta;
    private ctrlFastIIText ctrlKarta_Number;
    private ctrlFastIIText ctrlKarta_Index;
    private ctrlFastIIText ctrlKarta_Obnova;
    private ctrlFastIIText ctrlKarta_PlatnostOd;
    private ctrlFastIIText ctrlKarta_PlatnostDo;
    private ctrlFastIIText ctrlKarta_CasStazeni;
    private ctrlFastIIText ctrlKarta_Vydano;
    private ctrlFastIIText ctrlKarta_VydalUrad;
    private ctrlFastIIText ctrlKarta_VydalStat;
    private ctrlFastIIGroup grpDrzitel;
    private ctrlFastIIText ctrlKarta_Jmeno;
    private ctrlFastIIText ctrlKarta_Narozeni;
    private ctrlFastIIText ctrlKarta_Jazyk;
    private ctrlFastIIGroup grpRidicskyPrukaz;
    private ctrlFastIIText ctrlKarta_VL_Cislo;
    private ctrlFastIIText ctrlKarta_VL_VydalUrad;
    private ctrlFastIIText ctrlKarta_VL_VydalStat;
    private ctrlFastIIGroup grpKontrola;
    private ctrlFastIIText ctrlKarta_Kontrola_Typ;
    private ctrlFastIIText ctrlKarta_Kontrola_Cas;
    private ctrlFastIIText ctrlKarta_Kontrola_OD;
    private ctrlFastIIText ctrlKarta_Kontrola_DO;
    private ctrlFastIIText ctrlKarta_Kontrola_Cislo;
    private ctrlFastIIText ctrlKarta_Kontrola_Index;
    private ctrlFastIIText ctrlKarta_Kontrola_Obnova;
    private ctrlFastIIText ctrlKarta_Kontrola_Doplnek;
    private ctrlFastIIText ctrlKarta_Kontrola_Popis;
    private ctrlFastIIGroup grpStazeni;
    private ctrlFastIIText ctrlKarta_PeriodaOD;
    private ctrlFastIIText ctrlKarta_PeriodaDO;
    /// <summary>
    /// The structure tree that SetData clears and rebuilds. Its nodes mirror the bbTreezualizerNode
    /// tree through UpdateNode.
    /// </summary>
    private TreeView treezer;
    private ctrlFastIIText ctrlKarta_Kontrola_Vozidlo;

    /// <summary>
    /// Layout is suspended on the outer control, the tab control, both pages and fastPanel while
    /// children are added, then resumed without an immediate layout. Only fastPanel is laid out at
    /// the end. The groups are not containers: each ctrlFastIIGroup is added to fastPanel as a
    /// sibling just before the fields it heads, and LineStart/LineEnd flags are set on the groups
    /// and a few fields. Every text field starts as "-", and imageList gets the keys "karta" and
    /// "struktura" at indices 0 and 1.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataIVKartaRidice));
        tabControl = new TabControl();
        tabPageKarta = new TabPage();
        fastPanel = new FastIIPanel();
        grpKarta = new ctrlFastIIGroup();
        ctrlKarta_Number = new ctrlFastIIText();
        ctrlKarta_Index = new ctrlFastIIText();
        ctrlKarta_Obnova = new ctrlFastIIText();
        ctrlKarta_PlatnostOd = new ctrlFastIIText();
        ctrlKarta_PlatnostDo = new ctrlFastIIText();
        ctrlKarta_Vydano = new ctrlFastIIText();
        ctrlKarta_VydalUrad = new ctrlFastIIText();
        ctrlKarta_VydalStat = new ctrlFastIIText();
        grpDrzitel = new ctrlFastIIGroup();
        ctrlKarta_Jmeno = new ctrlFastIIText();
        ctrlKarta_Narozeni = new ctrlFastIIText();
        ctrlKarta_Jazyk = new ctrlFastIIText();
        grpRidicskyPrukaz = new ctrlFastIIGroup();
        ctrlKarta_VL_Cislo = new ctrlFastIIText();
        ctrlKarta_VL_VydalUrad = new ctrlFastIIText();
        ctrlKarta_VL_VydalStat = new ctrlFastIIText();
        grpKontrola = new ctrlFastIIGroup();
        ctrlKarta_Kontrola_Typ = new ctrlFastIIText();
        ctrlKarta_Kontrola_Cas = new ctrlFastIIText();
        ctrlKarta_Kontrola_OD = new ctrlFastIIText();
        ctrlKarta_Kontrola_DO = new ctrlFastIIText();
        ctrlKarta_Kontrola_Cislo = new ctrlFastIIText();
        ctrlKarta_Kontrola_Index = new ctrlFastIIText();
        ctrlKarta_Kontrola_Obnova = new ctrlFastIIText();
        ctrlKarta_Kontrola_Doplnek = new ctrlFastIIText();
        ctrlKarta_Kontrola_Vozidlo = new ctrlFastIIText();
        ctrlKarta_Kontrola_Popis = new ctrlFastIIText();
        grpStazeni = new ctrlFastIIGroup();
        ctrlKarta_CasStazeni = new ctrlFastIIText();
        ctrlKarta_PeriodaOD = new ctrlFastIIText();
        ctrlKarta_PeriodaDO = new ctrlFastIIText();
        tabPageStruktura = new TabPage();
        treezer = new TreeView();
        imageList = new ImageList(components);
        tabControl.SuspendLayout();
        tabPageKarta.SuspendLayout();
        fastPanel.SuspendLayout();
        tabPageStruktura.SuspendLayout();
        SuspendLayout();
        // tabControl
        tabControl.Controls.Add(tabPageKarta);
        tabControl.Controls.Add(tabPageStruktura);
        resources.ApplyResources(tabControl, "tabControl");
        tabControl.ImageList = imageList;
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        // tabPageKarta
        resources.ApplyResources(tabPageKarta, "tabPageKarta");
        tabPageKarta.BackColor = SystemColors.Window;
        tabPageKarta.Controls.Add(fastPanel);
        tabPageKarta.Name = "tabPageKarta";
        // fastPanel
        fastPanel.Controls.Add(grpKarta);
        fastPanel.Controls.Add(ctrlKarta_Number);
        fastPanel.Controls.Add(ctrlKarta_Index);
        fastPanel.Controls.Add(ctrlKarta_Obnova);
        fastPanel.Controls.Add(ctrlKarta_PlatnostOd);
        fastPanel.Controls.Add(ctrlKarta_PlatnostDo);
        fastPanel.Controls.Add(ctrlKarta_Vydano);
        fastPanel.Controls.Add(ctrlKarta_VydalUrad);
        fastPanel.Controls.Add(ctrlKarta_VydalStat);
        fastPanel.Controls.Add(grpDrzitel);
        fastPanel.Controls.Add(ctrlKarta_Jmeno);
        fastPanel.Controls.Add(ctrlKarta_Narozeni);
        fastPanel.Controls.Add(ctrlKarta_Jazyk);
        fastPanel.Controls.Add(grpRidicskyPrukaz);
        fastPanel.Controls.Add(ctrlKarta_VL_Cislo);
        fastPanel.Controls.Add(ctrlKarta_VL_VydalUrad);
        fastPanel.Controls.Add(ctrlKarta_VL_VydalStat);
        fastPanel.Controls.Add(grpKontrola);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Typ);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Cas);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_OD);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_DO);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Cislo);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Index);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Obnova);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Doplnek);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Vozidlo);
        fastPanel.Controls.Add(ctrlKarta_Kontrola_Popis);
        fastPanel.Controls.Add(grpStazeni);
        fastPanel.Controls.Add(ctrlKarta_CasStazeni);
        fastPanel.Controls.Add(ctrlKarta_PeriodaOD);
        fastPanel.Controls.Add(ctrlKarta_PeriodaDO);
        resources.ApplyResources(fastPanel, "fastPanel");
        fastPanel.FastLayout = true;
        fastPanel.Name = "fastPanel";
        fastPanel.UpdateParentWindowClientHeight = false;
        // grpKarta
        grpKarta.AutoWidth = true;
        grpKarta.Caption.Caption = resources.GetString("grpKarta.Caption.Caption");
        grpKarta.Caption.Used = true;
        resources.ApplyResources(grpKarta, "grpKarta");
        grpKarta.LineEnd = true;
        grpKarta.LineStart = true;
        grpKarta.MeasureValue.MeasureValue = resources.GetString("grpKarta.MeasureValue.MeasureValue");
        grpKarta.MeasureValue.Used = true;
        grpKarta.Name = "grpKarta";
        grpKarta.ValidationState = true;
        // ctrlKarta_Number
        ctrlKarta_Number.Caption.Caption = resources.GetString("ctrlKarta_Number.Caption.Caption");
        ctrlKarta_Number.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Number, "ctrlKarta_Number");
        ctrlKarta_Number.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Number.MeasureValue.MeasureValue");
        ctrlKarta_Number.MeasureValue.Used = true;
        ctrlKarta_Number.Name = "ctrlKarta_Number";
        ctrlKarta_Number.ValidationState = true;
        ctrlKarta_Number.Value = "-";
        // ctrlKarta_Index
        ctrlKarta_Index.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Index, "ctrlKarta_Index");
        ctrlKarta_Index.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Index.MeasureValue.MeasureValue");
        ctrlKarta_Index.MeasureValue.Used = true;
        ctrlKarta_Index.Name = "ctrlKarta_Index";
        ctrlKarta_Index.ValidationState = true;
        ctrlKarta_Index.Value = "-";
        // ctrlKarta_Obnova
        ctrlKarta_Obnova.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Obnova, "ctrlKarta_Obnova");
        ctrlKarta_Obnova.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Obnova.MeasureValue.MeasureValue");
        ctrlKarta_Obnova.MeasureValue.Used = true;
        ctrlKarta_Obnova.Name = "ctrlKarta_Obnova";
        ctrlKarta_Obnova.ValidationState = true;
        ctrlKarta_Obnova.Value = "-";
        // ctrlKarta_PlatnostOd
        ctrlKarta_PlatnostOd.Caption.Caption = resources.GetString("ctrlKarta_PlatnostOd.Caption.Caption");
        ctrlKarta_PlatnostOd.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_PlatnostOd, "ctrlKarta_PlatnostOd");
        ctrlKarta_PlatnostOd.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_PlatnostOd.MeasureValue.MeasureValue");
        ctrlKarta_PlatnostOd.MeasureValue.Used = true;
        ctrlKarta_PlatnostOd.Name = "ctrlKarta_PlatnostOd";
        ctrlKarta_PlatnostOd.ValidationState = true;
        ctrlKarta_PlatnostOd.Value = "-";
        // ctrlKarta_PlatnostDo
        ctrlKarta_PlatnostDo.Caption.Caption = resources.GetString("ctrlKarta_PlatnostDo.Caption.Caption");
        ctrlKarta_PlatnostDo.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_PlatnostDo, "ctrlKarta_PlatnostDo");
        ctrlKarta_PlatnostDo.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_PlatnostDo.MeasureValue.MeasureValue");
        ctrlKarta_PlatnostDo.MeasureValue.Used = true;
        ctrlKarta_PlatnostDo.Name = "ctrlKarta_PlatnostDo";
        ctrlKarta_PlatnostDo.ValidationState = true;
        ctrlKarta_PlatnostDo.Value = "-";
        // ctrlKarta_Vydano
        ctrlKarta_Vydano.Caption.Caption = resources.GetString("ctrlKarta_Vydano.Caption.Caption");
        ctrlKarta_Vydano.Caption.Used = true;
        ctrlKarta_Vydano.LineEnd = true;
        resources.ApplyResources(ctrlKarta_Vydano, "ctrlKarta_Vydano");
        ctrlKarta_Vydano.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Vydano.MeasureValue.MeasureValue");
        ctrlKarta_Vydano.MeasureValue.Used = true;
        ctrlKarta_Vydano.Name = "ctrlKarta_Vydano";
        ctrlKarta_Vydano.ValidationState = true;
        ctrlKarta_Vydano.Value = "-";
        // ctrlKarta_VydalUrad
        ctrlKarta_VydalUrad.AutoWidth = true;
        ctrlKarta_VydalUrad.Caption.Caption = resources.GetString("ctrlKarta_VydalUrad.Caption.Caption");
        ctrlKarta_VydalUrad.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_VydalUrad, "ctrlKarta_VydalUrad");
        ctrlKarta_VydalUrad.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_VydalUrad.MeasureValue.MeasureValue");
        ctrlKarta_VydalUrad.MeasureValue.Used = true;
        ctrlKarta_VydalUrad.Name = "ctrlKarta_VydalUrad";
        ctrlKarta_VydalUrad.ValidationState = true;
        ctrlKarta_VydalUrad.Value = "-";
        // ctrlKarta_VydalStat
        ctrlKarta_VydalStat.Caption.Caption = resources.GetString("ctrlKarta_VydalStat.Caption.Caption");
        ctrlKarta_VydalStat.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_VydalStat, "ctrlKarta_VydalStat");
        ctrlKarta_VydalStat.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_VydalStat.MeasureValue.MeasureValue");
        ctrlKarta_VydalStat.MeasureValue.Used = true;
        ctrlKarta_VydalStat.Name = "ctrlKarta_VydalStat";
        ctrlKarta_VydalStat.ValidationState = true;
        ctrlKarta_VydalStat.Value = "-";
        // grpDrzitel
        grpDrzitel.AutoWidth = true;
        grpDrzitel.Caption.Caption = resources.GetString("grpDrzitel.Caption.Caption");
        grpDrzitel.Caption.Used = true;
        resources.ApplyResources(grpDrzitel, "grpDrzitel");
        grpDrzitel.LineEnd = true;
        grpDrzitel.LineStart = true;
        grpDrzitel.MeasureValue.MeasureValue = resources.GetString("grpDrzitel.MeasureValue.MeasureValue");
        grpDrzitel.MeasureValue.Used = true;
        grpDrzitel.Name = "grpDrzitel";
        grpDrzitel.ValidationState = true;
        // ctrlKarta_Jmeno
        ctrlKarta_Jmeno.Caption.Caption = resources.GetString("ctrlKarta_Jmeno.Caption.Caption");
        ctrlKarta_Jmeno.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Jmeno, "ctrlKarta_Jmeno");
        ctrlKarta_Jmeno.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Jmeno.MeasureValue.MeasureValue");
        ctrlKarta_Jmeno.MeasureValue.Used = true;
        ctrlKarta_Jmeno.Name = "ctrlKarta_Jmeno";
        ctrlKarta_Jmeno.ValidationState = true;
        ctrlKarta_Jmeno.Value = "-";
        // ctrlKarta_Narozeni
        ctrlKarta_Narozeni.Caption.Caption = resources.GetString("ctrlKarta_Narozeni.Caption.Caption");
        ctrlKarta_Narozeni.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Narozeni, "ctrlKarta_Narozeni");
        ctrlKarta_Narozeni.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Narozeni.MeasureValue.MeasureValue");
        ctrlKarta_Narozeni.MeasureValue.Used = true;
        ctrlKarta_Narozeni.Name = "ctrlKarta_Narozeni";
        ctrlKarta_Narozeni.ValidationState = true;
        ctrlKarta_Narozeni.Value = "-";
        // ctrlKarta_Jazyk
        ctrlKarta_Jazyk.Caption.Caption = resources.GetString("ctrlKarta_Jazyk.Caption.Caption");
        ctrlKarta_Jazyk.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Jazyk, "ctrlKarta_Jazyk");
        ctrlKarta_Jazyk.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Jazyk.MeasureValue.MeasureValue");
        ctrlKarta_Jazyk.MeasureValue.Used = true;
        ctrlKarta_Jazyk.Name = "ctrlKarta_Jazyk";
        ctrlKarta_Jazyk.ValidationState = true;
        ctrlKarta_Jazyk.Value = "-";
        // grpRidicskyPrukaz
        grpRidicskyPrukaz.AutoWidth = true;
        grpRidicskyPrukaz.Caption.Caption = resources.GetString("grpRidicskyPrukaz.Caption.Caption");
        grpRidicskyPrukaz.Caption.Used = true;
        resources.ApplyResources(grpRidicskyPrukaz, "grpRidicskyPrukaz");
        grpRidicskyPrukaz.LineEnd = true;
        grpRidicskyPrukaz.LineStart = true;
        grpRidicskyPrukaz.MeasureValue.MeasureValue = resources.GetString("grpRidicskyPrukaz.MeasureValue.MeasureValue");
        grpRidicskyPrukaz.MeasureValue.Used = true;
        grpRidicskyPrukaz.Name = "grpRidicskyPrukaz";
        grpRidicskyPrukaz.ValidationState = true;
        // ctrlKarta_VL_Cislo
        ctrlKarta_VL_Cislo.Caption.Caption = resources.GetString("ctrlKarta_VL_Cislo.Caption.Caption");
        ctrlKarta_VL_Cislo.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_VL_Cislo, "ctrlKarta_VL_Cislo");
        ctrlKarta_VL_Cislo.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_VL_Cislo.MeasureValue.MeasureValue");
        ctrlKarta_VL_Cislo.MeasureValue.Used = true;
        ctrlKarta_VL_Cislo.Name = "ctrlKarta_VL_Cislo";
        ctrlKarta_VL_Cislo.ValidationState = true;
        ctrlKarta_VL_Cislo.Value = "-";
        // ctrlKarta_VL_VydalUrad
        ctrlKarta_VL_VydalUrad.AutoWidth = true;
        ctrlKarta_VL_VydalUrad.Caption.Caption = resources.GetString("ctrlKarta_VL_VydalUrad.Caption.Caption");
        ctrlKarta_VL_VydalUrad.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_VL_VydalUrad, "ctrlKarta_VL_VydalUrad");
        ctrlKarta_VL_VydalUrad.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_VL_VydalUrad.MeasureValue.MeasureValue");
        ctrlKarta_VL_VydalUrad.MeasureValue.Used = true;
        ctrlKarta_VL_VydalUrad.Name = "ctrlKarta_VL_VydalUrad";
        ctrlKarta_VL_VydalUrad.ValidationState = true;
        ctrlKarta_VL_VydalUrad.Value = "-";
        // ctrlKarta_VL_VydalStat
        ctrlKarta_VL_VydalStat.Caption.Caption = resources.GetString("ctrlKarta_VL_VydalStat.Caption.Caption");
        ctrlKarta_VL_VydalStat.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_VL_VydalStat, "ctrlKarta_VL_VydalStat");
        ctrlKarta_VL_VydalStat.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_VL_VydalStat.MeasureValue.MeasureValue");
        ctrlKarta_VL_VydalStat.MeasureValue.Used = true;
        ctrlKarta_VL_VydalStat.Name = "ctrlKarta_VL_VydalStat";
        ctrlKarta_VL_VydalStat.ValidationState = true;
        ctrlKarta_VL_VydalStat.Value = "-";
        // grpKontrola
        grpKontrola.AutoWidth = true;
        grpKontrola.Caption.Caption = resources.GetString("grpKontrola.Caption.Caption");
        grpKontrola.Caption.Used = true;
        resources.ApplyResources(grpKontrola, "grpKontrola");
        grpKontrola.LineEnd = true;
        grpKontrola.LineStart = true;
        grpKontrola.MeasureValue.MeasureValue = resources.GetString("grpKontrola.MeasureValue.MeasureValue");
        grpKontrola.MeasureValue.Used = true;
        grpKontrola.Name = "grpKontrola";
        grpKontrola.ValidationState = true;
        // ctrlKarta_Kontrola_Typ
        ctrlKarta_Kontrola_Typ.AutoWidth = true;
        ctrlKarta_Kontrola_Typ.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_Typ.Caption.Caption");
        ctrlKarta_Kontrola_Typ.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Typ, "ctrlKarta_Kontrola_Typ");
        ctrlKarta_Kontrola_Typ.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Typ.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Typ.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Typ.Name = "ctrlKarta_Kontrola_Typ";
        ctrlKarta_Kontrola_Typ.ValidationState = true;
        ctrlKarta_Kontrola_Typ.Value = "-";
        // ctrlKarta_Kontrola_Cas
        ctrlKarta_Kontrola_Cas.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_Cas.Caption.Caption");
        ctrlKarta_Kontrola_Cas.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Cas, "ctrlKarta_Kontrola_Cas");
        ctrlKarta_Kontrola_Cas.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Cas.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Cas.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Cas.Name = "ctrlKarta_Kontrola_Cas";
        ctrlKarta_Kontrola_Cas.ValidationState = true;
        ctrlKarta_Kontrola_Cas.Value = "-";
        // ctrlKarta_Kontrola_OD
        ctrlKarta_Kontrola_OD.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_OD.Caption.Caption");
        ctrlKarta_Kontrola_OD.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_OD, "ctrlKarta_Kontrola_OD");
        ctrlKarta_Kontrola_OD.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_OD.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_OD.MeasureValue.Used = true;
        ctrlKarta_Kontrola_OD.Name = "ctrlKarta_Kontrola_OD";
        ctrlKarta_Kontrola_OD.ValidationState = true;
        ctrlKarta_Kontrola_OD.Value = "-";
        // ctrlKarta_Kontrola_DO
        ctrlKarta_Kontrola_DO.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_DO.Caption.Caption");
        ctrlKarta_Kontrola_DO.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_DO, "ctrlKarta_Kontrola_DO");
        ctrlKarta_Kontrola_DO.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_DO.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_DO.MeasureValue.Used = true;
        ctrlKarta_Kontrola_DO.Name = "ctrlKarta_Kontrola_DO";
        ctrlKarta_Kontrola_DO.ValidationState = true;
        ctrlKarta_Kontrola_DO.Value = "-";
        // ctrlKarta_Kontrola_Cislo
        ctrlKarta_Kontrola_Cislo.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_Cislo.Caption.Caption");
        ctrlKarta_Kontrola_Cislo.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Cislo, "ctrlKarta_Kontrola_Cislo");
        ctrlKarta_Kontrola_Cislo.LineStart = true;
        ctrlKarta_Kontrola_Cislo.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Cislo.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Cislo.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Cislo.Name = "ctrlKarta_Kontrola_Cislo";
        ctrlKarta_Kontrola_Cislo.ValidationState = true;
        ctrlKarta_Kontrola_Cislo.Value = "-";
        // ctrlKarta_Kontrola_Index
        ctrlKarta_Kontrola_Index.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Index, "ctrlKarta_Kontrola_Index");
        ctrlKarta_Kontrola_Index.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Index.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Index.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Index.Name = "ctrlKarta_Kontrola_Index";
        ctrlKarta_Kontrola_Index.ValidationState = true;
        ctrlKarta_Kontrola_Index.Value = "-";
        // ctrlKarta_Kontrola_Obnova
        ctrlKarta_Kontrola_Obnova.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Obnova, "ctrlKarta_Kontrola_Obnova");
        ctrlKarta_Kontrola_Obnova.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Obnova.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Obnova.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Obnova.Name = "ctrlKarta_Kontrola_Obnova";
        ctrlKarta_Kontrola_Obnova.ValidationState = true;
        ctrlKarta_Kontrola_Obnova.Value = "-";
        // ctrlKarta_Kontrola_Doplnek
        ctrlKarta_Kontrola_Doplnek.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_Doplnek.Caption.Caption");
        ctrlKarta_Kontrola_Doplnek.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Doplnek, "ctrlKarta_Kontrola_Doplnek");
        ctrlKarta_Kontrola_Doplnek.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Doplnek.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Doplnek.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Doplnek.Name = "ctrlKarta_Kontrola_Doplnek";
        ctrlKarta_Kontrola_Doplnek.ValidationState = true;
        ctrlKarta_Kontrola_Doplnek.Value = "-";
        // ctrlKarta_Kontrola_Vozidlo
        ctrlKarta_Kontrola_Vozidlo.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_Vozidlo.Caption.Caption");
        ctrlKarta_Kontrola_Vozidlo.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Vozidlo, "ctrlKarta_Kontrola_Vozidlo");
        ctrlKarta_Kontrola_Vozidlo.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Vozidlo.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Vozidlo.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Vozidlo.Name = "ctrlKarta_Kontrola_Vozidlo";
        ctrlKarta_Kontrola_Vozidlo.ValidationState = true;
        ctrlKarta_Kontrola_Vozidlo.Value = "-";
        // ctrlKarta_Kontrola_Popis
        ctrlKarta_Kontrola_Popis.AutoWidth = true;
        ctrlKarta_Kontrola_Popis.Caption.Caption = resources.GetString("ctrlKarta_Kontrola_Popis.Caption.Caption");
        ctrlKarta_Kontrola_Popis.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_Kontrola_Popis, "ctrlKarta_Kontrola_Popis");
        ctrlKarta_Kontrola_Popis.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_Kontrola_Popis.MeasureValue.MeasureValue");
        ctrlKarta_Kontrola_Popis.MeasureValue.Used = true;
        ctrlKarta_Kontrola_Popis.Name = "ctrlKarta_Kontrola_Popis";
        ctrlKarta_Kontrola_Popis.ValidationState = true;
        ctrlKarta_Kontrola_Popis.Value = "-";
        // grpStazeni
        grpStazeni.AutoWidth = true;
        grpStazeni.Caption.Caption = resources.GetString("grpStazeni.Caption.Caption");
        grpStazeni.Caption.Used = true;
        resources.ApplyResources(grpStazeni, "grpStazeni");
        grpStazeni.LineEnd = true;
        grpStazeni.LineStart = true;
        grpStazeni.MeasureValue.MeasureValue = resources.GetString("grpStazeni.MeasureValue.MeasureValue");
        grpStazeni.MeasureValue.Used = true;
        grpStazeni.Name = "grpStazeni";
        grpStazeni.ValidationState = true;
        // ctrlKarta_CasStazeni
        ctrlKarta_CasStazeni.Caption.Caption = resources.GetString("ctrlKarta_CasStazeni.Caption.Caption");
        ctrlKarta_CasStazeni.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_CasStazeni, "ctrlKarta_CasStazeni");
        ctrlKarta_CasStazeni.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_CasStazeni.MeasureValue.MeasureValue");
        ctrlKarta_CasStazeni.MeasureValue.Used = true;
        ctrlKarta_CasStazeni.Name = "ctrlKarta_CasStazeni";
        ctrlKarta_CasStazeni.ValidationState = true;
        ctrlKarta_CasStazeni.Value = "-";
        // ctrlKarta_PeriodaOD
        ctrlKarta_PeriodaOD.Caption.Caption = resources.GetString("ctrlKarta_PeriodaOD.Caption.Caption");
        ctrlKarta_PeriodaOD.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_PeriodaOD, "ctrlKarta_PeriodaOD");
        ctrlKarta_PeriodaOD.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_PeriodaOD.MeasureValue.MeasureValue");
        ctrlKarta_PeriodaOD.MeasureValue.Used = true;
        ctrlKarta_PeriodaOD.Name = "ctrlKarta_PeriodaOD";
        ctrlKarta_PeriodaOD.ValidationState = true;
        ctrlKarta_PeriodaOD.Value = "-";
        // ctrlKarta_PeriodaDO
        ctrlKarta_PeriodaDO.Caption.Caption = resources.GetString("ctrlKarta_PeriodaDO.Caption.Caption");
        ctrlKarta_PeriodaDO.Caption.Used = true;
        resources.ApplyResources(ctrlKarta_PeriodaDO, "ctrlKarta_PeriodaDO");
        ctrlKarta_PeriodaDO.MeasureValue.MeasureValue = resources.GetString("ctrlKarta_PeriodaDO.MeasureValue.MeasureValue");
        ctrlKarta_PeriodaDO.MeasureValue.Used = true;
        ctrlKarta_PeriodaDO.Name = "ctrlKarta_PeriodaDO";
        ctrlKarta_PeriodaDO.ValidationState = true;
        ctrlKarta_PeriodaDO.Value = "-";
        // tabPageStruktura
        tabPageStruktura.BackColor = SystemColors.Window;
        tabPageStruktura.Controls.Add(treezer);
        resources.ApplyResources(tabPageStruktura, "tabPageStruktura");
        tabPageStruktura.Name = "tabPageStruktura";
        // treezer
        resources.ApplyResources(treezer, "treezer");
        treezer.Name = "treezer";
        // imageList
        imageList.ColorDepth = ColorDepth.Depth32Bit;
        imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
        imageList.TransparentColor = Color.Transparent;
        imageList.Images.SetKeyName(0, "karta");
        imageList.Images.SetKeyName(1, "struktura");
        // DataIVKartaRidice
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tabControl);
        Name = "DataIVKartaRidice";
        tabControl.ResumeLayout(false);
        tabPageKarta.ResumeLayout(false);
        fastPanel.ResumeLayout(false);
        fastPanel.PerformLayout();
        tabPageStruktura.ResumeLayout(false);
        ResumeLayout(false);
    }
}
