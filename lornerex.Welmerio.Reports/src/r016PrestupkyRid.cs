/*
 * Builds a per-driver report of message counts for a date interval, optionally limited to one
 * firm. MakeReport copies the interval, firm and database info into fields, reloads the template
 * and calls UpdateReport. UpdateReport runs DoUpdateReport and hides the wait window afterwards.
 * DoUpdateReport clears the pages and writes the title and parameter blocks. For each matching
 * driver it loads the driver's data, sorts every AETR message into six groups by its runtime type,
 * and writes a detail row of fourteen counters that also add into a final summary block. Clicking
 * a checkbox or text item in the rendered report changes a report parameter and rebuilds the whole
 * report.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.License;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
  public class r016PrestupkyRid:milaBexReport
  {
    /// <summary>
    /// Leaves Template unset; a report built this way gets its template only when MakeReport runs.
    /// </summary>
    public r016PrestupkyRid()
    {
    }

    public r016PrestupkyRid(bbLng lng)
    {
      // Only the template is loaded here; nothing is generated until MakeReport is called.
      LoadReportTemplate();
    }

    private void LoadReportTemplate()
    {
      // Replaces any previously loaded template, so each call starts from a fresh copy of the
      // resource layout.
      this.Template=bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Resource.reportPrestupkyRid);
      this.Template.Localize(this.GetType());
    }



    public override string ReportID { get { return "016PRESTRIDSB"; } }
    public override string ReportName { get { return (string)REPLNG.r016; } }
    public override string ReportDescription { get { return (string)REPLNG.r0161; } }
    public override milaBexReportGroupInfo ReportGroup { get { return new grpErr(); } }
    public override string[] WorkGroups { get { return new string[] { "T" }; } }
    public override Image ReportIcon { get { return Welmerio.Images.kalendar01; } }
    /// <summary>
    /// These three parameter types match what MakeReport reads: Info, the CAS_OD..CAS_DO interval
    /// and ID_FIRMY.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Firma }; } }

    /// <summary>
    /// Generates the report at once, so constructing it can show the wait window and, when the firm
    /// cannot be loaded, a message box.
    /// </summary>
    public r016PrestupkyRid(bbDBAppInfo info, DateTime casod, DateTime casdo, long id_firm)
    {
      milaBexReportParams pars=new milaBexReportParams(info);
      pars.CAS_OD=casod;
      pars.CAS_DO=casdo;
      pars.ID_FIRMY=id_firm;
      MakeReport(pars);
    }

    /// <summary>
    /// Works from the fields set by MakeReport, so it needs MakeReport to have filled DBINFO first;
    /// later calls, such as those after a click, reuse the same interval and firm.
    /// </summary>
    public void UpdateReport()
    {
      // The finally block hides the wait window even when DoUpdateReport returns early for a
      // missing firm or throws.
      try
      {
        DoUpdateReport();
      }
      finally
      {
        RW.Hide();
      }
    }

    /// <summary>
    /// Wait window shared by every rebuild; it shows progress through Log and Log2, and its STORNO
    /// flag is how generation is cancelled.
    /// </summary>
    private TG_WAIT RW=new TG_WAIT();

    private bbDBAppInfo DBINFO;
    private DateTime CAS_OD=DateTime.Today;
    private DateTime CAS_DO=DateTime.Today;
    /// <summary>
    /// Zero means no firm filter: every driver is listed and the title shows the "no firm selected"
    /// text.
    /// </summary>
    private long ID_FIRMY=0;
    /// <summary>
    /// Set on each rebuild; stays null when ID_FIRMY is zero.
    /// </summary>
    private bbFIRMA FIRMA;

    public override void MakeReport(milaBexReportParams reportparams)
    {
      DBINFO=reportparams.Info;
      CAS_OD=reportparams.CAS_OD;
      CAS_DO=reportparams.CAS_DO;
      ID_FIRMY=reportparams.ID_FIRMY;
      // The template is reloaded before every generation, so blocks added by a previous run do not
      // carry over.
      LoadReportTemplate();
      UpdateReport();
    }

    public void DoUpdateReport()
    {
      // Cancellation is enabled before the pages are cleared; the loops below check RW.STORNO
      // after each log call.
      RW.StornoEnable();
      Pages.ClearDocument();
      //------------------------------------------------------------
      // pripojeni k databazi
      // firma a ridici
      using (bbDBCommander DBC=DBINFO.Database.CreateCommander())
      {
        // If ID_FIRMY names a firm that cannot be loaded, a message box is shown and the method
        // returns with the pages already cleared, so the report stays empty.
        FIRMA=null;
        if (ID_FIRMY!=0)
        {
          FIRMA=bbFIRMA.LoadByID(DBC, ID_FIRMY);
          if (FIRMA==null)
          {
            string RS=(string)REPLNG.NoFirm;
            string RC=(string)REPLNG.CaptionNoFirm;
            MessageBox.Show(RS, RC, MessageBoxButtons.OK);
            return;
          }
        }
        //------------------------------------------------------------
        // hlavicka reportu
        AddBlock(Resource.TITULEK);
        // Header service, interval and firm name fill the title block added just before; FIRMA
        // decides between the firm name and the "no firm selected" text.
        rXXX.HeadService(this, DBINFO, LicenseInfo.MULTILICENSE);
        Fmt.SetReportInterval(this, CAS_OD, CAS_DO);
        if (FIRMA==null)
        {
          SetValue(Resource.FIRMA, Resource.VALUE, (string)REPLNG.noSelectFirm);
        }
        else
        {
          SetValue(Resource.FIRMA, Resource.VALUE, FIRMA.NAZEV);
        }
        rXXX.FootService(this, DBINFO);
        //------------------------------------------------------------
        // parametry reportu
        AddBlock(Resource.HDRPARLIST);
        //---------------------------------------------------------------------------
        // ridici
        bbPropertyComparer CMP=new bbPropertyComparer(Resource.STRIDIC, true);
        // Drivers are sorted by the property named by Resource.STRIDIC, so detail rows appear in
        // that order.
        object[]RIDICI=bbRIDIC.Load(DBC, DBINFO, false);
        RIDICI=CMP.SortArray(RIDICI);
        foreach (bbRIDIC  RIDIC in RIDICI)
        {
          if ((ID_FIRMY==RIDIC.ID_FIRMY) || (ID_FIRMY==0))
          {
            bbDataIVRidic EVR=new bbDataIVRidic();
            EVR.Load(DBC, CAS_OD, CAS_DO, RIDIC.ID_RIDICI, 0);
            EVR.Aetr.Messages.GetMessages(CAS_OD, CAS_DO, AetrMessage.AetrMessageType.Unknow, true);
          }
        }
        //---------------------------------------------------------------------------
        // report
        double V01=0;
        double V02=0;
        double V03=0;
        double V04=0;
        double V05=0;
        double V06=0;
        double V07=0;
        double V08=0;
        double V09=0;
        double V10=0;
        double V11=0;
        double V12=0;
        double V13=0;
        double V14=0;

        int LOGCNTR=0;
        // The V counters collect each driver's P counters for the summary block. They are doubles
        // that only ever hold whole counts, so ToString prints them without decimals, for example
        // "3".
        foreach (bbRIDIC RIDIC in RIDICI)
        {
          if ((ID_FIRMY==RIDIC.ID_FIRMY) || (ID_FIRMY==0))
          {
            // Logs the driver name with a running counter against the length of the sorted array.
            // A cancel request stops the loop before this driver gets a row.
            RW.Log(RIDIC.STR_RIDIC, 0, RIDICI.Length, ++LOGCNTR);
            if (RW.STORNO)
            {
              // konec
              break;
            }
            double P01=0;
            double P02=0;
            double P03=0;
            double P04=0;
            double P05=0;
            double P06=0;
            double P07=0;
            double P08=0;
            double P09=0;
            double P10=0;
            double P11=0;
            double P12=0;
            double P13=0;
            double P14=0;
            // Driver data is loaded for the whole interval and messages of every type are
            // requested; msgs.Errors decides whether the row is greyed out.
            bbDataIVRidic EVR=new bbDataIVRidic();
            EVR.Load(DBC, CAS_OD, CAS_DO, RIDIC.ID_RIDICI, 0);
            AetrMessages msgs=EVR.Aetr.Messages.GetMessages(CAS_OD, CAS_DO, AetrMessage.AetrMessageType.Unknow, true);
            double MSGERRS=msgs.Errors;
            RepOverspeed.Load(DBC, EVR, CAS_OD, CAS_DO);
            //------------------------------------------------
            // tisknu detail ridice
            AddBlock(Resource.DETAIL);
            // A driver whose name is blank or only whitespace is printed under the "unknown" text.
            if (RIDIC.STR_RIDIC.Trim()!=string.Empty)
              SetValue(Resource.RIDIC, Resource.VALUE, RIDIC.STR_RIDIC);
            else
              SetValue(Resource.RIDIC, Resource.VALUE, (string)REPLNG.unknow);
            //------------------------------------------------
            // vektory
            if (MSGERRS<=0)
            {
              // With no errors, the name and all fourteen cells turn gray and are preset to
              // Resource.C0. The values are overwritten by the counters written after the message
              // loop, but the gray colour stays.
              SetValue(Resource.RIDIC, Resource.COLOR, Color.Gray);
              SetValue(Resource.V01, Resource.VALUE, Resource.C0);
              SetValue(Resource.V01, Resource.COLOR, Color.Gray);
              SetValue(Resource.V02, Resource.VALUE, Resource.C0);
              SetValue(Resource.V02, Resource.COLOR, Color.Gray);
              SetValue(Resource.V03, Resource.VALUE, Resource.C0);
              SetValue(Resource.V03, Resource.COLOR, Color.Gray);
              SetValue(Resource.V04, Resource.VALUE, Resource.C0);
              SetValue(Resource.V04, Resource.COLOR, Color.Gray);
              SetValue(Resource.V05, Resource.VALUE, Resource.C0);
              SetValue(Resource.V05, Resource.COLOR, Color.Gray);
              SetValue(Resource.V06, Resource.VALUE, Resource.C0);
              SetValue(Resource.V06, Resource.COLOR, Color.Gray);
              SetValue(Resource.V07, Resource.VALUE, Resource.C0);
              SetValue(Resource.V07, Resource.COLOR, Color.Gray);
              SetValue(Resource.V08, Resource.VALUE, Resource.C0);
              SetValue(Resource.V08, Resource.COLOR, Color.Gray);
              SetValue(Resource.V09, Resource.VALUE, Resource.C0);
              SetValue(Resource.V09, Resource.COLOR, Color.Gray);
              SetValue(Resource.V10, Resource.VALUE, Resource.C0);
              SetValue(Resource.V10, Resource.COLOR, Color.Gray);
              SetValue(Resource.V11, Resource.VALUE, Resource.C0);
              SetValue(Resource.V11, Resource.COLOR, Color.Gray);
              SetValue(Resource.V12, Resource.VALUE, Resource.C0);
              SetValue(Resource.V12, Resource.COLOR, Color.Gray);
              SetValue(Resource.V13, Resource.VALUE, Resource.C0);
              SetValue(Resource.V13, Resource.COLOR, Color.Gray);
              SetValue(Resource.V14, Resource.VALUE, Resource.C0);
              SetValue(Resource.V14, Resource.COLOR, Color.Gray);
            }
            // projedu detaily hlaseni
            int LOGCNTR2=0;
            // A cancel here leaves the loop early, but the partial counts are still written to
            // this row and added to the totals. The outer loop then stops as well.
            foreach (AetrMessage err in msgs)
            {
              // log
              RW.Log2((string)REPLNG.Caption906+":"+Fmt.KodNormy(RIDIC.NORMA), 0, msgs.Count, ++LOGCNTR2);
              if (RW.STORNO)
              {
                // konec
                break;
              }
              // Classification compares exact runtime types, so a subclass of a listed type is not
              // counted. The six type lists share no type, so each message adds to at most one
              // group, and a message whose type is in no list adds to no counter.
              Type T=err.GetType();
              //------------------------------------------------
              // zpracovat typ chyby
              // 009
              if (
                (T==typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin))||
                (T==typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin))||
                (T==typeof(n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))||
                //
                (T==typeof(n_AETR_msg_DobaRizeniDelsiJak10Hodin))||
                (T==typeof(n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
                )
              {
                // Each group uses a pair of counters. The odd one counts all of the group's
                // messages, and the even one counts only those with severity Mirne or
                // VelmiZavazne. P13 and P14 total the same two figures over all six groups.
                // Example: one message from this list with severity Mirne and one from the last
                // list with another severity give P01=1, P02=1, P11=1, P12=0, P13=2, P14=1.
                P01+=1;
                P13+=1;
                if ((err.Zavaznost==(AetrMessage.AetrMessageZavaznost.Mirne))||(err.Zavaznost==(AetrMessage.AetrMessageZavaznost.VelmiZavazne)))
                {
                  P02+=1;
                  P14+=1;
                }
              }
              // 010 + 011
              if (
                (T==typeof(n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin))||
                //
                (T==typeof(n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin))
                )
              {
                // Same pattern as the group above, feeding P03 and P04 along with the P13 and P14
                // totals.
                P03+=1;
                P13+=1;
                if ((err.Zavaznost==(AetrMessage.AetrMessageZavaznost.Mirne))||(err.Zavaznost==(AetrMessage.AetrMessageZavaznost.VelmiZavazne)))
                {
                  P04+=1;
                  P14+=1;
                }
              }
              // 012
              if (
                (T==typeof(n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))||
                //
                (T==typeof(n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
                )
              {
                // Same pattern, feeding P05 and P06.
                P05+=1;
                P13+=1;
                if ((err.Zavaznost==(AetrMessage.AetrMessageZavaznost.Mirne))||(err.Zavaznost==(AetrMessage.AetrMessageZavaznost.VelmiZavazne)))
                {
                  P06+=1;
                  P14+=1;
                }
              }

              // 013
              if (
                (T==typeof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni))||
                (T==typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))||
                //
                (T==typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeni))||
                (T==typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
                )
              {
                // Both the n_561_2017 and the n_AETR variants of these types feed P07 and P08.
                P07+=1;
                P13+=1;
                if ((err.Zavaznost==(AetrMessage.AetrMessageZavaznost.Mirne))||(err.Zavaznost==(AetrMessage.AetrMessageZavaznost.VelmiZavazne)))
                {
                  P08+=1;
                  P14+=1;
                }
              }
              // 014
              if (
                (T==typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin))||
                (T==typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin))||
                (T==typeof(n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna))||
                (T==typeof(n_561_2017_msg_DobaOdpocinku30Pod9Hodin))||
                (T==typeof(n_561_2017_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))||
                (T==typeof(n_561_2017_msg_NenalezenDenniOdpocinek24))||
                (T==typeof(n_561_2017_msg_NenalezenDenniOdpocinek30))||
                //
                (T==typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin))||
                (T==typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin))||
                (T==typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))||
                (T==typeof(n_AETR_msg_DobaOdpocinkuPod11Hodin))
                )
              {
                // Eleven types feed P09 and P10; any one of them raises P13 by exactly one.
                P09+=1;
                P13+=1;
                if ((err.Zavaznost==(AetrMessage.AetrMessageZavaznost.Mirne))||(err.Zavaznost==(AetrMessage.AetrMessageZavaznost.VelmiZavazne)))
                {
                  P10+=1;
                  P14+=1;
                }
              }
              // 015
              if (
                (T==typeof(n_561_2017_msg_NedostatecnaDobaTOD45))||
                (T==typeof(n_561_2017_msg_NedostatecnaDobaTOD24))||
                (T==typeof(n_561_2017_msg_NedostatecnaDobaTOD69))||
                (T==typeof(n_561_2017_msg_NenalezenTydenniOdpocinek))||
                (T==typeof(n_561_2017_msg_NenalezenaNahradaOdpocinku))||
                (T==typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD6))||
                (T==typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD12))||
                //
                (T==typeof(n_AETR_msg_PrekrocenaDobaMeziTOD))||
                (T==typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna))||
                (T==typeof(n_AETR_msg_NenalezenaNahradaOdpocinku))||
                (T==typeof(n_AETR_msg_DvaZkraceneTOD))
                )
              {
                // Last group, feeding P11 and P12; after it the loop moves to the next message.
                P11+=1;
                P13+=1;
                if ((err.Zavaznost==(AetrMessage.AetrMessageZavaznost.Mirne))||(err.Zavaznost==(AetrMessage.AetrMessageZavaznost.VelmiZavazne)))
                {
                  P12+=1;
                  P14+=1;
                }
              }
            }
            // Row values are written only after all messages are counted, replacing any presets
            // from the gray branch.
            SetValue(Resource.V01, Resource.VALUE, P01.ToString());
            SetValue(Resource.V02, Resource.VALUE, P02.ToString());
            SetValue(Resource.V03, Resource.VALUE, P03.ToString());
            SetValue(Resource.V04, Resource.VALUE, P04.ToString());
            SetValue(Resource.V05, Resource.VALUE, P05.ToString());
            SetValue(Resource.V06, Resource.VALUE, P06.ToString());
            SetValue(Resource.V07, Resource.VALUE, P07.ToString());
            SetValue(Resource.V08, Resource.VALUE, P08.ToString());
            SetValue(Resource.V09, Resource.VALUE, P09.ToString());
            SetValue(Resource.V10, Resource.VALUE, P10.ToString());
            SetValue(Resource.V11, Resource.VALUE, P11.ToString());
            SetValue(Resource.V12, Resource.VALUE, P12.ToString());
            SetValue(Resource.V13, Resource.VALUE, P13.ToString());
            SetValue(Resource.V14, Resource.VALUE, P14.ToString());

            //------------------------------------------------
            // soucet
            V01+=P01;
            V02+=P02;
            V03+=P03;
            V04+=P04;
            V05+=P05;
            V06+=P06;
            V07+=P07;
            V08+=P08;
            V09+=P09;
            V10+=P10;
            V11+=P11;
            V12+=P12;
            V13+=P13;
            V14+=P14;
          }
        }
        //------------------------------------------------------------
        if (!RW.STORNO)
        {
          // The summary block is added only when generation was not cancelled, so a cancelled run
          // keeps its detail rows but has no totals.
          AddBlock(Resource.SOUHRN);
          SetValue(Resource.V01, Resource.VALUE, V01.ToString());
          SetValue(Resource.V02, Resource.VALUE, V02.ToString());
          SetValue(Resource.V03, Resource.VALUE, V03.ToString());
          SetValue(Resource.V04, Resource.VALUE, V04.ToString());
          SetValue(Resource.V05, Resource.VALUE, V05.ToString());
          SetValue(Resource.V06, Resource.VALUE, V06.ToString());
          SetValue(Resource.V07, Resource.VALUE, V07.ToString());
          SetValue(Resource.V08, Resource.VALUE, V08.ToString());
          SetValue(Resource.V09, Resource.VALUE, V09.ToString());
          SetValue(Resource.V10, Resource.VALUE, V10.ToString());
          SetValue(Resource.V11, Resource.VALUE, V11.ToString());
          SetValue(Resource.V12, Resource.VALUE, V12.ToString());
          SetValue(Resource.V13, Resource.VALUE, V13.ToString());
          SetValue(Resource.V14, Resource.VALUE, V14.ToString());
        }
      }
    }

    public override Image GetImage(string name)
    {
      // Only the title logo name maps to an image; every other name returns null.
      if (name==Resource.TITULEKLOGO)
        return Welmerio.Images.logo;
      return null;
    }

    public void XCheck(string name)
    {
      // Toggles between REPLNG.enabled and the empty string: any other current value, including an
      // unset one, becomes enabled.
      if (REPParams.GetParam(name)==REPLNG.enabled)
      {
        REPParams.SetParam(name, string.Empty);
      }
      else
      {
        REPParams.SetParam(name, REPLNG.enabled);
      }
    }

    public void XCheck(string name, string[] othernames)
    {
      // EN records the state before the toggle. Every name in othernames is then set to the empty
      // string whatever that state was.
      bool EN=(REPParams.GetParam(name)==REPLNG.enabled);
      if (EN)
      {
        REPParams.SetParam(name, string.Empty);
      }
      else
      {
        REPParams.SetParam(name, REPLNG.enabled);
      }
      string X=EN ? string.Empty : string.Empty;
      foreach (string N in othernames)
      {
        REPParams.SetParam(N, X);
      }
    }

    public void XText(string name)
    {
      string curtext=REPParams.GetParam(name);
      // The entered text is stored only when the dialog closes with OK, so cancelling keeps the
      // old value. The using block disposes the form either way.
      using (frmbbReportEditText TD=new frmbbReportEditText(curtext))
      {
        if (TD.ShowDialog()==DialogResult.OK)
        {
          string nwtext=TD.TEXT;
          REPParams.SetParam(name, nwtext);
        }
      }
    }

    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      // CHECK1 and CHECK2 exclude each other, because toggling either one clears the other. CHECK3
      // and CHECK4 toggle on their own, and EDIT1 opens the text editor.
      if (item.Name==Resource.CHECK1)
      {
        XCheck(item.Name, new string[] { Resource.CHECK2 });
      }
      if (item.Name==Resource.CHECK2)
      {
        XCheck(item.Name, new string[] { Resource.CHECK1 });
      }
      if (item.Name==Resource.CHECK3)
      {
        XCheck(item.Name);
      }
      if (item.Name==Resource.CHECK4)
      {
        XCheck(item.Name);
      }
      if (item.Name==Resource.EDIT1)
      {
        XText(item.Name);
      }
      // Every click, including one on an item that matches no name above, rebuilds the whole
      // report from the stored fields.
      UpdateReport();
    }
  }
}
