/*
 * Holds the Czech display text for each log action code, one bbL field per action, which
 * bbLOG.KODToString returns. Each text is paired with an empty second argument. The fields are
 * listed alphabetically by name rather than in the order of the codes.
 */
using lornerex.App;

namespace lornerex.Welmerio.Objects;

public static class bbLOG_LNG
{
    /// <summary>
    /// Returned for code UNLP (K_OdemceniKontroly); together with strUzamceniKontroly for LOCP it
    /// forms the unlock and lock pair.
    /// </summary>
    public static bbL strOdemceniKontroly = new bbL("Odemknutí kartičky", "");
    public static bbL strOdhlaseniUzivatele = new bbL("Odhlášení uživatele", "");
    /// <summary>
    /// Returned for code DELC, whose constant name covers both card data and vehicle data.
    /// </summary>
    public static bbL strOdstraneniDatKartyNeboVozidla = new bbL("Odstranění dat karty nebo vozidla", "");
    public static bbL strOdstraneniDatRidice = new bbL("Odstranění dat řidiče", "");
    public static bbL strOdstraneniDokladu = new bbL("Odstranění dokladu", "");
    public static bbL strOdstraneniFirmy = new bbL("Odstranění firmy", "");
    public static bbL strOdstraneniKontroly = new bbL("Odstranění kontroly", "");
    public static bbL strOdstraneniRidice = new bbL("Odstranění řidiče", "");
    public static bbL strOdstraneniVozidla = new bbL("Odstranění vozidla", "");
    public static bbL strOpravaDokladu = new bbL("Oprava dokladu", "");
    public static bbL strOpravaFirmy = new bbL("Oprava firmy", "");
    public static bbL strOpravaKontroly = new bbL("Oprava kontroly", "");
    public static bbL strOpravaKotoucku = new bbL("Oprava kotoučku", "");
    public static bbL strOpravaRidice = new bbL("Oprava řidiče", "");
    public static bbL strOpravaRucnihoZapisu = new bbL("Oprava ručního zápisu", "");
    public static bbL strOpravaVozidla = new bbL("Oprava vozidla", "");
    /// <summary>
    /// Returned for LOGIN, and strOdhlaseniUzivatele above is returned for LOGOUT.
    /// </summary>
    public static bbL strPrihlaseniUzivatele = new bbL("Přihlášení uživatele", "");
    public static bbL strSlouceniRidice = new bbL("Sloučení řidičů", "");
    public static bbL strSlouceniVozidla = new bbL("Sloučení vozidel", "");
    /// <summary>
    /// Returned for SYT, and the next field is returned for SYF.
    /// </summary>
    public static bbL strSynchronizaceNaServer = new bbL("Synchronizace na server", "");
    public static bbL strSynchronizaceZeServeru = new bbL("Synchronizace ze serveru", "");
    public static bbL strUlozeniDatVozidla = new bbL("Uložení dat vozidla", "");
    public static bbL strUlozeniDokladu = new bbL("Uložení dokladu", "");
    public static bbL strUlozeniFirmy = new bbL("Uložení firmy", "");
    public static bbL strUlozeniKarty = new bbL("Uložení karty", "");
    public static bbL strUlozeniKontroly = new bbL("Uložení kontroly", "");
    public static bbL strUlozeniKotoucku = new bbL("Uložení kotoučku", "");
    public static bbL strUlozeniRidice = new bbL("Uložení řidiče", "");
    public static bbL strUlozeniRucnihoZapisu = new bbL("Uložení ručního zápisu", "");
    public static bbL strUlozeniVozidla = new bbL("Uložení vozidla", "");
    public static bbL strUzamceniKontroly = new bbL("Uzamčení kartičky", "");
}
