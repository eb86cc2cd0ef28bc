/*
 * Maps rights records (table PRAVA, each identified by a KOD string) to display captions, loads
 * them from the database and answers permission questions for the current session. Most static
 * checks read two lists from bbDBAppInfo: the user's rights (PravaxUzivatele) and the group's
 * rights (PravaxSkupiny). Each list's Has scans its entries for a matching KOD. The editing checks
 * consult the user's list before the group's. Within each list, a specific ban beats a specific
 * allowance, which beats the general edit ban cz.PravoZakazUprav, and with nothing set editing is
 * allowed. The web checks instead query the per-user and per-group rights through a bbDBCommander
 * by ID.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using System.Collections.Generic;
using System.Linq;

namespace lornerex.Welmerio.Objects
{
    [bbDBExportFullMarked]
    [bbDBTable("PRAVA")]
    public partial class bbPRAVA:bbTABLE_BASE,IbbDBIIImportable
    {
        #region Public Properties
        /// <summary>
        /// Caption shown for the right, derived from KOD: the first matching known code yields its
        /// localized text from bbPRAVA_LNG.
        /// </summary>
        [bbDMCaptionAttribute("Název")]
        public string KOD_STR
        {
            get
            {
                if (KOD == cz.PravoAdministrace) return bbPRAVA_LNG.strAdministratorskaPrava;
                if (KOD == cz.PravoVsichniRidici)return bbPRAVA_LNG.strPravoNaVsechnyRidice;
                if (KOD == cz.PravoVsechnaVozidla)return bbPRAVA_LNG.strPravoNaVsechnaVozidla;
                if (KOD == cz.PravoZakazUprav)return bbPRAVA_LNG.strZakazUpravyAPorizovaniDat;
                if (KOD == cz.PravoOchranaOsobnichUdaju)return bbPRAVA_LNG.strOchranaOsobnichUdaju;
                if (KOD == cz.PravoZakazEditaceRidicu)return bbPRAVA_LNG.strZakazEditaceRidicu;
                if (KOD == cz.PravoPovoleniEditaceRidicu)return bbPRAVA_LNG.strPovoleniEditaceRidicu;
                if (KOD == cz.PravoZakazEditaceVozidel)return bbPRAVA_LNG.strZakazEditaceVozidel;
                if (KOD == cz.PravoPovoleniEditaceVozidel)return bbPRAVA_LNG.strPovoleniEditaceVozidel;
                if (KOD == cz.PravoZakazEditaceKotoucku)return bbPRAVA_LNG.strZakazEditaceKotoucku;
                if (KOD == cz.PravoPovoleniEditaceKotoucku)return bbPRAVA_LNG.strPovoleniEditaceKotoucku;
                if (KOD == cz.PravoZakazEditaceDigi)return bbPRAVA_LNG.strZakazEditaceDigitalnichDat;
                if (KOD == cz.PravoPovoleniEditaceDigi)return bbPRAVA_LNG.strPovoleniEditaceDigitalnichDat;
                if(KOD==cz.PravoZakazEditaceDokladu)return  bbPRAVA_LNG.strZakazEditaceDokladu;
                if(KOD==cz.PravoPovoleniEditaceDokladu)return  bbPRAVA_LNG.strPovoleniEditaceDokladu;
                if(KOD==cz.PravoZakazEditaceFirem)return bbPRAVA_LNG.strZakazEditaceFirem;
                if (KOD == cz.PravoPovoleniEditaceFirem)return bbPRAVA_LNG.strPovoleniEditaceFirem;
                if (KOD == cz.PravoZakazEditaceSvatku)return bbPRAVA_LNG.strZakazEditaceSvatku;
                if (KOD == cz.PravoPovoleniEditaceSvatku)return bbPRAVA_LNG.strPovoleniEditaceSvatku;
                if (KOD == cz.PravoPorizovatKontroly)return bbPRAVA_LNG.strPravoPorizovatKontroly;
                if (KOD == cz.PravoProhlizeniVsechKontrol)return bbPRAVA_LNG.strProhlizeniVsechKontrol;
                if (KOD == cz.PravoProhlizeniKontrolStrediska)return bbPRAVA_LNG.strProhlizeniKontrolStrediska;
                if (KOD == cz.PravoWebAdministrace)return bbPRAVA_LNG.strWebPravoAdministraceWebu;
                if (KOD == cz.PravoWebUkladatFiremniData)return bbPRAVA_LNG.strWebPravoUkladatFiremniData;
                if (KOD == cz.PravoWebKontrolovatFiremniData)return bbPRAVA_LNG.strWebPravoKontrolovatFiremniData;
                // Codes not listed above, such as a code added only in the database, are displayed
                // as the raw KOD string.
                return KOD;
            }
            // Assignments are discarded, so the caption always reflects the current KOD and cannot
            // be stored separately.
            set { }
        }
        #endregion

     

         /// <summary>
         /// Import lookup for IbbDBIIImportable: selects the first PRAVA row whose code column
         /// equals this instance's KOD and returns the SelectFirst result as object. Unlike
         /// LoadByKod, it passes false as the second bbDBSelectParams flag.
         /// </summary>
         public object AllreadyExists(bbDBCommander cmd)
        {
            var par = new bbDBSelectParams(false, false);
            par.Condition.AndEquals(cz.SloupecKod, KOD); ;
            return cmd.SelectFirst<bbPRAVA>(par);
        }


        #region Public Properties
        long _idPrava;
        /// <summary>
        /// Identity column of the PRAVA table, marked by bbDBFieldIdentity.
        /// </summary>
        [bbDBFieldIdentity]
        public long ID_PRAVA { 
            get { return _idPrava; }
            set { _idPrava = value; } 
        }
        string _kod = string.Empty;
        /// <summary>
        /// The right's code, stored as an ASCII string of length 20; it starts as an empty string,
        /// not null. Every Has check compares against this value.
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING_ASCII,true)]
        public string KOD {
            get { return _kod; } 
            set { _kod = value; } 
        }
        #endregion

        #region Public Implementation



        /// <summary>
        /// Returns the first PRAVA row whose code column equals kod, using the same condition as
        /// AllreadyExists.
        /// </summary>
        public static bbPRAVA LoadByKod(bbDBCommander cmd,  string kod)
        {
            var par = new bbDBSelectParams(false, true);
            par.Condition.AndEquals(cz.SloupecKod, kod);
            return cmd.SelectFirst<bbPRAVA>(par);
        }

        public static bbPRAVA[] Load(bbDBCommander cmd)
        {
            return cmd.Select<bbPRAVA>(null, -1);
        }
        #endregion


        #region Public Static Interface




        /// <summary>
        /// Grants administration when either list reports cz.PravoAdministrace. Through Has, this
        /// also covers the protected user login or protected group name even without an explicit
        /// entry.
        /// </summary>
        public static bool PravoNaAdministraci(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoAdministrace)) return true;
            if (info.PravaxSkupiny.Has(cz.PravoAdministrace)) return true;
            return false;
        }
        /// <summary>
        /// Works in reverse to the other checks: the personal-data protection code in either list
        /// denies access. The result is true only when neither list contains it.
        /// </summary>
        public static bool PravoOsobniUdaje(bbDBAppInfo info)
        {
            if (info.PravaxSkupiny.Has(cz.PravoOchranaOsobnichUdaju)) return false;
            if (info.PravaxUzivatele.Has(cz.PravoOchranaOsobnichUdaju)) return false;
            return true;
        }


        /// <summary>
        /// Editing of digital data. Order matters: the user's ban, then the user's allowance, then
        /// the user's general ban, and only then the same three for the group. Example: if the user
        /// has PravoZakazUprav and the group has PravoPovoleniEditaceDigi, the check on the user's
        /// general ban returns false before the group is read. If the user has
        /// PravoPovoleniEditaceDigi and the group has PravoZakazEditaceDigi, the result is true.
        /// </summary>
        public static bool PravoEditaceDigi(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceDigi))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceDigi))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;

            if(info.PravaxSkupiny.Has(cz.PravoZakazEditaceDigi))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceDigi))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;

        }

        /// <summary>
        /// Disc editing, with the same precedence as PravoEditaceDigi but using the Kotoucku ban
        /// and allowance codes.
        /// </summary>
        public static bool PravoEditaceKot(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceKotoucku))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceKotoucku))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;

            if (info.PravaxSkupiny.Has(cz.PravoZakazEditaceKotoucku))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceKotoucku))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;

        }

        /// <summary>
        /// Document editing, with the same user-first precedence, using the Dokladu ban and
        /// allowance codes.
        /// </summary>
        public static bool PravoEditaceDokladu(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceDokladu))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceDokladu))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;

            if (info.PravaxSkupiny.Has(cz.PravoZakazEditaceDokladu))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceDokladu))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;
        }
        /// <summary>
        /// Driver editing, with the same precedence, using the Ridicu codes. A user's explicit
        /// allowance overrides a group's driver ban or general ban.
        /// </summary>
        public static bool PravoEditaceRidicu(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceRidicu))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceRidicu))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoZakazEditaceRidicu))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceRidicu))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;
        }

        /// <summary>
        /// Vehicle editing, with the same precedence, using the Vozidel codes.
        /// </summary>
        public static bool PravoEditaceVozidel(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceVozidel))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceVozidel))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoZakazEditaceVozidel))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceVozidel))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;
        }

        /// <summary>
        /// Company editing, with the same precedence, using the Firem codes.
        /// </summary>
        public static bool PravoEditaceFirem(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceFirem))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceFirem))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoZakazEditaceFirem))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceFirem))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;
        }

        /// <summary>
        /// Holiday editing, with the same precedence, using the Svatku codes.
        /// </summary>
        public static bool PravoEditaceSvatku(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazEditaceSvatku))
                return false;
            if (info.PravaxUzivatele.Has(cz.PravoPovoleniEditaceSvatku))
                return true;
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoZakazEditaceSvatku))
                return false;
            if (info.PravaxSkupiny.Has(cz.PravoPovoleniEditaceSvatku))
                return true;
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
                return false;
            return true;
        }


        /// <summary>
        /// Has no specific ban or allowance codes of its own. Only the general edit ban in either
        /// list denies, so no entry can allow this edit once that ban is present.
        /// </summary>
        public static bool PravoEditaceZakazek(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
            {
                return false;
            }
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same rule as PravoEditaceZakazek: it is denied only by the general edit ban in
        /// the user's or group's list.
        /// </summary>
        public static bool PravoEditaceStredisek(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
            {
                return false;
            }
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Generic edit check: false if either list holds cz.PravoZakazUprav, otherwise true,
        /// including when both lists are empty.
        /// </summary>
        public static bool PravoEditace(bbDBAppInfo info)
        {
            if (info.PravaxUzivatele.Has(cz.PravoZakazUprav))
            {
                return false;
            }
            if (info.PravaxSkupiny.Has(cz.PravoZakazUprav))
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Provo na vsechny rodice , nebo pravo na sluzby
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool PravoNaVsechnyRidice(bbDBAppInfo info)
        {


            // In Control mode, access to every driver is granted without looking at either list.
            if (info.Mode == milaBexMode.Control)
            {
                return true;
            }
            // Administration in either list implies access to all drivers, so the explicit
            // all-drivers code is needed only for non-administrators.
            if (info.PravaxSkupiny.Has(cz.PravoAdministrace)) return true;
            if (info.PravaxSkupiny.Has(cz.PravoVsichniRidici)) return true;
            if (info.PravaxUzivatele.Has(cz.PravoAdministrace)) return true;
            if (info.PravaxUzivatele.Has(cz.PravoVsichniRidici)) return true;
  
            return false;
        } 
        /// <summary>
        /// Provo na vsechny vozidla , nebo pravo na sluzby
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool PravoNaVsechnaVozidla(bbDBAppInfo info)
        {

            // Control mode grants access to all vehicles before any list is consulted.
            if (info.Mode == milaBexMode.Control )
            {
                return true;
            }

            // Administration in the group or user list implies access to all vehicles, as in
            // PravoNaVsechnyRidice.
            if (info.PravaxSkupiny.Has(cz.PravoAdministrace)) return true;
            if (info.PravaxSkupiny.Has(cz.PravoVsechnaVozidla)) return true;
            if (info.PravaxUzivatele.Has(cz.PravoAdministrace)) return true;
            if (info.PravaxUzivatele.Has(cz.PravoVsechnaVozidla)) return true;
            return false;
        }
        /// <summary>
        /// Checks by IDs through bbUZIVATEL_PRAVA and bbSKUPINA_PRAVA rather than the bbDBAppInfo
        /// lists. The web administration right from either the user or the group grants it, with
        /// the user checked first.
        /// </summary>
        public static bool PravoWebAdmin(bbDBCommander cmd, long ID_UZIVATEL, long ID_SKUPINA)
        {
            if (bbUZIVATEL_PRAVA.MaPravo(cmd, ID_UZIVATEL, cz.PravoWebAdministrace)) return true;
            if (bbSKUPINA_PRAVA.MaPravo(cmd, ID_SKUPINA, cz.PravoWebAdministrace)) return true;
    
            return false;
        }
        /// <summary>
        /// Grants when the user or group holds PravoWebUkladatFiremniData. The
        /// PravoWebKontrolovatFiremniData code is not consulted here.
        /// </summary>
        public static bool PravoWebCompany(bbDBCommander cmd, long ID_UZIVATEL, long ID_SKUPINA)
        {
            if (bbUZIVATEL_PRAVA.MaPravo(cmd, ID_UZIVATEL, cz.PravoWebUkladatFiremniData)) return true;
            if (bbSKUPINA_PRAVA.MaPravo(cmd, ID_SKUPINA, cz.PravoWebUkladatFiremniData)) return true;

            return false;
        }
        #endregion

    }

    /// <summary>  
    /// Prava skupiny
    /// </summary>
    public class bbPRAVA_SKUPINY : List<bbPRAVA>
    {
        #region Public Properties
        /// <summary>
        /// Owning group, set by Load. Has reads its NAZEV when asked about the administration code.
        /// </summary>
        bbSKUPINA _skupina;
        public bbSKUPINA Skupina
        {
            get { return _skupina; }
            set { _skupina = value; }
        }
        #endregion

        #region Public Static Interface
        /// <summary>
        /// Copies each right returned for the group into a new list, then loads the group itself so
        /// that Has can check the protected-group name.
        /// </summary>
        public static bbPRAVA_SKUPINY Load(bbDBCommander cmd, long ID_SKUPINA)
        {
           
            bbPRAVA_SKUPINY rt = new bbPRAVA_SKUPINY();
            foreach (bbPRAVA p in bbSKUPINA_PRAVA.Load(cmd, ID_SKUPINA))
            {
                rt.Add(p);
            }
            rt._skupina = bbSKUPINA.LoadByID(cmd, ID_SKUPINA);
            return rt;
        }
        #endregion

        /// <summary>
        /// Exact, case-sensitive comparison of each entry's KOD with kod. For the administration
        /// code only, the group named bbSKUPINA.ProtectedGroup counts as having it even with an
        /// empty list. Any other code returns false when no entry matches.
        /// </summary>
        public bool Has(string kod)
        {
            if (kod == cz.PravoAdministrace)
            {
                if (_skupina.NAZEV == bbSKUPINA.ProtectedGroup) return true;
            }
            foreach (bbPRAVA u in this)
            {
                if (u.KOD == kod) return true;
            }
            return false;
        }
    }


    /// <summary>  
    /// Prava uzivatele
    /// </summary>
    public class bbPRAVA_UZIVATELE : List<bbPRAVA>
    {
        #region Public Properties
        /// <summary>
        /// Owning user, set by Load. Has reads its LOGIN when asked about the administration code.
        /// </summary>
        bbUZIVATEL _uzivatel;
        public bbUZIVATEL Uzivatel
        {
            get { return _uzivatel; }
            set { _uzivatel = value; }
        }
        #endregion

        #region Public Static Interface
        /// <summary>
        /// Copies each right assigned to the user into a new list, then loads the user so that Has
        /// can recognise the protected login.
        /// </summary>
        public static bbPRAVA_UZIVATELE Load(bbDBCommander cmd, long ID_UZIVATEL)
        {
            bbPRAVA_UZIVATELE rt = new bbPRAVA_UZIVATELE();
            foreach (bbPRAVA p in bbUZIVATEL_PRAVA.Load(cmd, ID_UZIVATEL))
            {
                rt.Add(p);
            }
            rt._uzivatel = bbUZIVATEL.LoadByID(cmd, ID_UZIVATEL);
            return rt;
        }
        #endregion

        /// <summary>
        /// Mirrors bbPRAVA_SKUPINY.Has: the login equal to bbUZIVATEL.ProtectedUser always has
        /// administration. Every other code needs an entry whose KOD matches exactly.
        /// </summary>
        public bool Has(string kod)
        {
            if (kod == cz.PravoAdministrace)
            {
                if (_uzivatel.LOGIN == bbUZIVATEL.ProtectedUser) return true;
            }
            foreach (bbPRAVA u in this)
            {
                if (u.KOD == kod) return true;
            }
            return false;
        }
    }
}
