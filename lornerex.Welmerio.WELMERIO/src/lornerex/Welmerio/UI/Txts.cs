/*
 * Supplies fixed texts to the UI code. Each property yields its own identifier through nameof, so
 * the value is set at compile time and changes only if the property is renamed.
 */
namespace lornerex.Welmerio.UI
{
    /// <summary>
    /// Holder of the texts and resource keys this part hides: each member returns only its own name.
    /// </summary>
    internal static class Txts
    {
        internal static string Txt_bb_Welmerio_GF_host_exe => nameof(Txt_bb_Welmerio_GF_host_exe);
        /// <summary>
        /// The digits belong to the identifier, so this returns that identifier text itself, not a
        /// number a caller could compare or parse as a version.
        /// </summary>
        internal static string Verze_2_02_91 => nameof(Verze_2_02_91);
        internal static string BBLogo => nameof(BBLogo);
        internal static string ExeIcon => nameof(ExeIcon);
        internal static string Button_New => nameof(Button_New);
        internal static string Button_Norma => nameof(Button_Norma);
        internal static string Button_Stat => nameof(Button_Stat);
        internal static string Button_Ridic => nameof(Button_Ridic);
        internal static string Button_Firma => nameof(Button_Firma);
        internal static string Button_Vehicle => nameof(Button_Vehicle);
        internal static string Button_SkupinaVozidel => nameof(Button_SkupinaVozidel);
        internal static string Button_Stredisko => nameof(Button_Stredisko);
        internal static string Button_Destinace => nameof(Button_Destinace);
        internal static string ButtonMenu => nameof(ButtonMenu);
    }
}
