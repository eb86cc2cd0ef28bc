// Spells a hidden-string holder's own name in ASCII, as the hex of its characters (four digits
// each), for the holders whose value bbPropStreamFormatter stores as a key (one byte per
// character). It only spells the name; nothing is decoded.
namespace d
{
    public static class bbHolderKey
    {
        public static string X(string name) => string.Concat(name.Select(c => ((int)c).ToString("X4")));
    }
}
