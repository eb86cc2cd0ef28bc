/*
 * Builds a one-block report for a driver in a control, covering ten checkbox options, an amount
 * with a companion text, a place and several timestamps. Its fields are filled from the control,
 * the driver, the driver's vehicle and the user text store. MakeReport loads the user, vehicle and
 * trailer through one commander, seeds default user texts once per driver, then loads the template
 * and renders. ActiveItemClicked maps each clicked item to a parameter edit, a report event or a
 * help popup. It re-renders through UpdateReport unless help was just shown. Change flags, cached
 * link ids and the help flag are fields, so they persist between clicks.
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
     public class r1062ZakazJizTP13 : milaBexReport
     {
		bbKONTROLA kontrola;		
		bbDBAppInfo appInfo;
		bbKONTROLARIDICI ridic;
		bbKONTROLAVOZIDLA vozidlo;
		/// <summary>
		/// The trailer and its link id in idKPrives are filled by LoadTrailer in MakeReport.
		/// </summary>
		bbKONTROLAVOZIDLA prives;
		bbKONTROLAUZIVATEL uzivatel;


		/// <summary>
		/// Dirty flags passed by ref to the helpers: uzivatelChanged triggers UpdateUser on the
		/// next render, and vozidloChanged triggers UpdateCar when a vehicle exists.
		/// </summary>
		Boolean vozidloChanged = false;
        Boolean uzivatelChanged = false;
        Int64 idKVozidlo = 0;
        Int64 idKPrives = 0;

        /// <summary>
        /// Set by XHelp when a help popup was shown for the current click; ActiveItemClicked then
        /// skips the re-render and resets the flag.
        /// </summary>
        Boolean helpShown = false;

		string extraText = string.Empty;


          public r1062ZakazJizTP13()
          {
          }

          /// <summary>
          /// Loads the template at construction so the instance has one before MakeReport, which
          /// loads it again.
          /// </summary>
          public r1062ZakazJizTP13(bbLng lng)
          {
              this.LoadTemplate();
          }

          /// <summary>
          /// Replaces Template with a fresh localized copy from an embedded resource on each call.
          /// </summary>
          void LoadTemplate()
          {
              Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧췧());
              Template.Localize(GetType(), null);
          }

          public override string ReportID
          {
               get { return a.bm.춘췔(); }
          }

          /// <summary>
          /// The name comes from the localized resource class.
          /// </summary>
          public override string ReportName
          {
               get { return LNG.REPLNG.r1035ZakazJizTP13; }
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
        /// Only one language code enables this report.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == a.bm.췳춟(); }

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

                // One commander serves the user, vehicle and trailer loads; the vehicle and
                // trailer link ids are filled by ref.
                using (var c = this.appInfo.Database.CreateCommander())
                {
                    uzivatel = r9XX.LoadUser(c, kontrola);
                    vozidlo = r9XX.LoadCar(c, ridic, ref idKVozidlo);
                     prives = r9XX.LoadTrailer(c, ridic, ref idKPrives);
                }

                // A first-run marker keyed by ReportID in the driver's parameters: when it is
                // empty, three user texts are seeded and the marker is written, so reopening the
                // report skips this step.
                if (ridic.Params.GetString(this.ReportID + a.bm.춲췦()) == String.Empty)
                {
                    r9XX.FirstInitText(appInfo, kontrola, uzivatel, new[] { a.bm.췕췥(), a.bm.췕춺(), a.bm.췗춦() }, ref uzivatelChanged);
                    ridic.Params.SetString(this.ReportID + a.bm.춲췦(),a.bm.춐());
                }

                // Reloaded after loading so rendering starts from a fresh template.
                this.LoadTemplate();
                this.UpdateReport();
          }


          /// <summary>
          /// The page is cleared before the user and vehicle sync. Pending user edits are saved and
          /// the vehicle is reloaded or saved, then the block is added and every section is filled.
          /// </summary>
          public void UpdateReport()
          {

              this.Pages.ClearDocument();

              rXXX.GetBool(ridic, a.bm.춘춽());

              if (uzivatelChanged)
              {

                  r9XX.UpdateUser(appInfo, ref uzivatel, ref uzivatelChanged);

              }

              // Reloads when the driver now links to a different vehicle record than the cached
              // id, for example cached 4 and driver 9.
              if (idKVozidlo != ridic.ID_KVOZIDLO)
              {
                  r9XX.UpdateCar(appInfo, ridic, ref vozidlo, ref idKVozidlo, ref vozidloChanged);
              }

              // Vehicle edits flagged by a click are saved only when a vehicle is loaded.
              if (vozidloChanged == true && vozidlo != null)
              {
                  r9XX.UpdateCar(appInfo, ridic, ref vozidlo, ref idKVozidlo, ref vozidloChanged);
              }


             

              this.AddBlock(a.bm.췎춞());

              // This text field is read straight from the user record's parameters rather than the
              // driver's.
              this.SetValue(a.bm.췰축(), a.bm.췥(), uzivatel.Params.GetString(a.bm.췰축()));
              this.SetValue(a.bm.춺췕(), a.bm.췥(), kontrola.CJ);

              this.SetDriverValues();
              this.SetVehicleValues();
              this.SetCompanyValues();
              this.SetBanValues();

              this.SetValue(a.bm.춘춌(), a.bm.췥(), ridic.Params.GetString(a.bm.춘춌()));

              r9XX.UserSet(this, uzivatel);



              // A set timestamp is split into date and time items using the short culture formats;
              // MinValue blanks both and clears a boolean on a third item.
              if (ridic.Params.GetDateTime(a.bm.췵췺()) != DateTime.MinValue)
              {
                  this.SetValue(a.bm.췵췺(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵췺()).ToShortDateString());
                  this.SetValue(a.bm.췵춓(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵췺()).ToShortTimeString());
                  this.SetValue(a.bm.췵췼(), a.bm.췊(), true);
              }
              else
              {
                  r9XX.SetValueEmpty(this, new[] { a.bm.췵췺(), a.bm.췵춓() });
                  this.SetValue(a.bm.췵췼(), a.bm.췊(), false);

              }

          }

          /// <summary>
          /// Name parts go to separate items, and the address parts are passed in the order street,
          /// city, postcode, country.
          /// </summary>
          void SetDriverValues()
          {
              this.SetValue(a.bm.췻츅(), a.bm.췥(), ridic.JMENO);
              this.SetValue(a.bm.췻춌(), a.bm.췥(), ridic.PRIJMENI);
              r9XX.SetValueTable(this, a.bm.췆춮(), ridic.DATNAROZ);
              r9XX.SetValueTable(this, a.bm.췆춪(), new[] { ridic.ULICE, ridic.MESTO, ridic.PSC, ridic.STR_STAT });
          }


          /// <summary>
          /// The company comes from the control record, not from the vehicle.
          /// </summary>
          void SetCompanyValues()
          {


              this.SetValue(a.bm.췏(), a.bm.췥(), kontrola.FRM_NAZEV);
              r9XX.SetValueTable(this, a.bm.췰춯(), new[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC, kontrola.FRM_STAT_STR });

          }

          /// <summary>
          /// Only the registration plate is shown, and a missing vehicle gives an empty field.
          /// </summary>
          void SetVehicleValues()
          {
              if (vozidlo != null)
              {
                  this.SetValue(a.bm.췗(), a.bm.췥(), vozidlo.SPZ);
              }
              else
              {
                  this.SetValue(a.bm.췗(), a.bm.췥(), string.Empty);
              }

          }

          /// <summary>
          /// Two batches of five checkbox keys are copied from driver parameters onto their items.
          /// </summary>
          void SetBanValues()
          {


              r9XX.SetValue(this,ridic, new[] { 
                  a.bm.춘췭(),  a.bm.춘춶(), a.bm.춘춽(),
                  a.bm.춘춣(),  a.bm.춘춤()});

              r9XX.SetValue(this,ridic, new[] { 
                  a.bm.춘춆(),  a.bm.춘춡(),  a.bm.춘췽(),
                  a.bm.춘춳(),  a.bm.춘췇()});



              // The companion text item is tied to the amount. For example, 0 blanks the amount
              // and the text and sets the text's boolean false; 500 shows the formatted amount,
              // sets the boolean true and fills the text.
              if (ridic.Params.GetDouble(a.bm.췕춝()) != 0)
              {
                  rXXX.SetValueDouble(this, ridic, a.bm.췕춝(), a.bm.췕춢());
                  this.SetValue(a.bm.췕춍(), a.bm.췊(), true);
                  rXXX.SetValue(this, ridic, a.bm.췕춍());
              }
              else
              {
                  this.SetValue(a.bm.췕춝(), a.bm.췥(), string.Empty);
                  this.SetValue(a.bm.췕춍(), a.bm.췊(), false);
                  this.SetValue(a.bm.췕춍(), a.bm.췥(), string.Empty);
              }

              // The place field is filled from both the driver and the control.
              r9XX.LokalitaSet(this, a.bm.췵췃(), ridic, kontrola);

              // Same split date/time pattern as the timestamp in UpdateReport.
              if (ridic.Params.GetDateTime(a.bm.췵취()) != DateTime.MinValue)
              {
                  this.SetValue(a.bm.췵취(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵취()).ToShortDateString());
                  this.SetValue(a.bm.췵춉(), a.bm.췥(), ridic.Params.GetDateTime(a.bm.췵취()).ToShortTimeString());
                  this.SetValue(a.bm.췵췬(), a.bm.췊(), true);
              }
              else
              {
                  r9XX.SetValueEmpty(this, new[] { a.bm.췵취(), a.bm.췵춉() });
                  this.SetValue(a.bm.췵췬(), a.bm.췊(), false);

              }
          }
          


	      /// <summary>
	      /// Every check is an independent if. After all handlers run, the page is re-rendered
	      /// unless a help popup was shown.
	      /// </summary>
	      public override void ActiveItemClicked(bbReportItem item, object userParams)
          {
	
              if (item.Name == a.bm.축() || item.Name == a.bm.췆춮() || item.Name == a.bm.췆춪())
              {
                  DoReportEvent(a.bm.춯췐());
              }

              // Vehicle items raise the event and mark the vehicle changed without a prompt, so
              // the next render saves it.
              if (item.Name == a.bm.췗() || item.Name == a.bm.췱췳())
              {
                  DoReportEvent(a.bm.춤췸());
                  vozidloChanged = true;
              }

              if (item.Name == a.bm.췏() || item.Name == a.bm.췰춯())
              {
                  base.DoReportEvent(a.bm.춯충(), null);
              }

             

              if (item.Name == a.bm.췆췙())
              {
                  DoReportEvent(a.bm.춯춋());
              }

              if (item.Name == a.bm.춺췕())
              {
                  DoReportEvent(a.bm.춯췀());
              }


              if (item.Name == a.bm.췰축())
              {
                  rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged);
              }

              // Three items share one combo editor that writes a single driver parameter.
              if (item.Name == a.bm.췕췖() || item.Name == a.bm.췕췎() || item.Name == a.bm.췕췽())
              {
                  r9XX.XCombo(ridic, a.bm.춫췥());
              }

              // Each of the ten checkbox keys toggles its own driver parameter.
              if (item.Name == a.bm.춘췭())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘춶())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘춽())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘춆())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘춡())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘췽())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘춣())
              {
                  rXXX.XCheck(ridic, item.Name);
              }


              if (item.Name == a.bm.춘춤())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.춘춳())
              {
                  rXXX.XCheck(ridic, item.Name);
              }


              if (item.Name == a.bm.춘췇())
              {
                  rXXX.XCheck(ridic, item.Name);
              }

              if (item.Name == a.bm.췕춝())
              {
                  rXXX.XTextToDouble(ridic, item.Name);
              }

              if (item.Name == a.bm.췕춍())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.췵췃())
              {
                  rXXX.XText(ridic, item.Name);
              }

              // Clears the place value that the place text item edits.
              if (item.Name == a.bm.춽췙())
              {
                  r9XX.LokalitaClear(ridic, a.bm.췵췃());
              }

              if (item.Name == a.bm.췵춪())
              {
                  rXXX.XText(ridic, item.Name);
              }

              if (item.Name == a.bm.췕춺())
              {
                  rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged);
              }

              if (item.Name == a.bm.춘춌())
              {
                  rXXX.XText(ridic, item.Name);
              }

              // Each of the three timestamps follows one pattern: one item sets it to now, one
              // resets it to MinValue, which the render treats as unset, and its date or time item
              // opens the editor.
              if (item.Name == a.bm.췵췤())
              {
                  ridic.Params.SetDateTime(a.bm.췵취(), DateTime.Now);
              }

              if (item.Name == a.bm.췵췬())
              {
                  ridic.Params.SetDateTime(a.bm.췵취(), DateTime.MinValue);
              }

              if (item.Name == a.bm.췵취() || item.Name == a.bm.췵춉())
              {
                  r9XX.XDate(ridic, a.bm.췵취(), a.bm.췧췅());
              }

              if (item.Name == a.bm.췵춗())
              {
                  ridic.Params.SetDateTime(a.bm.췵춬(), DateTime.Now);
              }

              if (item.Name == a.bm.췵춰())
              {
                  ridic.Params.SetDateTime(a.bm.췵춬(), DateTime.MinValue);
              }

              if (item.Name == a.bm.췵춬())
              {
                  r9XX.XDate(ridic, a.bm.췵춬(), a.bm.춧());
              }

              if (item.Name == a.bm.췵추())
              {
                  ridic.Params.SetDateTime(a.bm.췵췺(), DateTime.Now);
              }

              if (item.Name == a.bm.췵췼())
              {
                  ridic.Params.SetDateTime(a.bm.췵췺(), DateTime.MinValue);
              }

              if (item.Name == a.bm.췵췺() || item.Name == a.bm.췵춓())
              {
                  r9XX.XDate(ridic, a.bm.췵췺(), a.bm.췧췅());
              }



              // These handlers edit or delete a user database entry and raise uzivatelChanged by
              // ref, so UpdateReport saves it.
              if (item.Name == a.bm.췰췕())
              {
                  rXXX.XTextDB(appInfo,uzivatel, a.bm.췗춦(), ref this.uzivatelChanged);
              }

              if (item.Name == a.bm.췱춻())
              {

                  r9XX.ItemDeleteDB(appInfo, uzivatel, a.bm.췗춦(), ref uzivatelChanged);
              }

              // Help items show a popup and set helpShown by ref; the LockID branch covers any
              // item that carries the help key as its lock.
              if (item.Name == a.bm.춯춲())
              {
                  rXXX.XHelp(a.bm.췥췐(), ref this.helpShown);
              }

              if (item.Name == a.bm.췰춬())
              {
                  rXXX.XHelp(a.bm.췥췉(), ref this.helpShown);
              }
              if (item.LockID == a.bm.췥춘())
              {
                  rXXX.XHelp(item.LockID, ref this.helpShown);
              }
              // After help the page is left as it was, and the flag is reset so the next click
              // renders normally.
              if (!helpShown)
              {
                  this.UpdateReport();
              }
              else
              {
                  helpShown = false;
              }
		}



     }
}
