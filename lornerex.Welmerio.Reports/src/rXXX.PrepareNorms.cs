/*
 * Turns rule-violation messages into explanation texts, and chooses which AETR evaluation results
 * (norm sets) a report offers and uses for a driver. Getrozpor462 compares a message's exact
 * runtime type with known message classes and returns a text from ReportTexts, or an
 * unknown-violation text with the type name when nothing matches. The PrepareNorms overloads first
 * get a group name from the report form or a parent inspection. They then pull that group's
 * results out of the driver data, pick the current result and the list of offered results, and
 * write the group actually used into a parameter store. GetTimeFrom and GetTimeTo adjust an
 * interval's bounds using the days of the result that applies at its start.
 */
using System;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using jsc = lornerex.Welmerio.Reports.ReportTexts;


namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Zjednotena trida se vsemi reporty
    /// </summary>
    public partial class rXXX : bbReport
    {
		#region PRIVATE FUNCTIONS
		/// <summary>
		/// Vraci text rozporovani podle typu normy
		/// </summary>
		/// <returns></returns>
		public static string Getrozpor462(AetrMessage m)
        {
            // Type equality is exact, not an assignability test, so a subclass of a listed message
            // matches no branch and ends in the unknown-violation text at the end.
            System.Type type = m.GetType();

            //priklady podle typu na oddelene radky!!!
            #region NORMA_561

            if (type == typeof(n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu) ||
                type == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin))
            {
                // The pre-2017 message and its 2017 counterpart share one branch; all driving and
                // rest time messages of regulation 561 in this region get the same Rozpor561 text.
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_DobaRizeniDelsiJak10Hodin) ||
                type == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_DobaRizeniVTydnuViceNez56Hodin) ||
                type == typeof(n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin) ||
                type == typeof(n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_NedodrzeniPrestavkyVRizeni) ||
                type == typeof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna) ||
                type == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_DobaOdpocinkuPod9Hodin) ||
                type == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_NenalezenDenniOdpocinek24))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_DobaOdpocinku30Pod9Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_NenalezenDenniOdpocinek30))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_NenalezenTydenniOdpocinek))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_NedostatecnaDobaTOD45))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_NenalezenaNahradaOdpocinku))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_PrekrocenaDobaMeziTOD) ||
                type == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD6))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna) ||
                type == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD12))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna) ||
                type == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_561_2017_msg_NedostatecnaDobaTOD69))
            {
                return jsc.Rozpor561();
            }
            #endregion


            #region NORMA_165

            else if (type == typeof(n_165_msg_NedolozeneRezimyCinnostiRidice))
            {
                // The only regulation 165 message in its region; it has its own text for
                // undocumented driver activity modes.
                return jsc.RozporRezimyCinnosti();
            }
            #endregion


            #region NORMA_561_analog
            else if (type == typeof(n_561_msg_PorusenaOsadkaRizenim))
            {
                // The analog crew-driving violation gets a dedicated crew text instead of
                // Rozpor561.
                return jsc.RozporOsadka();
            }
            #endregion

            #region NORMY_AETR

            else if (type == typeof(n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
            {
                // AETR driving and rest time messages reuse the same text as their regulation 561
                // counterparts.
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DobaRizeniDelsiJak10Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeni))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_DvaZkraceneTOD))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_NenalezenaNahradaOdpocinku))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_PrekrocenaDobaMeziTOD))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            {
                return jsc.Rozpor561();
            }
            else if (type == typeof(n_AETR_msg_RidicNezajistilFungovaniAPouziti))
            {
                // RozporObsluhaTachografu is shared by several AETR and regulation 165 messages
                // about operating the tachograph, such as card removal, unapproved models and
                // switch devices.
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_AETR_msg_DopravceNepredlozilPozadovaneZaznamy))
            {
                return jsc.RozporDopravceZaznamy();
            }
            else if (type == typeof(n_AETR_msg_VytiskyVeSpatnemStavu))
            {
                return jsc.RozporZaznamoveListy();
            }
            else if (type == typeof(n_AETR_msg_PouzitiNeschvalenehoVzoru))
            {
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_AETR_msg_NeopravnenePouzitiKarty))
            {
                return jsc.RozporAetrPouzitiKarty();
            }
            else if (type == typeof(n_AETR_msg_RidicMaViceKaret))
            {
                return jsc.RozporKarty();
            }
            else if (type == typeof(n_AETR_msg_PouzitiZnecistenePoskozeneKarty))
            {
                return jsc.RozporPoskozeni();
            }
            else if (type == typeof(n_AETR_msg_PouzitiPoskozenychZaznamovychListu))
            {
                return jsc.RozporAetrPoskozeneListy();
            }
            else if (type == typeof(n_AETR_msg_DruhyRidicChybneVlozeni))
            {
                return jsc.RozporAetrDruhyRidic();
            }
            else if (type == typeof(n_AETR_msg_RizeniBezKartyRidice))
            {
                return jsc.RozporAetrRizeniBezKarty();
            }
            else if (type == typeof(n_AETR_msg_NeopravneneVyjmutiKarty))
            {
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_AETR_msg_NepouzityZaznamovyList))
            {
                return jsc.RozporAetrNepouzityList();
            }
            else if (type == typeof(n_AETR_msg_ListPouzivanDeleJak24))
            {
                return jsc.RozporAetrListPouzivan();
            }
            else if (type == typeof(n_AETR_msg_NedoplnilZaznamyNaKartu))
            {
                return jsc.RozporAetrNedoplnilZaznamy();
            }
            else if (type == typeof(n_AETR_msg_OsadkaNespravnyList))
            {
                return jsc.RozporAetrOsadkaList();
            }
            else if (type == typeof(n_AETR_msg_NespravnyDruhCinnosti))
            {
                return jsc.RozporAetrDruhCinnosti();
            }
            else if (type == typeof(n_AETR_msg_NepredlozenSpravnyPocetListyVytisku))
            {
                return jsc.RozporAetrPocetListu();
            }
            else if (type == typeof(n_AETR_msg_NepredlozenaKartaRidiceDigi))
            {
                return jsc.RozporAetrKartaDigi();
            }
            else if (type == typeof(n_AETR_msg_NevyhotoveniVytisku))
            {
                return jsc.RozporAetrNevyhotoveniVytisku();
            }
            else if (type == typeof(n_561_2017_msg_VekRidice))
            {
                // The 2017 driver age message appears in this region but shares RozporRidic with
                // the regulation 165 message about wrongly inserting a second driver.
                return jsc.RozporRidic();
            }
            else if (type == typeof(n_165_msg_DruhyRidicChybneVlozeni))
            {
                return jsc.RozporRidic();
            }
            else if (type == typeof(n_165_msg_ListPouzivanDeleJak24))
            {
                return jsc.RozporListPouzivan();
            }
            else if (type == typeof(n_165_msg_NebylySymbolyZemi))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_165_msg_NebylVlozenSymbolZemeDigi))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_165_msg_NebylVlozenSymbolZeme))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_165_msg_NebylyVlozenySymbolyZemi))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_165_msg_NeopravneneVyjmutiKarty))
            {
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_165_msg_NepouzityZaznamovyList))
            {
                return jsc.RozporZaznamoveListy();
            }
            else if (type == typeof(n_165_msg_NespravneStredovePole))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_165_msg_NespravnyDruhCinnosti))
            {
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_165_msg_PouzitiPoskozenychZaznamovychListu))
            {
                return jsc.RozporZaznamoveListy();
            }
            else if (type == typeof(n_165_msg_PouzitiZnecistenePoskozeneKarty))
            {
                return jsc.RozporStavTachografu();
            }
            else if (type == typeof(n_165_msg_RizeniBezKartyRidice))
            {
                return jsc.RozporRizeniBezKarty();
            }
            else if (type == typeof(n_165_msg_VytiskyVeSpatnemStavu))
            {
                return jsc.RozporPoskozeni();
            }
            else if (type == typeof(n_165_msg_NedoplnilZaznamyNaList) ||
                     type == typeof(n_165_msg_NedoplnilZaznamyNaKartu))
            {
                // Missing manual entries on a record sheet and on a card give one text.
                return jsc.RozporNedoplnilZaznamy();
            }
            else if (type == typeof(n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla))
            {
                return jsc.RozporNepredlozeni();
            }
            else if (type == typeof(n_165_msg_OsadkaNespravnyList))
            {
                return jsc.RozporOsadkaList();
            }
            else if (type == typeof(n_165_msg_ChybnyPocetListu) ||
                     type == typeof(n_165_msg_NepredlozenSpravnyPocetListyVytisku))
            {
                // A wrong sheet count and an unpresented correct number of sheets or printouts are
                // both reported as non-presentation.
                return jsc.RozporNepredlozeni();
            }
            else if (type == typeof(n_165_msg_DopravceNepredlozilPozadovaneZaznamy))
            {
                return jsc.RozporDopravceZaznamy();
            }
            else if (type == typeof(n_561_msg_NeprovedenRucniZapisAnalog) ||
                     type == typeof(n_561_2017_msg_NeprovedenRucniZapisAnalog))
            {
                return jsc.RozporRucniZaznam();
            }
            else if (type == typeof(n_561_msg_NeprovedenRucniZaznamDigi) ||
                     type == typeof(n_561_2017_msg_NeprovedenRucniZaznamDigi))
            {
                return jsc.RozporRucniZaznam();
            }
            else if (type == typeof(n_561_2017_msg_OdpocinekVeVozidle) ||
                     type == typeof(n_561_2017_msg_ZamestnavatelNehradiNaklady))
            {
                // Resting in the vehicle and the employer not covering costs share one text.
                return jsc.RozporOdpocinekVeVozidle();
            }
            else if (type == typeof(n_561_msg_DobaNaCesteJakoPrestavka) ||
                     type == typeof(n_561_2017_msg_DobaNaCesteJakoPrestavka))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_561_msg_JizdaOutNeniJinePrace) ||
                     type == typeof(n_561_2017_msg_JizdaOutNeniJinePrace))
            {
                return jsc.RozporUdajeZaznamu();
            }
            else if (type == typeof(n_561_msg_ChybiRucneDuvodList) ||
                     type == typeof(n_561_2017_msg_ChybiRucneDuvodList))
            {
                return jsc.RozporRucniZaznam();
            }
            else if (type == typeof(n_561_msg_ChybiRucneDuvodVytisk) ||
                     type == typeof(n_561_2017_msg_ChybiRucneDuvodVytisk))
            {
                return jsc.RozporRucniZaznam();
            }
            else if (type == typeof(n_561_msg_NepredlozeniZaznamuOPrestupku) ||
                     type == typeof(n_561_2017_msg_NepredlozeniZaznamuOPrestupku))
            {
                return jsc.RozporPrestupek();
            }
            else if (type == typeof(n_561_msg_NespravnyTyptachografu) ||
                     type == typeof(n_561_2017_msg_NespravnyTyptachografu))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_NespravneKalibrovanyTachograf))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_ChybejiciMontazniStitek))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_ChybejiciPlomby))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_NebylPoskytnutVytisk) ||
                     type == typeof(n_165_msg_PouzitiNeschvalenehoVzoru))
            {
                return jsc.RozporNepredlozeni();
            }
            else if (type == typeof(n_165_msg_NeinstalovanyNeaktivovanyTachograf))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_NeohlasenaZtrataKradez))
            {
                return jsc.RozporZtrataKarty();
            }
            else if (type == typeof(n_165_msg_NeopravnenePouzitiKarty))
            {
                return jsc.RozporKarty();
            }
            else if (type == typeof(n_165_msg_NepovolenePropojeniNeboPrepinac))
            {
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_165_msg_NepredlozenaKartaRidiceAnalog))
            {
                return jsc.RozporNepredlozeni();
            }
            else if (type == typeof(n_165_msg_NepredlozenaKartaRidiceDigi))
            {
                return jsc.RozporNepredlozeni();
            }
            else if (type == typeof(n_165_msg_NeprovedenaDvouletaKontrola))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_NespravneOpravenyTachograf))
            {
                return jsc.RozporTachograf();
            }
            else if (type == typeof(n_165_msg_NespravnyCasTachografu))
            {
                return jsc.RozporStavTachografu();
            }
            else if (type == typeof(n_165_msg_NevracenaPoskozenaKarta))
            {
                return jsc.RozporVymenaKarty();
            }
            else if (type == typeof(n_165_msg_NevyhotoveniVytisku))
            {
                return jsc.RozporNevyhotoveniVytisku();
            }
            else if (type == typeof(n_165_msg_NevymenenaKarta))
            {
                return jsc.RozporVymenaKarty();
            }
            else if (type == typeof(n_165_msg_PoskozenaNeplatnaKarta))
            {
                return jsc.RozporPoskozeni();
            }
            else if (type == typeof(n_165_msg_PrilisDlouhoPoskozenyTachograf))
            {
                return jsc.RozporStavTachografu();
            }
            else if (type == typeof(n_165_msg_RidicMaViceKaret))
            {
                return jsc.RozporKarty();
            }
            else if (type == typeof(n_165_msg_RidicNezajistilFungovaniAPouziti))
            {
                return jsc.RozporObsluhaTachografu();
            }
            else if (type == typeof(n_165_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju))
            {
                return jsc.RozporObsluhaTachografu();
            }
			#endregion
			
			// Reached by every type not listed above. Type.Name is the short class name without
			// its namespace, so the result is the unknown-violation text directly followed by a
			// name such as SomeMessage.
			return jsc.NeznamyRozpor() + type.Name;
        }

		//novy postup
		public static void PrepareNorms(milaBexReport rep, bbDataIVRidic datadriver, bbDBAppInfo info, 
	        ref AetrResult actualresult, ref AetrResults availableresults)
		{
			// Report-level flow: group choice and results come from the application info, and the
			// chosen group name goes to the global REPParams store.
			string selectgroup = string.Empty;
			// Only with two or more results is there a choice, so only then is the form's
			// permitted group applied and a current plus offered list derived; with one or zero
			// results there is nothing to select.
			if (datadriver.Aetr.Results.Count > 1)
			{
				//id formulare
				selectgroup = PermitGroup(rep.ReportID, info);
				// Goes to the overload taking the report ID. If the permitted group is absent from
				// the driver data, that overload falls back to the first group and records it
				// under the report-prefixed key.
				AetrResults resns =  PrepareNorms(selectgroup, datadriver, info, rep.ReportID);

				// The norm stored for the report is read before GetResult runs, and is passed to
				// ParseResults together with the result GetResult returns, so these three calls
				// must keep this order.
				string selectresult = getActualResultNorma(rep);
				actualresult = GetResult(rep, info, resns, selectgroup);
				availableresults = ParseResults(selectresult, selectgroup, resns, actualresult);
			}
			else
			{
				if (datadriver.Aetr.Results.Count == 1)
				{
					// A single result becomes current directly and the offered list is emptied, so
					// the report shows no choice.
					actualresult = datadriver.Aetr.Results[0];
					availableresults.Clear();
				}
				else
				{
					// With no results at all, NoResult supplies a placeholder that carries a norm
					// and group, which the next line reads.
					actualresult = NoResult();
				}
				// The key here is not prefixed with the report ID, unlike the fallback write
				// inside the private overload.
				REPParams.SetParam(jsc.NormGroupKey(), actualresult.Norma.Group.Name);
			}

			//pokud je skupina prazdna a neni povolena moznost nastaveni norem
			if (actualresult == null && availableresults.Count == 0)
			{
				// If selection produced no current result and nothing is offered, the placeholder
				// is used so the group name can still be stored.
				actualresult = NoResult();
				REPParams.SetParam(jsc.NormGroupKey(), actualresult.Norma.Group.Name);
			}
			//pokud je nastavena nejaka norma a neni povolena moznost nastaveni norem
			else if (actualresult == null && !noNormList(rep.ReportID))
			{
				// If the report has a norm list (noNormList is false), ParseResult gets both
				// values by reference to settle the current result from the offered ones before
				// its group name is stored.
				ParseResult(ref actualresult, ref availableresults);
				REPParams.SetParam(jsc.NormGroupKey(), actualresult.Norma.Group.Name);
			}

		}

        //driver
        public static void PrepareNorms(milaBexReport rep, bbDataIVRidic datadriver,
            bbKONTROLARIDICI selectdriver, 
            ref AetrResult actualresult, ref AetrResults availableresults)
        {
            // Same flow as the report-level overload, but the permitted group comes from the
            // inspected driver, and group names are written into that driver's Params instead of
            // REPParams.
            string selectgroup = string.Empty;
            if (datadriver.Aetr.Results.Count > 1)
            {
                //id formulare
                selectgroup = PermitGroup(rep.ReportID, selectdriver);
                // Uses the driver-based private overload, whose fallback group is written to
                // selectdriver.Params.
                AetrResults resns = PrepareNorms(selectgroup, datadriver, selectdriver);

                string selectresult = getActualResultNorma(rep);
                // GetResult resolves against the driver record here; the order of reading the
                // stored norm, choosing the result and narrowing the offered list is as in the
                // report-level overload.
                actualresult = GetResult(rep, selectdriver, resns, selectgroup);
                availableresults = ParseResults(selectresult, selectgroup, resns, actualresult);
            }
            else
            {
                if (datadriver.Aetr.Results.Count == 1)
                {
                    actualresult = datadriver.Aetr.Results[0];
                    availableresults.Clear();
                }
                else
                {
                    actualresult = NoResult();
                }
                // Stored per driver, so separate drivers in one report keep separate group
                // choices.
                selectdriver.Params.SetString(jsc.NormGroupKey(), actualresult.Norma.Group.Name);
            }

            //pokud je skupina prazdna a neni povolena moznost nastaveni norem
            if (actualresult == null && availableresults.Count == 0)
            {
                actualresult = NoResult();
                selectdriver.Params.SetString(jsc.NormGroupKey(), actualresult.Norma.Group.Name);
            }
            //pokud je nastavena nejaka norma a neni povolena moznost nastaveni norem
            else if (actualresult == null && !noNormList(rep.ReportID))
            {
                ParseResult(ref actualresult, ref availableresults);
                selectdriver.Params.SetString(jsc.NormGroupKey(), actualresult.Norma.Group.Name);
            }

        }
        /// <summary>
        /// Returns the results to offer for a group. An empty group name returns the driver's full
        /// result collection. A named group that is absent falls back to the first group in the
        /// data, and that substitute name is written to the driver's parameters so later reads see
        /// the group actually used. The return is null only if the group is absent and the fallback
        /// finds nothing.
        /// </summary>
        private static AetrResults PrepareNorms(string group, bbDataIVRidic data, bbKONTROLARIDICI selectdriver)
        {
            AetrResults allresult = new AetrResults();

            //vstupni formulare nema normy -> pouziji se vsechny navazujici
            if (group == string.Empty)
            {
                return data.Aetr.Results;
            }
            //nacteni vysledku
            else
            {
                allresult = PrepareNorms(group, data);
                //pokud navratove formulare neobsahuje pozadovanou skupinu tak se pouzije prvni kteryje obsazen
                if (allresult == null && (data.Aetr.Results.AetrResultGroups.Count > 0))
                {
                    // Example: the requested group is "X", the data holds groups A and B, so A's
                    // results are used and "A" is stored under the group key.
                    group = data.Aetr.Results.AetrResultGroups[0].Group.Name;
                    allresult = PrepareNorms(group, data);
                    if (allresult != null)
                        selectdriver.Params.SetString(jsc.NormGroupKey(), group);
                }

                return allresult;
            }
        }
        /// <summary>
        /// Same as the driver variant, except the fallback group is stored in REPParams under the
        /// report ID followed by the group key, so each report keeps its own entry.
        /// </summary>
        private static AetrResults PrepareNorms(string group, bbDataIVRidic data, bbDBAppInfo info, string rpiid)
        {
            AetrResults allresult = new AetrResults();

            //vstupni formulare nema normy -> pouziji se vsechny navazujici
            if (group == string.Empty)
            {
                return data.Aetr.Results;
            }
            //nacteni vysledku
            else
            {
                allresult = PrepareNorms(group, data);
                //pokud navratove formulare neobsahuje pozadovanou skupinu tak se pouzije prvni kteryje obsazen
                if (allresult == null && (data.Aetr.Results.AetrResultGroups.Count > 0))
                {
                    group = data.Aetr.Results.AetrResultGroups[0].Group.Name;
                    // Second lookup with the first group's name; a non-null result only comes back
                    // when that group's name can be found again by the name search.
                    allresult = PrepareNorms(group, data);
                    if (allresult != null)
                        REPParams.SetParam(rpiid + jsc.NormGroupKey(), group);
                }

                return allresult;
            }
        }

		/// <summary>
        /// Vraci mnozinu vysledku pro zadanou skupinu
        /// </summary>
        /// <param name="group"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static AetrResults PrepareNorms(string group, bbDataIVRidic data)
        {
            // Linear, case-sensitive search by exact group name; if names repeat, the first
            // matching group wins.
            foreach (AetrResultGroup grp in data.Aetr.Results.AetrResultGroups)
            {
                if (grp.Group.Name == group)
                {
                    // The group's results are added one by one into a new AetrResults, so
                    // additions to the returned collection do not change the group's own
                    // collection.
                    AetrResults ret = new AetrResults();
                    foreach (AetrResult rs in grp.Results)
                    {
                        ret.Add(rs);
                    }
                    return ret;
                }
            }
            // Null signals "group not present", which the callers test to trigger their fallback
            // or to leave the result empty.
            return null;
        }
        
		/// <summary>
        /// Vraci skupinu podle nazvu
        /// </summary>
        /// <param name="data"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private static AetrResultGroup GetGroup(bbDataIVRidic data, string group)
        {
            // Same name match as the lookup above, but returns the group object itself rather than
            // a collection of its results.
            foreach (AetrResultGroup grp in data.Aetr.Results.AetrResultGroups)
            {
                if (grp.Group.Name == group)
                {
                    return grp;
                }
            }
            // A missing group yields a newly constructed group rather than null, so GetActResult
            // can loop over its results without a null test.
            return new AetrResultGroup();
        }

        /// <summary>
        /// Finds, within the named group, the first result whose norm description equals the code
        /// part of normkod; returns null when the group is missing or nothing matches.
        /// </summary>
        public static AetrResult GetActResult(string normkod, string group, bbDataIVRidic data)
        {
            AetrResultGroup grp = GetGroup(data,  group);
 
            foreach (AetrResult rs in grp.Results)
            {
                // getnormcode is called again on each pass; it returns the same value every time,
                // since normkod does not change.
                if (rs.Norma.Description == getnormcode(normkod))
                {
                    return rs;
                }
            }
            return null;
        }
        /// <summary>
        /// Prepocet zadaneho normycodu, pokud nalezne vracena norma se pouzije pro filtrovani
        /// </summary>
        /// <param name="normkod"></param>
        /// <returns></returns>
        private static string getnormcode(string normkod)
        {
                // Works on the text before the first separator. A code followed by the separator
                // and a description returns just the trimmed code. Input without the separator is
                // returned unchanged and untrimmed, and a null normkod throws on Contains.
                if (normkod.Contains(jsc.NormSeparator()))
                {
                    return normkod.Substring(0, normkod.IndexOf(jsc.NormSeparator())).Trim();
                }
                return normkod;
        }

		/// <summary>
        /// Vraci vysledky skupiny nadrazeneho formulare kontroly
        /// </summary>
        public static void PrepareNorms(milaBexReport rep, bbDataIVRidic datadriver, bbKONTROLARIDICI selectdriver, bbKONTROLA kontrola, ref AetrResults availableresults)
        {
            string selectgroup = string.Empty;
            //id parent formulare

            selectgroup = FindGroup(rep.ReportID, kontrola);
            // Unlike the report and driver overloads, this one has no fallback to the first group:
            // if the parent inspection names a group that the driver data lacks, the offered
            // results become null.
            availableresults = PrepareNormsOrAll(selectgroup, datadriver);
        }
        
		/// <summary>
        /// Vraci vysledky skupiny, pri prazdne skupine vsechny vysledky
        /// </summary>
        /// <param name="_selectgroup"></param>
        /// <param name="_datadriver"></param>
        /// <returns></returns>
        private static AetrResults PrepareNormsOrAll(string _selectgroup, bbDataIVRidic _datadriver)
        {
            // The empty-name check below is the only difference from calling the name lookup
            // directly.
            AetrResults allresult = new AetrResults();

            //vstupni formulare nema normy -> pouziji se vsechny navazujici
            if (_selectgroup == string.Empty)
            {
                // An empty group name means the form defines no norms, so the full result
                // collection is offered.
                return _datadriver.Aetr.Results;
            }
            //nacteni vysledku
            else
            {
                // Null when the named group is absent; this helper never substitutes another
                // group.
                allresult = PrepareNorms(_selectgroup, _datadriver);

                return allresult;
            }
        }

		/// <summary>
        /// Vraci vysledky skupiny formulare reportu
        /// </summary>
        public static void PrepareNorms(milaBexReport rep, bbDataIVRidic datadriver, bbDBAppInfo info, ref AetrResults availableresults)
        {
            string selectgroup = string.Empty;
            // Takes the group permitted for the report form and offers its results, or all results
            // when that name is empty.
            selectgroup = PermitGroup(rep.ReportID, info);
            availableresults = PrepareNormsOrAll(selectgroup, datadriver);
        }

		/// <summary>
        /// Doplni vysledky skupiny do vsech vysledku a nastavi aktualni vysledek
        /// </summary>
        public static void PrepareNorms(milaBexReport rep, string selectactualresult, string group,
            ref AetrResult actualresult, ref AetrResults results, bbDataIVRidic datadriver,
            bbKONTROLA kontrola, ref AetrResults allresults)
        {
            // Merges one group's results into allresults, skipping entries containsResult already
            // finds there, so repeated calls for several groups build one list without repeats.
            AetrResults groupresults = PrepareNormsOrAll(group, datadriver);
            if (groupresults != null)
            {
                foreach (AetrResult rs in groupresults)
                {
                    if (!containsResult(allresults, rs))
                    {
                        allresults.Add(rs);
                    }
                }
                // The current result is only replaced when the group was found; if groupresults is
                // null, actualresult keeps whatever the caller passed in.
                actualresult = GetResult(selectactualresult, group, groupresults);
            }

            // Without a current result, the whole group list, possibly null, is offered
            // unfiltered; otherwise ParseResults narrows it using the norm stored for the report
            // and the chosen result.
            if (actualresult == null)
            {
                results = groupresults;
            }
            else
            {
                results = ParseResults(getActualResultNorma(rep), group, groupresults, actualresult);
            }
        }

        #endregion

        #region SUPPORT FUNCTIONS
        //support functions

        /// <summary>
        /// Nalezeni nejnizsiho zacatku dne v zadanem intervalu
        /// </summary>
        /// <returns></returns>
        public static DateTime GetTimeFrom(DateTime casod, DateTime casdo, bbDataIVRidic datadriver)
        {
            //zjistit result a rozdely
            AetrResult _actresult = GetActualResult(casod, datadriver);
            // Starts from casod and passes each qualifying day start through GetLowDate, so the
            // return value depends only on casod and the starts of days in the interval.
            DateTime _casod1 = casod;
            // The result is looked up by the interval start only; when none applies at casod, the
            // interval start is returned unchanged.
            if (_actresult != null)
            {
                foreach (AetrDay _actday in _actresult.Days)
                {
                    // Half-open interval: a day starting exactly at casdo is not included, while
                    // one starting exactly at casod is.
                    if (_actday.AetrStart >= casod && _actday.AetrStart < casdo)
                    {
                        _casod1 = GetLowDate(_casod1, _actday.AetrStart);
                    }
                }
                return _casod1;
            }
            else
            {
                return casod;
            }

        }
        /// <summary>
        /// Nalezeni nejvyssiho zacatku denniho odpocinku dnu v zadanem intervalu
        /// </summary>
        /// <returns></returns>
        public static DateTime GetTimeTo(DateTime casod, DateTime casdo, bbDataIVRidic datadriver)
        {
            //zjistit result a rozdely
            DateTime _casdo1 = casdo;
            // Uses casod, not casdo, to pick the result, so both bounds are derived from the same
            // evaluation result.
            AetrResult _actresult = GetActualResult(casod, datadriver);
            // Without a result at casod, the end bound is returned as given.
            if (_actresult != null)
            {
                foreach (AetrDay _actday in _actresult.Days)
                {
                    // The same half-open test on the day start as in GetTimeFrom selects the days.
                    // For each selected day its daily rest start (AetrDODStart), not its day
                    // start, goes through GetHighDate together with the running value.
                    if (_actday.AetrStart >= casod && _actday.AetrStart < casdo)
                    {
                        // Example: interval 00:00 to 24:00 and one day starting at 06:00 with its
                        // daily rest starting at 21:00; the returned value is whatever GetHighDate
                        // gives for 24:00 and 21:00.
                        _casdo1 = GetHighDate(_casdo1, _actday.AetrDODStart);
                    }
                }

                return _casdo1;
            }
            else
            {
                return casdo;
            }

        }


        #endregion

    }
}
