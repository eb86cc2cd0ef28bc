/*
 * Builds a two-block inspection form for one driver check and re-renders it after each click on
 * the form. MakeReport loads the check, the driver-check record, the inspecting user, the user's
 * office, the car and the trailer through one database commander. On the first open it initialises
 * the user's form fields, then loads the template and calls UpdateReport. UpdateReport clears the
 * document and fills the first block with norms, errors, fine and vehicle data, then the second
 * block with records for the check period. ActiveItemClicked matches the clicked item's name,
 * updates the records or their Params store, and renders again unless a help item was handled.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public class r995KEU : milaBexReport
{
    #region Reportparams

    /// <summary>
    /// Database context, set in MakeReport; it creates the commander there and is passed to every
    /// helper that writes to the database.
    /// </summary>
    private bbDBAppInfo? Info;

    /// <summary>
    /// The check record; its POKUTA, MENA and POCET_POKUT fields and its FIR_* flag strings are
    /// edited directly by the click handlers.
    /// </summary>
    private bbKONTROLA? Kontrola;

    /// <summary>
    /// The driver-check record; most form toggles and texts live in its Params string store, keyed
    /// by item names or by ReportID plus a suffix.
    /// </summary>
    private bbKONTROLARIDICI? KontrolaRidici;

    /// <summary>
    /// The parameter set last passed to MakeReport.
    /// </summary>
    private milaBexReportParams? ReportParams;

    #endregion

    #region Report support fields

    /// <summary>
    /// Replaced by reportparams.DataDriver in MakeReport; its Aetr messages, filtered to
    /// CAS_OD..CAS_DO, fill the second block.
    /// </summary>
    private bbDataIVRidic Data = new bbDataIVRidic();

    /// <summary>
    /// Users of the check, loaded by check ID and by the check's user ID.
    /// </summary>
    private bbKONTROLAUZIVATEL[]? StatementUsers;

    /// <summary>
    /// The inspecting user, whose Params hold the signature text fields and the photo blob;
    /// UpdateUser may replace this instance through its ref argument.
    /// </summary>
    private bbKONTROLAUZIVATEL? StatementUser;

    /// <summary>
    /// Vehicle loaded for the driver check; LoadCar and UpdateCar replace it by ref.
    /// </summary>
    private bbKONTROLAVOZIDLA? Car;

    /// <summary>
    /// Trailer loaded for the driver check; LoadTrailer and UpdateTrailer replace it by ref.
    /// </summary>
    private bbKONTROLAVOZIDLA? Trailer;

    /// <summary>
    /// ID of the vehicle that was last loaded; UpdateReport compares it with
    /// KontrolaRidici.ID_KVOZIDLO to tell when another vehicle was chosen.
    /// </summary>
    private long CarOldID;

    /// <summary>
    /// ID of the trailer that was last loaded, compared with KontrolaRidici.ID_KPRIVES in the same
    /// way.
    /// </summary>
    private long TrailerOldID;

    /// <summary>
    /// Office of the inspecting user, found through that user's ID_STREDISKA.
    /// </summary>
    private bbSTREDISKO? Office;

    /// <summary>
    /// PrepareNorms fills one of these two by ref; when the single result is non-null it drives the
    /// norm text and the errors, otherwise the collection does.
    /// </summary>
    private AetrResult? aetr_result;
    private AetrResults aetr_results = new AetrResults();

    /// <summary>
    /// Set by clicks in the statistics group; while it is true and a car is loaded, UpdateReport
    /// calls UpdateCar again, which takes the flag by ref.
    /// </summary>
    private bool IsCarCountry;
    /// <summary>
    /// Trailer counterpart of IsCarCountry, set by the country group of items.
    /// </summary>
    private bool IsTrailerCountry;

    #endregion

    #region Others

    /// <summary>
    /// Set through ref by XHelp; when it is true the click handler skips the re-render once and
    /// then clears it.
    /// </summary>
    private bool isReportHelp;

    /// <summary>
    /// When set, UpdateReport reloads the user through UpdateUser; FirstInit and the user-field
    /// editors set it by ref.
    /// </summary>
    private bool bFirstUser;
    /// <summary>
    /// When set, UpdateReport reads the photo blob again; the photo pick and delete helpers set it
    /// by ref.
    /// </summary>
    private bool bFirstUserFoto;

    /// <summary>
    /// Photo returned by GetImage for the photo item; when it is null the photo-delete control is
    /// hidden.
    /// </summary>
    private System.Drawing.Image? UserFoto;

    /// <summary>
    /// Receive the two parts of the wrapped note: the first goes to the note box in the first
    /// block, the rest to the footer in the second.
    /// </summary>
    private string HEADER_1 = string.Empty;
    private string HEADER_2 = string.Empty;

    /// <summary>
    /// Cleared at the start of each render and filled by ref by the error and record helpers; when
    /// non-empty it is put in front of the note text.
    /// </summary>
    private string FOOTER = string.Empty;

    /// <summary>
    /// Page index written by the error helper on the first block and passed on to SetZL for the
    /// record block.
    /// </summary>
    private int LastPageIndex;

    #endregion

    /// <summary>
    /// Leaves Template unset; MakeReport calls init itself, so this instance is usable only after
    /// MakeReport.
    /// </summary>
    public r995KEU()
    {
    }

    /// <summary>
    /// Loads the template at once.
    /// </summary>
    public r995KEU(lornerex.App.bbLng lng)
    {
        init();
    }
    
    /// <summary>
    /// Loads the template from the embedded resource and localises it for this type; MakeReport
    /// calls it again, so each run starts from an unfilled template.
    /// </summary>
    private void init()
    {
        this.Template = bbReportItemDocument.LoadFromResource(ReportTemplates.r995KEU());
        this.Template.Localize(this.GetType(), null);            
    }

    /// <summary>
    /// Also used as the prefix of the per-report Params keys, such as the first-open stamp and the
    /// chosen language.
    /// </summary>
    public override string ReportID { get { return Report.REXX_FILENAME(); } }

    // Lokalize
    public override string ReportName { get { return REPLNG.str900kontrolaeu; } }

    // Lokalize
    public override string ReportDescription { get { return Report.REXX_DESC(); } }

    /// <summary>
    /// A new group instance is created on each read.
    /// </summary>
    public override milaBexReportGroupInfo ReportGroup => new grpExpired();

    public override string[] WorkGroups { get { return new string[] { Report.REXX_WORKGROUP() }; } }

    public override System.Drawing.Image ReportIcon => global::lornerex.Welmerio.Reports.Properties.Resources.icon_29_yellow_check;

    /// <summary>
    /// The four values MakeReport reads from its argument: Info, Kontrola, KontrolaRidici and
    /// DataDriver.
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
    /// Entry point: stores the parameters, loads the related records, runs the first-open setup
    /// once per driver check, loads the photo and template, then renders.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        // Nastaveni promennych
        this.Info = reportparams.Info;
        this.Kontrola = reportparams.Kontrola;
        this.KontrolaRidici = reportparams.KontrolaRidici;

        this.Data = reportparams.DataDriver;
        this.ReportParams = reportparams;

        // One commander serves all the loads below and is disposed at the end of the block, before
        // the photo is read.
        using (var c = this.Info.Database.CreateCommander())
        {
            // Loaded first because the office lookup below needs this user's ID_UZIVATEL.
            this.StatementUser  = r9XX.LoadUser(c, this.Kontrola);

            this.StatementUsers = bbKONTROLAUZIVATEL.Load(c, this.Kontrola.ID_KONTROLA, this.Kontrola.ID_UZIVATEL);

            var user_of_users = bbUZIVATEL.LoadByID(c, this.StatementUser.ID_UZIVATEL);
            // The office comes from the user table record, not from the check user record.
            this.Office = bbSTREDISKO.LoadByID(c, user_of_users.ID_STREDISKA);

            // LoadCar and LoadTrailer store the loaded IDs by ref, so UpdateReport reloads only
            // when the selected vehicle or trailer ID changes.
            this.Car     = r9XX.LoadCar(c, this.KontrolaRidici, ref this.CarOldID);
            this.Trailer = r9XX.LoadTrailer(c, this.KontrolaRidici, ref this.TrailerOldID);            

            // An empty stamp under ReportID plus the stamp suffix means this report was never
            // opened for this driver check; FirstInit then prepares the four user text fields, the
            // company combo and the photo, and sets both flags by ref.
            if (this.KontrolaRidici.Params.GetString(ReportID + Report.REXX_XRAZITKO()) == string.Empty)
            {
                 r9XX.FirstInit(this.Info, this.Kontrola, this.StatementUser, new string[] {
                                                                                            Report.REXX_ID_ID(),
                                                                                            Report.REXX_ID_POSIGNUM(),
                                                                                            Report.REXX_ID_TEL(),
                                                                                            Report.REXX_ID_ADDRESS(),
                                                                                            Report.REXX_FIR_OSOBY() },
                                                                new string[] { Report.REXX_ID_FOTO() },
                                                                ref this.bFirstUser, ref this.bFirstUserFoto);

                // Writing the stamp keeps FirstInit from running again on later opens; PROVESTI is
                // switched on at the same time, leaving the check date empty until the user picks
                // one.
                this.KontrolaRidici.Params.SetString(ReportID + Report.REXX_XRAZITKO(), Report.REXX_TRUE());
                this.KontrolaRidici.Params.SetString(Report.REXX_ID_PROVESTI(), Report.REXX_TRUE());
            }
        }

        // Load the user's foto
        this.UserFoto = r9XX.GetImageBlob(this.StatementUser, Report.REXX_ID_FOTO(), ref this.bFirstUserFoto);

        // The template is loaded after the records, so UpdateReport always starts from a fresh
        // one.
        this.init();

        this.UpdateReport();
    }


    /// <summary>
    /// Rebuilds the whole document from the current records; called at the end of MakeReport and
    /// after most clicks.
    /// </summary>
    public void UpdateReport()
    {
        // Saved here and restored on the last line, so the form's own language choice does not
        // stay as the application language.
        var OldLOC_CODE = bbApp.Lng.LOC_CODE_CURRENT;

        // An empty code means the default was chosen, and the current application language is
        // used.
        var lo_code = this.KontrolaRidici.Params.GetString(this.ReportID + Report.REXX_ID_LOCALIZACE());

        if (lo_code != string.Empty)
        {
            bbApp.Lng.LOC_CODE_CURRENT = lo_code;
        }
                
        // Localised again after the language switch; the next call gets the same fourteen
        // error-flag keys that are written to the second block near the end.
        this.Template.Localize(this.GetType(), null);

        // Priznaky chyb
        r9XX.SetValueParams(this.KontrolaRidici, new string[] {
                                                        Report.REXX_XERR_KATEGE(),
                                                        Report.REXX_XERR_MEZINARODNI(),                                                    
                                                        Report.REXX_XERR_VNITROSTATNI(),
                                                        Report.REXX_XERR_AUTOBUSOVA(),
                                                        Report.REXX_XERR_VUZOVA(),
                                                        Report.REXX_XERR_TURIST(),
                                                        Report.REXX_XERR_NAKLADNI(),
                                                        Report.REXX_XERR_AVS(),
                                                        Report.REXX_XERR_CEMO(),
                                                        Report.REXX_XERR_VAHA2(),
                                                        Report.REXX_XERR_VHDM(),
                                                        Report.REXX_XERR_OSTATNI(),
                                                        Report.REXX_XERR_SANYTARNI(),
                                                        Report.REXX_XERR_NAKODOVANI() });

        //
        // Zmena podpisu uzivatele
        if (this.bFirstUser)
        {
            // Reloads the user after the first-open setup or an edit to a user field; the flag
            // comes back by ref.
            r9XX.UpdateUser(this.Info, ref this.StatementUser, ref this.bFirstUser);
        }

        if (this.bFirstUserFoto)
        {
            // Reads the photo again after it was set or deleted.
            this.UserFoto = r9XX.GetImageBlob(this.StatementUser, Report.REXX_ID_FOTO(), ref this.bFirstUserFoto);
        }

        //
        // Zmena vozidle V
        if (this.CarOldID != this.KontrolaRidici.ID_KVOZIDLO)
        {
            // Runs when the stored ID differs from ID_KVOZIDLO, for example 12 stored and 15
            // selected, and updates Car, CarOldID and IsCarCountry by ref.
            r9XX.UpdateCar(this.Info, this.KontrolaRidici, ref this.Car, ref this.CarOldID, ref this.IsCarCountry);
        }

        // Runs as well when a statistics click set IsCarCountry, but only if a car is loaded; both
        // calls can run in one render.
        if (this.IsCarCountry && this.Car is not null)
        {
            r9XX.UpdateCar(this.Info, this.KontrolaRidici, ref this.Car, ref this.CarOldID, ref this.IsCarCountry);
        }

        //
        // Zmena privesu
        if (this.TrailerOldID != this.KontrolaRidici.ID_KPRIVES)
        {
            // Same reload for the trailer, keyed on ID_KPRIVES.
            r9XX.UpdateTrailer(this.Info, this.KontrolaRidici, ref this.Trailer, ref this.TrailerOldID, ref this.IsTrailerCountry);
        }

        if (this.IsTrailerCountry && this.Trailer is not null)
        {
            // Same second call for the trailer, driven by IsTrailerCountry.
            r9XX.UpdateTrailer(this.Info, this.KontrolaRidici, ref this.Trailer, ref this.TrailerOldID, ref this.IsTrailerCountry);
        }

        // Cleared so that the test before the note wrap sees only text added during this render.
        this.FOOTER = string.Empty;

        // The document is cleared and both blocks are added again; selecting the first block sends
        // the SetValue calls that follow to it.
        this.Pages.ClearDocument();
        
        this.AddBlock(Report.REXX_BLOCK_FIRST());
        this.AddBlock(Report.REXX_BLOCK_NEXT());
        
        this.SelectBlock(Report.REXX_BLOCK_FIRST());

        // Applies the chosen language code to the four label items listed.
        r9XX.UpdateLang(this, lo_code, 
                        new string[] {
                                        Report.REXX_LNG_FIR_DATUM(),
                                        Report.REXX_LNG_CISLO_OP(),
                                        Report.REXX_LNG_CISLO_ZP(),
                                        Report.REXX_LNG_DATUM_ZAVZ() } );
        
        // The delete control for the photo is shown only while a photo is loaded.
        if (this.UserFoto == null)
        {
             this.SetValue(Report.REXX_ID_FOTO_DEL(), Report.REXX_VISIBLE(), false);
        }
        else
        {
            this.SetValue(Report.REXX_ID_FOTO_DEL(), Report.REXX_VISIBLE(), true);
        }                        

        // Fills either the single result or the collection by ref; the branches below follow
        // whichever one was set.
        rXXX.PrepareNorms(this, this.Data, this.KontrolaRidici, ref this.aetr_result, ref this.aetr_results);

        if (this.aetr_result != null)
        {
            // With a single result its norm description is used; otherwise the descriptions of all
            // results are joined by GetNormsDescription.
            this.SetValue(Report.REXX_ID_NORMA(), Report.REXX_TEXT(), this.aetr_result.Norma.Description + REPLNG.strcaption3821_165);
        }
        else
        {
            this.SetValue(Report.REXX_ID_NORMA(), Report.REXX_TEXT(), rXXX.GetNormsDescription(this.aetr_results) + REPLNG.strcaption3821_165);
        }

        // Fills the inspector and office fields.
        r9XX.SetValueZam(this, this.Office, this.StatementUser);

        // Fills the form's header information from the check, the driver check and the user.
        r9XX.SetFormInfo(this, this.Info, this.Kontrola, this.KontrolaRidici, this.StatementUser);

        // The fine amount and currency are written first and may be overwritten by the open-case
        // branch below.
        this.SetValue(Report.REXX_ID_POK_KC(), Report.REXX_TEXT(), this.Kontrola.POKUTA.ToString());
        this.SetValue(Report.REXX_ID_POK_INFO(), Report.REXX_TEXT(), this.Kontrola.MENA);

        // The fine group is shown when the currency is not blank or the amount is positive; MENA
        // of "  " with POKUTA 0 hides it, while MENA empty with POKUTA 500 shows it.
        if (this.Kontrola.MENA.Trim() != string.Empty || this.Kontrola.POKUTA > 0)
            this.SetValue(Report.REXX_ID_POK_VIS(), Report.REXX_VISIBLE(), true);         
        else            
            this.SetValue(Report.REXX_ID_POK_VIS(), Report.REXX_VISIBLE(), false);

        // Prava strana
        if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == Report.REXX_PRAVA_STRANA())
        {
            // Only when the thread culture name equals the right-side value; the field is shown
            // and takes the user's stored value when one exists, otherwise the template text
            // stays.
            this.SetValue(Report.REXX_FIR_OSOBY(), Report.REXX_VISIBLE(), true);
            
            var val = this.StatementUser.Params.GetString(Report.REXX_FIR_OSOBY());

            if (val != string.Empty)
            {
                this.SetValue(Report.REXX_FIR_OSOBY(), Report.REXX_TEXT(), val);
            }
        }                

        // Unless the case is marked closed, the fine fields are replaced with the opened text and
        // hidden, which overrides the visibility set just above; this must stay after it.
        if (this.KontrolaRidici.Params.GetString(Report.REXX_ID_UZAVRENO()) != Report.REXX_TRUE())
        {
            this.SetValue(Report.REXX_ID_POK_KC(), Report.REXX_TEXT(), Report.REXX_ZALOZENO());
            this.SetValue(Report.REXX_ID_POK_KC(), Report.REXX_VISIBLE(), false);

            this.SetValue(Report.REXX_ID_POK_INFO(), Report.REXX_TEXT(), string.Empty);
            this.SetValue(Report.REXX_ID_POK_INFO(), Report.REXX_VISIBLE(), false);
            this.SetValue(Report.REXX_ID_POK_VIS(), Report.REXX_VISIBLE(), false);                        
        }            

        //
        // Stats Car and Trailer
        //

        r9XX.SetValue(this, this.Car, this.Trailer);

        //
        // General Information from Kontrola
        //

        r9XX.SetValue(this, this.Kontrola);

        // The correction item shows the check's FRM_ICO_NOGUID value.
        this.SetValue(Report.REXX_ID_CORECT(), Report.REXX_TEXT(), this.Kontrola.FRM_ICO_NOGUID);

        //
        // Computer Random
        //

        r9XX.SetValue(this, this.KontrolaRidici);

        // The case table gets the two case numbers in order, CISLO_OP then CISLOPASU, and when
        // there is no driver check the case item is deactivated.
        if (this.KontrolaRidici is not null)
        {
            r9XX.SetValueTableFirstNotNull(this, Report.REXX_PRIPAD(),
                                                 new string[] { this.KontrolaRidici.CISLO_OP,
                                                                this.KontrolaRidici.CISLOPASU});
        }            
        else
        {
            r9XX.SetValueDeActive(this, Report.REXX_PRIPAD());
        }

        // Fills the fields that need both the check and the driver check.
        r9XX.SetValue(this, this.Kontrola, this.KontrolaRidici);

        AetrMessages errors;

        // Errors come from the same source as the norm text: the single result when set, otherwise
        // the collection.
        if (this.aetr_result != null)
        {
            errors = r9XX.GetErrors(this.aetr_result, this.KontrolaRidici);
        }
        else
        {
            errors = r9XX.GetErrors(this.aetr_results, this.KontrolaRidici);
        }

        // Writes the errors into the first block and returns the page index and footer text by
        // ref.
        r9XX.SetValue(this, errors, this.KontrolaRidici, ref this.LastPageIndex, ref this.FOOTER);

        //
        // Second page - Records
        //

        this.SelectBlock(Report.REXX_BLOCK_NEXT());

        // Second block: only Aetr messages between CAS_OD and CAS_DO are listed, starting from
        // LastPageIndex, and FOOTER may grow further by ref.
        r9XX.SetZL(this, this.Data.Aetr.Messages.GetMessages(this.KontrolaRidici.CAS_OD, this.KontrolaRidici.CAS_DO), this.Kontrola, this.KontrolaRidici, this.LastPageIndex, ref this.FOOTER);

        r9XX.SetValue(this, this.KontrolaRidici, new string[] {
                                                Report.REXX_XERR_KATEGE(),
                                                Report.REXX_XERR_MEZINARODNI(),
                                                Report.REXX_XERR_VNITROSTATNI(),
                                                Report.REXX_XERR_AUTOBUSOVA(),
                                                Report.REXX_XERR_VUZOVA(),
                                                Report.REXX_XERR_TURIST(),
                                                Report.REXX_XERR_NAKLADNI(),
                                                Report.REXX_XERR_AVS(),
                                                Report.REXX_XERR_CEMO(),
                                                Report.REXX_XERR_VAHA2(),
                                                Report.REXX_XERR_VHDM(),
                                                Report.REXX_XERR_OSTATNI(),
                                                Report.REXX_XERR_SANYTARNI(),
                                                Report.REXX_XERR_NAKODOVANI()});

        // The note is wrapped at 10 and 145, with the collected footer text and a separator in
        // front of it when there is any.
        if (this.FOOTER != string.Empty)
            this.CreateHeaderOrFooter(this.FOOTER + Report.REXX_TEXTSEP() + this.KontrolaRidici.Params.GetString(Report.REXX_ID_POZNAMKA()), ref this.HEADER_1, ref this.HEADER_2, 10, 145);
        else
            this.CreateHeaderOrFooter(this.KontrolaRidici.Params.GetString(Report.REXX_ID_POZNAMKA()), ref this.HEADER_1, ref this.HEADER_2, 10, 145);
            
        // Restores the application language saved at the start.
        bbApp.Lng.LOC_CODE_CURRENT = OldLOC_CODE;
    }

    /// <summary>
    /// WrapText splits text into a first part and an overflow; the first part goes to the note in
    /// the first block and the overflow to the footer in the second.
    /// </summary>
    private void CreateHeaderOrFooter(string text, ref string new_text, ref string add_text, int MAX, int FULL)
    {
        r9XX.WrapText(text, ref new_text, ref add_text, MAX, FULL);

        // The note box is transparent when text overflowed to the second block and silver when
        // everything fits in the first.
        if (add_text != string.Empty)
            this.SetValue(Report.REXX_BLOCK_FIRST(), Report.REXX_TEXTBOX(), Report.REXX_BCOLOR(), System.Drawing.Color.Transparent);
        else
            this.SetValue(Report.REXX_BLOCK_FIRST(), Report.REXX_TEXTBOX(), Report.REXX_BCOLOR(), System.Drawing.Color.Silver);                    

        this.SetValue(Report.REXX_BLOCK_FIRST(), Report.REXX_ID_POZNAMKA(), Report.REXX_TEXT(), new_text);
        this.SetValue(Report.REXX_BLOCK_NEXT(), Report.REXX_ID_FOOTER(), Report.REXX_TEXT(), add_text);
    }

    /// <summary>
    /// Only the photo item gets an image, which may be null; every other name gets null.
    /// </summary>
    public override System.Drawing.Image GetImage(string name)
    {
        if (name == Report.REXX_ID_FOTO())
            return this.UserFoto;

        return null;
    }

    /// <summary>
    /// Opens a numeric dialog seeded with the current fine; Cancel changes nothing.
    /// </summary>
    private void XPokuta()
    {
        using (var dlg = new frmReportNumeric(this.Kontrola.POKUTA, 1, Report.REXX_MOZNOST_ODPUSTIT()))
        {
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // A positive amount, for example 2000, marks the case closed, clears the
                    // opened flag and sets the fine count to 1; zero or less clears the closed
                    // flag and sets the count to 0.
                    this.Kontrola.POKUTA = dlg.TIMESPAN;

                    if (this.Kontrola.POKUTA > 0)
                    {
                        this.KontrolaRidici.Params.SetString(Report.REXX_ID_UZAVRENO(), Report.REXX_TRUE());
                        this.KontrolaRidici.Params.SetString(Report.REXX_ID_ZALOZENO(), string.Empty);
                        this.Kontrola.POCET_POKUT = 1;
                    }
                    else
                    {
                        this.KontrolaRidici.Params.SetString(Report.REXX_ID_UZAVRENO(), string.Empty);
                        this.Kontrola.POCET_POKUT = 0;
                    }
                }
                catch
                {
                    // If anything above throws, the case is left unclosed with a fine count of 0.
                    this.KontrolaRidici.Params.SetString(Report.REXX_ID_UZAVRENO(), string.Empty);
                    this.Kontrola.POCET_POKUT = 0;
                }
            }
        }
    }

    /// <summary>
    /// The tests below are independent ifs, so every branch whose name matches runs; the method
    /// ends with a re-render.
    /// </summary>
    public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
    {            
        // Language items are matched on LockID and store their own name as the language code under
        // ReportID plus the language suffix.
        if (item.LockID == Report.REXX_ID_LOCALIZACE())
        {
            r9XX.XLang(this.KontrolaRidici, this.ReportID + Report.REXX_ID_LOCALIZACE(), item.Name);
        }

        // The default item stores an empty code, so UpdateReport keeps the application language.
        if (item.Name == Report.REXX_ID_LOCALIZACE_DEF())
        {
            r9XX.XLang(this.KontrolaRidici, this.ReportID + Report.REXX_ID_LOCALIZACE(), string.Empty);
        }

        // Each group of items below raises one report event with its own log key.
        if (item.Name == Report.REXX_ID_USEKF5()
             || item.Name == Report.REXX_ID_CORECT()
             || item.Name == Report.REXX_ID_VEHICLE()
             || item.Name == Report.REXX_ID_FORM_FLAG()
             || item.Name == Report.REXX_ID_NASIPTO_BOZI()
             || item.Name == Report.REXX_ID_DISP_RIDIC()
            )
        {
            this.DoReportEvent(Report.REXX_LOG_FIRST_PAGE(), null);
        }
               
        if (item.Name == Report.REXX_BAND()
             || item.Name == Report.REXX_ID_NUM_FIR()
             || item.Name == Report.REXX_ID_FIR_DATUM()
             || item.Name == Report.REXX_ID_BAND_TYPE()
             || item.Name == Report.REXX_PRIPAD()
             || item.Name == Report.REXX_ID_DATUM_ZAVZ()
             || item.Name == Report.REXX_ID_DATUM_ZAVI()
             || item.Name == Report.REXX_ID_DATUM_POZBYTE()
             || item.Name == Report.REXX_ID_CISLO_ZP()
             || item.Name == Report.REXX_ID_CISLO_ZP2()
            )
        {
            this.DoReportEvent(Report.REXX_LOG_OTHERS(), null);
        }

        if (item.Name == Report.REXX_ID_CAR()
            || item.Name == Report.REXX_ID_NUMTRAILER()
            || item.Name == Report.REXX_ID_NORMY()
            || item.Name == Report.REXX_ID_COUNTRY()
            || item.Name == Report.REXX_ID_COUNTRY2()
            || item.Name == Report.REXX_ID_COUNTRY3()
           )
        {
            // Also marks the car for reload in the next render.
            this.DoReportEvent(Report.REXX_LOG_STATS(), null);
            this.IsCarCountry = true;
        }

        if (item.Name == Report.REXX_ID_PROVEST()
            || item.Name == Report.REXX_ID_MISTO_PROVEDENI()
            || item.Name == Report.REXX_ID_OKRES()
            || item.Name == Report.REXX_ID_KON_KONTROLY()
           )
        {
            this.DoReportEvent(Report.REXX_LOG_COUNTRY(), null);
            // Also marks the trailer for reload in the next render.
            this.IsTrailerCountry = true;
        }

        if (item.Name == Report.REXX_ID_UZIVATEL())
        {
            this.DoReportEvent(Report.REXX_LOG_RECORDS(), null);
        }

        if (item.Name == Report.REXX_ID_KONTROLA_DATUM()
            || item.Name == Report.REXX_ID_KONTROLA_OD()
            || item.Name == Report.REXX_ID_KONTROLA_DO()
            || item.Name == Report.REXX_ID_KONTROLA_MISTO()
           )
        {
            this.DoReportEvent(Report.REXX_LOG_KONTROLA(), null);
        }

        if (item.Name == Report.REXX_ID_FOTO())
        {
            // Picks a photo file into the user's record; UserFoto and both user flags come back by
            // ref.
            r9XX.XFileDB(this.Info, this.StatementUser, item.Name, ref this.UserFoto, ref this.bFirstUser, ref this.bFirstUserFoto);
        }

        if (item.Name == Report.REXX_ID_FOTO_DEL())
        {
            // Removes the photo blob and sets the flags by ref, so the next render reads the photo
            // again.
            r9XX.XFileDel(this.Info, this.StatementUser, Report.REXX_ID_FOTO(), ref this.bFirstUserFoto, ref this.bFirstUser);
        }
               
        // The four user text fields, the same keys FirstInit prepared, are edited in the user's
        // record and set bFirstUser so the user is reloaded.
        if (item.Name == Report.REXX_ID_ID())
        {
            rXXX.XTextDB(this.Info, this.StatementUser, item.Name, ref this.bFirstUser);
        }

        if (item.Name == Report.REXX_ID_POSIGNUM())
        {
            rXXX.XTextDB(this.Info, this.StatementUser, item.Name, ref this.bFirstUser);
        }

        if (item.Name == Report.REXX_ID_TEL())
        {
            rXXX.XTextDB(this.Info, this.StatementUser, item.Name, ref this.bFirstUser);
        }

        if (item.Name == Report.REXX_ID_ADDRESS())
        {
            rXXX.XTextDB(this.Info, this.StatementUser, item.Name, ref this.bFirstUser);
        }

        if (item.Name == Report.REXX_ID_SET_POSADKA())
        {
            // Both the set and the delete item work on the CISLO_BT key, not on their own names.
            rXXX.XTextDB(this.Info, this.StatementUser, Report.REXX_ID_CISLO_BT(), ref this.bFirstUser);
        }

        if (item.Name == Report.REXX_ID_POSADKA_DEL())
        {
            r9XX.ItemDeleteDB(this.Info, this.StatementUser, Report.REXX_ID_CISLO_BT(), ref this.bFirstUser);
        }

        // PRIPAD
        if (item.Name == Report.REXX_ID_CISLO_OP())
        {
            // Case numbers are texts in the driver check's Params store.
            rXXX.XText(this.KontrolaRidici, item.Name);
        }

        if (item.Name == Report.REXX_ID_CISLOPASU())
        {
            rXXX.XText(this.KontrolaRidici, item.Name);
        }

        if (item.Name == Report.REXX_ID_BONRID())
        {
            rXXX.XText(this.KontrolaRidici, item.Name);
        }

        if (item.Name == Report.REXX_ID_NUMCAR())
        {
            // Edits a number on the car record and gets IsCarCountry by ref.
            r9XX.XNumericDB(this.Info, this.Car, item.Name, ref this.IsCarCountry);
        }

        if (item.Name == Report.REXX_ID_DATUM_OD()
             || item.Name == Report.REXX_ID_DATUM_DO()
            )
        {
            // Either date item opens one date and time editor; once a real date is set, PROVESTI
            // is cleared.
            r9XX.XDate(this.KontrolaRidici, Report.XDATE(), Report.XTIME());

            if (this.KontrolaRidici.Params.GetDateTime(Report.XDATE()) != DateTime.MinValue)
            {
                this.KontrolaRidici.Params.SetString(Report.REXX_ID_PROVESTI(), string.Empty);
            }
        }

        // The company combo is stored in the user record, like the other user fields.
        if (item.Name == Report.REXX_FIR_OSOBY())  r9XX.XComboDB(this.Info, this.StatementUser, item.Name, ref this.bFirstUser);

        if (item.Name == Report.REXX_ID_PROVESTI())
        {            
            rXXX.XCheck(this.KontrolaRidici, item.Name);

            // Checking PROVESTI resets the date to DateTime.MinValue, so a set date and PROVESTI
            // exclude each other.
            if (this.KontrolaRidici.Params.GetString(Report.REXX_ID_PROVESTI()) == Report.REXX_TRUE())
            {
                this.KontrolaRidici.Params.SetDateTime(Report.XDATE(), DateTime.MinValue);
            }    
        }

        if (item.Name == Report.REXX_ID_POZNAMKA()) rXXX.XText(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_ID_MISTO_KONTROLY()) rXXX.XText(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_ID_ID_ZMOCNENEC()) rXXX.XText(this.KontrolaRidici, item.Name);

        if (item.Name == Report.REXX_ID_NAKLADNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_ID_VUZOVA())  rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_ID_AUTOBUSOVA())  rXXX.XCheck(this.KontrolaRidici, item.Name);

        // Opens the fine dialog.
        if (item.Name == Report.REXX_ID_POK_KC()) this.XPokuta();

        if (item.Name == Report.REXX_ID_POK_INFO()) r9XX.XComboCurrency(this.Kontrola);

        // Removes the fine completely: currency, amount, closed flag and count; the next render
        // then hides the fine group.
        if (item.Name == Report.REXX_ID_POK_VIS())
        {
            this.Kontrola.MENA = string.Empty;
            this.Kontrola.POKUTA = 0;

            this.KontrolaRidici.Params.SetString(Report.REXX_ID_UZAVRENO(), string.Empty);
            this.Kontrola.POCET_POKUT = 0;
        }

        if (item.Name == Report.REXX_ID_OPAKOVANI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        // Closed and opened each clear the other when checked.
        if (item.Name == Report.REXX_ID_UZAVRENO()) r9XX.XCheckOtherClear(this.KontrolaRidici, item.Name, Report.REXX_ID_ZALOZENO());
        if (item.Name == Report.REXX_ID_POK_VYKON()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_ID_POK_INOZEMEC()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_ID_ZALOZENO()) r9XX.XCheckOtherClear(this.KontrolaRidici, item.Name, Report.REXX_ID_UZAVRENO());

        // Each FIR pair works as a toggle: switching one on sets its partner to false, switching
        // it off leaves the partner alone; a stored value other than the FIR true value counts as
        // off.
        if (item.Name == Report.REXX_ID_FIR_MEZINARODNI())
        {
            if (this.Kontrola.FIR_MEZINARODNI == Report.REXX_FIR_TRUE())
                this.Kontrola.FIR_MEZINARODNI = Report.REXX_FALSE();
            else
            {
                this.Kontrola.FIR_MEZINARODNI = Report.REXX_FIR_TRUE();
                this.Kontrola.FIR_VNITROSTATNI = Report.REXX_FALSE();
            }
        }

        if (item.Name == Report.REXX_ID_FIR_VNITROSTATNI())
        {
            if (this.Kontrola.FIR_VNITROSTATNI == Report.REXX_FIR_TRUE())
                this.Kontrola.FIR_VNITROSTATNI = Report.REXX_FALSE();
            else
            {
                this.Kontrola.FIR_VNITROSTATNI = Report.REXX_FIR_TRUE();
                this.Kontrola.FIR_MEZINARODNI = Report.REXX_FALSE();
            }
        }

        if (item.Name == Report.REXX_ID_FIR_ZBOZI())
        {
            if (this.Kontrola.FIR_ZBOZI == Report.REXX_FIR_TRUE())
                this.Kontrola.FIR_ZBOZI = Report.REXX_FALSE();
            else
            {
                this.Kontrola.FIR_ZBOZI = Report.REXX_FIR_TRUE();
                this.Kontrola.FIR_OSOBY = Report.REXX_FALSE();
            }
        }

        if (item.Name == Report.REXX_ID_FIR_OSOBY())
        {
            if (this.Kontrola.FIR_OSOBY == Report.REXX_FIR_TRUE())
                this.Kontrola.FIR_OSOBY = Report.REXX_FALSE();
            else
            {
                this.Kontrola.FIR_OSOBY = Report.REXX_FIR_TRUE();
                this.Kontrola.FIR_ZBOZI = Report.REXX_FALSE();
            }
        }

        // The three event checks on the check record exclude one another; checking one clears the
        // other two.
        if (item.Name == Report.REXX_ID_EVENT_STATS())
            r9XX.XCheckOtherClear(this.Kontrola, item.Name, new string[] { Report.REXX_ID_EVENT_COUNTRY(), Report.REXX_ID_EVENT_NORMA() });

        if (item.Name == Report.REXX_ID_EVENT_COUNTRY())
            r9XX.XCheckOtherClear(this.Kontrola, item.Name, new string[] { Report.REXX_ID_EVENT_STATS(), Report.REXX_ID_EVENT_NORMA() });

        if (item.Name == Report.REXX_ID_EVENT_NORMA())
            r9XX.XCheckOtherClear(this.Kontrola, item.Name, new string[] { Report.REXX_ID_EVENT_STATS(), Report.REXX_ID_EVENT_COUNTRY() });

        // Stored as a checkbox in the driver check's Params store.
        if (item.Name == Report.REXX_ID_OTESKO()) rXXX.XCheck(this.KontrolaRidici, item.Name);

        // Check error 
        if (item.Name == Report.REXX_XERR_KATEGE()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        // Error flags are toggled by XCheckErr and are the same keys written by SetValueParams and
        // shown on the second block.
        if (item.Name == Report.REXX_XERR_MEZINARODNI()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_VNITROSTATNI()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_AUTOBUSOVA()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_VUZOVA()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_TURIST()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_NAKLADNI()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_AVS()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_CEMO()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);

        // Check count
        if (item.Name == Report.REXX_XCOUNT_KATEGE()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        // Count checkboxes are plain flags in the driver check's Params store.
        if (item.Name == Report.REXX_XCOUNT_MEZINARODNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_VNITROSTATNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_AUTOBUSOVA()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_VUZOVA()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_TURIST()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_NAKLADNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_AVS()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_CEMO()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_VAHAC()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_VAHA2()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_VAHA3()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_VHDM()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_OSTATNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_SANYTARNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_NAKODOVANI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_JEDNO()) rXXX.XCheck(this.KontrolaRidici, item.Name);

        // The remaining error flags use the same XCheckErr helper.
        if (item.Name == Report.REXX_XERR_VAHA2()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_VHDM()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_OSTATNI()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_SANYTARNI()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XERR_NAKODOVANI()) r9XX.XCheckErr(this.KontrolaRidici, item.Name);

        // More count checkboxes, stored the same way.
        if (item.Name == Report.REXX_XCOUNT_DVE()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_TRI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_CTYRI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_PET()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_SEST()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_SEDM()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_OSM()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_NEM()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XCOUNT_DES()) rXXX.XCheck(this.KontrolaRidici, item.Name);

        // Vehicle extras, stored as checkbox flags in the driver check's Params store.
        if (item.Name == Report.REXX_XADDV_BARVA()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_MODEL()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_TECHNICAK()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_POJIST()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_LETNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_ZIMNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_CELOROCNI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_SKLADYVOZU()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_POMEROUZITI()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_ARM()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_D151()) rXXX.XCheck(this.KontrolaRidici, item.Name);

        // Trailer extras, stored the same way.
        if (item.Name == Report.REXX_XADDT_BARVA()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDT_MODEL()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDT_TECHNICAK()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDT_POJIST()) rXXX.XCheck(this.KontrolaRidici, item.Name);

        // Single-letter vehicle flags, also stored as checkboxes in the same store.
        if (item.Name == Report.REXX_XADDV_K()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_F()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_R()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_B()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_T()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_P()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_O()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_S()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_C()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_Z()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_M()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_V()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_D()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_X()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_E()) rXXX.XCheck(this.KontrolaRidici, item.Name);
        if (item.Name == Report.REXX_XADDV_A()) rXXX.XCheck(this.KontrolaRidici, item.Name);

        // HELP
        if (item.Name == Report.REXX_ID_HELP_COMPUTER_RANDOM() ) rXXX.XHelp(Report.REXX_URL_HELP11(), ref this.isReportHelp);
        // Help items open their help page; both trailer help items share one page, and XHelp sets
        // isReportHelp by ref.
        if (item.Name == Report.REXX_XADDV_HELP() ) rXXX.XHelp(Report.REXX_URL_HELP05(), ref this.isReportHelp);
        if (item.Name == Report.REXX_XADDT_HELP() ) rXXX.XHelp(Report.REXX_URL_HELP06(), ref this.isReportHelp);
        if (item.Name == Report.REXX_XADDT_HELP2() ) rXXX.XHelp(Report.REXX_URL_HELP06(), ref this.isReportHelp);
        if (item.Name == Report.REXX_XERR_HELP() ) rXXX.XHelp(Report.REXX_URL_HELP07(), ref this.isReportHelp);
        if (item.Name == Report.REXX_XERR_RIDICI() || item.Name == Report.REXX_XERR_VOZIDLA() || item.Name == Report.REXX_XERR_PRIVESY() )
            rXXX.XHelp(Report.REXX_URL_HELP08(), ref this.isReportHelp);

        // After a help item the render is skipped once and the flag is cleared; every other click,
        // including names that matched nothing, renders again.
        if (!this.isReportHelp)
            this.UpdateReport();
        else 
            this.isReportHelp = false;        
    }
}
