/*
 * Static bbL texts for this rule family, each built from two values returned by a.cz. The rule and
 * its messages cast them to string for Description, Text and Zakon.
 */
using lornerex.App;
using static a.cz;

namespace lornerex.Welmerio.AetrIII.Normy
{
	public static class n_589_MHD_LNG
	{
		/// <summary>
		/// norma is the rule's Description and the base message's Zakon. Single messages override
		/// Zakon with norma589 or norma478.
		/// </summary>
		public static bbL norma = new bbL(닉늍(),a.cz.늍());
		public static bbL n_589_MHD_msg_NedodrzeniPrestavkyVRizeni = new bbL(닑닜(),a.cz.늍());
		public static bbL norma478 = new bbL(닉늰(),a.cz.늍());
		public static bbL n_589_MHD_msg_DobaOdpocinkuPod11Hodin = new bbL(닑늗(),a.cz.늍());
		public static bbL n_589_MHD_msg_DobaOdpocinkuPod9Hodin = new bbL(닑뉹(),a.cz.늍());
		public static bbL n_589_MHD_msg_DobaRizeniDelsiJak10Hodin = new bbL(닑뉲(),a.cz.늍());
		public static bbL n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin = new bbL(닉닌(),a.cz.늍());
		public static bbL n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin = new bbL(닉늩(),a.cz.늍());
		public static bbL n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech = new bbL(닑뉥(),a.cz.늍());
		public static bbL n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne = new bbL(닑뉳(),a.cz.늍());
		public static bbL n_589_MHD_msg_NenalezenaNahradaOdpocinku = new bbL(닑뉧(),a.cz.늍());
		public static bbL norma589 = new bbL(닉늿(),a.cz.늍());
	}
}
