namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Znacka knihovny FastII: typeof(FastII) predany bbApp.InitializeDesktop zaregistruje jeji sestavu.
    /// </summary>
    public static class FastII
    {
    }
}
