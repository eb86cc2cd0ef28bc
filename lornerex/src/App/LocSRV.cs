// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.App
{
    public static class LocSRV
    {
        public static string TEXT3 => nameof(TEXT3);
    }
}
