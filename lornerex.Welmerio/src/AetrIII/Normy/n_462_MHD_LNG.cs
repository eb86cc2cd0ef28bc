/*
 * Holds ten public static bbL values: one named norma and nine message entries. Each value is
 * built from a NormyStrings call paired with the section string returned by Mhd462_Sekce.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;


namespace lornerex.Welmerio.AetrIII.Normy
{
	public static partial class n_462_MHD_LNG
	{
		/// <summary>
		/// Static field initializers run once, in textual order, before the first access to a field
		/// of this class, so these NormyStrings calls happen then and not on each read.
		/// </summary>
		public static bbL norma = new bbL(NormyStrings.Mhd462_Norma(), NormyStrings.Mhd462_Sekce());

		/// <summary>
		/// The nine message fields follow the same pattern as norma. Adding one means writing a new
		/// NormyStrings call with the same Mhd462_Sekce section.
		/// </summary>
		public static bbL n_462_MHD_msg_NedodrzeniPrestavkyVRizeni = new bbL(NormyStrings.Mhd462_NedodrzeniPrestavkyVRizeni(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_DobaOdpocinkuPod11Hodin = new bbL(NormyStrings.Mhd462_DobaOdpocinkuPod11Hodin(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_DobaOdpocinkuPod6Hodin = new bbL(NormyStrings.Mhd462_DobaOdpocinkuPod6Hodin(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_DobaRizeniDelsiJak10Hodin = new bbL(NormyStrings.Mhd462_DobaRizeniDelsiJak10Hodin(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_NenalezenTydenniOdpocinekV7Dnech = new bbL(NormyStrings.Mhd462_NenalezenTydenniOdpocinekV7Dnech(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne = new bbL(NormyStrings.Mhd462_ZkracenyDenniOdpocinekViceNez3xTydne(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_DobaOdpocinkuPod11HodinVeDvouDnech = new bbL(NormyStrings.Mhd462_DobaOdpocinkuPod11HodinVeDvouDnech(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_DobaRizeniVTydnuDelsiJak48Hodin = new bbL(NormyStrings.Mhd462_DobaRizeniVTydnuDelsiJak48Hodin(), NormyStrings.Mhd462_Sekce());
		public static bbL n_462_MHD_msg_NenalezenaNahradaOdpocinku = new bbL(NormyStrings.Mhd462_NenalezenaNahradaOdpocinku(), NormyStrings.Mhd462_Sekce());
	}
}
