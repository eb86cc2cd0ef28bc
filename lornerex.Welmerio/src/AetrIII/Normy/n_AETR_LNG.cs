/*
 * Holds the Czech texts for the AETR checks as public static fields. Each field wraps a text
 * together with n_AETR_BaseCL.norma in a lornerex.App.bbL instance. Static initializers create all
 * instances when the class is first accessed, and nothing here computes or selects a message.
 * Fields prefixed n_AETR_msg_ carry violation texts, n_AETR_cmt_ fields carry remarks, and the
 * unprefixed norma and norma_nepravidelna carry general texts about the standard. The fields are
 * not readonly, so assigning one replaces that instance for every later reader.
 */
namespace lornerex.Welmerio.AetrIII.Normy;

//! Jazykova verze vysledku porovnani karty s normou
public static partial class n_AETR_LNG
{
    //! globální vystup pro textovou podobu normy AETR
    public static lornerex.App.bbL norma = new lornerex.App.bbL("Doba rizeni od nejvice 2x z 7 po sobě jdoucích kalendarníh dní je 90 hodin.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Rest-period texts. The thresholds a reader sees come only from the string literals, not from
    /// the field names.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_DobaDobaOdpocinkuMene9Hodin = new lornerex.App.bbL("Doba odpočinku po době rizení je kratší než 9 hodin.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_DobaOdpocinku30Pod9Hodin = new lornerex.App.bbL("Doba odpočinku v týdenní doba odpočinku je kratší než 45 hodin.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_DobaOdpocinkuPod11Hodin = new lornerex.App.bbL("Doba odpočinku je menší než dvakrát denní doba odpočinku. (nebo 24 hodin v případě složené doby odpočinku.)", n_AETR_BaseCL.norma);
    /// <summary>
    /// Two driving-time texts: one for driving over 10 hours, one for driving extended past 9
    /// hours.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_DobaRizeniDelsiJak10Hodin = new lornerex.App.bbL("Doba řízení překračuje 10 hodin.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin = new lornerex.App.bbL("Doba řízení je prodloužena na více než 9 hodin.", n_AETR_BaseCL.norma);
    /// <summary>
    /// The text names both accepted forms, one break of at least 45 minutes or three breaks of at
    /// least 15 minutes, so the message alone states the requirement.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_NedodrzeniPrestavkyVRizeni = new lornerex.App.bbL("Nebyla dodržena přestávka v řízení, přestávka musí být nejméně 45 minut nebo 3 přestávky po minimálně 15 minutách.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Crew texts, split into wrong occupancy or activity for the card type and wrong use of cards.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_PorusenaOsadkaPraci = new lornerex.App.bbL("Porušena osádka ve smyslu obsazení a činností dle druhu karty.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_PorusenaOsadkaRizenim = new lornerex.App.bbL("Porušena osádka z důvodu chybného použití karet.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_PredchoziTODNesplnujePodminkyNepravidelne = new lornerex.App.bbL("Předchozí denní doba odpočinku v neopakovaném cyklu nesplňuje podmínky pro výjimku pro 3 týdenní doba odpočinku.", n_AETR_BaseCL.norma);
    /// <summary>
    /// The interval text comes in two forms: a regular one with a 24-hour limit, and one after an
    /// irregular daily rest in a non-repeating cycle with a 17-hour limit. The field just before
    /// covers a previous daily rest that fails the exception conditions.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_PrekrocenaDobaMeziTOD = new lornerex.App.bbL("Doba mezi denní dobou odpočinku přesahuje 24 hodin.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna = new lornerex.App.bbL("Doba mezi denní dobou odpočinku přesahuje 17 hodin (po nepravidelné denní době odpočinku v neopakovaném cyklu).", n_AETR_BaseCL.norma);
    /// <summary>
    /// Texts counted over two consecutive weeks: reduced daily rest more than three times, and
    /// driving over 90 hours. The field after them gives the single-week limit of 56 hours.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x = new lornerex.App.bbL("Denní doba odpočinku zkrácená na méně než 11 hodin více než 3x ve 2 po sobě jdoucích týdnech.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin = new lornerex.App.bbL("Řidič překročil dobu řízení 90 hodin ve 2 po sobě jdoucích týdnech.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin = new lornerex.App.bbL("Řidič překročil týdennní dobu řízení 56 hodin.", n_AETR_BaseCL.norma);
    /// <summary>
    /// These three texts are short fragments, not full sentences like their neighbours.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_DvaZkraceneTOD = new lornerex.App.bbL("Po sobě jdoucí zkrácené tamge", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NenalezenaNahradaOdpocinku = new lornerex.App.bbL("Nenalezena náhrada za dobu odpočinku.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu = new lornerex.App.bbL("prodloužené doby řízení", n_AETR_BaseCL.norma);
    /// <summary>
    /// General text for irregular driving in a non-repeating cycle. A matching break text for
    /// irregular driving follows the remark fields.
    /// </summary>
    public static lornerex.App.bbL norma_nepravidelna = new lornerex.App.bbL("Nepravidelná doba řízení v neopakovaném cyklu.", n_AETR_BaseCL.norma);
    /// <summary>
    /// The cmt fields hold remarks, not violations. The second records that the inspector added
    /// some data by hand from tachograph printouts.
    /// </summary>
    public static lornerex.App.bbL n_AETR_cmt_CistyStit = new lornerex.App.bbL("Tato čitečka je určena pouze pro profesionální řidiče.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_cmt_RozhodnutiKontrolora = new lornerex.App.bbL("Některá data potřebná pro kontrolu byly kontrolorem doplněna ručně na základě tachografických výtisků.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna = new lornerex.App.bbL("Přestávka v řízení v nepravidelné době řízení.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Printout and record-sheet texts: wrong number of sheets and printouts not made. Sheet use
    /// beyond 24 hours and missing manual records follow further down.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_NepredlozenSpravnyPocetListyVytisku = new lornerex.App.bbL("Nepředložen správný počet listů výtisku(ů).", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NevyhotoveniVytisku = new lornerex.App.bbL("Nevyhotovení výtisků.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Only this text has embedded newlines. They separate a heading from a numbered list of five
    /// possible causes, so it appears as several lines wherever line breaks are kept.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_NespravnyDruhCinnosti = new lornerex.App.bbL("Nesprávný druh činnosti.\n\nMůže se jednat o některou z následujících chyb:\n1. Osádka rychloběžkového tachografu v jednočlenné posádce má zapnutou kartu v režimu 'Druhý řidič'.\n2. Osádka digitálního tachografu má o 'kosočtverec' kratší dobu řízení, než co naznačuje záznam tachografického výtisku.\n3. Osádka digitálního tachografu má zbytečné nestandardní činnosti.\n4. Osádka digitálního tachografu má nestandardní činnosti bezprostředně nad sebou.\n5. Osádka digitálního tachografu má nestandardní činnost v režimu 'Druhý řidič' Nejedná se o chybu pokud je vozidlo vybaveno digitálním tachografem v režimu 'režimu Krajské licence' nebo 'režimu Souměstské licence' a u tohoto vozidla je karta režimu 'Druhý řidič' zapsána pouze po část druhého řidiče.\n", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_OsadkaNespravnyList = new lornerex.App.bbL("Osádka byla v lednu používána ověřeným listem po dobu delší než 24 hod.", n_AETR_BaseCL.norma);
    /// <summary>
    /// The text says a penalty applies at five or more such errors. No count is checked here.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_DruhyRidicChybneVlozeni = new lornerex.App.bbL("Druhý řidič nebo spolující řidič tachografického listu vyplněný jako jediný řidič tachografického listu. (Pokuta u 5 nebo více chyb.)", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NedoplnilZaznamyNaKartu = new lornerex.App.bbL("Řidič nedoplnil záznamy o druzích činností vyňaté z paměti BĚHEM práce.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_PouzitiPoskozenychZaznamovychListu = new lornerex.App.bbL("Z důvodu špatného používání nebo poškození je minimální papírový zásoba nedostatečná.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Card texts: a dirty or damaged card, removal during driving in single-driver mode, and
    /// unauthorized removal during driving are each separate fields.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_PouzitiZnecistenePoskozeneKarty = new lornerex.App.bbL("Špatně čitelná karta - je znečištěna nebo poškozena.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_ListPouzivanDeleJak24 = new lornerex.App.bbL("Používání výtisku po čas delší než 24 hodin.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NepouzityZaznamovyList = new lornerex.App.bbL("Nepoužívání ručních záznamů.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NeopravneneVyjmutiKarty = new lornerex.App.bbL("Vyjmutí karty v průběhu jízdy v režimu jednoho řidiče.", n_AETR_BaseCL.norma);
    /// <summary>
    /// The legal reference is part of the string itself, so it travels with the message wherever
    /// the text is shown.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_RizeniBezKartyRidice = new lornerex.App.bbL("Porušení první věty 1. odstavce 10. článku nařízení č. 561/2006 v platném znění (nepřetržité řízení bez karty incl. pokutové pásmo).", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_VytiskyVeSpatnemStavu = new lornerex.App.bbL("Vytisky ve špatném stavu.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_PouzitiNeschvalenehoVzoru = new lornerex.App.bbL("Používání výtisků nebo spotřebního materiálu neschváleného vzoru.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NeopravnenePouzitiKarty = new lornerex.App.bbL("Neoprávněné vyjmutí karty řidičem v průběhu jízdy.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Multiple cards and an unverifiable digital card are separate texts. The second points the
    /// reader to the note on the inspection result.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_RidicMaViceKaret = new lornerex.App.bbL("Řidič používá více karet.", n_AETR_BaseCL.norma);
    public static lornerex.App.bbL n_AETR_msg_NepredlozenaKartaRidiceDigi = new lornerex.App.bbL("Kontrolor nebyl schopen ověřit porušení viz poznámka k výsledku kontroly.", n_AETR_BaseCL.norma);
    /// <summary>
    /// One string joins two legal references, so this single field reports both.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_RidicNezajistilFungovaniAPouziti = new lornerex.App.bbL("Porušení první a druhé věty 1. odstavce 10. článku nařízení č. 561/2006 v platném znění (nezajištění fungovaní tachografu incl. pokutové pásmo). Porušení pokutového pásma § 6a odst. 2 písm. a) bod 8. zákona 111/1994 Sb., v platném znění.", n_AETR_BaseCL.norma);
    /// <summary>
    /// Carrier-side text. Like every field in this class, it passes n_AETR_BaseCL.norma as the
    /// second constructor argument.
    /// </summary>
    public static lornerex.App.bbL n_AETR_msg_DopravceNepredlozilPozadovaneZaznamy = new lornerex.App.bbL("Nepředložení záznamů dopravcem", n_AETR_BaseCL.norma);

}
