/*
 * Lists calibration records for one control, and optionally one driver, over an interval in one of
 * two layouts. The constructor that takes data stores it and builds the report at once.
 * ActiveItemClicked either edits the company name text or switches the layout flag, then rebuilds.
 * MakeReport clears the pages and reloads the template. It then writes a header with the company
 * name, interval and driver, and a footer with today's date. Finally it adds one block per
 * calibration: a short block in one layout, or a full block with tyre, speed, odometer and unit
 * details in the other.
 */
using lornerex.Libs.Report;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using static self;
using static self.LNG;
using System;
using System.Drawing;
using System.Windows.Forms;
	
namespace lornerex.Welmerio.Reports
{
  public class r501CalZam:bbReport
  {
    bbDBAppInfo info;
    long id_ridici;
    bbKONTROLA kontrola;
    DateTime casod=DateTime.MinValue;
    DateTime casdo=DateTime.MinValue;
    
    /// <summary>
    /// When false (the default), the short layout is used with IDSectionHeader and IDSList. When
    /// true, the full layout is used with IDSectionHeader2 and IDList2.
    /// </summary>
    bool neplatne; 
    
    /// <summary>
    /// All fields are set before MakeReport runs, because MakeReport reads them.
    /// </summary>
    public r501CalZam(bbDBAppInfo info, bbKONTROLA kontrola, long id_ridici, DateTime casod, DateTime casdo)
    : base()
    {
      this.info=info;
      this.id_ridici=id_ridici;
      this.casod=casod;
      this.casdo=casdo;
      this.kontrola=kontrola;
      MakeReport();
    }
    
    /// <summary>
    /// Only loads the template; nothing is built.
    /// </summary>
    public r501CalZam(bbLng lng)
    : base()
    {
    	InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.Template = bbReportItemDocument.LoadFromResource(ReportResource.r501CalZam);
      this.Template.Localize(this.GetType());
    }
    
    //Public Procedures
    public void MakeReport()
    {
      // Clears the pages and reloads the template so that each rebuild starts from a blank
      // document.
      this.Pages.ClearDocument();
      InitializeComponent();
			using (bbDBCommander cm = info.Database.CreateCommander())
			{
 			  if (!neplatne)
  			  this.AddBlock(IDSectionHeader);
        else
          this.AddBlock(IDSectionHeader2);

        // An empty saved parameter falls back to the localized default company name.
        if (REPParams.GetParam(IDfirmName) == string.Empty)
        {
          SetValue(IDfirmName, IDText, (string)REPLNG.initFirmName);
        }else
        {
          SetValue(IDfirmName, IDText, REPParams.GetParam(IDfirmName));
        }

				Fmt.SetReportInterval(this, casod, casdo);
        
        // A driver id of 0 leaves the driver name empty.
        if (id_ridici!=0)
        {
          bbRIDIC r=bbRIDIC.LoadByID(cm, id_ridici);
          SetValue(IDriverName, IDText, r.STR_RIDIC);
        }
        else
          SetValue(IDriverName, IDText, string.Empty);
				
				this.AddBlock(IDSectionFooter);
        SetValue(nowIS, IDText, DateTime.Now.ToLongDateString());
        
        // Loads calibrations by the user's web group, the control id, the driver and the interval.
        object[] cals=bbCALIBRATION.Load(cm, info.Uzivatel.ID_WEBGROUP, kontrola.ID_KONTROLA, id_ridici, 0, casod, casdo);
        foreach (bbCALIBRATION cal in cals)
        {
          if (!neplatne)
          {
			     this.AddBlock(IDSList);
			     SetValue(IDOldTimeValue, IDText, cal.OLD_TIME_VALUE.ToString());
			     SetValue(IDVRNValue, IDText, cal.VEHICLE_REGISTRATION_NUMBER);
			     SetValue(IDVRN_NI_CSDVValue, IDText, cal.VEHICLE_REGISTRATION_NATION_STR);
			     SetValue(IDVIN_VVClsValue, IDText, cal.VEHICLE_IDENTIFICATION_NUMBER);
			     SetValue(IDCalPurposeValue, IDText, cal.CALIBRATION_PURPOSE_STR);
			     SetValue(IDNextCalDateValue, IDText, cal.NEXT_CALIBRATION_DATE.ToShortDateString());
			    }else
        {
			     this.AddBlock(IDList2);
			     SetValue(IDCalPurposeValue, IDText, cal.CALIBRATION_PURPOSE_STR);
			     SetValue(IDNextCalDateValue, IDText, cal.NEXT_CALIBRATION_DATE.ToShortDateString());
			     SetValue(IDVRNValue, IDText, cal.VEHICLE_REGISTRATION_NUMBER);
			     SetValue(IDVRN_NI_CSDVValue, IDText, cal.VEHICLE_REGISTRATION_NATION_STR);
			     SetValue(IDVIN_VVClsValue, IDText, cal.VEHICLE_IDENTIFICATION_NUMBER);
			     SetValue(IDTyreSizeValue, IDText, cal.TYRE_SIZE);
			     // The localized unit is appended to the speed here and to the odometer values
			     // below.
			     SetValue(IDAutSpeedValue, IDText, cal.AUTHORIZED_SPEED.ToString()+" "+(string)REPLNG.kmh);
			     SetValue(IDLTyreCValue, IDText, cal.L_TYRE_CIRKUMFERENCE.ToString());
			     SetValue(IDOldTimeValue, IDText, cal.OLD_TIME_VALUE.ToString());
			     SetValue(IDNewTimeValue, IDText, cal.NEW_TIME_VALUE.ToString());
			     SetValue(IDOldOdometerValue, IDText, cal.OLD_ODOMETER_VALUE.ToString()+" "+(string)REPLNG.km);
			     SetValue(IDNewOdometerValue, IDText, cal.NEW_ODOMETER_VALUE.ToString()+" "+(string)REPLNG.km);
			     SetValue(IDKEquipmentValue, IDText, cal.K_EQUIPMENT_CONSTANT.ToString());
			     SetValue(IDWVehicleValue, IDText, cal.W_VEHICLE_CONSTANT.ToString());
			     SetValue(IDVUPValue, IDText, cal.VU_PART_NUMBER);
			     SetValue(IDVUSNValue, IDText, cal.VU_SERIAL_NUMBER+" "+cal.VU_SN_MANUFACTURER_CODE_STR);
			     SetValue(IDSESNValue, IDText, cal.SE_SERIAL_NUMBER+" "+cal.SE_SN_MANUFACTURER_CODE_STR);
        }

        }
			}
    }
    
    /// <summary>
    /// Only IDFirmaLogo has an image; every other name gets null.
    /// </summary>
    public override Image GetImage(string name)
    {
      if (name==IDFirmaLogo) return global::self.ICO3.esipscol;
      return null;
    }
    
    /// <summary>
    /// Opens an editor with the saved text and stores the result only when the dialog returns OK.
    /// </summary>
    void EditTemplate(string name)
    {
      using (frmbbReportEditText fr=new frmbbReportEditText(REPParams.GetParam(name)))
      {
        if (fr.ShowDialog()==DialogResult.OK)
        {
          REPParams.SetParam(name, fr.TEXT);
        }
      }
    }
    
    /// <summary>
    /// Every click rebuilds the report, even for other items. For the company name item, the
    /// rebuild shows the newly edited text.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      if (item.Name==IDfirmName) EditTemplate(item.Name);
      if (item.Name==IDList2Butt) neplatne=true;
      if (item.Name==IDSListButt) neplatne=false;
      MakeReport();
    }
  }
}
