/*
 * Builds a one-block report for a single driver within a control. Its fields are filled from the
 * control record, the driver record, the vehicle linked to that driver and a per-user text store.
 * MakeReport captures the parameters, loads the user and vehicle data through one database
 * commander and seeds default user texts once per driver. It then loads the template and renders
 * through UpdateReport. Each click on an active item goes through ActiveItemClicked, which edits
 * driver parameters, raises report events or shows messages, then calls UpdateReport so the page
 * is rebuilt from the instance fields. The change flags and cached vehicle id therefore carry over
 * from one click to the next.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.App;
using System;
using System.Text;


namespace lornerex.Welmerio.Reports
{
     public class r1061PK13 : milaBexReport
     {
		/// <summary>
		/// Assigned from the report parameters in MakeReport and read later without null checks,
		/// apart from ridic in SetDriverValues, so MakeReport must run before UpdateReport or
		/// ActiveItemClicked.
		/// </summary>
		bbKONTROLA kontrola;     
		bbDBAppInfo appInfo;
		bbKONTROLARIDICI ridic;
		bbKONTROLAVOZIDLA kontrolaVozidla;
		bbKONTROLAUZIVATEL uzivatel;
		/// <summary>
		/// Created as empty objects so they are non-null until a load replaces them; UpdateReport
		/// puts a fresh empty vozidlo back when the control vehicle becomes null.
		/// </summary>
		bbVOZIDLO vozidlo = new bbVOZIDLO();
		bbFIRMA firma = new bbFIRMA();
		
		/// <summary>
		/// Dirty flags handed by ref to the helpers: a true uzivatelChanged makes the next
		/// UpdateReport call UpdateUser, and a true vozidloChanged makes it call UpdateCar when a
		/// control vehicle exists. jinyProvozovatel records whether the last render found the
		/// vehicle owned by a company other than the control's.
		/// </summary>
		Boolean vozidloChanged = false;
        Boolean uzivatelChanged = false;
        Boolean jinyProvozovatel = false;
        /// <summary>
        /// Id of the driver-vehicle link that kontrolaVozidla was loaded for; LoadCar and UpdateCar
        /// update it by ref, and UpdateReport compares it with ridic.ID_KVOZIDLO to detect a
        /// relink.
        /// </summary>
        Int64 idKVozidlo = 0;

          /// <summary>
          /// Leaves Template unset; MakeReport loads it before rendering.
          /// </summary>
          public r1061PK13()
          {
          }

          /// <summary>
          /// Loads the template at construction so the instance has one before MakeReport, which
          /// loads it again.
          /// </summary>
          public r1061PK13(bbLng lng)
          {
              this.LoadTemplate();
          }

          /// <summary>
          /// Reads the layout from an embedded resource and localizes it against this type; each
          /// call replaces the previous Template.
          /// </summary>
          void LoadTemplate()
          {
              Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춧());
              Template.Localize(GetType(), null);
          }

          public override string ReportID
          {
               get { return a.bm.춘췱(); }
          }

          public override string ReportName
          {
               get { return a.bm.춘췏(); }
          }


          public override string ReportDescription
          {
               get { return a.bm.춘츅(); }
          }



          public override milaBexReportGroupInfo ReportGroup
          {
                get { return new grpPCR(); }
          }

          public override string[] WorkGroups
          {
              get
              {
                  return new string[] { a.bm.췉춰() };
              }
          }

          public override System.Drawing.Image ReportIcon
          {
              get { return global::춧.춌.춆(); }
          }

        /// <summary>
        /// Only one language code is accepted; the report is disabled for every other language.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == a.bm.췳춟(); }

        /// <summary>
        /// Exactly the three inputs MakeReport reads: app info for database access, the control and
        /// the driver within it.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
          {
               get { return new milaBexReportParams.ReportParamType[] { 
						milaBexReportParams.ReportParamType.AppInfo, 
                        milaBexReportParams.ReportParamType.Kontrola, 
                        milaBexReportParams.ReportParamType.KontrolaRidici }; }
          }

          public override void MakeReport(milaBexReportParams reportparams)
          {
                this.appInfo = reportparams.Info;
                this.kontrola = reportparams.Kontrola;
                this.ridic = reportparams.KontrolaRidici;

                // One commander serves all three loads and is disposed before rendering; LoadCar
                // also sets idKVozidlo by ref, so the first UpdateReport sees the cached vehicle
                // as current.
                using (var c = this.appInfo.Database.CreateCommander())
                {
                    uzivatel = r9XX.LoadUser(c, kontrola);
                    kontrolaVozidla = r9XX.LoadCar(c, ridic, ref idKVozidlo);

                    // With no control vehicle, vozidlo stays the empty object from its
                    // declaration.
                    if (kontrolaVozidla != null)
                    {
                        vozidlo = bbVOZIDLO.LoadByID(c,kontrolaVozidla.ID_VOZIDLA);
                    }
                }

                // A per-report marker in the driver's parameters: empty means this report was
                // never initialised for this driver, so the default user texts are seeded and the
                // marker is written, and later runs skip this block. FirstInitText may raise
                // uzivatelChanged, which UpdateReport then persists.
                if (ridic.Params.GetString(this.ReportID + a.bm.춲췦()) == String.Empty)
                {
                    r9XX.FirstInitText(appInfo, kontrola, uzivatel, new[] { a.bm.췵춎(), a.bm.췵췌(), a.bm.췗춦() }, ref uzivatelChanged);
                    ridic.Params.SetString(this.ReportID + a.bm.춲췦(),a.bm.춐());
                }

                // Reloaded after the data is ready so rendering starts from a fresh template.
                this.LoadTemplate();
                this.UpdateReport();
          }


          /// <summary>
          /// Order matters: pending user and vehicle changes are saved and the vehicle is reloaded
          /// before the page is cleared and refilled, so the fields show the current data.
          /// </summary>
          public void UpdateReport()
          {
              if (uzivatelChanged)
              {

                  r9XX.UpdateUser(appInfo, ref uzivatel, ref uzivatelChanged);
                      
              }

              // The driver now points at a different vehicle link than the cached one, for example
              // cached 15 and driver 22, so UpdateCar reloads by ref; if no control vehicle
              // results, vozidlo is reset so the old vehicle's data is not shown.
              if (idKVozidlo != ridic.ID_KVOZIDLO )
              {
                  r9XX.UpdateCar(appInfo, ridic, ref kontrolaVozidla, ref vozidlo, ref idKVozidlo, ref vozidloChanged);
                  if (kontrolaVozidla == null)
                  {
                      vozidlo = new bbVOZIDLO();
                  }
              }

              // Vehicle edits flagged by a click are saved only while a control vehicle exists.
              if (vozidloChanged == true && kontrolaVozidla != null)
              {
                  r9XX.UpdateCar(appInfo, ridic, ref kontrolaVozidla, ref vozidlo, ref idKVozidlo, ref vozidloChanged);
              }

              // Clearing first keeps each render from adding a second copy of the block.
              this.Pages.ClearDocument();


              this.AddBlock(a.bm.췎춞());


              this.SetControlValues();
              this.SetDriverValues();

              // A driver parameter toggles two template items between black and transparent,
              // showing or hiding them without removing them from the layout.
              if(ridic.Params.GetString(a.bm.춘축()) == a.bm.춐())
              {
                  this.SetValue(a.bm.춘췾(), a.bm.춺췹(), System.Drawing.Color.Black);
                  this.SetValue(a.bm.춘췍(), a.bm.춺췹(), System.Drawing.Color.Black);
              }
              else
              {
                  this.SetValue(a.bm.춘췾(), a.bm.춺췹(), System.Drawing.Color.Transparent);
                  this.SetValue(a.bm.춘췍(), a.bm.춺췹(), System.Drawing.Color.Transparent);
              }
          }


          /// <summary>
          /// Fills the control-level fields: operator, amount, text items, place, time, a second
          /// date, one more text and the user fields.
          /// </summary>
          void SetControlValues()
          {

              rXXX.SetValue(this, ridic, a.bm.췵췂());

              // Without a vehicle the operator is the control's own company, and a boolean
              // property on one item is set false.
              if (kontrolaVozidla == null)
              {
                  this.SetValue(a.bm.춺춒(), a.bm.췊(), false);
                  var strprovozovatel = new StringBuilder();
                  // The five address parts are joined into one string in the order name, country,
                  // postcode, city, street.
                  strprovozovatel.Append(Fmt.TextOddCarkou(new string[] {
                     kontrola.FRM_NAZEV,
                     kontrola.FRM_STAT_STR,
                     kontrola.FRM_PSC,
                     kontrola.FRM_MESTO,
                     kontrola.FRM_ULICE}));
                  this.SetValue(a.bm.춲춉(), a.bm.췥(), strprovozovatel.ToString());
              }
              else
              {

                  this.SetValue(a.bm.춺춒(), a.bm.췊(), true);

                  var strprovozovatel = new StringBuilder();

                  // ID_FIRMY 0 means the vehicle has no company of its own. For example, vehicle
                  // company 7 against control company 3 loads company 7 and shows its address,
                  // while 3 against 3, or 0, falls back to the control's company.
                  if (vozidlo.ID_FIRMY != 0 && vozidlo.ID_FIRMY != kontrola.ID_FIRMY)
                  {
                      jinyProvozovatel = true;

                      // A new commander is opened because the one from MakeReport has already been
                      // disposed.
                      using (var c = this.appInfo.Database.CreateCommander())
                      {
                          firma = bbFIRMA.LoadByID(c, vozidlo.ID_FIRMY);

                          strprovozovatel.Append(Fmt.TextOddCarkou(new string[] {
                             firma.NAZEV,
                             firma.STR_STAT,
                             firma.PSC,
                             firma.MESTO,
                             firma.ULICE}));
                      }
                      this.SetValue(a.bm.춲춉(), a.bm.췊(), false);
                  }
                  else
                  {
                      jinyProvozovatel = false;
                      strprovozovatel.Append(Fmt.TextOddCarkou(new string[] {
                         kontrola.FRM_NAZEV,
                         kontrola.FRM_STAT_STR,
                         kontrola.FRM_PSC,
                         kontrola.FRM_MESTO,
                         kontrola.FRM_ULICE}));
                  }

                  
                  this.SetValue(a.bm.춲춉(), a.bm.췥(), strprovozovatel.ToString());
              }


              // A zero amount is shown as an empty field rather than as 0.
              if (ridic.Params.GetDouble(a.bm.췕춝()) != 0)
              {
                  rXXX.SetValueDouble(this, ridic, a.bm.췕춝(), a.bm.췕춢());
              }
              else
              {
                  this.SetValue(a.bm.췕춝(), a.bm.췥(), string.Empty);
              }

              rXXX.SetValue(this, ridic, a.bm.췵췝());
              rXXX.SetValue(this, ridic, a.bm.췵췘());

              this.SetValue(a.bm.췵췸(), a.bm.췥(), kontrola.MISTO_KONTROLY);


              // DateTime.MinValue marks the driver time as unset: the control's own time,
              // converted to local, fills both fields and a boolean on a companion item is
              // cleared. Once the driver has its own time, that value is shown and the companion
              // is set true.
              if (ridic.Params.GetDateTime(a.bm.췵춲()) == DateTime.MinValue)
              {

                  this.SetValue(a.bm.췵춯(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToString(a.bm.췰()));
                  this.SetValue(a.bm.췵춲(), a.bm.췥(), kontrola.CAS.ToLocalTime().ToString(a.bm.췎()));
                  this.SetValue(a.bm.춻(), a.bm.췊(), false);
              }
              else 
              {
                  this.SetValue(a.bm.췵춯(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵춲()).ToString(a.bm.췰()));
                  this.SetValue(a.bm.췵춲(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵춲()).ToString(a.bm.췎()));
                  this.SetValue(a.bm.춻(), a.bm.췊(), true);
              }

              // The second date is shown only when set; otherwise the field is blank and its
              // companion boolean is false.
              if (ridic.Params.GetDateTime(a.bm.췵췉()) == DateTime.MinValue)
              {
                  this.SetValue(a.bm.췵췉(), a.bm.췥(), string.Empty);
                  this.SetValue(a.bm.췵췞(), a.bm.췊(), false);
              }
              else
              {
                  this.SetValue(a.bm.췵췉(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵췉()).ToString(a.bm.췰()));
                  this.SetValue(a.bm.췵췞(), a.bm.췊(), true);
              }

              this.SetValue(a.bm.췵춎(), a.bm.췥(), ridic.Params.GetString(a.bm.췵춎()));


              // User-specific fields are filled last, from the uzivatel record that UpdateUser may
              // have just refreshed.
              r9XX.UserSet(this, uzivatel);


          }



          /// <summary>
          /// When ridic is null, every driver field is blanked and the document-type boolean is set
          /// false.
          /// </summary>
          void SetDriverValues()
          {
              if (ridic != null)
              {
                  this.SetValue(a.bm.춺춟(), a.bm.췥(), ridic.STR_RIDIC);
                  r9XX.SetValueTable(this, a.bm.춲췴(), new[] { ridic.MESTO, ridic.PSC, ridic.ULICE });
                  r9XX.SetValueTable(this, a.bm.춲췋(), ridic.DATNAROZ);
                  r9XX.SetValueTable(this, a.bm.춲췫(), ridic.STR_STAT);

                  // The document number shows the first non-null of the ID card number and the
                  // passport number.
                  r9XX.SetValueTableFirstNotNull(this, a.bm.췵췯(), new[] { ridic.CISLO_OP, ridic.CISLOPASU });

                  // The document-type label follows the same precedence, with the ID card number
                  // winning over the passport number. For example, an empty CISLO_OP with a set
                  // CISLOPASU picks the second label; when both are empty the label is blank and
                  // its boolean is set true.
                  if (ridic.CISLO_OP != string.Empty)
                  {
                      this.SetValue(a.bm.췵춠(), a.bm.췥(), a.bm.췵춏());
                  }
                  else if (ridic.CISLOPASU != string.Empty)
                  {
                       this.SetValue(a.bm.췵춠(), a.bm.췥(), a.bm.췵춱());
                  }
                  else
                  {
                       this.SetValue(a.bm.췵춠(), a.bm.췥(), string.Empty);
                       this.SetValue(a.bm.췵춠(), a.bm.췊(), true);
                  }
              }else{
                    this.SetValue(a.bm.춺춟(), a.bm.췥(), string.Empty);
                    this.SetValue(a.bm.춲췴(), a.bm.췥(), string.Empty);
                    this.SetValue(a.bm.춲췋(), a.bm.췥(), string.Empty);
                    this.SetValue(a.bm.춲췫(), a.bm.췥(), string.Empty);
                    this.SetValue(a.bm.췵춠(), a.bm.췥(), string.Empty);
                    this.SetValue(a.bm.췵춠(), a.bm.췊(), false);
              }
          }


	      /// <summary>
	      /// Every check is an independent if, so an item matching several names triggers each
	      /// matching branch. The method always ends with UpdateReport, which persists any flags
	      /// the handlers raised and redraws the page.
	      /// </summary>
	      public override void ActiveItemClicked(bbReportItem item, object userParams)
          {
	
              // A click on any driver field raises one event so the host can edit the driver.
              if (item.Name == a.bm.춺춟() || item.Name == a.bm.춲췋() || item.Name == a.bm.춲췴()
                   || item.Name == a.bm.춲췫() || item.Name == a.bm.췵췯() || item.Name == a.bm.췵춠())
              {
                  this.DoReportEvent(a.bm.춯췐(), null);
              }

              if (item.Name == a.bm.춲춉())
              {
                  this.DoReportEvent(a.bm.춯충(), null);
              }

              if (item.Name == a.bm.췵췸())
              {
                  this.DoReportEvent(a.bm.춯춋(), null);
              }

              if (item.Name == a.bm.춺췕())
              {
                  this.DoReportEvent(a.bm.춯췀());
              }

              // Text items edited through rXXX write into ridic.Params; the new value appears
              // after the closing UpdateReport.
              if (item.Name == a.bm.췵췂())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.췕춝())
              {
                  rXXX.XTextToDouble(ridic, item.Name);
              }

              if (item.Name == a.bm.췕춍())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.췵췝())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.췵췘())
              {
                  rXXX.XText(ridic, item.Name);
              }

              // Three option items each store a different fixed value under the same driver
              // parameter key, so they act as one choice among three.
              if (item.Name == a.bm.췵출())
              {
                  ridic.Params.SetString(a.bm.췵췘(), a.bm.췵췕());
              }

              if (item.Name == a.bm.췵츀())
              {
                  ridic.Params.SetString(a.bm.췵췘(), a.bm.췵춇());
              }

              if (item.Name == a.bm.췵췚())
              {
                  ridic.Params.SetString(a.bm.췵췘(), a.bm.췵춾());
              }

              if (item.Name == a.bm.췵춛())
              {
                  lornerex.Welmerio.Forms.TG_MESSAGE.Show(a.bm.췵츂(), a.bm.췵췒(), a.bm.췧췸());
              }

              if (item.Name == a.bm.췵춊())
              {
                  lornerex.Welmerio.Forms.TG_MESSAGE.Show(a.bm.췵췲(), a.bm.췵춈(), a.bm.췧췸());
              }

              if (item.Name == a.bm.췵춑())
              {
                  lornerex.Welmerio.Forms.TG_MESSAGE.Show(a.bm.췵춞(), a.bm.췵충(), a.bm.췧췸());
              }

              // The flag is written to the control vehicle's parameters before the prompt,
              // whatever the answer. Only on Ok is the event raised and vozidloChanged set, so
              // UpdateReport saves the vehicle.
              if (item.Name == a.bm.춺춒())
              {
                  kontrolaVozidla.Params.SetString(a.bm.춏춧(), a.bm.춐());

                  if (lornerex.Welmerio.Forms.TG_MESSAGE.Show(a.bm.춏춞(), a.bm.춏충(), a.bm.춫췌(), a.bm.춫춚()) == TG_MESSAGE.TG_MESSAGE_RESULT.Ok)
                  {
                      DoReportEvent(a.bm.춤췸());
                      vozidloChanged = true;
                  }
              }

              // One item stamps the first time with now, items sharing its LockID open the date
              // editor, and the clear item resets it to unset.
              if (item.Name == a.bm.춯춦())
              {
                  ridic.Params.SetDateTime(a.bm.췵춲(), DateTime.Now);
              }

              // Matching on LockID rather than Name lets every item that carries that lock open
              // the same date editor.
              if (item.LockID == a.bm.췵춲())
              {
                  rXXX.XDate(ridic, a.bm.췵춲(), a.bm.췧췅());
              }

              if (item.Name == a.bm.춻())
              {
                  rXXX.XDateClear(ridic, a.bm.췵춲());
              }

              if (item.Name == a.bm.췵췐())
              {
                  ridic.Params.SetDateTime(a.bm.췵췉(), DateTime.Now);
              }

              if (item.LockID == a.bm.췵췉())
              {
                  rXXX.XDate(ridic, a.bm.췵췉(), a.bm.춧());
              }

              if (item.Name == a.bm.췵췞())
              {
                  rXXX.XDateClear(ridic, a.bm.췵췉());
              }

              if (item.Name == a.bm.췵췻())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.췵춎())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.춘축())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              // These handlers edit or delete entries of the user record in the database and raise
              // uzivatelChanged by ref, so UpdateReport persists the change.
              if (item.Name == a.bm.췰췕())
              {
                   rXXX.XTextDB(this.appInfo,this.uzivatel,a.bm.췗춦(), ref this.uzivatelChanged);
              }

              if (item.Name == a.bm.췱춻())
              {
                  r9XX.ItemDeleteDB(this.appInfo,this.uzivatel,a.bm.췗춦(), ref this.uzivatelChanged);
              }

              if (item.Name == a.bm.췱췆())
              {
                  rXXX.XTextDB(this.appInfo,this.uzivatel,item.Name, ref this.uzivatelChanged);
              }

              if (item.Name == a.bm.춽췠())
              {
                  r9XX.ItemDeleteDB(this.appInfo,this.uzivatel,a.bm.췱췆(), ref this.uzivatelChanged);
              }

              this.UpdateReport();
		}



     }
}
