// Hidden-string holder: only the members the code calls, each returning its own name.
namespace lornerex
{
    /// <summary>
    /// Offers strings as instance properties reached through one shared Instance. Every member
    /// except STR_Empty returns its own identifier via nameof, so callers get the same text on
    /// every access.
    /// </summary>
    public sealed class StringLib
    {
        /// <summary>
        /// The getter-only auto-property is set once by its initializer and always returns that
        /// object. Because no constructor is declared, a public parameterless one still exists.
        /// </summary>
        public static StringLib Instance { get; } = new StringLib();

        public string LicenseWrongLHstring => nameof(LicenseWrongLHstring);
        public string STR_EagleToken_lic => nameof(STR_EagleToken_lic);
        /// <summary>
        /// Unlike every other member, STR_Empty does not return its own name.
        /// </summary>
        public string STR_Empty => "";
        /// <summary>
        /// The four numbered members differ only in their final digits, so
        /// STR_Online_License_State_01 and STR_Online_License_State_02 yield distinct strings.
        /// </summary>
        public string STR_Online_License_State_01 => nameof(STR_Online_License_State_01);
        public string STR_Online_License_State_02 => nameof(STR_Online_License_State_02);
        public string STR_Online_License_State_03 => nameof(STR_Online_License_State_03);
        public string STR_Online_License_State_04 => nameof(STR_Online_License_State_04);
        /// <summary>
        /// Underscores are kept as written: STR_V01_0_0_1 returns "STR_V01_0_0_1", with no dots put
        /// in.
        /// </summary>
        public string STR_V00_0_0_7_3b => nameof(STR_V00_0_0_7_3b);
        public string STR_V00b07_3 => nameof(STR_V00b07_3);
        public string STR_V01 => nameof(STR_V01);
        public string STR_V01_0_0_1 => nameof(STR_V01_0_0_1);
        public string STR_V02_0_0_1 => nameof(STR_V02_0_0_1);
        public string STR_V03_0_0_1 => nameof(STR_V03_0_0_1);
        public string STR_V04_0_0_1 => nameof(STR_V04_0_0_1);
        public string STR_V05_0_0_1 => nameof(STR_V05_0_0_1);
        public string STR_V06_0_0_1 => nameof(STR_V06_0_0_1);
        public string STR_V07 => nameof(STR_V07);
        public string STR_V07_0_0_1 => nameof(STR_V07_0_0_1);
        public string STR_mess31 => nameof(STR_mess31);
        public string STR_parAKTUALIZACE => nameof(STR_parAKTUALIZACE);
        public string STR_parCKARTY => nameof(STR_parCKARTY);
        public string STR_parDENNIMESTO => nameof(STR_parDENNIMESTO);
        public string STR_parDENNIPSC => nameof(STR_parDENNIPSC);
        public string STR_parDENNIULICECP => nameof(STR_parDENNIULICECP);
        /// <summary>
        /// Several members differ only by letter case, such as STR_parDIC and STR_parDic, or
        /// STR_parICO and STR_parICo. Their strings differ in case too, so an ordinal comparison
        /// keeps them apart while a case-insensitive one treats them as equal.
        /// </summary>
        public string STR_parDIC => nameof(STR_parDIC);
        public string STR_parDic => nameof(STR_parDic);
        public string STR_parEMAIL => nameof(STR_parEMAIL);
        public string STR_parEXPIRACE => nameof(STR_parEXPIRACE);
        public string STR_parEagleLicense => nameof(STR_parEagleLicense);
        public string STR_parEmail => nameof(STR_parEmail);
        public string STR_parFIRMA => nameof(STR_parFIRMA);
        public string STR_parFIRMMESTO => nameof(STR_parFIRMMESTO);
        public string STR_parFIRMPSC => nameof(STR_parFIRMPSC);
        public string STR_parFIRMULICECP => nameof(STR_parFIRMULICECP);
        public string STR_parFirmMesto => nameof(STR_parFirmMesto);
        public string STR_parFirmPsc => nameof(STR_parFirmPsc);
        public string STR_parFirmUliceCp => nameof(STR_parFirmUliceCp);
        public string STR_parFirma => nameof(STR_parFirma);
        public string STR_parICO => nameof(STR_parICO);
        public string STR_parICo => nameof(STR_parICo);
        public string STR_parJmeno => nameof(STR_parJmeno);
        /// <summary>
        /// The lowercase l stays as written, so "STR_parMultilicense" does not equal
        /// "STR_parMultiLicense" under ordinal comparison.
        /// </summary>
        public string STR_parMultilicense => nameof(STR_parMultilicense);
        public string STR_parName => nameof(STR_parName);
        public string STR_parOnlineLicense => nameof(STR_parOnlineLicense);
        public string STR_parPLATBA => nameof(STR_parPLATBA);
        public string STR_parPlatba => nameof(STR_parPlatba);
        public string STR_parPrijmeni => nameof(STR_parPrijmeni);
        public string STR_parSurname => nameof(STR_parSurname);
        public string STR_parTELEFON => nameof(STR_parTELEFON);
        public string STR_parTelefon => nameof(STR_parTelefon);
        public string STR_parTerminal => nameof(STR_parTerminal);
        public string STR_parUID => nameof(STR_parUID);
        public string STR_parUNIQUEID => nameof(STR_parUNIQUEID);
        /// <summary>
        /// The last two members have no STR_ prefix, and the strings they return lack it as well.
        /// </summary>
        public string StringGraphWLeft => nameof(StringGraphWLeft);
        public string StringGraphnApiGraphValueExcep1 => nameof(StringGraphnApiGraphValueExcep1);
    }
}
