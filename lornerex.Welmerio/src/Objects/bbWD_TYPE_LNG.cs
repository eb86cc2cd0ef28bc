/*
 * Holds the captions for the check kinds listed by bbDMWD_TYPE_CLASS_Combo: one static bbL per
 * kind, each built with the same second argument, created when the class is first used.
 */
using lornerex.App;

namespace lornerex.Welmerio.Objects
{
	public static class bbWD_TYPE_LNG
	{
		/// <summary>
		/// These are plain public static fields, not readonly, so any code can replace a caption
		/// and the combo then shows the new one.
		/// </summary>
		public static bbL strKalibraceTachografuVozidla = new bbL(a.cz.뉺늠(), a.cz.늍());
		public static bbL strObnovaKaretRidicu = new bbL(a.cz.뉺느(), a.cz.늍());
		public static bbL strPlanovanýServisVozidla = new bbL(a.cz.뉺닜(), a.cz.늍());
		public static bbL strPlatnostEmisniKontrolyVozidel = new bbL(a.cz.뉺늗(), a.cz.늍());
		public static bbL strPlatnostObcanskehoPrukazuRidicu = new bbL(a.cz.뉺닀(), a.cz.늍());
		public static bbL strPlatnostPasuRidicu = new bbL(a.cz.뉺뉲(), a.cz.늍());
		public static bbL strPlatnostProfesnichPrukazuRidicu = new bbL(a.cz.뉺뉥(), a.cz.늍());
		public static bbL strPlatnostRidicskehoPrukazuRidicu = new bbL(a.cz.뉺뉳(), a.cz.늍());
		public static bbL strKonecPlatnostiPrukazuADR = new bbL(a.cz.늰닛(), a.cz.늍());
		public static bbL strPlatnostSTKvozidel = new bbL(a.cz.뉺늯(), a.cz.늍());
		public static bbL strRucneVlozeneUdalostiUzivatele = new bbL(a.cz.뉺늁(), a.cz.늍());
		public static bbL strServisPriStavuTachometru = new bbL(a.cz.뉺뉧(), a.cz.늍());
		public static bbL strVycteniKaretRidicu = new bbL(a.cz.뉺닍(), a.cz.늍());
		public static bbL strVycteniVozidel = new bbL(a.cz.뉺뉵(), a.cz.늍());
	}
	
}
