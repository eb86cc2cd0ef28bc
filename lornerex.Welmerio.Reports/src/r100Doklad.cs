/*
 * Builds the printable form for one driver's document (bbDOKLAD), filling in the issuing centre,
 * the logged-in user and the driver. A constructor loads the centre, user and driver, in one case
 * first inserts a new document, then loads the template and calls UpdateReport. UpdateReport
 * clears the pages and adds blocks in a full or a compact layout chosen by a report parameter. Its
 * footer step may fill an empty place or date from the centre or the period end and save them. A
 * click on an item edits a report parameter or shows help, then rebuilds the whole report through
 * UpdateReport unless a helper set xis.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using lornerex.Libs.Report;

using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
   public class r100Doklad : bbReport
   {
      /// <summary>
      /// Connection and user context; its Database opens commanders and its Uzivatel gives the
      /// centre and user IDs.
      /// </summary>
      bbDBAppInfo             info;

      /// <summary>
      /// Document as reloaded from the database by UpdateReport; the footer methods read it and may
      /// change it.
      /// </summary>
      bbDOKLAD                doklad;
      /// <summary>
      /// Loaded once in a constructor. stredisko may be null, which switches the header to
      /// hand-entered parameters, while uzivatel and ridic must be non-null for a report to be
      /// built.
      /// </summary>
      bbSTREDISKO             stredisko;
      bbUZIVATEL              uzivatel;
      bbRIDIC                 ridic;

      /// <summary>
      /// Place-and-date prefix from Cons.GetDate for the thread culture, printed in H2.
      /// </summary>
      string tmpCreated = string.Empty;
      /// <summary>
      /// Help texts for the footer markers F1 (heads), F3 (note), F15 (signs) and F11 (cancel), set
      /// by FooterRecord6DateTest and shown when the marker is clicked.
      /// </summary>
      string heads = string.Empty;
      string note = string.Empty;
      string signs = string.Empty;
      string cancel = string.Empty;

      /// <summary>
      /// Loads and localizes the template only, leaving info and the loaded records unset.
      /// </summary>
      public r100Doklad(bbLng lng)
      {
         CreateTemplate();
      }

      /// <summary>
      /// Loads the report layout from the embedded resource and localizes it for this class; a new
      /// Template replaces any earlier one.
      /// </summary>
      void CreateTemplate()
      {
         Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r100_Doklad);
         Template.Localize(GetType(), null);
      }

      /// <summary>
      /// Opens the report for an existing document. Documents of type jiny or uzaverka only show a
      /// message and get no template. The centre comes from the logged-in user's ID_STREDISKA, not
      /// from the document.
      /// </summary>
      public r100Doklad(bbDBAppInfo info, bbDOKLAD d)
      {
         this.info = info;

         if(d.TYP == lornerex.TG_DokladNames.jiny || d.TYP == lornerex.TG_DokladNames.uzaverka)
         {
            Welmerio.Forms.TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.ridici, r100DokladLNG.OK);
            return;
         }

         // CurrentCulture.ToString() gives the culture name, e.g. cs-CZ, which GetDate compares
         // exactly.
         var cult = System.Threading.Thread.CurrentThread.CurrentCulture;
         tmpCreated = Cons.GetDate(cult.ToString());

         // One commander serves the three loads and is disposed before the report is built;
         // UpdateReport opens its own.
         using (bbDBCommander dbc = info.Database.CreateCommander())
         {
            stredisko = lornerex.Welmerio.Objects.bbSTREDISKO.LoadByID(dbc, info.Uzivatel.ID_STREDISKA);
            uzivatel = lornerex.Welmerio.Objects.bbUZIVATEL.LoadByID(dbc, info.Uzivatel.ID_UZIVATEL);
            ridic = lornerex.Welmerio.Objects.bbRIDIC.LoadByID(dbc, d.ID_RIDICI);
         }

         if(this.info == null)
            return;
         if(d == null)
         {
            Welmerio.Forms.TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.doklad, r100DokladLNG.OK);
            return;
         }
         // Without the user or the driver no template is loaded and UpdateReport is not run.
         if(uzivatel == null)
            return;
         if(ridic == null)
            return;

         // The template must be loaded before UpdateReport, which adds blocks to it and sets
         // values on them.
         CreateTemplate();
         UpdateReport(info, d);
      }

      /// <summary>
      /// Creates a new document for a driver and the given period, then builds its report. The
      /// document is inserted only when the user has editing rights and no matching document
      /// exists; in the other two cases a message is shown and no report is built.
      /// </summary>
      public r100Doklad(bbDBAppInfo info, string doklad, long id_ridic,
         DateTime casod, DateTime casdo,
         string makeplace, DateTime makedate,
         string signplace, DateTime signdate)
      {
         this.info = info;
         bbDOKLAD d = new bbDOKLAD();

         using (bbDBCommander dbc = info.Database.CreateCommander())
         {
            stredisko = lornerex.Welmerio.Objects.bbSTREDISKO.LoadByID(dbc, info.Uzivatel.ID_STREDISKA);
            uzivatel = lornerex.Welmerio.Objects.bbUZIVATEL.LoadByID(dbc, info.Uzivatel.ID_UZIVATEL);
            ridic = lornerex.Welmerio.Objects.bbRIDIC.LoadByID(dbc, id_ridic);

            if (this.info == null)
               return;
            if (uzivatel == null)
               return;
            if (ridic == null)
               return;
         
            // Period times are stored as UTC, and UpdateReport and FooterRecord6DateTest convert
            // them back with ToLocalTime; the creation and signing dates are stored as passed.
            d.CAS_OD = casod.ToUniversalTime();
            d.CAS_DO = casdo.ToUniversalTime();
            d.ID_RIDICI = ridic.ID_RIDICI;
            // The web group comes from the logged-in user, not from the driver.
            d.ID_WEBGROUP = uzivatel.ID_WEBGROUP;
            d.TYP = doklad;
            d.MISTO_VYTVORENI = makeplace;
            d.DAT_VYTVORENI = makedate;
            d.MISTO_PODPISU = signplace;
            d.DAT_PODPISU = signdate;

            // bbPRAVA.PravoEditaceDokladu decides, both here and in FooterRecord6DateTest, whether
            // the database may be changed.
            if(bbPRAVA.PravoEditaceDokladu(info))
            {
               // AllreadyExists returning null means no match, and only then is d inserted.
               // Otherwise only a message naming the driver is shown, and no report is built.
               if(d.AllreadyExists(dbc) == null)
               {
                  dbc.Insert(d);
                  Welmerio.Forms.TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladinsert, r100DokladLNG.OK);
               }
               else
               {
                  // The driver's display name is appended to the dokladexist text after a single
                  // space.
                  Welmerio.Forms.TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladexist + Cons.cONESPACE + ridic.STR_RIDIC, r100DokladLNG.OK);
                  return;
               }
            }
            else
            {
               Welmerio.Forms.TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK);
               return;
            }
         }

         var cult = System.Threading.Thread.CurrentThread.CurrentCulture;
         tmpCreated = Cons.GetDate(cult.ToString());

         if(this.info == null)
            return;
         if(uzivatel == null)
            return;
         if(ridic == null)
            return;

         CreateTemplate();
         // UpdateReport reloads the document by d.ID_DOKLAD, so it relies on the ID that the
         // inserted record carries.
         UpdateReport(info, d);
      }

      /// <summary>
      /// Rebuilds every page from scratch: it reloads the document, clears the pages, then adds the
      /// header, person, main and footer blocks in a fixed order. Nothing is added unless
      /// Fmt.GetDokladOfficial accepts the type. ActiveItemClicked calls this after each click, so
      /// it must give the same result when repeated.
      /// </summary>
      public void UpdateReport(bbDBAppInfo info, bbDOKLAD d)
      {
         // The application language is switched to the report language only while the template is
         // localized and filled, and restored at the end; an empty parameter keeps the current
         // language.
         string currentLng = bbApp.Lng.LOC_CODE_CURRENT;
         string reportLng = REPParams.GetParam(Cons.cTXT_LNG);
         if(reportLng != string.Empty)
            bbApp.Lng.LOC_CODE_CURRENT = reportLng;
         Template.Localize(GetType(), null);

         using (bbDBCommander dbc = info.Database.CreateCommander())
         {
            doklad = bbDOKLAD.LoadByID(dbc, d.ID_DOKLAD);

            // Clearing before adding blocks lets each call start from an empty document.
            Pages.ClearDocument();

            if(Fmt.GetDokladOfficial(doklad.TYP))
            {
               // Any parameter value other than x, including empty, gives the full layout; a click
               // on NOTE passes this key to ReportHelper.ToggleParam.
               if(REPParams.GetParam(Cons.cTXT_DOKLADTEXT) != Cons.cXCROSS)
               {
                  AddBlock(Cons.HEADER_TOP);
                  SetValue(Cons.NOTE, Cons.TEXT, Cons.cNOTETEXT);

                  HeaderWithHelp(reportLng);

                  AddBlock(Cons.HEADER);
                  // H1 shows the report language code, empty when none is chosen, and H2 shows the
                  // culture's place-and-date prefix.
                  SetValue(Cons.H1, Cons.TEXT, reportLng);
                  SetValue(Cons.H2, Cons.TEXT, tmpCreated);

                  AddBlock(Cons.PERSON);

                  RecordHeader();
                  Record3();
                  Record4(ridic);
                  Record5(doklad.CAS_OD.ToLocalTime(), doklad.CAS_DO.ToLocalTime());

                  AddBlock(Cons.MAIN);

                  // Each TG_DokladNames value equal to TYP gets an x on its mark; a type that
                  // matches none leaves all six marks empty.
                  if(doklad.TYP == lornerex.TG_DokladNames.disciplinarni)
                     SetValue(Cons.M1, Cons.TEXT, Cons.cXCROSS);
                  if(doklad.TYP == lornerex.TG_DokladNames.pracovnichut)
                     SetValue(Cons.M2, Cons.TEXT, Cons.cXCROSS);
                  if(doklad.TYP == lornerex.TG_DokladNames.lekarskeosetreni)
                     SetValue(Cons.M3, Cons.TEXT, Cons.cXCROSS);
                  if(doklad.TYP == lornerex.TG_DokladNames.nehoda)
                     SetValue(Cons.M4, Cons.TEXT, Cons.cXCROSS);
                  if(doklad.TYP == lornerex.TG_DokladNames.poskozenivozidla)
                     SetValue(Cons.M5, Cons.TEXT, Cons.cXCROSS);
                  if (doklad.TYP == lornerex.TG_DokladNames.osetreni)
                     SetValue(Cons.M6, Cons.TEXT, Cons.cXCROSS);

                  AddBlock(Cons.FOOTER);

                  FooterRecord6(dbc, ridic);
               }
               else
               {
                  // In the compact layout the note shows a dash and Header, with the country in
                  // its own H6, replaces RecordHeader. The PERSON_NOTE, MAIN_NOTE and FOOTER_NOTE
                  // blocks replace the full ones, and neither language items nor H1 and H2 are
                  // set.
                  AddBlock(Cons.HEADER_TOPNO);
                  SetValue(Cons.NOTE, Cons.TEXT, Cons.cCENTRALINE);
                  AddBlock(Cons.HEADER);

                  AddBlock(Cons.PERSON_NOTE);

                  Header();
                  Record3();
                  Record4(ridic);
                  Record5(doklad.CAS_OD.ToLocalTime(), doklad.CAS_DO.ToLocalTime());

                  AddBlock(Cons.MAIN_NOTE);

                  if (doklad.TYP == lornerex.TG_DokladNames.disciplinarni)
                     SetValue(Cons.M1, Cons.TEXT, Cons.cXCROSS);
                  if (doklad.TYP == lornerex.TG_DokladNames.pracovnichut)
                     SetValue(Cons.M2, Cons.TEXT, Cons.cXCROSS);
                  if (doklad.TYP == lornerex.TG_DokladNames.lekarskeosetreni)
                     SetValue(Cons.M3, Cons.TEXT, Cons.cXCROSS);
                  if (doklad.TYP == lornerex.TG_DokladNames.nehoda)
                     SetValue(Cons.M4, Cons.TEXT, Cons.cXCROSS);
                  if (doklad.TYP == lornerex.TG_DokladNames.poskozenivozidla)
                     SetValue(Cons.M5, Cons.TEXT, Cons.cXCROSS);
                  if (doklad.TYP == lornerex.TG_DokladNames.osetreni)
                     SetValue(Cons.M6, Cons.TEXT, Cons.cXCROSS);

                  AddBlock(Cons.FOOTER_NOTE);

                  FooterRecord6(dbc, ridic);
               }
            }
            bbApp.Lng.LOC_CODE_CURRENT = currentLng;
         }
      }

      /// <summary>
      /// Fills the centre fields of the full layout. With a centre the fields are made visible, and
      /// H5 joins street, postcode, city and country. Without one the fields are marked invisible
      /// and take hand-entered text from REPParams, which XText edits when H3 to H11 are clicked
      /// (H5 under cTXT_ADRESA). MarkIfEmpty runs on all five fields in both cases.
      /// </summary>
      void RecordHeader()
      {
         if(stredisko != null)
         {
            SetValue(Cons.H3, Cons.INVISIBLE, false);
            SetValue(Cons.H5, Cons.INVISIBLE, false);
            SetValue(Cons.H7, Cons.INVISIBLE, false);
            SetValue(Cons.H9, Cons.INVISIBLE, false);
            SetValue(Cons.H11, Cons.INVISIBLE, false);
            SetValue(Cons.H3, Cons.TEXT, stredisko.NAZEV);
            ReportHelper.SetJoinedValue(this, Cons.H5, new string[] { stredisko.ULICE, stredisko.PSC, stredisko.MESTO, stredisko.STR_STAT });
            SetValue(Cons.H7, Cons.TEXT, stredisko.TELEFON);
            SetValue(Cons.H9, Cons.TEXT, stredisko.FAX);
            SetValue(Cons.H11, Cons.TEXT, stredisko.EMAIL);
         }
         else
         {
            SetValue(Cons.H3, Cons.INVISIBLE, true);
            SetValue(Cons.H5, Cons.INVISIBLE, true);
            SetValue(Cons.H7, Cons.INVISIBLE, true);
            SetValue(Cons.H9, Cons.INVISIBLE, true);
            SetValue(Cons.H11, Cons.INVISIBLE, true);
            SetValue(Cons.H3, Cons.TEXT, REPParams.GetParam(Cons.H3));
            SetValue(Cons.H5, Cons.TEXT, REPParams.GetParam(Cons.cTXT_ADRESA));
            SetValue(Cons.H7, Cons.TEXT, REPParams.GetParam(Cons.H7));
            SetValue(Cons.H9, Cons.TEXT, REPParams.GetParam(Cons.H9));
            SetValue(Cons.H11, Cons.TEXT, REPParams.GetParam(Cons.H11));
         }
         ReportHelper.MarkIfEmpty(this, new string[] { Cons.H3, Cons.H5, Cons.H7, Cons.H9, Cons.H11 });
      }

      /// <summary>
      /// Works like RecordHeader for the compact layout, except that the country goes to H6 instead
      /// of being joined into H5.
      /// </summary>
      void Header()
      {
         if(stredisko != null)
         {
            SetValue(Cons.H3, Cons.INVISIBLE, false);
            SetValue(Cons.H5, Cons.INVISIBLE, false);
            SetValue(Cons.H6, Cons.INVISIBLE, false);
            SetValue(Cons.H7, Cons.INVISIBLE, false);
            SetValue(Cons.H9, Cons.INVISIBLE, false);
            SetValue(Cons.H11, Cons.INVISIBLE, false);
            SetValue(Cons.H3, Cons.TEXT, stredisko.NAZEV);
            ReportHelper.SetJoinedValue(this, Cons.H5, new string[] { stredisko.ULICE, stredisko.PSC, stredisko.MESTO});
            SetValue(Cons.H6, Cons.TEXT, stredisko.STR_STAT);
            SetValue(Cons.H7, Cons.TEXT, stredisko.TELEFON);
            SetValue(Cons.H9, Cons.TEXT, stredisko.FAX);
            SetValue(Cons.H11, Cons.TEXT, stredisko.EMAIL);
         }
         else
         {
            SetValue(Cons.H3, Cons.INVISIBLE, true);
            SetValue(Cons.H5, Cons.INVISIBLE, true);
            SetValue(Cons.H6, Cons.INVISIBLE, true);
            SetValue(Cons.H7, Cons.INVISIBLE, true);
            SetValue(Cons.H9, Cons.INVISIBLE, true);
            SetValue(Cons.H11, Cons.INVISIBLE, true);
            SetValue(Cons.H3, Cons.TEXT, REPParams.GetParam(Cons.H3));
            SetValue(Cons.H5, Cons.TEXT, REPParams.GetParam(Cons.cTXT_ADRESA));
            SetValue(Cons.H6, Cons.TEXT, REPParams.GetParam(Cons.H6));
            SetValue(Cons.H7, Cons.TEXT, REPParams.GetParam(Cons.H7));
            SetValue(Cons.H9, Cons.TEXT, REPParams.GetParam(Cons.H9));
            SetValue(Cons.H11, Cons.TEXT, REPParams.GetParam(Cons.H11));
         }
         ReportHelper.MarkIfEmpty(this, new string[] { Cons.H3, Cons.H5, Cons.H6, Cons.H7, Cons.H9, Cons.H11 });
      }

      /// <summary>
      /// Writes the user's surname, first name and PRIPIS joined by single spaces, so A, B and an
      /// empty PRIPIS give "A B " with a trailing space; M9 gets the position.
      /// </summary>
      void Record3()
      {
         SetValue(Cons.M8, Cons.TEXT, uzivatel.PRIJMENI + Cons.cONESPACE + uzivatel.JMENO + Cons.cONESPACE + uzivatel.PRIPIS);
         SetValue(Cons.M9, Cons.TEXT, uzivatel.POZICE);
         ReportHelper.MarkIfEmpty(this, new string[] { Cons.M8, Cons.M9 });
      }

      /// <summary>
      /// Writes the driver's name, birth date, identity number and start date.
      /// </summary>
      void Record4(bbRIDIC c)
      {
         SetValue(Cons.M10, Cons.TEXT, c.STR_RIDIC);
         // A birth date prints only when it lies strictly between 100 years ago and today, so a
         // default DateTime or a date of today prints empty.
         if(c.DATNAROZ > DateTime.Today.AddYears(-100) && c.DATNAROZ < DateTime.Today)
            SetValue(Cons.M12, Cons.TEXT, Fmt.NearStartOfTheDay(c.DATNAROZ).ToString(Cons.DATE_SHORT));
         else
            SetValue(Cons.M12, Cons.TEXT, string.Empty);
         // Both items carry the driver ID. The override key read below is that ID followed by
         // cTXT_ID, e.g. 42r100Doklad.id, and the click handler builds its key the same way from
         // item.LockID.
         SetValue(Cons.M14, Cons.ID, c.ID_RIDICI.ToString());
         SetValue(Cons.N14, Cons.ID, c.ID_RIDICI.ToString());
         // A hand-entered value wins and hides N14. Otherwise N14 stays visible and M14 shows the
         // first non-empty of CISLO_RP, CISLO_OP and CISLOPASU. Clicking N14 clears the override.
         if(REPParams.GetParam(c.ID_RIDICI.ToString() + Cons.cTXT_ID) != string.Empty)
         {
            SetValue(Cons.M14, Cons.TEXT, REPParams.GetParam(c.ID_RIDICI.ToString() + Cons.cTXT_ID));
            SetValue(Cons.N14, Cons.INVISIBLE, true);
         }
         else
         {
            SetValue(Cons.N14, Cons.INVISIBLE, false);
            if(c.CISLO_RP != string.Empty)
               SetValue(Cons.M14, Cons.TEXT, c.CISLO_RP);
            else
               if(c.CISLO_OP != string.Empty)
                  SetValue(Cons.M14, Cons.TEXT, c.CISLO_OP);
               else
                  if(c.CISLOPASU != string.Empty)
                     SetValue(Cons.M14, Cons.TEXT, c.CISLOPASU);
                  else
                     SetValue(Cons.M14, Cons.TEXT, string.Empty);
         }

         // Unlike the birth date, a start date of today is still printed (<=).
         if(c.DAT_NASTUPU > DateTime.Today.AddYears(-100) && c.DAT_NASTUPU <= DateTime.Today)
            SetValue(Cons.M16, Cons.TEXT, Fmt.NearStartOfTheDay(c.DAT_NASTUPU).ToString(Cons.DATE_SHORT));
         else
            SetValue(Cons.M16, Cons.TEXT, string.Empty);
         ReportHelper.MarkIfEmpty(this, new string[] { Cons.M10, Cons.M12, Cons.M14, Cons.M16 });
      }

      /// <summary>
      /// Writes the start and end of the period; the time uses the current culture's short time
      /// pattern and the date uses dd.MM.yyyy.
      /// </summary>
      void Record5(DateTime od, DateTime Do)
      {
         SetValue(Cons.CASOD, Cons.TEXT, od.ToShortTimeString());
         SetValue(Cons.DATOD, Cons.TEXT, od.ToString(Cons.DATE_SHORT));
         SetValue(Cons.CASDO, Cons.TEXT, Do.ToShortTimeString());
         SetValue(Cons.DATDO, Cons.TEXT, Do.ToString(Cons.DATE_SHORT));
      }

      /// <summary>
      /// The date test runs first because it may fill the document's empty places and dates, which
      /// are then printed; dates are converted to local time before formatting.
      /// </summary>
      void FooterRecord6(bbDBCommander dbc, bbRIDIC c)
      {
         FooterRecord6DateTest(dbc);

         SetValue(Cons.F2, Cons.TEXT, doklad.MISTO_VYTVORENI);
         SetValue(Cons.F4, Cons.TEXT, doklad.DAT_VYTVORENI.ToLocalTime().ToString(Cons.DATE_SHORT));
         GetValue(Cons.F4, Cons.XTEXT);

         SetValue(Cons.F12, Cons.TEXT, doklad.MISTO_PODPISU);
         SetValue(Cons.F13, Cons.TEXT, doklad.DAT_PODPISU.ToLocalTime().ToString(Cons.DATE_SHORT));

         ReportHelper.MarkIfEmpty(this, new string[] { Cons.F2, Cons.F4, Cons.F12, Cons.F13 });
      }

      /// <summary>
      /// Fills each of the four footer values that is unset, noting for each whether it was filled,
      /// then saves the document once if any value was filled and the user may edit. Each marker's
      /// help text ends up saying what happened: not fillable, switched off, saved, no rights or
      /// not saved.
      /// </summary>
      void FooterRecord6DateTest(bbDBCommander dbc)
      {
         bool miste = false;
         bool datum = false;
         bool misteSign = false;
         bool datumSign = false;

         // An empty creation place takes the centre's city; with no centre or an empty city it
         // stays empty and F1 gets the no-place help.
         if(doklad.MISTO_VYTVORENI == string.Empty)
         {
            if(Cons.cCURRENTPLACE)
            {
               if(stredisko != null)
                  doklad.MISTO_VYTVORENI = stredisko.MESTO;
               else
                  doklad.MISTO_VYTVORENI = string.Empty;
               if(doklad.MISTO_VYTVORENI != string.Empty)
                  miste = true;
               else
               {
                  heads = Cons.cHELP_NOPLACE;
                  SetValue(Cons.F1, Cons.INVISIBLE, true);
               }
            }
            else
            {
               heads = Cons.cHELP_EMPTY;
               SetValue(Cons.F1, Cons.INVISIBLE, true);
            }
         }
         // A date more than 100 years back counts as unset, which covers a default DateTime.
         if(doklad.DAT_VYTVORENI < DateTime.Today.AddYears(-100))
         {
            if(Cons.cCURRENTDATE)
            {
               // While the period is still running, the date is set one minute after its local
               // end, so an end at 18:00 gives 18:01 that day; after the end, the date is today at
               // midnight.
               if(DateTime.Now < doklad.CAS_DO.ToLocalTime())
                  doklad.DAT_VYTVORENI = doklad.CAS_DO.ToLocalTime().AddMinutes(1);
               else
                  doklad.DAT_VYTVORENI = DateTime.Today;
               datum = true;
            }
            else
            {
               note = Cons.cHELP_EMPTY;
               SetValue(Cons.F3, Cons.INVISIBLE, true);
            }
         }

         // Signing place and date follow the same rules, with F11 and F15 as their markers.
         if(doklad.MISTO_PODPISU == string.Empty)
         {
            if(Cons.cCURRENTPLACEOTHER)
            {
               if(stredisko != null)
                  doklad.MISTO_PODPISU = stredisko.MESTO;
               else
                  doklad.MISTO_PODPISU = string.Empty;
               if(doklad.MISTO_PODPISU != string.Empty)
                  misteSign = true;
               else
               {
                  cancel = Cons.cHELP_NOPLACE;
                  SetValue(Cons.F11, Cons.INVISIBLE, true);
               }
            }
            else
            {
               cancel = Cons.cHELP_EMPTY;
               SetValue(Cons.F11, Cons.INVISIBLE, true);
            }
         }
         if(doklad.DAT_PODPISU < DateTime.Today.AddYears(-100))
         {
            if(Cons.cCURRENTDATEOTHER)
            {
               if(DateTime.Now < doklad.CAS_DO.ToLocalTime())
                  doklad.DAT_PODPISU = doklad.CAS_DO.ToLocalTime().AddMinutes(1);
               else
                  doklad.DAT_PODPISU = DateTime.Today;
               datumSign = true;
            }
            else
            {
               signs = Cons.cHELP_EMPTY;
               SetValue(Cons.F15, Cons.INVISIBLE, true);
            }
         }

         // A single Update saves all filled values together. Without editing rights the values
         // stay only in this in-memory document, so the next rebuild reloads the empty ones and
         // fills them again.
         if(miste || datum || misteSign || datumSign)
         {
            if(Cons.cUPDATEDOKLAD)
            {
               if(bbPRAVA.PravoEditaceDokladu(this.info))
               {
                  // The markers are coloured green only after a saved update.
                  dbc.Update(doklad, true);
                  if(miste)
                  {
                     SetValue(Cons.F1, Cons.INVISIBLE, true);
                     SetValue(Cons.F1, Cons.SELECTEDLIKE, Color.Green);
                     heads = Cons.cHELP_UPDATED;
                  }
                  if(datum)
                  {
                     SetValue(Cons.F3, Cons.INVISIBLE, true);
                     SetValue(Cons.F3, Cons.SELECTEDLIKE, Color.Green);
                     note = Cons.cHELP_UPDATED;
                  }
                  if(misteSign)
                  {
                     SetValue(Cons.F11, Cons.INVISIBLE, true);
                     SetValue(Cons.F11, Cons.SELECTEDLIKE, Color.Green);
                     cancel = Cons.cHELP_UPDATED;
                  }
                  if(datumSign)
                  {
                     SetValue(Cons.F15, Cons.INVISIBLE, true);
                     SetValue(Cons.F15, Cons.SELECTEDLIKE, Color.Green);
                     signs = Cons.cHELP_UPDATED;
                  }
               }
               else
               {
                  if(miste)
                  {
                     SetValue(Cons.F1, Cons.INVISIBLE, true);
                     heads = Cons.cHELP_NORIGHTS;
                  }
                  if(datum)
                  {
                     SetValue(Cons.F3, Cons.INVISIBLE, true);
                     note = Cons.cHELP_NORIGHTS;
                  }
                  if(misteSign)
                  {
                     SetValue(Cons.F11, Cons.INVISIBLE, true);
                     cancel = Cons.cHELP_NORIGHTS;
                  }
                  if(datumSign)
                  {
                     SetValue(Cons.F15, Cons.INVISIBLE, true);
                     signs = Cons.cHELP_NORIGHTS;
                  }
               }
            }
            else
            {
               if(miste)
               {
                  SetValue(Cons.F1, Cons.INVISIBLE, true);
                  heads = Cons.cHELP_NOTSAVED;
               }
               if(datum)
               {
                  SetValue(Cons.F3, Cons.INVISIBLE, true);
                  note = Cons.cHELP_NOTSAVED;
               }
               if(misteSign)
               {
                  SetValue(Cons.F11, Cons.INVISIBLE, true);
                  cancel = Cons.cHELP_NOTSAVED;
               }
               if(datumSign)
               {
                  SetValue(Cons.F15, Cons.INVISIBLE, true);
                  signs = Cons.cHELP_NOTSAVED;
               }
            }
         }
      }

      /// <summary>
      /// Sets XText to X13 on all eight language items, then to X15 with XDesign on the item named
      /// by the chosen language so that it stands out; with no chosen language no item gets X15.
      /// </summary>
      void HeaderWithHelp(string reportLng)
      {
         string[] headersWithHelp = new string[] { Cons.PHEADER1, Cons.PHEADER2, Cons.PHEADER3, Cons.PHEADER4, Cons.PHEADER5, Cons.PHEADER6, Cons.PHEADER7, Cons.PHEADER8 };
         foreach (string s in headersWithHelp)
            SetValue(s, Cons.XTEXT, Cons.X13);
         if (reportLng != string.Empty)
         {
            SetValue(reportLng, Cons.XTEXT, Cons.X15);
            SetValue(reportLng, Cons.XDESIGN, true);
         }
      }

      /// <summary>
      /// Supplies the background image for the ICONBACK name and null for any other.
      /// </summary>
      public override Image GetImage(string name)
      {
         if(name == Cons.ICONBACK)
            return global::lornerex.Welmerio.Reports.Properties.Resources.Background;
         return null;
      }

      #region Vyvolani

      /// <summary>
      /// Edits a report parameter in a text dialog seeded with its current value; only OK stores
      /// the new text, and any other result leaves it unchanged.
      /// </summary>
      public void XText(string name)
      {
         using (frmbbReportEditText dlg = new frmbbReportEditText(REPParams.GetParam(name)))
         {
            if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
               REPParams.SetParam(name, dlg.TEXT);
         }
      }

      /// <summary>
      /// Set by rXXX helpers through ref; when a helper leaves it true, the click does not rebuild
      /// the report and the flag is reset for the next click.
      /// </summary>
      bool xis = false;

      /// <summary>
      /// Handles a click on a report item: parameter editors change REPParams and help markers show
      /// texts, with each name checked independently. Afterwards the report is rebuilt from the
      /// current doklad so that changed parameters take effect, unless xis is set.
      /// </summary>
      public override void ActiveItemClicked(bbReportItem item, object userParams)
      {
         if(item.Name == Cons.PICKPL)
            rXXX.XSet(info, Cons.PICKSECONDVALUE, ref xis);
         if(item.Name == Cons.NOTE)
            ReportHelper.ToggleParam(info, Cons.cTXT_DOKLADTEXT);
         if(item.Name == Cons.M14)
            rXXX.XText(info, item.LockID + Cons.cTXT_ID);
         if(item.Name == Cons.N14)
            REPParams.SetParam(item.LockID + Cons.cTXT_ID, string.Empty);

         // Language items are recognised by LockID X13 and pass their own name as the new
         // language; LNGDEFAULT clears the parameter so that UpdateReport keeps the application
         // language.
         if(item.LockID == Cons.X13)
            r9XX.XLang(info, Cons.cTXT_LNG, item.Name);
         if(item.Name == Cons.LNGDEFAULT)
            r9XX.XLang(info, Cons.cTXT_LNG, string.Empty);
         if(item.Name == Cons.H3)
            XText(Cons.H3);
         if(item.Name == Cons.H5)
            XText(Cons.cTXT_ADRESA);
         if(item.Name == Cons.H7)
            XText(Cons.H7);
         if(item.Name == Cons.H9)
            XText(Cons.H9);
         if(item.Name == Cons.H11)
            XText(Cons.H11);
         if(item.Name == Cons.H6)
            XText(Cons.H6);

         if(item.Name == Cons.PNAME)
            rXXX.XHelp(Cons.NAMEVALUE, ref xis);
         if(item.Name == Cons.PBIRTH)
            rXXX.XHelp(Cons.BIRTHVALUE, ref xis);
         if(item.Name == Cons.PREG)
            rXXX.XHelp(Cons.REGVALUE, ref xis);
         if(item.Name == Cons.PHOME)
            rXXX.XHelp(Cons.HOMEVALUE, ref xis);
         if(item.Name == Cons.PTIMESTART)
            rXXX.XHelp(Cons.TIMESTARTVALUE, ref xis);
         if(item.Name == Cons.PTIMEEND)
            rXXX.XHelp(Cons.TIMEENDVALUE, ref xis);
         if(item.Name == Cons.PDISCIPLINE)
            rXXX.XHelp(Cons.DISCIPLINEVALUE, ref xis);
         if(item.Name == Cons.PSPLIT)
            rXXX.XHelp(Cons.SPLITVALUE, ref xis);
         if(item.Name == Cons.PACCIDENT)
            rXXX.XHelp(Cons.ACCIDENTVALUE, ref xis);
         if(item.Name == Cons.PCAR)
            rXXX.XHelp(Cons.CARVALUE, ref xis);
         if(item.Name == Cons.PTREAT)
            rXXX.XHelp(Cons.TREATVALUE, ref xis);
         if(item.Name == Cons.PDIS)
            rXXX.XHelp(Cons.DISVALUE, ref xis);
         if(item.Name == Cons.PACC)
            rXXX.XHelp(Cons.ACCVALUE, ref xis);
         if(item.Name == Cons.M1)
            rXXX.XHelp(Cons.MARK1VALUE, ref xis);
         if(item.Name == Cons.M2)
            rXXX.XHelp(Cons.MARK2VALUE, ref xis);
         if(item.Name == Cons.M3)
            rXXX.XHelp(Cons.MARK3VALUE, ref xis);
         if(item.Name == Cons.M4)
            rXXX.XHelp(Cons.ACDVALUE, ref xis);
         if(item.Name == Cons.M5)
            rXXX.XHelp(Cons.VYBVALUE, ref xis);
         if(item.Name == Cons.M6)
            rXXX.XHelp(Cons.MARK6VALUE, ref xis);
         // Footer markers show whatever FooterRecord6DateTest last stored, which is empty before
         // its first run.
         if(item.Name == Cons.F1)
            rXXX.XHelp(heads, ref xis);
         if(item.Name == Cons.F3)
            rXXX.XHelp(note, ref xis);
         if(item.Name == Cons.F11)
            rXXX.XHelp(cancel, ref xis);
         if(item.Name == Cons.F15)
            rXXX.XHelp(signs, ref xis);
         if(item.Name == Cons.POSAC)
            rXXX.XHelp(Cons.OSACVALUE, ref xis);
         if(item.Name == Cons.PCARDAM)
            rXXX.XHelp(Cons.CARDAMVALUE, ref xis);
         if(item.Name == Cons.POSET)
            rXXX.XHelp(Cons.OSETVALUE, ref xis);
         if(item.Name == Cons.PUSER)
            rXXX.XHelp(Cons.USERVALUE, ref xis);

         // UpdateReport reloads the document by ID, so footer values that were filled but not
         // saved are filled again.
         if(!xis)
            UpdateReport(info, doklad);
         else
            xis = false;
      }

      #endregion
   }
}
