// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App.Server.Japi
{
    public static class bbApi
    {
        public static string acOk => nameof(acOk);
    }
}
