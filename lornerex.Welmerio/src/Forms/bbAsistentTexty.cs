// Text holder of the assistant (its texts are not in the first commit): each member is only its own qualified name.
namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Each value is the prefix bbAsistentTexty_ followed by the member's own name, so VerzeVzor is
    /// "bbAsistentTexty_VerzeVzor". As const values, they are copied into the calling code when it
    /// is compiled.
    /// </summary>
    public static class bbAsistentTexty
    {
        /// <summary>
        /// Allow tests the AppID against this suffix first, so an AppID that ends in both suffixes
        /// gets AppTyp1.
        /// </summary>
        public const string AppIdPripona1 = "bbAsistentTexty_" + nameof(AppIdPripona1);
        public const string AppIdPripona2 = "bbAsistentTexty_" + nameof(AppIdPripona2);
        public const string AppTyp1 = "bbAsistentTexty_" + nameof(AppTyp1);
        public const string AppTyp2 = "bbAsistentTexty_" + nameof(AppTyp2);
        public const string AppTypOstatni = "bbAsistentTexty_" + nameof(AppTypOstatni);
        /// <summary>
        /// Odrizni uses the members ending in Vzor as regular expressions. These hold only letters
        /// and an underscore, so each one removes that exact text wherever it occurs.
        /// </summary>
        public const string CisloLicenceVzor = "bbAsistentTexty_" + nameof(CisloLicenceVzor);
        /// <summary>
        /// Obrazek reads the manifest resource with this name. If no resource has it, the stream is
        /// null and the icon stays null.
        /// </summary>
        public const string IkonaZdroj = "bbAsistentTexty_" + nameof(IkonaZdroj);
        public const string JazykVzor = "bbAsistentTexty_" + nameof(JazykVzor);
        public const string KontrolaVzor = "bbAsistentTexty_" + nameof(KontrolaVzor);
        public const string LicenceVzor = "bbAsistentTexty_" + nameof(LicenceVzor);
        public const string NazevVlakna = "bbAsistentTexty_" + nameof(NazevVlakna);
        public const string ParamCisloLicence = "bbAsistentTexty_" + nameof(ParamCisloLicence);
        public const string ParamJazyk = "bbAsistentTexty_" + nameof(ParamJazyk);
        public const string ParamKontrola = "bbAsistentTexty_" + nameof(ParamKontrola);
        public const string ParamLicence = "bbAsistentTexty_" + nameof(ParamLicence);
        public const string ParamSystem = "bbAsistentTexty_" + nameof(ParamSystem);
        public const string ParamTyp = "bbAsistentTexty_" + nameof(ParamTyp);
        public const string ParamVerze = "bbAsistentTexty_" + nameof(ParamVerze);
        /// <summary>
        /// DetekujSistem joins SystemWindows11, SestaveniZacatek, "22631" and then this value for
        /// build 22631 on major version 10.
        /// </summary>
        public const string SestaveniKonec = "bbAsistentTexty_" + nameof(SestaveniKonec);
        public const string SestaveniZacatek = "bbAsistentTexty_" + nameof(SestaveniZacatek);
        public const string SlozkaDat = "bbAsistentTexty_" + nameof(SlozkaDat);
        public const string SystemWindows = "bbAsistentTexty_" + nameof(SystemWindows);
        public const string SystemWindows10 = "bbAsistentTexty_" + nameof(SystemWindows10);
        public const string SystemWindows11 = "bbAsistentTexty_" + nameof(SystemWindows11);
        public const string Tecka = "bbAsistentTexty_" + nameof(Tecka);
        /// <summary>
        /// Dodej starts the URL with this value and appends ParamTyp and the application type
        /// straight after it, adding no separator.
        /// </summary>
        public const string UrlZacatek = "bbAsistentTexty_" + nameof(UrlZacatek);
        public const string VerzeVzor = "bbAsistentTexty_" + nameof(VerzeVzor);
    }
}
