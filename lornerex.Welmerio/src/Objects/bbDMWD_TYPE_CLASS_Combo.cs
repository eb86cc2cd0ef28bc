/*
 * Supplies the fixed list of watchdog check kinds as key and caption pairs. Each key is the string
 * later stored in CLASSNAME and matched in bbWD_TYPE.CreateWDObject, and each caption comes from
 * bbWD_TYPE_LNG. bbWD_TYPE.InitializeTypes walks this same list to seed one WD_TYPE row per key.
 */
using lornerex.Libs.DataModel;
using System.Collections.Generic;

namespace lornerex.Welmerio.Objects
{
	public class bbDMWD_TYPE_CLASS_Combo : bbDMComboValuesAttribute
	{
		/// <summary>
		/// The order of the Add calls is the order the combo shows. Keys must stay unique, and each
		/// key needs a matching branch in bbWD_TYPE.CreateWDObject, because a stored key with no
		/// branch makes bbWD_TYPE.WDObject throw.
		/// </summary>
		public override void GetComboValues(List<bbDMComboValue> Values)
		{
			Values.Add(new bbDMComboValue(a.cz.뉺뉦(), bbWD_TYPE_LNG.strRucneVlozeneUdalostiUzivatele));
			Values.Add(new bbDMComboValue(a.cz.뉺늤(), bbWD_TYPE_LNG.strVycteniKaretRidicu));
			Values.Add(new bbDMComboValue(a.cz.뉺늇(), bbWD_TYPE_LNG.strVycteniVozidel));
			Values.Add(new bbDMComboValue(a.cz.뉺뉹(), bbWD_TYPE_LNG.strObnovaKaretRidicu));
			Values.Add(new bbDMComboValue(a.cz.뉺늦(), bbWD_TYPE_LNG.strPlatnostObcanskehoPrukazuRidicu));
			Values.Add(new bbDMComboValue(a.cz.뉺닖(), bbWD_TYPE_LNG.strPlatnostRidicskehoPrukazuRidicu));
			Values.Add(new bbDMComboValue(a.cz.뉺늬(), bbWD_TYPE_LNG.strPlatnostPasuRidicu));
			Values.Add(new bbDMComboValue(a.cz.뉺뉭(), bbWD_TYPE_LNG.strKonecPlatnostiPrukazuADR));
			Values.Add(new bbDMComboValue(a.cz.뉺는(), bbWD_TYPE_LNG.strPlatnostProfesnichPrukazuRidicu));
			Values.Add(new bbDMComboValue(a.cz.뉺닔(), bbWD_TYPE_LNG.strPlatnostSTKvozidel));
			Values.Add(new bbDMComboValue(a.cz.뉺닁(), bbWD_TYPE_LNG.strPlatnostEmisniKontrolyVozidel));
			Values.Add(new bbDMComboValue(a.cz.뉺늭(), bbWD_TYPE_LNG.strKalibraceTachografuVozidla));
			Values.Add(new bbDMComboValue(a.cz.뉺닕(), bbWD_TYPE_LNG.strPlanovanýServisVozidla));
			Values.Add(new bbDMComboValue(a.cz.뉺늫(), bbWD_TYPE_LNG.strServisPriStavuTachometru));
		}
	}

	/// <summary>Message classes the watchdog forms tell apart.</summary>
	public static class bbMSG_CLASS
	{
		/// <summary>Events the user entered by hand (the first class above), the only ones that can be edited.</summary>
		public static readonly string tagstrMSG_CLASS_PARTIE = a.cz.뉺뉦();
	}
}
