/*
 * Builds an interactive document for one driver check, listing under-limit analysis findings for
 * driving and rest norms, with optional vehicle and trailer blocks and choices of language and UTC
 * or local time. MakeReport stores the check parameters and loads the user, car and trailer
 * records through one database commander. It runs the one-time text setup and then calls
 * UpdateReport. UpdateReport switches the application locale to the stored report language,
 * reloads any changed records, clears the pages and rebuilds every block from the template, then
 * restores the previous locale. ActiveItemClicked turns clicks on active items into parameter
 * changes or report events, then rebuilds through UpdateReport unless a help action set FHelp.
 * User choices persist in FKontrolaRidic.Params under keys prefixed with ReportID.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports;

/// <summary>
/// All state lives in fields that MakeReport fills and ActiveItemClicked updates, so UpdateReport
/// must not run before MakeReport has set FKontrolaRidic, myAppInfo and dataDriver.
/// </summary>
public class r958BODYS :
  milaBexReport
{

	/// <summary>
	/// Replaced by reportparams.DataDriver in MakeReport; UpdateReport reads its Aetr results.
	/// </summary>
	private bbDataIVRidic dataDriver = new bbDataIVRidic();    
  private bbKONTROLA FKontrola;
	private bbKONTROLARIDICI FKontrolaRidic;
	private bbKONTROLAVOZIDLA FCarKontrola;
	private bbKONTROLAVOZIDLA FTrailerKontrola;
	private bbKONTROLAUZIVATEL FUserKontrola;
	/// <summary>
	/// ID of the vehicle that FCarKontrola was loaded for; UpdateReport compares it with
	/// FKontrolaRidic.ID_KVOZIDLO to decide whether to reload. FVesChanged is set when the vehicle
	/// item is clicked and forces one more UpdateCar call.
	/// </summary>
	private long FVes = 0;
	private bool FVesChanged = false;
	/// <summary>
	/// The same pair of ID and change flag for the trailer, compared with ID_KPRIVES.
	/// </summary>
	private long FTrailerID = 0;
	private bool FTrailerChanged = false;
	/// <summary>
	/// rXXX.PrepareNorms fills aetrOdchylky and aetrGroup561. When aetrGroup561 is non-null, the
	/// report lists it alone; otherwise it lists each result in aetrOdchylky under its own heading.
	/// </summary>
	private AetrResults aetrOdchylky = new AetrResults();
	/// <summary>
	/// Set by the first-time setup and by the user text helpers; while it is true, UpdateReport
	/// calls r9XX.UpdateUser to refresh FUserKontrola.
	/// </summary>
	private bool FSmazatTexty = false;
	private bbDBAppInfo myAppInfo;
	private AetrResult aetrGroup561;
	/// <summary>
	/// True when times are shown in UTC and false for local time; passed to rXXX.DateFinal and
	/// Fmt.SetReportInterval.
	/// </summary>
	private bool FConkon = false;
	/// <summary>
	/// Help actions in ActiveItemClicked set this to skip the rebuild for that click; it is reset
	/// to false at the end of every click.
	/// </summary>
	private bool FHelp = false;
	/// <summary>
	/// True when all filtered rows are listed and false when only highlighted rows are;
	/// UpdateReport recomputes it from the ReportID plus strsPodlimitkou parameter.
	/// </summary>
	private bool FVsechny = true;
	public r958BODYS()
  {
    
  }

  /// <summary>
  /// The lng argument is not used; the template is loaded through initLng.
  /// </summary>
  public r958BODYS(bbLng lng)
  {
		initLng();
	}

	/// <summary>
	/// Loads the template from the resource and localizes it for the application locale that is
	/// current at the time of the call.
	/// </summary>
	private void initLng()
  {
		this.Template	= bbReportItemDocument.LoadFromResource(global::Localization.r958BODYS);
    Template.Localize(this.GetType(), null);    
  }

	public override string ReportID
	{
		get
		{
			return logicge.ReportStrings.r958BODYS;
		}

	}

	public override string ReportName
  {
    get
    {
      return (string)REPLNG.r958BODYS;
		}
	}

	public override string ReportDescription
  {
    get
    {
			return logicge.ReportStrings.DescriptionBODYS;
    }
  }

  public override milaBexReportGroupInfo ReportGroup
  {
    get
    {
        return new grpExpired();
    }
  }

	public override string[] WorkGroups
	{
		get
		{
			return new string[] { logicge.ReportStrings.treeBODYS };
		}
	}

	public override Image ReportIcon
  {
    get
    {
        return global::UISupport.Buttons.Report;
    }
  }

  /// <summary>
  /// Only the language equal to strsCS is enabled.
  /// </summary>
  protected override bool LanguageEnabledCode(string language)
  {
		return language == logicge.ReportStrings.strsCS;
	}

	/// <summary>
	/// The four parameter kinds that MakeReport reads from reportparams.
	/// </summary>
	public override milaBexReportParams.ReportParamType[] RequiredParams
  {
    get
    {
      return new milaBexReportParams.ReportParamType[]
      {
				milaBexReportParams.ReportParamType.AppInfo,
        milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici,
        milaBexReportParams.ReportParamType.DataRidic
      };
    }
  }

  /// <summary>
  /// Entry point: stores the parameters, loads the records, then builds the document. The commander
  /// is disposed before UpdateReport runs; later reloads go through myAppInfo.
  /// </summary>
  public override void MakeReport(milaBexReportParams reportparams)
  {
    myAppInfo = reportparams.Info;
    FKontrola = reportparams.Kontrola;
    FKontrolaRidic = reportparams.KontrolaRidici;
    dataDriver = reportparams.DataDriver;

    using (bbDBCommander cmd = myAppInfo.Database.CreateCommander())
    {
      FUserKontrola = r9XX.LoadUser(cmd, FKontrola);
      // LoadCar and LoadTrailer receive FVes and FTrailerID by ref, so they can set the IDs that
      // UpdateReport later compares to detect a changed vehicle or trailer.
      FCarKontrola = r9XX.LoadCar(cmd, FKontrolaRidic, ref FVes);
      FTrailerKontrola = r9XX.LoadTrailer(cmd, FKontrolaRidic, ref FTrailerID);
			// The ReportID plus strsUser parameter marks that the initial texts were already
			// created. Writing strsOne after FirstInitText keeps the setup from running again for
			// the same parameters.
			if (FKontrolaRidic.Params.GetString(ReportID + logicge.ReportStrings.strsUser) == string.Empty)
	  	{
				r9XX.FirstInitText(myAppInfo, FKontrola, FUserKontrola, [logicge.ReportStrings.strsVaz, logicge.ReportStrings.strsRidic], ref FSmazatTexty);
				FKontrolaRidic.Params.SetString(ReportID + logicge.ReportStrings.strsUser, logicge.ReportStrings.strsOne);
			}
		}

    // Loads the template again before the first build.
    initLng();
    UpdateReport();
  }

	/// <summary>
	/// Rebuilds the whole document after MakeReport and after each handled click. The order
	/// matters: the locale is switched before localizing so the texts come out in the chosen
	/// language, records are refreshed before their blocks are written, and the old locale is
	/// restored as the last step.
	/// </summary>
	public void UpdateReport()
	{
	    string locCodeOld = bbApp.Lng.LOC_CODE_CURRENT;
			string locCodeNew = FKontrolaRidic.Params.GetString(ReportID + logicge.ReportStrings.strsLng);
			// An empty stored code keeps the application's current language.
			if (locCodeNew !=  string.Empty)
				bbApp.Lng.LOC_CODE_CURRENT = locCodeNew;
			

			Template.Localize(this.GetType(), null);

		  if (FSmazatTexty)
        r9XX.UpdateUser(myAppInfo, ref FUserKontrola, ref FSmazatTexty);

			// The first call reloads when the check now points to a different vehicle. The second
			// call reloads after the vehicle item was clicked, provided a vehicle is loaded.
			// Either call may update FVes and FVesChanged through ref.
			if (FVes != FKontrolaRidic.ID_KVOZIDLO)
			  r9XX.UpdateCar(myAppInfo, FKontrolaRidic, ref FCarKontrola, ref FVes, ref FVesChanged);

      if (FVesChanged && FCarKontrola != null)
        r9XX.UpdateCar(myAppInfo, FKontrolaRidic, ref FCarKontrola, ref FVes, ref FVesChanged);

			// The same two-step reload for the trailer, using FTrailerID and FTrailerChanged.
			if (FTrailerID != FKontrolaRidic.ID_KPRIVES)
				r9XX.UpdateTrailer(myAppInfo, FKontrolaRidic, ref FTrailerKontrola, ref FTrailerID, ref FTrailerChanged);

			if (FTrailerChanged && FTrailerKontrola != null)
				r9XX.UpdateTrailer(myAppInfo, FKontrolaRidic, ref FTrailerKontrola, ref FTrailerID, ref FTrailerChanged);

			// Clears the previous output; every block below is appended in order, so the sequence
			// of blocks is the page layout.
			Pages.ClearDocument();
			AddBlock(logicge.ReportStrings.strsRE458BODY);

			r9XX.SetValue(this, FUserKontrola, logicge.ReportStrings.strsRidic);

			// jazykove moznosti
			r9XX.UpdateLang(this, locCodeNew, [logicge.ReportStrings.strsCS, logicge.ReportStrings.strsENG, logicge.ReportStrings.strsDE, logicge.ReportStrings.strsIT, logicge.ReportStrings.strsPL, logicge.ReportStrings.strsRU]);

		  // Any non-empty value under ReportID plus strsUTC selects UTC.
		  if(FKontrolaRidic.Params.GetString(ReportID + logicge.ReportStrings.strsUTC) != string.Empty)
        {
	        FConkon = true;
		        SetValue(logicge.ReportStrings.strsCMBrltimereport, logicge.ReportStrings.strsChecked, (string)REPLNG.strUTC);
        }
				else
        {
	        FConkon = false;
	        SetValue(logicge.ReportStrings.strsCMBrltimereport, logicge.ReportStrings.strsChecked, (string)REPLNG.strLOCAL);
        }

		    Fmt.SetReportInterval(this, FKontrolaRidic.CAS_OD, FKontrolaRidic.CAS_DO, locCodeNew, FConkon);

		    r906.UpdateKon(this, FKontrola, FKontrolaRidic, FUserKontrola, FCarKontrola, FTrailerKontrola);

		    // vozidlo
		    if (FCarKontrola != null)
		    {
			    // The vehicle and trailer blocks are added only when a record is loaded.
			    // SelectBlock then returns to the main block so that later values go there.
			    AddBlock(logicge.ReportStrings.strsBodRIDIC_VoziloFromRE485BOD);
			    SetValue(logicge.ReportStrings.strsRSPZRidic, logicge.ReportStrings.strsChecked, FCarKontrola.SPZ);
			    SelectBlock(logicge.ReportStrings.strsRE458BODY);
		    }

		    // privesy
		    if (FTrailerKontrola != null)
		    {
			    AddBlock(logicge.ReportStrings.strsTRAL_VoziloFromRE485BOD);
			    SetValue(logicge.ReportStrings.strsRSPZVaz, logicge.ReportStrings.strsChecked, FTrailerKontrola.SPZ);
			    SelectBlock(logicge.ReportStrings.strsRE458BODY);
		    }

			// Fills aetrGroup561 and aetrOdchylky by ref; the listing below and the norms list in
			// ActiveItemClicked both use them.
			rXXX.PrepareNorms(this, dataDriver, FKontrolaRidic, ref aetrGroup561, ref aetrOdchylky);

			foreach (AetrResultGroup group in dataDriver.Aetr.Results.AetrResultGroups)
			{
				if (group.Group.Name == logicge.ReportStrings.strstreeRidicDD)
					_ = group.GroupResult;
				if (group.Group.Name == logicge.ReportStrings.strstreeRidicEF)
					_ = group.GroupResult;
			}

			r9XX.FootService(this);

			AddBlock(logicge.ReportStrings.strsRE459BRZ);
			// An empty parameter means the checkbox is off, so all rows are listed; any value
			// lists only highlighted rows.
			if (FKontrolaRidic.Params.GetString(ReportID + logicge.ReportStrings.strsPodlimitkou) == string.Empty)
				FVsechny = true;
			else
				FVsechny = false;
			r9XX.SetValue(this, FKontrolaRidic, ReportID + logicge.ReportStrings.strsPodlimitkou);

			// brzy - hlavicka
			AddBlock(logicge.ReportStrings.strsRE459VYNOR);

			bool userKonvec = rXXX.GetBool(FKontrolaRidic.Params.GetString(logicge.ReportStrings.strsVynechatRE));
			bool finalKonvec = rXXX.GetBool(FKontrolaRidic.Params.GetString(logicge.ReportStrings.strsVsechnySoucet));

		  rXXX.GetUserDescription(userKonvec, finalKonvec);
			
			// normalni vypis normy
			if (aetrGroup561 != null)
			{
				// UpraveniChyb first filters the messages to the check interval, then rXXX.Sort
				// orders them by key strsVykaz. A row is written when FVsechny is true or
				// zvyraznitRadek marks it. For example, with the filter on, a driving-time message
				// at Procent 25 is printed and one at 15 is skipped.
				foreach (AetrMessage message in rXXX.Sort(UpraveniChyb(aetrGroup561.Messages, FKontrolaRidic.CAS_OD, FKontrolaRidic.CAS_DO, false), logicge.ReportStrings.strsVykaz, true))
			  {
			    bool zvyrazni = this.zvyraznitRadek(message);
			    if (FVsechny || zvyrazni)
			    {
			      AddBlock(logicge.ReportStrings.strsPodlimitkou);

				    // The period text joins localized labels with strsFmtDate; DateFinal converts
				    // each time according to FConkon before it is formatted with strsDT.
				    SetValue(logicge.ReportStrings.strsRE459VysledekKlici, logicge.ReportStrings.strsChecked, (string)REPLNG.vykazod + logicge.ReportStrings.strsFmtDate + rXXX.DateFinal(message.CAS_OD, FConkon).ToString(logicge.ReportStrings.strsDT) + logicge.ReportStrings.strsFmtDate + (string)REPLNG.vykazdo + logicge.ReportStrings.strsFmtDate + rXXX.DateFinal(message.CAS_DO, FConkon).ToString(logicge.ReportStrings.strsDT));

						// The paragraph part is appended only when Odstavec is non-empty.
						if (message.Odstavec != string.Empty)
				      SetValue(logicge.ReportStrings.strsRE459ojcla, logicge.ReportStrings.strsChecked, (string)REPLNG.clanek + logicge.ReportStrings.strsFmtDate + message.Clanek.ToString() + logicge.ReportStrings.strsFmtDate + (string)REPLNG.odstavec + logicge.ReportStrings.strsFmtDate + message.Odstavec.ToString());
				    else
				      SetValue(logicge.ReportStrings.strsRE459ojcla, logicge.ReportStrings.strsChecked, (string)REPLNG.clanek + logicge.ReportStrings.strsFmtDate + message.Clanek.ToString());
						SetValue(logicge.ReportStrings.strsRE459ojzkon, logicge.ReportStrings.strsChecked, message.Zakon);
				    // Colour is set only for under-limit analysis rows of severity VelmiZavazne
				    // (yellow) or Nejzavaznejsi (red). Rows of any other severity get no colour value.
				    if (message.Type == AetrMessage.AetrMessageType.PodlimitovaAnalyza && message.Zavaznost != AetrMessage.AetrMessageZavaznost.Mirne && message.Zavaznost != AetrMessage.AetrMessageZavaznost.Zavazne)
						{
				      if (message.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
								SetValue(logicge.ReportStrings.strsRE459ojbarva, logicge.ReportStrings.strsChecked, logicge.ReportStrings.strsBarvaZlutou);

				      if (message.Zavaznost == AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
								SetValue(logicge.ReportStrings.strsRE459ojbarva, logicge.ReportStrings.strsChecked, logicge.ReportStrings.strsBarvaCervenou);
				    }

				    // hlaska neplati, nebo ano
						if (message is n_561_msg_PrekrocenaDobaMeziTOD || message is n_AETR_msg_PrekrocenaDobaMeziTOD)
				    {
				      if(FKontrolaRidic.Params.GetString(logicge.ReportStrings.strsLength) != string.Empty)
				      {
				        string text = rXXX.GetMessage(this, message, rXXX.FillLengthMess(message), locCodeNew);
				        SetValue(logicge.ReportStrings.strsRE459ojpopis, logicge.ReportStrings.strsChecked, text);
				      }
				      else
				      {
				        SetValue(logicge.ReportStrings.strsRE459ojpopis, logicge.ReportStrings.strsChecked, message.Text);
				      }
				    }
				    else
				    {
				        SetValue(logicge.ReportStrings.strsRE459ojpopis, logicge.ReportStrings.strsChecked, message.Text);
				    }

				    SetValue(logicge.ReportStrings.strsRE459poprocatext, logicge.ReportStrings.strsChecked, message.Procent_STR);
				    SetValue(logicge.ReportStrings.strsRE459ojinterpretace, logicge.ReportStrings.strsChecked, rJustMethods(message));
				    // Highlighted rows also get red text in the percent and interpretation fields,
				    // on top of any severity colour.
				    if (zvyrazni)
				    {
				      SetValue(logicge.ReportStrings.strsRE459poprocatext, logicge.ReportStrings.strsSetColor, Color.Red);
				      SetValue(logicge.ReportStrings.strsRE459ojinterpretace, logicge.ReportStrings.strsSetColor, Color.Red);
				    }
			    }
			  }
			}
			else
			{
			  // Without aetrGroup561, each result gets a heading with its norm description,
			  // followed by its messages formatted like the rows above.
			  foreach(AetrResult result in aetrOdchylky)
			  {
			    AddBlock(logicge.ReportStrings.strsRE459SKUP);
			    SetValue(logicge.ReportStrings.strsRE459voskp, logicge.ReportStrings.strsChecked, result.Norma.Description);

			    foreach (AetrMessage message in rXXX.Sort(UpraveniChyb(result.Messages, FKontrolaRidic.CAS_OD, FKontrolaRidic.CAS_DO, false), logicge.ReportStrings.strsVykaz, true))
                {
                  bool zvyrazni = zvyraznitRadek(message);
                  // This branch reads the ReportID plus strsPodlimitkou parameter through
                  // rXXX.GetBool; a row is written when that is false or the message is
                  // highlighted.
                  if (!rXXX.GetBool(FKontrolaRidic.Params.GetString(ReportID + logicge.ReportStrings.strsPodlimitkou)) || zvyraznitRadek(message))
                  {
                    AddBlock(logicge.ReportStrings.strsPodlimitkou);

                    SetValue(logicge.ReportStrings.strsRE459VysledekKlici, logicge.ReportStrings.strsChecked, (string)REPLNG.vykazod + logicge.ReportStrings.strsFmtDate + rXXX.DateFinal(message.CAS_OD, FConkon).ToString(logicge.ReportStrings.strsDT) + logicge.ReportStrings.strsFmtDate + (string)REPLNG.vykazdo + logicge.ReportStrings.strsFmtDate + rXXX.DateFinal(message.CAS_DO, FConkon).ToString(logicge.ReportStrings.strsDT));

                    if (message.Odstavec != string.Empty)
                      SetValue(logicge.ReportStrings.strsRE459ojcla, logicge.ReportStrings.strsChecked, (string)REPLNG.clanek + logicge.ReportStrings.strsFmtDate + message.Clanek.ToString() + logicge.ReportStrings.strsFmtDate + (string)REPLNG.odstavec + logicge.ReportStrings.strsFmtDate + message.Odstavec.ToString());
                    else
                      SetValue(logicge.ReportStrings.strsRE459ojcla, logicge.ReportStrings.strsChecked, (string)REPLNG.clanek + logicge.ReportStrings.strsFmtDate + message.Clanek.ToString());
                    SetValue(logicge.ReportStrings.strsRE459ojzkon, logicge.ReportStrings.strsChecked, message.Zakon);
                    if (message.Type == AetrMessage.AetrMessageType.PodlimitovaAnalyza && message.Zavaznost != AetrMessage.AetrMessageZavaznost.Mirne && message.Zavaznost != AetrMessage.AetrMessageZavaznost.Zavazne)
						{
                      if (message.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
								SetValue(logicge.ReportStrings.strsRE459ojbarva, logicge.ReportStrings.strsChecked, logicge.ReportStrings.strsBarvaZlutou);

                      if (message.Zavaznost == AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
								SetValue(logicge.ReportStrings.strsRE459ojbarva, logicge.ReportStrings.strsChecked, logicge.ReportStrings.strsBarvaCervenou);
                    }

                    if (message is n_561_msg_PrekrocenaDobaMeziTOD || message is n_AETR_msg_PrekrocenaDobaMeziTOD)
                    {
                      if(FKontrolaRidic.Params.GetString(logicge.ReportStrings.strsLength) != string.Empty)
                      {
                        string text = rXXX.GetMessage(this, message, rXXX.FillLengthMess(message), locCodeNew);
                        SetValue(logicge.ReportStrings.strsRE459ojpopis, logicge.ReportStrings.strsChecked, text);
                      }
                      else
                      {
                        SetValue(logicge.ReportStrings.strsRE459ojpopis, logicge.ReportStrings.strsChecked, message.Text);
                      }
                    }
                    else
                    {
                        SetValue(logicge.ReportStrings.strsRE459ojpopis, logicge.ReportStrings.strsChecked, message.Text);
                    }

                    SetValue(logicge.ReportStrings.strsRE459poprocatext, logicge.ReportStrings.strsChecked, message.Procent_STR);
                    SetValue(logicge.ReportStrings.strsRE459ojinterpretace, logicge.ReportStrings.strsChecked, rJustMethods(message));
                    if (zvyrazni)
                    {
                      SetValue(logicge.ReportStrings.strsRE459poprocatext, logicge.ReportStrings.strsSetColor, Color.Red);
                      SetValue(logicge.ReportStrings.strsRE459ojinterpretace, logicge.ReportStrings.strsSetColor, Color.Red);
                    }
                  }
                }
			  }
			}
			// brzy - paticka
			AddBlock(logicge.ReportStrings.blkRE458STYL);
			// Restores the locale saved at the start so other parts of the application keep their
			// language.
			bbApp.Lng.LOC_CODE_CURRENT = locCodeOld;
	}

  /// <summary>
  /// Keeps only messages that overlap the open interval between cas_od and cas_do, are printable,
  /// have Procent above zero and are under-limit analysis results, in their source order. For
  /// example, with an interval from 06:00 to 18:00, a message from 04:00 to 06:00 is dropped
  /// because CAS_DO must be strictly later than cas_od, while one from 17:00 to 19:00 is kept.
  /// </summary>
  private AetrMessages UpraveniChyb(AetrMessages source, DateTime cas_od, DateTime cas_do, bool vsiwork)
  {
    AetrMessages upravene = new AetrMessages();

    foreach (AetrMessage message in source)
    {
      if (message.CAS_DO > cas_od && message.CAS_OD < cas_do && message.Printable && message.Procent > 0 && message.Type == AetrMessage.AetrMessageType.PodlimitovaAnalyza)
      {
          upravene.Add(message);
      }
    }
    return upravene;
  }

	/// <summary>
	/// True only for the listed driving-time and rest-time message types, in both the 561 and AETR
	/// forms, with a Procent of at least 20. A Procent of 20 is highlighted and 19 is not; any
	/// other message type never is.
	/// </summary>
	private bool zvyraznitRadek(AetrMessage message)
  {
    if (message is n_561_msg_NedodrzeniPrestavkyVRizeni || message is n_AETR_msg_NedodrzeniPrestavkyVRizeni || message is n_561_msg_DobaRizeniDelsiJak10Hodin || message is n_AETR_msg_DobaRizeniDelsiJak10Hodin || message is n_561_msg_DobaRizeniProdlouzenaNad9Hodin || message is n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin || message is n_561_msg_DobaRizeniVTydnuViceNez56Hodin || message is n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin || message is n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin || message is n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin || message is n_561_msg_DobaOdpocinkuPod11Hodin || message is n_AETR_msg_DobaOdpocinkuPod11Hodin || message is n_561_msg_DobaOdpocinkuPod9Hodin || message is n_AETR_msg_DobaOdpocinkuPod9Hodin || message is n_561_msg_DobaOdpocinku30Pod9Hodin || message is n_AETR_msg_DobaOdpocinku30Pod9Hodin || message is n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna || message is n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna)
    {
      if (message.Procent >= 20)
        return true;
    }

    return false;
  }

  /// <summary>
  /// Returns empty for Procent -1. The listed driving-time types (the 561, AETR, 589 MHD and CZ13
  /// MHD forms) get REPLNG.strdobarizeniprekrocena, and every other message gets
  /// REPLNG.strdobaodpocinkuzkracena. UpraveniChyb keeps only messages with Procent above zero, so
  /// the -1 case does not reach rows built in UpdateReport.
  /// </summary>
  private string rJustMethods(AetrMessage message)
  {
    if (message.Procent == -1)
      return string.Empty;
    if (message is n_561_msg_NedodrzeniPrestavkyVRizeni || message is n_561_msg_DobaRizeniProdlouzenaNad9Hodin || message is n_561_msg_DobaRizeniDelsiJak10Hodin || message is n_561_msg_DobaRizeniVTydnuViceNez56Hodin || message is n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin || message is n_AETR_msg_NedodrzeniPrestavkyVRizeni || message is n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin || message is n_AETR_msg_DobaRizeniDelsiJak10Hodin || message is n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin || message is n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin || message is n_589_MHD_msg_DobaRizeniDelsiJak10Hodin || message is n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin || message is n_589_MHD_msg_NedodrzeniPrestavkyVRizeni || message is n_CZ13_MHD_msg_NedodrzeniPrestavkyVRizeni || message is n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna || message is n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna)
      return (string)REPLNG.strdobarizeniprekrocena;
    return (string)REPLNG.strdobaodpocinkuzkracena;
  }

	/// <summary>
	/// Supplies an image only for the strsRE459RESLOG item and returns null for any other name.
	/// </summary>
	public override Image GetImage(string name)
  {
    if (name == logicge.ReportStrings.strsRE459RESLOG)
      return global::UISupport.Buttons.UK;

    return null;
  }

	/// <summary>
	/// The checks are separate ifs, so one item can match more than one of them. After all checks
	/// the report is rebuilt unless a help action set FHelp, and FHelp is then cleared for the next
	/// click.
	/// </summary>
	public override void ActiveItemClicked(bbReportItem item, object userParams)
  {
    // Items locked to strsLng carry a language code in their name, and that code is stored as the
    // report language.
    if (item.LockID == logicge.ReportStrings.strsLng)
    {
      r9XX.XLang(FKontrolaRidic, ReportID + logicge.ReportStrings.strsLng, item.Name);
    }

    // Clearing the stored language makes UpdateReport keep the application's current locale.
    if (item.Name == logicge.ReportStrings.strsShowAll)
    {
      r9XX.XLang(FKontrolaRidic, ReportID + logicge.ReportStrings.strsLng, string.Empty);
    }

    if (item.Name == logicge.ReportStrings.strsrRE458CANCEL)
      DoReportEvent(logicge.ReportStrings.strsrRE458UNLOCK, null);

    if (item.Name == logicge.ReportStrings.strsRSHelp)
      DoReportEvent(logicge.ReportStrings.strsrRE458CLOSE, null);

    if (item.Name == logicge.ReportStrings.strsRSBack)
      DoReportEvent(logicge.ReportStrings.strsrRE458BACK, null);

    // Besides raising the event, the flag makes the next UpdateReport reload the vehicle through
    // UpdateCar.
    if (item.Name == logicge.ReportStrings.strsRSPZRidic)
		{
      DoReportEvent(logicge.ReportStrings.strsrRE458CAR, null);
			this.FVesChanged = true;
		}

    if (item.Name == logicge.ReportStrings.strsRSPZVaz)
		{
      DoReportEvent(logicge.ReportStrings.strsrRE458TRAILER, null);
			this.FTrailerChanged = true;
		}

    if (item.Name == ReportID + logicge.ReportStrings.strsPodlimitkou)
    {
	    rXXX.XCheck(FKontrolaRidic, item.Name);
    }

    if (item.Name == logicge.ReportStrings.strsCMBrltimereport)
    {
	    r9XX.XComboUTC(FKontrolaRidic, ReportID);
    }

	if (item.Name == logicge.ReportStrings.strsCB_HELP)
	{
		rXXX.XSet([logicge.ReportStrings.strsEventHelp], ref FHelp);
	}

    if (item.Name == logicge.ReportStrings.strsGroupByResult)
    {
	    rXXX.XGroupResult(ReportID, FKontrolaRidic);
    }

    if (item.Name == logicge.ReportStrings.strsDrobnostORidice)
    {
				// Offers the norms from aetrGroup561 or aetrOdchylky, so it depends on
				// UpdateReport having run PrepareNorms.
				r9XX.XCombo(FKontrolaRidic, ReportID + logicge.ReportStrings.strsORidici, rXXX.GetNormsList(ReportID, aetrGroup561, aetrOdchylky));
    }

    // These text actions can set FSmazatTexty, which makes the following UpdateReport refresh
    // FUserKontrola.
    if (item.Name == logicge.ReportStrings.strsBRUser)
    {
      rXXX.XTextDB(myAppInfo, FUserKontrola, logicge.ReportStrings.strsVaz, ref FSmazatTexty);
		}

    if (item.Name == logicge.ReportStrings.strsBRSmazatText)
    {
      r9XX.ItemDeleteDB(myAppInfo, FUserKontrola, logicge.ReportStrings.strsVaz, ref FSmazatTexty);
    }

    if (item.Name == logicge.ReportStrings.strsRidic)
    {
	    rXXX.XTextDB(myAppInfo, FUserKontrola, logicge.ReportStrings.strsRidic, ref FSmazatTexty);
    }

    if (item.Name == logicge.ReportStrings.strsMultiline)
    {
	    rXXX.XText(FKontrolaRidic, item.Name);
    }

    if (item.Name == logicge.ReportStrings.strsHelp)
			rXXX.XHelp(logicge.ReportStrings.strsBODYS, ref FHelp);

    if (item.Name == logicge.ReportStrings.strsRE459BRSaveAs)
			rXXX.XHelp(item.Name, ref FHelp);

		// A help action suppresses the rebuild for this click only.
		if(!FHelp)
			UpdateReport();

		FHelp = false;
	}
}
