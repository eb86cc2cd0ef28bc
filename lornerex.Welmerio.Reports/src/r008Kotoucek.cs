/*
 * Builds a printed report for one data block passed in as kot, together with an image and an
 * optional inspection record. The constructor that takes app info loads the inspection and the
 * overspeed list. It builds the report only when both the driver ID and the vehicle ID are
 * non-zero; otherwise it shows a message box and stops. MakeReport clears the pages, reloads the
 * template and appends blocks in a fixed order: header, summary, one row per activity record,
 * rule-check messages, overspeeds and a footer that depends on the mode. Clicking an active item
 * edits a stored text or calls rXXX.XSet, and then rebuilds through MakeReport unless the
 * bezAktualizace flag asks to skip that rebuild.
 */
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.Data;
using lornerex.Libs.Report;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Class represents report for kotouc.
    /// </summary>
    public class r008Kotoucek : lornerex.Libs.Report.bbReport
    {
        // parametry
        private bbDATABLOCK_KOT kotouc;
        /// <summary>
        /// Starts as an empty list so the field is never null when the constructor returns early;
        /// it is replaced by kot.EDIT.GetOverspeeds() otherwise.
        /// </summary>
        private List<bbDATABLOCK_KOT_EDIT_OVERSPEED> prekroceni = new List<bbDATABLOCK_KOT_EDIT_OVERSPEED>();
        private bbDBAppInfo appInfo;
        private System.Drawing.Bitmap snimek;
        /// <summary>
        /// Stays null when info is null or LoadByID finds nothing, so MakeReport checks it before
        /// every use.
        /// </summary>
        private bbKONTROLA kontrola;
        /// <summary>
        /// Refreshed from bbReport.GetKMgraff() on every MakeReport; when true the distance cell
        /// shows KM_GRAF instead of KM.
        /// </summary>
        private bool zmenaZobrazeni;
        /// <summary>
        /// Passed by ref to rXXX.XSet; when it comes back true, ActiveItemClicked skips one rebuild
        /// and then resets it.
        /// </summary>
        private bool bezAktualizace;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">Informace o programu.</param>
        /// <param name="id_kontrola">ID kontroly</param>
        /// <param name="kot">Kotouč dat.</param>
        /// <param name="img">Snímek.</param>
        public r008Kotoucek(bbDBAppInfo info, long id_kontrola, bbDATABLOCK_KOT kot, System.Drawing.Bitmap img)
        {
            this.kotouc = kot;
            this.appInfo = info;
            this.snimek = img;

            // With no app info the object keeps kot and img but loads no template, inspection or
            // overspeeds and builds nothing.
            if (info == null)
            {
                return;
            }

            using (DBII.bbDBCommander c = info.Database.CreateCommander())
            {
                kontrola = lornerex.Welmerio.Objects.bbKONTROLA.LoadByID(c, id_kontrola);
            }

            this.prekroceni = kot.EDIT.GetOverspeeds();


            //kontrola
            if (kot.ID_RIDICI == 0 || kot.ID_VOZIDLA == 0)
            {
                // Only one message is shown even when both IDs are zero, and the driver check
                // wins; either way the report stays empty.
                if (kot.ID_RIDICI == 0)
                {
                    MessageBox.Show(REPLNG.strR008nenivyplnenridic, REPLNG.strR008chybaprivyberuridice, MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(REPLNG.strR008nenivyplnenovozidlo, REPLNG.strR008chybaprivyberuvozidla, MessageBoxButtons.OK);
                }
                return;
            }
            else
            {
                this.MakeReport();
            }
        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="lng">Reference objektu pro lokalizaci.</param>
        public r008Kotoucek(bbLng lng)
        {
            this.CreateReport();
        }
        /// <summary>
        /// Načte šablonu reportu.
        /// </summary>
        private void CreateReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.My.Resources.Resources.rep008);
            this.Template.Localize(this.GetType());
        }
        /// <summary>
        /// Vytvoření sestavy.
        /// </summary>
        public void MakeReport()
        {
            // The pages and template are reset first, so repeated calls from ActiveItemClicked
            // start from a clean document rather than appending to the old one.
            this.Pages.ClearDocument();
            this.CreateReport();

            this.kotouc.CalculateSpeeds();

            // Změna způsobu zobrazení delších tachografovách nahrávek km_graf
            this.zmenaZobrazeni = bbReport.GetKMgraff();

            //logo
            this.AddBlock(a.bm.춺춠());
            // Only an exact empty string falls back to the localized default company name; any
            // stored text is shown as is.
            if (REPParams.GetParam(a.bm.춺춏()) == string.Empty)
            {
                this.SetValue(a.bm.춺춏(), a.bm.췥(), REPLNG.initFirmName);
            }
            else
            {
                this.SetValue(a.bm.춺춏(), a.bm.췥(), REPParams.GetParam(a.bm.춺춏()));
            }
            // In PRO mode an extra block is added, and SelectBlock then makes the logo block
            // current again so that the two SetValue calls below change its cell instead of the
            // newest block.
            if (this.appInfo.Mode == milaBexMode.PRO)
            {
                this.AddBlock(a.bm.춺춱());
                if (this.kontrola != null)
                {
                    this.SetValue(a.bm.춺췕(), a.bm.췥(), this.kontrola.CJ);
                    this.SetValue(a.bm.춺췵(), a.bm.췥(), this.kontrola.GetParamOld(a.bm.춺췵()));
                }
                this.SelectBlock(a.bm.춺춠());
                this.SetValue(a.bm.춺춏(), a.bm.췊(), false);
                this.SetValue(a.bm.춺춏(), a.bm.춺췹(), System.Drawing.Color.Transparent);
            }
            this.AddBlock(a.bm.춺춹());

            using (DBII.bbDBCommander c = this.appInfo.Database.CreateCommander())
            {
                bbRIDIC.LoadByID(c, this.kotouc.ID_RIDICI);
                bbDATA.Load(c, this.kotouc.ID_DATABLOCK);

                bbDataIVRidic d = new bbDataIVRidic();
                d.Load(
                    appInfo,
                    kotouc,
                    this.kotouc.ID_RIDICI,
                    this.kotouc.ID_KONTROLA
                    );
            }

            // LITE hides two cells by making them transparent; other modes fill the company name,
            // but only when an inspection was loaded.
            if (this.appInfo.Mode == milaBexMode.LITE)
            {
                this.SetValue(a.bm.췏(), a.bm.춺췹(), System.Drawing.Color.Transparent);
                this.SetValue(a.bm.춺춒(), a.bm.춺췹(), System.Drawing.Color.Transparent);
            }
            else
                if (this.kontrola != null)
                {
                    this.SetValue(a.bm.췏(), a.bm.췥(), this.kontrola.STR_FIRMA);
                }

            // Period text is built from the short dates of CAS_OD and CAS_DO joined by fixed
            // separator strings.
            this.SetValue(a.bm.췜췓(), a.bm.췥(), REPLNG.vykazod + a.bm.췧춾() + this.kotouc.CAS_OD.ToShortDateString() + a.bm.췧춾() + REPLNG.vykazdo + a.bm.췧춾() + this.kotouc.CAS_DO.ToShortDateString());

            this.SetValue(a.bm.축(), a.bm.췥(), this.kotouc.STR_RIDIC);
            this.SetValue(a.bm.췗(), a.bm.췥(), this.kotouc.STR_VOZIDLO);
            this.SetValue(a.bm.춺춘(), a.bm.췥(), Fmt.Osadka(this.kotouc.OSADKA_BOOL));
            // Each of these four lines sums the data records under one key and formats the total
            // as hours and minutes.
            this.SetValue(a.bm.춺춐(), a.bm.췥(), lornerex.Welmerio.Design.Text.DateTimeToHHMMString(this.kotouc.Data.Sum(a.bm.췧춟())));
            this.SetValue(a.bm.춺춵(), a.bm.췥(), lornerex.Welmerio.Design.Text.DateTimeToHHMMString(this.kotouc.Data.Sum(a.bm.췧췯())));
            this.SetValue(a.bm.춺츃(), a.bm.췥(), lornerex.Welmerio.Design.Text.DateTimeToHHMMString(this.kotouc.Data.Sum(a.bm.췧출())));
            this.SetValue(a.bm.춺췷(), a.bm.췥(), lornerex.Welmerio.Design.Text.DateTimeToHHMMString(this.kotouc.Data.Sum(a.bm.췓췮())));

            if (this.zmenaZobrazeni)
                this.SetValue(a.bm.춌춽(), a.bm.췥(), this.kotouc.KM_GRAF.ToString(a.bm.췜췳()) + REPLNG.km);
            else
                this.SetValue(a.bm.춌춽(), a.bm.췥(), this.kotouc.KM.ToString(a.bm.췜췳()) + REPLNG.km);

            this.SetValue(a.bm.춺췮(), a.bm.췥(), this.kotouc.POZNAMKA);
            this.SetValue(a.bm.춺췦(), a.bm.췥(), this.kotouc.CAS_OD.ToLongDateString());

            // The footer is added before the tables, so it follows the summary blocks in the
            // document.
            rXXX.FootService(this, this.appInfo);

            this.AddBlock(a.bm.춺춝());
            // One row per record; the two times are shifted with ToLocalTime before formatting,
            // and all five cells of the row get the colour that ActivityToColor returns for the
            // record's TYP.
            foreach (bbDATA d in this.kotouc.Data)
            {
                this.AddBlock(a.bm.췧춎());

                this.SetValue(a.bm.춺춢(), a.bm.췥(), d.CAS.ToLocalTime().ToShortTimeString());
                this.SetValue(a.bm.춺춍(), a.bm.췥(), d.CAS_DO.ToLocalTime().ToShortTimeString());
                this.SetValue(a.bm.춺췣(), a.bm.췥(), Fmt.DateTimeToHMString(d.Delka));
                this.SetValue(a.bm.춺췩(), a.bm.췥(), d.TYP_STR);
                this.SetValue(a.bm.춺췴(), a.bm.췥(), d.RYCHLOST.ToString(a.bm.췜췳()));

                this.SetValue(a.bm.춺춢(), a.bm.춺췫(), lornerex.Welmerio.Design.Colors.ActivityToColor(d.TYP));
                this.SetValue(a.bm.춺춍(), a.bm.춺췫(), lornerex.Welmerio.Design.Colors.ActivityToColor(d.TYP));
                this.SetValue(a.bm.춺췣(), a.bm.춺췫(), lornerex.Welmerio.Design.Colors.ActivityToColor(d.TYP));
                this.SetValue(a.bm.춺췩(), a.bm.춺췫(), lornerex.Welmerio.Design.Colors.ActivityToColor(d.TYP));
                this.SetValue(a.bm.춺췴(), a.bm.춺췫(), lornerex.Welmerio.Design.Colors.ActivityToColor(d.TYP));
            }

            // These calls run in this order, and Results is read only after the second Build.
            Aetr arr = new Aetr();
            arr.LoadBegin();
            arr.Build();
            arr.LoadEnd(true);
            arr.Build();

            this.AddBlock(a.bm.춺췋());
            foreach (AetrIII.Core.AetrResult r in arr.Results)
            {
                this.AddBlock(a.bm.춺췅());
                this.SetValue(a.bm.춺췺(), a.bm.췥(), r.Norma.Description);

                // Only messages that GetMessages returns for this data block's own interval from
                // CAS_OD to CAS_DO are listed under each rule.
                foreach (AetrIII.Core.AetrMessage mess in r.Messages.GetMessages(this.kotouc.CAS_OD, this.kotouc.CAS_DO))
                {
                    // Only messages flagged as errors get a row. For Zadne severity the severity
                    // cell is left unset.
                    if (mess.Error)
                    {
                        // Each error gets its own row; the text cell shows the local start and end
                        // times and then the message text.
                        this.AddBlock(a.bm.춺춓());
                        if (mess.Zavaznost != AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zadne)
                        {
                            if (mess.Zavaznost == AetrIII.Core.AetrMessage.AetrMessageZavaznost.Mirne)
                            {
                                this.SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.췳췇());
                            }
                            if (mess.Zavaznost == AetrIII.Core.AetrMessage.AetrMessageZavaznost.Zavazne)
                            {
                                this.SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.춺췈());
                            }
                            if (mess.Zavaznost == AetrIII.Core.AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                            {
                                this.SetValue(a.bm.춺췼(), a.bm.췥(), a.bm.춺췙());
                            }
                        }
                        this.SetValue(a.bm.춺춸(), a.bm.췥(), mess.CAS_OD.ToLocalTime().ToShortTimeString() + a.bm.춫() + mess.CAS_DO.ToLocalTime().ToShortTimeString() + a.bm.춺춪() + mess.Text);
                    }
                }
            }

            this.AddBlock(a.bm.춺췃());


            // The overspeed section appears only when PREKROCENI is positive, and its rows come
            // from the list loaded in the constructor.
            if (this.kotouc.PREKROCENI > 0)
            {
                this.AddBlock(a.bm.춺취());
                foreach (bbDATABLOCK_KOT_EDIT_OVERSPEED ov in this.prekroceni)
                {
                    this.AddBlock(a.bm.춺춉());
                    this.SetValue(a.bm.춺춢(), a.bm.췥(), ov.CAS_OD.ToString());
                    this.SetValue(a.bm.춺춍(), a.bm.췥(), ov.CAS_DO.ToString());
                    // Duration is the TimeSpan difference, for example 10:00:00 to 10:03:30 prints
                    // 00:03:30.
                    this.SetValue(a.bm.춺췣(), a.bm.췥(), (ov.CAS_DO - ov.CAS_OD).ToString());
                    this.SetValue(a.bm.춺췬(), a.bm.췥(), ov.MAX.ToString(a.bm.춺춬()) + a.bm.췧춾() + REPLNG.kmh);
                    this.SetValue(a.bm.춺춰(), a.bm.췥(), ov.AVG.ToString(a.bm.춺춬()) + a.bm.췧춾() + REPLNG.kmh);
                    // The last column shows the average less 6 with the same format, so an AVG of
                    // 96 prints 90.
                    this.SetValue(a.bm.춺췤(), a.bm.췥(), (ov.AVG - 6).ToString(a.bm.춺춬()) + a.bm.췧춾() + REPLNG.kmh);
                }
            }

            if (this.appInfo.Mode == milaBexMode.PRO)
            {
                this.AddBlock(a.bm.춺춗());
            }

            // The LITE closing block carries the editable text that the second branch of
            // ActiveItemClicked opens for editing.
            if (this.appInfo.Mode == milaBexMode.LITE)
            {
                this.AddBlock(a.bm.춺추());
                this.SetValue(a.bm.춺츁(), a.bm.췥(), REPParams.GetParam(a.bm.춺츁()));
            }
        }

        /// <summary>
        /// Vrátí obrázek pro report.
        /// </summary>
        /// <param name="name">Název parametru.</param>
        public override System.Drawing.Image GetImage(string name)
        {
            // Gives the template the bitmap from the constructor, which may be null, or an
            // embedded resource image; any other name gets null.
            if (name == a.bm.춺췪())
                return this.snimek;

            if (name == a.bm.춺춭())
                return global::lornerex.Welmerio.Reports.My.Resources.Resources.pro64;

            return null;
        }
        /// <summary>
        /// Změní načítací text
        /// </summary>
        /// <param name="name">Název přísluného parametru pro uložení do konfiguračního souboru.</param>
        public void XText(string name)
        {
            // The dialog opens with the stored value, and only OK writes the edited text back;
            // using disposes the form either way.
            using (frmbbReportEditText c = new frmbbReportEditText(REPParams.GetParam(name)))
            {
                if (c.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(name, c.TEXT);
                }
            }
        }
        /// <summary>
        /// Ošetření vstupu uživatele.
        /// </summary>
        /// <param name="item">Stisknutá položka.</param>
        /// <param name="userParams">Uživatelské parametry.</param>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Two item names open the text editor; the third calls rXXX.XSet, which can set
            // bezAktualizace through ref.
            if(item.Name == a.bm.춺춏())
                this.XText(item.Name);       
            if (item.Name == a.bm.춺츁())
                this.XText(item.Name);
            if (item.Name == a.bm.춺춙())
                rXXX.XSet(new string[]{a.bm.춫춍()}, ref this.bezAktualizace);

            // When the flag is false the report is rebuilt at once; when XSet sets it to true,
            // this click skips the rebuild and clears the flag, so the next click rebuilds again.
            if (!this.bezAktualizace)
            {
                this.MakeReport();
                return;
            }
            this.bezAktualizace = false;
        }
    }
}
