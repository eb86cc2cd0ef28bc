/*
 * Builds an editable, Czech-only report form for one checked driver within a control. It fills
 * three page blocks from the control, the driver record, the checked car and trailer, and the
 * user's stored signature images. MakeReport reads the parameters, loads user, driver, car and
 * trailer through one database commander, runs a one-time setup recorded in the driver record's
 * Params, fetches five signature images and then calls UpdateReport. UpdateReport first refreshes
 * whatever the flags changeddriver, cardnumberexist, help, chcar and chtrailer mark as stale, then
 * clears and rebuilds the whole document. ActiveItemClicked maps each clicked item to a dialog
 * event or an r9XX/rXXX helper, sets those flags where a dialog may change data, and ends by
 * rebuilding unless a help click asked to skip it.
 */
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using r96ZTAG = lornerex.Welmerio.Ini.milaBexBackupMonitorIni;

namespace lornerex.Welmerio.Reports;

public class r966OznSpravDeliktu : milaBexReport
{
    #region Vars

    private bbDBAppInfo info;
    private bbKONTROLA control;
    private bbKONTROLARIDICI controldriver;
    private bbRIDIC driver;
    /// <summary>
    /// Set when the driver dialog is opened from the form; while it is true, each UpdateReport
    /// reloads driver from the database by controldriver.ID_RIDICI.
    /// </summary>
    private bool changeddriver;
    private bbKONTROLAVOZIDLA car;
    private bbKONTROLAVOZIDLA trailer;
    private bbKONTROLAUZIVATEL user;
    /// <summary>
    /// The five signature images: GetImage hands them out by blob name, and a null image hides the
    /// item that deletes it.
    /// </summary>
    private Image imgsigndriver;
    private Image imgsignstrazmistr;
    private Image imgsignstrazmistrcrime;
    private Image imgsignatory;
    private Image imgblanksign;
    /// <summary>
    /// Set through ref by rXXX.XHelp; when true at the end of ActiveItemClicked, the rebuild is
    /// skipped once and the flag is cleared.
    /// </summary>
    private bool changeuser;
    /// <summary>
    /// Passed by ref to the image and file helpers; when it is true at the start of UpdateReport,
    /// all five images are fetched again.
    /// </summary>
    private bool help;
    /// <summary>
    /// When true at the start of UpdateReport, the user record is refreshed through
    /// r9XX.UpdateUser, which receives this flag by ref.
    /// </summary>
    private bool cardnumberexist;
    /// <summary>
    /// Set when the car or trailer dialog is opened, or for the trailer by the B6zasadnnadzajedn
    /// combo; each makes UpdateReport call the matching update helper again.
    /// </summary>
    private bool chcar;
    private bool chtrailer;
    /// <summary>
    /// Ids of the car and trailer last loaded. UpdateReport compares them with
    /// controldriver.ID_KVOZIDLO and ID_KPRIVES to notice that a vehicle was swapped.
    /// </summary>
    private long idcar;
    private long idtrailer;

    #endregion

    #region Constructor

    /// <summary>
    /// Leaves Template unset; MakeReport loads it before building anything.
    /// </summary>
    public r966OznSpravDeliktu()
    {
    }

    public r966OznSpravDeliktu(bbLng lng)
    {
        LoadDocument();
    }

    /// <summary>
    /// Reads the template from resource I966_OZNAM_SPRAV_DELIKTU and localizes it for this type;
    /// MakeReport calls it again so each build starts from a fresh template.
    /// </summary>
    private void LoadDocument()
    {
        Template = bbReportItemDocument.LoadFromResource(Resource.I966_OZNAM_SPRAV_DELIKTU);
        Template.Localize(GetType(), null);
    }

    #endregion

    #region Functions

    public override string ReportID => E.id966_OZNAM_SPRAV_DELIKTU;

    public override string ReportName => REPLNG.r966OznSpravDeliktu;

    public override string ReportDescription => E.description966_OZNAM_SPRAV_DELIKTU;

    public override milaBexReportGroupInfo ReportGroup => new grpExpired();

    public override string[] WorkGroups => [target.GRP_STRAZMISTR];


    public override Image ReportIcon => Resources.ItemTemplateFB;

    /// <summary>
    /// Offers the report only when the language equals Helps.CZ; every other code returns false.
    /// </summary>
    protected override bool LanguageEnabledCode(string language)
    {
        return language == Helps.CZ;
    }

    /// <summary>
    /// The three parameter kinds MakeReport reads: Info, Kontrola and KontrolaRidici.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams =>
    [
        milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici
    ];

    /// <summary>
    /// Stores the parameters, loads the related records with one commander, performs first-time
    /// setup if needed, fetches the images, reloads the template and builds the document.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        control = reportparams.Kontrola;
        info = reportparams.Info;
        controldriver = reportparams.KontrolaRidici;
        using (var commander = info.Database.CreateCommander())
        {
            user = r9XX.LoadUser(commander, control);
            // ??= loads the driver only if none is held yet, so a second MakeReport on the same
            // instance keeps the earlier driver unless changeddriver makes UpdateReport reload it.
            driver ??= bbRIDIC.LoadByID(commander, controldriver.ID_RIDICI);
            // idcar and idtrailer are filled through ref so UpdateReport can later tell whether
            // the vehicle ids on controldriver have moved.
            car = r9XX.LoadCar(commander, controldriver, ref idcar);
            trailer = r9XX.LoadTrailer(commander, controldriver, ref idtrailer);
        }


        // The flag key includes ReportID, so setup is tracked per report inside the driver's
        // shared Params; an empty string means this report was never set up for this driver.
        if (controldriver.Params.GetString(ReportID + rXXX.FirstInit) == string.Empty)
        {
            // Two parallel arrays, text blob keys and image blob names, list the four signature
            // slots in matching order.
            r9XX.FirstInit(info, control, user,
                [E.strDatablobsSignDriver, E.strDatablobsSignStrazmistr, E.strDatablobsSignStatory, E.strDatablobsSignCrime],
                [E.strblNameSignDriver, E.strblNameSignStrazmistr, E.strblNameSignStatory, E.strblNameSignCrime],
                ref cardnumberexist, ref help);
            // The flag is written before the date step, so later builds skip this whole block even
            // if the date is cleared afterwards.
            controldriver.Params.SetString(ReportID + rXXX.FirstInit, r9XX.strYes);
            // A date that is already stored is kept; only MinValue, meaning never set, is replaced
            // by the control time converted to local time.
            if (controldriver.Params.GetDateTime(ReportID + rXXX.Date) == DateTime.MinValue)
                controldriver.Params.SetDateTime(ReportID + rXXX.Date, control.CAS.ToLocalTime());
        }

        // Each fetch can change help by ref, and the blank-signature image is fetched here
        // although it is not part of first-time setup.
        imgsigndriver = r9XX.GetImageBlob(user, E.strblNameSignDriver, ref help);
        imgsignstrazmistr = r9XX.GetImageBlob(user, E.strblNameSignStrazmistr, ref help);
        imgsignatory = r9XX.GetImageBlob(user, E.strblNameSignStatory, ref help);
        imgsignstrazmistrcrime = r9XX.GetImageBlob(user, E.strblNameSignCrime, ref help);
        imgblanksign = r9XX.GetImageBlob(user, E.strblNameSignBlank, ref help);
        LoadDocument();
        UpdateReport();
    }

    /// <summary>
    /// Rebuilds the whole document from the held objects. It is called at the end of MakeReport and
    /// after each click unless skipped. Stale data is refreshed first, then the pages are cleared
    /// and the three page blocks are added, each followed by its values.
    /// </summary>
    public void UpdateReport()
    {
        if (changeddriver)
            using (var commander = info.Database.CreateCommander())
            {
                driver = bbRIDIC.LoadByID(commander, controldriver.ID_RIDICI);
            }
        
        if (cardnumberexist) r9XX.UpdateUser(info, ref user, ref cardnumberexist);
        if (help)
        {
            imgsigndriver = r9XX.GetImageBlob(user, E.strblNameSignDriver, ref help);
            imgsignstrazmistr = r9XX.GetImageBlob(user, E.strblNameSignStrazmistr, ref help);
            imgsignatory = r9XX.GetImageBlob(user, E.strblNameSignStatory, ref help);
            imgsignstrazmistrcrime = r9XX.GetImageBlob(user, E.strblNameSignCrime, ref help);
            imgblanksign = r9XX.GetImageBlob(user, E.strblNameSignBlank, ref help);
        }

        // A new id on controldriver makes UpdateCar run, which can replace car, idcar and chcar
        // through ref.
        if (idcar != controldriver.ID_KVOZIDLO)
            r9XX.UpdateCar(info, controldriver, ref car, ref idcar, ref chcar);


        // A second UpdateCar runs when chcar is still set after the id check and a car is held.
        if (chcar && car != null)
            r9XX.UpdateCar(info, controldriver, ref car, ref idcar, ref chcar);
        if (idtrailer != controldriver.ID_KPRIVES)
            r9XX.UpdateTrailer(info, controldriver, ref trailer, ref idtrailer, ref chtrailer);


        if (chtrailer && trailer != null)
            r9XX.UpdateTrailer(info, controldriver, ref trailer, ref idtrailer, ref chtrailer);

        // Clearing first means each call starts with no blocks, so repeated rebuilds do not stack
        // pages.
        Pages.ClearDocument();

        AddBlock(target.FirstPage);
        setControlStatus();
        AddBlock(target.SecondPage);
        driverInfo();
        // MinValue means no inspection date was entered. In that case the control time is shown
        // and B5datumVis, whose click clears the date, is hidden. Otherwise the stored date and
        // time are shown and that item is visible.
        if (control.Params.GetDateTime(bbKONTROLA.B5datum) == DateTime.MinValue)
        {
            SetValue(target.laApuwiht, target.strlbl, control.CAS.ToLocalTime().ToString(target.strShortDate));
            SetValue(bbKONTROLA.B5datum, target.strlbl, control.CAS.ToLocalTime().ToString(target.strTime));
            SetValue(target.B5datumVis, target.strvisible, false);
        }
        else
        {
            SetValue(target.laApuwiht, target.strlbl,
                control.Params.GetDateTime(bbKONTROLA.B5datum).ToString(target.strShortDate));
            SetValue(bbKONTROLA.B5datum, target.strlbl,
                control.Params.GetDateTime(bbKONTROLA.B5datum).ToString(target.strTime));
            SetValue(target.B5datumVis, target.strvisible, true);
        }

        SetValue(target.B5misto, target.strlbl, control.MISTO_KONTROLY);
        SetValue(target.B5typ, target.strlbl, control.TYP_SILNICE_STR);
        SetValue(target.B4nadNazev, target.strlbl, control.FRM_NAZEV);
        // Street, city, postcode and country go into one table item in that order.
        r9XX.SetValueTable(this, target.B4adresaUlMFPSC,
            [control.FRM_ULICE, control.FRM_MESTO, control.FRM_PSC, control.FRM_STAT_STR]);
        r9XX.SetValueTable(this, target.B1nadIcoUlmfpsc, control.FRM_ICO_NOGUID);
        SetValue(target.B4podNazev, target.strlbl, control.FRM_NAZEV);
        // With no controldriver, the driver name, address and birth date items are emptied instead
        // of keeping template text.
        if (controldriver != null)
        {
            SetValue(target.jmenrid, target.strlbl, controldriver.STR_RIDIC);
            r9XX.SetValueTable(this, target.B6adresaRid,
                [controldriver.ULICE,
                controldriver.MESTO, controldriver.PSC]);
            r9XX.SetValueTable(this, target.rozorrididatnar,
                controldriver.DATNAROZ);
        }
        else
        {
            SetValue(target.jmenrid, target.strlbl, string.Empty);
            r9XX.SetValueEmpty(this, [target.B6adresaRid, target.rozorrididatnar]);
        }

        if (car != null)
        {
            SetValue(target.B6nadvoz, target.strlbl, car.SPZ);
            r9XX.SetValueTable(this, target.B6tovoz, [car.ZNACKA, car.TYP]);
        }
        else
        {
            SetValue(target.B6nadvoz, target.strlbl, string.Empty);
            r9XX.SetValueEmpty(this, [target.B6tovoz]);
        }

        // Without a trailer, the plate and make items are emptied and B6zasadnnadzajedn is
        // deactivated, because its combo edits the trailer object.
        if (trailer != null)
        {
            SetValue(target.B6pripvoz, target.strlbl, trailer.SPZ);
            r9XX.SetValueTable(this, target.B6pripzn, [trailer.ZNACKA, trailer.TYP]);
            r9XX.SetValue(this, trailer, target.B6zasadnnadzajedn);
        }
        else
        {
            SetValue(target.B6pripvoz, target.strlbl, string.Empty);
            r9XX.SetValueEmpty(this, target.B6pripzn);
            r9XX.SetValueDeActive(this, target.B6zasadnnadzajedn);
        }

        // Six text fields are read from controldriver by key; ActiveItemClicked edits each of them
        // with rXXX.XText.
        r9XX.SetValue(this, controldriver,
            [bbKONTROLARIDICI.B6zakzaj, bbKONTROLARIDICI.B6zakodst, bbKONTROLARIDICI.B6zakodstcas,
            bbKONTROLARIDICI.B6vydstspzn, bbKONTROLARIDICI.B6vydstohroz, bbKONTROLARIDICI.B6ranprom]);

        AddBlock(target.ThirdPage);
        signInfo();
    }

    /// <summary>
    /// The delete items UzRid, UzSzaz and UzPod, which ActiveItemClicked maps to XFileDel, are
    /// visible only while the matching image is loaded.
    /// </summary>
    private void setControlStatus()
    {
        r9XX.SetValue(this, user, [E.strDatablobsSignDriver, E.strDatablobsSignStrazmistr, E.strDatablobsSignStatory]);
        if (imgsigndriver == null) SetValue(target.UzRid, target.strvisible, false);
        else SetValue(target.UzRid, target.strvisible, true);

        if (imgsignstrazmistr == null) SetValue(target.UzSzaz, target.strvisible, false);
        else SetValue(target.UzSzaz, target.strvisible, true);

        if (imgsignatory == null) SetValue(target.UzPod, target.strvisible, false);
        else SetValue(target.UzPod, target.strvisible, true);
    }

    /// <summary>
    /// Fills the second page with the reference number, the report's own date, optional state
    /// items, contact data and the user block.
    /// </summary>
    private void driverInfo()
    {
        SetValue(target.cisloJednaci, target.strlbl, control.CJ);
        r9XX.SetValueDateTime(this, controldriver, ReportID + rXXX.Date);
        // DopLetter and DopBlank are written only when non-empty, so an empty value leaves the
        // template's text in place.
        if (controldriver.Params.GetString(E.DopLetter) != string.Empty)
            SetValue(E.DopLetter, target.strlbl, controldriver.Params.GetString(E.DopLetter));
        if (controldriver.Params.GetString(E.DopBlank) != string.Empty)
            SetValue(E.DopBlank, target.strlbl, controldriver.Params.GetString(E.DopBlank));
        // A non-empty TIM value makes B7color transparent and extends the BTIM label to its
        // current text, then target.Text, then the TIM value, then target.TextTwo.
        if (controldriver.Params.GetString(bbKONTROLARIDICI.TIM) != string.Empty)
        {
            SetValue(target.B7color, target.strcolor, Color.Transparent);
            SetValue(target.BTIM, target.strlbl,
                GetValue(target.BTIM, target.strlbl) + target.Text + controldriver.Params.GetString(bbKONTROLARIDICI.TIM) + target.TextTwo);
        }

        r9XX.SetValue(this, controldriver, [target.KIDATUM, ReportID + target.DatumDoruceniSdeleni,
            ReportID + rXXX.BulDate, ReportID + target.FPmistoB7]);

        r9XX.SetValue(this, user, [Uzivatel.TEL, target.B1tel]);
        r9XX.SetValue(this, controldriver, [ReportID + target.strcitPulPrev,
            ReportID + target.B7DosKom, ReportID + target.B7strcitUulMesPSCpod, ReportID + target.B7jmenstrPsovod,
            ReportID + target.B7strvatZavozdpl, ReportID + target.B7stravatNadvozVlec, target.B7DosStrvatZavozMENA]);
        r9XX.UserSet(this, user);
    }

    /// <summary>
    /// Third page: the crime signature text and the visibility of the crime-signature and
    /// blank-signature delete items, each shown only while its image is loaded.
    /// </summary>
    private void signInfo()
    {
        r9XX.SetValue(this, user, E.strDatablobsSignCrime);
        if (imgsignstrazmistrcrime == null) SetValue(target.UzSzazUtrprezn, target.strvisible, false);
        else SetValue(target.UzSzazUtrprezn, target.strvisible, true);

        if (imgblanksign == null) SetValue(E.state, target.strvisible, false);
        else SetValue(E.state, target.strvisible, true);
    }

    /// <summary>
    /// Returns the held image for one of five blob names, and null for any other name or for an
    /// image that is not loaded.
    /// </summary>
    public override Image GetImage(string name)
    {
        if (name == E.strblNameSignDriver) return imgsigndriver;
        if (name == E.strblNameSignStrazmistr) return imgsignstrazmistr;
        if (name == E.strblNameSignCrime) return imgsignstrazmistrcrime;
        if (name == E.strblNameSignStatory) return imgsignatory;
        if (name == E.strblNameSignBlank) return imgblanksign;

        return null;
    }

    /// <summary>
    /// Each handler is tested independently against item.Name, except one that tests item.LockID,
    /// so one click can run several branches. After the handlers, the report is rebuilt unless a
    /// help click set changeuser.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == target.B4nadNazev || item.Name == target.B4adresaUlMFPSC ||
            item.Name == target.B1nadIcoUlmfpsc) DoReportEvent(target.oknoZakl);

        // Opening the driver dialog marks the driver for reloading on the next UpdateReport.
        if (item.Name == target.B6jmenrid || item.Name == target.rozorrididatnar ||
            item.Name == target.B6adresaRid)
        {
            DoReportEvent(target.oknoRid);
            changeddriver = true;
        }


        if (item.Name == target.B6tovoz || item.Name == target.B6nadvoz)
        {
            DoReportEvent(target.oknovit);
            chcar = true;
        }

        if (item.Name == target.B6pripvoz || item.Name == target.B6pripzn)
        {
            DoReportEvent(target.oknoZavit);
            chtrailer = true;
        }

        if (item.Name == target.B5misto) DoReportEvent(target.oknoPrip);

        // Signature image items pass the matching image field by ref, so the helper can replace
        // the held image and raise help or cardnumberexist.
        if (item.Name == E.strblNameSignDriver)
            r9XX.XFileDB(info, user, item.Name, ref imgsigndriver, ref cardnumberexist, ref help);
        if (item.Name == E.strblNameSignStrazmistr)
            r9XX.XFileDB(info, user, item.Name, ref imgsignstrazmistr, ref cardnumberexist, ref help);
        if (item.Name == E.strblNameSignCrime)
            r9XX.XFileDB(info, user, item.Name, ref imgsignstrazmistrcrime, ref cardnumberexist, ref help);
        if (item.Name == E.strblNameSignStatory)
            r9XX.XFileDB(info, user, item.Name, ref imgsignatory, ref cardnumberexist, ref help);
        if (item.Name == E.strblNameSignBlank)
            r9XX.XFileDB(info, user, item.Name, ref imgblanksign, ref cardnumberexist, ref help);


        // Delete items name the blob to remove; help returned by ref makes UpdateReport fetch the
        // images again.
        if (item.Name == target.UzRid) r9XX.XFileDel(info, user, E.strblNameSignDriver, ref help, ref cardnumberexist);
        if (item.Name == target.UzSzaz) r9XX.XFileDel(info, user, E.strblNameSignStrazmistr, ref help, ref cardnumberexist);
        if (item.Name == target.UzPod) r9XX.XFileDel(info, user, E.strblNameSignStatory, ref help, ref cardnumberexist);
        if (item.Name == target.UzSzazUtrprezn)
            r9XX.XFileDel(info, user, E.strblNameSignCrime, ref help, ref cardnumberexist);
        if (item.Name == E.state) r9XX.XFileDel(info, user, E.strblNameSignBlank, ref help, ref cardnumberexist);

        if (item.Name == E.strDatablobsSignDriver) rXXX.XTextDB(info, user, item.Name, ref cardnumberexist);
        if (item.Name == E.strDatablobsSignStrazmistr) rXXX.XTextDB(info, user, item.Name, ref cardnumberexist);
        if (item.Name == E.strDatablobsSignStatory) rXXX.XTextDB(info, user, item.Name, ref cardnumberexist);
        if (item.Name == E.strDatablobsSignCrime) rXXX.XTextDB(info, user, item.Name, ref cardnumberexist);

        // Stores the current local time as B5datum, so the next build shows it along with the
        // clear item.
        if (item.Name == target.removescrolnanow)
            control.Params.SetDateTime(bbKONTROLA.B5datum, DateTime.Now);
        // This branch checks LockID rather than Name, so any item locked to B5datum opens the date
        // editor with the ShortDateSelCourtRec format.
        if (item.LockID == bbKONTROLA.B5datum)
            r9XX.XDate(control, item.LockID, target.ShortDateSelCourtRec);
        if (item.Name == target.B5datumVis)
            r9XX.XDateClear(control, bbKONTROLA.B5datum);

        if (item.Name == target.KIDATUM) rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + target.DatumDoruceniSdeleni) rXXX.XText(controldriver, item.Name);

        // The report's own date key, which first-time setup also writes.
        if (item.Name == ReportID + rXXX.Date) r9XX.XDate(controldriver, item.Name);

        if (item.Name == E.DopLetter)
            r9XX.XCombo(controldriver, item.Name, target.ENUM_DRIVERS_STATE, target.ENUM_DRIVERS_STATE_VALUE);
        if (item.Name == E.DopBlank)
            r9XX.XCombo(controldriver, item.Name, target.ENUM_DRIVERS_STATE, target.ENUM_DRIVERS_STATE_VALUE);
        // This combo edits the trailer through the database and sets chtrailer, so UpdateReport
        // refreshes the trailer.
        if (item.Name == target.B6zasadnnadzajedn)
            r9XX.XComboDB(info, trailer, item.Name, ref chtrailer);

        if (item.Name == bbKONTROLARIDICI.B6zakzaj) rXXX.XText(controldriver, item.Name);
        if (item.Name == bbKONTROLARIDICI.B6zakodst) rXXX.XText(controldriver, item.Name);
        if (item.Name == bbKONTROLARIDICI.B6zakodstcas) rXXX.XText(controldriver, item.Name);
        if (item.Name == bbKONTROLARIDICI.B6vydstspzn) rXXX.XText(controldriver, item.Name);
        if (item.Name == bbKONTROLARIDICI.B6vydstohroz) rXXX.XText(controldriver, item.Name);
        if (item.Name == bbKONTROLARIDICI.B6ranprom) rXXX.XText(controldriver, item.Name);

        if (item.Name == ReportID + target.strcitPulPrev)
            rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + target.B7DosKom)
            rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + target.B7strcitUulMesPSCpod)
            rXXX.XText(controldriver, item.Name);

        if (item.Name == ReportID + target.B7jmenstrPsovod) rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + target.B7strvatZavozdpl) rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + target.B7stravatNadvozVlec) rXXX.XText(controldriver, item.Name);
        if (item.Name == target.B7DosStrvatZavozMENA) rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + rXXX.BulDate) rXXX.XText(controldriver, item.Name);
        if (item.Name == ReportID + target.FPmistoB7) r9XX.XCombo(controldriver, item.Name);

        // Both items act on the user's full name: one edits it, the other deletes it.
        if (item.Name == target.unusedselect)
            rXXX.XTextDB(info, user, Uzivatel.CELE_JMENO, ref cardnumberexist);
        if (item.Name == target.removenote)
            r9XX.ItemDeleteDB(info, user, Uzivatel.CELE_JMENO, ref cardnumberexist);

        if (item.Name == Uzivatel.TEL) rXXX.XTextDB(info, user, item.Name, ref cardnumberexist);
        if (item.Name == target.B1tel) rXXX.XTextDB(info, user, item.Name, ref cardnumberexist);

        if (item.Name == target.helpbuv)
            rXXX.XHelp(r96ZTAG.HELP_BUV, ref changeuser);

        // XHelp sets changeuser by ref to skip one rebuild; the flag is reset so the next click
        // rebuilds again.
        if (!changeuser) UpdateReport();
        else changeuser = false;
    }
    #endregion
}
