/*
 * Gathers everything recorded for one driver over a requested period and feeds it into an Aetr
 * evaluation object. Each Load overload sets the driver, the period and DataMask, then collects
 * datablocks into DatablocksII from one of four sources: card and vehicle downloads plus stored
 * datablocks, a single card import, one datablock, or test data. The database and import paths
 * then add documents, user violations and activity fixes, compute the uncovered time in
 * PerformLast and build a fresh Aetr in LoadToAetr. Most queries use a window widened by
 * DataAddMonths on each side of CAS_OD..CAS_DO, while the uncovered-time calculation and optional
 * trimming use the exact period.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.DBII;
using lornerex.Classes;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.App;
using lornerex.Calc;

namespace lornerex.Welmerio.Data
{
    public class bbDataIVRidic
    {
        public static bbVersionText v05 = new bbVersionText(bbDataIVLNG.strDataIV05d, bbDataIVLNG.strDataIV05a);
        public static bbVersionText v04 = new bbVersionText(bbDataIVLNG.strDataIV04d, bbDataIVLNG.strDataIV04a);
        public static bbVersionText v03 = new bbVersionText(bbDataIVLNG.strDataIV03d, bbDataIVLNG.strDataIV03a);
        public static bbVersionText v02 = new bbVersionText(bbDataIVLNG.strDataIV02d, bbDataIVLNG.strDataIV02a);
        public static bbVersionText v01 = new bbVersionText(bbDataIVLNG.strDataIV01d, bbDataIVLNG.strDataIV01a);
        public static bbVersionText v00 = new bbVersionText(bbDataIVLNG.strDataIV00d, bbDataIVLNG.strDataIV00a);

        private DateTime p_loadTime = DateTime.Now;
        private void Report(string text)
        {
            DateTime t = DateTime.Now;
            TimeSpan ts = t - p_loadTime;
            p_loadTime = t;
        }
        /// <summary>
        /// Start of the widened query window: CAS_OD moved back by DataAddMonths months. With
        /// DataAddMonths = 2, a one-month period becomes a five-month window, two months before and
        /// two after. When CAS_DO is not between the years 2000 and 2999 (for example the
        /// DateTime.MinValue default before any Load), both widened bounds are DateTime.MinValue.
        /// </summary>
        public DateTime CAS_OD_ADD { get { if (CAS_DO > new DateTime(2000, 1, 1) && CAS_DO < new DateTime(2999, 1, 1)) return CAS_OD.AddMonths(-DataAddMonths); else return DateTime.MinValue; } }
        public DateTime CAS_DO_ADD { get { if (CAS_DO > new DateTime(2000, 1, 1) && CAS_DO < new DateTime(2999, 1, 1)) return CAS_DO.AddMonths(DataAddMonths); else return DateTime.MinValue; } }
        public bool Printable = true;
        /// <summary>
        /// Requested period, set by every Load overload before anything else reads the widened
        /// bounds.
        /// </summary>
        public DateTime CAS_OD = DateTime.MinValue;
        public DateTime CAS_DO = DateTime.MinValue;
        public long ID_KONTROLA;
        /// <summary>
        /// When true, LoadToAetr cuts the Aetr items back to the exact CAS_OD..CAS_DO after the
        /// datablocks are loaded, dropping activity taken from the widened window.
        /// </summary>
        public bool DataTrim;

        /// <summary>
        /// Latest DOWNLOADDATE among the card downloads examined by LoadDigitII1, which resets it
        /// to DateTime.MinValue first.
        /// </summary>
        public DateTime LAST_CARD_DOWNLOAD = DateTime.MinValue;
        public int DataAddMonths = 2;

        private DateTime p_LAST_DRIVER_DATA = DateTime.MinValue;
        /// <summary>
        /// End of the latest card or disc datablock or qualifying document seen by PerformLast.
        /// UpdateLastDriverData only moves it forward and no Load resets it, so repeated loads on
        /// one instance keep the maximum.
        /// </summary>
        public DateTime LAST_DRIVER_DATA
        {
            get { return p_LAST_DRIVER_DATA; }
            private set { p_LAST_DRIVER_DATA = value; }
        }

        /// <summary>
        /// Intervals for which driver data was loaded. The database and import paths add to it
        /// without clearing, while the datablock and test overloads clear it and set one interval.
        /// </summary>
        public lornerex.Welmerio.AetrIII.Libs.AetrIntervals DataMask = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();

        public bbDataIVRidicNormy Normy = new bbDataIVRidicNormy();

        /// <summary>
        /// Card downloads taken into account, both those fully imported and those only recorded by
        /// LoadDigitII1.
        /// </summary>
        private bbDataIVImports p_vycteniKaret = new bbDataIVImports();
        /// <summary>
        /// Vehicle imports that listed this driver, filled by LoadRidicVozidlo.
        /// </summary>
        private List<bbDigitachImportII> p_vycteniVozidel = new List<bbDigitachImportII>();

        public bbDataIVImports VycteniKaret
        {
            get { return p_vycteniKaret; }
            set { p_vycteniKaret = value; }
        }
        public List<bbDigitachImportII> VycteniVozidel
        {
            get { return p_vycteniVozidel; }
            set { p_vycteniVozidel = value; }
        }
        public bbDataIVRidicDoklady Doklady = new bbDataIVRidicDoklady();

        public List<bbAETRMSG> UzivatelskaPoruseni = new List<bbAETRMSG>();

        public lornerex.Welmerio.AetrIII.Aetr Aetr = new lornerex.Welmerio.AetrIII.Aetr();
        public bbDataIVRidicSmeny Smeny = new bbDataIVRidicSmeny();
        public List<bbAETRFIX> OpravyAktivit = new List<bbAETRFIX>();

        public bbDataIVPrekroceniRychlosti PrekroceniRychlosti = new bbDataIVPrekroceniRychlosti();
        public bbDataIVUdalosti Udalosti = new bbDataIVUdalosti();
        public bbDataIVPoruchy Poruchy = new bbDataIVPoruchy();

        public bbSVATKYList Svatky = new bbSVATKYList();
        public bbDigitachPolohyRidice Polohy = new bbDigitachPolohyRidice();
        public bbDataIVStaty Staty = new bbDataIVStaty();

        public bbRIDIC Ridic;
        /// <summary>
        /// Parts of CAS_OD..CAS_DO not covered by any card or disc datablock, qualifying document
        /// or unknown-time user message, as computed by PerformLast.
        /// </summary>
        public bbDataIntervals<DateTime, string> DobaNeznama = new bbDataIntervals<DateTime, string>(DateTime.MinValue, DateTime.MaxValue);
        /// <summary>
        /// Copy of DobaNeznama taken before documents and user messages are erased from it, so it
        /// holds the gaps in tachograph data alone.
        /// </summary>
        public bbDataIntervals<DateTime, string> DobaNeznamaBezDokladu = new bbDataIntervals<DateTime, string>(DateTime.MinValue, DateTime.MaxValue);
        public bbMessages<bbDataIVDatablockMessage> DataMessages = new bbMessages<bbDataIVDatablockMessage>();
        public bbMessages<bbDigitachMessage> Analyza = new bbMessages<bbDigitachMessage>();
        public bbDataIVDatablocksII DatablocksII = new bbDataIVDatablocksII();

        /// <summary>
        /// Full database load. The order matters: LoadData1 fills DatablocksII, Smeny and Polohy,
        /// LoadData2 fills Doklady and UzivatelskaPoruseni, PerformLast reads all of these, and
        /// LoadToAetr copies the results into a new Aetr.
        /// </summary>
        public void Load(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_KONTROLA)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.ID_KONTROLA = ID_KONTROLA;
            Ridic = bbRIDIC.LoadByID(cmd, ID_RIDICI);

            // Throws after the period fields are already set but before any data is loaded.
            if (Ridic == null) throw new Exception(bbDataIVLNG.strRidicNebylNalezen);
            LoadData1(cmd);
            LoadData2(cmd);
            PerformLast();
            LoadToAetr(cmd);
        }

        /// <summary>
        /// Load from a single card import, with documents, violations and fixes still read from the
        /// database for the matched driver.
        /// </summary>
        public void Load(bbDBCommander cmd, bbDigitachImportII import, long ID_KONTROLA,long ID_WEBGROUP)
        {
            if(import.Zdroj.Typ != bbDigitachImportIIZdroj.TypZdroje.Karta) throw new Exception(bbDataIVLNG.strImportLzePouzitPouzePoPojezduKartou);
            // The driver is looked up by card IDENT within the web group; if none is stored, the
            // driver object carried by the import is used, so LoadDigitIIImport's IDENT check
            // passes in both cases.
            Ridic = bbRIDIC.LoadByIDENT(cmd, import.Ridic.DBRidic.IDENT, ID_WEBGROUP);
            if(Ridic == null) Ridic = import.Ridic.DBRidic;

            this.ID_KONTROLA = ID_KONTROLA;
            this.CAS_OD = import.DataRange.CAS_OD;
            this.CAS_DO = import.DataRange.CAS_DO;
            this.DataMask.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(import.DataRange.CAS_OD, import.DataRange.CAS_DO));
            LoadDigitIIImport(import);
            // Staty must load after LoadDigitIIImport because it reads the Smeny and Polohy that
            // method fills.
            Staty.Load(Smeny, Polohy);
            // LoadData2 does nothing when the resolved driver's ID_RIDICI is 0.
            LoadData2(cmd);
            PerformLast();
            LoadToAetr(cmd);
        }

        /// <summary>
        /// Evaluates a single datablock on its own. No documents, user messages, fixes, shifts or
        /// uncovered time are loaded, and PerformLast is not run, so DobaNeznama is left as it was.
        /// </summary>
        public void Load(bbDBAppInfo info, bbDATABLOCK dbl, long ID_RIDICI,long ID_KONTROLA)
        {
            // Reuses the driver from an earlier call when the ID matches, opening a database
            // commander only when a lookup is needed.
            if (Ridic == null || Ridic.ID_RIDICI != ID_RIDICI)
                using (bbDBCommander cmd = info.Database.CreateCommander())
                    Ridic = bbRIDIC.LoadByID(cmd, ID_RIDICI);
                
            // A driver ID with no stored driver still gets a placeholder, so the evaluation runs
            // under a generic name.
            if (Ridic == null)
            {
                Ridic = new bbRIDIC();
                Ridic.PRIJMENI = bbDataIVLNG.strNeznamy;
            }

            this.ID_KONTROLA = ID_KONTROLA;
            this.CAS_OD = dbl.CAS_OD;
            this.CAS_DO = dbl.CAS_DO;
            // Clearing first makes the given datablock the only one fed to Aetr.
            DatablocksII.Clear();
            DatablocksII.AddDatablock(dbl, DataMessages);
            Aetr = new lornerex.Welmerio.AetrIII.Aetr();
            Aetr.Driver.DriverName = Ridic.STR_RIDIC;
            Aetr.Driver.ExtData = Ridic;
            // Norms are loaded only for a stored driver; the placeholder has ID_RIDICI 0 and gets
            // none.
            if (Ridic.ID_RIDICI > 0) Normy.AetrNormyCashedLoad(info, Aetr, Ridic.ID_RIDICI, ID_KONTROLA);
            DataMask.Items.Clear();
            DataMask.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(dbl.CAS_OD, dbl.CAS_DO));
            // LoadBegin and LoadEnd bracket every item load; everything added to Aetr between them
            // is evaluated when LoadEnd runs.
            Aetr.LoadBegin();
            DatablocksII.LoadToAetr(Aetr, DataMessages);
            Aetr.LoadEnd(true);
        }

        /// <summary>
        /// Builds an Aetr from hand-made test data without reading the database.
        /// </summary>
        public void Load(bbDBAppInfo info, bbDataIVRidicTest data)
        {
            Ridic = new bbRIDIC();
            Ridic.PRIJMENI = bbDataIVLNG.strTest;
            this.CAS_OD = data.CAS_OD;
            this.CAS_DO = data.CAS_DO;
            Aetr = new lornerex.Welmerio.AetrIII.Aetr();
            Aetr.Driver.DriverName = Ridic.STR_RIDIC;
            Aetr.Driver.ExtData = Ridic;
            // One activity norm, taken from the test data or the default one, plus an optional
            // working-time norm, all effective from CAS_OD in the local time zone.
            Aetr.NormyRidice.LoadBegin();
            if (data.NormaPrace != null) Aetr.NormyRidice.LoadItem(0, this.CAS_OD, bbDataIVLNG.strNormyTypeTC, data.NormaPrace.Name, TimeZoneInfo.Local.Id);
            else Aetr.NormyRidice.LoadItem(0, this.CAS_OD, bbDataIVLNG.strNormyTypeTC, bbDataIVLNG.strZakladniNormaCinnostiRidice, TimeZoneInfo.Local.Id);
            if (data.NormaPracovniDoba != null) Aetr.NormyRidice.LoadItem(0, this.CAS_OD, bbDataIVLNG.strNormyTypeTC, data.NormaPracovniDoba.Name, TimeZoneInfo.Local.Id);
            Aetr.NormyRidice.LoadEnd();
            this.DataMask.Items.Clear();
            this.DataMask.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(data.CAS_OD, data.CAS_DO));
            Aetr.LoadBegin();
            foreach (var item in data.Activities.Items)
            {
                Aetr.LoadItem(item.TYP, item.CAS, DateTime.Now, item.OSADKA, false, false, 0);
            }
            foreach (var item in data.Doklady.Items)
            {
                Aetr.LoadDoklad(item.CAS_OD, item.CAS_DO, item.TYP, item.TYP.ToString(), item.TYP.ToString());
            }
            // Only begin and end shift items are used; each is added both to Aetr.Smeny and to the
            // local Smeny list.
            foreach (var item in data.Smeny.Items)
            {
                if (item.Typ == bbDataIVRidicTestSmena.TypSmeny.begin)
                {
                    Aetr.Smeny.Add(new lornerex.Welmerio.AetrIII.Core.AetrSmena(item.Cas, lornerex.Welmerio.AetrIII.Core.AetrSmena.SmenaTypeStart, item.Stat, bbDataIVLNG.strTest));
                    Smeny.Add(item.Cas, lornerex.Welmerio.AetrIII.Core.AetrSmena.SmenaTypeStart, item.Stat);
                }
                if (item.Typ == bbDataIVRidicTestSmena.TypSmeny.end)
                {
                    Aetr.Smeny.Add(new lornerex.Welmerio.AetrIII.Core.AetrSmena(item.Cas, lornerex.Welmerio.AetrIII.Core.AetrSmena.SmenaTypeEnd, item.Stat, bbDataIVLNG.strTest));
                    Smeny.Add(item.Cas, lornerex.Welmerio.AetrIII.Core.AetrSmena.SmenaTypeEnd, item.Stat);
                }
            }
            Smeny.Items.Sort();
            // Fixes are added before LoadEnd so they take part in the evaluation.
            Aetr.Fix.AddRange(data.OpravyAktivit);
            Aetr.LoadEnd(true);
        }

        /// <summary>
        /// Collects card downloads, vehicle downloads and stored datablocks. Returns at once when
        /// there is no driver or the driver has ID 0.
        /// </summary>
        private void LoadData1(bbDBCommander cmd)
        {
            if (Ridic == null || Ridic.ID_RIDICI == 0) return;
            LoadDigitII1(cmd);
            LoadDigitII(cmd);
            // Staty is loaded after both download passes because they fill the Smeny and Polohy it
            // reads.
            Staty.Load(Smeny, Polohy);
            // Stored datablocks of the two listed kinds that fall in the widened window; each
            // extends DataMask, and its content is loaded before it is added.
            bbDATABLOCK[] dbls = bbDATABLOCK.LoadRidic(cmd, CAS_OD_ADD, CAS_DO_ADD, Ridic.ID_RIDICI, ID_KONTROLA, new string[] { bbDataIVLNG.adNovyStat, bbDataIVLNG.adStaty1 });
            foreach (var dbl in dbls)
            {
                DataMask.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(dbl.CAS_OD,dbl.CAS_DO));
                dbl.Data.Load(cmd);
                DatablocksII.AddDatablock(dbl, DataMessages);
            }
        }

        /// <summary>
        /// Reads documents, user violations, fixes and holidays for the widened window. Returns
        /// when there is no driver or the driver has ID 0.
        /// </summary>
        private void LoadData2(DBII.bbDBCommander cmd)
        {
            if (Ridic == null || Ridic.ID_RIDICI == 0) return;
            bbDOKLAD[] dokl = bbDOKLAD.Load(cmd, CAS_OD_ADD, CAS_DO_ADD, Ridic.ID_RIDICI, bbDataIVLNG.adDigital, ID_KONTROLA,0);
            // Doklady is not cleared; Add skips any document with the same type, start and end, so
            // repeated loads do not duplicate entries.
            foreach (var doklad in dokl) Doklady.Add(doklad);
            // Violations and fixes are cleared first, so a reload replaces them rather than
            // appending.
            UzivatelskaPoruseni.Clear();
            UzivatelskaPoruseni.AddRange(bbAETRMSG.Load(cmd, ID_KONTROLA, Ridic.ID_RIDICI, CAS_OD_ADD, CAS_DO_ADD));
            OpravyAktivit.Clear();
            OpravyAktivit.AddRange(bbAETRFIX.Load(cmd, ID_KONTROLA, Ridic.ID_RIDICI, CAS_OD_ADD, CAS_DO_ADD));
            Svatky.Load(cmd, Ridic.ID_FIRMY, Ridic.ID_WEBGROUP);
        }

        private void UpdateLastDriverData(DateTime cas)
        {
            if (cas > LAST_DRIVER_DATA) LAST_DRIVER_DATA = cas;
        }

        /// <summary>
        /// Computes uncovered time. It starts from the whole period, removes the spans covered by
        /// card and disc datablocks, takes a snapshot into DobaNeznamaBezDokladu, and then also
        /// removes spans covered by some document types and by user messages marking time as
        /// explained.
        /// </summary>
        private void PerformLast()
        {
            DobaNeznama.Items.Clear();
            DobaNeznama.Add(CAS_OD, CAS_DO, bbDataIVLNG.strDobaNeznama);
            foreach (var dbl in DatablocksII.Karty)
            {
                DobaNeznama.Erase(dbl.CAS_OD, dbl.CAS_DO);
                UpdateLastDriverData(dbl.CAS_DO);
            }
            foreach (var dbl in DatablocksII.Kotoucky)
            {
                DobaNeznama.Erase(dbl.CAS_OD, dbl.CAS_DO);
                UpdateLastDriverData(dbl.CAS_DO);
            }
            DobaNeznamaBezDokladu.Items.Clear();
            foreach (var item in DobaNeznama.Items)
            {
                DobaNeznamaBezDokladu.Add(item.Begin, item.End, item.Brush);
            }
            foreach (var doklad in Doklady.Items)
            {
                // Only these six document types count as accounted time; other types, such as
                // adTrajekt, leave the gap in place.
                if (doklad.TYP == bbDataIVLNG.adCinnostNepodlehajiciNormam || doklad.TYP == bbDataIVLNG.adDovolena || doklad.TYP == bbDataIVLNG.adNemoc || doklad.TYP == bbDataIVLNG.adRezimOut || doklad.TYP == bbDataIVLNG.adVolno || doklad.TYP == bbDataIVLNG.adJinaCinnost)
                {
                    DobaNeznama.Erase(doklad.CAS_OD, doklad.CAS_DO);
                    UpdateLastDriverData(doklad.CAS_DO);
                }
            }
            // User messages with these five codes remove their span but do not move
            // LAST_DRIVER_DATA.
            foreach (var item in UzivatelskaPoruseni)
            {
                if (item.KOD == bbDataIVLNG.msgNeznamaDoba1 || item.KOD == bbDataIVLNG.msgNeznamaDoba2 || item.KOD == bbDataIVLNG.msgNeznamaDoba3 || item.KOD == bbDataIVLNG.msgNeznamaDoba4 || item.KOD == bbDataIVLNG.msgNeznamaDoba5)
                {
                    DobaNeznama.Erase(item.CAS_OD, item.CAS_DO);
                }
            }
        }

        /// <summary>
        /// Builds a new Aetr from the collected data, discarding any earlier one. Norms are loaded
        /// before LoadBegin, items between LoadBegin and LoadEnd, and the no-print state is
        /// synchronised afterwards.
        /// </summary>
        private void LoadToAetr(DBII.bbDBCommander cmd)
        {
            this.Aetr = new lornerex.Welmerio.AetrIII.Aetr();
            Aetr.Driver.DriverName = Ridic.STR_RIDIC;
            Aetr.Driver.ExtData = Ridic;
                        
            Normy.AetrNormyLoad(cmd, Aetr, Ridic.ID_RIDICI, this.ID_KONTROLA);

            Aetr.LoadBegin();
            
            DatablocksII.LoadToAetr(Aetr, DataMessages);
            // Trimming uses the exact period, not the widened window used for loading.
            if (DataTrim) Aetr.Items.Orez(this.CAS_OD, this.CAS_DO);
            // Document types with a matching AetrDokladType are passed with it; all others go in
            // as None but keep their TYP and TYP_STR.
            foreach (var doklad in Doklady.Items)
            {
                if (doklad.TYP == bbDataIVLNG.adTrajekt) Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.Trajekt, doklad.TYP, doklad.TYP_STR);
                else if (doklad.TYP == bbDataIVLNG.adTrajektStorno) Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.TrajektStorno, doklad.TYP, doklad.TYP_STR);
                else if (doklad.TYP == bbDataIVLNG.adRezimOut) Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.RezimOut, doklad.TYP, doklad.TYP_STR);
                else if (doklad.TYP == bbDataIVLNG.adCinnostNepodlehajiciNormam) Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.CinnostNepodlehajiciNormam, doklad.TYP, doklad.TYP_STR);
                else if (doklad.TYP == bbDataIVLNG.adNoTOD) Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.NoTOD, doklad.TYP, doklad.TYP_STR);
                else if (doklad.TYP == bbDataIVLNG.adProdlouzenyDojezd) Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.ProdlouzenyDojezd, doklad.TYP, doklad.TYP_STR);
                else Aetr.LoadDoklad(doklad.CAS_OD, doklad.CAS_DO, AetrDoklad.AetrDokladType.None, doklad.TYP, doklad.TYP_STR);
            }

            foreach (var item in UzivatelskaPoruseni)
            {
                Aetr.UserMessages.AddMessage(item.KOD, item.ID_AETRMSG,item.CAS_OD, item.CAS_DO, item.TEXT);
            }
            foreach (var item in OpravyAktivit)
            {
                Aetr.Fix.Add(new lornerex.Welmerio.AetrIII.Core.AetrFix(item.ID_AETRFIX, item.CAS, item.CAS_DO, item.CAS_OPRAVY, item.TYP, item.OSADKA, item.TOD, item.STR_UZIVATEL));
            }
            foreach (var item in Smeny.Items)
            {
                Aetr.Smeny.Add(new lornerex.Welmerio.AetrIII.Core.AetrSmena(item.Cas, item.Typ, item.Stat, item.Region));
            }
            // Shifts come from several imports and test or database sources, so the list is sorted
            // once all are added.
            Aetr.Smeny.Sort();
            foreach (var item in DobaNeznama.Items)
            {
                Aetr.DobyNezname.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(item.Begin, item.End));
            }
            Aetr.LoadEnd(true);
            // Runs after LoadEnd so it works with Aetr.Messages as they stand once loading is
            // finished.
            lornerex.Welmerio.Objects.bbAETR_NOPRINT.SynchronizeFromDB(cmd, Ridic.ID_RIDICI, ID_KONTROLA,Aetr.Messages);
        }

        /// <summary>
        /// Adds one card import for this driver. Imports that do not come from a card, or whose
        /// card IDENT differs from the loaded driver's, are ignored.
        /// </summary>
        private void LoadDigitIIImport(bbDigitachImportII import)
        {
            if (import.Zdroj.Typ != bbDigitachImportIIZdroj.TypZdroje.Karta) return;
            if (import.Ridic.DBRidic.IDENT != Ridic.IDENT) return;
            VycteniKaret.Add(import);
            // DataMask receives the import's full range, even when only some of its datablocks
            // fall inside the widened window.
            DataMask.AddInterval(new lornerex.Welmerio.AetrIII.Libs.AetrInterval(import.DataRange.CAS_OD, import.DataRange.CAS_DO));
            // Datablocks from the driver slot, its manual entries and the co-driver slot are kept
            // only if they overlap the widened window.
            foreach (var dbl in import.Aktivity.SlotRidice.Databloky)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, dbl.CAS_OD, dbl.CAS_DO))
                {
                    DatablocksII.AddDatablock(dbl, DataMessages);
                }
            }
            foreach (var dbl in import.Aktivity.SlotRidice.ManualniZaznamy)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, dbl.CAS_OD, dbl.CAS_DO))
                {
                    DatablocksII.AddDatablock(dbl, DataMessages);
                }
            }
            foreach (var dbl in import.Aktivity.SlotOsadky.Databloky)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, dbl.CAS_OD, dbl.CAS_DO))
                {
                    DatablocksII.AddDatablock(dbl, DataMessages);
                }
            }
            // Documents, shifts, speeding, events, faults and positions are copied without the
            // window filter; document duplicates are dropped by Doklady.Add.
            foreach (var doklad in import.Doklady.Items) Doklady.Add(doklad);
            foreach (var smena in import.Smeny.Items) Smeny.Add(smena.Cas, smena.Typ_STR, smena.Stat.ToStateCode());
            foreach (var item in import.PrekroceniRychlosti.Items) PrekroceniRychlosti.Add(item);
            foreach (var item in import.Udalosti.Items) Udalosti.Add(item);
            foreach (var item in import.Poruchy.Items) Poruchy.Add(item);
            foreach (var item in import.PolohyRidice.Items) Polohy.Add(item);
            Polohy.Items.Sort();
        }

        /// <summary>
		/// Načítání záznamů ze čtečky
		/// </summary>
		private void LoadDigitII1(DBII.bbDBCommander cmd)
        {
            // Walks the driver's card downloads in sorted order and decides which to import in
            // full. The first is always imported and sets DOWNLOADED and CAS_KON to its range. A
            // later download whose DSID matches the next one and which lies inside the current
            // range is only recorded in VycteniKaret. LAST_CARD_DOWNLOAD ends as the latest
            // DOWNLOADDATE seen.
            bbDKEYDATA[] dkvs = bbDKEYDATA.LoadRidicKarty(cmd, Ridic.ID_RIDICI, ID_KONTROLA, CAS_OD_ADD, CAS_DO_ADD);
            List<bbDKEYDATA> keys = new List<bbDKEYDATA>(dkvs);
            keys.Sort();
            string dsid = bbDataIVLNG.adDigital;

            LAST_CARD_DOWNLOAD = DateTime.MinValue;
            DateTime CAS_KON = DateTime.MaxValue;
            DateTime DOWNLOADED = DateTime.MaxValue;

            for (int i = 0; i < keys.Count; i++)
            {
                bbDKEYDATA key = keys[i];
                if (key.DOWNLOADDATE > LAST_CARD_DOWNLOAD) LAST_CARD_DOWNLOAD = key.DOWNLOADDATE;
                // CAS_KON still at MaxValue means no download has been imported yet.
                if (CAS_KON == DateTime.MaxValue)
                {
                    LoadDigitIIImport(key.GetImportII());
                    DOWNLOADED = key.CAS_OD;
                    CAS_KON = key.CAS_DO;
                    dsid = key.DSID;
                }
                else
                {
                    // The last download has no successor to compare with; it is imported when its
                    // DSID differs from the one last seen or it starts before DOWNLOADED.
                    if (i == keys.Count - 1)
                    {
                        if (key.DSID != dsid || key.CAS_OD < DOWNLOADED) LoadDigitIIImport(key.GetImportII());
                    }
                    else
                    {
                        string dsid1 = key.GetOrUpdateDSID(cmd);
                        bbDKEYDATA key1 = keys[i + 1];
                        string dsid2 = key1.GetOrUpdateDSID(cmd);
                        dsid = dsid1;
                        // Example: the first download covers days 0–30, so DOWNLOADED is day 0 and
                        // CAS_KON is day 30. A middle download covering days 10–25 with the same
                        // DSID as the next one has 25 > 30 − 28 = 2, 10 ≥ 0 and 25 ≤ 30, so it is
                        // only recorded.
                        if (dsid1 == dsid2 && key.CAS_DO > CAS_KON.AddDays(-28) && key.CAS_OD >= DOWNLOADED && key.CAS_DO <= CAS_KON)
                        {
                            VycteniKaret.Add(key);
                        }
                        else if (dsid1 == dsid2 && key1.CAS_DO > DOWNLOADED && key1.CAS_DO > CAS_KON.AddDays(-28))
                        {
                            VycteniKaret.Add(key);
                        }
                        else
                        {
                            // Any other download is imported in full and becomes the new reference
                            // range.
                            LoadDigitIIImport(key.GetImportII());
                            DOWNLOADED = key.CAS_OD;
                            CAS_KON = key.CAS_DO;
                        }
                    }
                }
            }
        }

        /// <summary>
		/// Načítání záznamů ze čtečky
		/// </summary>
		private void LoadDigitII(DBII.bbDBCommander cmd)
        {//Vozidlo;
            // Loads the driver's vehicle downloads in the widened window.
            // bbDataIVVehiclesDataFilter chooses which of them are imported.
            bbDKEYDATA[] dkvs = bbDKEYDATA.LoadRidicVozidla(cmd, Ridic.ID_RIDICI, ID_KONTROLA, CAS_OD_ADD, CAS_DO_ADD);
            bbDataIVVehiclesDataFilter filter = new bbDataIVVehiclesDataFilter(this.CAS_OD_ADD,this.CAS_DO_ADD);
            foreach (var key in dkvs) filter.Add(key);
            foreach (var key in filter.Filter())
            {
                Report(bbDataIVLNG.strPredLoadRidicVozidlo + key.FILENAME);
                LoadRidicVozidlo(key);
                Report(bbDataIVLNG.strPoLoadRidicVozidlo);
            }
        }

        /// <summary>
		/// Načítání záznamů ze čtečky
		/// </summary>
		private void LoadRidicVozidlo(bbDKEYDATA key)
        {//Vozidlo;
            // Takes from a vehicle import only what belongs to this driver. The import is recorded
            // only when its driver list contains the driver's IDENT.
            bbDigitachImportII import = key.GetImportII();
            bbDigitachRidic ridic = import.Ridici.FindByIdent(Ridic.IDENT);
            if (ridic == null) return;//Toto by nikdy nemělo nastat ... ale pro jistotu
            VycteniVozidel.Add(import);

            foreach (var dbl in import.Aktivity.SlotRidice.Databloky)
            {
                // A datablock is kept only when its Ridic is the driver found above (compared with
                // ==) and it overlaps the widened window.
                if (ridic == dbl.Ridic && bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, dbl.CAS_OD, dbl.CAS_DO))
                {
                    DatablocksII.AddDatablock(dbl, DataMessages);
                }
            }
            foreach (var dbl in import.Aktivity.SlotOsadky.Databloky)
            {
                if (ridic == dbl.Ridic && bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, dbl.CAS_OD, dbl.CAS_DO))
                {
                    DatablocksII.AddDatablock(dbl, DataMessages);
                }
            }
            foreach (var msg in import.Analyza.Messages.Items)
            {
                // Analysis messages are kept only when their card number equals the driver's
                // IDENT.
                if (msg.CardNumber == this.Ridic.IDENT) Analyza.Add(msg);
            }
        }
    }
}
