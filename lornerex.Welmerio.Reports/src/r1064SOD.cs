/*
 * Builds and drives an interactive two-page inspection form from a loaded template. MakeReport
 * takes the inspection, the driver record and the driver data from the parameters, and loads the
 * user, co-driver, car and trailer through the r9XX helpers. UpdateReport then clears the document
 * and rebuilds the page blocks from that state. Each rebuild picks the variant of each page block
 * through blockSuffix, which comes from the FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL flags.
 * ActiveItemClicked matches clicked item names, stores edits in the Params of kontrola,
 * kontrolaRidici, kontrolaUzivatel or car, or raises navigation events, and then calls
 * UpdateReport unless a helper set noUpdate, so MakeReport must run before any click.
 */
using System;
using WinF=System.Windows.Forms;
using System.Drawing;
using lornerex;
using lornerex.App;
using lornerex.Libs;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
	public partial class r1064SOD:milaBexReport
	{
      #region Data

      /// <summary>
      /// Context objects copied from the parameters in MakeReport; every Update method reads them,
      /// so none of those methods may run before MakeReport has filled these fields.
      /// </summary>
      bbDBAppInfo appInfo;
      bbKONTROLA kontrola;
      /// <summary>
      /// Starts as an empty instance and is replaced by the record loaded from kontrola.ID_UZIVATEL
      /// in MakeReport.
      /// </summary>
      bbUZIVATEL uzivatel=new bbUZIVATEL();

      /// <summary>
      /// kontrolaRidici is the driver record being checked; coDriver, car and trailer are loaded
      /// from it and may be null when none is assigned, which the Update methods handle by clearing
      /// their fields.
      /// </summary>
      bbKONTROLARIDICI kontrolaRidici;
      bbKONTROLARIDICI coDriver;
      bbKONTROLAVOZIDLA car;
      bbKONTROLAVOZIDLA trailer;

      bbDataIVRidic dataDriver;
      milaBexReportParams reportParams;

      /// <summary>
      /// The full list of users on this inspection, rendered as one repeated block each on page
      /// two; kontrolaUzivatel is the single user entry whose Params hold the editable user texts.
      /// </summary>
      bbKONTROLAUZIVATEL[] kontrolaUzivatele;
      bbKONTROLAUZIVATEL kontrolaUzivatel;

      /// <summary>
      /// Set by reference inside the help and clear helpers to skip the rebuild at the end of
      /// ActiveItemClicked once; that method resets it to false afterwards.
      /// </summary>
      bool noUpdate;

      /// <summary>
      /// Ids recorded by the r9XX load helpers through ref arguments. UpdateReport compares them
      /// with the current ids on kontrolaRidici to notice that a different co-driver, car or
      /// trailer was assigned, for example after a navigation event changed ID_KVOZIDLO.
      /// </summary>
      long coDriverId;
      long carId;
      long trailerId;

      /// <summary>
      /// Pending-change flags set by clicks and passed by reference to the r9XX update helpers in
      /// UpdateReport; userChanged also comes back from the first-time text setup in MakeReport.
      /// </summary>
      bool coDriverChanged;
      bool carChanged;
      bool userChanged;
      bool trailerChanged;

      /// <summary>
      /// Filled by reference in rXXX.PrepareNorms during each rebuild.
      /// </summary>
      AetrResult aetrResult;
      AetrResults aetrResults=new AetrResults();

      /// <summary>
      /// Empty selects the plain page blocks and question sets; a non-empty value, taken from
      /// bbRES.R_1064_FIR_OSOBY, selects the alternative blocks and switches many branches in the
      /// Update methods and click handling.
      /// </summary>
      string blockSuffix=string.Empty;

      #endregion
		
		#region Constructors
		
		/// <summary>
		/// Parameterless constructor; it does not load the template, so MakeReport loads it.
		/// </summary>
		public r1064SOD()
		{
		}

      /// <summary>
      /// The language argument is not stored; the constructor only loads and localizes the
      /// template.
      /// </summary>
      public r1064SOD(bbLng lng)
      {
         ChangeLng();
      }

      #endregion

      #region Funcations

      /// <summary>
      /// Replaces Template with a fresh copy of the r1064 resource and localizes it for this type,
      /// discarding any earlier template state.
      /// </summary>
      private void ChangeLng()
      {
         Template=bbReportItemDocument.LoadFromResource(Properties.Resources.r1064);
         Template.Localize(GetType(), null);
      }

      #endregion

		/// <summary>
		/// Identifier of this report; MakeReport also uses it as the prefix of the
		/// first-initialization key in kontrolaRidici.Params.
		/// </summary>
		public override string ReportID
		{
			 get{  return bbRES.R_1064_ReportID;   }
		}
		
		public override string ReportName
		{
			get{ return bbRES.R_1064_ReportName; }
		}
		
		public override string ReportDescription
		{
			get{ return bbRES.R_1064_ReportDescription; }
		}
		
		/// <summary>
		/// Returns a new group object on each read.
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup
		{
			get{   return new grpKontrolaRidice();  }	
		}
		
		public override string[] WorkGroups
		{
			get
			{   return new string[]{bbRES.R_1064_WorkGroup};  }
		}
		
		public override Image ReportIcon
		{
			get{ return Properties.Resources.Report; }	
		}

      /// <summary>
      /// The report is enabled only when the language code equals bbLng.CZ.
      /// </summary>
      protected override bool LanguageEnabledCode(string language)
      {  return language==bbLng.CZ;   }

      /// <summary>
      /// The four parameter kinds that MakeReport reads: app info, inspection, driver record and
      /// driver data.
      /// </summary>
      public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
            return new milaBexReportParams.ReportParamType[]{
               milaBexReportParams.ReportParamType.AppInfo, 
               milaBexReportParams.ReportParamType.Kontrola, 
               milaBexReportParams.ReportParamType.KontrolaRidici,
               milaBexReportParams.ReportParamType.DataRidic };
			}
		}

      /// <summary>
      /// Entry point from the host: stores the parameters, reloads the template, loads the related
      /// records inside one database commander, runs one-time text setup and then builds the
      /// document. The command object is disposed when the using block ends, so all loading must
      /// happen inside it.
      /// </summary>
      public override void MakeReport(milaBexReportParams reportparams)
      {
         appInfo=reportparams.Info;
         kontrola=reportparams.Kontrola;
         dataDriver=reportparams.DataDriver;
         kontrolaRidici=reportparams.KontrolaRidici;
         reportParams=reportparams;

         // The template is reloaded on every MakeReport call, before the records are loaded and
         // the document is built.
         ChangeLng();

         // The loads run in this order and share one commander. The co-driver, car and trailer
         // loaders also write their loaded ids into the id fields, which later seed the change
         // detection in UpdateReport.
         using(var cmd=appInfo.Database.CreateCommander())
         {
            //Load User
            uzivatel=bbUZIVATEL.LoadByID(cmd, kontrola.ID_UZIVATEL);
            //Load UserKotrol
            kontrolaUzivatel=r9XX.LoadUser(cmd, kontrola);

            //Load KontrolyUzivatel
            kontrolaUzivatele=bbKONTROLAUZIVATEL.Load(cmd, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);

            //Load Spolujezdec
            coDriver=r9XX.LoadCoDriver(cmd, kontrolaRidici, ref coDriverId);

            //Load Vehicle
            car=r9XX.LoadCar(cmd, kontrolaRidici, ref carId);

            //Load Trailer
            trailer=r9XX.LoadTrailer(cmd, kontrolaRidici, ref trailerId);

         }

         // The key ReportID plus R_ParamsFirstINI marks that first-time setup has run for this
         // driver record. While it is empty, FirstInitText prepares the two user text items, may
         // set userChanged, and the marker is stored so the setup does not repeat on later
         // MakeReport calls for the same record.
         if(kontrolaRidici.Params.GetString(ReportID+bbRES.R_ParamsFirstINI)==string.Empty)
         {
            //First
            r9XX.FirstInitText(appInfo, kontrola, kontrolaUzivatel,
              new string[]{bbRES.R_1064_PG2_Adr_TB_ZU, bbRES.R_1064_Misto_TB_ZU}, ref userChanged);
            kontrolaRidici.Params.SetString(ReportID+bbRES.R_ParamsFirstINI, bbRES.R_ParamsINI);
         }

         UpdateReport();
      }

      /// <summary>
      /// Rebuilds the whole document. It first syncs the user, co-driver, car and trailer through
      /// the r9XX helpers, then clears the pages and adds page one, page two and the user blocks,
      /// filling each page right after its block is added. ActiveItemClicked and MakeReport call
      /// it.
      /// </summary>
      public void UpdateReport()
      {
         //Update UserKotrol
         if(userChanged)
         {  r9XX.UpdateUser(appInfo, ref kontrolaUzivatel, ref userChanged);  }
         //UpdateCoDriver
         if(coDriverId!=kontrolaRidici.ID_KSPOLUJEZDEC)
         {  r9XX.UpdateCoDriver(appInfo, kontrolaRidici, ref coDriver, ref coDriverId, ref coDriverChanged);  }
         // A pending change from a click reaches the same helper again, but only while a co-driver
         // is present; with coDriver null the flag is left as it is.
         if(coDriverChanged && coDriver!=null)
         {  r9XX.UpdateCoDriver(appInfo, kontrolaRidici, ref coDriver, ref coDriverId, ref  coDriverChanged);  }
         //UpdateVehicle
         if(carId!=kontrolaRidici.ID_KVOZIDLO)
         {  r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);  }
         // Same pattern for the car: an id mismatch first, then a pending click change when a car
         // exists.
         if(carChanged && car!=null)
         {  r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);  }
         //UpdateTrailer
         if(trailerId!=kontrolaRidici.ID_KPRIVES)
         {  r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);  }
         // Same pattern for the trailer.
         if(trailerChanged && trailer!=null)
         {  r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);  }

         // Every rebuild starts from an empty document, so all blocks and values below are
         // recreated from the stored state on each call.
         Pages.ClearDocument();

         // FIR_OSOBY_BOOL selects the alternative block variant.
         if(kontrola.FIR_OSOBY_BOOL)
         {
            blockSuffix=bbRES.R_1064_FIR_OSOBY;
         }
         else
         {
            blockSuffix=string.Empty;
         }

         // The goods flag wins: when both FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL are true, the suffix
         // ends up empty and the plain variant is used. The click handlers for the two checkboxes
         // keep only one of them true.
         if(kontrola.FIR_ZBOZI_BOOL)
         {
            blockSuffix=string.Empty;
         }

         //PG1======================================================================================

         AddBlock(bbRES.R_1064_PG1+blockSuffix);

         // The control-place text is filled only when it has a value.
         rXXX.SetValueNoEmpty(this, kontrolaRidici, bbRES.R_S1064_R_B_MistoKontrol);

         // The next calls fill page one in order: traffic and transport type, firm, driver,
         // co-driver, inspection data, car and trailer.
         UpdateTraffic();

         UpdateFirm();

         UpdateDriver();

         UpdateCoDriver();

         UpdateKon();

         UpdateCar();

         UpdateTrailer();

         // Evaluates the driving norms for the driver data and this record, filling aetrResult and
         // aetrResults.
         rXXX.PrepareNorms(this, dataDriver, kontrolaRidici, ref aetrResult, ref aetrResults);

         // Two message sets for the checked interval CAS_OD to CAS_DO: one from the AETR messages
         // and one from the user part of the Aetr data. Each is then applied to the checkboxes
         // with the same blockSuffix so the targets match the chosen variant.
         AetrMessages mes=rXXX.GetMessOnce(dataDriver.Aetr.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);

         AetrMessages mesu=rXXX.GetMessOnceUser(dataDriver.Aetr, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);

         r9XX.UpdateCheckboxs(this, mes, kontrolaRidici, blockSuffix);

         r9XX.UpdateCbxByMessUser(this, mesu, kontrolaRidici, blockSuffix);

         UpdateCheckPG1();

         // The error checkbox of page one is filled in both variants.
         r9XX.SetValue(this, kontrolaRidici, new string[]{bbRES.R_S1064_R_B_ErrCheckbox});

         if(blockSuffix==string.Empty)
         {
            // In the plain variant these two sections are filled on page one; in the alternative
            // variant the same two items are filled on page two.
            r9XX.SetValue(this, kontrolaRidici, new string[]{bbRES.R_S1064_R_B_DistributorSection, bbRES.R_S1064_R_B_LoadSection});
         }

         if(blockSuffix==string.Empty)
         {
            // The plain variant shows the stored resolution validity text and fills the trailer
            // items once more.
            SetValue(bbRES.R_S1064_R_B_PlatnostAResolution, TabHodnota, kontrola.Params.GetString(bbRES.R_S1064_R_B_PlatnostAResolution));
            UpdateTrailer();
         }
         else
         {
            // The alternative variant fills the firm note, driver note and traffic type from the
            // inspection.
            r9XX.SetValue(this, kontrola, new string[]{
               bbRES.R_S1064_R_B_FrmNote, 
               bbRES.R_S1064_R_B_DriverNote, 
               bbRES.R_S1064_R_B_TrafficType});
            // The stored result choice is written only when one exists.
            if(kontrola.Params.GetString(bbRES.R_1064_PG2_RE_ST_CBX)!=string.Empty)
            {
               SetValue(bbRES.R_1064_PG2_RE_ST_CBX, TabHodnota, kontrola.Params.GetString(bbRES.R_1064_PG2_RE_ST_CBX));
            }
         }

         //PG2=======================================================================================

         AddBlock(bbRES.R_1064_PG2+blockSuffix);

         rXXX.SetValueNoEmpty(this, kontrolaRidici, bbRES.R_S1064_R_B_MistoKontrol1);

         // Error items one to ten are filled on page two in both variants.
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_S1064_R_B_ErrOne,
            bbRES.R_S1064_R_B_ErrTwo,
            bbRES.R_S1064_R_B_ErrThree,
            bbRES.R_S1064_R_B_ErrFour,
            bbRES.R_S1064_R_B_ErrFive,
            bbRES.R_S1064_R_B_ErrSix,
            bbRES.R_S1064_R_B_ErrSeven,
            bbRES.R_S1064_R_B_ErrEight,
            bbRES.R_S1064_R_B_ErrNine,
            bbRES.R_S1064_R_B_ErrTen });

         // Only the alternative variant shows the distributor and load sections plus the eleventh
         // and twelfth error items here.
         if(blockSuffix!=string.Empty)
         {
            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_S1064_R_B_DistributorSection,
               bbRES.R_S1064_R_B_LoadSection,
               bbRES.R_S1064_R_B_ErrLeven,
               bbRES.R_S1064_R_B_ErrDvanact});
         }

         UpdateCheckPG2();

         // Fills the user name and personal number items from kontrolaUzivatel.
         r9XX.UserSet(this, kontrolaUzivatel);

         r9XX.UserPersNumberSet(this, kontrolaUzivatel);

         //Date
         if(kontrola.Params.GetDateTime(bbRES.R_1064_PG2_Date_DTP)==DateTime.MinValue)
         {
            SetValue(bbRES.R_1064_PG2_Date_DTP, TabHodnota, kontrola.CAS.ToLocalTime().ToShortDateString());
            SetValue(bbRES.R_1064_PG2_Date_Void_CBX, TabLock, false);
         }
         else
         {
            SetValue(bbRES.R_1064_PG2_Date_DTP, TabHodnota, kontrola.Params.GetDateTime(bbRES.R_1064_PG2_Date_DTP).ToShortDateString());
            SetValue(bbRES.R_1064_PG2_Date_Void_CBX, TabLock, true);
         }

         //ZU_Uzivatel
         if(kontrolaUzivatele.Length!=0)
         {
            // Each user on the inspection gets its own repeated block, filled with that user's
            // name and personal number right after the block is added; with an empty array no
            // block is added.
            foreach(bbKONTROLAUZIVATEL item in kontrolaUzivatele)
            {
               AddBlock(bbRES.R_1064_PG2_ZU_ZKU);

               SetValue(bbRES.R_1064_PG2_ZU_ZKU_ZUName, TabHodnota, item.STR_KONTROLAKONTROLAUZIVATEL);
               SetValue(bbRES.R_1064_PG2_ZU_ZKU_ZUPersNumber, TabHodnota, item.OSOBNICISLO);
            }
         }

         // The signature and service blocks follow the user list.
         AddBlock(bbRES.R_1064_PG2_ZU_Podpis);
         AddBlock(bbRES.R_1064_PG2_Servis);

         // The stored text of this item is written only when it is non-empty.
         if(kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_RE_ST_TB)!=string.Empty)
         {
            SetValue(bbRES.R_1064_PG2_RE_ST_TB, TabHodnota, kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_RE_ST_TB));
         }

      }

      /// <summary>
      /// Fills the traffic and transport-type items on page one from the inspection flags. Each
      /// flag combination writes a fixed text, and only the combinations with no fixed text fall
      /// back to the stored combo value or a default. It also restores the two reason combos.
      /// </summary>
      public void UpdateTraffic()
      {
         //Update Traffic
         if(kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
         {
            SetValue(bbRES.R_1064_PG2_Traffic, TabHodnota, bbRES.R_1064_PG2_TrafficDefault);
         }

         if(kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
         {
            SetValue(bbRES.R_1064_PG2_Traffic, TabHodnota, REPLNG.DopVnitrostatni);
         }
         
         if(!kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
         {
            SetValue(bbRES.R_1064_PG2_Traffic, TabHodnota, REPLNG.DopMezinarodni);
         }

         // Neither flag set shows the value stored by the traffic combo, or the default when
         // nothing is stored. For example, after choosing the void entry in the combo both flags
         // are false, so the stored void text is shown.
         if(!kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
         {
            if(kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic)==string.Empty)
            {
               SetValue(bbRES.R_1064_PG2_Traffic, TabHodnota, bbRES.R_1064_PG2_TrafficDefault);
            }
            else
            {
               SetValue(bbRES.R_1064_PG2_Traffic, TabHodnota, kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic));
            }
         }

         //Update Firm
         if(kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
         {
            SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, REPLNG.DopVlastni);
         }

         if(!kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
         {
            SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, REPLNG.DopCizi);
         }

         if(blockSuffix==string.Empty)
         {
            // Plain variant with neither flag: with nothing stored, the joined text own plus
            // separator plus foreign plus the unit-way suffix is shown; otherwise the stored combo
            // text is shown.
            if(!kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
            {
               if(kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport)==string.Empty)
               {
                  SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, REPLNG.DopVlastni+bbRES.R_Separator+REPLNG.DopCizi+bbRES.R_1064_PG2_SustainTransportUnitWay);
               }
               else
               {
                  SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport));
               }
            }

            // Plain variant with both flags shows the stored combo text as it is, even when it is
            // empty.
            if(kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
            {
               SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport));
            }
         }
         else
         {
            // In the alternative variant both and neither lead to the same joined text without the
            // unit-way suffix.
            if(!kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
            {
               SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, REPLNG.DopVlastni+bbRES.R_Separator+REPLNG.DopCizi);
            }

            if(kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
            {
               SetValue(bbRES.R_1064_PG2_SustainTransport, TabHodnota, REPLNG.DopVlastni+bbRES.R_Separator+REPLNG.DopCizi);
            }
         }

         //ReasonControl
         if(kontrola.Params.GetString(bbRES.R_1064_PG2_Reason_CBX)!=string.Empty)
         {
            SetValue(bbRES.R_1064_PG2_Reason_CBX, TabHodnota, kontrola.Params.GetString(bbRES.R_1064_PG2_Reason_CBX));
         }

         if(kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic2_CBX)!=string.Empty)
         {
            SetValue(bbRES.R_1064_PG2_Traffic2_CBX, TabHodnota, kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic2_CBX));
         }
      }

      /// <summary>
      /// Fills the firm name, the address table from street, city and postcode, the company id and
      /// the country.
      /// </summary>
      public void UpdateFirm()
      {
         //Firm - PG1
         SetValue(bbRES.R_S1064_R_B_FrmName, TabHodnota, kontrola.FRM_NAZEV);
         r9XX.SetValueTable(this, bbRES.R_S1064_R_B_FrmAdress, new string[]{kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC});
         r9XX.SetValueTable(this, bbRES.R_S1064_R_B_FrmID, kontrola.FRM_ICO_NOGUID);
         r9XX.SetValueTable(this, bbRES.R_S1064_R_B_FrmCountry, kontrola.FRM_STAT_STR);
      }

      /// <summary>
      /// Fills the driver items from kontrolaRidici or clears them when it is null. The name joins
      /// first name, surname and PRIPIS with R_Space, so an empty PRIPIS still adds a trailing
      /// R_Space.
      /// </summary>
      public void UpdateDriver()
      {
         //Driver - PG1
         if(kontrolaRidici!=null)
         {
            SetValue(bbRES.R_S1064_R_B_DriverName, TabHodnota, kontrolaRidici.JMENO+bbRES.R_Space+kontrolaRidici.PRIJMENI+bbRES.R_Space+kontrolaRidici.PRIPIS);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_DriverAdress, new string[]{kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC});
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_DriverState, kontrolaRidici.STR_STAT);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_DriverDrivingLincese, kontrolaRidici.CISLO_RP);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_DriverBirthNum, kontrolaRidici.DATNAROZ);
         }
         else
         {
            // The name and birth-number items are cleared with SetValue; the table items are
            // cleared through SetValueEmpty.
            SetValue(bbRES.R_S1064_R_B_DriverName, TabHodnota, string.Empty);
            r9XX.SetValueEmpty(this, new string[]{
               bbRES.R_S1064_R_B_DriverAdress, 
               bbRES.R_S1064_R_B_DriverState, 
               bbRES.R_S1064_R_B_DriverDrivingLincese});
            SetValue(bbRES.R_S1064_R_B_DriverBirthNum, TabHodnota, string.Empty);
         }
      }

      /// <summary>
      /// Same layout as UpdateDriver for the co-driver; coDriver is null when no co-driver is
      /// assigned, and then all its items are cleared.
      /// </summary>
      public void UpdateCoDriver()
      {
         //Codriver - PG1
         if(coDriver!=null)
         {
            SetValue(bbRES.R_S1064_R_B_CoDriverName, TabHodnota, coDriver.JMENO+bbRES.R_Space+coDriver.PRIJMENI+bbRES.R_Space+coDriver.PRIPIS);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CoDriverAdress, new string[]{coDriver.ULICE, coDriver.MESTO, coDriver.PSC});
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CoDriverCountryCityLincese, coDriver.STR_STAT);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CoDriverDrivingLincese, coDriver.CISLO_RP);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CoDriverBirthNum, coDriver.DATNAROZ);
         }
         else
         {
            SetValue(bbRES.R_S1064_R_B_CoDriverName, TabHodnota, string.Empty);
            r9XX.SetValueEmpty(this, new string[]{
               bbRES.R_S1064_R_B_CoDriverAdress, 
               bbRES.R_S1064_R_B_CoDriverCountryCityLincese, 
               bbRES.R_S1064_R_B_CoDriverDrivingLincese});
            SetValue(bbRES.R_S1064_R_B_CoDriverBirthNum, TabHodnota, string.Empty);
         }
      }

      /// <summary>
      /// Fills the inspection data on page one. The place text comes from the user entry's Params,
      /// not from the inspection.
      /// </summary>
      public void UpdateKon()
      {
         //PG1

         SetValue(bbRES.R_1064_Misto_TB_ZU, TabHodnota, kontrolaUzivatel.Params.GetString(bbRES.R_1064_Misto_TB_ZU));

         // CJ is the inspection number shown in the order-number item; the two following values
         // come from the inspection's Params.
         SetValue(bbRES.R_1064_PG1_Kon_CheckNumberOrder_TB, TabHodnota, kontrola.CJ);
         SetValue(bbRES.R_S1064_R_B_ResolutionNumber, TabHodnota, kontrola.Params.GetString(bbRES.R_S1064_R_B_ResolutionNumber));
         SetValue(bbRES.R_S1064_R_B_ValidityADecision, TabHodnota, kontrola.Params.GetString(bbRES.R_S1064_R_B_ValidityADecision));

         // With no stored date (DateTime.MinValue), the time and date come from CAS in local time
         // and the void checkbox's lock value is set to false. Otherwise both come from the stored
         // value, which ActiveItemClicked sets for example to DateTime.Now, and the lock value is
         // set to true.
         if(kontrola.Params.GetDateTime(bbRES.R_1064_Na_DTP)==DateTime.MinValue)
         {
            SetValue(bbRES.R_1064_Na_Time_DTP, TabHodnota, kontrola.CAS.ToLocalTime().ToString(bbRES.R_TimeFormat));
            SetValue(bbRES.R_1064_Na_DTP, TabHodnota, kontrola.CAS.ToLocalTime().ToString(bbRES.R_DateFormat));
            SetValue(bbRES.R_1064_Void_CBX, TabLock, false);
         }
         else
         {
            SetValue(bbRES.R_1064_Na_Time_DTP, TabHodnota, kontrola.Params.GetDateTime(bbRES.R_1064_Na_DTP).ToString(bbRES.R_TimeFormat));
            SetValue(bbRES.R_1064_Na_DTP, TabHodnota, kontrola.Params.GetDateTime(bbRES.R_1064_Na_DTP).ToString(bbRES.R_DateFormat));
            SetValue(bbRES.R_1064_Void_CBX, TabLock, true);
         }

         SetValue(bbRES.R_1064_Place_CG, TabHodnota, kontrola.MISTO_KONTROLY);

         // Shows the checked interval as the local start time in short format, R_Dash, then the
         // end time formatted by Fmt.GetCheckTo. For example, a 08:00 to 10:30 check gives the
         // 08:00 part, the dash text and whatever GetCheckTo returns for 10:30.
         SetValue(bbRES.R_S1064_R_B_TimeStartEndCheck, TabHodnota, kontrolaRidici.CAS_OD.ToLocalTime().ToString(bbRES.R_ShortTimeFormat)+bbRES.R_Dash+Fmt.GetCheckTo(kontrolaRidici.CAS_DO.ToLocalTime()));

      }

      /// <summary>
      /// Fills the car items when a car is loaded and returns early; without a car it clears them
      /// and sets the lock values of the birth-number items to false.
      /// </summary>
      public void UpdateCar()
      {
         //Car - PG1
         if(car!=null)
         {
            SetValue(bbRES.R_S1064_R_B_CarSPZ, TabHodnota, car.SPZ);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CarType, car.ZNACKA+bbRES.R_Space+car.TYP);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CarCountryCity, car.STATEVID_STR);

            // A stored date under CarBirthNum_DB in car.Params replaces the production year ROKVYR
            // and sets the void item's lock value to true; clicking the void item clears that date
            // again.
            if(car.Params.GetDateTime(bbRES.R_S1064_R_B_CarBirthNum_DB)==DateTime.MinValue)
            {
               SetValue(bbRES.R_S1064_R_B_CarBirthNum, TabHodnota, car.ROKVYR.ToString());
               SetValue(bbRES.R_S1064_R_B_CarBirthNum_Void, TabLock, false);
            }
            else
            {
               SetValue(bbRES.R_S1064_R_B_CarBirthNum, TabHodnota, car.Params.GetDateTime(bbRES.R_S1064_R_B_CarBirthNum_DB).ToShortDateString());
               SetValue(bbRES.R_S1064_R_B_CarBirthNum_Void, TabLock, true);
            }

            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CarTravelledKm, car.HMOTNOST);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_CarConfig, car.STR_TACHOGRAF);

            // The alternative variant shows the value stored under Distance_RE in car.Params,
            // which the click handler for Firm_CarNum_TB writes, and sets its lock value to true.
            if(blockSuffix!=string.Empty)
            {
               SetValue(bbRES.R_1064_Firm_CarNum_TB, TabHodnota, car.Params.GetString(bbRES.R_1064_Distance_RE));
               SetValue(bbRES.R_1064_Firm_CarNum_TB, TabLock, true);
            }
            return;
         }
         else
         {
            SetValue(bbRES.R_S1064_R_B_CarSPZ, TabHodnota, string.Empty);
            r9XX.SetValueEmpty(this, new string[]{
               bbRES.R_S1064_R_B_CarType, 
               bbRES.R_S1064_R_B_CarCountryCity, 
               bbRES.R_S1064_R_B_CarBirthNum, 
               bbRES.R_S1064_R_B_CarTravelledKm});
            r9XX.SetValueEmpty(this, bbRES.R_S1064_R_B_CarConfig);

            // Without a car the birth-number item and its void item get a lock value of false, so
            // no stored date is shown as active.
            SetValue(bbRES.R_S1064_R_B_CarBirthNum, TabLock, false);
            SetValue(bbRES.R_S1064_R_B_CarBirthNum_Void, TabLock, false);

            if(blockSuffix!=string.Empty)
            {
               SetValue(bbRES.R_1064_Firm_CarNum_TB, TabHodnota, string.Empty);
               SetValue(bbRES.R_1064_Firm_CarNum_TB, TabLock, false);
            }
         }
   
      }

      /// <summary>
      /// Fills the trailer items when a trailer is loaded, otherwise clears them and sets the lock
      /// values to false.
      /// </summary>
      public void UpdateTrailer()
      {
         //Trailer PG1
         if(trailer!=null)
         {
            SetValue(bbRES.R_S1064_R_B_TrailerSPZ, TabHodnota, trailer.SPZ);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_TrailerCountryCity, trailer.STATEVID_STR);
            r9XX.SetValueTable(this, bbRES.R_S1064_R_B_TrailerTravelledKm, trailer.HMOTNOST);
            // Make and type are passed separately and joined by the helper with R_Space.
            rXXX.SetValueTable(this, bbRES.R_S1064_R_B_TrailerType, new string[]{trailer.ZNACKA, trailer.TYP}, bbRES.R_Space);

            // The trailer's date override is stored in car.Params under its own key, which the
            // click handlers write. Without a car the production year of the trailer is used. The
            // car null test comes first, so car.Params is read only when a car exists.
            if(car==null || car.Params.GetDateTime(bbRES.R_S1064_R_B_TrailerBirthNum_DB)==DateTime.MinValue)
            {
               SetValue(bbRES.R_S1064_R_B_TrailerBirthNum, TabHodnota, trailer.ROKVYR.ToString());
               SetValue(bbRES.R_S1064_R_B_TrailerBirthNum_Void, TabLock, false);
            }
            else
            {
               SetValue(bbRES.R_S1064_R_B_TrailerBirthNum, TabHodnota, car.Params.GetDateTime(bbRES.R_S1064_R_B_TrailerBirthNum_DB).ToShortDateString());
               SetValue(bbRES.R_S1064_R_B_TrailerBirthNum_Void, TabLock, true);
            }

            return;
         }
         else
         {
            SetValue(bbRES.R_S1064_R_B_TrailerSPZ, TabHodnota, string.Empty);
            r9XX.SetValueEmpty(this, new string[]{
               bbRES.R_S1064_R_B_TrailerCountryCity, 
               bbRES.R_S1064_R_B_TrailerTravelledKm, 
               bbRES.R_S1064_R_B_TrailerType,
               bbRES.R_S1064_R_B_TrailerBirthNum});

            SetValue(bbRES.R_S1064_R_B_TrailerBirthNum, TabLock, false);
            SetValue(bbRES.R_S1064_R_B_TrailerBirthNum_Void, TabLock, false);
         }
      }

      /// <summary>
      /// Restores the page-one question items from kontrolaRidici in groups; questions 1 to 16 are
      /// filled in both variants, and the rest depend on blockSuffix.
      /// </summary>
      public void UpdateCheckPG1()
      {
         //PG1 Вопросы 1-2
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG1_Otazka1_TB, 
            bbRES.R_1064_PG1_Otazka2_TB});

         //PG1 Вопросы 3-5
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG1_Otazka3_TB, 
            bbRES.R_1064_PG1_Otazka4_TB, 
            bbRES.R_1064_PG1_Otazka5_TB});

         //PG1 Вопросы 6-12
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG1_Otazka6_TB, 
            bbRES.R_1064_PG1_Otazka7_TB, 
            bbRES.R_1064_PG1_Otazka8_TB, 
            bbRES.R_1064_PG1_Otazka9_TB, 
            bbRES.R_1064_PG1_Otazka10_TB, 
            bbRES.R_1064_PG1_Otazka11_TB, 
            bbRES.R_1064_PG1_Otazka12_TB});

         //PG1 Вопросы 13-16
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG1_Otazka13_TB, 
            bbRES.R_1064_PG1_Otazka14_TB, 
            bbRES.R_1064_PG1_Otazka15_TB, 
            bbRES.R_1064_PG1_Otazka16_TB});

         // The plain variant fills questions 17 to 19 and the original question-20 items plus the
         // load section.
         if(blockSuffix==string.Empty)
         {
            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG1_Otazka17_TB, 
               bbRES.R_1064_PG1_Otazka18_TB, 
               bbRES.R_1064_PG1_Otazka19_TB});

            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG1_Otazka20MERECI_TB, 
               bbRES.R_1064_PG1_Otazka20TACHKONT_TB, 
               bbRES.R_1064_PG1_Otazka20VCL_TB, 
               bbRES.R_1064_PG1_Otazka20IVCL_TB, 
               bbRES.R_1064_PG1_Otazka20VCR_TB, 
               bbRES.R_1064_PG1_Otazka20ASIST_TB, 
               bbRES.R_1064_PG1_Otazka20ASISTDM_TB, 
               bbRES.R_1064_PG1_Otazka20STDM_TB, 
               bbRES.R_1064_PG1_Otazka20DM_TB, 
               bbRES.R_1064_PG1_Otazka20CM_TB, 
               bbRES.R_1064_PG1_Otazka20PRCMAN_TB, 
               bbRES.R_1064_PG1_Otazka20PRCMERICK_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHNAR_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHTACHOMETRU_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHMAN_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHRUCKO_TB, 
               bbRES.R_1064_PG1_Otazka20KTCHJINE_TB, 
               bbRES.R_1064_PG1_Otazka20ZIMAUT_TB, 
               bbRES.R_S1064_R_B_LoadSection});
         }
         else
         {
            // The alternative variant uses the new question 17 and 20 items and question 21, and
            // fills question 13 a second time.
            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG1_Otazka17Onew_TB,
               bbRES.R_1064_PG1_Otazka13_TB});

            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG1_Otazka20MERECInew_TB, 
               bbRES.R_1064_PG1_Otazka20TACHKONTnew_TB, 
               bbRES.R_1064_PG1_Otazka20VCLnew_TB, 
               bbRES.R_1064_PG1_Otazka20IVCLnew_TB, 
               bbRES.R_1064_PG1_Otazka20VCRnew_TB, 
               bbRES.R_1064_PG1_Otazka20ASISTnew_TB, 
               bbRES.R_1064_PG1_Otazka20ASISTDMnew_TB, 
               bbRES.R_1064_PG1_Otazka20STDMnew_TB, 
               bbRES.R_1064_PG1_Otazka20DMnew_TB, 
               bbRES.R_1064_PG1_Otazka20CMnew_TB, 
               bbRES.R_1064_PG1_Otazka20PRCMANnew_TB, 
               bbRES.R_1064_PG1_Otazka20PRCMERICKnew_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHNARnew_TB, 
               bbRES.R_1064_PG1_Otazka20KTCHJINEnew_TB, 
               bbRES.R_1064_PG1_Otazka21new_TB});
         }
      }

      /// <summary>
      /// Restores the page-two questions 22 to 27, the summary and meta texts, and a
      /// variant-specific set of items that includes several page-one question keys.
      /// </summary>
      public void UpdateCheckPG2()
      {
         //PG2 Вопросы 22-23
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG2_Otazka22_TB, 
            bbRES.R_1064_PG2_Otazka23_TB});

         //PG2 Вопросы 24-26
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG2_Otazka24_TB, 
            bbRES.R_1064_PG2_Otazka25_TB, 
            bbRES.R_1064_PG2_Otazka26_TB});

         //PG2 Вопрос 27
         r9XX.SetValue(this, kontrolaRidici, new string[]{
            bbRES.R_1064_PG2_Otazka27_TB});
			 
         //PG2 Окончательное резюме 
         string add=string.Empty;

         if(add.Trim()!=string.Empty)
         {
            SetValue(bbRES.R_1064_PG2_RE_TB, TabHodnota,
            bbRES.R_1064_PG2_RE_TBadd+bbRES.R_Space+add+bbRES.R_1064_PG2_RE_TBaddEnd+kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_RE_TB));
         }
         else
         {
            // With no stored summary the item is left as the block set it.
            if(kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_RE_TB)!=string.Empty)
            {
               SetValue(bbRES.R_1064_PG2_RE_TB, TabHodnota, kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_RE_TB));
            }
         }

         if(kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_Meta_TB)!=string.Empty)
         {
            SetValue(bbRES.R_1064_PG2_Meta_TB, TabHodnota, kontrolaRidici.Params.GetString(bbRES.R_1064_PG2_Meta_TB));
         }

         // The plain variant fills the break, cab, bases and agreement items and several new
         // question-20 keys on page two.
         if(blockSuffix==string.Empty)
         {
            r9XX.SetValue(this, kontrolaRidici, new string[]{bbRES.R_1064_PG2_Breaks_TB, bbRES.R_1064_PG2_DrivingCAB_TB});
            r9XX.SetValue(this, kontrolaRidici, new string[]{bbRES.R_1064_PG2_Bases_TB});
            r9XX.SetValue(this, kontrolaRidici, new string[]{bbRES.R_S1064_R_B_Agree_LB, bbRES.R_S1064_R_B_NoAgree_LB});
            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG1_Otazka20MERECInew_TB, 
               bbRES.R_S1064_R_B_TimeDayOfArrival, 
               bbRES.R_1064_PG1_Otazka20TACHKONTnew_TB, 
               bbRES.R_1064_PG1_Otazka20VCLnew_TB, 
               bbRES.R_1064_PG1_Otazka20IVCLnew_TB});
         }
         else
         {
            // The alternative variant fills the original question-20 keys on page two, including
            // the break and cab items, plus the size item below.
            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG1_Otazka20MERECI_TB, 
               bbRES.R_1064_PG1_Otazka20TACHKONT_TB, 
               bbRES.R_1064_PG1_Otazka20VCL_TB, 
               bbRES.R_1064_PG1_Otazka20IVCL_TB, 
               bbRES.R_1064_PG1_Otazka20VCR_TB, 
               bbRES.R_1064_PG1_Otazka20ASIST_TB, 
               bbRES.R_1064_PG1_Otazka20ASISTDM_TB, 
               bbRES.R_1064_PG1_Otazka20STDM_TB, 
               bbRES.R_1064_PG1_Otazka20DM_TB, 
               bbRES.R_1064_PG2_Breaks_TB, 
               bbRES.R_1064_PG2_DrivingCAB_TB, 
               bbRES.R_1064_PG1_Otazka20CM_TB, 
               bbRES.R_1064_PG1_Otazka20PRCMAN_TB, 
               bbRES.R_1064_PG1_Otazka20PRCMERICK_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHNAR_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHTACHOMETRU_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHMAN_TB, 
               bbRES.R_1064_PG1_Otazka20ZCHRUCKO_TB, 
               bbRES.R_1064_PG1_Otazka20KTCHJINE_TB, 
               bbRES.R_1064_PG1_Otazka20ZIMAUT_TB, 
               bbRES.R_S1064_R_B_LoadSection});
            r9XX.SetValue(this, kontrolaRidici, new string[]{
               bbRES.R_1064_PG2_SizeM_TB});
         }
      }
		
      /// <summary>
      /// Handles a click on any active item. Every condition below is tested in turn against
      /// item.Name, or item.LockID in two places, and each match stores the edit or raises an
      /// event. The method ends with one UpdateReport so the document shows the new state, unless
      /// noUpdate was set.
      /// </summary>
      public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
         #region Navigation

         // Navigation items raise a report event for the host to handle; the click itself changes
         // no data here.
         if(item.Name==bbRES.R_S1064_R_B_FrmName || item.Name==bbRES.R_S1064_R_B_FrmAdress)
         {
            DoReportEvent(bbRES.E_FRM, null);
         }

         if(item.Name==bbRES.R_S1064_R_B_DriverName || item.Name==bbRES.R_S1064_R_B_DriverDrivingLincese ||
            item.Name==bbRES.R_S1064_R_B_DriverAdress || item.Name==bbRES.R_S1064_R_B_DriverState ||
            item.Name==bbRES.R_S1064_R_B_DriverBirthNum)
         {
            DoReportEvent(bbRES.E_Driver, null);
         }

         if(item.Name==bbRES.R_S1064_R_B_CoDriverName || item.Name==bbRES.R_S1064_R_B_CoDriverAdress ||
            item.Name==bbRES.R_S1064_R_B_CoDriverCountryCityLincese || item.Name==bbRES.R_S1064_R_B_CoDriverDrivingLincese ||
            item.Name==bbRES.R_S1064_R_B_CoDriverBirthNum)
         {
            // For the co-driver, car and trailer the change flag is also set, so the next
            // UpdateReport passes through the r9XX update helpers even when the assigned id did
            // not change.
            DoReportEvent(bbRES.E_Codriver, null);
            coDriverChanged=true;
         }

         if(item.Name==bbRES.R_S1064_R_B_CarSPZ || item.Name==bbRES.R_S1064_R_B_CarCountryCity ||
            item.Name==bbRES.R_S1064_R_B_CarTravelledKm || item.Name==bbRES.R_S1064_R_B_CarConfig ||
            item.Name==bbRES.R_S1064_R_B_CarType)
         {
            DoReportEvent(bbRES.E_Car, null);
            carChanged=true;
         }

         if(item.Name==bbRES.R_S1064_R_B_TrailerSPZ || item.Name==bbRES.R_S1064_R_B_TrailerCountryCity 
            || item.Name==bbRES.R_S1064_R_B_TrailerTravelledKm || item.Name==bbRES.R_S1064_R_B_TrailerType)
         {
            DoReportEvent(bbRES.E_Trailer, null);
            trailerChanged=true;
         }

         if(item.Name==bbRES.R_1064_Place_CG)
         {
            DoReportEvent(bbRES.E_MisKontrola, null);
         }

         if(item.Name==bbRES.R_1064_PG1_Kon_CheckNumberOrder_TB)
         {
            DoReportEvent(bbRES.E_CisloKontrolniAkce, null);
         }

         #endregion

         #region Date

         // The export item stores the current time as the inspection date, so the next rebuild
         // shows that time and sets the void checkbox's lock value to true.
         if(item.Name==bbRES.R_1064_PG2_CAS_EXPORT)
         {
            kontrola.Params.SetDateTime(bbRES.R_1064_Na_DTP, DateTime.Now);
         }

         // Matched by LockID rather than Name, so every item sharing this lock id opens the same
         // date handling.
         if(item.LockID==bbRES.R_1064_Na_DTP)
         {
            r9XX.XDate(kontrola, item.LockID, bbRES.R_TextDateTimeNow);
         }

         // The void checkbox clears the stored date, and the next rebuild falls back to the
         // inspection time CAS.
         if(item.Name==bbRES.R_1064_Void_CBX)
         {
            r9XX.XDateClear(kontrola, bbRES.R_1064_Na_DTP);
         }

         #endregion

         // This text belongs to the user entry and is saved through the database helper, which may
         // set userChanged for UpdateReport.
         if(item.Name==bbRES.R_1064_Misto_TB_ZU)
         {
            rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref userChanged);
         }

         #region Contractor

         // Both control-place items store their text in kontrolaRidici under their own names.
         if(item.Name==bbRES.R_S1064_R_B_MistoKontrol)
         {  rXXX.XText(kontrolaRidici, item.Name);  }

         if(item.Name==bbRES.R_S1064_R_B_MistoKontrol1)
         {  rXXX.XText(kontrolaRidici, item.Name);  }

         // Date overrides for the car and the trailer are both stored on the car record, under
         // separate keys, and mark carChanged. UpdateCar and UpdateTrailer read them back from
         // car.Params.
         if(item.Name==bbRES.R_S1064_R_B_CarBirthNum)
         {
            #region Car Birth Num

            rXXX.XDateDB(appInfo, car, bbRES.R_S1064_R_B_CarBirthNum_DB, ref carChanged);

            #endregion
         }

         if(item.Name==bbRES.R_S1064_R_B_TrailerBirthNum)
         {
            #region Truck Birth Num

            rXXX.XDateDB(appInfo, car, bbRES.R_S1064_R_B_TrailerBirthNum_DB, ref carChanged);

            #endregion
         }

         // The void items clear the same keys, so the rebuild shows the production year again.
         if(item.Name==bbRES.R_S1064_R_B_CarBirthNum_Void)
         {
            #region Void Car Birth Num

            rXXX.XDateDBClear(appInfo, car, bbRES.R_S1064_R_B_CarBirthNum_DB, ref carChanged);

            #endregion
         }
         if(item.Name==bbRES.R_S1064_R_B_TrailerBirthNum_Void)
         {
            #region Void Truck Birth Num

            rXXX.XDateDBClear(appInfo, car, bbRES.R_S1064_R_B_TrailerBirthNum_DB, ref carChanged);

            #endregion
         }

         // These texts are stored in the inspection's Params under the item name; UpdateKon and
         // UpdateReport read some of them back.
         if(item.Name==bbRES.R_S1064_R_B_ValidityADecision)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_S1064_R_B_PlatnostAResolution)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_S1064_R_B_ResolutionNumber)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_S1064_R_B_FrmNote)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_S1064_R_B_DriverNote)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_S1064_R_B_TrafficType)
         {  rXXX.XText(kontrola, item.Name);  }

         // The car-number text is saved under Distance_RE on the car record, which is the key
         // UpdateCar reads for this item.
         if(item.Name==bbRES.R_1064_Firm_CarNum_TB)
         {
            rXXX.XTextDB(appInfo, car, bbRES.R_1064_Distance_RE, ref carChanged);
         }

         if(item.Name==bbRES.R_1064_PG1_Note1_TB)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_1064_PG1_Note2_TB)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_1064_PG1_Note3_TB)
         {  rXXX.XText(kontrola, item.Name);  }

         if(item.Name==bbRES.R_1064_PG1_Note4_TB)
         {  rXXX.XText(kontrola, item.Name);  }

         // Goods and persons are kept mutually exclusive here; the rebuild at the end then picks
         // the block variant from these flags.
         if(item.Name==bbRES.R_1064_PG1_Goods_CBX)
         {
            kontrola.FIR_ZBOZI_BOOL=true;
            kontrola.FIR_OSOBY_BOOL=false;
         }

         if(item.Name==bbRES.R_1064_PG1_Persons_CBX)
         {
            kontrola.FIR_OSOBY_BOOL=true;
            kontrola.FIR_ZBOZI_BOOL=false;
         }

         #endregion

         #region Traffic

         // The combo stores the choice in kontrola.Params under the item name, and the following
         // checks map it to the two traffic flags. Domestic sets only the domestic flag,
         // international only the international one, and any other value, such as the void entry,
         // clears both.
         if(item.Name==bbRES.R_1064_PG2_Traffic)
         {
            #region Type Traffic

            r9XX.XCombo(kontrola, item.Name,
               new string[]{REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni, bbRES.R_1064_PG2_TrafficVoid});

            if(kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic)==REPLNG.DopVnitrostatni) 
            {
               kontrola.FIR_VNITROSTATNI_BOOL=true;
               kontrola.FIR_MEZINARODNI_BOOL=false;
            }

            if(kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic)==REPLNG.DopMezinarodni) 
            {
               kontrola.FIR_MEZINARODNI_BOOL=true;
               kontrola.FIR_VNITROSTATNI_BOOL=false;
            }

            if(kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic)!=REPLNG.DopVnitrostatni
               && kontrola.Params.GetString(bbRES.R_1064_PG2_Traffic)!=REPLNG.DopMezinarodni)
            {
               kontrola.FIR_MEZINARODNI_BOOL=false;
               kontrola.FIR_VNITROSTATNI_BOOL=false;
            }
            #endregion
         }

         if(item.Name==bbRES.R_1064_PG2_SustainTransport)
         {
            #region Type Firm

            // The plain variant offers a void entry; the alternative offers only own and foreign.
            if(blockSuffix==string.Empty)
            {
               r9XX.XCombo(kontrola, item.Name,
                  new string[]{
                     REPLNG.DopVlastni, 
                     REPLNG.DopCizi, 
                     bbRES.R_1064_PG2_SustainTransportVoid});
            }
            else
            {
               r9XX.XCombo(kontrola, item.Name,
                  new string[]{
                     REPLNG.DopVlastni, 
                     REPLNG.DopCizi});
            }

            // The choice is mirrored into the FIR_VLASTNI and FIR_CIZI strings as "1" or "0"; any
            // value other than own or foreign sets both to "1".
            if(kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport)==REPLNG.DopVlastni) 
            {
               kontrola.FIR_VLASTNI="1";
               kontrola.FIR_CIZI="0";
            }

            if(kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport)==REPLNG.DopCizi) 
            {
               kontrola.FIR_VLASTNI="0";
               kontrola.FIR_CIZI="1";
            }

            if(kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport)!=REPLNG.DopCizi
               && kontrola.Params.GetString(bbRES.R_1064_PG2_SustainTransport)!=REPLNG.DopVlastni)
            {
               kontrola.FIR_VLASTNI="1";
               kontrola.FIR_CIZI="1";
            }
            #endregion
         }

         // The result, reason and second traffic combos only store the choice in the inspection's
         // Params; UpdateReport and UpdateTraffic read them back.
         if(item.Name==bbRES.R_1064_PG2_RE_ST_CBX)
         {
            r9XX.XCombo(kontrola, item.Name,
               new string[]{
                  bbRES.R_1064_PG2_RE_ST_CBX_Ok,
                  bbRES.R_1064_PG2_RE_ST_CBX_Stop,
                  bbRES.R_1064_PG2_RE_ST_CBX_DetainDriver,
                  bbRES.R_1064_PG2_RE_ST_CBX_Void});
         }

         if(item.Name==bbRES.R_1064_PG2_Reason_CBX)
         {
            r9XX.XCombo(kontrola, item.Name,
               new string[]{
                  bbRES.R_1064_PG1_ReasonSree_CBX_One,
                  bbRES.R_1064_PG1_ReasonSree_CBX_Two});
         }

         if(item.Name==bbRES.R_1064_PG2_Traffic2_CBX)
         {
            r9XX.XCombo(kontrola, item.Name,
               new string[]{
                  bbRES.R_1064_PG1_ReasonSree_CBX_One,
                  bbRES.R_1064_PG1_ReasonSree_CBX_Two});
         }

         #endregion

         #region CheckBoxes

         // Each checkbox item toggles its stored state in kontrolaRidici under its own name
         // through rXXX.XCheck; the page builders later restore these items from the same keys.
         if(item.Name==bbRES.R_1064_PG1_Otazka17O_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka17NULOVACI_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka17NB_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka17Onew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20TACHKONTNB_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka1_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka2_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka3_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka4_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka5_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka17_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20MERECINB_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka18_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka19_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka6_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka7_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka8_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka9_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka10_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka11_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka12_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka13_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrCheckbox)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka14_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka15_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka16_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20MERECI_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20TACHKONT_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20VCL_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20IVCL_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20VCR_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ASIST_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ASISTDM_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20STDM_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20DM_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_DistributorSection)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Breaks_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_DrivingCAB_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20CM_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20PRCMAN_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20PRCMERICK_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ZCHNAR_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ZCHTACHOMETRU_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ZCHMAN_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ZCHRUCKO_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20KTCHJINE_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ZIMAUT_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_LoadSection)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrOne)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrTwo)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrThree)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrFour)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrLeven)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         // These four items go through r9XX.XCheckErr instead of XCheck.
         if(item.Name==bbRES.R_S1064_R_B_ErrFive)
         {  r9XX.XCheckErr(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_SizeM_TB)
         {  r9XX.XCheckErr(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrSix)
         {  r9XX.XCheckErr(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_SectionFConfirmed)
         {  r9XX.XCheckErr(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrSeven)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrEight)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrNine)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrTen)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_ErrDvanact)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_SectionE)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_Agree_LB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_NoAgree_LB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20MERECInew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_TimeDayOfArrival)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20TACHKONTnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20VCLnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20IVCLnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_S1064_R_B_TachZuNumbering)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20VCRnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ASISTnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ASISTDMnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20STDMnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20DMnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20CMnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20PRCMANnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20PRCMERICKnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20ZCHNARnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka20KTCHJINEnew_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG1_Otazka21new_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Otazka22_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Otazka23_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Otazka24_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Otazka25_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Otazka26_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }
         if(item.Name==bbRES.R_1064_PG2_Otazka27_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }

         #endregion

         #region Resolutions

         // Summary, meta and result texts are stored on the driver record, the bases checkbox
         // there too, and the general note on the inspection.
         if(item.Name==bbRES.R_1064_PG2_RE_TB)
         {  rXXX.XText(kontrolaRidici, item.Name);  }

         if(item.Name==bbRES.R_1064_PG2_Meta_TB)
         {  rXXX.XText(kontrolaRidici, item.Name);  }

         if(item.Name==bbRES.R_1064_PG2_RE_ST_TB)
         {  rXXX.XText(kontrolaRidici, item.Name);  }

         if(item.Name==bbRES.R_1064_PG2_Bases_TB)
         {  rXXX.XCheck(kontrolaRidici, item.Name);  }

         if(item.Name==bbRES.R_1064_PG2_Note_TB)
         {  rXXX.XText(kontrola, item.Name);  }

         #endregion

         #region Users

         // The edit and delete buttons work on the user entry's address and text keys, not on the
         // button names, and may set userChanged for the next rebuild.
         if(item.Name==bbRES.R_1064_PG2_Adr_Edit_BTN)
         {
            rXXX.XTextDB(appInfo, kontrolaUzivatel, bbRES.R_1064_PG2_Adr_TB_ZU, ref userChanged);
         }

         if(item.Name==bbRES.R_1064_PG2_Adr_Delete_BTN)
         {
            r9XX.ItemDeleteDB(appInfo, kontrolaUzivatel, bbRES.R_1064_PG2_Adr_TB_ZU, ref userChanged);
         }

         if(item.Name==bbRES.R_1064_PG2_ZU_Text_TB)
         {
            rXXX.XTextDB(appInfo, kontrolaUzivatel, item.Name, ref userChanged);
         }

         if(item.Name==bbRES.R_1064_PG2_ZU_Text_Delete_BTN)
         {
            r9XX.ItemDeleteDB(appInfo, kontrolaUzivatel, bbRES.R_1064_PG2_ZU_Text_TB, ref userChanged);
         }

         #endregion

         #region Date PG2

         // The page-two date is stored in the inspection's Params, and the void item clears it, so
         // the next rebuild shows CAS again.
         if(item.Name==bbRES.R_1064_PG2_Date_DTP)
         {
            rXXX.XDate(kontrola, item.Name);
         }

         if(item.Name==bbRES.R_1064_PG2_Date_Void_CBX)
         {
            r9XX.XDateClear(kontrola, bbRES.R_1064_PG2_Date_DTP);
         }

         #endregion

         // Opens a modal preview of another report built from the same inspection, driver record
         // and driver data, using bbStorage.TemporaryCSVFile; the dialog is disposed when it
         // closes.
         if(item.Name==bbRES.R_1064_PG2_ActPreview_BTN)
         {
            using(frmbbReportPreview preview=new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, kontrolaRidici, dataDriver), bbStorage.TemporaryCSVFile))
            {
               preview.ShowDialog();
            }
         }

         #region Clear Page

         // The clear item runs XSet with the agreement key, which receives noUpdate by reference
         // and can suppress the rebuild.
         if(item.Name==bbRES.R_1064_BtnClear)
         {
            rXXX.XSet(new string[]{bbRES.R_SetUpAgreement}, ref noUpdate);
         }

         #endregion

         #region Help

         // Each help item shows help for its text key through XHelp, which can also set noUpdate.
         if(item.Name==bbRES.R_RemarksHelp)
         {
            rXXX.XHelp(bbRES.R_1064_PG2_RE_Help_TB, ref noUpdate);
         }

         if(item.Name==bbRES.R_NameServiceInspectorHelp)
         {
            rXXX.XHelp(bbRES.R_1064_PG2_ZU_NameNew_TB, ref noUpdate);
         }

         if(item.Name==bbRES.R_PassNumberHelp)
         {
            rXXX.XHelp(bbRES.R_1064_PG2_ZU_PN_TB, ref noUpdate);
         }

         if(item.Name==bbRES.R_NameServiceInspectorJobTitleHelp)
         {
            rXXX.XHelp(bbRES.R_1064_PG2_ZU_Pos_TB, ref noUpdate);
         }

         // Matched by LockID, like the date handling above.
         if(item.LockID==bbRES.R_NumberingHelp)
         {
            rXXX.XHelp(item.LockID, ref noUpdate);
         }

         if(item.Name==bbRES.R_OtherHelp)
         {
            rXXX.XHelp(item.Name, ref noUpdate);
         }

         #endregion

         // The rebuild runs once per click unless a helper asked to skip it; the flag is reset so
         // the next click rebuilds again.
         if(!noUpdate)
         {
            UpdateReport();
         }
         else
         {
            noUpdate=false;
         }
      }
   } //r1064SOD
}
