using lornerex.App;
using static a.cz;

namespace lornerex.Welmerio.AetrIII.Normy
{
	/// <summary>
	/// Localized texts for this norm, each built from two values of a.cz with the same second call
	/// everywhere. The messages pick norma, norma478 or norma589 as their Zakon.
	/// </summary>
	public static class n_589_MHD_LNG
	{
		public static bbL norma = new bbL(닉늍(),늍());
		public static bbL n_589_MHD_msg_NedodrzeniPrestavkyVRizeni = new bbL(닑닜(),늍());
		public static bbL norma478 = new bbL(닉늰(),늍());
		public static bbL n_589_MHD_msg_DobaOdpocinkuPod11Hodin = new bbL(닑늗(),늍());
		public static bbL n_589_MHD_msg_DobaOdpocinkuPod9Hodin = new bbL(닑뉹(),늍());
		public static bbL n_589_MHD_msg_DobaRizeniDelsiJak10Hodin = new bbL(닑뉲(),늍());
		public static bbL n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin = new bbL(닉닌(),늍());
		public static bbL n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin = new bbL(닉늩(),늍());
		public static bbL n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech = new bbL(닑뉥(),늍());
		public static bbL n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne = new bbL(닑뉳(),늍());
		public static bbL n_589_MHD_msg_NenalezenaNahradaOdpocinku = new bbL(닑뉧(),늍());
		public static bbL norma589 = new bbL(닉늿(),늍());
	}
}
