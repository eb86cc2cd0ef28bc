namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// A text that is also a stored code: KOD is the code written to the column (the default
    /// text), STR the text shown for it. The order currencies are listed here.
    /// </summary>
    public class bbKodL : lornerex.App.bbL
    {
        public bbKodL(string kod, string description = "") : base(kod, description) { }

        public string KOD { get { return DefaultText; } }
        public string STR { get { return L; } }

        public static readonly bbKodL CZK = new bbKodL(nameof(CZK));
        public static readonly bbKodL EUR = new bbKodL(nameof(EUR));
        public static readonly bbKodL GBP = new bbKodL(nameof(GBP));
        public static readonly bbKodL PLN = new bbKodL(nameof(PLN));
        public static readonly bbKodL USD = new bbKodL(nameof(USD));
    }

    // The orders, their items and the currency combo name these texts bbL; the nested name keeps
    // lornerex.App.bbL for every other file.
    public partial class bbZAKAZKY { public class bbL : bbKodL { public bbL(string kod, string description = "") : base(kod, description) { } } }
    public partial class bbZAKAZKY_DATA { public class bbL : bbKodL { public bbL(string kod, string description = "") : base(kod, description) { } } }
    public partial class bbDM_MENA_COMBO { public class bbL : bbKodL { public bbL(string kod, string description = "") : base(kod, description) { } } }
}
