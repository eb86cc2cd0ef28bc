// The kinds of tachograph download file frmHromadneNacteni lists, by extension (upper case, with the
// dot, as the form compares them). Kinds whose own extension the code does not name share the
// standard download extension .DDD.
namespace lornerex.Welmerio.WELMERIO
{
    internal sealed class bbDataType
    {
        private const string DDD = ".DDD";

        public static readonly bbDataType bdtCard = new(DDD);
        public static readonly bbDataType bdtDriver = new(".C1B");
        public static readonly bbDataType bdtVehicle = new(".V1B");
        public static readonly bbDataType bdtFim = new(DDD);
        public static readonly bbDataType bdtMan = new(DDD);
        public static readonly bbDataType bdtGov = new(DDD);
        public static readonly bbDataType bdtFac = new(DDD);
        public static readonly bbDataType bdtMine = new(DDD);
        public static readonly bbDataType bdtDealer = new(DDD);
        public static readonly bbDataType bdtLoc = new(DDD);

        private bbDataType(string extension) { Extension = extension; }

        public string Extension { get; }
    }
}
