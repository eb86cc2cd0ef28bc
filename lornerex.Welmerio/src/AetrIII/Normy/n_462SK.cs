/*
 * Registers the n_462SK norm through two types. A static table of localized bbL texts is read by
 * the n_462SK_message classes for their Zakon and Text. An AetrNorma subclass supplies the norm's
 * name, location code, description and group.
 */
using lornerex.App;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
	/// <summary>
	/// Each entry pairs its own a.cz string with the same second argument, a.cz.늍(), which every
	/// field here uses.
	/// </summary>
	public static class n_462SK_LNG
	{
		/// <summary>
		/// norma is the shared description text: n_462SK.Description and each n_462SK_message's
		/// Zakon both read it.
		/// </summary>
		public static bbL norma = new bbL(a.cz.닑닉() , a.cz.늍());
		public static bbL n_462SK_msg_NeinstalovanyNeaktivovanyTachograf = new bbL(a.cz.닑뉪(), a.cz.늍());
		public static bbL n_462SK_msg_NespravneOpravenyTachograf = new bbL(a.cz.닑늣(), a.cz.늍());
		public static bbL n_462SK_msg_PouzitiPoskozenychZaznamovychListu = new bbL(a.cz.닑늂(), a.cz.늍());
		public static bbL n_462SK_msg_PatnactDniBezKarty = new bbL(a.cz.닑닒(), a.cz.늍());
		public static bbL n_462SK_msg_NeohlasenaZtrataKradez = new bbL(a.cz.닑뉮(), a.cz.늍());
		public static bbL n_462SK_msg_PouzitiZnecistenePoskozeneKarty = new bbL(a.cz.닑늷(), a.cz.늍());
		public static bbL n_462SK_msg_NeopravnenePouzitiKarty = new bbL(a.cz.닑늃(), a.cz.늍());
		public static bbL n_462SK_msg_NepredlozenaKartaRidiceDigi = new bbL(a.cz.닑늨(), a.cz.늍());
		public static bbL n_462SK_msg_NepredlozilPotrebnaPotvrzeni = new bbL(a.cz.닑닢(), a.cz.늍());
		public static bbL n_462SK_msg_ChybiPrestavkaVPraci = new bbL(a.cz.닑닅(), a.cz.늍());
		public static bbL n_462SK_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju = new bbL(a.cz.닑늧(), a.cz.늍());
		public static bbL n_462SK_msg_ChybiRucneDuvodVytisk = new bbL(a.cz.닑늮(), a.cz.늍());
		public static bbL n_462SK_msg_ChybiRozpisSluzeb = new bbL(a.cz.닑늙(), a.cz.늍());
		public static bbL n_462SK_msg_ChybiRozpisSluzebDo50Km = new bbL(a.cz.닑늓(), a.cz.늍());
		public static bbL n_462SK_msg_NepredlozeniZaznamuOPrestupku = new bbL(a.cz.닑닟(), a.cz.늍());
		public static bbL n_462SK_msg_ChybiJinyZamestnavatel = new bbL(a.cz.닑뉶(), a.cz.늍());
		public static bbL n_462SK_msg_LimitCasuJizdy = new bbL(a.cz.닑닠(), a.cz.늍());
		public static bbL n_462SK_msg_DobaOdpocinku = new bbL(a.cz.닑닙(), a.cz.늍());
		public static bbL n_462SK_msg_Prestavky = new bbL(a.cz.닑늶(), a.cz.늍());
		public static bbL n_462SK_msg_NespravnyDruhCinnosti = new bbL(a.cz.닑뉰(), a.cz.늍());
		public static bbL n_462SK_msg_NevymenenaKarta = new bbL(a.cz.닑늖(), a.cz.늍());
		public static bbL n_462SK_msg_NeoznamenaKradez = new bbL(a.cz.닑늄(), a.cz.늍());
		public static bbL n_462SK_msg_OdmitnutiKontroly = new bbL(a.cz.닑닆(), a.cz.늍());
		public static bbL n_462SK_msg_PoskytnutiKarty = new bbL(a.cz.닑늡(), a.cz.늍());
		public static bbL n_462SK_msg_BezPracovnihoPomeru = new bbL(a.cz.닑뉩(), a.cz.늍());
		public static bbL n_462SK_msg_VyhodaZaVzdalenost = new bbL(a.cz.닑늸(), a.cz.늍());
		public static bbL n_462SK_msg_ManipulaceSeZaznamy = new bbL(a.cz.닑늲(), a.cz.늍());
		public static bbL n_462SK_msg_Falsovani = new bbL(a.cz.닑늱(), a.cz.늍());
		public static bbL n_462SK_msg_Hacking = new bbL(a.cz.닑늠(), a.cz.늍());
	}

	public class n_462SK : Core.AetrNorma
	{
		/// <summary>
		/// Static version text built from two a.cz strings.
		/// </summary>
		public static bbVersionText v000 = new bbVersionText(a.cz.늂닌() , a.cz.늂늩());

		/// <summary>
		/// Uses the same a.cz call as n_462SK_message.ZakonKod, so a message's code equals this
		/// norm's Name.
		/// </summary>
		public override string Name => a.cz.늂늰();

		public override string LocCode => a.cz.늿뉬();

		/// <summary>
		/// Description is typed string while norma is a bbL, so an implicit bbL-to-string
		/// conversion runs on every read.
		/// </summary>
		public override string Description => n_462SK_LNG.norma;

		/// <summary>
		/// A new AGPracovniDoba is created on each read, so two reads never return the same
		/// instance.
		/// </summary>
		public override Core.AetrNormaGroup Group => new AGPracovniDoba();

		public override Core.AetrDay FindDay(Aetr aetr, Core.AetrResult result, DateTime daystart)
		{
			return null;
		}

		public override void NajdiMistoProNahraduVeDni(Aetr aetr, Core.AetrResult result, Core.AetrDay day)
		{
		}

		public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, Core.AetrResult result, Core.AetrTOD tod)
		{
		}

		public override void NajdiMistoProNahraduvTOD(Aetr aetr, Core.AetrResult result, Core.AetrTOD tod)
		{
		}
	}

}
