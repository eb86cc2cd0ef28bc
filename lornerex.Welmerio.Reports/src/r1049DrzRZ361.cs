/*
 * Fills a vehicle check report from a control record (kontrola), its vehicle check (kv), the
 * checking user and, when linked, a driver and a trailer record. MakeReport loads these records
 * from the database once. The first time the report is built for a vehicle check, it also seeds
 * default texts, then calls UpdateReport. UpdateReport reloads whatever earlier clicks flagged or
 * changed, then clears and redraws the whole document. ActiveItemClicked maps a clicked item's
 * name to an edit action or report event and sets the matching flag in the fields. It always ends
 * with UpdateReport, which relies on the records MakeReport loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.DBII;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using System.Drawing;
using static lornerex.Welmerio.Data.bbDataIV;
using a;




namespace lornerex.Welmerio.Reports
{
    public class r1049DrzRZ361 : milaBexReport
    {
        bbVOZIDLO vehicle = new bbVOZIDLO();
        bbFIRMA frm = new bbFIRMA();
        bbDBAppInfo info;
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kr;
        bbKONTROLAVOZIDLA kv;
        /// <summary>
        /// Raised by FirstInitText or the user text edits in ActiveItemClicked; while true,
        /// UpdateReport passes it by ref to r9XX.UpdateUser to reload the user.
        /// </summary>
        bool vychozi;
        bbKONTROLAUZIVATEL user = null;
        bool uloz_user = false;
        List<string> graflist = new List<string>();
        bbDataIVVozidlo bdi = new bbDataIVVozidlo();
        /// <summary>
        /// Set when the registration, make or VIN item is clicked; UpdateReport then passes vehicle
        /// and this flag by ref to r9XX.UpdateVOZIDLO.
        /// </summary>
        bool savedriver;
        /// <summary>
        /// Driver ID written by r9XX.LoadDriver; UpdateReport compares it with kv.ID_KRIDIC and
        /// reloads the driver when the two differ.
        /// </summary>
        long idx = 0;
        bbKONTROLAVOZIDLA kvt = null;
        bool savetrailer;
        /// <summary>
        /// Trailer ID written by r9XX.LoadTrailer; UpdateReport reloads the trailer whenever it no
        /// longer equals kv.ID_KPRIVES.
        /// </summary>
        long idv = 0;
        bbRIDIC d;
        /// <summary>
        /// Set by driver item clicks or passed by ref to the driver edit helpers; while true and kr
        /// is loaded, UpdateReport reloads the driver once more.
        /// </summary>
        bool fce;
        public List<milaBexReport.ExportData> Exdata = new List<milaBexReport.ExportData>();
        public bool ETR = false;
        public bool ETRexportdone = false;
        
        public r1049DrzRZ361()
        {
        }

        public r1049DrzRZ361(bbLng lng)
        {
            LoadTemplate();          
        }

        private void LoadTemplate()
        {
            // The layout is read from an embedded resource and localized by this report's type;
            // MakeReport loads it again before each full build.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r1049DrzRZ361);
            Template.Localize(this.GetType());
        }
    
        public override string ReportID => bm.r1049DrzRZ361();

        public override string ReportName => bm.r1049DrzRZ361name();

        public override string ReportDescription => bm.r1049DrzRZ361desc();

        public override milaBexReportGroupInfo ReportGroup => new grpPCR();

        public override string[] WorkGroups => new string[] { bm.r1049DrzRZ361wg() };


        protected override bool LanguageEnabledCode(string language)
        {
            // The report is enabled only when the language equals the single value returned by
            // bm.r1049DrzRZ361lang().
            return language == bm.r1049DrzRZ361lang();
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Properties.Resources.fri;
            }
        }

        /// <summary>
        /// MakeReport reads Info, Kontrola and KontrolaVozidla from its params, so all three must
        /// be supplied.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaVozidla
        };

        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kv = reportparams.KontrolaVozidla;

            // One commander serves every load. kr can be null, as the check below shows, so d is
            // loaded only when a driver record exists.
            using (bbDBCommander cmdr = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(cmdr, kontrola);
                user.ParamsLoad(cmdr);
                kr = r9XX.LoadDriver(cmdr, kv, ref idx);
                kvt = r9XX.LoadTrailer(cmdr, kv, ref idv);
                vehicle = bbVOZIDLO.LoadByID(cmdr, kv.ID_VOZIDLA);
                if (kr != null)
                {
                    d = bbRIDIC.LoadByID(cmdr, kr.ID_RIDICI);
                }
            }

            // Výchozí hodnoty
            if (kv.Params.GetString(ReportID + bm.office()) == string.Empty)
            {
                // The marker param ReportID + bm.office() is empty only before the first build for
                // this vehicle check. Default texts are seeded here, and the marker is then set to
                // bm.A(), so later builds skip this step.
                r9XX.FirstInitText(info, kontrola, user, new string[] { bm.oZfN(), ReportID + bm.vysledekText() }, ref vychozi);

                kv.Params.SetString(ReportID + bm.office(), bm.A());
            }

            LoadTemplate();

            UpdateReport();
        }


        /// <summary>
        /// Opětovné vykreslení sestavy
        /// </summary>
        public void UpdateReport()
        {
            // Records flagged by earlier clicks are synced first, so the values written after the
            // document is cleared come from current data.
            if (savedriver == true)
            {
                r9XX.UpdateVOZIDLO(info, kv, ref vehicle, ref savedriver);
            }

            if (vychozi == true)
            {
                r9XX.UpdateUser(info, ref user, ref vychozi);
            }

            // The driver is reloaded when the remembered ID differs from kv.ID_KRIDIC, and again
            // when fce is set. Both calls take kr, d, idx and fce by ref and update them in place.
            if (idx != kv.ID_KRIDIC)
            {
                r9XX.UpdateDriver(info, kv, ref kr, ref d, ref idx, ref fce);
            }

            if (fce == true && kr != null)
            {
                r9XX.UpdateDriver(info, kv, ref kr, ref d, ref idx, ref fce);
            }

            // The trailer reload follows the same pattern: once on an ID change, and again while
            // savetrailer is set and a trailer is loaded.
            if (idv != kv.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(info, kv, ref kvt, ref idv, ref savetrailer);
            }

            if (savetrailer == true && kvt != null)
            {
                r9XX.UpdateTrailer(info, kv, ref kvt, ref idv, ref savetrailer);
            }

            // Přidám blok pro sestavy
            Pages.ClearDocument();
            // The document was cleared just above, so every value below is written afresh on each
            // redraw.
            AddBlock(bm.Blokkontrola());
            
            // Oficer
            rXXX.SetValue(this, user, bm.oro());

            // Nalezený výsledek u firmy
            if (kv.Params.GetString(bm.vysledek()) != string.Empty)
            {
                // An empty result param leaves these items as the template has them. The value
                // bm.vp() selects the first text set and shows desc and vp2. Any other stored
                // value selects the second set and hides and blanks both.
                if (kv.Params.GetString(bm.vysledek()) == bm.vp())
                {
                    SetValue(bm.comp(), bm.SetALL_AUTO(), bm.vyhovuje());
                    SetValue(bm.zavad(), bm.SetALL_AUTO(), bm.beze());
                    SetValue(bm.vysledek(), bm.SetALL_AUTO(), bm.vptext());
                    SetValue(bm.poznamkap(), bm.SetALL_AUTO(), string.Empty);
                    SetValue(bm.signaturecar(), bm.SetALL_AUTO(), bm.A());
                    SetValue(bm.desc(), bm.SetALL_AUTO(), kv.Params.GetString(bm.descript()));
                    SetValue(bm.desc(), bm.Visible(), true);
                    SetValue(bm.vp2(), bm.Visible(), true);
                    rXXX.SetValue(this, kv, bm.vp2());
                }
                else
                {
                    SetValue(bm.comp(), bm.SetALL_AUTO(), bm.nevyhovuje());
                    SetValue(bm.zavad(), bm.SetALL_AUTO(), bm.vyhovuje2());
                    SetValue(bm.vysledek(), bm.SetALL_AUTO(), bm.np());
                    SetValue(bm.poznamkap(), bm.SetALL_AUTO(), bm.A());
                    SetValue(bm.signaturecar(), bm.SetALL_AUTO(), string.Empty);
                    SetValue(bm.desc(), bm.SetALL_AUTO(), string.Empty);
                    SetValue(bm.desc(), bm.Visible(), false);
                    SetValue(bm.vp2(), bm.Visible(), false);
                    SetValue(bm.vp2(), bm.SetALL_AUTO(), string.Empty);
                }
            }

            // With no driver loaded, the else branch hides and blanks every driver-specific item.
            if (kr != null)
            {
                // Osoba
                SetValue(bm.jmenorodne(), bm.SetALL_AUTO(), kr.JMENO + bm.medzera() + kr.PRIJMENI + bm.medzera() + kr.PRIPIS);
                rXXX.SetValueTable(this, bm.adresa(), kr.ULICE, kr.PSC, kr.MESTO);
                r9XX.SetValueTable(this, bm.datumnarozeni(), kr.DATNAROZ);
                // Any exception while reading RODNECISLO, including the one raised when d is null,
                // is caught. The item is then made inactive instead of stopping the redraw.
                try
                {
                    rXXX.SetValueTable(this, bm.rodcislo(), d.RODNECISLO);
                }
                catch
                {
                    rXXX.SetValueDeActive(this, bm.rodcislo());                   
                }
                rXXX.SetValue(this, kr, bm.cislorid());
                rXXX.SetValue(this, kr, bm.sjazdueroup());

                // Rochody mimo dopravu
                if (kr.Params.GetString(bm.vmimo()) != string.Empty)
                {
                    SetValue(bm.vmimo(), bm.SetALL_AUTO(), kr.Params.GetString(bm.vmimo()));
                }

                // Celkové výdělky
                rXXX.SetValue(this, kr, bm.celkove());
                // A zero estimate counts as unset: odhady and cz are blanked instead of printing
                // 0.
                if (kr.Params.GetDouble(bm.odhady()) != 0)
                {
                    rXXX.SetValueDouble(this, kr, bm.odhady(), bm.zaokcisla());
                    rXXX.SetValue(this, kr, bm.cz());
                }
                else
                {
                    SetValue(bm.odhady(), bm.SetALL_AUTO(), string.Empty);
                    SetValue(bm.cz(), bm.SetALL_AUTO(), string.Empty);
                }
            }
            else
            {
                SetValue(bm.cislorid(), bm.Visible(), false);
                SetValue(bm.cislorid(), bm.SetALL_AUTO(), string.Empty);

                SetValue(bm.sjazdueroup(), bm.Visible(), false);
                SetValue(bm.sjazdueroup(), bm.SetALL_AUTO(), string.Empty);

                SetValue(bm.vmimo(), bm.Visible(), false);
                SetValue(bm.vmimo(), bm.SetALL_AUTO(), string.Empty);

                SetValue(bm.odhady(), bm.Visible(), false);
                SetValue(bm.odhady(), bm.SetALL_AUTO(), string.Empty);

                SetValue(bm.cz(), bm.Visible(), false);
                SetValue(bm.cz(), bm.SetALL_AUTO(), string.Empty);

                SetValue(bm.celkove(), bm.Visible(), false);
                SetValue(bm.celkove(), bm.SetALL_AUTO(), string.Empty);
            }

            // Analýza PCR pro vozidlo
            SetValue(bm.rz(), bm.SetALL_AUTO(), kv.SPZ);

            // Je znacka
            r9XX.SetValueTable(this, bm.znacka(), kv.ZNACKA);

            // Je vin
            if (vehicle != null)
            {
                // Reached only when a vehicle record was loaded; otherwise the VIN item keeps its
                // template value.
                SetValue(bm.vin(), bm.SetALL_AUTO(), vehicle.VYRCISVIN);
            }

            // Podpis
            r9XX.UserSet(this, user);

            // Datum a čas
            if (kv.Params.GetDateTime(bm.signcartime()) == DateTime.MinValue)
            {
                // DateTime.MinValue in signcartime means no signing time is stored. In that case
                // the control time kontrola.CAS is shown, converted to local time, and the
                // signCarState item is hidden. Once a time is stored, it is shown as stored,
                // without conversion, and signCarState becomes visible.
                SetValue(bm.signCarDate(), bm.SetALL_AUTO(), kontrola.CAS.ToLocalTime().ToString(bm.ddddate()));
                SetValue(bm.signCarState(), bm.Visible(), false);
            }
            else
            {
                SetValue(bm.signCarDate(), bm.SetALL_AUTO(), kv.Params.GetDateTime(bm.signcartime()).ToString(bm.ddddate()));
                SetValue(bm.signCarState(), bm.Visible(), true);
            }


        }

        /// <summary>
        /// Each check below is a separate if. UpdateReport runs after every click, including clicks
        /// that match no branch, so the document always reflects the new state.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // ŘIDIČ

            if (item.Name == bm.jmenorodne() || item.Name == bm.rodcis() || item.Name == bm.adresa() || item.Name == bm.datumnarozeni() || item.Name == bm.rodcislo())
            {
                // Any personal-data item raises the driver event and sets fce, so the next
                // UpdateReport reloads the driver.
                DoReportEvent(bm.ridic(), null);
                fce = true;
            }

            if (item.Name == bm.rz() || item.Name == bm.znacka() || item.Name == bm.vin())
            {
                // Vehicle items raise the vehicle event and set savedriver, which makes
                // UpdateReport call r9XX.UpdateVOZIDLO.
                DoReportEvent(bm.vh(), null);
                savedriver = true;
            }

            if (item.Name == bm.oro())
            {
                rXXX.XTextDB(info, user, item.Name, ref vychozi);
            }

            if (item.Name == bm.comp() || item.Name == bm.zavad() || item.Name == bm.vysledek())
            {
                // All three result items edit the one param bm.vysledek(), which UpdateReport uses
                // to choose a text set.
                r9XX.XCombo(kv, bm.vysledek());
            }

            if (item.Name == bm.cislorid())
            {
                // The driver check and text edits receive fce by ref, so a change they report
                // triggers the driver reload in UpdateReport.
                r9XX.XCheckDB(info, kr, bm.cislorid(), ref fce);
            }

            if (item.Name == bm.sjazdueroup())
            {
                r9XX.XCheckDB(info, kr, bm.sjazdueroup(), ref fce);
            }

            if (item.Name == bm.vmimo())
            {
                rXXX.XTextDB(info, kr, item.Name, ref fce);
            }

            if (item.Name == bm.cz())
            {
                rXXX.XTextDB(info, kr, item.Name, ref fce);
            }

            if (item.Name == bm.celkove())
            {
                rXXX.XTextDB(info, kr, item.Name, ref fce);
            }

            if (item.Name == bm.poznamkap())
            {
                rXXX.XCheck(kv, item.Name);
            }

            if (item.Name == bm.signaturecar())
            {
                rXXX.XCheck(kv, item.Name);
            }

            if (item.Name == bm.desc())
            {
                // The desc item edits the param bm.descript(), the key UpdateReport reads for
                // desc, rather than a key named after the item.
                rXXX.XText(kv, bm.descript());
            }

            if (item.Name == bm.vp2())
            {
                rXXX.XText(kv, item.Name);
            }

            if (item.Name == bm.osdelete())
            {
                rXXX.XTextDB(info, user, bm.oZfN(), ref vychozi);
            }

            if (item.Name == bm.osdeldate())
            {
                r9XX.ItemDeleteDB(info, user, bm.oZfN(), ref vychozi);
            }

            if (item.Name == bm.signCarDate())
            {
                r9XX.XDate(kv, bm.signcartime(), bm.dformat());
            }

            if (item.Name == bm.signnow())
            {
                // Stores the current local time, so the next redraw shows it instead of
                // kontrola.CAS and reveals signCarState.
                kv.Params.SetDateTime(bm.signcartime(), DateTime.Now);
            }

            if (item.Name == bm.signCarState())
            {
                r9XX.XDateClear(kv, bm.signcartime());
            }

            UpdateReport();
        }

    }
}
