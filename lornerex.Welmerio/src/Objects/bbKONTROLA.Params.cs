/*
 * Defines string constants on the partial classes bbKONTROLA and bbKONTROLARIDICI. Each value
 * comes from nameof, so it is exactly the identifier's spelling and cannot drift from it. Being
 * compile-time constants, they can serve as switch labels and attribute arguments, and their text
 * is copied into each calling assembly when it is built.
 */
namespace lornerex.Welmerio.Objects
{
    // Parameter codes (Params) of an inspection that the reports read and write; each is its own name.
    public partial class bbKONTROLA
    {
        /// <summary>
        /// Renaming a constant here also changes its text. A value saved earlier under the old code
        /// would then no longer be found by an exact, case-sensitive comparison such as the one
        /// bbKONTROLARIDICI_PARS.FindByName makes.
        /// </summary>
        public const string kSignTime = nameof(kSignTime);
        public const string B5datum = nameof(B5datum);
    }

    public partial class bbKONTROLARIDICI
    {
        /// <summary>
        /// Members are listed in ordinal string order, with upper case before lower case. The B6
        /// codes therefore come before TIM, and TIM before the kHead codes. The order has no effect
        /// on the values.
        /// </summary>
        public const string B6ranprom = nameof(B6ranprom);
        public const string B6vydstohroz = nameof(B6vydstohroz);
        public const string B6vydstspzn = nameof(B6vydstspzn);
        public const string B6zakodst = nameof(B6zakodst);
        public const string B6zakodstcas = nameof(B6zakodstcas);
        public const string B6zakzaj = nameof(B6zakzaj);
        /// <summary>
        /// Reading a parameter through a misspelled literal instead of one of these constants does
        /// not fail. bbKONTROLARIDICI_PARS.GetParam adds a new entry under that spelling, which
        /// yields 0, empty text or DateTime.MinValue, and Save later writes that entry as a row of
        /// its own.
        /// </summary>
        public const string TIM = nameof(TIM);
        public const string kHeadDatabase = nameof(kHeadDatabase);
        public const string kHeadDriverAddress = nameof(kHeadDriverAddress);
        public const string kHeadDriverBirthday = nameof(kHeadDriverBirthday);
        public const string kHeadDriverBirthplace = nameof(kHeadDriverBirthplace);
        public const string kHeadDriverBreakCounter = nameof(kHeadDriverBreakCounter);
        public const string kHeadDriverBreakTime = nameof(kHeadDriverBreakTime);
        public const string kHeadDriverCab = nameof(kHeadDriverCab);
        /// <summary>
        /// The Cab2 codes sort before the Cab codes because '2' comes before 'C' in ordinal order.
        /// </summary>
        public const string kHeadDriverCab2Count = nameof(kHeadDriverCab2Count);
        public const string kHeadDriverCab2In = nameof(kHeadDriverCab2In);
        public const string kHeadDriverCab2InDate = nameof(kHeadDriverCab2InDate);
        public const string kHeadDriverCab2Number = nameof(kHeadDriverCab2Number);
        public const string kHeadDriverCab2Out = nameof(kHeadDriverCab2Out);
        public const string kHeadDriverCab2OutDate = nameof(kHeadDriverCab2OutDate);
        public const string kHeadDriverCab2Typ = nameof(kHeadDriverCab2Typ);
        public const string kHeadDriverCabCount = nameof(kHeadDriverCabCount);
        public const string kHeadDriverCabIn = nameof(kHeadDriverCabIn);
        public const string kHeadDriverCabInDate = nameof(kHeadDriverCabInDate);
        public const string kHeadDriverCabOut = nameof(kHeadDriverCabOut);
        public const string kHeadDriverCabOutDate = nameof(kHeadDriverCabOutDate);
        public const string kHeadDriverCabTyp = nameof(kHeadDriverCabTyp);
        /// <summary>
        /// The Card and Cert groups use the same eight suffixes, so each code in one group has a
        /// partner in the other that differs only in Card or Cert.
        /// </summary>
        public const string kHeadDriverCardAdr = nameof(kHeadDriverCardAdr);
        public const string kHeadDriverCardAemc = nameof(kHeadDriverCardAemc);
        public const string kHeadDriverCardAut = nameof(kHeadDriverCardAut);
        public const string kHeadDriverCardLic = nameof(kHeadDriverCardLic);
        public const string kHeadDriverCardMat = nameof(kHeadDriverCardMat);
        public const string kHeadDriverCardNum = nameof(kHeadDriverCardNum);
        public const string kHeadDriverCardRemov = nameof(kHeadDriverCardRemov);
        public const string kHeadDriverCardStat = nameof(kHeadDriverCardStat);
        public const string kHeadDriverCertAdr = nameof(kHeadDriverCertAdr);
        public const string kHeadDriverCertAemc = nameof(kHeadDriverCertAemc);
        public const string kHeadDriverCertAut = nameof(kHeadDriverCertAut);
        public const string kHeadDriverCertLic = nameof(kHeadDriverCertLic);
        public const string kHeadDriverCertMat = nameof(kHeadDriverCertMat);
        public const string kHeadDriverCertNum = nameof(kHeadDriverCertNum);
        public const string kHeadDriverCertRemov = nameof(kHeadDriverCertRemov);
        public const string kHeadDriverCertStat = nameof(kHeadDriverCertStat);
        public const string kHeadDriverDrivingTime = nameof(kHeadDriverDrivingTime);
        /// <summary>
        /// The nineteen codes Ext1 to Ext19 are sorted as text, so Ext10 to Ext19 sit between Ext1
        /// and Ext2. A code built as "kHeadDriverExt" plus an index gives the same strings as these
        /// constants.
        /// </summary>
        public const string kHeadDriverExt1 = nameof(kHeadDriverExt1);
        public const string kHeadDriverExt10 = nameof(kHeadDriverExt10);
        public const string kHeadDriverExt11 = nameof(kHeadDriverExt11);
        public const string kHeadDriverExt12 = nameof(kHeadDriverExt12);
        public const string kHeadDriverExt13 = nameof(kHeadDriverExt13);
        public const string kHeadDriverExt14 = nameof(kHeadDriverExt14);
        public const string kHeadDriverExt15 = nameof(kHeadDriverExt15);
        public const string kHeadDriverExt16 = nameof(kHeadDriverExt16);
        public const string kHeadDriverExt17 = nameof(kHeadDriverExt17);
        public const string kHeadDriverExt18 = nameof(kHeadDriverExt18);
        public const string kHeadDriverExt19 = nameof(kHeadDriverExt19);
        public const string kHeadDriverExt2 = nameof(kHeadDriverExt2);
        public const string kHeadDriverExt3 = nameof(kHeadDriverExt3);
        public const string kHeadDriverExt4 = nameof(kHeadDriverExt4);
        public const string kHeadDriverExt5 = nameof(kHeadDriverExt5);
        public const string kHeadDriverExt6 = nameof(kHeadDriverExt6);
        public const string kHeadDriverExt7 = nameof(kHeadDriverExt7);
        public const string kHeadDriverExt8 = nameof(kHeadDriverExt8);
        public const string kHeadDriverExt9 = nameof(kHeadDriverExt9);
        /// <summary>
        /// Every code here is plain ASCII and far below the 1024-character limit of the KOD column.
        /// </summary>
        public const string kHeadDriverLicense = nameof(kHeadDriverLicense);
        public const string kHeadDriverLicenseAuthority = nameof(kHeadDriverLicenseAuthority);
        public const string kHeadDriverLicenseCategory = nameof(kHeadDriverLicenseCategory);
        public const string kHeadDriverLicenseDate = nameof(kHeadDriverLicenseDate);
        public const string kHeadDriverPrevNameForename = nameof(kHeadDriverPrevNameForename);
        public const string kHeadDriverPrevNameNamesake = nameof(kHeadDriverPrevNameNamesake);
        public const string kHeadDriverPrevNameSurname = nameof(kHeadDriverPrevNameSurname);
        public const string kHeadDriverRestTime = nameof(kHeadDriverRestTime);
    }
}
