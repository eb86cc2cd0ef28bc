/*
 * Builds a two-block report (Basic and BR) from the kont record, its ridic record, the loaded
 * user, co-users, car and trailer, and reacts to clicks on its active items. MakeReport must run
 * first: it stores the parameters, loads a fresh template, reads the user, co-users, car and
 * trailer through one database commander, seeds the initial texts once per ridic record, adds both
 * blocks and calls UpdateReport. UpdateReport reloads the car, trailer and user when their flags
 * or ids say so, then rewrites the values in both blocks. ActiveItemClicked routes each clicked
 * item to an editor or a report event and sets flags such as isScannedCar. It then redraws through
 * UpdateReport unless a help handler left help set.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
	public partial class r915CEL1 : milaBexReport
	{
		bbDBAppInfo info;
		bbKONTROLA kont;
		bbKONTROLARIDICI ridic;
		bbKONTROLAVOZIDLA car;
		bbKONTROLAVOZIDLA prives;
		milaBexReportParams repparams;
		bbKONTROLAUZIVATEL[] useriscoworks;
		bbKONTROLAUZIVATEL user;
		/// <summary>
		/// Set by ref through rXXX.XHelp; ActiveItemClicked reads it once after the handlers and
		/// clears it.
		/// </summary>
		bool help;
		/// <summary>
		/// Id of the car last loaded into car; UpdateReport reloads the car when ridic.ID_KVOZIDLO
		/// no longer matches it.
		/// </summary>
		long hlCarids;
		/// <summary>
		/// Id of the trailer last loaded into prives; compared with ridic.ID_KPRIVES the same way.
		/// </summary>
		long hlPrivesids;
		/// <summary>
		/// Filled by ref in rXXX.PrepareNorms on every UpdateReport; the Norms label and the
		/// NormErr handlers read it, and null takes the other label branches.
		/// </summary>
		AetrResult activeNorm;
		/// <summary>
		/// Set by a click on any Car item and passed by ref to the car editors; while true and car
		/// is non-null, UpdateReport runs UpdateCar.
		/// </summary>
		bool isScannedCar;
		bool isScannedPrives;
		/// <summary>
		/// Passed by ref to FirstInitText and the user editors; when true, UpdateReport reloads
		/// user through UpdateUser.
		/// </summary>
		bool userstore;
		/// <summary>
		/// MakeReport replaces this instance with the DataDriver parameter before any use.
		/// </summary>
		bbDataIVRidic data=new bbDataIVRidic();
		/// <summary>
		/// Norm results refilled by PrepareNorms; its Count chooses the Norms checkbox state and
		/// label text.
		/// </summary>
		AetrResults avnsAeltr=new AetrResults(); 

		/// <summary>
		/// Leaves Template unset; MakeReport loads it before anything is drawn.
		/// </summary>
		public r915CEL1()
		{
		}

		/// <summary>
		/// Loads the template at construction, so the report has one before MakeReport runs.
		/// </summary>
		public r915CEL1(bbLng lng)
		{
			SetTemplate();
		}
		/// <summary>
		/// Loads the r915CEL1 template from resources and localizes it for this report type;
		/// MakeReport calls it again, so each run starts from a freshly loaded template.
		/// </summary>
		void SetTemplate()
		{
			Template=bbReportItemDocument.LoadFromResource(ReportTemplates.r915CEL1);
			Template.Localize(this.GetType());
		}

		override public string ReportID
		{
			get{ return Keys.ReportId;}
		}
		override public string ReportName
		{
			get{ return (string)REPLNG.str905celnikontrola;}
		}
		override public string ReportDescription
		{
			get{ return (string)REPLNG.strstandardizovanyprotokol;}
		}
		override public milaBexReportGroupInfo ReportGroup
		{
			get{ return new grpCS();}
		}
		override public string[] WorkGroups
		{
			get{ return new string[]{bbWorkGroups.Preceni1};}
		}
		override public Image ReportIcon
		{
			get{ 
				return Resource.report_;}
		}

		override protected bool LanguageEnabledCode(string language)
		{
			// Enables the report only for the language equal to bbLang.czText; every other
			// language is refused.
			return language==bbLang.czText;
		}

		/// <summary>
		/// MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from the parameters, so
		/// all four must be supplied.
		/// </summary>
		override public milaBexReportParams.ReportParamType[] RequiredParams
		{
			get{ return new milaBexReportParams.ReportParamType[]
				{milaBexReportParams.ReportParamType.AppInfo,
				milaBexReportParams.ReportParamType.Kontrola,
				milaBexReportParams.ReportParamType.KontrolaRidici,
				milaBexReportParams.ReportParamType.DataRidic};
			}
		}
		override public void MakeReport(milaBexReportParams reportparams)
		{
			info=reportparams.Info;
			kont=reportparams.Kontrola;
			data=reportparams.DataDriver;
			ridic=reportparams.KontrolaRidici;
			// The whole parameter object is kept in repparams alongside the unpacked fields.
			repparams=reportparams;

			SetTemplate();

			// One commander serves all four loads and is disposed when the block ends; LoadCar and
			// LoadTrailer also store the loaded ids by ref in hlCarids and hlPrivesids, which
			// UpdateReport later compares.
			using(bbDBCommander c=info.Database.CreateCommander())
			{
				user=r9XX.LoadUser(c,kont);
				useriscoworks=bbKONTROLAUZIVATEL.Load(c,kont.ID_KONTROLA,kont.ID_UZIVATEL);
				car=r9XX.LoadCar(c,ridic,ref hlCarids);
				prives=r9XX.LoadTrailer(c,ridic,ref hlPrivesids);
			}
			// The key ReportID + rXXX.First on ridic.Params marks a ridic record as already
			// seeded: only an empty value runs FirstInitText with the four text keys, and writing
			// "1" afterward stops it on every later run.
			if(ridic.Params.GetString(this.ReportID+rXXX.First)==string.Empty)			
			{
				r9XX.FirstInitText(info,kont,user,
					new string[]{Keys.UserNote, Keys.UserName, Keys.InitText3, Keys.InitText4},
					ref userstore);
				ridic.Params.SetString(this.ReportID+rXXX.First,"1");
			}

			// Both blocks must exist before UpdateReport, which selects them by these names before
			// writing values.
			this.AddBlock(blocks.Basic);
			this.AddBlock(blocks.BR);

			UpdateReport();
		}
		public void UpdateReport()
		{
			rXXX.TestExpiredGroup(this);

			//Basic
			if (userstore)
			{ r9XX .UpdateUser (info ,ref user,ref userstore); }

			// A different vehicle id in ridic triggers a reload of car. Then, while isScannedCar
			// is true and car is non-null, UpdateCar runs again; the trailer code below follows
			// the same two-step pattern with its own id and flag.
			if (hlCarids != ridic.ID_KVOZIDLO)
			{ r9XX.UpdateCar (info, ridic,ref car, ref hlCarids,ref isScannedCar); }
			if (isScannedCar && (car !=null))
			{ r9XX .UpdateCar (info ,ridic ,ref car ,ref hlCarids ,ref isScannedCar ); }

			if(hlPrivesids != ridic.ID_KPRIVES)
			{ r9XX .UpdateTrailer (info, ridic,ref prives, ref hlPrivesids, ref isScannedPrives); }
			if (isScannedPrives && (prives !=null))
			{ r9XX .UpdateTrailer (info ,ridic ,ref prives ,ref hlPrivesids , ref isScannedPrives); }

			this.SelectBlock(blocks.Basic);
			KontrolaReportValues.SetCompany (this ,kont );
			KontrolaReportValues.SetTransportKind (this ,kont );
			KontrolaReportValues.SetTransportScope (this ,kont );
			KontrolaReportValues.SetDriver (this ,ridic ,false);
			KontrolaReportValues.SetVehicles (this ,car ,prives ,false);
			// The Trailer item is active with prives data only when a trailer is loaded; otherwise
			// it is deactivated.
			if(prives!=null)
			{ r9XX.SetValueActive(this,prives ,Keys.Trailer); }
			else
			{ r9XX .SetValueDeActive (this ,Keys.Trailer); }
			r9XX.SetValue(this ,ridic ,Keys.Driving);
			KontrolaReportValues.SetDriverValues (this ,ridic );

			KontrolaReportValues.SetHeader (this ,kont ,ridic ,car ,user );
			r9XX.SetValue(this ,kont ,Keys.KontText);
			KontrolaReportValues.SetInterval (this ,ridic );
			// The Numeric key of ridic is written as a double value.
			r9XX.SetValueDouble(this ,ridic ,Keys.Numeric);

			//BR
			this.SelectBlock(blocks.BR);
			// PrepareNorms fills activeNorm and avnsAeltr by ref, and the label logic below
			// depends on both. Examples: active norm set with two results gives checked true and
			// that norm's description; no active norm with one result gives checked false and the
			// result's description; no active norm with three results gives checked true and the
			// GetNormsDescription text.
			rXXX.PrepareNorms(this , data ,ridic ,ref activeNorm ,ref avnsAeltr );
			if (avnsAeltr.Count >0)
			{
				SetValue(Keys.Norms, Keys.Checked, true);
			}
			else
			{
				SetValue(Keys.Norms, Keys.Checked, false);
			}
			if(activeNorm!=null)
			{
				SetValue(Keys.Norms, rXXX.ArilLabel, activeNorm.Norma.Description);
			}
			else
			if (avnsAeltr.Count == 1)
			{
				SetValue(Keys.Norms, Keys.Checked, false);
				SetValue(Keys.Norms, rXXX.ArilLabel, avnsAeltr[0].Norma.Description);
			}
			else
			{
				SetValue(Keys.Norms, rXXX.ArilLabel, rXXX.GetNormsDescription(avnsAeltr));
			}

			KontrolaReportValues.SetDriverVehicleValues (this ,ridic ,car );
			r9XX.SetValue(this,ridic,new string[]{Keys.Option1,Keys.Option2});
			// The five NormErr keys are the items that ActiveItemClicked hands to XCheckErr.
			KontrolaReportValues.SetAetrErrors (this ,activeNorm ,avnsAeltr ,ridic ,
				new string[]{Keys.NormErr1,Keys.NormErr2,Keys.NormErr3,Keys.NormErr4,Keys.NormErr5});
			// VehicleDate is active only with a loaded car. VehicleDateClear is checked only when
			// the car's stored date is later than DateTime.MinValue, which the code treats as no
			// date set; without a car it is unchecked.
			if (car != null)
			{
				r9XX.SetValueDTActive(this, car, Keys.VehicleDate);
				if (car.Params.GetDateTime(Keys.VehicleDate) > DateTime.MinValue)
				{
					SetValue(Keys.VehicleDateClear, Keys.Checked, true);
				}
				else
				{
					SetValue(Keys.VehicleDateClear, Keys.Checked, false);
				}
			}
			else
			{
				r9XX.SetValueDeActive(this, Keys.VehicleDate);
				SetValue(Keys.VehicleDateClear, Keys.Checked, false);
			}

			r9XX.SetValue(this,ridic,Keys.Remark);
			r9XX.SetValue(this, ridic, Keys.Errors);
			SetValue(Keys.Note, rXXX.ArilLabel, ridic .Params .GetString (Keys.Note));
			// A non-empty ErrorsAdd is put in front of Errors with a newline between them and then
			// emptied, so the same text is merged only once.
			if (ridic.Params.GetString (Keys.ErrorsAdd)!= string.Empty)
			{
				ridic . Params .SetString (Keys.Errors,ridic .Params .GetString    (Keys.ErrorsAdd) + Keys.NewLine+ridic .Params .GetString   (Keys.Errors));
				ridic .Params .SetString (Keys.ErrorsAdd,string.Empty );
			}
			// If LoadErr returns text that is not all whitespace, the Errors label shows
			// ErrorsTitle, the separator, that text, a newline and the stored Errors; otherwise
			// the stored Errors value alone is written.
			string err=bbUNKact.LoadErr(ridic );
			if (err.Trim()!=string.Empty)
			{
				SetValue(Keys.Errors, rXXX.ArilLabel, ActTexts.ErrorsTitle+Keys.ErrSeparator+err+Keys.NewLine+ridic .Params .GetString (Keys.Errors));
			}
			else
			{
				r9XX.SetValue(this, ridic, Keys.Errors);
			}

			r9XX .UserSet (this ,user );
			// Co-users come from useriscoworks, loaded once in MakeReport.
			r9XX .CoUsersSet (this ,kont ,useriscoworks ,Keys.CoUsers);
		}
		/// <summary>
		/// The name checks are separate ifs, not else-ifs, so every branch whose key matches the
		/// item runs. Driver, Data, Car, Trailer, Kontrola and Place items raise report events, and
		/// Car and Trailer items also set their scanned flag so that the next UpdateReport reloads
		/// that record.
		/// </summary>
		override public void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if(item.Name==Keys.Driver1 
				|| item.Name==Keys.Driver2 
				|| item.Name==Keys.Driver3 
				|| item.Name==Keys.Driver4)
			{
				DoReportEvent(Keys.EventDriver,null);
			}
			if(item.Name==Keys.Data1 
				|| item.Name==Keys.Data2 
				|| item.Name==Keys.Data3 
				|| item.Name==Keys.Data4)
			{
				DoReportEvent (Keys.EventData ,null );
			}
			if(item.Name==Keys.Car1 
				|| item.Name==Keys.Car2 
				|| item.Name==Keys.Car3 
				|| item.Name==Keys.Car4 
				|| item.Name==Keys.Car5 
				|| item.Name==Keys.Car6 )
			{
				DoReportEvent (Keys.EventCar ,null );
				isScannedCar=true;
			}
			if(item.Name==Keys.Trailer1 
				|| item.Name==Keys.Trailer2 
				|| item.Name==Keys.Trailer3 
				|| item.Name==Keys.Trailer4 
				|| item.Name==Keys.Trailer5 
				|| item.Name==Keys.Trailer6 )
			{
				DoReportEvent (Keys.EventTrailer ,null );
				isScannedPrives=true;
			}

			if(item.Name==Keys.Kontrola )
			{
				DoReportEvent (Keys.EventKontrola ,null );
			}
			if(item.Name==Keys.Place )
			{
				DoReportEvent (Keys.EventPlace ,null );
			}
			// This branch tests item.LockID rather than item.Name, and passes that LockID on as
			// the date key.
			if(item.LockID==Keys.Date )
			{
				r9XX.XDate (kont ,item.LockID  ,rXXX .DateAxios );
			}
			if(item.Name==Keys.DateClear )
			{
				r9XX .XDateClear (kont ,Keys.Date );
			}
			// After the combo edit, only the DopOsobni text puts Keys.Mark on FIR_OSOBY; any other
			// value, an empty one included, marks FIR_ZBOZI and clears FIR_OSOBY.
			if(item.Name==Keys.Transport )
			{
				r9XX.XCombo (kont,item.Name,new string[]{(string)REPLNG.DopOsobni,(string)REPLNG.DopNakladni});
				if(kont.Params.GetString (Keys.Transport)==(string)REPLNG .DopOsobni )
				{
					kont .FIR_OSOBY =Keys.Mark;
					kont .FIR_ZBOZI =Keys.NoMark;
				}
				else
				{
					kont .FIR_ZBOZI =Keys.Mark;
					kont .FIR_OSOBY =Keys.NoMark;
				}
			}
			// Only DopVnitrostatni sets FIR_VNITROSTATNI_BOOL; any other value sets
			// FIR_MEZINARODNI_BOOL, so exactly one of the two is true.
			if(item.Name==Keys.Scope )
			{
				r9XX .XCombo (kont ,item.Name ,new string []{(string)REPLNG .DopVnitrostatni,
																	(string)REPLNG .DopMezinarodni });
				if(kont.Params .GetString(Keys.Scope)==(string)REPLNG .DopVnitrostatni )
				{
					kont .FIR_VNITROSTATNI_BOOL =true;
					kont .FIR_MEZINARODNI_BOOL =false;
				}
				else
				{
					kont .FIR_MEZINARODNI_BOOL =true;
					kont .FIR_VNITROSTATNI_BOOL =false;
				}
			}
			// Only DopVlastni marks FIR_VLASTNI; any other value marks FIR_CIZI, so exactly one of
			// the two holds Keys.Mark.
			if(item.Name==Keys.Ownership )
			{
				r9XX .XCombo (kont ,item.Name ,new string []{(string)REPLNG .DopVlastni,
																	(string)REPLNG .DopCizi });
				if(kont.Params .GetString(Keys.Ownership)==(string)REPLNG .DopVlastni )
				{
					kont .FIR_VLASTNI =Keys.Mark;
					kont .FIR_CIZI =Keys.NoMark;
				}
				else
				{
					kont .FIR_VLASTNI =Keys.NoMark;
					kont .FIR_CIZI =Keys.Mark;
				}
			}
			if(item.Name==Keys.KontText )
			{
				rXXX.XText (kont ,item.Name);
			}
			if(item.Name==Keys.Numeric )
			{
				r9XX.XNumeric (ridic ,item.Name);
			}
			if(item.Name==Keys.Driving )
			{
				// The two choices are passed as a List rather than the string array the other
				// combo calls use.
				r9XX .XCombo (ridic ,item.Name ,new List <string >(  	new string []{(string)REPLNG .strbylo ,
																		(string)REPLNG .strnebylo }  ));
			}
			if(item.Name==Keys.Trailer )
			{
				// The trailer combo gets isScannedPrives by ref, so the next UpdateReport can
				// reload prives.
				r9XX .XComboDB (info ,prives ,item.Name ,  ref isScannedPrives  );
			}

			if(item.Name==Keys.UserName)
			{
				 // User edits get userstore by ref, which the next UpdateReport checks before
				 // calling UpdateUser.
				 rXXX.XTextDB  ( info,user,item.Name,ref userstore);
			}
			// All three car text editors pass isScannedCar by ref, so the next UpdateReport can
			// reload car.
			if(item.Name==Keys.CarText1 )
			{
				rXXX.XTextDB (info ,car ,item.Name ,  ref isScannedCar  );
			}
			if(item.Name==Keys.CarText2 )
			{
				rXXX.XTextDB (info ,car ,item.Name  , ref isScannedCar  );
			}
			if(item.Name==Keys.KontText2  )
			{
				rXXX .XText (kont ,item.Name );
			}
			if(item.Name==Keys.CarText3 )
			{
				rXXX.XTextDB (info ,car ,item.Name  , ref isScannedCar );
			}
			// The edit and delete items both act on Keys.UserNote rather than on the item's own
			// name.
			if(item.Name==Keys.UserNoteEdit )
			{
				rXXX.XTextDB (info ,user ,Keys.UserNote ,ref userstore  );
			}
			if(item.Name==Keys.UserNoteDelete )
			{
				r9XX .ItemDeleteDB (info ,user ,Keys.UserNote ,ref userstore );
			}
			if(item.Name==Keys.CoUsers )
			{
				// Prefills the CoUsersText key on kont with the text GetSTRCoUsers builds from the
				// loaded co-users.
				r9XX .XTextPreFill (kont ,Keys.CoUsersText ,r9XX.GetSTRCoUsers (useriscoworks) );
			}
			if(item.Name==Keys.CoUsersClear )
			{
 				r9XX .CoUsersClear (this ,kont );
			}
			// Check01 to Check42 and Option1 and Option2 each pass their own name as the key on
			// ridic to rXXX.XCheck.
			if(item.Name==Keys.Check01 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check02 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check03 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check04 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check05 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check06 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check07 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check08 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check09 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check10 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check11 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check12 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check13 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check14 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check15 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check16 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check17 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check18 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check19 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check20 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check21 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check22 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check23 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check24 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check25 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check26 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check27 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check28 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check29 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check30 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check31 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check32 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check33 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check34 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check35 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check36 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check37 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check38 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check39 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			// Each NormErr item goes to XCheckErr with the activeNorm left by the last
			// UpdateReport, which can be null.
			if(item.Name==Keys.NormErr1 )
			{
				r9XX .XCheckErr (activeNorm ,ridic  ,item.Name  );

			}
			if(item.Name==Keys.NormErr2 )
			{
				r9XX .XCheckErr (activeNorm ,ridic  ,item.Name  );

			}
			if(item.Name==Keys.NormErr3 )
			{
				r9XX .XCheckErr (activeNorm ,ridic  ,item.Name  );

			}
			if(item.Name==Keys.NormErr4 )
			{
				r9XX .XCheckErr (activeNorm ,ridic  ,item.Name  );

			}
			if(item.Name==Keys.NormErr5 )
			{
				r9XX .XCheckErr (activeNorm ,ridic  ,item.Name  );

			}
			if(item.Name==Keys.Check40 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check41 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Check42 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}

			if(item.Name==Keys.Option1 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.Option2 )
			{
				rXXX .XCheck (ridic ,item.Name );
			}
			if(item.Name==Keys.VehicleDate )
			{
				// Date edit and delete on the car both pass isScannedCar by ref; the delete acts
				// on the VehicleDate key.
				r9XX .XDateDB (info ,car ,item.Name  , ref isScannedCar );
			}

			if(item.Name==Keys.VehicleDateClear )
			{
				r9XX .XDateDBDelete (info,car  ,Keys.VehicleDate  , ref isScannedCar  );
			}
			if(item.Name==Keys.Norms )
			{
				// The combo writes to ridic's ActiveNorm key, not to the Norms key, and offers the
				// list GetNormsList builds from activeNorm and avnsAeltr.
				r9XX .XCombo (ridic ,Keys.ActiveNorm , rXXX .GetNormsList (ReportID , activeNorm ,avnsAeltr ) );
			}

			if(item.Name==Keys.Remark )
			{
				rXXX .XText (ridic ,item.Name);
			}
			if(item.Name==Keys.Errors )
			{
				rXXX .XText (ridic,item.Name);
			}
			if(item.Name==Keys.Note )
			{
				rXXX .XText (ridic,item.Name);
			}
			if(item.Name==Keys.ActPreview )
			{
				// Shows an r934UNKAct report over the same info, kont, ridic and data in a modal
				// preview given a temporary CSV file name; the form is disposed when the dialog
				// closes.
				string fn=bbStorage.TemporaryCSVFile;
				using(frmbbReportPreview frm=
						  new frmbbReportPreview(new r934UNKAct(info ,kont ,ridic ,data ),fn))
                {
					frm.ShowDialog();
				}
			}

			if(item.Name==Keys.Help1)
			{
				rXXX .XHelp (Keys.HelpText1, ref help);
			}	
			if(item.Name==Keys.Help2)
			{
				rXXX .XHelp (Keys.HelpText2, ref help);
			}	
			if(item.Name==Keys.Help3 )
			{
				rXXX .XHelp (Keys.HelpText3, ref help);
			}	
			// Like the Date branch, this matches on LockID and passes it as the help key.
			if(item.LockID==Keys.HelpLock)
			{
				rXXX .XHelp (item.LockID, ref help);
			}			

			// When a help handler left help true, this click skips the redraw and resets the flag;
			// in every other case the click ends by rebuilding both blocks through UpdateReport.
			if(help)
			{
				help=false;
			}
			else
			{
			UpdateReport();
			}
		}
	}
}
