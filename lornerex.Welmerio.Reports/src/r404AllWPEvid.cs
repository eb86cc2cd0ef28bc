/*
 * Builds a report of each driver's working time, split into time steps, over a chosen interval. It
 * covers all drivers, or only those of one company when a company id is given. MakeReport stores
 * the parameters, reloads the template and calls UpdateReport, which runs DoUpdateReport and then
 * hides the wait window. For each driver, DoUpdateReport loads the driver's data and collects
 * distinct days from results under the IDSMALLWP norm. It walks each day in steps cut at norm
 * interval boundaries and adds one block per step with work, availability and break sums,
 * highlighting holidays and weekends. The wait window shows progress and lets the user cancel
 * between drivers.
 */
using lornerex.Libs.Report;
using lornerex.Libs.License;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Utils;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using static self;
using static self.LNG;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
  public class r404AllWPEvid:milaBexReport
  {
    /// <summary>
    /// Progress and cancel window: DoUpdateReport logs each driver to it and checks its STORNO
    /// flag, and UpdateReport hides it in a finally block.
    /// </summary>
    private TG_WAIT wait = new TG_WAIT();
    
		private bbDBAppInfo info;
		/// <summary>
		/// Interval bounds start as today and are replaced by the values passed to MakeReport.
		/// </summary>
		private DateTime casod=DateTime.Today;
		private DateTime casdo=DateTime.Today;
		/// <summary>
		/// Zero means no company filter: no company is loaded and no driver is skipped.
		/// </summary>
		private long id_firmy;
		private bbFIRMA firma;
    private bool fillPage;
    private bbRIDIC driver;
		/// <summary>
		/// Distinct days for the current driver; it is cleared at the start of every driver so days
		/// never carry over.
		/// </summary>
		private List<AetrDay> dny=new List<AetrDay>();
    private long driver_id;
    /// <summary>
    /// Night intervals of the current step, cleared at the start of every step.
    /// </summary>
    private AetrIntervals nocni=new AetrIntervals();
		private bbDataIVRidic res=new bbDataIVRidic();
		/// <summary>
		/// Does not load the template; MakeReport does that through InitializeComponent.
		/// </summary>
		public r404AllWPEvid()
		{
    }
		
    /// <summary>
    /// Loads the template at construction.
    /// </summary>
    public r404AllWPEvid(bbLng lng)
    : base()
    {
    	InitializeComponent();
    }
    /// <summary>
    /// Loads the report template from resources and localizes it. MakeReport calls it again, so
    /// each run starts from a fresh template.
    /// </summary>
    private void InitializeComponent()
    {
      this.Template = bbReportItemDocument.LoadFromResource(ReportResource.r404AllWPEvid);
      this.Template.Localize(this.GetType());
    }
    public override  string ReportID
    {
      get { return rsid; }
    }
    public  override string ReportName
    {
      get { return (string)REPLNG.r404AllWPEvid; }
    }
    public override string ReportDescription
    {
      get { return (string)REPLNG.GRP_AllDrivers; }
    }
    
    public override milaBexReportGroupInfo ReportGroup
    {
    	get
    	{
    		return new grpExtra();
    	}
    }
    public override string[] WorkGroups
    {
      get { return  new string[] { IsOwner }; }
    }
    public override Image ReportIcon
    {
      get { return global::self.ICO2.rECES; }
    }

    /// <summary>
    /// These are the parameters MakeReport reads: Info, the CAS_OD and CAS_DO bounds, and ID_FIRMY.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get { return new milaBexReportParams.ReportParamType[] { 
      	milaBexReportParams.ReportParamType.AppInfo,
      	milaBexReportParams.ReportParamType.Interval,
      	milaBexReportParams.ReportParamType.Firma,
      	}; }
    }
    
    /// <summary>
    /// The finally block hides the wait window whether DoUpdateReport finishes, returns early after
    /// a missing company or a cancel, or throws.
    /// </summary>
    public void UpdateReport()
    {
      try
      {
			this.DoUpdateReport();
      }
      finally
      {
        wait.Hide();
      }
    }
    
    /// <summary>
    /// The parameters must be stored before UpdateReport runs, because DoUpdateReport reads them
    /// from the fields.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
    	info = reportparams.Info;
			casod = reportparams.CAS_OD;
			casdo = reportparams.CAS_DO;
      id_firmy=reportparams.ID_FIRMY;
      InitializeComponent();
      UpdateReport();
    }		
		
    public void DoUpdateReport()
    {
	    wait.StornoEnable();
      // Clears earlier pages so that a rerun does not append to the previous output.
      this.Pages.ClearDocument();
			using (bbDBCommander cm = info.Database.CreateCommander())
			{
        // If the company cannot be found, a message is shown and the method returns before any
        // block is added, leaving an empty document.
        if (id_firmy!=0)
        {
          firma=bbFIRMA.LoadByID(cm, id_firmy);
          if (firma==null)
          {
            MessageBox.Show((string)REPLNG.NoFirm, (string)REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
            return;
          }
        }
				// The header carries the service info, the user name and the interval; the footer
				// carries the form name.
				this.AddBlock(IDSectionHeader);
				rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);
				SetValue(IDServiceName_V,IDText,info.Uzivatel.STR_UZIVATEL);

				Fmt.SetReportInterval(this, casod, casdo);
				
				this.AddBlock(IDSectionFooter);
    		SetValue(IDPage_D, IDText, FormName);
				
				rXXX.FootServicePD(this);
				
			  // Loads the drivers and sorts them by STR_RIDIC so that output comes out in name
			  // order.
			  object[] dd=bbRIDIC.Load(cm, info, false);
			  dd=new bbPropertyComparer("STR_RIDIC", true).SortArray(dd);
			  int i=0;
			  List<bbRIDIC> lRid=rXXX.DriverCountbyFirm(dd, id_firmy);
			  foreach (bbRIDIC ridic in lRid)
			  {
            // The company filter is applied again here, so a driver from another company gets no
            // rows even if the list returned by rXXX contains one.
            if (id_firmy!=0 && id_firmy!=ridic.ID_FIRMY) continue;
			      // The counter i counts only drivers that pass the filter, against lRid.Count as
			      // the total.
			      wait.Log(ridic.STR_RIDIC, 0, lRid.Count, ++i);
          // Cancelling returns at once; blocks already added for earlier drivers stay in the
          // document.
          if (wait.STORNO) return;
                  GC.Collect();
                  // A fresh data container for each driver, loaded for the whole requested
                  // interval.
                  bbDataIVRidic res=new bbDataIVRidic();
                  dny.Clear();
                  GC.Collect();
                  res.Load(cm, casod, casdo, ridic.ID_RIDICI, 0);
					        double dosum=0, val, val0, val1, val2;
					        double tsum=0, nsum=0;
					        double stsum=0;
					        double smallsum=0;
					        double dodsum=0;
					        double bdodsum=0;
					        double stsum1=0;
					        double stsum2=0;
					        double priplatky=0;
					        Color tsumcolor=Color.Black;
					        
	                DateTime cas_od=casod;
	                DateTime cas_do=casdo;
	                // All day and norm lookups below are bounded by these effective bounds from
	                // rXXX, not by the raw request.
	                DateTime cod=rXXX.GetTimeFrom(cas_od, cas_do, res);
	                DateTime cdo=rXXX.GetTimeTo(cas_od, cas_do, res);
	                
	                List<NormInterval> mnorm=rXXX.GetNormInterval(cod, cdo, res, IDSMALLWP);
	                List<NormInterval> rnorm=rXXX.GetNormInterval(cod, cdo, res, IDDEFWP);
	                
	                NormInterval mnk, rnk;
	                // Takes days from every small-norm result whose AetrStart lies in [cod, cdo).
	                // Null results are skipped, and the ExistsAetrDay predicate drops duplicates.
	                foreach (NormInterval mz in mnorm)
	                {
						AetrResult resm=rXXX.GetActResult(mz.NormKod, IDSMALLWP, res);
						if (resm==null) continue;
						foreach (AetrDay aday in resm.Days)
						{
							if (aday.AetrStart>=cod && aday.AetrStart<cdo) if (!dny.Exists(rXXX.ExistsAetrDay(aday))) dny.Add(aday);
						}
	                }

	                if (dny.Count!=0)
	                {
	                  // Sorting by start time makes the rows come out in time order.
	                  dny.Sort(delegate(AetrDay c, AetrDay d) { return c.AetrStart.CompareTo(d.AetrStart); });
	                  foreach (AetrDay aday in dny)
	                  {
	                    DateTime start=aday.AetrStart;
	                    DateTime stop=aday.AetrDODStart;
	                    
	                    // Each day runs from AetrStart to AetrDODStart in steps. Each step ends at
	                    // the earliest of the day stop, the end of the current small norm interval
	                    // and the end of the current definition norm interval. Example: for a day
	                    // from 06:00 to 18:00 with a small norm interval ending at 10:00 and a
	                    // definition interval ending at 20:00, the first step is 06:00–10:00 and
	                    // the next starts at 10:00. The loop advances only while each step ends
	                    // after its start.
	                    while(start<stop)
	                    {
                         	// These are reset for each step. tsum and nsum are not reset, so their
                         	// values across steps depend on how GetDuty treats its ref argument.
                         	smallsum=0; dosum=0; priplatky=0; stsum2=0; dodsum=0;
							tsumcolor=Color.Black;
							mnk=reportpomoci.FindInterval(start, mnorm); rnk=reportpomoci.FindInterval(start, rnorm);
							AetrResult resm=rXXX.GetActResult(mnk.NormKod, IDSMALLWP, res);
							AetrResult resr=rXXX.GetActResult(rnk.NormKod, IDDEFWP, res);
							DateTime stopzm=reportpomoci.Min(stop, mnk.CAS_DO, rnk.CAS_DO);
							
							nocni.Clear();
							AetrIntervals nocniDny=new AetrIntervals();
							
							// With a usable small-norm result, the sums come from its items.
							// Otherwise the sums come from the raw res.Aetr items, smallsum and
							// priplatky stay 0, and STSUM is shown in red.
							if (resm!=null && resm.Norma.Name!=IDNULLWP)
							{
								val0=resm.Items.Sum(start, stopzm, new string[]{IDPRACE}, DAY);
								val1=resm.Items.Sum(start, stopzm, new string[]{IDROZVRH}, DAY);
								val2=resm.Items.Sum(start, stopzm, new string[]{IDPRESTAVKA}, DAY);
								smallsum=resm.BePrestavky.SumBezDOD(start, stopzm);
								//priplatky se pocitaji podle definicni a male
								if (resr!=null && resr.Norma.Name!=IDNULLSMALL)
								{
									// Night intervals come from the definition result's night
									// shifts and are kept in nocniDny for display. In the else
									// branches nocniDny stays empty, so no night rows are filled.
									nocni=rXXX.GetNightInterval(start, stopzm, resr.NocniSmeny.Items);
									dosum=rXXX.GetIntervalsSum(resr, start, stopzm, new string[]{IDROZVRH}, nocni);
									bdodsum=rXXX.GetIntervalsSum(resm, start, stopzm, new string[]{IDPRESTAVKA}, nocni);
									priplatky=bbReport.GetBP(resm, nocni);
									bbReport.GetDuty(ref nsum, dosum, bdodsum, priplatky);
									nocniDny=nocni;
								}
								else
								{
									nocni=bbReport.GetNightIntervals(start, stopzm);
									val=rXXX.GetIntervalsSum(resm, start, stopzm, new string[]{IDPRACE}, nocni);
									dosum=rXXX.GetIntervalsSum(resm, start, stopzm, new string[]{IDROZVRH}, nocni);
									bdodsum=rXXX.GetIntervalsSum(resm, start, stopzm, new string[]{IDPRESTAVKA}, nocni);
									priplatky=bbReport.GetBP(resm, nocni);
									bbReport.GetDuty(ref nsum, val, dosum, bdodsum, priplatky);
								}
							}else
							{
								val0=res.Aetr.Items.Sum(start, stopzm, new string[]{IDPRACE}, DAY);
								val1=res.Aetr.Items.Sum(start, stopzm, new string[]{IDROZVRH}, DAY);
								val2=res.Aetr.Items.Sum(start, stopzm, new string[]{IDPRESTAVKA}, DAY);
								tsumcolor=Color.Red;
								smallsum=0;
								if (resr!=null && resr.Norma.Name!=IDNULLSMALL)
								{
									nocni=rXXX.GetNightInterval(start, stopzm, resr.NocniSmeny.Items);
									dosum=rXXX.GetIntervalsSum(resr, start, stopzm, new string[]{IDROZVRH}, nocni);
									bdodsum=rXXX.GetIntervalsSum(res, start, stopzm, new string[]{IDPRESTAVKA}, nocni);
									priplatky=0;
									bbReport.GetDuty(ref nsum, dosum, bdodsum, priplatky);
									nocniDny=nocni;
								}
								else
								{
									nocni=bbReport.GetNightIntervals(start, stopzm);
									val=rXXX.GetIntervalsSum(res, start, stopzm, new string[]{IDPRACE}, nocni);
									dosum=rXXX.GetIntervalsSum(res, start, stopzm, new string[]{IDROZVRH}, nocni);
									bdodsum=rXXX.GetIntervalsSum(res, start, stopzm, new string[]{IDPRESTAVKA}, nocni);
									priplatky=0;
									bbReport.GetDuty(ref nsum, val, dosum, bdodsum, priplatky);
								}
							}

                            // tsum is derived from the three day sums and smallsum; the holiday
                            // and weekend columns below display it.
                            bbReport.GetDuty(ref tsum, val0, val1, val2, smallsum);
                            // A row is added only when the step has some work, availability or
                            // break time; stsum and stsum1 stay 0 in this method.
                            if ((val0+val1+val2+stsum+stsum1)>0)
                            {
                            AddBlock(BlockAetrX);
                            SetValue(SR_001, IDText, ridic.STR_RIDIC);
                            SetValue(SR_028, IDText, ridic.OSOBNICISLO);
                            // Displayed times, the holiday check and the weekday checks all use
                            // local time.
                            SetValue(D_0038, IDText, start.ToLocalTime().ToString(ShortDateTimeFormat));
                            SetValue(D_0048, IDText, stopzm.ToLocalTime().ToString(ShortDateTimeFormat));
                            // On a holiday, PRIPLSUM shows tsum and both times turn orange and
                            // bold.
                            if (res.Svatky.JeSvatek(start.ToLocalTime()))
                            {
                            	stsum2=tsum;
                            	SetValue(D_0038, IDColor, Color.Orange);
                            	SetValue(D_0038, IDFontStyle, FontStyle.Bold);
                            	SetValue(D_0048, IDColor, Color.Orange);
                            	SetValue(D_0048, IDFontStyle, FontStyle.Bold);
                            }
                            
                            // On Saturday or Sunday, NSUM shows tsum and the times turn sky blue
                            // and bold. On a holiday that falls on a weekend, both columns are
                            // filled and the colour ends up sky blue because it is set later.
                            if (start.ToLocalTime().DayOfWeek==DayOfWeek.Saturday)
	                        {
                            	dodsum=tsum;
                            	SetValue(D_0038, IDFontStyle, FontStyle.Bold);
                            	SetValue(D_0048, IDFontStyle, FontStyle.Bold);
								SetValue(D_0038, IDColor, Color.SkyBlue);
								SetValue(D_0048, IDColor, Color.SkyBlue);
	                        }
                            
                            if (start.ToLocalTime().DayOfWeek==DayOfWeek.Sunday)
	                        {
                            	dodsum=tsum;
                            	SetValue(D_0038, IDFontStyle, FontStyle.Bold);
                            	SetValue(D_0048, IDFontStyle, FontStyle.Bold);
								SetValue(D_0038, IDColor, Color.SkyBlue);
								SetValue(D_0048, IDColor, Color.SkyBlue);
	                        }
                            
                            
                            // The template fields are filled as follows: VALSUM gets work (val0),
                            // BDODSUM gets val1, SMALLSUM gets val2, STSUM gets smallsum, NSUM
                            // gets dodsum, PRIPLSUM gets stsum2 and DOSUM gets nsum.
                            SetValue(VALSUM, IDText, bbReport.GetDatUnitHodMin(val0));
                            SetValue(BDODSUM, IDText, bbReport.GetDatUnitHodMin(val1));
                            SetValue(SMALLSUM, IDText, bbReport.GetDatUnitHodMin(val2));
                            SetValue(STSUM, IDText, bbReport.GetDatUnitHodMin(smallsum));
                            SetValue(STSUM, IDColor, tsumcolor);
                            SetValue(NSUM, IDText, bbReport.GetDatUnitHodMin(dodsum));
                            SetValue(PRIPLSUM, IDText, bbReport.GetDatUnitHodMin(stsum2));
                            SetValue(DOSUM, IDText, bbReport.GetDatUnitHodMin(nsum));
	                            // Lists small-norm break intervals that start strictly inside the
	                            // step or end within (start, stopzm]. An interval covering the
	                            // whole step is not listed: for example, 05:00–12:00 against the
	                            // step 06:00–10:00 fails both tests. The first six, sorted by
	                            // start, fill BwPMOD1_D to BwPMOD6_D, and the rest are ignored.
	                            if (smallsum>0 && resm!=null && resm.Norma.Name!=IDNULLWP)
	                            {
		                            List<AetrInterval> pm=new List<AetrInterval>();
		                            foreach (AetrInterval bdod in resm.BePrestavky.Items)
		                            {
		                            	if ((bdod.CAS_OD>start && bdod.CAS_OD<stopzm) || (bdod.CAS_DO>start && bdod.CAS_DO<=stopzm)) pm.Add(bdod);
		                            }
		                            pm.Sort(delegate(AetrInterval c, AetrInterval d) { return c.CAS_OD.CompareTo(d.CAS_OD); });
		                            if (pm.Count>0)
		                            {
			                            int pmc=1;
			                            foreach (AetrInterval diurn in pm)
			                            {
				                            if (pmc<=6)
				                            {
				                            	string odn="BwPMOD"+pmc.ToString()+"_D";
				                            	string don="BwPMDO"+pmc.ToString()+"_D";
				                            	SetValue(odn, IDText, diurn.CAS_OD.ToLocalTime().ToString(ShortDateTimeFormat));
				                            	SetValue(don, IDText, diurn.CAS_DO.ToLocalTime().ToString(ShortDateTimeFormat));
				                            	pmc++;
				                            }
			                            }
		                            }
	                            }
	                            // The same overlap test is applied to the definition norm's
	                            // breaks, with up to six of them going into the BwPPOD/BwPPDO
	                            // fields.
	                            if (resr!=null && resr.Norma.Name!=IDNULLWP)
	                            {
		                            List<AetrInterval> pp=new List<AetrInterval>();
		                            foreach (AetrInterval bndod in resr.BePrestavky.Items)
		                            {
		                            	if ((bndod.CAS_OD>start && bndod.CAS_OD<stopzm) || (bndod.CAS_DO>start && bndod.CAS_DO<=stopzm)) pp.Add(bndod);
		                            }
		                            pp.Sort(delegate(AetrInterval c, AetrInterval d) { return c.CAS_OD.CompareTo(d.CAS_OD); });
		                            if (pp.Count>0)
		                            {
			                            int ppc=1;
			                            foreach (AetrInterval ndod in pp)
			                            {
				                            if (ppc<=6)
				                            {
				                            	string odn="BwPPOD"+ppc.ToString()+"_D";
				                            	string don="BwPPDO"+ppc.ToString()+"_D";
				                            	SetValue(odn, IDText, ndod.CAS_OD.ToLocalTime().ToString(ShortDateTimeFormat));
				                            	SetValue(don, IDText, ndod.CAS_DO.ToLocalTime().ToString(ShortDateTimeFormat));
				                            	ppc++;
				                            }
			                            }
		                            }
	                            }
	                            // Up to two night intervals go into BwNMD1/BwNMI1 and
	                            // BwNMD2/BwNMI2.
	                            if (resr!=null && resr.Norma.Name!=IDNULLWP)
	                            {
	                                if (nocniDny.Items.Count>0)
	                                {
			                            int nmd=1;
			                            foreach (AetrInterval datesday in nocniDny.Items)
			                            {
				                            if (nmd<=2)
				                            {
				                            	string od="BwNMD"+nmd.ToString()+"_D";
				                            	string in0="BwNMI"+nmd.ToString()+"_D";
				                            	SetValue(od, IDText, datesday.CAS_OD.ToLocalTime().ToString(ShortDateTimeFormat));
				                            	SetValue(in0, IDText, datesday.CAS_DO.ToLocalTime().ToString(ShortDateTimeFormat));
				                            	nmd++;
				                            }
			                            }
	                                }
	                            }
	                        }
					    // The next step begins where this one ended, so the steps tile the day
					    // without gaps.
					    start=stopzm;
	                    }
	                  }
	                }
		        }
          }
    }
  }
}
