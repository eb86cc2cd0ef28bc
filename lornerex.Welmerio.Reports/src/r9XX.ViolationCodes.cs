/*
 * Fills a driver-control report with rule-violation data. KodAddNew takes one message type's
 * violations from the driver's checked time window. GetListErr packs their start and end times
 * into text lines of up to twelve intervals each. Each line goes into one of ten numbered table
 * rows or, once those are full, into an overflow text; the caller's ref counter N carries the row
 * count across calls for different types. CbxNameByType maps a message type to a rule name,
 * UpdateAutFillCheck and ClearAutoFillCheck colour and reset cells backed by the driver's stored
 * parameters, and the nested Vande class spells integers in Russian words.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {
        /// <summary>
        /// пытаемся добавить записи о нарушениях данного типа в печатную форму
        /// </summary> 
        /// <remarks>
        /// добавляет данные в печатную форму (основную)
        /// </remarks>
        public static void KodAddNew(Type type, bbReport rep, AetrMessages messages, bbKONTROLARIDICI selectdriver,
            ref int N, ref string errpozn, ref List<string> Offences, string LocCurr)
        {
            string lsRadek = $"K0{N}";

            string Row1 = "";
            string Row2 = "";
            string NumbColumn = "";
            string BrkCode = "";

            // Only messages of the given type between the driver's CAS_OD and CAS_DO are taken.
            // When there are none, the method returns with N, errpozn and Offences unchanged.
            AetrMessages messlist1 = messages.GetMessages(selectdriver.CAS_OD, selectdriver.CAS_DO, type);

            if (messlist1.Count > 0)
            {
                // Each string holds up to twelve violation intervals, so one table row can cover
                // several messages.
                List<string> LstBreach = GetListErr(messlist1);

                foreach (string BreachString in LstBreach)
                {
                    // N is shared with the caller and with earlier calls for other types, so the
                    // ten table rows are a limit for the whole report, not for each type. Example:
                    // entering with N = 9 and three strings, the first string fills row 10 and the
                    // other two go to errpozn.
                    if (N < 10)   // значит есть возможность добавить запись в печатную форму
                    {
                        // N is raised before use, so rows are numbered 1 to 10 and N ends equal to
                        // the last filled row.
                        N += 1;

                        // Cell names are the foRow and fpRow prefixes plus the row number; the
                        // fpRow cell gets the rule text and the foRow cell gets the intervals.
                        Row2 = foRow + N.ToString();
                        Row1 = fpRow + N.ToString();

                        if (N <= 10)
                        {
                            // Fmt.TextKodByType gives the rule text for the type and LocCurr; the
                            // same text also starts the Offences entry.
                            rep.SetValue(fgSheet, Row1, femptystring, Fmt.TextKodByType(type, LocCurr));
                            rep.SetValue(fgSheet, Row2, femptystring, BreachString);

                            // Every string is added to Offences whether it lands in the table or
                            // in the overflow text, so Offences holds all violations of this type.
                            Offences.Add(Fmt.TextKodByType(type, LocCurr) + " - " + BreachString);

                            // For this one type only, column F of the current row is made
                            // read-only with a white background.
                            if (type == typeof(n_165_msg_NedolozeneRezimyCinnostiRidice))
                            {
                                rep.SetValue(fgSheet, "F" + N.ToString(), "ReadOnly", true);
                                rep.SetValue(fgSheet, "F" + N.ToString(), "BackColor", Color.White);
                            }

                        }
                    }
                    else  // если нарушений более 10, то уже ничего не печатаем внутри таблицы, а пишем в перечень
                    {
                        // Overflow entries are newline-terminated lines of rule text and
                        // intervals. They accumulate across calls through the ref parameter.
                        errpozn += Fmt.TextKodByType(type, LocCurr) + " :  " + BreachString + "\n";
                        Offences.Add(Fmt.TextKodByType(type, LocCurr) + " - " + BreachString);
                    }

                }
            }
        }

        /// <summary>
        /// Builds one string for each group of twelve messages. Example: 13 messages give two
        /// strings, the first with twelve intervals and the second with one; 12 messages give one
        /// string; an empty collection gives an empty list.
        /// </summary>
        public static List<string> GetListErr(AetrMessages mess)
        {
            List<string> Rep = new List<string>();
            string s = "";
            int Num = 0;
            int mod = 0;
            // i is one more than the number of intervals already in s. It starts at 1 so that the
            // twelfth message makes i equal to 12.
            int i = 1;

            string timeZoneString = string.Empty;
            string timeZoneStringEnd = string.Empty;

            foreach (AetrMessage msg in mess)
            {
                // ToLocalTime converts to the machine's time zone; a value of unspecified kind is
                // treated as UTC.
                DateTime timeZoneStart = msg.CAS_OD.ToLocalTime();

                // The Czech culture fixes the date and time pattern regardless of the machine's
                // own culture settings.
                timeZoneString = timeZoneStart.ToString(new CultureInfo("cs-CZ"));

                DateTime timeZoneEnd = msg.CAS_DO.ToLocalTime();

                timeZoneStringEnd = timeZoneEnd.ToString(new CultureInfo("cs-CZ"));

                // Each interval is local start, a dash, local end, a closing bracket and a space,
                // appended in message order to the current group string.
                s = s + timeZoneString + " - " + timeZoneStringEnd + "] ";

                // mod is zero exactly when i reaches 12. i is then reset to 0, and the increment
                // below brings it back to 1 for the next group.
                Math.DivRem(i, 12, out mod);

                if (mod == 0)
                {
                    i = 0;
                    Num += 1;
                    Rep.Add(s);
                    s = "";
                }

                i += 1;
            }

            // i equals 1 only when s is empty: either there were no messages or the last group
            // closed at exactly twelve. In both cases no empty string is added.
            if (i != 1)
            {
                Rep.Add(s);
            }

            return Rep;
        }

        //Возвращает наименование нормы документа по типу класса-Пакета ошибки
        public static string CbxNameByType(Type t, bbKONTROLARIDICI selctdriver)
        {
            // ДВР 561
            if (t == typeof(n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu) ||
                t == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin) || t == typeof(n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu)
                || t == typeof(n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
            {
                // The tests run in order and the first matching type decides the result. Moving a
                // test can therefore change the name returned for a type that appears in more than
                // one test. Several message types share one returned name.
                return _561_ProdlouzenaDobaRizeniViceNez2xVTydnu;
            }

            // ДВР 561
            if (t == typeof(n_561_msg_DobaRizeniDelsiJak10Hodin) ||
                t == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin) || t == typeof(n_AETR_msg_DobaRizeniDelsiJak10Hodin))
            {
                return _561_DobaRizeniDelsiJak10Hodin;
            }

            // ТДвР 561 ТОД ОД
            if (t == typeof(n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin) ||
                 (t == typeof(n_561_msg_DobaRizeniVTydnuViceNez56Hodin) ||
                  t == typeof(n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin)))
                return _561_DobaRizeniVTydnuViceNez56Hodin;

            // ТДвР 561 ТОД ОД
            if (t == typeof(n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin) || t == typeof(n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin)
                || t == typeof(n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
            {
                return _561_DobaRizeniVeDvouTydnechViceNez90Hodin;
            }

            // Пренос пересмот
            if (t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeni) ||
                t == typeof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni) || t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeni))
            {
                return _561_NedodrzeniPrestavkyVRizeni;
            }

            // Пренос новый
            if (t == typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna) ||
                t == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            {
                return _561_NedodrzeniPrestavkyVRizeniNepravidelna;
            }

            // ДО
            if (t == typeof(n_561_msg_DobaOdpocinkuPod9Hodin) ||
                t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin) ||
                t == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin)
                || t == typeof(n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna) ||
                t == typeof(n_561_2017_msg_NenalezenDenniOdpocinek24) || t == typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin))
            {
                return _561_DobaOdpocinkuPod9Hodin;
            }

            // ДО
            if (t == typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x)
                || t == typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            {
                return _561_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x;
            }

            // ДО
            if (t == typeof(n_561_msg_DobaOdpocinku30Pod9Hodin) || t == typeof(n_561_2017_msg_DobaOdpocinku30Pod9Hodin)
                || t == typeof(n_561_2017_msg_NenalezenDenniOdpocinek30)
                || t == typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin))
                return _561_DobaOdpocinku30Pod9Hodin;

            // Зам ТОД
            if (t == typeof(n_561_msg_DvaZkraceneTOD) ||
                t == typeof(n_561_msg_NenalezenaNahradaOdpocinku) ||
                t == typeof(n_561_2017_msg_NedostatecnaDobaTOD45) ||
                t == typeof(n_561_2017_msg_NenalezenaNahradaOdpocinku) || t == typeof(n_AETR_msg_DvaZkraceneTOD) ||
                t == typeof(n_AETR_msg_NenalezenaNahradaOdpocinku))
            {
                return _561_DvaZkraceneTOD;
            }

            // Тод превыш
            if (t == typeof(n_561_msg_PrekrocenaDobaMeziTOD) ||
                t == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD6) || t == typeof(n_AETR_msg_PrekrocenaDobaMeziTOD))
            {
                return _561_PrekrocenaDobaMeziTOD;
            }

            // Тод непррев
            if (t == typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna) ||
                t == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD12) ||
                t == typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna))
            {
                return _561_PrekrocenaDobaMeziTODnepravidelna;
            }

            // Тод ОБЩ.
            if (t == typeof(n_561_2017_msg_NedostatecnaDobaTOD69))
            {
                return _561_NedostatecnaDobaTOD69;
            }

            // Осад
            if (t == typeof(n_165_msg_NespravnyDruhCinnosti)||t==typeof(n_AETR_msg_NespravnyDruhCinnosti))
                return _561_NespravnyDruhCinnosti;

            // Осад
            if (t == typeof(n_561_msg_PorusenaOsadkaRizenim)||t==typeof(n_561_2017_msg_PorusenaOsadkaRizenim))
                return _561_PorusenaOsadkaRizenim;

            // Осад
            if (t == typeof(n_AETR_msg_PorusenaOsadkaRizenim) || t == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
                return _561_PoruseniOsadkaRizenim;

            // Блок Тахографа
            if (t == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
                return _561_NeinstalovanyNeaktivovanyTachograf;

            // Блок Тахографа
            if (t == typeof(n_165_msg_NespravneKalibrovanyTachograf) || t == typeof(n_165_msg_NespravneOpravenyTachograf)
                || t == typeof(n_165_msg_ChybejiciMontazniStitek) || t == typeof(n_165_msg_ChybejiciPlomby) ||
                t == typeof(n_165_msg_NeprovedenaDvouletaKontrola) || t == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
                return _561_NespravneKalibrovanyTachograf;

            if (t == typeof(n_165_msg_NebylPoskytnutVytisk))
                return _165_NebylPoskytnutVytisk;

            // Because the chain returns at the first match,
            // n_165_msg_PrilisDlouhoPoskozenyTachograf resolves here to article_7_1.
            if (t == typeof(n_165_msg_PrilisDlouhoPoskozenyTachograf))
                return article_7_1;

            if (t == typeof(n_165_msg_PouzitiNeschvalenehoVzoru)||t==typeof(n_AETR_msg_PouzitiNeschvalenehoVzoru))
                return _165_PouzitiNeschvalenehoVzoru;

            if (t == typeof(n_165_msg_NespravnyCasTachografu))
                return _609_NespravnyCasTachografu;

            if (t == typeof(n_165_msg_PrilisDlouhoPoskozenyTachograf))
                return _165_PrilisDlouhoPoskozenyTachograf;

            if (t == typeof(n_561_2017_msg_VekRidice))
                return _561_VekRidice;

            if (t == typeof(n_561_msg_NeprovedenRucniZapisAnalog) || t == typeof(n_561_2017_msg_NeprovedenRucniZapisAnalog))
                return _561_NeprovedenRucniZapisAnalog;

            if (t == typeof(n_561_msg_NeprovedenRucniZaznamDigi) || t == typeof(n_561_2017_msg_NeprovedenRucniZaznamDigi))
                return _561_NeprovedenRucniZaznamDigi;

            if (t == typeof(n_561_msg_DobaNaCesteJakoPrestavka) || t == typeof(n_561_2017_msg_DobaNaCesteJakoPrestavka))
                return _561_DobaNaCesteJakoPrestavka;

            if (t == typeof(n_561_msg_JizdaOutNeniJinePrace) || t == typeof(n_561_2017_msg_JizdaOutNeniJinePrace))
                return _561_JizdaOutNeniJinePrace;

            if (t == typeof(n_561_msg_ChybiRucneDuvodList) || t == typeof(n_561_2017_msg_ChybiRucneDuvodList))
                return _561_ChybiRucneDuvodList;

            if (t == typeof(n_561_msg_ChybiRucneDuvodVytisk) || t == typeof(n_561_2017_msg_ChybiRucneDuvodVytisk))
                return _561_ChybiRucneDuvodVytisk;

            if (t == typeof(n_561_msg_NepredlozeniZaznamuOPrestupku) || t == typeof(n_561_2017_msg_NepredlozeniZaznamuOPrestupku))
                return _561_NepredlozeniZaznamuOPrestupku;

            if (t == typeof(n_561_msg_NespravnyTyptachografu) || t == typeof(n_561_2017_msg_NespravnyTyptachografu))
                return _561_NespravnyTyptachografu;

            if (t == typeof(n_165_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju))
                return _165_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju;

            if (t == typeof(n_165_msg_VytiskyVeSpatnemStavu)||t==typeof(n_AETR_msg_VytiskyVeSpatnemStavu))
                return _165_VytiskyVeSpatnemStavu;

            if (t == typeof(n_165_msg_NepouzityZaznamovyList) || t == typeof(n_AETR_msg_NepouzityZaznamovyList))
                return _165_NepouzityZaznamovyList;

            if (t == typeof(n_165_msg_NeopravneneVyjmutiKarty)||t==typeof(n_AETR_msg_NeopravneneVyjmutiKarty))
                return _561_NeopravneneVyjmutiKarty;

            if (t == typeof(n_165_msg_ListPouzivanDeleJak24)||t==typeof(n_AETR_msg_ListPouzivanDeleJak24))
                return _165_ListPouzivanDeleJak24;

            if (t == typeof(n_165_msg_PouzitiPoskozenychZaznamovychListu)||t==typeof(n_AETR_msg_PouzitiPoskozenychZaznamovychListu))
                return _165_PouzitiPoskozenychZaznamovychListu;

            if (t == typeof(n_165_msg_NedoplnilZaznamyNaKartu) || t == typeof(n_165_msg_NedoplnilZaznamyNaList) || t == typeof(n_AETR_msg_NedoplnilZaznamyNaKartu))
                return _165_NedoplnilZaznamyNaKartu;

            if (t == typeof(n_165_msg_OsadkaNespravnyList)||t==typeof(n_AETR_msg_OsadkaNespravnyList))
                return _561_OsadkaNespravnyList;

            if (t == typeof(n_165_msg_NespravnyDruhCinnosti)||t==typeof(n_AETR_msg_NespravnyDruhCinnosti))
                return _561_NespravnyDruhCinnosti;

            if (t == typeof(n_165_msg_NespravneStredovePole) || t == typeof(n_165_msg_NebylyVlozenySymbolyZemi))
                return _561_NespravneStredovePole;

            if (t == typeof(n_165_msg_NebylVlozenSymbolZeme))
                return _165_NebylVlozenSymbolZeme;

            if (t == typeof(n_165_msg_NevyhotoveniVytisku)||t==typeof(n_AETR_msg_NevyhotoveniVytisku))
                return _165_NevyhotoveniVytisku;

            if (t == typeof(n_165_msg_ChybnyPocetListu) || t == typeof(n_165_msg_NepredlozenSpravnyPocetListyVytisku) || t == typeof(n_AETR_msg_NepredlozenSpravnyPocetListyVytisku))
                return _165_ChybnyPocetListu;

            if (t == typeof(n_165_msg_RizeniBezKartyRidice) || t == typeof(n_AETR_msg_RizeniBezKartyRidice))
                return _561_RizeniBezKartyRidice;

            if (t == typeof(n_165_msg_DruhyRidicChybneVlozeni) || t == typeof(n_AETR_msg_DruhyRidicChybneVlozeni))
                return _561_DruhyRidicChybneVlozeni;

            if (t == typeof(n_165_msg_RidicNezajistilFungovaniAPouziti)||t==typeof(n_AETR_msg_RidicNezajistilFungovaniAPouziti))
                return _561_RidicNezajistilFungovaniAPouziti;

            if (t == typeof(n_165_msg_NebylySymbolyZemi))
                return _561_NebylySymbolyZemi;

            if (t == typeof(n_165_msg_NebylVlozenSymbolZemeDigi))
                return _618_NebylVlozenSymbolZemeDigi;

            if (t == typeof(n_165_msg_PouzitiZnecistenePoskozeneKarty)||t==typeof(n_AETR_msg_PouzitiZnecistenePoskozeneKarty))
                return _561_PouzitiZnecistenePoskozeneKarty;

            if (t == typeof(n_165_msg_RidicMaViceKaret)||t==typeof(n_AETR_msg_RidicMaViceKaret))
                return _561_RidicMaViceKaret;

            if (t == typeof(n_165_msg_NeopravnenePouzitiKarty)||t==typeof(n_AETR_msg_NeopravnenePouzitiKarty))
                return _561_NeopravnenePouzitiKarty;

            if (t == typeof(n_165_msg_NepredlozenaKartaRidiceDigi))
                return _614_NepredlozenaKartaRidiceDigi;

            if (t == typeof(n_165_msg_NevymenenaKarta))
                return _165_NevymenenaKarta;

            if (t == typeof(n_165_msg_NeohlasenaZtrataKradez))
                return _165_NeohlasenaZtrataKradez;

            if (t == typeof(n_165_msg_NevracenaPoskozenaKarta))
                return _165_NevracenaPoskozenaKarta;

            if (t == typeof(n_165_msg_PouzitiFalesneKarty))
                return _165_PouzitiFalesneKarty;

            // Any type not matched above gets the same name that n_561_msg_PorusenaOsadkaRizenim
            // maps to.
            return _561_PorusenaOsadkaRizenim;
        }

        //обновить автоматическую обработку
        public static void UpdateAutFillCheck(bbReport rep, bbKONTROLARIDICI selectdriver, string[] items)
        {
            // Each item serves both as a report cell name and as a parameter key. A non-empty
            // parameter under "autfill" plus that key turns the cell dark orange with the
            // fmphasnodata value. Otherwise the cell turns yellow and shows the parameter stored
            // under the key itself.
            foreach (string row in items)
            {
                if (selectdriver.Params.GetString("autfill" + row) != string.Empty)
                {
                    rep.SetValue(row, femptystring, fmphasnodata);
                    rep.SetValue(row, "BackColor", Color.DarkOrange);
                }
                else
                {
                    rep.SetValue(row, "BackColor", Color.Yellow);
                    rep.SetValue(row, femptystring, selectdriver.Params.GetString(row));
                }
            }
        }

        //очистить автоматическую обработку
        public static void ClearAutoFillCheck(bbKONTROLARIDICI selectdriver, string[] items)
        {
            foreach (string row in items)
            {
                // Only the parameters named by the items are emptied. The "autfill"-prefixed keys
                // checked by UpdateAutFillCheck are left as they are, so a later
                // UpdateAutFillCheck still shows those cells dark orange.
                selectdriver.Params.SetString(row, "");
            }
        }


        /// <summary>
        /// Spells an integer in Russian words, three digits at a time from millions down to units.
        /// </summary>
        public class Vande
        {
            /// <summary>
            /// Highest group index: groups 2, 1 and 0 are millions, thousands and units. Any
            /// billions part of the value is dropped by the modulo in Vandaska.
            /// </summary>
            static int gradus = 2;
            /// <summary>
            /// Words for 0 to 100, indexed by value; index 0 is empty, so a zero group adds no
            /// words. Units use the forms одна and две, and the units group uses them too, so 21
            /// becomes двадцать одна.
            /// </summary>
            static string[] grasourceninyti = {
            "", "одна", "две", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять", "десять",
            "одиннадцать", "двенадцать", "тринадцать", "четырнадцать", "пятнадцать", "шестнадцать", "семнадцать",
            "восемнадцать", "девятнадцать", "двадцать", "двадцать одна", "двадцать две", "двадцать три",
            "двадцать четыре", "двадцать пять", "двадцать шесть", "двадцать семь", "двадцать восемь", "двадцать девять",
            "тридцать", "тридцать одна", "тридцать две", "тридцать три", "тридцать четыре", "тридцать пять", "тридцать шесть",
            "тридцать семь", "тридцать восемь", "тридцать девять", "сорок", "сорок одна", "сорок две", "сорок три",
            "сорок четыре", "сорок пять", "сорок шесть", "сорок семь", "сорок восемь", "сорок девять", "пятьдесят",
            "пятьдесят одна", "пятьдесят две", "пятьдесят три", "пятьдесят четыре", "пятьдесят пять", "пятьдесят шесть",
            "пятьдесят семь", "пятьдесят восемь", "пятьдесят девять", "шестьдесят", "шестьдесят одна", "шестьдесят две",
            "шестьдесят три", "шестьдесят четыре", "шестьдесят пять", "шестьдесят шесть", "шестьдесят семь",
            "шестьдесят восемь", "шестьдесят девять", "семьдесят", "семьдесят одна", "семьдесят две",
            "семьдесят три", "семьдесят четыре", "семьдесят пять", "семьдесят шесть", "семьдесят семь", "семьдесят восемь",
            "семьдесят девять", "восемьдесят", "восемьдесят одна", "восемьдесят две", "восемьдесят три",
            "восемьдесят четыре", "восемьдесят пять", "восемьдесят шесть", "восемьдесят семь", "восемьдесят восемь",
            "восемьдесят девять", "девяносто", "девяносто одна", "девяносто две", "девяносто три", "девяносто четыре",
            "девяносто пять", "девяносто шесть", "девяносто семь", "девяносто восемь", "девяносто девять", "сто"
        };

            /// <summary>
            /// Words for the hundreds digit, indexed by valPoint / 100. Index 0 is never read,
            /// because a zero hundreds digit is skipped.
            /// </summary>
            static string[] desatki = { "", "сто", "двести", "триста", "четыреста", "пятьсот", "шестьсот", "семьсот", "восемьсот", "девятьсот" };

            /// <summary>
            /// Returns masculine forms for 0, 1 and 2; every other value is built group by group.
            /// The result keeps the separator spaces, so 3 gives три followed by two spaces. A
            /// negative group makes the array index throw IndexOutOfRangeException, for example for
            /// -5.
            /// </summary>
            public static string Vandaska(int val)
            {
                switch (val)
                {
                    case 0:
                        return "ноль";
                    case 1:
                        return "один";
                    case 2:
                        return "два";
                    default:
                        StringBuilder res = new StringBuilder();
                        for (int i = gradus; i >= 0; i--)
                        {
                            // valPoint is the three-digit group at position i. Math.Pow returns a
                            // double, which is cast back to int, 1000000 for the millions group.
                            int valPoint = (val / (int)Math.Pow(1000, i)) % 1000;
                            if (valPoint / 100 > 0) res.Append(desatki[valPoint / 100]).Append(' ');
                            // Tens and units come from one lookup of valPoint % 100, so teens and
                            // round tens need no separate rule.
                            res.Append(grasourceninyti[valPoint % 100]);


                            // The scale word depends on the last two digits of the group. A tens
                            // digit of 1 or a last digit of 0 maps to 5, the plural form;
                            // otherwise the last digit decides. Example 2345: the thousands group
                            // 2 picks тысячи, and the units group 345 picks index 0, which is
                            // empty, giving две тысячи триста сорок пять. For 11000 the group 11
                            // picks тысяч.
                            if (valPoint > 0)
                                res.AppendFormat(" {0} ", GetTheEndingAsNoun((valPoint % 100 / 10 == 1 || valPoint % 10 == 0) ? 5 : valPoint % 10)[i]);
                        }


                        return res.ToString();
                }
            }

            /// <summary>
            /// Chooses the word forms by c: 1, 2 to 4, or anything else. The
            /// caller indexes the result by the group position i.
            /// </summary>
            static string[] GetTheEndingAsNoun(int c)
            {
                // c arrives from Vandaska in the range 1 to 9. Each array is indexed by group
                // position, with index 0 empty so the units group gets no scale word.
                switch (c)
                {
                    case 0:
                        return new string[] { "", "", "", "" };
                    case 1:
                        return new string[] { "", "тысяча", "миллион" };
                    case 2:
                    case 3:
                    case 4:
                        return new string[] { "", "тысячи", "миллиона" };
                    default:
                        return new string[] { "", "тысяч", "миллионов" };
                }
            }
        }
    }
}
