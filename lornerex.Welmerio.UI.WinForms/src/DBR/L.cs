namespace lornerex.Welmerio.UI.WinForms.DBR;

/// <summary>
/// Text holder of ctrlDBR (hidden strings): each member returns its own name.
/// </summary>
internal static class L
{
    internal static string 繉歖 => nameof(繉歖);
    internal static string 胻碀 => nameof(胻碀);
    internal static string 胻碂 => nameof(胻碂);
    internal static string 胻碅 => nameof(胻碅);
    internal static string 胻碆 => nameof(胻碆);
    internal static string 胻碌 => nameof(胻碌);
    internal static string 胻碍 => nameof(胻碍);
    internal static string 胻碑 => nameof(胻碑);
    internal static string 胻碔 => nameof(胻碔);
    internal static string 胻碖 => nameof(胻碖);
    internal static string 胻碗 => nameof(胻碗);
    internal static string 胻碘 => nameof(胻碘);
    internal static string 胻碝 => nameof(胻碝);
    internal static string 胻碞 => nameof(胻碞);
    internal static string 胻碟 => nameof(胻碟);
    internal static string 胻碠 => nameof(胻碠);
    internal static string 胻碣 => nameof(胻碣);
    internal static string 胻碥 => nameof(胻碥);
    internal static string 胻碦 => nameof(胻碦);
    internal static string 胻碧 => nameof(胻碧);
    internal static string 胻碲 => nameof(胻碲);
    internal static string 胻碳 => nameof(胻碳);
    internal static string 胻碴 => nameof(胻碴);
    internal static string 胻碵 => nameof(胻碵);
    internal static string 胻碶 => nameof(胻碶);
    internal static string 胻碸 => nameof(胻碸);
    internal static string 胻碾 => nameof(胻碾);
    internal static string 胻禆 => nameof(胻禆);
    internal static string 胻禉 => nameof(胻禉);
    internal static string 胻禊 => nameof(胻禊);
    internal static string 胻竜 => nameof(胻竜);
    internal static string 胻竣 => nameof(胻竣);
    internal static string 胻竦 => nameof(胻竦);
    internal static string 胻竴 => nameof(胻竴);
    internal static string 胻竸 => nameof(胻竸);
    internal static string 胻竹 => nameof(胻竹);
    internal static string 胻竺 => nameof(胻竺);
    internal static string 胻竻 => nameof(胻竻);
    internal static string 胻竼 => nameof(胻竼);
    internal static string 胻笪 => nameof(胻笪);
    internal static string 胻篅 => nameof(胻篅);
    internal static string 胻賮 => nameof(胻賮);
}
