/*
 * Holds the texts for norm 3821 as public static bbL fields: one for the norm name and one per
 * message. Each field is created from two a.cz calls when the class is initialised. Every field
 * passes the same a.cz.늍() call as its second argument; only the first call varies. n_3821 reads
 * norma for its Description, and n_3821_message reads it for Zakon. Each concrete message reads
 * the field named after its class for Text, which shows that bbL converts implicitly to string.
 */
namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// The fields are static, so all message instances share one bbL per text.
    /// </summary>
    public static class n_3821_LNG
    {
		/// <summary>
		/// Shared by the norm's Description and by every message's Zakon, so a change here affects
		/// both.
		/// </summary>
		public static lornerex.App.bbL norma = new lornerex.App.bbL(a.cz.늏닐(), a.cz.늍());

		/// <summary>
		/// The Analog and Digi fields are built from the same first call, a.cz.늏늻(). They can only
		/// differ if that call returns different results.
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_ChybejiciInstalacniStitekAnalog = new lornerex.App.bbL(a.cz.늏늻(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_ChybejiciInstalacniStitekDigi = new lornerex.App.bbL(a.cz.늏늻(), a.cz.늍());

		/// <summary>
		/// Analog and Digi are again built from one identical call, a.cz.늏닏().
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_ChybejiciPlombyAnalog = new lornerex.App.bbL(a.cz.늏닏(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_ChybejiciPlombyDigi = new lornerex.App.bbL(a.cz.늏닏(), a.cz.늍());

		/// <summary>
		/// Read by n_3821_msg_DruhyRidicPoruseniSpravnehoVlozeniKarty.Text, so renaming this field
		/// requires the same change in that getter.
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_DruhyRidicPoruseniSpravnehoVlozeniKarty = new lornerex.App.bbL(a.cz.닑늍(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NebylPoskytnutVytisk = new lornerex.App.bbL(a.cz.닑늰(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NebylyVlozenySymbolyZemi = new lornerex.App.bbL(a.cz.늏뉾(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NeinstalovanyNeaktivovanyTachograf = new lornerex.App.bbL(a.cz.닑닌(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NeinstalovanySchvalenyTachograf = new lornerex.App.bbL(a.cz.닑늩(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NekompatibilniZaznamovyList = new lornerex.App.bbL(a.cz.닑늿(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NeohlasenaZtrataKradez = new lornerex.App.bbL(a.cz.늏늢(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NeopravnenePouzitiKarty = new lornerex.App.bbL(a.cz.늏뉿(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NeopravneneVyjmutiKarty = new lornerex.App.bbL(a.cz.닑뉸(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NepouzityZaznamovyList = new lornerex.App.bbL(a.cz.늏닕(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NepouzivaniTachografu = new lornerex.App.bbL(a.cz.닑늪(), a.cz.늍());

		/// <summary>
		/// Analog and Digi share the first call a.cz.늏니().
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_NepovolenePropojeniNeboPrepinacAnalog = new lornerex.App.bbL(a.cz.늏니(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NepovolenePropojeniNeboPrepinacDigi = new lornerex.App.bbL(a.cz.늏니(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NepredlozenaKartaRidice = new lornerex.App.bbL(a.cz.닑늳(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NepredlozenVypisSluzebAPoradku = new lornerex.App.bbL(a.cz.닑늕(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NepredlozenyZaznamoveListy = new lornerex.App.bbL(a.cz.닑뉨(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NeprovedenaDvouletaKontrola = new lornerex.App.bbL(a.cz.늏닓(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravnaInstalace = new lornerex.App.bbL(a.cz.닑늌(), a.cz.늍());

		/// <summary>
		/// Analog and Digi share the first call a.cz.늏뉷().
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_NespravnaKalibrovanyTachografAnalog = new lornerex.App.bbL(a.cz.늏뉷(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravnaKalibrovanyTachografDigi = new lornerex.App.bbL(a.cz.늏뉷(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravneNastavenyCasTachografu = new lornerex.App.bbL(a.cz.닑늜(), a.cz.늍());

		/// <summary>
		/// Analog and Digi share the first call a.cz.늏뉫().
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_NespravneOpravenyTachografAnalog = new lornerex.App.bbL(a.cz.늏뉫(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravneOpravenyTachografDigi = new lornerex.App.bbL(a.cz.늏뉫(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravnePrepnutaCinnost = new lornerex.App.bbL(a.cz.닑늟(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravneZaznamenaniUdajuVeStredovemPoli = new lornerex.App.bbL(a.cz.늏님(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NespravnyRucniZaznamOhrozeniBezpecnosti = new lornerex.App.bbL(a.cz.닑뉽(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NevracenaPoskozenaKarta = new lornerex.App.bbL(a.cz.닑뉺(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NevyhotoveniVytisku = new lornerex.App.bbL(a.cz.닑닝(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NevykonanaPravidelnaDvouletaKontrola = new lornerex.App.bbL(a.cz.닑늚(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_NevymenenaKarta = new lornerex.App.bbL(a.cz.닑닊(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_PoskozenaNeplatnaKarta = new lornerex.App.bbL(a.cz.늏늋(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_PouzitiPoskozeneKarty = new lornerex.App.bbL(a.cz.닑닋(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_PouzitiPoskozenychZaznamovychListu = new lornerex.App.bbL(a.cz.닑늹(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_PrilisDlouhoPoskozenyTachograf = new lornerex.App.bbL(a.cz.닑늴(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_RidicMaViceKaret = new lornerex.App.bbL(a.cz.닑늼(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_RidicNezajistilFungovaniAPouziti = new lornerex.App.bbL(a.cz.닑늅(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_RizeniBezSpravneVlozeneKarty = new lornerex.App.bbL(a.cz.닑늎(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_VytiskyVeSpatnemStavu = new lornerex.App.bbL(a.cz.닑늒(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_ZaznamovyListPres24Hodin = new lornerex.App.bbL(a.cz.닑닎(), a.cz.늍());

		public static lornerex.App.bbL n_3821_msg_ZniceniNeboZatajeniUlozeniNeboZaznamuUdaju = new lornerex.App.bbL(a.cz.닑늏(), a.cz.늍());

		/// <summary>
		/// Read by n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla.Text; keep the field name
		/// and that getter in step.
		/// </summary>
		public static lornerex.App.bbL n_3821_msg_RidicNepredlozilZaznamyODobeRizeniVozidla = new lornerex.App.bbL(a.cz.늏능(), a.cz.늍());
    }
}
