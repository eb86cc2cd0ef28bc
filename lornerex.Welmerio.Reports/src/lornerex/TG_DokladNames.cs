// Hidden-string holder named by r100Doklad: the document type codes it compares bbDOKLAD.TYP with
// (each member returns its own name).

namespace lornerex
{
    internal static class TG_DokladNames
    {
        public const string disciplinarni = nameof(disciplinarni);
        public const string jiny = nameof(jiny);
        public const string lekarskeosetreni = nameof(lekarskeosetreni);
        public const string nehoda = nameof(nehoda);
        public const string osetreni = nameof(osetreni);
        public const string poskozenivozidla = nameof(poskozenivozidla);
        public const string pracovnichut = nameof(pracovnichut);
        public const string uzaverka = nameof(uzaverka);
    }
}
