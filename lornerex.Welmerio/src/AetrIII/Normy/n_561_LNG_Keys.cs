// Text keys of the 561 norm texts (not in the first commit): each member returns only its own name (nameof).
namespace lornerex.Welmerio.AetrIII
{
    /// <summary>
    /// Because each value is its member's own name, renaming a member also changes the key it
    /// returns, so anything that matches texts by these keys has to be renamed with it. Keys match
    /// by exact spelling and case.
    /// </summary>
    public static class n_561_LNG
    {
        /// <summary>
        /// These are static getter properties, not const fields. That means they cannot appear
        /// where C# needs a compile-time constant, such as a switch case label or an attribute
        /// argument. Each read returns the same fixed string.
        /// </summary>
        public static string ChybiRucneDuvodList => nameof(ChybiRucneDuvodList);
        public static string ChybiRucneDuvodVytisk => nameof(ChybiRucneDuvodVytisk);
        public static string CistyStit => nameof(CistyStit);
        public static string DobaDobaOdpocinkuMene9Hodin => nameof(DobaDobaOdpocinkuMene9Hodin);
        public static string DobaNaCesteJakoPrestavka => nameof(DobaNaCesteJakoPrestavka);
        public static string DobaOdpocinku30Pod9Hodin => nameof(DobaOdpocinku30Pod9Hodin);
        public static string DobaOdpocinkuPod11Hodin => nameof(DobaOdpocinkuPod11Hodin);
        public static string DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x => nameof(DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x);
        public static string DobaRizeniDelsiJak10Hodin => nameof(DobaRizeniDelsiJak10Hodin);
        public static string DobaRizeniProdlouzenaNad9Hodin => nameof(DobaRizeniProdlouzenaNad9Hodin);
        public static string DobaRizeniVTydnuViceNez56Hodin => nameof(DobaRizeniVTydnuViceNez56Hodin);
        public static string DobaRizeniVeDvouTydnechViceNez90Hodin => nameof(DobaRizeniVeDvouTydnechViceNez90Hodin);
        public static string DvaZkraceneTOD => nameof(DvaZkraceneTOD);
        public static string JizdaOutNeniJinePrace => nameof(JizdaOutNeniJinePrace);
        public static string NedodrzeniPrestavkyVRizeni => nameof(NedodrzeniPrestavkyVRizeni);
        public static string NenalezenaNahradaOdpocinku => nameof(NenalezenaNahradaOdpocinku);
        public static string NepredlozeniRozpisuSluzeb => nameof(NepredlozeniRozpisuSluzeb);
        public static string NepredlozeniZaznamuOPrestupku => nameof(NepredlozeniZaznamuOPrestupku);
        public static string NeprovedenRucniZapisAnalog => nameof(NeprovedenRucniZapisAnalog);
        public static string NeprovedenRucniZaznamDigi => nameof(NeprovedenRucniZaznamDigi);
        public static string NespravnyRucniNeboDigitalniZaznam => nameof(NespravnyRucniNeboDigitalniZaznam);
        public static string NespravnyRucniZaznam => nameof(NespravnyRucniZaznam);
        /// <summary>
        /// The returned key keeps the lower-case "t" in "Typtachografu" exactly as written, so a
        /// text entry found by this key must use the same casing.
        /// </summary>
        public static string NespravnyTyptachografu => nameof(NespravnyTyptachografu);
        public static string PorusenaOsadkaPraci => nameof(PorusenaOsadkaPraci);
        public static string PorusenaOsadkaRizenim => nameof(PorusenaOsadkaRizenim);
        public static string PredchoziTODNesplnujePodminkyNepravidelne => nameof(PredchoziTODNesplnujePodminkyNepravidelne);
        public static string PrekrocenaDobaMeziTOD => nameof(PrekrocenaDobaMeziTOD);
        public static string ProdlouzenaDobaRizeniViceNez2xVTydnu => nameof(ProdlouzenaDobaRizeniViceNez2xVTydnu);
        public static string RozhodnutiKontrolora => nameof(RozhodnutiKontrolora);
        /// <summary>
        /// The returned key is "n_561", the same letters and digits that begin the class name. It
        /// is the only key here that contains an underscore.
        /// </summary>
        public static string n_561 => nameof(n_561);
        /// <summary>
        /// The key contains the non-ASCII letter "Č". Any storage or comparison of these keys must
        /// keep that character as it is and not reduce it to plain ASCII, or the lookup will not
        /// match.
        /// </summary>
        public static string Čl8 => nameof(Čl8);
    }
}
