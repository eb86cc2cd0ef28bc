// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex.Libs.DataModel
{
    public static class a
    {
        public static string EG => nameof(EG);
    }
}
