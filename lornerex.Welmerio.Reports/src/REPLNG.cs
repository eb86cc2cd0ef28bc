/*
 * Fills a flat table of public static bbL fields for the report code. Each field is set once,
 * during type initialization, and callers then read it directly, since there are no methods. Each
 * initializer evaluates its first a.bm call, then a.bm.췧춚(), and passes both results to the bbL
 * constructor. The only shared state is the set of static fields, which any code can read or
 * overwrite. Because no initializer reads a REPLNG field, the entries do not depend on one
 * another, only on what a.bm returns at that moment.
 */
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Static table of bbL labels for the report screens and printouts. Every entry is built by a
  /// field initializer that makes two a.bm calls. C# runs these initializers in textual order when
  /// the type is initialized. If any of those calls throws, the type initializer fails, and every
  /// later access to any REPLNG member throws TypeInitializationException, not just the broken
  /// entry. The fields are not readonly, so assigning one replaces that label for every reader of
  /// REPLNG.
  /// </summary>
  public static partial class REPLNG
  {
    /// <summary>
    /// The second argument is the same a.bm.췧춚() call for every entry in the class; only the first
    /// call tells the labels apart. The Region_ entries each use a different first call.
    /// </summary>
    public static bbL Region_AN = new bbL(a.bm.췭췳(), a.bm.췧춚());
    /// <summary>
    /// C# evaluates constructor arguments left to right, so in each of these lines the distinct
    /// first call runs before the shared a.bm.췧춚() call.
    /// </summary>
    public static bbL Region_AR = new bbL(a.bm.췭춫(), a.bm.췧춚());
    public static bbL Region_AST = new bbL(a.bm.췭츅(), a.bm.췧춚());
    /// <summary>
    /// Region_C, Region_CAT, Region_CL, Region_CM and Region_CV start with the same letter, but
    /// each passes a different first call, so a shared name prefix does not mean shared text.
    /// </summary>
    public static bbL Region_C = new bbL(a.bm.췭춌(), a.bm.췧춚());
    public static bbL Region_CAT = new bbL(a.bm.췭췥(), a.bm.췧춚());
    public static bbL Region_CL = new bbL(a.bm.췭춺(), a.bm.췧춚());
    public static bbL Region_CM = new bbL(a.bm.췭췖(), a.bm.췧춚());
    public static bbL Region_CV = new bbL(a.bm.췭췰(), a.bm.췧춚());
    /// <summary>
    /// Region_EXT follows the same pattern. Each line runs new bbL separately, so assigning to one
    /// Region_ field at run time leaves every other Region_ field unchanged.
    /// </summary>
    public static bbL Region_EXT = new bbL(a.bm.췭췎(), a.bm.췧춚());
    public static bbL Region_G = new bbL(a.bm.췭춻(), a.bm.췧춚());
    public static bbL Region_IB = new bbL(a.bm.췭췊(), a.bm.췧춚());
    public static bbL Region_IC = new bbL(a.bm.췭춳(), a.bm.췧춚());
    public static bbL Region_LR = new bbL(a.bm.췭췇(), a.bm.췧춚());
    public static bbL Region_M = new bbL(a.bm.췭춴(), a.bm.췧춚());
    public static bbL Region_MU = new bbL(a.bm.췭췆(), a.bm.췧춚());
    public static bbL Region_NA = new bbL(a.bm.췭췗(), a.bm.췧춚());
    /// <summary>
    /// A new region entry inserted here would run its a.bm calls after Region_PV's and before
    /// GRP_aktivity's, because initializers run in the order they appear in the file.
    /// </summary>
    public static bbL Region_PV = new bbL(a.bm.췭췱(), a.bm.췧춚());

    /// <summary>
    /// Group labels. Several of them share a key with report or caption entries further down, as
    /// noted at each of those entries.
    /// </summary>
    public static bbL GRP_aktivity = new bbL(a.bm.췭췏(), a.bm.췧춚());
    /// <summary>
    /// HeadTable sits among the group entries, but its first call, a.bm.췭축(), is not used by any
    /// other field in this class.
    /// </summary>
    public static bbL HeadTable = new bbL(a.bm.췭축(), a.bm.췧춚());
    /// <summary>
    /// GRP_jeden_ridic passes a.bm.췭췔(), a different call from those of GRP_Driver and
    /// GRP_AllDrivers, so it is not tied to either of them.
    /// </summary>
    public static bbL GRP_jeden_ridic = new bbL(a.bm.췭췔(), a.bm.췧춚());
    /// <summary>
    /// GRP_AllDrivers and grpvsichniridici share the first argument a.bm.췭춽().
    /// </summary>
    public static bbL GRP_AllDrivers = new bbL(a.bm.췭춽(), a.bm.췧춚());
    /// <summary>
    /// GRP_Car and strvozidlo share the first argument a.bm.췭췭().
    /// </summary>
    public static bbL GRP_Car = new bbL(a.bm.췭췭(), a.bm.췧춚());
    /// <summary>
    /// GRP_Car_Digi passes a.bm.췭춶(), not the a.bm.췭췭() call shared by GRP_Car and strvozidlo, so
    /// changing that shared key leaves this entry unchanged.
    /// </summary>
    public static bbL GRP_Car_Digi = new bbL(a.bm.췭춶(), a.bm.췧춚());
    /// <summary>
    /// GRP_Driver and strridic share the first argument a.bm.췭춣().
    /// </summary>
    public static bbL GRP_Driver = new bbL(a.bm.췭춣(), a.bm.췧춚());
    /// <summary>
    /// GRP_Driver_calendar and the GRP_Driver_Digi entry below it each have their own first call,
    /// separate from GRP_Driver's a.bm.췭춣().
    /// </summary>
    public static bbL GRP_Driver_calendar = new bbL(a.bm.췭춤(), a.bm.췧춚());
    public static bbL GRP_Driver_Digi = new bbL(a.bm.췭춆(), a.bm.췧춚());
    /// <summary>
    /// GRP_Err is built from the same first call as GRP_aktivity, a.bm.췭췏(). The two entries cannot
    /// differ unless one gets its own key.
    /// </summary>
    public static bbL GRP_Err = new bbL(a.bm.췭췏(), a.bm.췧춚());
    /// <summary>
    /// GRP_Mass and GRP_Summary each use a first call of their own, so nothing links them to the
    /// other group entries.
    /// </summary>
    public static bbL GRP_Mass = new bbL(a.bm.췭춡(), a.bm.췧춚());
    public static bbL GRP_Summary = new bbL(a.bm.췭췽(), a.bm.췧춚());
    /// <summary>
    /// GRP_AllCars and grpvsechnavozidla share the first argument a.bm.췭췡().
    /// </summary>
    public static bbL GRP_AllCars = new bbL(a.bm.췭췡(), a.bm.췧춚());
    /// <summary>
    /// GRP_Cars uses a.bm.췭췄(), not a.bm.췭췡(), so it does not follow GRP_AllCars or
    /// grpvsechnavozidla.
    /// </summary>
    public static bbL GRP_Cars = new bbL(a.bm.췭췄(), a.bm.췧춚());
    /// <summary>
    /// In the same way, GRP_Drivers uses a.bm.췭춷(), so it stays separate from the a.bm.췭춽() pair
    /// formed by GRP_AllDrivers and grpvsichniridici.
    /// </summary>
    public static bbL GRP_Drivers = new bbL(a.bm.췭춷(), a.bm.췧춚());
    /// <summary>
    /// GRP_Exportdat and GRP_Extra have separate first calls. Reordering these lines changes only
    /// the order in which their a.bm calls run during initialization.
    /// </summary>
    public static bbL GRP_Exportdat = new bbL(a.bm.췭췹(), a.bm.췧춚());
    public static bbL GRP_Extra = new bbL(a.bm.췭춖(), a.bm.췧춚());
    /// <summary>
    /// LOC_vykazy_ridice has a LOC_ prefix rather than GRP_, but it is built exactly like its
    /// neighbours, from a.bm.췭췟() and the shared second call.
    /// </summary>
    public static bbL LOC_vykazy_ridice = new bbL(a.bm.췭췟(), a.bm.췧춚());

    /// <summary>
    /// Report-name entries. The numeric part of a field name does not select anything here; only
    /// the a.bm call passed as the first argument decides which key an entry is built from.
    /// </summary>
    public static bbL r001 = new bbL(a.bm.췭췑(), a.bm.췧춚());
    /// <summary>
    /// r002 and r002PDNight share a number in their names but pass different first calls, a.bm.췭춎()
    /// and a.bm.췭췌(), so they are separate entries.
    /// </summary>
    public static bbL r002 = new bbL(a.bm.췭춎(), a.bm.췧춚());
    public static bbL r002PDNight = new bbL(a.bm.췭췌(), a.bm.췧춚());
    /// <summary>
    /// The first call of r003, a.bm.췭춚(), is a different member from the shared second call
    /// a.bm.췧춚(). The two names differ only in their first character.
    /// </summary>
    public static bbL r003 = new bbL(a.bm.췭춚(), a.bm.췧춚());
    public static bbL r004 = new bbL(a.bm.췭츄(), a.bm.췧춚());
    public static bbL r005 = new bbL(a.bm.췭췢(), a.bm.췧춚());
    public static bbL r006 = new bbL(a.bm.췭췶(), a.bm.췧춚());
    /// <summary>
    /// r007 and str907aktivityridice share the first argument a.bm.췭춼().
    /// </summary>
    public static bbL r007 = new bbL(a.bm.췭춼(), a.bm.췧춚());
    public static bbL r009 = new bbL(a.bm.췭췸(), a.bm.췧춚());
    public static bbL r010 = new bbL(a.bm.췭춥(), a.bm.췧춚());
    public static bbL r011 = new bbL(a.bm.췭췿(), a.bm.췧춚());
    public static bbL r012 = new bbL(a.bm.췭춟(), a.bm.췧춚());
    /// <summary>
    /// r012AllPDNocSvatek does not reuse r012's call. It has a.bm.췭췞() of its own.
    /// </summary>
    public static bbL r012AllPDNocSvatek = new bbL(a.bm.췭췞(), a.bm.췧춚());
    public static bbL r013 = new bbL(a.bm.췭췯(), a.bm.췧춚());
    /// <summary>
    /// r014 and str906vyhodnoceninorem share the first argument a.bm.췭출().
    /// </summary>
    public static bbL r014 = new bbL(a.bm.췭출(), a.bm.췧춚());
    public static bbL r016 = new bbL(a.bm.췭췁(), a.bm.췧춚());
    /// <summary>
    /// r0161 is a field name of its own, not a variant of r016. It passes a.bm.췭춨(), while r016
    /// passes a.bm.췭췁().
    /// </summary>
    public static bbL r0161 = new bbL(a.bm.췭춨(), a.bm.췧춚());
    public static bbL r017 = new bbL(a.bm.췭츀(), a.bm.췧춚());
    /// <summary>
    /// r017AllPDNight, r018AllPD and r018 each have their own first call. r018AllPD is set up
    /// before r018 because file order, not name order, controls initialization.
    /// </summary>
    public static bbL r017AllPDNight = new bbL(a.bm.췭췠(), a.bm.췧춚());
    public static bbL r018AllPD = new bbL(a.bm.췭춇(), a.bm.췧춚());
    public static bbL r018 = new bbL(a.bm.췭췚(), a.bm.췧춚());
    public static bbL r020 = new bbL(a.bm.췭춮(), a.bm.췧춚());
    /// <summary>
    /// r021AllPDWP and r026AllPDWPDetail, further down, use different calls, a.bm.췭춾() and
    /// a.bm.췭췲(), despite the similar names.
    /// </summary>
    public static bbL r021AllPDWP = new bbL(a.bm.췭춾(), a.bm.췧춚());
    /// <summary>
    /// r022 and r923VYHSTR share the first argument a.bm.췭춛().
    /// </summary>
    public static bbL r022 = new bbL(a.bm.췭춛(), a.bm.췧춚());
    /// <summary>
    /// r023 uses a.bm.췭츂(), unlike r023DataLoad on the next entry, so r023 does not move with the
    /// DataLoad group.
    /// </summary>
    public static bbL r023 = new bbL(a.bm.췭츂(), a.bm.췧춚());
    /// <summary>
    /// r023DataLoad, r941DataLoad and r980DataLoad all pass a.bm.췭췒() as the first argument.
    /// Changing what that key yields changes all three, and giving one of them separate text needs
    /// a new key call.
    /// </summary>
    public static bbL r023DataLoad = new bbL(a.bm.췭췒(), a.bm.췧춚());
    /// <summary>
    /// r025, str937smeny, r943 and r954PlaceCardCar share the first argument a.bm.췭춊(). Four labels
    /// move together if that key changes.
    /// </summary>
    public static bbL r025 = new bbL(a.bm.췭춊(), a.bm.췧춚());
    public static bbL r026AllPDWPDetail = new bbL(a.bm.췭췲(), a.bm.췧춚());
    /// <summary>
    /// r028DriverUseCar and r952DVehiclesUsed share the first argument a.bm.췭춈().
    /// </summary>
    public static bbL r028DriverUseCar = new bbL(a.bm.췭춈(), a.bm.췧춚());
    /// <summary>
    /// r031, r032 and r033 each pass a first call that no other entry in this class shares.
    /// </summary>
    public static bbL r031 = new bbL(a.bm.췭춑(), a.bm.췧춚());
    public static bbL r032 = new bbL(a.bm.췭춞(), a.bm.췧춚());
    public static bbL r033 = new bbL(a.bm.췭충(), a.bm.췧춚());
    /// <summary>
    /// r034 and str934dobaneznama both pass a.bm.춌춧() as the first argument.
    /// </summary>
    public static bbL r034 = new bbL(a.bm.춌춧(), a.bm.췧춚());
    /// <summary>
    /// r036 and r955CarUse share the first argument a.bm.췭췐().
    /// </summary>
    public static bbL r036 = new bbL(a.bm.췭췐(), a.bm.췧춚());
    /// <summary>
    /// r040 through r051WPState follow the usual pattern, one first call per field, with no repeats
    /// among them.
    /// </summary>
    public static bbL r040 = new bbL(a.bm.췭춿(), a.bm.췧춚());
    public static bbL r041 = new bbL(a.bm.췭춋(), a.bm.췧춚());
    public static bbL r042DownloadLast = new bbL(a.bm.췭췀(), a.bm.췧춚());
    public static bbL r044PDCZ = new bbL(a.bm.췭춦(), a.bm.췧춚());
    public static bbL r045AllPDCZ = new bbL(a.bm.췭췂(), a.bm.췧춚());
    public static bbL r046AllUseCards = new bbL(a.bm.췭췝(), a.bm.췧춚());
    public static bbL r047StateDPD = new bbL(a.bm.췭췘(), a.bm.췧춚());
    /// <summary>
    /// r048MinDiet, r048StateTrip and r048NoMinsazba share the r048 part of their names, but they
    /// use three different calls, a.bm.췭춲(), a.bm.췭춯() and a.bm.췭췉().
    /// </summary>
    public static bbL r048MinDiet = new bbL(a.bm.췭춲(), a.bm.췧춚());
    public static bbL r048StateTrip = new bbL(a.bm.췭춯(), a.bm.췧춚());
    public static bbL r048NoMinsazba = new bbL(a.bm.췭췉(), a.bm.췧춚());
    public static bbL r049StateBorder = new bbL(a.bm.췭췻(), a.bm.췧춚());
    /// <summary>
    /// r050DUseCarForeign uses a.bm.췭춠(), which differs from the calls of r817VUseCardForeign and
    /// r052VUseCardForeign further down.
    /// </summary>
    public static bbL r050DUseCarForeign = new bbL(a.bm.췭춠(), a.bm.췧춚());
    public static bbL r051WPState = new bbL(a.bm.췭춏(), a.bm.췧춚());
    /// <summary>
    /// r070 and str950SM share the first argument a.bm.췭춱().
    /// </summary>
    public static bbL r070 = new bbL(a.bm.췭춱(), a.bm.췧춚());
    /// <summary>
    /// r091WorkCalendary is separate from GRP_Driver_calendar. The two pass a.bm.췭췕() and
    /// a.bm.췭춤().
    /// </summary>
    public static bbL r091WorkCalendary = new bbL(a.bm.췭췕(), a.bm.췧춚());
    public static bbL r101 = new bbL(a.bm.췭췵(), a.bm.췧춚());
    public static bbL r150TLchecknorms = new bbL(a.bm.췭춹(), a.bm.췧춚());
    public static bbL r151 = new bbL(a.bm.췭춒(), a.bm.췧춚());
    /// <summary>
    /// r153DriversPD through r158DriversErrStat each have their own first call, so one of them can
    /// change without touching the others.
    /// </summary>
    public static bbL r153DriversPD = new bbL(a.bm.췭춘(), a.bm.췧춚());
    public static bbL r155DriversUNK = new bbL(a.bm.췭춐(), a.bm.췧춚());
    public static bbL r156DriversPDWP = new bbL(a.bm.췭춵(), a.bm.췧춚());
    public static bbL r157AllUNKAct = new bbL(a.bm.췭츃(), a.bm.췧춚());
    public static bbL r158DriversErrStat = new bbL(a.bm.췭췷(), a.bm.췧춚());
    /// <summary>
    /// r300CardDataLoad uses a.bm.췭췮(), not the a.bm.췭췒() call of the DataLoad trio.
    /// r350CarDataLoad, r814DataLoadCars and r183CarsDataLoadCar are likewise separate.
    /// </summary>
    public static bbL r300CardDataLoad = new bbL(a.bm.췭췮(), a.bm.췧춚());
    public static bbL r601KCard = new bbL(a.bm.췭췦(), a.bm.췧춚());
    /// <summary>
    /// r919ImagesD and r919ImagesDNote pass a.bm.췭춝() and a.bm.췭춢(), so the note entry has its own
    /// text source.
    /// </summary>
    public static bbL r919ImagesD = new bbL(a.bm.췭춝(), a.bm.췧춚());
    public static bbL r919ImagesDNote = new bbL(a.bm.췭춢(), a.bm.췧춚());
    /// <summary>
    /// r923Caption has its own call. The r923VYHSTR entry after it runs a.bm.췭춛() a second time,
    /// after r022 has already done so earlier in initialization.
    /// </summary>
    public static bbL r923Caption = new bbL(a.bm.췭춍(), a.bm.췧춚());
    public static bbL r923VYHSTR = new bbL(a.bm.췭춛(), a.bm.췧춚());
    /// <summary>
    /// r930PD, r931PDW and r932PDM do not reuse the calls of str930podrobnyvykonpraceridice,
    /// str931vykonpracetydne and str932vykonpracemesicne. Each of those six has its own first call.
    /// </summary>
    public static bbL r930PD = new bbL(a.bm.췭췣(), a.bm.췧춚());
    public static bbL r931PDW = new bbL(a.bm.췭췩(), a.bm.췧춚());
    public static bbL r932PDM = new bbL(a.bm.췭췴(), a.bm.췧춚());
    /// <summary>
    /// The r941_ entries each pass a separate first call, except r941_doba_neznama, whose call is
    /// repeated by UNK.
    /// </summary>
    public static bbL r941_datazvozidla = new bbL(a.bm.췭췫(), a.bm.췧춚());
    /// <summary>
    /// r941_doba_neznama and UNK share the first argument a.bm.췭췋().
    /// </summary>
    public static bbL r941_doba_neznama = new bbL(a.bm.췭췋(), a.bm.췧춚());
    public static bbL r941_doklad = new bbL(a.bm.췭췅(), a.bm.췧춚());
    public static bbL r941_kartaridice = new bbL(a.bm.췭췺(), a.bm.췧춚());
    public static bbL r941_kolecko = new bbL(a.bm.췭춓(), a.bm.췧춚());
    public static bbL r941_zadnadata = new bbL(a.bm.췭췼(), a.bm.췧춚());
    public static bbL r941_rucne = new bbL(a.bm.췭췈(), a.bm.췧춚());
    /// <summary>
    /// r947CarDriveNoCard uses a.bm.춌충(), while the similarly named r812CarsDriveNoCard uses
    /// a.bm.춶춹(), so the two are separate.
    /// </summary>
    public static bbL r947CarDriveNoCard = new bbL(a.bm.춌충(), a.bm.췧춚());
    /// <summary>
    /// r950PDWP has its own call, a.bm.췭췙(). Of the other 950 names, str950SM shares r070's call
    /// and caption950SM has a third, separate one.
    /// </summary>
    public static bbL r950PDWP = new bbL(a.bm.췭췙(), a.bm.췧춚());
    /// <summary>
    /// r955CarUse is the second user of a.bm.췭췐(), so it is initialized with the same first value
    /// source as r036, which was set up earlier.
    /// </summary>
    public static bbL r955CarUse = new bbL(a.bm.췭췐(), a.bm.췧춚());
    public static bbL r964CarSpecificCondition = new bbL(a.bm.췭춸(), a.bm.췧춚());
    /// <summary>
    /// r1022CardGPSPlace and r355CarGPSPlace use a.bm.췭춪() and a.bm.춶춨(), so the card and car GPS
    /// entries are separate.
    /// </summary>
    public static bbL r1022CardGPSPlace = new bbL(a.bm.췭춪(), a.bm.췧춚());
    /// <summary>
    /// The r9xx entries each have their own first call. r9xxnocurrency, for instance, does not
    /// share a.bm.췭춉() with initMena.
    /// </summary>
    public static bbL r9xxnocar = new bbL(a.bm.췭췃(), a.bm.췧춚());
    public static bbL r9xxnocheck = new bbL(a.bm.췭취(), a.bm.췧춚());
    public static bbL r9xxnocurrency = new bbL(a.bm.췭춉(), a.bm.췧춚());
    public static bbL r9xxnodriver = new bbL(a.bm.췭췬(), a.bm.췧춚());
    public static bbL r9xxnouser = new bbL(a.bm.췭춬(), a.bm.췧춚());
    /// <summary>
    /// strdigital and tachdigi share the first argument a.bm.췭춰().
    /// </summary>
    public static bbL strdigital = new bbL(a.bm.췭춰(), a.bm.췧춚());
    /// <summary>
    /// strLOCAL and strUTC are separate from strLOCALtime and strUTCtime further down. The four
    /// fields use four different first calls.
    /// </summary>
    public static bbL strLOCAL = new bbL(a.bm.췭췤(), a.bm.췧춚());
    public static bbL strUTC = new bbL(a.bm.췭춗(), a.bm.췧춚());

    /// <summary>
    /// OK and strbutok share the first argument a.bm.췧췸().
    /// </summary>
    public static bbL OK = new bbL(a.bm.췧췸(), a.bm.췧춚());
    /// <summary>
    /// nenalezen uses a.bm.췭추(), while nenalezenasmena uses a.bm.춣췠(), so they do not move
    /// together.
    /// </summary>
    public static bbL nenalezen = new bbL(a.bm.췭추(), a.bm.췧춚());
    /// <summary>
    /// The field name strHromadnýTisk contains a non-ASCII letter, which C# allows in identifiers.
    /// Any code that uses it has to spell it the same way.
    /// </summary>
    public static bbL strHromadnýTisk = new bbL(a.bm.췭츁(), a.bm.췧춚());
    public static bbL strdobaodpocinkuzkracena = new bbL(a.bm.췭췪(), a.bm.췧춚());
    public static bbL strdobarizeniprekrocena = new bbL(a.bm.췭춭(), a.bm.췧춚());
    public static bbL strkoneckontrolobdobi = new bbL(a.bm.췭춙(), a.bm.췧춚());
    /// <summary>
    /// strOutBegin, strOutEnd, strOUT and OUT use four different first calls, so none of them
    /// follows another.
    /// </summary>
    public static bbL strOutBegin = new bbL(a.bm.췭췛(), a.bm.췧춚());
    public static bbL strOutEnd = new bbL(a.bm.춶춧(), a.bm.췧춚());
    public static bbL strpracdoba = new bbL(a.bm.춶췧(), a.bm.췧춚());
    public static bbL strprace = new bbL(a.bm.춶췓(), a.bm.췧춚());
    public static bbL strtrajekt = new bbL(a.bm.췓츁(), a.bm.췧춚());
    /// <summary>
    /// strvlozenikarty and vlozenikarty share the first argument a.bm.췰췭().
    /// </summary>
    public static bbL strvlozenikarty = new bbL(a.bm.췰췭(), a.bm.췧춚());
    /// <summary>
    /// strvyjmutikarty and vyjmutikarty share the first argument a.bm.췰춶().
    /// </summary>
    public static bbL strvyjmutikarty = new bbL(a.bm.췰춶(), a.bm.췧춚());
    /// <summary>
    /// strzackontrolobdobi and strkoneckontrolobdobi, set up earlier, each have their own first
    /// call.
    /// </summary>
    public static bbL strzackontrolobdobi = new bbL(a.bm.춶췜(), a.bm.췧춚());
    public static bbL strOUT = new bbL(a.bm.츅췉(), a.bm.췧춚());
    /// <summary>
    /// carnodigidata, with a.bm.춶췾(), is not tied to GRP_Car_Digi or to strdigital and tachdigi.
    /// </summary>
    public static bbL carnodigidata = new bbL(a.bm.춶췾(), a.bm.췧춚());
    /// <summary>
    /// grpIP, grpkontrolaridice and grpOstatni each have a distinct first call. grpkontrolaridice
    /// and grpkontrolavozidla, further down, also differ.
    /// </summary>
    public static bbL grpIP = new bbL(a.bm.춶췍(), a.bm.췧춚());
    public static bbL grpkontrolaridice = new bbL(a.bm.춶췳(), a.bm.췧춚());
    public static bbL grpOstatni = new bbL(a.bm.춶춫(), a.bm.췧춚());
    public static bbL str913 = new bbL(a.bm.춶츅(), a.bm.췧춚());
    /// <summary>
    /// str928oznameninausekudopravy, str929oznameniprestupku and r1026OZNPRT each pass a separate
    /// call.
    /// </summary>
    public static bbL str928oznameninausekudopravy = new bbL(a.bm.춶춌(), a.bm.췧춚());
    public static bbL str929oznameniprestupku = new bbL(a.bm.춶췥(), a.bm.췧춚());
    public static bbL r1026OZNPRT = new bbL(a.bm.춶춺(), a.bm.췧춚());
    /// <summary>
    /// str930podrobnyvykonpraceridice, str931vykonpracetydne and str932vykonpracemesicne each pass
    /// their own first call, separate from one another and from r930PD, r931PDW and r932PDM.
    /// </summary>
    public static bbL str930podrobnyvykonpraceridice = new bbL(a.bm.춶췖(), a.bm.췧춚());
    public static bbL str931vykonpracetydne = new bbL(a.bm.춶췰(), a.bm.췧춚());
    public static bbL str932vykonpracemesicne = new bbL(a.bm.춶췎(), a.bm.췧춚());
    public static bbL str933kontrolaprekryvudokladu = new bbL(a.bm.춶춻(), a.bm.췧춚());
    /// <summary>
    /// str902adr and str1070adr use a.bm.춶췊() and a.bm.춶춳(), so the two adr entries are separate.
    /// </summary>
    public static bbL str902adr = new bbL(a.bm.춶췊(), a.bm.췧춚());
    public static bbL str1070adr = new bbL(a.bm.춶춳(), a.bm.췧춚());
    public static bbL str905celnikontrola = new bbL(a.bm.춶췇(), a.bm.췧춚());
    public static bbL grpcspsd = new bbL(a.bm.춶춴(), a.bm.췧춚());
    /// <summary>
    /// strhun, strhunnkh, strkontrolaeuhun, str921normyhun and grpHUN each have a different first
    /// call, so the entries containing hun are independent of one another.
    /// </summary>
    public static bbL strhun = new bbL(a.bm.춶췆(), a.bm.췧춚());
    public static bbL strhunnkh = new bbL(a.bm.춶췗(), a.bm.췧춚());
    public static bbL strjiznicechy = new bbL(a.bm.춶췱(), a.bm.췧춚());
    public static bbL str900kontrolaeu = new bbL(a.bm.춶췏(), a.bm.췧춚());
    public static bbL strkontrolaeuhun = new bbL(a.bm.춶축(), a.bm.췧춚());
    public static bbL str921normyhun = new bbL(a.bm.춶췔(), a.bm.췧춚());
    /// <summary>
    /// stroznamenikrajskemuuradu and strr802OZNALL share the first argument a.bm.춶춽().
    /// </summary>
    public static bbL stroznamenikrajskemuuradu = new bbL(a.bm.춶춽(), a.bm.췧춚());
    /// <summary>
    /// strpcr and grpPCR share the first argument a.bm.춶췭().
    /// </summary>
    public static bbL strpcr = new bbL(a.bm.춶췭(), a.bm.췧춚());
    /// <summary>
    /// strpolicejnikontrola through strstkprives each pass a first call that appears only once in
    /// the class.
    /// </summary>
    public static bbL strpolicejnikontrola = new bbL(a.bm.춶춶(), a.bm.췧춚());
    public static bbL strpostoupenioznameni = new bbL(a.bm.춶춣(), a.bm.췧춚());
    /// <summary>
    /// str998oznameniprestupku uses a.bm.춫췿(), while str929oznameniprestupku uses a.bm.춶췥(), so the
    /// two similarly named entries are separate.
    /// </summary>
    public static bbL str998oznameniprestupku = new bbL(a.bm.춫췿(), a.bm.췧춚());
    public static bbL strpotvrzenioprevzetikauce = new bbL(a.bm.춶춤(), a.bm.췧춚());
    public static bbL strpoucenidopravce = new bbL(a.bm.춶춆(), a.bm.췧춚());
    public static bbL strstandardizovanyprotokol = new bbL(a.bm.춶춡(), a.bm.췧춚());
    public static bbL strstatistikakontroly = new bbL(a.bm.춶췽(), a.bm.췧춚());
    public static bbL strstkprives = new bbL(a.bm.춶췡(), a.bm.췧춚());
    /// <summary>
    /// r916note and r916STK differ from each other and from the other STK names, r953STK, r1019STK
    /// and strstkprives.
    /// </summary>
    public static bbL r916note = new bbL(a.bm.춶췄(), a.bm.췧춚());
    public static bbL r916STK = new bbL(a.bm.춶춷(), a.bm.췧춚());
    public static bbL strsvk = new bbL(a.bm.춶췹(), a.bm.췧춚());
    public static bbL strtiskporuseninorem = new bbL(a.bm.춶춖(), a.bm.췧춚());
    /// <summary>
    /// str906vyhodnoceninorem is the second user of a.bm.췭출(). Because it is declared after r014,
    /// its a.bm calls run later.
    /// </summary>
    public static bbL str906vyhodnoceninorem = new bbL(a.bm.췭출(), a.bm.췧춚());
    public static bbL str914zadrzenidokladu = new bbL(a.bm.춶췟(), a.bm.췧춚());
    public static bbL strzadrzenikarty = new bbL(a.bm.춶췑(), a.bm.췧춚());
    public static bbL strzadrzenikotoucku = new bbL(a.bm.춶춎(), a.bm.췧춚());
    /// <summary>
    /// grpkrajskeurady, KrajskyUrad and stroznamenikrajskemuuradu use three different first calls.
    /// </summary>
    public static bbL grpkrajskeurady = new bbL(a.bm.춶췌(), a.bm.췧춚());
    public static bbL str927potvrzeniozadrzenidokladu = new bbL(a.bm.춶춚(), a.bm.췧춚());
    /// <summary>
    /// str934dobaneznama and str907aktivityridice repeat the first calls of r034 and r007. Each
    /// line still creates its own bbL.
    /// </summary>
    public static bbL str934dobaneznama = new bbL(a.bm.춌춧(), a.bm.췧춚());
    public static bbL str907aktivityridice = new bbL(a.bm.췭춼(), a.bm.췧춚());
    public static bbL str926protokolovysledcichkontroly = new bbL(a.bm.춶츄(), a.bm.췧춚());
    public static bbL grpcelnisprava = new bbL(a.bm.춶췢(), a.bm.췧춚());
    /// <summary>
    /// grpkontrolavozidla passes a.bm.춶췶(), which differs from grpkontrolaridice's a.bm.춶췳().
    /// </summary>
    public static bbL grpkontrolavozidla = new bbL(a.bm.춶췶(), a.bm.췧춚());
    /// <summary>
    /// grpPCR, grpvsichniridici and str950SM are the later users of calls already passed by strpcr,
    /// GRP_AllDrivers and r070.
    /// </summary>
    public static bbL grpPCR = new bbL(a.bm.춶췭(), a.bm.췧춚());
    public static bbL grpvsichniridici = new bbL(a.bm.췭춽(), a.bm.췧춚());
    public static bbL str950SM = new bbL(a.bm.췭춱(), a.bm.췧춚());
    /// <summary>
    /// grpHUN, grpUser and grpPrehled each have their own call. grpUser is also separate from
    /// grpUsers and User further down.
    /// </summary>
    public static bbL grpHUN = new bbL(a.bm.춶춼(), a.bm.췧춚());
    public static bbL grpUser = new bbL(a.bm.춶췸(), a.bm.췧춚());
    public static bbL grpPrehled = new bbL(a.bm.춶춥(), a.bm.췧춚());
    public static bbL str600 = new bbL(a.bm.춶췿(), a.bm.췧춚());
    /// <summary>
    /// r940CarAnalyse and r940Note have distinct calls, and r957CarAnalysis below uses yet another.
    /// </summary>
    public static bbL r940CarAnalyse = new bbL(a.bm.춶춟(), a.bm.췧춚());
    public static bbL r940Note = new bbL(a.bm.춶췞(), a.bm.췧춚());
    /// <summary>
    /// str937smeny is the second of the four a.bm.췭춊() users. r937UNKAct, despite its number,
    /// passes a.bm.춶춝() and is not tied to it.
    /// </summary>
    public static bbL str937smeny = new bbL(a.bm.췭춊(), a.bm.췧춚());
    /// <summary>
    /// r938BAILInfo, r1059BAIL111Info and r1015BAIL1397Info use three different first calls,
    /// a.bm.춶췯(), a.bm.춶충() and a.bm.춶췈().
    /// </summary>
    public static bbL r938BAILInfo = new bbL(a.bm.춶췯(), a.bm.췧춚());
    /// <summary>
    /// r939DRZN and r959DRZN13 are separate, with calls a.bm.춶출() and a.bm.춶춋().
    /// </summary>
    public static bbL r939DRZN = new bbL(a.bm.춶출(), a.bm.췧춚());
    public static bbL r353CarSpeed = new bbL(a.bm.춶췁(), a.bm.췧춚());
    public static bbL r355CarGPSPlace = new bbL(a.bm.춶춨(), a.bm.췧춚());
    public static bbL str700User = new bbL(a.bm.춶츀(), a.bm.췧춚());
    public static bbL str712SendDrvs = new bbL(a.bm.춶췠(), a.bm.췧춚());
    /// <summary>
    /// r942VDrivers and r942 pass a.bm.춶춇() and a.bm.춶춮(), so the two r942 names differ.
    /// </summary>
    public static bbL r942VDrivers = new bbL(a.bm.춶춇(), a.bm.췧춚());
    public static bbL r801 = new bbL(a.bm.춶췚(), a.bm.췧춚());
    public static bbL r942 = new bbL(a.bm.춶춮(), a.bm.췧춚());
    public static bbL grpCard = new bbL(a.bm.춶춾(), a.bm.췧춚());
    /// <summary>
    /// r943 is the third a.bm.췭춊() user, after r025 and str937smeny. r954PlaceCardCar is the
    /// fourth.
    /// </summary>
    public static bbL r943 = new bbL(a.bm.췭춊(), a.bm.췧춚());
    public static bbL r944 = new bbL(a.bm.춶춛(), a.bm.췧춚());
    public static bbL grpVUData = new bbL(a.bm.춶츂(), a.bm.췧춚());
    public static bbL r946 = new bbL(a.bm.춶췒(), a.bm.췧춚());
    /// <summary>
    /// r952DVehiclesUsed and r941DataLoad reuse the calls of r028DriverUseCar and r023DataLoad.
    /// </summary>
    public static bbL r952DVehiclesUsed = new bbL(a.bm.췭춈(), a.bm.췧춚());
    public static bbL r941DataLoad = new bbL(a.bm.췭췒(), a.bm.췧춚());
    /// <summary>
    /// r953smernice and r953STK have different calls, and r1019smernice and r1019STK also differ
    /// from each other.
    /// </summary>
    public static bbL r953smernice = new bbL(a.bm.춶춊(), a.bm.췧춚());
    public static bbL r954PlaceCardCar = new bbL(a.bm.췭춊(), a.bm.췧춚());
    public static bbL r953STK = new bbL(a.bm.춶췲(), a.bm.췧춚());
    public static bbL r350CarDataLoad = new bbL(a.bm.춶춈(), a.bm.췧춚());
    public static bbL r815IPCheckSum = new bbL(a.bm.춶춑(), a.bm.췧춚());
    public static bbL r819IpSvkDrivers = new bbL(a.bm.춶춞(), a.bm.췧춚());
    public static bbL r1059BAIL111Info = new bbL(a.bm.춶충(), a.bm.췧춚());
    public static bbL r1019STK = new bbL(a.bm.춶췐(), a.bm.췧춚());
    public static bbL r1019smernice = new bbL(a.bm.춶춿(), a.bm.췧춚());
    public static bbL r959DRZN13 = new bbL(a.bm.춶춋(), a.bm.췧춚());
    public static bbL r1023 = new bbL(a.bm.춶췀(), a.bm.췧춚());
    /// <summary>
    /// r1027ZabrJizTP, r1028ZakazJiz, r1035ZakazJizTP13 and r1042ZakazJizTP111 each have their own
    /// first call, so the ZakazJiz names do not share text.
    /// </summary>
    public static bbL r1027ZabrJizTP = new bbL(a.bm.춶춦(), a.bm.췧춚());
    public static bbL r1028ZakazJiz = new bbL(a.bm.춶췂(), a.bm.췧춚());
    public static bbL r1029CardConfiscate = new bbL(a.bm.춶췝(), a.bm.췧춚());
    public static bbL r956OrderTK = new bbL(a.bm.춶췘(), a.bm.췧춚());
    public static bbL r957CarAnalysis = new bbL(a.bm.춶춲(), a.bm.췧춚());
    public static bbL r958BODYS = new bbL(a.bm.춶춯(), a.bm.췧춚());
    public static bbL r962WeightH = new bbL(a.bm.춶췉(), a.bm.췧춚());
    /// <summary>
    /// r352CarFaultEvent, r181CarsFaultEvent and r813CarsFaults pass three different first calls.
    /// </summary>
    public static bbL r352CarFaultEvent = new bbL(a.bm.춶췻(), a.bm.췧춚());

    /// <summary>
    /// grpvsechnavozidla repeats GRP_AllCars's call a.bm.췭췡() and starts the block of entries from
    /// r806ErrByDriver onward.
    /// </summary>
    public static bbL grpvsechnavozidla = new bbL(a.bm.췭췡(), a.bm.췧춚());
    public static bbL r806ErrByDriver = new bbL(a.bm.춶춠(), a.bm.췧춚());
    public static bbL r808DownloadIntervalDriver = new bbL(a.bm.춶춏(), a.bm.췧춚());
    public static bbL r809DownloadIntervalCar = new bbL(a.bm.춶춱(), a.bm.췧춚());
    public static bbL r810DriversNoData = new bbL(a.bm.춶췕(), a.bm.췧춚());
    /// <summary>
    /// r811CarsUseCard, r816CarsUseCardDetail and r811note each have their own call. A shared
    /// number in a name does not link the fields.
    /// </summary>
    public static bbL r811CarsUseCard = new bbL(a.bm.춶췵(), a.bm.췧춚());
    public static bbL r812CarsDriveNoCard = new bbL(a.bm.춶춹(), a.bm.췧춚());
    public static bbL r816CarsUseCardDetail = new bbL(a.bm.춶춒(), a.bm.췧춚());
    /// <summary>
    /// r817VUseCardForeign and r052VUseCardForeign pass a.bm.춶춘() and a.bm.춶춐(), so the two are
    /// independent.
    /// </summary>
    public static bbL r817VUseCardForeign = new bbL(a.bm.춶춘(), a.bm.췧춚());
    public static bbL r052VUseCardForeign = new bbL(a.bm.춶춐(), a.bm.췧춚());
    public static bbL r966OznSpravDeliktu = new bbL(a.bm.춶춵(), a.bm.췧춚());
    /// <summary>
    /// r818OZNNALL uses a.bm.춶츃(), which is not the a.bm.춶춽() call shared by
    /// stroznamenikrajskemuuradu and strr802OZNALL.
    /// </summary>
    public static bbL r818OZNNALL = new bbL(a.bm.춶츃(), a.bm.췧춚());
    public static bbL r967ChartsWithNote = new bbL(a.bm.춶췷(), a.bm.췧춚());

    /// <summary>
    /// This is the only entry that passes a.bm.췧춚() as its first argument too. Every other entry
    /// pairs its own key call with that shared second argument.
    /// </summary>
    public static bbL String1 = new bbL(a.bm.췧춚(), a.bm.췧춚());
    /// <summary>
    /// r813CarsFaults and r813note, further down, have different first calls.
    /// </summary>
    public static bbL r813CarsFaults = new bbL(a.bm.춶췮(), a.bm.췧춚());
    public static bbL r700UserChecks = new bbL(a.bm.춶췦(), a.bm.췧춚());
    public static bbL r937UNKAct = new bbL(a.bm.춶춝(), a.bm.췧춚());
    public static bbL r814DataLoadCars = new bbL(a.bm.춶춢(), a.bm.췧춚());
    /// <summary>
    /// grpExpired, grpUsers, r708Users and r708UsersNote each pass a separate call.
    /// </summary>
    public static bbL grpExpired = new bbL(a.bm.춶춍(), a.bm.췧춚());
    public static bbL grpUsers = new bbL(a.bm.춶췣(), a.bm.췧춚());
    public static bbL r708Users = new bbL(a.bm.춶췩(), a.bm.췧춚());
    public static bbL r708UsersNote = new bbL(a.bm.춶췴(), a.bm.췧춚());
    public static bbL r968OZNTSK = new bbL(a.bm.춶췫(), a.bm.췧춚());

    /// <summary>
    /// r980DataLoadCar is the third a.bm.췭췒() user, after r023DataLoad and r941DataLoad.
    /// </summary>
    public static bbL r980DataLoadCar = new bbL(a.bm.췭췒(), a.bm.췧춚());
    public static bbL r181CarsFaultEvent = new bbL(a.bm.춶췋(), a.bm.췧춚());
    public static bbL r183CarsDataLoadCar = new bbL(a.bm.춶췅(), a.bm.췧춚());
    public static bbL r184CarsOdo = new bbL(a.bm.춶췺(), a.bm.췧춚());
    public static bbL r709Centers = new bbL(a.bm.춶춓(), a.bm.췧춚());
    public static bbL grpTUR = new bbL(a.bm.춶췼(), a.bm.췧춚());
    public static bbL r1015BAIL1397Info = new bbL(a.bm.춶췈(), a.bm.췧춚());
    /// <summary>
    /// r811note and r813note are separate from each other and from r811CarsUseCard and
    /// r813CarsFaults.
    /// </summary>
    public static bbL r811note = new bbL(a.bm.춶췙(), a.bm.췧춚());
    public static bbL r813note = new bbL(a.bm.춶춸(), a.bm.췧춚());
    public static bbL r1031IpSvkRegErr = new bbL(a.bm.춶춪(), a.bm.췧춚());
    public static bbL r1036OZNNKV = new bbL(a.bm.춶췃(), a.bm.췧춚());
    public static bbL r1035ZakazJizTP13 = new bbL(a.bm.춶취(), a.bm.췧춚());
    public static bbL r1042ZakazJizTP111 = new bbL(a.bm.춶춉(), a.bm.췧춚());
    public static bbL r1052OZNPRSTTSK = new bbL(a.bm.춶췬(), a.bm.췧춚());
    /// <summary>
    /// r403WPEvid and r404AllWPEvid use a.bm.춶춬() and a.bm.춶춰().
    /// </summary>
    public static bbL r403WPEvid = new bbL(a.bm.춶춬(), a.bm.췧춚());
    public static bbL r404AllWPEvid = new bbL(a.bm.춶춰(), a.bm.췧춚());
    public static bbL r1012CarAct = new bbL(a.bm.춶췤(), a.bm.췧춚());
    public static bbL r1054CarNoCalibration = new bbL(a.bm.춶춗(), a.bm.췧춚());
    /// <summary>
    /// r1067CarLoadUnload and r1066CardLoadUnload share the first argument a.bm.춶추(). The car and
    /// card variants get the same key.
    /// </summary>
    public static bbL r1067CarLoadUnload = new bbL(a.bm.춶추(), a.bm.췧춚());
    /// <summary>
    /// r1066CardLoadUnload is declared after r1067CarLoadUnload, so the shared a.bm.춶추() call runs
    /// first for the car entry.
    /// </summary>
    public static bbL r1066CardLoadUnload = new bbL(a.bm.춶추(), a.bm.췧춚());
    public static bbL r1039PK111 = new bbL(a.bm.춶츁(), a.bm.췧춚());


    /// <summary>
    /// Calendar, unit, norm and activity entries. No entry here reads another field of this class,
    /// so each value depends only on its own two a.bm calls.
    /// </summary>
    public static bbL clanek = new bbL(a.bm.춶췪(), a.bm.췧춚());
    /// <summary>
    /// odstavec and clanek each have their own call. pismeno, further down, is separate again.
    /// </summary>
    public static bbL odstavec = new bbL(a.bm.춶춭(), a.bm.췧춚());
    public static bbL brezen = new bbL(a.bm.춶춙(), a.bm.췧춚());
    public static bbL cerven = new bbL(a.bm.춶췛(), a.bm.췧춚());
    public static bbL cervenec = new bbL(a.bm.춣춧(), a.bm.췧춚());
    public static bbL ct = new bbL(a.bm.춣췧(), a.bm.췧춚());
    /// <summary>
    /// ct and ctvrtek use different calls, a.bm.춣췧() and a.bm.춣췓(). The same holds for ne and
    /// nedele, pa and patek, po and pondeli, so and sobota, st and streda, and ut and utery.
    /// </summary>
    public static bbL ctvrtek = new bbL(a.bm.춣췓(), a.bm.췧춚());
    /// <summary>
    /// DOD and TOD, further down, use a.bm.춣췜() and a.bm.춣춷().
    /// </summary>
    public static bbL DOD = new bbL(a.bm.춣췜(), a.bm.췧춚());
    public static bbL duben = new bbL(a.bm.춣췾(), a.bm.췧춚());
    /// <summary>
    /// The numbers in Graph10, Graph1440, Graph2 and Graph60 are part of the names only. Nothing is
    /// passed to bbL except the two a.bm results.
    /// </summary>
    public static bbL Graph10 = new bbL(a.bm.춣췍(), a.bm.췧춚());
    public static bbL Graph1440 = new bbL(a.bm.춣췳(), a.bm.췧춚());
    public static bbL Graph2 = new bbL(a.bm.춣춫(), a.bm.췧춚());
    public static bbL Graph60 = new bbL(a.bm.춣츅(), a.bm.췧춚());
    /// <summary>
    /// GraphAll, GraphDefault1 and GraphDefault2 each have their own call. strgraph and GraphSpeed
    /// are also separate from all Graph entries.
    /// </summary>
    public static bbL GraphAll = new bbL(a.bm.춣춌(), a.bm.췧춚());
    public static bbL GraphDefault1 = new bbL(a.bm.춣췥(), a.bm.췧춚());
    public static bbL GraphDefault2 = new bbL(a.bm.춣춺(), a.bm.췧춚());
    /// <summary>
    /// JIZ, PRA and SLU are reused by strJIZ, strPRA and strSLU, which pass the same first calls.
    /// Each pair moves together.
    /// </summary>
    public static bbL JIZ = new bbL(a.bm.츅췹(), a.bm.췧춚());
    public static bbL kveten = new bbL(a.bm.춣췖(), a.bm.췧춚());
    public static bbL leden = new bbL(a.bm.춣췰(), a.bm.췧춚());
    public static bbL listopad = new bbL(a.bm.춣췎(), a.bm.췧춚());
    public static bbL ne = new bbL(a.bm.춣춻(), a.bm.췧춚());
    public static bbL nedele = new bbL(a.bm.춣췊(), a.bm.췧춚());
    /// <summary>
    /// NO and YES use a.bm.춫춚() and a.bm.춫췌(), which are not the a.bm.췧췸() call of OK and strbutok.
    /// </summary>
    public static bbL NO = new bbL(a.bm.춫춚(), a.bm.췧춚());
    /// <summary>
    /// Each norma entry passes a call different from its VYH counterpart. For example, norma3820
    /// uses a.bm.춣춳() and VYH3820 uses a.bm.춣췼().
    /// </summary>
    public static bbL norma3820 = new bbL(a.bm.춣춳(), a.bm.췧춚());
    public static bbL norma462 = new bbL(a.bm.춣췇(), a.bm.췧춚());
    public static bbL norma462_50 = new bbL(a.bm.춣춴(), a.bm.췧춚());
    public static bbL norma478_13 = new bbL(a.bm.춣췆(), a.bm.췧춚());
    public static bbL norma478_50 = new bbL(a.bm.춣췗(), a.bm.췧춚());
    public static bbL norma478_9 = new bbL(a.bm.춣췱(), a.bm.췧춚());
    public static bbL norma561 = new bbL(a.bm.춣췏(), a.bm.췧춚());
    /// <summary>
    /// normaAetr uses a.bm.췳춺(), while VYHAETR, further down, uses a.bm.춣춉().
    /// </summary>
    public static bbL normaAetr = new bbL(a.bm.췳춺(), a.bm.췧춚());
    public static bbL pa = new bbL(a.bm.춣축(), a.bm.췧춚());
    public static bbL patek = new bbL(a.bm.춣췔(), a.bm.췧춚());
    /// <summary>
    /// PAU has its own first call and is not tied to JIZ, PRA or SLU.
    /// </summary>
    public static bbL PAU = new bbL(a.bm.춣춽(), a.bm.췧춚());
    public static bbL po = new bbL(a.bm.춣췭(), a.bm.췧춚());
    public static bbL pondeli = new bbL(a.bm.춣춶(), a.bm.췧춚());
    public static bbL PRA = new bbL(a.bm.츅췄(), a.bm.췧춚());
    public static bbL prosinec = new bbL(a.bm.춣춣(), a.bm.췧춚());
    public static bbL rijen = new bbL(a.bm.춣춤(), a.bm.췧춚());
    public static bbL SLU = new bbL(a.bm.츅춿(), a.bm.췧춚());
    public static bbL so = new bbL(a.bm.춣춆(), a.bm.췧춚());
    public static bbL sobota = new bbL(a.bm.춣춡(), a.bm.췧춚());
    public static bbL srpen = new bbL(a.bm.춣췽(), a.bm.췧춚());
    public static bbL st = new bbL(a.bm.춣췡(), a.bm.췧춚());
    public static bbL streda = new bbL(a.bm.춣췄(), a.bm.췧춚());
    public static bbL TOD = new bbL(a.bm.춣춷(), a.bm.췧춚());
    public static bbL unor = new bbL(a.bm.춣췹(), a.bm.췧춚());
    public static bbL ut = new bbL(a.bm.춣춖(), a.bm.췧춚());
    public static bbL utery = new bbL(a.bm.춣췟(), a.bm.췧춚());
    /// <summary>
    /// VYH is separate from every VYH-prefixed entry and from str906vyhodnoceninorem.
    /// </summary>
    public static bbL VYH = new bbL(a.bm.춣췑(), a.bm.췧춚());
    public static bbL YES = new bbL(a.bm.춫췌(), a.bm.췧춚());
    public static bbL zari = new bbL(a.bm.춣춎(), a.bm.췧춚());

    /// <summary>
    /// Standalone entry, built like the others from its own key call and the shared second
    /// argument.
    /// </summary>
    public static bbL vyhl108 = new bbL(a.bm.춣췌(), a.bm.췧춚());

    /// <summary>
    /// HND is separate from strmodeHND, with calls a.bm.춣춚() and a.bm.춤췰().
    /// </summary>
    public static bbL HND = new bbL(a.bm.춣춚(), a.bm.췧춚());
    /// <summary>
    /// UNK is the later user of a.bm.췭췋(). strmodeUNK and the UNK-prefixed entries UNKbezpredmetne,
    /// UNKnezpracovane and UNKporusene each have a different call.
    /// </summary>
    public static bbL UNK = new bbL(a.bm.췭췋(), a.bm.췧춚());
    public static bbL pismeno = new bbL(a.bm.춣츄(), a.bm.췧춚());
    public static bbL BP = new bbL(a.bm.춣췢(), a.bm.췧춚());
    public static bbL PSR = new bbL(a.bm.춣췶(), a.bm.췧춚());
    /// <summary>
    /// BP, BPall and BPmin pass a.bm.춣췢(), a.bm.춣춼() and a.bm.춣췸(), three separate calls.
    /// </summary>
    public static bbL BPall = new bbL(a.bm.춣춼(), a.bm.췧춚());
    public static bbL BPmin = new bbL(a.bm.춣췸(), a.bm.췧춚());
    public static bbL uschovano = new bbL(a.bm.춣춥(), a.bm.췧춚());
    public static bbL OUT = new bbL(a.bm.춣췿(), a.bm.췧춚());
    public static bbL CNN = new bbL(a.bm.춣춟(), a.bm.췧춚());
    public static bbL POH = new bbL(a.bm.춣췞(), a.bm.췧춚());
    public static bbL MimoIntervalKontroly = new bbL(a.bm.춣췯(), a.bm.췧춚());
    public static bbL StavTacho = new bbL(a.bm.춣출(), a.bm.췧춚());
    public static bbL Kezpracovani = new bbL(a.bm.춣췁(), a.bm.췧춚());
    public static bbL sazba = new bbL(a.bm.춣춨(), a.bm.췧춚());
    public static bbL pripocteno = new bbL(a.bm.춣츀(), a.bm.췧춚());
    public static bbL nenalezenasmena = new bbL(a.bm.춣췠(), a.bm.췧춚());
    /// <summary>
    /// DIET_NoDiet uses a.bm.춣춇() and is not linked to r048MinDiet.
    /// </summary>
    public static bbL DIET_NoDiet = new bbL(a.bm.춣춇(), a.bm.췧춚());
    public static bbL delkasmeny = new bbL(a.bm.춣췚(), a.bm.췧춚());
    public static bbL Zbyteksveta = new bbL(a.bm.춣춮(), a.bm.췧춚());

    /// <summary>
    /// Captions, dialog texts and form labels. Several of these reuse keys already taken by earlier
    /// entries; see the notes on the individual fields.
    /// </summary>
    public static bbL Caption906 = new bbL(a.bm.춣춾(), a.bm.췧춚());
    /// <summary>
    /// Caption906 and Caption907 have distinct calls, separate from those of str906vyhodnoceninorem
    /// and str907aktivityridice.
    /// </summary>
    public static bbL Caption907 = new bbL(a.bm.춣춛(), a.bm.췧춚());
    /// <summary>
    /// CaptionKEU and strcaption3821 share the first argument a.bm.춣츂().
    /// </summary>
    public static bbL CaptionKEU = new bbL(a.bm.춣츂(), a.bm.췧춚());
    /// <summary>
    /// CaptionNoCar and strR008chybaprivyberuvozidla share the first argument a.bm.춣췒().
    /// </summary>
    public static bbL CaptionNoCar = new bbL(a.bm.춣췒(), a.bm.췧춚());
    /// <summary>
    /// CaptionNoFirm, NoFirm and noSelectFirm use three different calls.
    /// </summary>
    public static bbL CaptionNoFirm = new bbL(a.bm.춣춊(), a.bm.췧춚());
    public static bbL CaptionPOLP = new bbL(a.bm.춣췲(), a.bm.췧춚());
    /// <summary>
    /// centrala passes a.bm.춣춈(), while Center, further down, passes a.bm.춤춞().
    /// </summary>
    public static bbL centrala = new bbL(a.bm.춣춈(), a.bm.췧춚());
    public static bbL DifferentDrivers = new bbL(a.bm.춣춑(), a.bm.췧춚());
    /// <summary>
    /// Each Dop entry has its own call. Dop478 is not tied to any norma478 or VYH478 entry.
    /// </summary>
    public static bbL Dop478 = new bbL(a.bm.춣춞(), a.bm.췧춚());
    public static bbL DopCizi = new bbL(a.bm.춣충(), a.bm.췧춚());
    public static bbL DopEU = new bbL(a.bm.춣췐(), a.bm.췧춚());
    public static bbL DopMezinarodni = new bbL(a.bm.춣춿(), a.bm.췧춚());
    public static bbL DopmimoEU = new bbL(a.bm.춣춋(), a.bm.췧춚());
    public static bbL DopNakladni = new bbL(a.bm.춣췀(), a.bm.췧춚());
    public static bbL DopOsobni = new bbL(a.bm.춣춦(), a.bm.췧춚());
    public static bbL DopVlastni = new bbL(a.bm.춣췂(), a.bm.췧춚());
    public static bbL DopVnitrostatni = new bbL(a.bm.춣췝(), a.bm.췧춚());
    /// <summary>
    /// Err561TOD and the ErrStred and ErrUser caption and text pairs each use a separate first
    /// call.
    /// </summary>
    public static bbL Err561TOD = new bbL(a.bm.춣췘(), a.bm.췧춚());
    public static bbL ErrStredCaption = new bbL(a.bm.춣춲(), a.bm.췧춚());
    public static bbL ErrStreText = new bbL(a.bm.춣춯(), a.bm.췧춚());
    public static bbL ErrUserCaption = new bbL(a.bm.춣췉(), a.bm.췧춚());
    public static bbL ErrUserText = new bbL(a.bm.춣췻(), a.bm.췧춚());
    /// <summary>
    /// GraphSpeed, MessSpeed and r353CarSpeed use three different calls.
    /// </summary>
    public static bbL GraphSpeed = new bbL(a.bm.춣춠(), a.bm.췧춚());
    /// <summary>
    /// hod, hodiny and h pass a.bm.춣춏(), a.bm.춫춙() and a.bm.춺춴(), so they are three independent
    /// entries.
    /// </summary>
    public static bbL hod = new bbL(a.bm.춣춏(), a.bm.췧춚());
    public static bbL init014captioninstruction = new bbL(a.bm.춣춱(), a.bm.췧춚());
    public static bbL init014textinstruction = new bbL(a.bm.춣췕(), a.bm.췧춚());
    public static bbL initCelniSprava = new bbL(a.bm.춣췵(), a.bm.췧춚());
    public static bbL initFirmName = new bbL(a.bm.춣춹(), a.bm.췧춚());
    /// <summary>
    /// initKontrolniOrgan and kontrolniorgan share the first argument a.bm.춣춒().
    /// </summary>
    public static bbL initKontrolniOrgan = new bbL(a.bm.춣춒(), a.bm.췧춚());
    /// <summary>
    /// initKontrolor and kontrolor share the first argument a.bm.춣춘().
    /// </summary>
    public static bbL initKontrolor = new bbL(a.bm.춣춘(), a.bm.췧춚());
    /// <summary>
    /// initMena uses a.bm.춣춐(), separate from r9xxnocurrency.
    /// </summary>
    public static bbL initMena = new bbL(a.bm.춣춐(), a.bm.췧춚());
    /// <summary>
    /// km and kmh have distinct calls, a.bm.춣춵() and a.bm.춣츃().
    /// </summary>
    public static bbL km = new bbL(a.bm.춣춵(), a.bm.췧춚());
    public static bbL kmh = new bbL(a.bm.춣츃(), a.bm.췧춚());
    public static bbL MessSpeed = new bbL(a.bm.춣췷(), a.bm.췧춚());
    /// <summary>
    /// min is the only entry whose first call has a one-character member name, a.bm.췴(). minuty and
    /// m use other calls.
    /// </summary>
    public static bbL min = new bbL(a.bm.췴(), a.bm.췧춚());
    /// <summary>
    /// naves and cbtrailertypenaves share the first argument a.bm.춣췮().
    /// </summary>
    public static bbL naves = new bbL(a.bm.춣췮(), a.bm.췧춚());
    /// <summary>
    /// NoCar, novozidlo, r9xxnocar and r996warnocarcap each have their own call. Only CaptionNoCar
    /// shares one, with strR008chybaprivyberuvozidla.
    /// </summary>
    public static bbL NoCar = new bbL(a.bm.춣췦(), a.bm.췧춚());
    public static bbL NoFirm = new bbL(a.bm.춣춝(), a.bm.췧춚());
    public static bbL noSelectFirm = new bbL(a.bm.춣춢(), a.bm.췧춚());
    /// <summary>
    /// prives, cbtrailertypeprives and strtrailer all pass a.bm.춣춍() as the first argument. Three
    /// entries follow that one key.
    /// </summary>
    public static bbL prives = new bbL(a.bm.춣춍(), a.bm.췧춚());
    /// <summary>
    /// tachanal and tachneni use calls separate from each other and from the tachdigi and
    /// strdigital pair.
    /// </summary>
    public static bbL tachanal = new bbL(a.bm.춣췣(), a.bm.췧춚());
    public static bbL tachdigi = new bbL(a.bm.췭춰(), a.bm.췧춚());
    public static bbL typ1trida = new bbL(a.bm.춣췩(), a.bm.췧춚());
    public static bbL typdalnice = new bbL(a.bm.춣췴(), a.bm.췧춚());
    public static bbL typjina = new bbL(a.bm.춣췫(), a.bm.췧춚());
    public static bbL unknow = new bbL(a.bm.춣췋(), a.bm.췧춚());
    public static bbL vobdobi = new bbL(a.bm.춣췅(), a.bm.췧춚());
    /// <summary>
    /// vykazdo and vykazod use a.bm.췳춙() and a.bm.췳췛(), distinct from each other.
    /// </summary>
    public static bbL vykazdo = new bbL(a.bm.췳춙(), a.bm.췧춚());
    public static bbL vykazod = new bbL(a.bm.췳췛(), a.bm.췧춚());
    public static bbL hodiny = new bbL(a.bm.춫춙(), a.bm.췧춚());
    public static bbL minuty = new bbL(a.bm.츅춧(), a.bm.췧춚());
    /// <summary>
    /// r018type0 and r018type1 have separate calls and are not linked to r018 or r018AllPD.
    /// </summary>
    public static bbL r018type0 = new bbL(a.bm.춣췺(), a.bm.췧춚());
    public static bbL r018type1 = new bbL(a.bm.춣춓(), a.bm.췧춚());
    /// <summary>
    /// h and m use a.bm.춺춴() and a.bm.췓춵(), distinct from the calls of hod, hodiny, min and minuty.
    /// </summary>
    public static bbL h = new bbL(a.bm.춺춴(), a.bm.췧춚());
    public static bbL m = new bbL(a.bm.췓춵(), a.bm.췧춚());
    /// <summary>
    /// Each VYH entry has a call of its own. VYH462 and VYH462MHD, for instance, pass a.bm.춣췈() and
    /// a.bm.춣췙().
    /// </summary>
    public static bbL VYH3820 = new bbL(a.bm.춣췼(), a.bm.췧춚());
    public static bbL VYH462 = new bbL(a.bm.춣췈(), a.bm.췧춚());
    public static bbL VYH462MHD = new bbL(a.bm.춣췙(), a.bm.췧춚());
    public static bbL VYH478_09 = new bbL(a.bm.춣춸(), a.bm.췧춚());
    public static bbL VYH478_13 = new bbL(a.bm.춣춪(), a.bm.췧춚());
    public static bbL VYH478_50 = new bbL(a.bm.춣췃(), a.bm.췧춚());
    public static bbL VYH561 = new bbL(a.bm.춣취(), a.bm.췧춚());
    public static bbL VYHAETR = new bbL(a.bm.춣춉(), a.bm.췧춚());
    /// <summary>
    /// strpcr1uroven, strpcr2uroven, strpcr3uroven and strpcradresa are not tied to strpcr or
    /// grpPCR.
    /// </summary>
    public static bbL strpcr1uroven = new bbL(a.bm.춣췬(), a.bm.췧춚());
    public static bbL strpcr2uroven = new bbL(a.bm.춣춬(), a.bm.췧춚());
    public static bbL strpcr3uroven = new bbL(a.bm.춣춰(), a.bm.췧춚());
    public static bbL strpcradresa = new bbL(a.bm.춣췤(), a.bm.췧춚());
    /// <summary>
    /// strpodpisKO and strpodpisOK use a.bm.춣춗() and a.bm.춣추(), and neither shares OK's call.
    /// </summary>
    public static bbL strpodpisKO = new bbL(a.bm.춣춗(), a.bm.췧춚());
    public static bbL strpodpisOK = new bbL(a.bm.춣추(), a.bm.췧춚());
    /// <summary>
    /// strbylo and strnebylo pass a.bm.춣츁() and a.bm.춣췪(), so they are separate entries.
    /// </summary>
    public static bbL strbylo = new bbL(a.bm.춣츁(), a.bm.췧춚());
    public static bbL strnebylo = new bbL(a.bm.춣췪(), a.bm.췧춚());
    /// <summary>
    /// strdrzitel has its own call, while strridic, on the next line, repeats GRP_Driver's.
    /// </summary>
    public static bbL strdrzitel = new bbL(a.bm.춣춭(), a.bm.췧춚());
    public static bbL strridic = new bbL(a.bm.췭춣(), a.bm.췧춚());
    public static bbL stridentifikacedrzitele = new bbL(a.bm.춣춙(), a.bm.췧춚());
    public static bbL stridentifikaceridice = new bbL(a.bm.춣췛(), a.bm.췧춚());
    /// <summary>
    /// The four R028 and R026 DriverCard and WorkshopCard captions each pass a separate call.
    /// </summary>
    public static bbL strR028CaptionDriverCard = new bbL(a.bm.춤춧(), a.bm.췧춚());
    public static bbL strR028CaptionWorkshopCard = new bbL(a.bm.춤췧(), a.bm.췧춚());
    public static bbL strR026CaptionDriverCard = new bbL(a.bm.춤췓(), a.bm.췧춚());
    public static bbL strR026CaptionWorkshopCard = new bbL(a.bm.춤췜(), a.bm.췧춚());
    /// <summary>
    /// The str032subcaption entries each use their own call and share none with the strR031 entries
    /// below.
    /// </summary>
    public static bbL str032subcaptionkalibrace = new bbL(a.bm.춤췾(), a.bm.췧춚());
    public static bbL str032subcaptionobnova = new bbL(a.bm.춤췍(), a.bm.췧춚());
    public static bbL str032subcaptionvse = new bbL(a.bm.춤췳(), a.bm.췧춚());
    public static bbL str032subcaptionvyctenikaret = new bbL(a.bm.춤춫(), a.bm.췧춚());
    public static bbL str032subcaptionvyctenivozidla = new bbL(a.bm.춤츅(), a.bm.췧춚());
    public static bbL strevidencevyctenikaret = new bbL(a.bm.춤춌(), a.bm.췧춚());
    public static bbL strevidencevyctenikaretavozidel = new bbL(a.bm.춤췥(), a.bm.췧춚());
    public static bbL strevidencevyctenivozidel = new bbL(a.bm.춤춺(), a.bm.췧춚());
    /// <summary>
    /// strkarta uses a.bm.춤췖(), not grpCard's a.bm.춶춾().
    /// </summary>
    public static bbL strkarta = new bbL(a.bm.춤췖(), a.bm.췧춚());
    public static bbL strvozidlo = new bbL(a.bm.췭췭(), a.bm.췧춚());
    /// <summary>
    /// strmodeHND and strmodeUNK are separate from HND and UNK.
    /// </summary>
    public static bbL strmodeHND = new bbL(a.bm.춤췰(), a.bm.췧춚());
    public static bbL strmodeUNK = new bbL(a.bm.춤췎(), a.bm.췧춚());
    /// <summary>
    /// strdokladATR, strdokladTRJ and strdokladVLN each have their own call, separate from
    /// r941_doklad.
    /// </summary>
    public static bbL strdokladATR = new bbL(a.bm.춤춻(), a.bm.췧춚());
    public static bbL strdokladTRJ = new bbL(a.bm.춤췊(), a.bm.췧춚());
    public static bbL strdokladVLN = new bbL(a.bm.춤춳(), a.bm.췧춚());
    public static bbL strvykazvlocalcase = new bbL(a.bm.춤췇(), a.bm.췧춚());
    public static bbL strvykazvutccase = new bbL(a.bm.춤춴(), a.bm.췧춚());
    /// <summary>
    /// Of the strR008 entries, only strR008chybaprivyberuvozidla reuses another field's call. The
    /// other three are separate.
    /// </summary>
    public static bbL strR008chybaprivyberuridice = new bbL(a.bm.춤췆(), a.bm.췧춚());
    public static bbL strR008chybaprivyberuvozidla = new bbL(a.bm.춣췒(), a.bm.췧춚());
    public static bbL strR008nenivyplnenovozidlo = new bbL(a.bm.춤췗(), a.bm.췧춚());
    public static bbL strR008nenivyplnenridic = new bbL(a.bm.춤췱(), a.bm.췧춚());
    /// <summary>
    /// strR031zobrazitkarty, strR031zobrazitvozidla and strR031zobrazitvse have three separate
    /// calls.
    /// </summary>
    public static bbL strR031zobrazitkarty = new bbL(a.bm.춤췏(), a.bm.췧춚());
    public static bbL strR031zobrazitvozidla = new bbL(a.bm.춤축(), a.bm.췧춚());
    public static bbL strR031zobrazitvse = new bbL(a.bm.춤췔(), a.bm.췧춚());
    public static bbL tachneni = new bbL(a.bm.춤춽(), a.bm.췧춚());
    /// <summary>
    /// strLOCALtime and strUTCtime pass a.bm.춤췭() and a.bm.춤춣(), which are not the calls of
    /// strLOCAL and strUTC.
    /// </summary>
    public static bbL strLOCALtime = new bbL(a.bm.춤췭(), a.bm.췧춚());
    public static bbL strridicnepredlozil = new bbL(a.bm.춤춶(), a.bm.췧춚());
    public static bbL strUTCtime = new bbL(a.bm.춤춣(), a.bm.췧춚());
    public static bbL r850 = new bbL(a.bm.춤춤(), a.bm.췧춚());
    public static bbL strtextnelzeprevestnacastku = new bbL(a.bm.춤춆(), a.bm.췧춚());
    /// <summary>
    /// Varovani and headr900stopdate share the first argument a.bm.춤춡().
    /// </summary>
    public static bbL Varovani = new bbL(a.bm.춤춡(), a.bm.췧춚());
    /// <summary>
    /// The cbofficetype entries, including cbofficetypecelniurad further down, each have their own
    /// call. The two cbtrailertype entries repeat the calls of naves and prives.
    /// </summary>
    public static bbL cbofficetypemagistrat = new bbL(a.bm.춤췽(), a.bm.췧춚());
    public static bbL cbofficetypemestskyurad = new bbL(a.bm.춤췡(), a.bm.췧춚());
    public static bbL cbtrailertypenaves = new bbL(a.bm.춣췮(), a.bm.췧춚());
    public static bbL cbtrailertypeprives = new bbL(a.bm.춣춍(), a.bm.췧춚());
    /// <summary>
    /// These three repeat the first calls of JIZ, PRA and SLU, so each pair stays in step unless
    /// one side gets its own key.
    /// </summary>
    public static bbL strJIZ = new bbL(a.bm.츅췹(), a.bm.췧춚());
    public static bbL strPRA = new bbL(a.bm.츅췄(), a.bm.췧춚());
    public static bbL strSLU = new bbL(a.bm.츅춿(), a.bm.췧춚());
    /// <summary>
    /// caption900_561 and caption900_AETR have separate calls, unrelated to VYH561 or VYHAETR.
    /// </summary>
    public static bbL caption900_561 = new bbL(a.bm.춤췄(), a.bm.췧춚());
    public static bbL caption900_AETR = new bbL(a.bm.춤춷(), a.bm.췧춚());
    /// <summary>
    /// strr851DKLALL and strr933DKL have their own calls. strr802OZNALL, two lines down, repeats
    /// stroznamenikrajskemuuradu's call.
    /// </summary>
    public static bbL strr851DKLALL = new bbL(a.bm.춤췹(), a.bm.췧춚());
    public static bbL strr933DKL = new bbL(a.bm.춤춖(), a.bm.췧춚());
    public static bbL strr802OZNALL = new bbL(a.bm.춶춽(), a.bm.췧춚());
    public static bbL r014building = new bbL(a.bm.춤췟(), a.bm.췧춚());
    public static bbL r014usermessagehead = new bbL(a.bm.춤췑(), a.bm.췧춚());
    public static bbL numericcaptioncastka = new bbL(a.bm.춤춎(), a.bm.췧춚());
    public static bbL numericcaptiontime = new bbL(a.bm.춤췌(), a.bm.췧춚());
    /// <summary>
    /// strnakladkanenalezena and strvykladkanenalezena pass a.bm.춤춚() and a.bm.춤츄(), separate from
    /// nakladka and vykladka.
    /// </summary>
    public static bbL strnakladkanenalezena = new bbL(a.bm.춤춚(), a.bm.췧춚());
    public static bbL strvykladkanenalezena = new bbL(a.bm.춤츄(), a.bm.췧춚());
    public static bbL r906normlistnorm = new bbL(a.bm.춤췢(), a.bm.췧춚());
    public static bbL r906normlisttime = new bbL(a.bm.춤췶(), a.bm.췧춚());
    public static bbL normall = new bbL(a.bm.춤춼(), a.bm.췧춚());
    /// <summary>
    /// strcar uses a.bm.춤췸(), which is not the a.bm.췭췭() call behind GRP_Car and strvozidlo.
    /// </summary>
    public static bbL strcar = new bbL(a.bm.춤췸(), a.bm.췧춚());
    /// <summary>
    /// strtrailer is the last of the three a.bm.춣춍() users, after prives and cbtrailertypeprives.
    /// </summary>
    public static bbL strtrailer = new bbL(a.bm.춣춍(), a.bm.췧춚());
    public static bbL caption950SM = new bbL(a.bm.춤춥(), a.bm.췧춚());
    public static bbL strUzivatelskaPoruseni = new bbL(a.bm.춤췿(), a.bm.췧춚());
    public static bbL strSouborjeprilisvelky = new bbL(a.bm.춤춟(), a.bm.췧춚());
    /// <summary>
    /// GroupPrace, GrouPracDoba, GroupRes, GroupsAll and GroupsRes each have their own call.
    /// GroupPrace and GrouPracDoba are also separate from strprace and strpracdoba.
    /// </summary>
    public static bbL GroupPrace = new bbL(a.bm.춤췞(), a.bm.췧춚());
    public static bbL GrouPracDoba = new bbL(a.bm.춤췯(), a.bm.췧춚());
    public static bbL GroupRes = new bbL(a.bm.춤출(), a.bm.췧춚());
    public static bbL GroupsAll = new bbL(a.bm.춤췁(), a.bm.췧춚());
    public static bbL GroupsRes = new bbL(a.bm.춤춨(), a.bm.췧춚());
    public static bbL str_3821_1985 = new bbL(a.bm.춤츀(), a.bm.췧춚());
    public static bbL str_userinfo = new bbL(a.bm.춤췠(), a.bm.췧춚());
    /// <summary>
    /// The three UNK-prefixed entries each use their own call rather than UNK's a.bm.췭췋().
    /// </summary>
    public static bbL UNKbezpredmetne = new bbL(a.bm.춤춇(), a.bm.췧춚());
    public static bbL UNKnezpracovane = new bbL(a.bm.춤췚(), a.bm.췧춚());
    public static bbL UNKporusene = new bbL(a.bm.춤춮(), a.bm.췧춚());
    public static bbL strgraph = new bbL(a.bm.춤춾(), a.bm.췧춚());
    public static bbL strVYPIS = new bbL(a.bm.춤춛(), a.bm.췧춚());
    public static bbL chybizaznamo = new bbL(a.bm.춤츂(), a.bm.췧춚());
    public static bbL ujetavzdalenostbezvlozenekarty = new bbL(a.bm.춤췒(), a.bm.췧춚());
    /// <summary>
    /// vlozenikarty and vyjmutikarty, two lines down, repeat the calls of strvlozenikarty and
    /// strvyjmutikarty. vlozenikolecka and vyjmutikolecka have calls of their own.
    /// </summary>
    public static bbL vlozenikarty = new bbL(a.bm.췰췭(), a.bm.췧춚());
    public static bbL vlozenikolecka = new bbL(a.bm.춤춊(), a.bm.췧춚());
    public static bbL vyjmutikarty = new bbL(a.bm.췰춶(), a.bm.췧춚());
    public static bbL vyjmutikolecka = new bbL(a.bm.춤췲(), a.bm.췧춚());
    public static bbL cbofficetypecelniurad = new bbL(a.bm.춤춈(), a.bm.췧춚());
    /// <summary>
    /// AllChecks, Center and User each have a separate call. User is not tied to grpUser, grpUsers
    /// or str700User.
    /// </summary>
    public static bbL AllChecks = new bbL(a.bm.춤춑(), a.bm.췧춚());
    public static bbL Center = new bbL(a.bm.춤춞(), a.bm.췧춚());
    public static bbL User = new bbL(a.bm.춤충(), a.bm.췧춚());
    public static bbL vlozitdoklad = new bbL(a.bm.춤췐(), a.bm.췧춚());
    /// <summary>
    /// nakladka, vykladka and navykladka use three distinct calls.
    /// </summary>
    public static bbL nakladka = new bbL(a.bm.춤춿(), a.bm.췧춚());
    public static bbL vykladka = new bbL(a.bm.춤춋(), a.bm.췧춚());
    public static bbL navykladka = new bbL(a.bm.춤췀(), a.bm.췧춚());
    /// <summary>
    /// driversignadd and driversignrem, like penaltyadd and penaltyrem, pass distinct calls, so
    /// each add entry is separate from its rem entry.
    /// </summary>
    public static bbL driversignadd = new bbL(a.bm.춤춦(), a.bm.췧춚());
    public static bbL driversignrem = new bbL(a.bm.춤췂(), a.bm.췧춚());
    /// <summary>
    /// headr900stopdate repeats Varovani's call a.bm.춤춡(). text900stopdate, further down, has its
    /// own.
    /// </summary>
    public static bbL headr900stopdate = new bbL(a.bm.춤춡(), a.bm.췧춚());
    public static bbL penaltyadd = new bbL(a.bm.춤췝(), a.bm.췧춚());
    public static bbL penaltyrem = new bbL(a.bm.춤췘(), a.bm.췧춚());
    public static bbL strcaption3821 = new bbL(a.bm.춣츂(), a.bm.췧춚());
    /// <summary>
    /// strcaption3821_165 uses a.bm.춤춲(), separate from strcaption3821 and CaptionKEU, which share
    /// a.bm.춣츂().
    /// </summary>
    public static bbL strcaption3821_165 = new bbL(a.bm.춤춲(), a.bm.췧춚());
    public static bbL text900stopdate = new bbL(a.bm.춤춯(), a.bm.췧춚());
    /// <summary>
    /// The five r996 entries each pass a separate call, so their caption and text entries are
    /// independent.
    /// </summary>
    public static bbL r996warnocarcap = new bbL(a.bm.춤췉(), a.bm.췧춚());
    public static bbL r996warnocartext = new bbL(a.bm.춤췻(), a.bm.췧춚());
    public static bbL r996warnotachocap = new bbL(a.bm.춤춠(), a.bm.췧춚());
    public static bbL r996warnotachotext1 = new bbL(a.bm.춤춏(), a.bm.췧춚());
    public static bbL r996warnotachotext2 = new bbL(a.bm.춤춱(), a.bm.췧춚());
    public static bbL novlek = new bbL(a.bm.춤췕(), a.bm.췧춚());
    public static bbL novozidlo = new bbL(a.bm.춤췵(), a.bm.췧춚());
    public static bbL vin = new bbL(a.bm.춤춹(), a.bm.췧춚());
    /// <summary>
    /// adresat uses a.bm.춤춒(), which is not initKontrolniOrgan's a.bm.춣춒(). The two member names
    /// differ only in their first character.
    /// </summary>
    public static bbL adresat = new bbL(a.bm.춤춒(), a.bm.췧춚());
    /// <summary>
    /// kontrolniorgan and kontrolor repeat the calls of initKontrolniOrgan and initKontrolor.
    /// KontrolujiciOrgan has a separate one.
    /// </summary>
    public static bbL kontrolniorgan = new bbL(a.bm.춣춒(), a.bm.췧춚());
    public static bbL kontrolor = new bbL(a.bm.춣춘(), a.bm.췧춚());
    public static bbL listy = new bbL(a.bm.춤춘(), a.bm.췧춚());
    public static bbL mesto = new bbL(a.bm.춤춐(), a.bm.췧춚());
    public static bbL prilohy = new bbL(a.bm.춤춵(), a.bm.췧춚());
    public static bbL prilohykozn = new bbL(a.bm.춤츃(), a.bm.췧춚());
    /// <summary>
    /// strporusenidopravceCZE and strporusenidopravceOTHER pass a.bm.춤췷() and a.bm.춤췮().
    /// </summary>
    public static bbL strporusenidopravceCZE = new bbL(a.bm.춤췷(), a.bm.췧춚());
    public static bbL strporusenidopravceOTHER = new bbL(a.bm.춤췮(), a.bm.췧춚());
    public static bbL vedouci = new bbL(a.bm.춤췦(), a.bm.췧춚());
    public static bbL KontrolujiciOrgan = new bbL(a.bm.춤춝(), a.bm.췧춚());
    public static bbL KrajskyUrad = new bbL(a.bm.춤춢(), a.bm.췧춚());
    /// <summary>
    /// The str10_, str7_ and str8_ entries each have their own first call; none of them repeats
    /// another entry's key.
    /// </summary>
    public static bbL str10_1 = new bbL(a.bm.춤춍(), a.bm.췧춚());
    public static bbL str10_2 = new bbL(a.bm.춤췣(), a.bm.췧춚());
    public static bbL str10_3 = new bbL(a.bm.춤췩(), a.bm.췧춚());
    public static bbL str10_4 = new bbL(a.bm.춤췴(), a.bm.췧춚());
    public static bbL str10_5 = new bbL(a.bm.춤췫(), a.bm.췧춚());
    public static bbL str10_6 = new bbL(a.bm.춤췋(), a.bm.췧춚());
    public static bbL str7_1a = new bbL(a.bm.춤췅(), a.bm.췧춚());
    public static bbL str7_1b = new bbL(a.bm.춤췺(), a.bm.췧춚());
    public static bbL str7_1c = new bbL(a.bm.춤춓(), a.bm.췧춚());
    public static bbL str7_2d = new bbL(a.bm.춤췼(), a.bm.췧춚());
    public static bbL str7_2e = new bbL(a.bm.춤췈(), a.bm.췧춚());
    public static bbL str8_2f = new bbL(a.bm.춤췙(), a.bm.췧춚());
    public static bbL str8_2g = new bbL(a.bm.춤춸(), a.bm.췧춚());
    /// <summary>
    /// strfiremni and strsilnicni have their own calls, so nothing links them to the str10_, str7_
    /// or str8_ entries above.
    /// </summary>
    public static bbL strfiremni = new bbL(a.bm.춤춪(), a.bm.췧춚());
    public static bbL strsilnicni = new bbL(a.bm.춤췃(), a.bm.췧춚());
    /// <summary>
    /// The single-letter entries each use their own first call, in the same pattern as the rest of
    /// the class.
    /// </summary>
    public static bbL A = new bbL(a.bm.춤취(), a.bm.췧춚());
    public static bbL B = new bbL(a.bm.춤춉(), a.bm.췧춚());
    public static bbL E = new bbL(a.bm.춤췬(), a.bm.췧춚());
    public static bbL F = new bbL(a.bm.춤춬(), a.bm.췧춚());
    public static bbL G = new bbL(a.bm.춤춰(), a.bm.췧춚());
    public static bbL H = new bbL(a.bm.춤췤(), a.bm.췧춚());
    public static bbL I = new bbL(a.bm.춤춗(), a.bm.췧춚());
    public static bbL J = new bbL(a.bm.춤추(), a.bm.췧춚());
    public static bbL K = new bbL(a.bm.춤츁(), a.bm.췧춚());
    public static bbL L = new bbL(a.bm.춤췪(), a.bm.췧춚());
    /// <summary>
    /// strbutok reuses the key of OK. strbutstorno has a key of its own.
    /// </summary>
    public static bbL strbutok = new bbL(a.bm.췧췸(), a.bm.췧춚());
    /// <summary>
    /// strbutstorno passes a.bm.췳춲(). strclearlist1, strclearlist2 and strwarning each use their
    /// own call, and strwarning is separate from Varovani.
    /// </summary>
    public static bbL strbutstorno = new bbL(a.bm.췳춲(), a.bm.췧춚());
    public static bbL strclearlist1 = new bbL(a.bm.춤춭(), a.bm.췧춚());
    public static bbL strclearlist2 = new bbL(a.bm.춤춙(), a.bm.췧춚());
    public static bbL strwarning = new bbL(a.bm.춤췛(), a.bm.췧춚());
    /// <summary>
    /// The last entries each use a separate key call. Appending new entries after them keeps the
    /// earlier initializers running in the same order.
    /// </summary>
    public static bbL strNoLockValidate = new bbL(a.bm.춆춧(), a.bm.췧춚());
    /// <summary>
    /// strPOSOBY through strVTACH each use a call that appears only once, so changing any one of
    /// them leaves the rest of the table unchanged.
    /// </summary>
    public static bbL strPOSOBY = new bbL(a.bm.춆췧(), a.bm.췧춚());
    public static bbL strPVLASTNI = new bbL(a.bm.춆췓(), a.bm.췧춚());
    public static bbL strSTAT = new bbL(a.bm.춆췜(), a.bm.췧춚());
    public static bbL strTYPSIL = new bbL(a.bm.춆췾(), a.bm.췧춚());
    public static bbL strVOZPARK = new bbL(a.bm.춆췍(), a.bm.췧춚());
    public static bbL strVSTAT = new bbL(a.bm.춆췳(), a.bm.췧춚());
    public static bbL strVTACH = new bbL(a.bm.춆춫(), a.bm.췧춚());
  }
}
