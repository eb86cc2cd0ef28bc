/*
 * Evaluates AetrItem records against the n_561_2017 rule set: it cuts them into AetrDay spans by
 * searching for DOD gaps, sums n_561_2017_ODPOCINEK and n_561_2017_ZAVAZEK minutes, builds
 * AetrTOD561 periods and assigns them to calendar weeks, and emits messages when a break, DOD, TOD
 * or ZAVAZEK total crosses a fixed minute limit. FindTods runs five passes in sequence, each using
 * the TOD list or the week assignments left in result by the previous one. AetrNahrada requests
 * and VolnaMista slots are derived from the same TODs, and IgnorujNahradu marks set while pairing
 * short weeks suppress the per-TOD requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lornerex.Welmerio.AetrIII.Normy.Common;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_561_2017 : AetrNorma
    {
        #region AetrNorma members

        public override string Name
        {
            get { return n_561_2017_NAME.norma; }
        }

        public override DateTime Version
        {
            get { return new DateTime(2018, 1, 1); }
        }

        public override string LocCode
        {
            get { return n_561_2017_NAME.loc; }
        }

        public override string Description
        {
            get { return n_561_2017_LNG.norma; }
        }

        /// <summary>
        /// Group and Attributes build new objects on every read, so each caller gets a fresh
        /// instance; Group.Name is what the methods below pass to NormyRidice for time zones and
        /// active-norm sums.
        /// </summary>
        public override AetrNormaGroup Group
        {
            get { return new AGPrace(); }
        }

        public override List<AetrNormaAttribute> Attributes
        {
            get { return new List<AetrNormaAttribute>() { new n_561_2017_nepravidelna() }; }
        }

        public override bool PlanEnable
        {
            get { return true; }
        }

        public static lornerex.App.bbVersionText v000 = new lornerex.App.bbVersionText("1.0.0.6", "Upraveno aa.13.2. při startu v noci.");
        public static lornerex.App.bbVersionText v001 = new lornerex.App.bbVersionText("1.0.0.7", "Uzpůsobeno novému AetrNoci.");
        public static lornerex.App.bbVersionText v002 = new lornerex.App.bbVersionText("1.0.0.8", "Uzpůsobeno novému AETR.");
        public static lornerex.App.bbVersionText v003 = new lornerex.App.bbVersionText("1.0.0.12", "Umožněno šoférům dopisovat manuální DOD.");
        public static lornerex.App.bbVersionText v005 = new lornerex.App.bbVersionText("1.0.0.12", "Opraven plánovač - nevkládal data do tabulky pro nápočet.");
        public static lornerex.App.bbVersionText v006 = new lornerex.App.bbVersionText("1.0.0.12", "Opraveno hlášení počet chyb o počet sankcí.");
        public static lornerex.App.bbVersionText v007 = new lornerex.App.bbVersionText("1.0.0.13", "Nepřičítá se rozdělení mezd od Evropy.");
        public static lornerex.App.bbVersionText v008 = new lornerex.App.bbVersionText("1.0.0.14", "Opraveny nápočty pokud není továrna v olomouci.");
        public static lornerex.App.bbVersionText v009 = new lornerex.App.bbVersionText("1.0.0.15", "Změnil se status Start (0) na Osada (4), ovlivňuje to delší osady v norma 14 krát 24 devítky. Osady zaměstnávaly funkci starta.");
        public static lornerex.App.bbVersionText v010 = new lornerex.App.bbVersionText("1.0.0.16", "Opravena podmínka starost verze 10.");
        public static lornerex.App.bbVersionText v011 = new lornerex.App.bbVersionText("1.0.0.17", "Stav prestávek se při smluvním ujetí nenačítal do services.");
        public static lornerex.App.bbVersionText v012 = new lornerex.App.bbVersionText("1.1.0.1", "Upraven výpočet DOD na souboru SOU_262080_0654");
        public static lornerex.App.bbVersionText v013 = new lornerex.App.bbVersionText("1.1.0.1", "Opraven výpočet SA pokud je začatek KA v průběhu doby nepřetržitého výkonu jako u 262080_0654");
        public static lornerex.App.bbVersionText v014 = new lornerex.App.bbVersionText("1.1.0.3", "Někdy nevypsal zpoždění trajektu - kontrolovat zater.");
        public static lornerex.App.bbVersionText v015 = new lornerex.App.bbVersionText("1.1.0.4", "Mezi 6 a 9 denní TOD nenacházelo nahrady v případě pokračování.");
        public static lornerex.App.bbVersionText v016 = new lornerex.App.bbVersionText("1.1.0.5", "Speciální případ otevřeného kalendářního týdne.");
        public static lornerex.App.bbVersionText v017 = new lornerex.App.bbVersionText("1.1.0.6", "Upravený výpočet TOD, mezinárodní doprava.");
        public static lornerex.App.bbVersionText v018 = new lornerex.App.bbVersionText("1.1.0.7", "Volitelné náhrady u trajektu.");
        public static lornerex.App.bbVersionText v019 = new lornerex.App.bbVersionText("1.1.0.8", "Zavedení povolení trajektu (krátce před startem).");
        public static lornerex.App.bbVersionText v020 = new lornerex.App.bbVersionText("1.1.0.9", "Přidaný sa_14_9_nepribula do kalkulátoru poruš.");
        public static lornerex.App.bbVersionText v021 = new lornerex.App.bbVersionText("1.1.1.0", "Přičítání před a po startem mezd Evropa.");
        public static lornerex.App.bbVersionText v022 = new lornerex.App.bbVersionText("1.1.1.1", "Oprava sčítání postupů do nahrad.");
        public static lornerex.App.bbVersionText v023 = new lornerex.App.bbVersionText("1.1.1.2", "Nahrávání trajektů VOD500.");
        public static lornerex.App.bbVersionText v024 = new lornerex.App.bbVersionText("1.1.1.3", "Oprava chybného 9+16+9 vynuluje manuální snížení čísla.");
        public static lornerex.App.bbVersionText v025 = new lornerex.App.bbVersionText("1.1.1.4", "Povolení doby odpočinku 8, 15 hodin jako 9 u TOD 6.");
        public static lornerex.App.bbVersionText v026 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-26", "Náhrada čtyrdenního kalendářního týdne běžného pro mezinárodní dopravu, možné i mimo stát registrace.");
        public static lornerex.App.bbVersionText v027 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-27", "Oprava funkce v mezinárodní dopravě pro dny \"narozeniny, zdravotní voľno\", omezeno na 45 dnů.");
        public static lornerex.App.bbVersionText v028 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-28", "Oblouková cesta 11 hod odp. v TOD 9+9 spadající do dvou DOD nekrátí denní dobu odpočinku.");
        public static lornerex.App.bbVersionText v029 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-29", "Zjistit TOD v nepravidelném výkonu.");
        public static lornerex.App.bbVersionText v030 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-30", "Upravení chybějící funkce ponecháni delšího DDT");
        public static lornerex.App.bbVersionText v031 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-31", "Upravení chybějící funkce ponecháni delšího DDT");
        public static lornerex.App.bbVersionText v032 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-31", "Úprava náhrad DDT v mezinárodní dopravě.");
        public static lornerex.App.bbVersionText v033 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-33", "Náhrada DDT pomocí dvou náhrad v délce 4d+9h.");
        public static lornerex.App.bbVersionText v034 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-33", "Náhrada DDT pomocí dvou náhrad v délce 4d+9h, opraveno splnění náhrady DDD pomocí dvou DDT.");
        public static lornerex.App.bbVersionText v035 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-35", "Náhrada DDT pomocí FIX pomocné číslo.");
        public static lornerex.App.bbVersionText v036 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-36", "Možnost umístit do mezinárodní dopravy částečný odpočinek.");
        public static lornerex.App.bbVersionText v037 = new lornerex.App.bbVersionText("aetr-III-N_561-2017-37", "Povolení doby nepřetrženého výkonu do 7 hod.");
        
        #endregion

        #region PrepareNorma

        /// <summary>
        /// Only intervals whose norma name, stripped of its attribute, equals n_561_2017_JIZ_PRA
        /// get ReplaceJIZ_PRA; every other interval keeps whatever behavior the base class chooses.
        /// </summary>
        protected override NormaIntervalChangeBehavior ModifyItemsNormBehavior(Aetr aetr, AetrResult result, AetrNormyZmenaInterval i)
        {
            ///Přerušení se načítají jako Odpočinek až v Trajektu.
            if (i.Norma.NameWithoutAttribute == n_561_2017_NAME.n_561_2017_JIZ_PRA)
            {
                return NormaIntervalChangeBehavior.ReplaceJIZ_PRA;
            }

            return base.ModifyItemsNormBehavior(aetr, result, i);
        }



        /// <summary>
        /// Delegates the whole Trajekt preparation for the CAS_OD..CAS_DO window to the shared
        /// Aetr561Common helper.
        /// </summary>
        protected override void PrepareTrajekt(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            Aetr561Common.PrepareTrajekt561Aetr_ver_01(aetr, result, CAS_OD, CAS_DO);
        }

        /// <summary>
        /// Runs the base preparation first so JinaPraceZaSymbolZeme works on the standard item
        /// list, then calls Items.Prepare(true) again so the list is prepared once more after that
        /// step has worked on it.
        /// </summary>
        protected override void PrepareItems(Aetr aetr, AetrResult result)
        {
            base.PrepareItems(aetr, result);

            Aetr561Common.JinaPraceZaSymbolZeme(aetr, result);
            result.Items.Prepare(true);
        }

        /// <summary>
        /// Calls Items.Replace for two type pairs, ZAVAZEK with ODPOCINEK and NAKLADKA with
        /// SACHOVANI, limited to CAS_OD..CAS_DO; the two pairs share no type, so swapping the two
        /// calls would not change the outcome.
        /// </summary>
        protected override void PrepareOut(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            result.Items.Replace(n_561_2017_TYP.n_561_2017_ZAVAZEK, n_561_2017_TYP.n_561_2017_ODPOCINEK, CAS_OD, CAS_DO);
            result.Items.Replace(n_561_2017_TYP.n_561_2017_NAKLADKA, n_561_2017_TYP.n_561_2017_SACHOVANI, CAS_OD, CAS_DO);
        }

        #endregion


        #region FindDay


        /// <summary>
        /// Looks for the DOD after prvni with ever weaker searches, stopping at the first that
        /// succeeds: a single period of at least 11 h; else up to two periods whose longest reaches
        /// 9 h after OdstranPosledniNaKonciNejmene(9 * 60); else up to two periods after
        /// OdstranPosledniNaKonciNejmene(7 * 60); else up to two of the breaks
        /// NactiVsechnyPrestavekyDoPrestavkyDelky reads with the 3 h and 7 h bounds. lastItem
        /// becomes the item after the latest chosen period, which FindDay561 turns into the day
        /// end.
        /// </summary>
        private void BloumDOD(Aetr aetr, AetrResult result, AetrDay day, AetrItem prvni, ref AetrItem lastItem)
        {
            AetrDayDODs des = new AetrDayDODs(prvni, 24, 180);
            
            // Example: a longest gap of 10 h fails here (600 < 660) and is accepted by the second
            // step (600 >= 540), with up to one more period kept beside it.
            if (des.NejdelsiCas >= 11 * 60)
            {
                //byl nalezen nejdelší 11ti hodinový DOD
                //použijeme jej a další již nebudeme hledat
                des.PouzeNejdelsi(1);
                day.NastavDOD(des);

                //posledni item = první item za novým DOD;
                lastItem = des.PosledniPodleCasu.Next;
            }
            else
            {
                // nenašel se, odstraníme vše co je krřátší než 9 hodin
                des.OdstranPosledniNaKonciNejmene(9 * 60);
                des.PouzeNejdelsi(2);
                if (des.NejdelsiCas >= 9 * 60)
                {
                    // našel se, takže jej použijeme a další nebudeme hledat
                    day.NastavDOD(des);

                    //posledni item = první item za novým DOD;
                    lastItem = des.PosledniPodleCasu.Next;
                }
                else
                {
                    // des is rebuilt because the previous step already trimmed it and cut it to
                    // two entries, so the 7 h step must start again from a freshly built candidate
                    // set.
                    des = new AetrDayDODs(prvni, 24, 180);
                    des.OdstranPosledniNaKonciNejmene(7 * 60);
                    des.PouzeNejdelsi(2);
                    if (!des.Empty)
                    {
                        day.NastavDOD(des);

                        //posledni item = první item za novým DOD;
                        lastItem = des.PosledniPodleCasu.Next;
                    }
                    else
                    {
                        // NastavDOD is called even when des stays empty; lastItem then keeps the
                        // value it came in with, which is null from FindDay561, so the day runs to
                        // result.Items.CAS_DO.
                        des = new AetrDayDODs();
                        des.NactiVsechnyPrestavekyDoPrestavkyDelky(prvni, 3 * 60, 7 * 60);
                        des.PouzeNejdelsi(2);
                        day.NastavDOD(des);

                        //posledni item = první item za novým DOD;
                        if (!des.Empty)
                            lastItem = des.PosledniPodleCasu.Next;
                    }
                }
            }
        }

        /// <summary>
        /// Variant used when FindDay561 detects Osadka; its AetrDayDODs calls take 30 instead of 24
        /// as second argument. A hit of at least 9 h keeps the longest period; failing that, a 7 h
        /// search keeps the latest one through PouzePoslednich(1) rather than the longest; failing
        /// both, every candidate from the two-argument constructor with 7 h is set.
        /// </summary>
        private void BloumDOD9Plus30(Aetr aetr, AetrResult result, AetrDay day, AetrItem prvni, ref AetrItem lastItem)
        {
            AetrDayDODs des = new AetrDayDODs(prvni, 30, 9 * 60);
            if (!des.Empty)
            {
                des.PouzeNejdelsi(1);
                day.NastavDOD(des);

                //posledni item = první item za novým DOD;
                lastItem = des.PosledniPodleCasu.Next;
            }
            else
            {
                des = new AetrDayDODs(prvni, 30, 7 * 60);
                if (!des.Empty)
                {
                    des.PouzePoslednich(1);
                    day.NastavDOD(des);

                    //posledni item = první item za novým DOD;
                    lastItem = des.PosledniPodleCasu.Next;
                }
                else
                {
                    // nenalezena ani 7 hod - vše delší než 7 hod lze použít.
                    des = new AetrDayDODs(prvni, 7 * 60);
                    // No PouzeNejdelsi or PouzePoslednich trimming happens in this branch, so
                    // every candidate returned is set on the day, and an empty result leaves
                    // lastItem untouched.
                    day.NastavDOD(des);

                    //posledni item = první item za novým DOD;
                    if (!des.Empty)
                        lastItem = des.PosledniPodleCasu.Next;
                    return;
                }
            }
        }


        /// <summary>
        /// Builds one AetrDay from the item FindDDRStart returns and returns null when there is
        /// none. NasledujeOsadka with 1 h and 6 h bounds decides which DOD search runs, and the
        /// day's AetrEnd follows from what that search leaves in lastItem.
        /// </summary>
        public AetrDay FindDay561(Aetr aetr, AetrResult result, DateTime daystart)
        {
            AetrDay day;
            AetrItem prvni;

            prvni = FindDDRStart(aetr, result, daystart);

            if (prvni == null)
                return null;

            day = new AetrDay(result, prvni.Time);
            day.Osadka = NasledujeOsadka(aetr, result, prvni, 1 * 60, 6 * 60);

            AetrItem lastItem = null;
            if (!day.Osadka)
            {
                BloumDOD(aetr, result, day, prvni, ref lastItem);
            }
            else
            {
                BloumDOD9Plus30(aetr, result, day, prvni, ref lastItem);
            }

            //byl konec DOD?
            if (lastItem != null)
            {
                // lastItem is the first item after the chosen DOD, so the day ends where the next
                // item begins; without one the day stretches to the end of the loaded items.
                day.AetrEnd = lastItem.Time;
            }
            else
            {
                //DOD Se nenachází
                day.AetrEnd = result.Items.CAS_DO;
            }


            return day;

        }



        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return FindDay561(aetr, result, daystart);

        }

        /// <summary>
        /// Runs the base statistics first, then overwrites the rest and ZAVAZEK sums with values
        /// taken only from the n_561_2017 item types; Rizeni and RizeniBezTrajektu both receive the
        /// same ZAVAZEK sum.
        /// </summary>
        public override void PrepareDayStatistics(Aetr aetr, AetrResult result, AetrDay day)
        {
            base.PrepareDayStatistics(aetr, result, day);

            day.Odpocinek = day.MainDODLength;
            day.Odpocinek24 = day.Sum24(new string[] { n_561_2017_TYP.n_561_2017_ODPOCINEK });
            day.Odpocinek25 = day.Sum25(new string[] { n_561_2017_TYP.n_561_2017_ODPOCINEK });
            day.Odpocinek30 = day.Sum30(new string[] { n_561_2017_TYP.n_561_2017_ODPOCINEK });
            // Nepravidelna comes from NormaNonstopAktivni for the nepravidelna attribute over the
            // whole day span; TestTODWeek reads it when deciding whether the 25 h variants apply.
            day.Nepravidelna = NormaNonstopAktivni(aetr, n_561_2017_NAME.n_561_2017_NEPRAVIDELNA, day.AetrStart, day.AetrEnd);

            day.Rizeni = day.Sum(new string[] { n_561_2017_TYP.n_561_2017_ZAVAZEK });
            day.RizeniBezTrajektu = day.Sum(new string[] { n_561_2017_TYP.n_561_2017_ZAVAZEK });
            
            // Splits Odpocinek24 into a main and a divided part that never sum past it:
            // Odpocinek24 600 with DelenyOdpocinek 180 gives main 420 and divided 180; Odpocinek24
            // 120 with DelenyOdpocinek 180 gives d = -60, main 0 and divided 120. TestTODWeek
            // checks these two values against 9 h and 3 h.
            double d =day.Odpocinek24 - day.DelenyOdpocinek;
            if (d > 0)
            {
                day.HlavniOdpocinek24 = d;
                day.DelenyOdpocinek24 = day.DelenyOdpocinek;
            }
            else
            {
                day.HlavniOdpocinek24 = 0;
                day.DelenyOdpocinek24 = day.DelenyOdpocinek + d;
            }
        }

        #endregion FindDay


        #region Sub Testy FindTODs

        /// <summary>
        /// Returns the last TOD in list order that starts strictly after CAS_OD and at or before
        /// CAS_DO and lasts at least minuteMinimalniDelka (24 h by default), or null; taking the
        /// last match lets the caller jump as far ahead as the window allows.
        /// </summary>
        private AetrTOD561 NajdiPrekrocenouNepravidelnou(AetrTODs tods, DateTime CAS_OD, DateTime CAS_DO, int minuteMinimalniDelka = 24 * 60)
        {
            AetrTOD561 nalezena = null;
            foreach (AetrTOD561 tod in tods.Items)
            {
                if (tod.CAS_OD > CAS_OD && tod.CAS_OD <= CAS_DO)
                {
                    if (tod.MinuteLength >= minuteMinimalniDelka)
                    {
                        nalezena = tod;
                    }
                }
            }
            return nalezena;
        }

        /// <summary>
        /// Builds result.TODS from a 2-day seed TOD ending at the first day's start, every DOD
        /// longer than 24 h, and a 7-day TOD from the last day's DOD start, then thins the list by
        /// jumping from each TOD to a later one starting within 6 days of its end.
        /// </summary>
        private void NajdiNepravidelnouOstanost(Aetr aetr, AetrResult result)
        {
            AetrTODs tods;

            tods = result.TODS;

            // The seed ends exactly at the first day's start, so the first gap NajdiPrekroceneTODy
            // checks begins there.
            tods.AddInterval(new AetrTOD561(result.Days[0].AetrStart.AddDays(-2), result.Days[0].AetrStart));

            foreach (AetrDay den in result.Days)
            {
                if (den.IsLastDay)
                {
                    // The last day's DOD becomes a 7-day TOD whatever its own length, while
                    // earlier days only contribute a DOD longer than 24 h.
                    tods.AddInterval(new AetrTOD561(den.AetrDODStart, den.AetrDODStart.AddDays(7)));
                }
                else
                    if (den.DODInterval.MinuteLength > 60 * 24)
                    {
                        tods.AddInterval(new AetrTOD561(den.DODInterval));
                    }
            }

            // A TOD of at least 2700 min (45 h) starting within 6 days after tod1 ends wins over
            // one of at least 1440 min; when either is found, RemoveAllInside is called from
            // tod1's end to its start and scanning resumes from it. Example: after tod1, TODs of
            // 30 h on day 2 and 50 h on day 5 follow; the 45 h search picks the 50 h one and
            // RemoveAllInside drops the 30 h TOD lying between them.
            int nextIndex = 0; 
            while(nextIndex < tods.Items.Count - 1)
            {
                AetrTOD561 tod1 = tods.Items[nextIndex] as AetrTOD561;

                AetrTOD561 tod2 = NajdiPrekrocenouNepravidelnou(tods, tod1.CAS_DO, tod1.CAS_DO.AddDays(6), 2700);
                if (tod2 != null)
                {
                    //Posunem se na nalezený, a smažeme
                    tods.RemoveAllInside(tod1.CAS_DO, tod2.CAS_OD);
                    nextIndex = tods.Items.IndexOf(tod2);
                }
                else
                {
                    tod2 = NajdiPrekrocenouNepravidelnou(tods, tod1.CAS_DO, tod1.CAS_DO.AddDays(6), 1440);
                    if (tod2 != null)
                    {
                        //Posunem se na nalezený, a smažeme
                        tods.RemoveAllInside(tod1.CAS_DO, tod2.CAS_OD);
                        nextIndex = tods.Items.IndexOf(tod2);
                    }
                    else
                    {
                        nextIndex++;
                    }
                }

            }
        }

        
        /// <summary>
        /// Returns the last TOD in list order that overlaps day0..day8 and still has at least
        /// minuteMinimalniDelka (45 h by default) unclaimed; for a TOD already serving weeks, its
        /// RezervaceNahrady is also held back from that amount.
        /// </summary>
        private AetrTOD561 NajdiVolnyTOD(AetrTODs tods, DateTime day0, DateTime day8, int minuteMinimalniDelka = 45 * 60)
        {
            AetrTOD561 nalezena = null;
            foreach (AetrTOD561 tod in tods.Items)
            {
                if (tod.Intersects(day0, day8))
                {
                    if (tod.Weeks.Count == 0)
                    { 
                        if (tod.MinutKDispoziciProUmisteniTOD >= minuteMinimalniDelka)
                        {
                            nalezena = tod;
                        }
                    }
                    else
                    {
                        if (tod.MinutKDispoziciProUmisteniTOD - tod.RezervaceNahrady >= minuteMinimalniDelka)
                        {
                            nalezena = tod;
                        }
                    }
                }
            }
            return nalezena;
        }

        /// <summary>
        /// Same scan as NajdiVolnyTOD with a 24 h default, but RezervaceNahrady is not subtracted.
        /// </summary>
        private AetrTOD561 NajdiOdpocinekTOD(AetrTODs tods, DateTime day0, DateTime day8, int minuteMinimalniDelka = 24 * 60)
        {
            AetrTOD561 nalezena = null;
            foreach (AetrTOD561 tod in tods.Items)
            {
                if (tod.Intersects(day0, day8))
                {
                    if (tod.MinutKDispoziciProUmisteniTOD >= minuteMinimalniDelka)
                    {
                        nalezena = tod;
                    }
                }
            }
            return nalezena;
        }

        /// <summary>
        /// Walks result.Weeks in order and attaches one TOD to each week, always requesting 45 h. A
        /// TOD with 45 h free is preferred; it then takes the shortfall accumulated from earlier
        /// weeks as RezervaceNahrady and the accumulator resets. Otherwise a TOD with 24 h free is
        /// attached, its share capped by RegistrujTyden, and its MinutPozadovaneNahrady joins the
        /// accumulator. Example: week 1 gets a 30 h TOD, 1800 of 2700 min are assigned and 900
        /// accumulate; week 2 gets a 50 h TOD, which keeps RezervaceNahrady 900. A week finding
        /// neither is left unchanged.
        /// </summary>
        private void NajdiTodLidoveNebOdpocinkoveMisto(Aetr aetr, AetrResult result)
        {
            AetrTODs tods;
            int tydenPrekryvu = 1;
            int nahradnidniInterval = 0;

            tods = result.TODS;

            foreach (AetrWeek week in result.Weeks)
            {
                AetrTOD561 tod561 = NajdiVolnyTOD(tods, week.UTCKalendStart, week.UTCKalendEnd);
                if (tod561 != null)
                {
                    tod561.RegistrujTyden(week, 45 * 60);
                    tod561.RezervaceNahrady = nahradnidniInterval;

                    tydenPrekryvu = 0;
                    nahradnidniInterval = 0;
                }
                else
                {
                    tod561 = NajdiOdpocinekTOD(tods, week.UTCKalendStart, week.UTCKalendEnd);
                    if (tod561 != null)
                    {
                        tod561.RegistrujTyden(week, 45 * 60);
                        nahradnidniInterval += (int)tod561.MinutPozadovaneNahrady;
                        tydenPrekryvu++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the minutes the week's TOD assigned to this week (PrirazenoMinut), 0 when the
        /// week has no TOD or no matching share, and throws for a null week; WeekTOD is read as an
        /// AetrTOD561 here.
        /// </summary>
        private double MinutProTyden(AetrWeek week)
        {
            if (week == null)
                throw new Exception(n_561_2017_TXT.exception_TodWeekCouldNotBeNull);
            if (week.WeekTOD == null)
                return 0;

            foreach (AetrTOD561Week aetrWeek in (week.WeekTOD as AetrTOD561).Weeks)
            {
                if (aetrWeek.Week == week)
                {
                    return aetrWeek.PrirazenoMinut;
                }
            }
            return 0;
        }

        /// <summary>
        /// True only when the week's TOD is an AetrTOD561 with FixStornoCtyrtydenni set, which
        /// LoadFixes does for a C_ctyrtydenni_storno AetrFix; such weeks are never paired by
        /// NajdiSdruzeneMTODMistoProNahrady.
        /// </summary>
        private bool FixStornoWeek(AetrWeek week)
        {
            if (week == null)
                return false;

            AetrTOD561 tod = week.WeekTOD as AetrTOD561;
            if (tod == null)
                return false;

            return tod.FixStornoCtyrtydenni;

        }

        /// <summary>
        /// Follows week, its TOD and that TOD's AetrSmena to the Stat value, returning null as soon
        /// as any link is missing; the pairing checks treat null as an unmarked Stat.
        /// </summary>
        private string SearchStatus(Aetr aetr, AetrResult result, AetrWeek week)
        {
            if (week == null)
                return null;

            if (week.WeekTOD == null)
                return null;

            AetrSmena smena = week.WeekTOD.Smena(aetr, result); 

            if (smena == null)
                return null;

            return smena.Stat;
        }

        /// <summary>
        /// Creates two AetrNahrada requests, one per short TOD, each dated from that TOD's end, and
        /// places them back to back at the start of final. Example: tod0 needs 900 min and tod1
        /// needs 1260 min; a covers final.CAS_OD to +900, b covers +900 to +2160, and
        /// final.ManualniNahrady becomes 2160.
        /// </summary>
        private void NajdiNahradySdruzeneMTOD(Aetr aetr, AetrResult result, AetrTOD561 tod0, AetrTOD561 tod1, AetrTOD561 final)
        {
            AetrNahrada a = new AetrNahrada(tod0.CAS_DO, 1, tod0.MinutPozadovaneNahrady, aetr.NormyRidice.TimeZone(Group.Name, tod0.CAS_DO));
            a.Umisteni.Add(new AetrInterval(final.CAS_OD, final.CAS_OD.AddMinutes(tod0.MinutPozadovaneNahrady)));
            result.Nahrady.Pozadavky.Add(a);

            AetrNahrada b = new AetrNahrada(tod1.CAS_DO, 1, tod1.MinutPozadovaneNahrady, aetr.NormyRidice.TimeZone(Group.Name, tod1.CAS_DO));
            b.Umisteni.Add(new AetrInterval(final.CAS_OD.AddMinutes(tod0.MinutPozadovaneNahrady), final.CAS_OD.AddMinutes(tod0.MinutPozadovaneNahrady + tod1.MinutPozadovaneNahrady)));
            result.Nahrady.Pozadavky.Add(b);

            final.ManualniNahrady = tod0.MinutPozadovaneNahrady + tod1.MinutPozadovaneNahrady;
        }


        /// <summary>
        /// Tries to pair two consecutive weeks that each got between 24 h and 45 h of TOD and to
        /// place both shortfalls in the TOD of the following week. Checked in order: previous week
        /// missing or holding 45 h, neither week storno-flagged, both in the 24 h..45 h range, a
        /// next week present. A failed condition returns silently; failed Stat or placement checks
        /// add a message first.
        /// </summary>
        private void NajdiSdruzeneMTODMistoProNahrady(Aetr aetr, AetrResult result, AetrWeek week)
        {
            AetrWeek weekPrev = result.Weeks.PrevWeek(week);
            // A missing previous week passes this check; an existing one must hold at least 45 h
            // assigned.
            if ((weekPrev != null) && (MinutProTyden(weekPrev) < 45 * 60))
            {
                return;
            }

            AetrWeek weekCurr = week;
            if (FixStornoWeek(weekCurr))
                return;

            if (MinutProTyden(weekCurr) >= 45 * 60)
            {
                return;
            }

            if (MinutProTyden(weekCurr) < 24 * 60)
            {
                // Týden buď nemá DOD nebo je méně než 24 hodin, pryč.
                return;
            }

            AetrTOD561 tod1 = weekCurr.WeekTOD as AetrTOD561;
            if (tod1 == null)
                return;


            AetrWeek weekNext1 = result.Weeks.NextWeek(weekCurr);
            if (weekNext1 == null)
                return;

            if (FixStornoWeek(weekNext1))
                return;

            if (MinutProTyden(weekNext1) >= 45 * 60)
            {
                return;
            }
            if (MinutProTyden(weekNext1) < 24 * 60)
            {
                // Týden buď nemá DOD nebo je méně než 24 hodin, pryč.
                return;
            }


            AetrTOD561 tod2 = weekNext1.WeekTOD as AetrTOD561;
            if (tod2 == null)
                return;

            bool obsahujeIndividualniFix = false;
            // The AetrFix search spans 21 days from the current week's UTCKalendStart and only
            // counts fixes lying wholly inside that span.
            DateTime fromKalent = weekCurr.UTCKalendStart;
            DateTime toKalend = fromKalent.AddDays(21);

            foreach (AetrFix fix in aetr.Fix)
            {
                if (fix.CAS_OD >= fromKalent && fix.CAS_DO <= toKalend)
                {
                    if (fix.TOD_FIX == AetrFixTOD.S_ctyrtydenni_staty)
                    {
                        obsahujeIndividualniFix = true;
                    }
                }
            }

            string currentStat = SearchStatus(aetr, result, weekCurr);
            string nextStat = SearchStatus(aetr, result, weekNext1);
            // Without an S_ctyrtydenni_staty AetrFix both weeks need a Stat; when one is missing a
            // warning is added and obsahujeIndividualniFix is set, so the later Stat comparison is
            // skipped and the pairing continues.
            if (!(obsahujeIndividualniFix))
            {
                if ((currentStat == null) || (nextStat == null))
                {
                    AddMessage(aetr, result, new n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmenWarning(weekCurr.UTCKalendStart, weekNext1.UTCKalendEnd));
                    obsahujeIndividualniFix = true;
                }
            }

            // With no third week, both weeks are marked CtyrtydenniCyklus561 while IgnorujNahradu
            // stays false, so each TOD still registers its own request in
            // RegistrujPozadavkyNaNahradyvTOD and no combined placement is made.
            AetrWeek weekNext2 = result.Weeks.NextWeek(weekNext1);
            if (weekNext2 == null)
            {
                weekCurr.CtyrtydenniCyklus561 = true;
                weekCurr.IgnorujNahradu = false;
                weekNext1.CtyrtydenniCyklus561 = true;
                weekNext1.IgnorujNahradu = false;

                return;
            }
            if (FixStornoWeek(weekNext2))
                return;
            if (MinutProTyden(weekNext2) < 45 * 60)
            {
                return;
            }
            // The third week must hold at least 45 h; unless an AetrFix overrides it, its Stat
            // must be known and differ from both earlier weeks' Stat values.
            string nextStat2 = SearchStatus(aetr, result, weekNext2);
            if (!(obsahujeIndividualniFix))
            {
                if ((nextStat2 == null) || (nextStat2 == currentStat) || (nextStat2 == nextStat))
                {
                    AddMessage(aetr, result, new n_561_2017_msg_MezinarodniDopravaChybneZnaceniSmen(weekCurr.UTCKalendStart, weekNext2.UTCKalendEnd));
                    return;
                }
            }


            // final cannot be null here, since MinutProTyden returned at least 45 h for weekNext2,
            // which needs a WeekTOD. The combined shortfall must fit into final's free minutes and
            // end by weekNext2.UTCKalendEnd; e.g. 900 + 1260 = 2160 min starting 30 h before the
            // week ends would overshoot by 6 h and is refused.
            double pozadovaneMinuty = tod1.MinutPozadovaneNahrady + tod2.MinutPozadovaneNahrady;
            AetrTOD561 final = weekNext2.WeekTOD as AetrTOD561;
            if (final.MinutKDispoziciProNahradu < pozadovaneMinuty)
            {
                AddMessage(aetr, result, new n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada(weekCurr.UTCKalendStart, weekNext2.UTCKalendEnd));
                return;
            }

            //Problem nastne ale jestli odpocinek nahrady vetsi nez do konce kalendoveho tydne
            if (final.CAS_OD.AddMinutes(pozadovaneMinuty) > weekNext2.UTCKalendEnd)
            {
                AddMessage(aetr, result, new n_561_2017_msg_MezinarodniDopravaNeumistenaNahradaTODMimo(weekCurr.UTCKalendStart, weekNext2.UTCKalendEnd));
                return;

            }

            // Poznamenáme že je v aetry speciální stav
            weekCurr.CtyrtydenniCyklus561 = true;
            weekCurr.IgnorujNahradu = true;
            weekNext1.CtyrtydenniCyklus561 = true;
            weekNext1.IgnorujNahradu = true;

            NajdiNahradySdruzeneMTOD(aetr, result, tod1, tod2, final);

        }


        /// <summary>
        /// Runs NajdiSdruzeneMTODMistoProNahrady once for each week, in result.Weeks order.
        /// </summary>
        private void NajdiSdruzeneMTODNahrady(Aetr aetr, AetrResult result)
        {
            foreach (AetrWeek week in result.Weeks)
            {
                NajdiSdruzeneMTODMistoProNahrady(aetr, result, week);
            }
        }

        /// <summary>
        /// Checks the gap between two consecutive TODs. It counts as nepravidelna only if
        /// NormaNonstopAktivni holds over it, TOD1 lasts at least 45 h and the gap exceeds 6 days.
        /// A longer gap without that status gives PrekrocenaDobaMeziTOD6; with it, TOD2 is marked
        /// KonecNepravidelne, a gap over 12 days and a TOD2 under 69 h each add a message, and TOD1
        /// end..TOD2 end joins NepravidelnaDoprava6x24 for TestDay. Example: TOD1 50 h, gap 8 days
        /// (11520 min), TOD2 60 h: no gap message, but 3600 &lt; 4140 adds NedostatecnaDobaTOD69.
        /// </summary>
        private void KontrolujDobuAnoVTomtoTydnu(Aetr aetr, AetrResult result, AetrTOD561 TOD1, AetrTOD561 TOD2)
        {
            double minutRozdil = TOD2.CAS_OD.Subtract(TOD1.CAS_DO).TotalMinutes;
            bool nepravidelnaAno = NormaNonstopAktivni(aetr, n_561_2017_NAME.n_561_2017_NEPRAVIDELNA, TOD1.CAS_DO, TOD2.CAS_OD);
            if (nepravidelnaAno)
            {
                if (TOD1.MinuteLength < 45 * 60)
                {
                    nepravidelnaAno = false;
                }
            }
            if (nepravidelnaAno)
            {
                if (minutRozdil <= 6 * 24 * 60)
                {
                    nepravidelnaAno = false;
                }
            }

            if (minutRozdil > 6 * 24 * 60)
            {
                if (!nepravidelnaAno)
                {
                    AddMessage(aetr, result, new n_561_2017_msg_PrekrocenaDobaMeziTOD6(TOD1.CAS_DO, TOD2.CAS_OD, minutRozdil));
                }
                else
                {
                    // KonecNepravidelne switches AetrTOD561 accounting to a 90 h basis in
                    // MinutKDispoziciProNahradu and MinutPozadovaneNahrady.
                    TOD2.KonecNepravidelne = true;

                    if (minutRozdil > 2 * 6 * 24 * 60)
                    {
                        AddMessage(aetr, result, new n_561_2017_msg_PrekrocenaDobaMeziTOD12(TOD1.CAS_DO, TOD2.CAS_OD, minutRozdil));
                    }

                    if (TOD2.MinuteLength < (45 + 24) * 60)
                    {
                        AddMessage(aetr, result, new n_561_2017_msg_NedostatecnaDobaTOD69(TOD2.CAS_OD, TOD2.CAS_DO));
                    }

                    result.NepravidelnaDoprava6x24.AddInterval(new AetrInterval(TOD1.CAS_DO, TOD2.CAS_DO));
                }
            }
        }


        /// <summary>
        /// Compares each TOD with its predecessor in list order; with fewer than two TODs no check
        /// runs.
        /// </summary>
        private void NajdiPrekroceneTODy(Aetr aetr, AetrResult result)
        {
            AetrTOD561 tod1, tod2;
            for (int i = 1; i < result.TODS.Items.Count; i++)
            {
                tod1 = result.TODS.Items[i - 1] as AetrTOD561;
                tod2 = result.TODS.Items[i] as AetrTOD561;


                KontrolujDobuAnoVTomtoTydnu(aetr, result, tod1, tod2);
            }
        }

        /// <summary>
        /// Collects every TOD overlapping the week's UTCKalendStart..UTCKalendEnd, keeping list
        /// order.
        /// </summary>
        private List<AetrTOD561> vyhledatTODyVerze561ZaTydenAktivni(AetrResult result, AetrWeek week)
        {
            List<AetrTOD561> todsAktivni = new List<AetrTOD561>();

            foreach (AetrTOD561 tod in result.TODS.Items)
            {
                if (tod.Intersects(week.UTCKalendStart, week.UTCKalendEnd))
                {
                    todsAktivni.Add(tod);
                }
            }
            return todsAktivni;
        }

        /// <summary>
        /// Tries to move the earliest week served by TOD back to the preceding TOD when that one
        /// also overlaps the week. If prev has under 24 h free, it first recurses so prev hands its
        /// own earliest week further back, which frees room in prev. If prev then has 24 h free,
        /// the week is unregistered from TOD and registered on prev with 45 h requested. The
        /// recursion stops at a TOD with no predecessor, no weeks or no overlap.
        /// </summary>
        private void ZvetsireServiceNahrady(AetrResult result, AetrTOD561 TOD)
        {
            AetrTOD561 prev = TOD.Prev(result) as AetrTOD561;
            if (prev == null)
                return;

            if (TOD.Weeks.Count <= 0)
                return;
            AetrWeek week = TOD.Weeks[0].Week;
            if (!prev.Intersects(week.UTCKalendStart, week.UTCKalendEnd))
                return;
            // Clearing the reservation does not change MinutKDispoziciProUmisteniTOD, which
            // ignores RezervaceNahrady; free space for the test below only comes from the
            // recursive move of prev's own week.
            prev.RezervaceNahrady = 0;


            if (prev.MinutKDispoziciProUmisteniTOD < 24 * 60)
            {
                ZvetsireServiceNahrady(result, prev);
            }
            if (prev.MinutKDispoziciProUmisteniTOD >= 24 * 60)
            {
                TOD.OdregistrujTyden(week);
                prev.RegistrujTyden(week, 45 * 60);
            }
        }

        /// <summary>
        /// Dočasný fix - řeší lidové a není to nejoptimálnější
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        private void ZvetsiNahradniMista(Aetr aetr, AetrResult result)
        {
            // For each week left without a WeekTOD, takes the last TOD overlapping it, lets
            // ZvetsireServiceNahrady shift that TOD's earliest week backwards, and attaches the
            // week if at least 24 h are then free. A week still lacking a TOD reads 0 minutes in
            // TestKalendWeek, which reports NenalezenTydenniOdpocinek when the norm is active
            // enough.
            foreach (AetrWeek week in result.Weeks)
            {
                if (week.WeekTOD == null)
                {
                    List<AetrTOD561> todsAktivni = vyhledatTODyVerze561ZaTydenAktivni(result, week);

                    if (todsAktivni.Count > 0)
                    {
                        AetrTOD561 TOD = todsAktivni[todsAktivni.Count - 1];
                        ZvetsireServiceNahrady(result, TOD);

                        if (TOD.MinutKDispoziciProUmisteniTOD >= 24 * 60)
                        {
                            TOD.RegistrujTyden(week, 45 * 60);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The empty-day guard is needed because NajdiNepravidelnouOstanost reads result.Days[0].
        /// The passes depend on this order: TODs are built and thinned, weeks attached, short week
        /// pairs marked, unattached weeks filled, and only then are gaps between the remaining TODs
        /// checked.
        /// </summary>
        public override void FindTods(Aetr aetr, AetrResult result)
        {
            if (result.Days.Count <= 0)
                return;

            NajdiNepravidelnouOstanost(aetr, result);
            NajdiTodLidoveNebOdpocinkoveMisto(aetr, result);
            NajdiSdruzeneMTODNahrady(aetr, result);
            ZvetsiNahradniMista(aetr, result);
            NajdiPrekroceneTODy(aetr, result);
            
        }
        #endregion 


        #region Fixy
        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            // From a fixed cutoff onward the night interval runs from 22:00 on the day before
            // localDayStart to 06:00 on localDayStart's date, whatever localDayStart's own time of
            // day; earlier dates use the base interval. Example: localDayStart at 05:30 gives
            // 22:00 the day before to 06:00 that same day.
            if (localDayStart >= new DateTime(2014, 1, 1))
            {
                localCAS_OD = localDayStart.AddDays(-1);
                localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
                localCAS_DO = localDayStart;
                localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
                return true;
            }
            else
            {
                return base.VratIntervalNocniSmenyVLokalnimCase(localDayStart, out localCAS_OD, out localCAS_DO);
            }
        }
        #endregion

        #region Nahrady

        /// <summary>
        /// Offers the part of the day's TOD interval beyond its first 11 h as a free slot: a 14 h
        /// interval yields its last 3 h, one of 11 h or less yields nothing.
        /// </summary>
        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            AetrInterval di;

            di = day.TODInterval;

            if (di.MinuteLength > 11 * 60)
            {
                result.Nahrady.VolnaMista.AddInterval(new AetrInterval(di.CAS_OD.AddHours(11), di.CAS_DO));
            }
        }


        /// <summary>
        /// Offers the TOD's MinutKDispoziciProNahradu as a free slot when positive. With weeks
        /// attached the slot starts after the first week's requested minutes; without weeks it is
        /// the tail of the TOD. Example: a 60 h TOD with one 2700 min week has 900 free, giving
        /// start + 45 h to start + 60 h; a 50 h TOD with no week has 300 free, giving its last 5 h.
        /// </summary>
        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            AetrTOD561 tod561 = tod as AetrTOD561;

            double pozadVolnehoMista = tod561.MinutKDispoziciProNahradu;
            if (pozadVolnehoMista > 0)
            {
                DateTime casOd, casDo;

                if (tod561.Weeks.Count > 0)
                {
                    casOd = tod561.CAS_OD.AddMinutes(tod561.Weeks[0].PozadovanoMinut);
                    casDo = casOd.AddMinutes(pozadVolnehoMista);

                    result.Nahrady.VolnaMista.AddInterval(new AetrInterval(casOd, casDo));
                }
                else
                {
                    casOd = tod561.CAS_DO.AddMinutes(-pozadVolnehoMista);
                    casDo = tod561.CAS_DO;
                    result.Nahrady.VolnaMista.AddInterval(new AetrInterval(casOd, casDo));
                }
            }
        }

        /// <summary>
        /// Registers the TOD's shortfall (MinutPozadovaneNahrady) as one AetrNahrada dated from the
        /// TOD's end in the group's time zone at that moment. Nothing is registered when the norm
        /// without attribute is inactive over the TOD, when any of its weeks carries
        /// IgnorujNahradu, or when the shortfall is zero or negative.
        /// </summary>
        public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            double DODAktivni;
            AetrTOD561 int502 = tod as AetrTOD561;

            DODAktivni = this.NormaAktivniWithoutAttribute(aetr, tod.CAS_OD, tod.CAS_DO);
            if (DODAktivni == 0) return;

            if (int502.IgnorujNahradu)
                return;

            double pozadVolnehoMista = int502.MinutPozadovaneNahrady;
            if (pozadVolnehoMista > 0)
            {
                result.Nahrady.Pozadavky.Add(new AetrNahrada(int502.CAS_DO, 3, pozadVolnehoMista, aetr.NormyRidice.TimeZone(Group.Name, tod.CAS_DO)));
            }
        }
        #endregion 

        #region TestDay

        /// <summary>
        /// Chooses the break checker: more than 60 min of NepravidelnaDoprava6x24 in the day
        /// together with an active nepravidelna attribute selects the night variant, the attribute
        /// alone the irregular variant, anything else the regular one; bN is passed on in every
        /// case.
        /// </summary>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            bool bO = result.NepravidelnaDoprava6x24.Sum(day.AetrStart, day.AetrEnd) > 60;
            bool bN = (NormaAktivni(aetr, n_561_2017_NAME.n_561_2017_NEPRAVIDELNA, day.AetrStart, day.AetrEnd) != 0);


            if (bN && bO)
            {
                PrestavkyNepravidelnaNocni t = new PrestavkyNepravidelnaNocni();
                t.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, bN);
            }
            else if (bN)
            {
                PrestavkyNepravidelna n = new PrestavkyNepravidelna();
                n.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, bN);
            }
            else
            {
                PrestavkyPravidelna u = new PrestavkyPravidelna();
                u.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, bN);
            }

        }

        /// <summary>
        /// ODPOCINEK and CEKANI items count as breaks, PREPRAVA_BEZ_RIZENI only under Osadka, and
        /// ZAVAZEK items add to the work sum checked against 270 min (4.5 h).
        /// </summary>
        class PrestavkyPravidelna : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == n_561_2017_TYP.n_561_2017_ODPOCINEK || TYP == n_561_2017_TYP.n_561_2017_CEKANI || (TYP == n_561_2017_TYP.n_561_2017_PREPRAVA_BEZ_RIZENI && OSADKA);
            }

            /// <summary>
            /// For a ZAVAZEK item the check includes the item itself: SumPrace 200 plus an 80 min
            /// item is 280 &gt; 270 and flags the norm. Night minutes are collected when
            /// state.Nepravidelna is set; PrestavkyNepravidelnaNocni uses them for its 3 h limit.
            /// Other items flag only when a work block has started and the sum already exceeds 270.
            /// </summary>
            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == n_561_2017_TYP.n_561_2017_ZAVAZEK)
                {
                    double pr = item.MinuteLength;

                    if (state.Nepravidelna)
                        state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);

                    porusenaNorma = (state.SumPrace + pr) > 4.5 * 60;

                    return item.MinuteLength;
                }
                porusenaNorma = state.ZacatekPrace != null ? ((state.SumPrace > 4.5 * 60)) : false;
                return 0;
            }

            /// <summary>
            /// Credits breaks in fixed steps: 45 min or more credits 45 and may close the block;
            /// 30..44 credits 30 and may close only if the breaks already in state reach 15 min;
            /// 15..29 credits 15 and never closes; under 15 credits nothing. The last item always
            /// forces a close. Example: 15 min then 35 min may close the block, while 35 min alone
            /// may not.
            /// </summary>
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                // pro normu 561 2017 se St_SumPrestavka přičítá stále.
                // u V Trajektu, Evropě a u regul8érního se uzavírá po 45 min
                // bez přerušení    .
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }

                if (minuteLenght >= 45)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = false;
                    return 45;
                }

                if (minuteLenght >= 30)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30 - 15;
                    musiUzavritBlok = false;
                    return 30;
                }
                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = false;
                    musiUzavritBlok = false;
                    return 15; 
                }

                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// Reports from the first work item's start to the last work item's end, with the work
            /// sum and the collected break minutes.
            /// </summary>
            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                norma.AddMessage(aetr, result, new n_561_2017_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength));
            }
        }

        /// <summary>
        /// Irregular variant: same break types and 270 min work limit as the regular one, but
        /// breaks of 15 min or more are credited with their full length instead of fixed steps.
        /// </summary>
        class PrestavkyNepravidelna : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == n_561_2017_TYP.n_561_2017_ODPOCINEK || TYP == n_561_2017_TYP.n_561_2017_CEKANI || (TYP == n_561_2017_TYP.n_561_2017_PREPRAVA_BEZ_RIZENI && OSADKA);
            }

            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == n_561_2017_TYP.n_561_2017_ZAVAZEK)
                {
                    double pr = item.MinuteLength;

                    if (state.Nepravidelna)
                        state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);

                    porusenaNorma = (state.SumPrace + pr) > 4.5 * 60;

                    return item.MinuteLength;
                }
                porusenaNorma = state.ZacatekPrace != null ? ((state.SumPrace > 4.5 * 60)) : false;
                return 0;
            }

            /// <summary>
            /// A break may close the block when the longest break already collected plus this one
            /// reaches 45 min. Example: 20 then 25 may close (20 + 25 = 45); 15 then 20 may not
            /// (35).
            /// </summary>
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                // pro normu 561 2017 se St_SumPrestavka přičítá stále.
                // u V Trajektu, Evropě a u regul8érního se uzavírá po 45 min
                // bez přerušení    .
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }

                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.LongestMinuteLength + minuteLenght >= 45;
                    musiUzavritBlok = false;
                    return minuteLenght;
                }

                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// Uses the Nepravidelna message type with the same span and values as the regular
            /// variant.
            /// </summary>
            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna w = new N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength);
                norma.AddMessage(aetr, result, w);
            }
        }

        /// <summary>
        /// Night variant: once the block has ZAVAZEK minutes inside NocniSmeny and Osadka is off,
        /// the work limit drops from 270 to 180 min; break crediting matches the irregular variant.
        /// </summary>
        class PrestavkyNepravidelnaNocni : AetrBezpecnostniPrestavky
        {
            /// <summary>
            /// True once any night minutes are recorded for the block, unless Osadka;
            /// MinutRizeniVNoci only grows while state.Nepravidelna is set. Example: 200 min of
            /// work with 10 of them at night exceeds 180 and flags the norm, without night minutes
            /// it would not.
            /// </summary>
            protected bool NepravidelnaViceNowini(BePreState state)
            {
                if (state.Osadka)
                {
                    return false;
                }

                return state.MinutRizeniVNoci > 0;
            }

            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == n_561_2017_TYP.n_561_2017_ODPOCINEK || TYP == n_561_2017_TYP.n_561_2017_CEKANI || (TYP == n_561_2017_TYP.n_561_2017_PREPRAVA_BEZ_RIZENI && OSADKA);
            }

            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == n_561_2017_TYP.n_561_2017_ZAVAZEK)
                {
                    double pr = item.MinuteLength;

                    if (state.Nepravidelna)
                        state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);

                    if (NepravidelnaViceNowini(state))
                        porusenaNorma = (state.SumPrace + pr) > 3 * 60;
                    else
                        porusenaNorma = (state.SumPrace + pr) > 4.5 * 60;

                    return item.MinuteLength;
                }

                if (state.ZacatekPrace != null)
                {
                    if (NepravidelnaViceNowini(state))
                        porusenaNorma = state.SumPrace > 3 * 60;
                    else
                        porusenaNorma = state.SumPrace > 4.5 * 60;
                }
                else
                    porusenaNorma = false;

                return 0;
            }

            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                // pro normu 561 2017 se St_SumPrestavka přičítá stále.
                // u V Trajektu, Evropě a u regul8érního se uzavírá po 45 min
                // bez přerušení    .
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }

                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.LongestMinuteLength + minuteLenght >= 45;
                    musiUzavritBlok = false;
                    return minuteLenght;
                }

                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna w = new N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength);
                norma.AddMessage(aetr, result, w);
            }
        }
        #endregion

        #region TestWeek

        /// <summary>
        /// Při osádce hlásí řízení v úsecích bez osádky
        /// </summary>
        private void KontrolaPrerusovaniPrace(Aetr aetr, AetrResult result, AetrDay day)
        {
            // Only days whose strict DDR length exceeds 6 h are checked. Items from the one
            // PrevItem returns for AetrStart + 1 h up to, but excluding, the one it returns for
            // AetrDODStart are split into runs without Osadka; each run containing ZAVAZEK is
            // reported from its first item to the next Osadka item, and a run still open at the
            // end up to AetrDODStart. Missing boundary items throw.
            if (day.DDRStrictMinuteLength() <= 6 * 60)
                return;

            AetrItem prvni = result.Items.PrevItem(day.AetrStart.AddHours(1), true);
            AetrItem posledni = result.Items.PrevItem(day.AetrDODStart, true);
            if (prvni == null || posledni == null)
                throw new Exception(n_561_2017_TXT.exception_PrevItemNotFound);

            int indexOd = result.Items.IndexOf(prvni);
            int indexDo = result.Items.IndexOf(posledni);

            DateTime zacatekUseku = DateTime.MinValue;
            bool rizeniVUseku = false;
            for (int i = indexOd; i < indexDo; i++)
            {
                AetrItem item = result.Items[i];
                if (!item.Osadka)
                {
                    if (zacatekUseku == DateTime.MinValue)
                        zacatekUseku = item.Time;

                    if (item.Typ == n_561_2017_TYP.n_561_2017_ZAVAZEK)
                        rizeniVUseku = true;
                }
                else
                {
                    if (rizeniVUseku)
                    {
                        AddMessage(aetr, result, new n_561_2017_msg_PorusenaOsadkaRizenim(zacatekUseku, item.Time));
                    }
                    zacatekUseku = DateTime.MinValue;
                    rizeniVUseku = false;
                }
            }

            if (rizeniVUseku)
            {
                AddMessage(aetr, result, new n_561_2017_msg_PorusenaOsadkaRizenim(zacatekUseku, day.AetrDODStart));
            }
        }

        /// <summary>
        /// Checks the days between two TODs, using the values PrepareDayStatistics stored on each
        /// AetrDay. Every message built here goes to AddMessage; the group only collects some of
        /// them as details. nepravidelnaDoZurnalu works as an allowance: a gap of 6 whole days or
        /// more lets one day use the 25 h variants, more than 8 days lets two, and each use spends
        /// one.
        /// </summary>
        public override void TestTODWeek(Aetr aetr, AetrResult result, AetrDay[] days, AetrInterval TOD1, AetrInterval TOD2)
        {
            List<AetrMessage> unikatniPoruseni;
            n_561_2017_grp_DobyOdpocinku group;
            int nepravidelnaDoZurnalu;
            int rozdilKDny;

            unikatniPoruseni = new List<AetrMessage>();


            // Vytvoř skupinu
            group = new n_561_2017_grp_DobyOdpocinku();
            // The group spans the gap between the two TODs and starts hidden; only the checks
            // below make it or its warnings visible.
            group.CAS_OD = TOD1.CAS_DO;
            group.CAS_DO = TOD2.CAS_OD;
            group.IsGroupVisible = false;
            group.IsGroupWarningVisible = false;

            nepravidelnaDoZurnalu = 0;
            // TimeSpan.Days truncates: a gap of 6 days 23 h gives 6 and one allowance, 8 days 23 h
            // gives 8 and still one, 9 days gives two.
            rozdilKDny = (TOD2.CAS_OD - TOD1.CAS_DO).Days;
            if (rozdilKDny >= 6)
            {
                nepravidelnaDoZurnalu = 1;
            }
            if (rozdilKDny > 8)
            {
                nepravidelnaDoZurnalu = 2;
            }

            foreach (AetrDay day in days)
            {
                // A day uses the 25 h variants only while allowance remains, its Rizeni is at most
                // 420 min and its own Nepravidelna flag is set.
                bool nepravidelna = nepravidelnaDoZurnalu > 0 && day.Rizeni <= 420 && day.Nepravidelna;


                if (!day.Osadka)
                {
                    double o24 = day.Odpocinek24;
                    double o25 = day.Odpocinek25;

                    // Each day under 11 h in its 24 h sum is counted in unikatniPoruseni and added
                    // to the group, whatever the checks below decide.
                    if (o24 < (11 * 60))
                    {
                        AetrMessage w = new n_561_2017_msg_DobaOdpocinkuPod11Hodin(day.AetrStart, day.AetrStart.AddHours(24), o24);
                        AddMessage(aetr, result, w);
                        unikatniPoruseni.Add(w);
                        w.Group = group;
                        group.DetailMessages.Add(w);
                    }


                    // More than 17 h until the DOD means no daily DOD was found; that message
                    // takes the place of the rest checks for the day.
                    if (day.DelkaDoOdpocinku > 17 * 60)
                    {
                        if (nepravidelna)
                        {
                            AetrMessage w = new n_561_2017_msg_NenalezenDenniOdpocinek25(day.AetrStart, day.AetrDODStart, day.DelkaDoOdpocinku);
                            AddMessage(aetr, result, w);
                            nepravidelnaDoZurnalu--;
                        }
                        else
                        {
                            AetrMessage w = new n_561_2017_msg_NenalezenDenniOdpocinek24(day.AetrStart, day.AetrDODStart, day.DelkaDoOdpocinku);
                            AddMessage(aetr, result, w);
                        }
                    }
                    else
                        if (!day.DenniOdpocinek.Deleny)
                        {
                            // The count already includes this day: the first three days under 11 h
                            // escalate only when below 9 h, and from the fourth on anything under
                            // 11 h raises the message carrying the list and makes warnings
                            // visible. Example: four days at 600 min each: days 1 to 3 pass the
                            // 540 test, day 4 (count 4) gets DobaOdpocinkuVPrubehu24Pod11Hodin.
                            if (unikatniPoruseni.Count <= 3)
                            {
                                if (nepravidelna)
                                {
                                    if (o25 < (9 * 60))
                                    {
                                        AetrMessage w = new n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod9Hodin(day.AetrStart, day.AetrStart.AddHours(24), o25);
                                        AddMessage(aetr, result, w);
                                        nepravidelnaDoZurnalu--;
                                        w.Group = group;
                                        group.DetailMessages.RemoveLastMessage();
                                        group.DetailMessages.Add(w);
                                        group.IsGroupVisible = true;
                                    }
                                }
                                else
                                {
                                    if (o24 < (9 * 60))
                                    {
                                        AetrMessage w = new n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin(day.AetrStart, day.AetrStart.AddHours(24), o24);
                                        AddMessage(aetr, result, w);
                                        w.Group = group;
                                        group.DetailMessages.RemoveLastMessage();
                                        group.DetailMessages.Add(w);
                                        group.IsGroupVisible = true;
                                    }
                                }
                            }
                            else
                            {
                                if (nepravidelna)
                                {
                                    if (o25 < (11 * 60))
                                    {
                                        AetrMessage w = new n_561_2017_msg_DobaOdpocinkuVPrubehu25Pod11Hodin(day.AetrStart, day.AetrStart.AddHours(25), o25, unikatniPoruseni);
                                        AddMessage(aetr, result, w);
                                        w.Group = group;
                                        group.DetailMessages.RemoveLastMessage();
                                        group.DetailMessages.Add(w);
                                        group.IsGroupVisible = true;
                                        group.IsGroupWarningVisible = true;
                                    }
                                }
                                else
                                {
                                    if (o24 < (11 * 60))
                                    {
                                        AetrMessage w = new n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin(day.AetrStart, day.AetrStart.AddHours(24), o24, unikatniPoruseni);
                                        AddMessage(aetr, result, w);
                                        w.Group = group;
                                        group.DetailMessages.RemoveLastMessage();
                                        group.DetailMessages.Add(w);
                                        group.IsGroupVisible = true;
                                        group.IsGroupWarningVisible = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Divided DOD days are checked against the split from
                            // PrepareDayStatistics: the divided part must reach 3 h and the main
                            // part 9 h.
                            if (day.DelenyOdpocinek24 < (3 * 60) || day.HlavniOdpocinek24 < (9 * 60))
                            {
                                AetrMessage w = new n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna(day.AetrStart, day.AetrStart.AddHours(24), day.DelenyOdpocinek24, day.HlavniOdpocinek24);
                                AddMessage(aetr, result, w);
                                w.Group = group;
                                group.DetailMessages.Add(w);
                                group.IsGroupVisible = true;
                            }
                        }
                }
                else
                {
                    // Osadka days use the 30 h sum and allow 23 h until the DOD; the 9 h check
                    // only runs when the DOD came in time, and KontrolaPrerusovaniPrace runs in
                    // both cases.
                    double o30 = day.Sum30(new string[] { n_561_2017_TYP.n_561_2017_ODPOCINEK });

                    if (day.DelkaDoOdpocinku > 23 * 60)
                    {
                        AetrMessage w = new n_561_2017_msg_NenalezenDenniOdpocinek30(day.AetrStart, day.AetrDODStart, day.DelkaDoOdpocinku);
                        AddMessage(aetr, result, w);
                    }
                    else if (o30 < (9 * 60))
                    {
                        AddMessage(aetr, result, new n_561_2017_msg_DobaOdpocinku30Pod9Hodin(day.AetrStart, day.AetrStart.AddHours(30), o30));
                    }

                    KontrolaPrerusovaniPrace(aetr, result, day);
                }
            }


            // Without visible warnings, Warning-type details are dropped; i only advances when
            // nothing was removed, because Remove shifts the next message into slot i.
            int i = 0;
            while (i < group.DetailMessages.Count)
            {
                AetrMessage message = group.DetailMessages[i];
                if ((!group.IsGroupWarningVisible) && (message.Type == AetrMessage.AetrMessageType.Warning))
                {
                    group.DetailMessages.Remove(message);
                }
                else
                {
                    i++;
                }
            }


            //Tohle nemá vliv na výpočet, je potřeba k zobrazování maximálního prodloužení řízení pro poslení den
            if (days.Length == 0) return;
            AetrDay lastDay = days[days.Length - 1]; 

            lastDay.VypocitejProdlouzeniRizeni();
            // For the last day, the intervals VratIntervalyOdKonce returns for AetrDODStart,
            // ZAVAZEK and ProdlouzeniRizeniDojezd, minus anything before AetrStart, go to
            // DojezdyPotvrzene when a ProdlouzenyDojezd document overlaps the day, else to
            // DojezdyNepotvrzene. TestKalendWeek subtracts DojezdyPotvrzene from its ZAVAZEK sums.
            if ((lastDay.ProdlouzeniRizeniDojezd > 0))
            {
                AetrIntervals pokryti;


                if (aetr.Dokumenty.Prekryv(lastDay.AetrStart, lastDay.AetrEnd, AetrDoklad.AetrDokladType.ProdlouzenyDojezd))
                {
                    pokryti = result.Items.VratIntervalyOdKonce(lastDay.AetrDODStart, n_561_2017_TYP.n_561_2017_ZAVAZEK, lastDay.ProdlouzeniRizeniDojezd);
                    pokryti.RemoveAllInside(DateTime.MinValue, lastDay.AetrStart);
                    
                    result.DojezdyPotvrzene.AddIntervals(pokryti);
                }
                else
                {
                    pokryti = result.Items.VratIntervalyOdKonce(lastDay.AetrDODStart, n_561_2017_TYP.n_561_2017_ZAVAZEK, lastDay.ProdlouzeniRizeniDojezd);

                    pokryti.RemoveAllInside(DateTime.MinValue, lastDay.AetrStart);

                    result.DojezdyNepotvrzene.AddIntervals(pokryti);

                }
            }
        }
        
        /// <summary>
        /// Like MinutProTyden, but a missing week returns 5400 min (90 h) instead of throwing, so
        /// the first week is judged as if preceded by a full TOD; e.g. a first week with 30 h gets
        /// no message, since 5400 is not under 2700 and 1800 is not under 1440.
        /// </summary>
        private double MinutProKalendTyden(AetrWeek week)
        {
            if (week == null)
                return 5400;
            if (week.WeekTOD == null)
                return 0;

            foreach (AetrTOD561Week aetrWeek in (week.WeekTOD as AetrTOD561).Weeks)
            {
                if (aetrWeek.Week == week)
                {
                    return aetrWeek.PrirazenoMinut;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks one calendar week when the active-norm amount exceeds 2 * 60 * 60: the
        /// attribute-aware AktivniNorma gates the TOD rules, AktivniNormaWithoutAttribute gates the
        /// ZAVAZEK totals.
        /// </summary>
        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // Týdenní odpočinky
            AetrWeek weekPrev = result.Weeks.PrevWeek(week);

            if (aetr.NormyRidice.AktivniNorma(Group.Name, n_561_2017_NAME.norma, week.UTCKalendStart, week.UTCKalendEnd) > 2 * 60 * 60)
            {
                double tTod = MinutProKalendTyden(week);
                double tTodPrev = MinutProKalendTyden(weekPrev);
                // Outcomes: no TOD at all; this and the previous week both under 45 h, reported
                // unless the week is marked CtyrtydenniCyklus561, which instead gives a message
                // spanning both weeks; or, after a week of 45 h, this week under 24 h. weekPrev is
                // non-null in the CtyrtydenniCyklus561 branch because a null one yields 5400.
                if (tTod == 0)
                {
                    AddMessage(aetr, result, new n_561_2017_msg_NenalezenTydenniOdpocinek(week.UTCKalendStart, week.UTCKalendEnd));
                }
                else if (tTodPrev < 45 * 60)
                {

                    if (tTod < 45 * 60)
                    {
                        if (!week.CtyrtydenniCyklus561)
                        {
                            AddMessage(aetr, result, new n_561_2017_msg_NedostatecnaDobaTOD45(week.UTCKalendStart, week.UTCKalendEnd, tTod));
                        }
                        else
                        {
                            AddMessage(aetr, result, new n_561_2017_msg_VyhodnocenoVRezimuMezinarodniDopravy(weekPrev.UTCKalendStart, week.UTCKalendEnd));
                        }
                    }
                }
                else if (tTod < 24 * 60)
                {
                    AddMessage(aetr, result, new n_561_2017_msg_NedostatecnaDobaTOD24(week.UTCKalendStart, week.UTCKalendEnd, tTod));
                }
            }


            // Týdenní doby řízení a dojezdy
            if (aetr.NormyRidice.AktivniNormaWithoutAttribute(Group.Name, n_561_2017_NAME.norma, week.UTCKalendStart, week.UTCKalendEnd) > 2 * 60 * 60)
            {

                // The weekly sum counts ZAVAZEK and NAKLADKA minus confirmed DojezdyPotvrzene;
                // limits are 56 h for one week and 90 h for this week plus the previous one.
                // Example: 3400 min with 100 confirmed gives 3300, under 3360.
                double rTyden = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd,
                    new string[] { n_561_2017_TYP.n_561_2017_ZAVAZEK, n_561_2017_TYP.n_561_2017_NAKLADKA }, string.Empty);
                double re = result.DojezdyPotvrzene.Sum(week.UTCKalendStart, week.UTCKalendEnd);
                rTyden = rTyden - re;
                if (rTyden > 56 * 60)
                {
                    AddMessage(aetr, result, new n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin(week.UTCKalendStart, week.UTCKalendEnd, rTyden));
                }

                if (weekPrev != null)
                {
                    double rTydenDva = result.Items.Sum(weekPrev.UTCKalendStart, week.UTCKalendEnd,
                        new string[] { n_561_2017_TYP.n_561_2017_ZAVAZEK, n_561_2017_TYP.n_561_2017_NAKLADKA }, string.Empty);
                    rTydenDva -= result.DojezdyPotvrzene.Sum(weekPrev.UTCKalendStart, week.UTCKalendEnd);
                    if (rTydenDva > 90 * 60)
                    {
                        AddMessage(aetr, result, new n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(weekPrev.UTCKalendStart, week.UTCKalendEnd, rTydenDva));
                    }
                }


                List<AetrMessage> unikatniPoruseni = new List<AetrMessage>();

                // Days are picked by where their DDR ends, so a day starting in the previous week
                // counts here.
                AetrDay[] dni = result.Days.GetDaysByDDREnd(week.UTCKalendStart, week.UTCKalendEnd);


                n_561_2017_grp_DobyRizeni group = new n_561_2017_grp_DobyRizeni();
                group.CAS_OD = week.UTCKalendStart;
                group.CAS_DO = week.UTCKalendEnd;
                group.IsGroupVisible = false;
                group.IsGroupWarningVisible = false;

                
                foreach (AetrDay day in dni)
                {   
                    // Daily ZAVAZEK sum minus confirmed dojezd minutes. Each day over 9 h is
                    // recorded; while at most two are recorded only days over 10 h get the
                    // escalated message, from the third on every day over 9 h gets one carrying
                    // the list and warnings become visible. Example: three days of 570 min: days 1
                    // and 2 get only DobaRizeniProdlouzenaNad9Hodin, day 3 also
                    // PrekroceniDenniDobyRizeni9Hodin.
                    double r = day.Rizeni;
                    double reDen = result.DojezdyPotvrzene.Sum(day.AetrStart, day.AetrEnd);

                    r = r - reDen;
                    if (r > (9 * 60))
                    {
                        AetrMessage w = new n_561_2017_msg_DobaRizeniProdlouzenaNad9Hodin(day.AetrStart, day.AetrDODStart, r);
                        AddMessage(aetr, result, w);
                        w.Group = group;
                        group.DetailMessages.Add(w);
                        unikatniPoruseni.Add(w);
                    }

                    if (unikatniPoruseni.Count <= 2)
                    {
                        if (r > (10 * 60))
                        {
                            AetrMessage w = new n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin(day.AetrStart, day.AetrDODStart, r, day.DelenyOdpocinek);
                            AddMessage(aetr, result, w);
                            w.Group = group;
                            group.DetailMessages.RemoveLastMessage();
                            group.DetailMessages.Add(w);
                            group.IsGroupVisible = true;
                        }
                    }
                    else
                    {
                        if (r > (9 * 60))
                        {
                            AetrMessage w = new n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin(day.AetrStart, day.AetrDODStart, r, day.DelenyOdpocinek, unikatniPoruseni);
                            AddMessage(aetr, result, w);
                            w.Group = group;
                            group.DetailMessages.RemoveLastMessage();
                            group.DetailMessages.Add(w);
                            group.IsGroupVisible = true;
                            group.IsGroupWarningVisible = true;
                        }
                    }
                }

                // Same warning cleanup as in TestTODWeek, with i advancing only when nothing was
                // removed.
                int i = 0;
                while (i < group.DetailMessages.Count)
                {
                    AetrMessage message = group.DetailMessages[i];

                    if ((!group.IsGroupWarningVisible) && (message.Type == AetrMessage.AetrMessageType.Warning))
                    {
                        group.DetailMessages.Remove(message);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }



        #endregion 

        #region TestNahrad
        /// <summary>
        /// Testuje PodleNahrady Nákladních automobilů.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="nahrada"></param>
        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
            // Reports each AetrNahrada that could not be fully placed, with the minutes still to
            // place and its deadline.
            if (nahrada.NahrazenoVse == false)
            {
                AddMessage(aetr, result, new n_561_2017_msg_NenalezenaNahradaOdpocinku(nahrada.CAS, nahrada.NahraditNejpozdejiDo, nahrada.ZbyvaNahradit));
            }
        }
        #endregion

        #region Test

        /// <summary>
        /// After the base tests, each period in aetr.DobyNezname longer than 5 min gets its own
        /// message; shorter ones are ignored.
        /// </summary>
        public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            base.Test(aetr, result, planInfo);
            
            foreach (AetrInterval d in aetr.DobyNezname.Items)
            {
                if (d.MinuteLength > (5))
                {
                    AddMessage(aetr, result, new n_165_msg_NedolozeneRezimyCinnostiRidice() { CAS_OD = d.CAS_OD, CAS_DO = d.CAS_DO });
                }
            }
        }

        #endregion
        #region Help

        /// <summary>
        /// One share of a TOD assigned to a calendar week: PozadovanoMinut is what was asked,
        /// PrirazenoMinut what the TOD could give. CompareTo orders shares by week start, so Sort
        /// keeps Weeks chronological and Weeks[0] is the earliest week.
        /// </summary>
        public class AetrTOD561Week : IComparable<AetrTOD561Week>
        {
            double m_PozadovanoMinut;
            public double PozadovanoMinut
            {
                get { return m_PozadovanoMinut; }
                set { m_PozadovanoMinut = value; }
            }

            double m_PrirazenoMinut;
            public double PrirazenoMinut
            {
                get { return m_PrirazenoMinut; }
                set { m_PrirazenoMinut = value; }
            }

            AetrWeek m_Week;
            public AetrWeek Week
            {
                get { return m_Week; }
                set { m_Week = value; }
            }

            public int CompareTo(AetrTOD561Week other)
            {
                return m_Week.UTCKalendStart.CompareTo(other.m_Week.UTCKalendStart);
            }
        }

        /// <summary>
        /// AetrTOD extended with week shares, the RezervaceNahrady amount, the KonecNepravidelne
        /// flag set by KontrolujDobuAnoVTomtoTydnu, and the AetrFix entries lying inside its
        /// bounds.
        /// </summary>
        public class AetrTOD561 : AetrTOD
        {
            bool m_KonecNepravidelne = false;
            public bool KonecNepravidelne
            {
                get { return m_KonecNepravidelne; }
                set { m_KonecNepravidelne = value; }
            }

            /// <summary>
            /// Minutes held back from a TOD that already serves weeks when NajdiVolnyTOD looks for
            /// a 45 h candidate; set from the accumulated shortfall in
            /// NajdiTodLidoveNebOdpocinkoveMisto and cleared by ZvetsireServiceNahrady.
            /// </summary>
            int m_RezervaceNahrady;
            public int RezervaceNahrady
            {
                get { return m_RezervaceNahrady; }
                set { m_RezervaceNahrady = value; }
            }

            List<AetrTOD561Week> m_Weeks = new List<AetrTOD561Week>();
            /// <summary>
            /// Ukládá informaci o týdnu, který je tímto TOD pokrýván
            /// </summary>
            public List<AetrTOD561Week> Weeks
            {
                get { return m_Weeks; }
            }

            /// <summary>
            /// Minut k dispozici pro obsazení týdenního TOD
            /// </summary>
            public double MinutKDispoziciProUmisteniTOD
            {
                // Length minus the requested, not assigned, minutes of every attached week, so it
                // can go negative: a 60 h TOD with one 45 h request has 900 min free, with two
                // such requests -1800.
                get
                {
                    double minutyKdispozici = MinuteLength;
                    foreach (AetrTOD561Week week in m_Weeks)
                    {
                        minutyKdispozici = minutyKdispozici - week.PozadovanoMinut;
                    }
                    return minutyKdispozici;
                }
            }

            /// <summary>
            /// Minut k dispozici pro obsazení denního DOD nebo pro náhradu
            /// </summary>
            public double MinutKDispoziciProNahradu
            {
                // Three cases: KonecNepravidelne leaves length minus 90 h (100 h gives 600 min);
                // attached weeks leave length minus their requests, as in
                // MinutKDispoziciProUmisteniTOD; no weeks leaves length minus 45 h.
                get
                {
                    if (KonecNepravidelne)
                    {
                        return MinuteLength - 90 * 60;
                    }
                    else
                    {
                        if (m_Weeks.Count > 0)
                        {
                            double minutyKdispozici = MinuteLength;
                            foreach (AetrTOD561Week week in m_Weeks)
                            {
                                minutyKdispozici = minutyKdispozici - week.PozadovanoMinut;
                            }
                            return minutyKdispozici;
                        }
                        else
                        {
                            return MinuteLength - 45 * 60;
                        }
                    }
                }
            }

            public double MinutPozadovaneNahrady
            {
                // A KonecNepravidelne TOD under 90 h owes the gap to 90 h (70 h owes 1200 min);
                // one of 90 h or more falls through to the week calculation. Otherwise the
                // shortfall is what each week asked minus what it got, e.g. 2700 - 1800 = 900 for
                // a 30 h TOD serving one week; no weeks means nothing owed.
                get
                {
                    if (KonecNepravidelne && MinuteLength < 90 * 60)
                    {
                        return 90 * 60 - MinuteLength;
                    }
                    else
                    {
                        if (m_Weeks.Count > 0)
                        {
                            double minutyPozadovano = 0;
                            foreach (AetrTOD561Week week in m_Weeks)
                            {
                                // Minuty se nemohly rozdělit v týdnech stejně, jak bylo požadováno. 
                                minutyPozadovano = minutyPozadovano + (week.PozadovanoMinut - week.PrirazenoMinut);
                            }
                            return minutyPozadovano;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }

            /// <summary>
            /// Registruje týden kalendářní
            /// </summary>
            /// <param name="week"></param>
            /// <param name="idealnePozadovanoMinut"></param>
            public void RegistrujTyden(AetrWeek week, double idealnePozadovanoMinut)
            {
                // The assigned share is capped by the free minutes before this week is added while
                // the request keeps the ideal value, so a 30 h TOD with no weeks records 2700
                // asked and 1800 given. The week's WeekTOD points back at this TOD; registering
                // the same week twice adds a second share.
                IsWeekTOD = true;

                double pozadMinuty = idealnePozadovanoMinut;

                if (pozadMinuty > MinutKDispoziciProUmisteniTOD)
                {
                    pozadMinuty = MinutKDispoziciProUmisteniTOD;
                }

                AetrTOD561Week aTOD = new AetrTOD561Week();
                aTOD.Week = week;
                aTOD.Week.WeekTOD = this;

                aTOD.PozadovanoMinut = idealnePozadovanoMinut;
                aTOD.PrirazenoMinut = pozadMinuty;

                m_Weeks.Add(aTOD);

                m_Weeks.Sort();
            }

            /// <summary>
            /// Removes only the first share for the week, clears its WeekTOD and recomputes
            /// IsWeekTOD; returning right after Remove matters because continuing the foreach over
            /// the changed list would throw.
            /// </summary>
            public void OdregistrujTyden(AetrWeek week)
            {
                foreach (AetrTOD561Week aTOD in m_Weeks)
                {
                    if (aTOD.Week == week)
                    {
                        m_Weeks.Remove(aTOD);
                        week.WeekTOD = null;
                        IsWeekTOD = m_Weeks.Count > 0;

                        return;
                    }
                }
            }

            /// <summary>
            /// Assigned minutes for the week, or 0 when this TOD does not serve it.
            /// </summary>
            public double MinutProTyden(AetrWeek week)
            {
                foreach (AetrTOD561Week aTOD in m_Weeks)
                {
                    if (aTOD.Week == week)
                    {
                        return aTOD.PrirazenoMinut;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Finds the earliest week by scanning rather than relying on the sort order; returns 0
            /// when no weeks are attached.
            /// </summary>
            public double MinutProPrvniTyden
            {
                get
                {
                    AetrTOD561Week pro = null;
                    foreach (AetrTOD561Week aTOD in m_Weeks)
                    {
                        if (pro == null)
                        {
                            pro = aTOD;
                        }
                        else
                        {
                            if (aTOD.Week.UTCKalendStart < pro.Week.UTCKalendStart)
                                pro = aTOD;
                        }
                    }
                    if (pro == null)
                        return 0;
                    return pro.PrirazenoMinut;
                }
            }


            /// <summary>
            /// True as soon as any served week carries IgnorujNahradu, which the paired-week pass
            /// sets.
            /// </summary>
            public bool IgnorujNahradu
            {
                get
                {
                    foreach (AetrTOD561Week aTOD in m_Weeks)
                    {
                        if (aTOD.Week.IgnorujNahradu)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }


            /// <summary>
            /// Checks overlap with the last two days before the week's UTCKalendEnd.
            /// </summary>
            public bool SobotaNedele(AetrWeek week)
            {
                return Intersects(week.UTCKalendEnd.AddDays(-2), week.UTCKalendEnd);
            }


            bool m_FixNepouzit = false;
            public bool FixNepouzit
            {
                get { return m_FixNepouzit; }
                set { m_FixNepouzit = value; }
            }

            bool m_FixPomocny = false;
            public bool FixPomocny
            {
                get { return m_FixPomocny; }
                set { m_FixPomocny = value; }
            }

            bool m_FixStornoCtyrtydenni = false;
            public bool FixStornoCtyrtydenni
            {
                get { return m_FixStornoCtyrtydenni; }
                set { m_FixStornoCtyrtydenni = value; }
            }

            public List<AetrFix> Fixes = new List<AetrFix>();

            /// <summary>
            /// First entry in Fixes whose CAS lies strictly inside the week, else x_nemenit; Fixes
            /// stays empty until LoadFixes runs.
            /// </summary>
            public AetrFixTOD GetWeekFix(AetrWeek week)
            {
                foreach (AetrFix fix in Fixes)
                {
                    if (fix.CAS > week.UTCKalendStart && fix.CAS < week.UTCKalendEnd)
                        return fix.TOD_FIX;
                }
                return AetrFixTOD.x_nemenit;
            }

            /// <summary>
            /// Appends each AetrFix whose CAS lies within the TOD, ends included, and sets the
            /// matching flag; flags are only switched on here, and a second call appends the same
            /// fixes again.
            /// </summary>
            public void LoadFixes(Aetr aetr)
            {
                foreach (AetrFix fix in aetr.Fix)
                {
                    if ((fix.CAS >= CAS_OD) && (fix.CAS <= CAS_DO))
                    {
                        Fixes.Add(fix);
                        if (fix.TOD_FIX == AetrFixTOD.N_nepouzivat)
                        {
                            FixNepouzit = true;
                        }

                        if (fix.TOD_FIX == AetrFixTOD.P_pomocny)
                        {
                            FixPomocny = true;
                        }

                        if (fix.TOD_FIX == AetrFixTOD.C_ctyrtydenni_storno)
                        {
                            FixStornoCtyrtydenni = true;
                        }
                    }
                }
            }

            public AetrTOD561(AetrInterval interval)
                : base(interval.CAS_OD, interval.CAS_DO)
            {
            }

            public AetrTOD561(DateTime CAS_OD, DateTime CAS_DO)
                : base(CAS_OD, CAS_DO)
            {
                
            }

            /// <summary>
            /// Copies only the bounds; shares, reservation, flags and fixes start empty in the
            /// clone.
            /// </summary>
            public override AetrInterval Clone()
            {
                return new AetrTOD561(CAS_OD, CAS_DO);
            }
        }
        #endregion
    }
}
