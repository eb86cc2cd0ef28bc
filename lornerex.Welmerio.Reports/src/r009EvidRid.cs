/*
 * Lists all drivers returned by bbRIDIC.Load, sorted by one property, in one of two layouts chosen
 * by a stored parameter: a short table row per driver, or a record card with vehicle, company and
 * driver-card details. MakeReport must run first, because it stores appInfo, which UpdateReport
 * uses for the database, user and version. UpdateReport decides the layout again on every call, so
 * a change to the parameter takes effect on the next rebuild. ActiveItemClicked either edits a
 * stored text or switches the layout parameter, and then always rebuilds. The parameterless
 * constructor does nothing, and the bbLng constructor only loads the template.
 */
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using System;
using lornerex.Welmerio.Design;
using lornerex.Libs.License;
using System.Drawing;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Třída reprezentuje evidenci řidičů.
    /// </summary>
    public class r009EvidRid : milaBexReport
    {
        /// <summary>
        /// Informace o programu.
        /// </summary>
        private bbDBAppInfo appInfo;       
        /// <summary>
        /// Booleovská proměnná určující, zda se má vytisknout evidenční karta.
        /// </summary>
        private bool evidKarta;
        /// <summary>
        /// Pole evidenčních karet.
        /// </summary>
        private Object[] ridici;
        /// <summary>
        /// Evidenční karta vozidla.
        /// </summary>
        private bbVOZIDLO vozidlo;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public r009EvidRid()
        {

        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="lng">Reference objektu pro lokalizaci.</param>
        public r009EvidRid(bbLng lng)
        {
            this.CreateReport();
        }
        /// <summary>
        /// Načte šablonu reportu.
        /// </summary>
        private void CreateReport()
        {
            this.Template = global::lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(My.Resources.Resources.rep009);
            this.Template.Localize(this.GetType());
        }
        /// <summary>
        /// Vrací ID reportu.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return a.bm.췝춥();
            }
        }
        /// <summary>
        /// Vrací název reportu.
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r009;
            }
        }
        /// <summary>
        /// Vrací popis sestavy.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return REPLNG.GRP_Summary;
            }
        }
        /// <summary>
        /// Vrací skupinu, do které sestava patří.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpSummary();
            }
        }
        /// <summary>
        /// Vrací pracovní skupiny, ve kterých se sestava zobrazuje,
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { a.bm.췂췹(), a.bm.췂춖() };
            }
        }
        /// <summary>
        /// Vrací ikonu skupiny, do které sestava patří.
        /// </summary>
        public override Image ReportIcon
        {
            get
            {
                return global::lornerex.Welmerio.Reports.My.Resources.Resources.absence;
            }
        }
        /// <summary>
        /// Vrací seznam parametrů důležitých pro vytvoření reportu.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The single element is the enum's zero value, because a new enum array is filled
                // with defaults.
                return new milaBexReportParams.ReportParamType[1];
            }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="info">Informace o programu.</param>
        public r009EvidRid(bbDBAppInfo info)
        {
            // Only app info is set on the parameters before the report is built.
            milaBexReportParams param = new milaBexReportParams(info);
            this.MakeReport(param);
        }

        /// <summary>
        /// Vytvoření sestavy.
        /// </summary>
        /// <param name="reportparams">Parametry reportu, předáno z metody RequestUIReportDialogue.</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // appInfo has to be stored before UpdateReport, which reads it for the database
            // commander, header, footer and user details.
            this.appInfo = reportparams.Info;

            this.CreateReport();
            this.UpdateReport();
        }
        /// <summary>
        /// Aktualizuje report.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();

            // Card layout is used only when the stored value equals the marker exactly; an empty
            // or any other value gives the table layout.
            if (REPParams.GetParam(a.bm.췝췿()) == a.bm.췓춱())
            { this.evidKarta = true; }
            else { this.evidKarta = false; }

            //úvod
            if (this.evidKarta)
            {
                // The first block differs by layout, and HeadService then fills the header into
                // it.
                this.AddBlock(a.bm.췝춟());
            }
            else
            {
                this.AddBlock(a.bm.춺춹());
            }
            rXXX.HeadService(this, this.appInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            //atribut evidenční karty
            if (REPParams.GetParam(a.bm.췝췿()) == a.bm.췓춱())
            {
                // The clickable cell shows a marker text in card layout and is empty otherwise;
                // clicking it calls XEvidCard.
                this.SetValue(a.bm.췖츂(), a.bm.췥(), a.bm.춐());
            }
            else
            {
                this.SetValue(a.bm.췖츂(), a.bm.췥(), string.Empty);
            }

            rXXX.FootService(this, this.appInfo);

            // The drivers are sorted by a single property before they are written out, so the
            // output order does not depend on database order.
            bbPropertyComparer comparer = new bbPropertyComparer();
            comparer.Add(a.bm.췝췞(), true);

            using (DBII.bbDBCommander c = this.appInfo.Database.CreateCommander())
            {
                this.ridici = bbRIDIC.Load(c, this.appInfo, false);
                this.ridici = comparer.SortArray(this.ridici);

                foreach (bbRIDIC r in this.ridici)
                {
                    if (this.evidKarta)
                    {
                        // A driver with a vehicle gets the card variant that has vehicle fields,
                        // filled from a separate vehicle lookup for each such driver; a driver
                        // without one gets the variant without them.
                        if (r.ID_VOZIDLA != 0)
                        {
                        this.AddBlock(a.bm.췝췯());
                            this.vozidlo = bbVOZIDLO.LoadByID(c, r.ID_VOZIDLA);

                            this.SetValue(a.bm.췗(), a.bm.췥(), r.STR_VOZIDLO);
                            this.SetValue(a.bm.췆췿(), a.bm.췥(), this.vozidlo.STATEVID);
                            this.SetValue(a.bm.췝출(), a.bm.췥(), this.vozidlo.VYRCISVIN);
                            this.SetValue(a.bm.췝췁(), a.bm.췥(), this.vozidlo.ZNACKA);
                            this.SetValue(a.bm.췖췮(), a.bm.췥(), this.vozidlo.TYP);
                            this.SetValue(a.bm.췝춨(), a.bm.췥(), this.vozidlo.DRUH);
                        }
                        else
                        {
                        this.AddBlock(a.bm.췝츀());
                        }

                        this.SetValue(a.bm.축(), a.bm.췥(), r.STR_RIDIC);
                        this.SetValue(a.bm.췎췎(), a.bm.췥(), r.OSOBNICISLO);
                        this.SetValue(a.bm.췎춻(), a.bm.췥(), r.STATPRISL);
                        // The birth date goes through NearStartOfTheDay before only its date part
                        // is printed.
                        this.SetValue(a.bm.췰췾(), a.bm.췥(), Fmt.NearStartOfTheDay(r.DATNAROZ).ToShortDateString());
                        this.SetValue(a.bm.췖춸(), a.bm.췥(), r.TELEFON);
                        // The company is looked up only for a non-zero ID; otherwise the cell is
                        // set to empty, so every card sets this value.
                        if (r.ID_FIRMY != 0)
                        {
                            bbFIRMA f = bbFIRMA.LoadByID(c, r.ID_FIRMY);
                            SetValue(a.bm.췏(), a.bm.췥(), f.NAZEV);
                        }
                        else SetValue(a.bm.췏(), a.bm.췥(), string.Empty);

                        this.SetValue(a.bm.췗췩(), a.bm.췥(), Fmt.KodNormy(r.NORMA));

                        // Notes are cut to 26 characters, for example a 30-character note keeps
                        // characters 0 to 25.
                        if (r.POZNAMKA.Length > 26)
                        {
                            this.SetValue(a.bm.춺췮(), a.bm.췥(), r.POZNAMKA.Remove(26));
                        }
                        else
                        { 
                            this.SetValue(a.bm.춺췮(), a.bm.췥(), r.POZNAMKA);
                        }

                        // The five card fields are filled only when a card number is present;
                        // otherwise each is set to an empty string.
                        if (r.CISLOKARTY != string.Empty)
                        {   
                            // The issuing state is looked up by its numeric ID turned into a
                            // string.
                            var statVydal = bbSTAT.STR_STAT(r.ID_STAT_VYDAL_KARTU.ToString());
                            SetValue(a.bm.췎춶(), a.bm.췥(), r.CISLOKARTY);
                            SetValue(a.bm.췝췠(), a.bm.췥(), statVydal);
                            SetValue(a.bm.췎춤(), a.bm.췥(), r.DAT_VYCTENI.ToShortDateString());
                            SetValue(a.bm.췝췚(), a.bm.췥(), r.SYS_CHANGED.ToShortDateString());
                            SetValue(a.bm.췎춣(), a.bm.췥(), r.DAT_OBNOVY.ToShortDateString());
                        }
                        else
                        {
                            SetValue(a.bm.췎춶(), a.bm.췥(), string.Empty);
                            SetValue(a.bm.췝췠(), a.bm.췥(), string.Empty);
                            SetValue(a.bm.췎춤(), a.bm.췥(), string.Empty);
                            SetValue(a.bm.췝췚(), a.bm.췥(), string.Empty);
                            SetValue(a.bm.췎춣(), a.bm.췥(), string.Empty);
                        }
                    }
                    else
                    {
                        this.AddBlock(a.bm.췧춎());
                        this.SetValue(a.bm.축(), a.bm.췥(), r.STR_RIDIC);
                        this.SetValue(a.bm.췎춶(), a.bm.췥(), r.CISLOKARTY);
                        this.SetValue(a.bm.췗(), a.bm.췥(), r.STR_VOZIDLO);
                        this.SetValue(a.bm.췖춸(), a.bm.췥(), r.TELEFON);
                    }
                }
            }

            // The closing block appears only in card layout and holds the current user's name,
            // today's date at print time and the program version.
            if (this.evidKarta)
            {
                this.AddBlock(a.bm.췝춮());
                this.SetValue(a.bm.췰췕(), a.bm.췥(), this.appInfo.Uzivatel.JMENO + a.bm.췧춾() + this.appInfo.Uzivatel.PRIJMENI + a.bm.췧춾() + this.appInfo.Uzivatel.PRIPIS);
                this.SetValue(a.bm.춺춤(), a.bm.췥(), System.DateTime.Today.ToLongDateString());
                this.SetValue(a.bm.췝춾(), a.bm.췥(), this.appInfo.Version);
            }
        }

        /// <summary>
        /// Vrátí obrázek reportu na základě parametru name.
        /// </summary>
        /// <param name="name">Název parametru.</param>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == a.bm.춺춭())
                return global::lornerex.Welmerio.Reports.My.Resources.Resources.pro64;

            return null;
        }
        /// <summary>
        /// Změní parametr evidenčních karet.
        /// </summary>
        /// <param name="c">Název parametru.</param>
        private void XEvidCard(string c)
        {
            // Switches the stored parameter: the marker becomes empty, and any other value,
            // including empty, becomes the marker.
            if (REPParams.GetParam(c) == a.bm.췓춱())
            {
                REPParams.SetParam(c, string.Empty);
            }
            else
            {
                REPParams.SetParam(c, a.bm.췓춱());
            }
        }
        /// <summary>
        /// Změní načítací text
        /// </summary>
        /// <param name="name">Název přísluného parametru pro uložení do konfiguračního souboru.</param>
        public void XText(string name)
        {
            // The current stored text prefills the dialog; it is saved only when the user confirms
            // with OK.
            using (frmbbReportEditText c = new frmbbReportEditText(REPParams.GetParam(name)))
            {
                if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    REPParams.SetParam(name, c.TEXT);
                }
            }
        }
        /// <summary>
        /// Zpravuje událost kliknutí na položku reportu.
        /// </summary>
        /// <param name="item">Stisknutá položka.</param>
        /// <param name="userParams">Uživatelské parametry.</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Unlike the single data block report, this handler rebuilds the report on every
            // click, whether or not any parameter changed.
            if (item.Name == a.bm.춺춏())
                this.XText(item.Name);
            if (item.Name == a.bm.췖츂())
                this.XEvidCard(a.bm.췝췿());

            this.UpdateReport();
        }
    }
}
