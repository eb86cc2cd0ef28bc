/*
 * Builds the generation-2 driver card model by reading each card file out of a dtCardIIFiles
 * collection into a typed field. It also offers a certificate-chain check, a per-file signature
 * check, and helpers for the full card number, a download file name and the activity date range.
 * The constructor reads the application identification file first, because its record counts size
 * most later reads. A successful read of the V2 identification unlocks a further group of files
 * whose counts come partly from it. Every field carries bbTreezMember, so the UI tree shows it as
 * the member name, " : ", then its SignatureValue.
 */
using lornerex.Extensions;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_DriverCard_G2
{
    #region .public properties
    /// <summary>
    /// Every field is created with new(), so each holds an object before the constructor loads into
    /// it; if a file is never loaded, the field keeps that default object.
    /// </summary>
    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Application_Identification_DriverCard_G2 EF_Application_Identification = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_CardMA_Certificate_DriverCard_G2 EF_CardMA_Certificate = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_CardSign_Certificate_DriverCard_G2 EF_CardSign_Certificate = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_CA_Certificate_DriverCard_G2 EF_CA_Certificate = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Link_Certificate_DriverCard_G2 EF_Link_Certificate = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Identification_DriverCard_G2 EF_Identification = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_CardDownload_DriverCard_G2 EF_Card_Download = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Driving_Licence_Info_DriverCard_G2 EF_Driving_Licence_Info = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Events_Data_DriverCard_G2 EF_Events_Data = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Faults_Data_DriverCard_G2 EF_Faults_Data = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Driver_Activity_Data_DriverCard_G2 EF_Driver_Activity_Data = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Vehicles_Used_DriverCard_G2 EF_Vehicles_Used = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Places_DriverCard_G2 EF_Places = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Current_Usage_DriverCard_G2 EF_Current_Usage = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Control_Activity_Data_DriverCard_G2 EF_Control_Activity_Data = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Specific_Conditions_DriverCard_G2 EF_Specific_Conditions = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_VehicleUnits_Used_DriverCard_G2 EF_VehicleUnits_Used = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_GNSS_Places_DriverCard_G2 EF_GNSS_Places = new();

    /// <summary>
    /// This file is optional: its load result decides whether the authentication, border-crossing,
    /// load/unload and load-type files are read at all.
    /// </summary>
    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Application_Identification_V2 EF_Application_Identification_V2 = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Places_Authentication EF_Places_Authentication = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_GNSS_Places_Authentication EF_GNSS_Places_Authentication = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Border_Crossings EF_Border_Crossings = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Load_Unload_Operations EF_Load_Unload_Operations = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_Load_Type_Entries EF_Load_Type_Entries = new();

    [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
    public dtCardII_EF_VU_Configuration EF_VU_Configuration = new();
    #endregion .public properties

    #region .internal constructor
    /// <summary>
    /// Runs LoadFileObject for each file in a fixed order; the integer argument carries a record
    /// count or structure length taken from an identification object that must already be loaded,
    /// and 0 where the file needs none.
    /// </summary>
    internal dtCardII_DriverCard_G2(dtCardIIFiles files)
    {
        // Must stay first: the later event, fault, activity, vehicle, place, specific-condition,
        // vehicle-unit and GNSS calls read their counts from DriverCardApplicationIdentification
        // at call time, so moving this call later would hand them the values of an unloaded
        // object.
        files.LoadFileObject(EF_Application_Identification, 0x0501,
                      dtenCardIIGeneration.Gen2, true, 0, false, false);
        files.LoadFileObject(EF_CardMA_Certificate, 0xC100,
                      dtenCardIIGeneration.Gen2, false, 0, false, true);
        files.LoadFileObject(EF_CardSign_Certificate, 0xC101,
                      dtenCardIIGeneration.Gen2, true, 0, false, true);
        files.LoadFileObject(EF_CA_Certificate, 0xC108,
                      dtenCardIIGeneration.Gen2, true, 0, false, true);
        files.LoadFileObject(EF_Link_Certificate, 0xC109,
                      dtenCardIIGeneration.Gen2, false, 0, false, true);
        files.LoadFileObject(EF_Identification, 0x0520,
                      dtenCardIIGeneration.Gen2, true, 0, false, false);
        files.LoadFileObject(EF_Card_Download, 0x050E,
                      dtenCardIIGeneration.Gen2, false, 0, false, false);
        files.LoadFileObject(EF_Driving_Licence_Info, 0x0521,
                      dtenCardIIGeneration.Gen2, false, 0, false, false);
        // The event and fault counts are per type, as read from the identification; the activity
        // read below gets a structure length instead of a record count.
        files.LoadFileObject(EF_Events_Data, 0x0502,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfEventsPerType, false, false);
        files.LoadFileObject(EF_Faults_Data, 0x0503,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfFaultsPerType, false, false);

        files.LoadFileObject(EF_Driver_Activity_Data, 0x0504,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.ActivityStructureLength, false, false);
        files.LoadFileObject(EF_Vehicles_Used, 0x0505,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfCardVehicleRecords, false, false);
        files.LoadFileObject(EF_Places, 0x0506,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfCardPlaceRecords, false, false);

        files.LoadFileObject(EF_Current_Usage, 0x0507,
                      dtenCardIIGeneration.Gen2, true, 0, false, false);
        files.LoadFileObject(EF_Control_Activity_Data, 0x0508,
                      dtenCardIIGeneration.Gen2, true, 0, false, false);

        files.LoadFileObject(EF_Specific_Conditions, 0x0522,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfSpecificConditionRecords, false, false);
        files.LoadFileObject(EF_VehicleUnits_Used, 0x0523,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfCardVehicleUnitRecords, false, false);
        files.LoadFileObject(EF_GNSS_Places, 0x0524,
                      dtenCardIIGeneration.Gen2, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfGNSSADRecords, false, false);

        // Only when this load returns true are files 0x0526 to 0x0530 read; otherwise those five
        // fields keep their new() defaults.
        if (files.LoadFileObject(EF_Application_Identification_V2, 0x0525,
                          dtenCardIIGeneration.Gen2, false, 0, false, false))
        {
            // Place and GNSS authentication reuse the counts from the first identification file,
            // while border crossings, load/unload and load types below take theirs from the V2
            // identification just loaded.
            files.LoadFileObject(EF_Places_Authentication, 0x0526,
                          dtenCardIIGeneration.Gen2, false, EF_Application_Identification.DriverCardApplicationIdentification.NoOfCardPlaceRecords, false, false);
            files.LoadFileObject(EF_GNSS_Places_Authentication, 0x0527,
                          dtenCardIIGeneration.Gen2, false, EF_Application_Identification.DriverCardApplicationIdentification.NoOfGNSSADRecords, false, false);
            files.LoadFileObject(EF_Border_Crossings, 0x0528,
                          dtenCardIIGeneration.Gen2, false, EF_Application_Identification_V2.DriverCardApplicationIdentificationV2.NoOfBorderCrossingsRecords, false, false);
            files.LoadFileObject(EF_Load_Unload_Operations, 0x0529,
                          dtenCardIIGeneration.Gen2, false, EF_Application_Identification_V2.DriverCardApplicationIdentificationV2.NoOfLoadUnloadRecords, false, false);
            files.LoadFileObject(EF_Load_Type_Entries, 0x0530,
                          dtenCardIIGeneration.Gen2, false, EF_Application_Identification_V2.DriverCardApplicationIdentificationV2.NoOfLoadTypeEntryRecords, false, false);
        }
        // Read whether or not the V2 identification was present.
        files.LoadFileObject(EF_VU_Configuration, 0x0540,
                      dtenCardIIGeneration.Gen2, false, 0, false, true);
    }
    #endregion .internal constructor

    #region .public methods
    /// <summary>
    /// Checks two links. The first is that the card sign certificate was issued and signed by the
    /// member state certificate. The second is that the member state certificate was issued and
    /// signed by the European root certificate built from embedded resource bytes. The CardMA and
    /// link certificates are not used here. Any exception, whether from parsing, verification or a
    /// mismatch, becomes a Failed result carrying the exception message, so callers never see a
    /// throw.
    /// </summary>
    internal ValbevoSignatureInfo VerifyCertificateChain()
    {
      try
      {
         ValbevoCertificate_G2 certCardSign = EF_CardSign_Certificate.CardSignCertificate;
         ValbevoCertificate_G2 certMemberState = EF_CA_Certificate.MemberStateCertificate;

         // A missing certificate returns a Failed result directly, with its own message, instead
         // of going through the catch block.
         if (certCardSign == null)
            return new ValbevoSignatureInfo(ValbevoSignatureState.Failed, CardIIStrings.CardSignCertificateMissing);
         if (certMemberState == null)
            return new ValbevoSignatureInfo(ValbevoSignatureState.Failed, CardIIStrings.MemberStateCertificateMissing);

         // Both certificates must be parsed before CAR and CHR are read. Issuer matching compares
         // the card sign certificate's CAR with the member state certificate's CHR as hex dump
         // strings.
         certCardSign.Parse();
         certMemberState.Parse();
         if (certCardSign.CAR.HexDumpValue != certMemberState.CHR.HexDumpValue)
            throw new Exception(CardIIStrings.CardSignCertificateIssuerMismatch);

         // The signed portion of the card sign certificate and its signature S are checked against
         // the member state certificate.
         byte[] TBSCertificateData = certCardSign.SignedCertificateData();
         byte[] S = certCardSign.S;
         certMemberState.VerifyData(TBSCertificateData, S);

         // The European root certificate is rebuilt and parsed on every call, and its CHR must
         // match the member state certificate's CAR before the second signature is checked.
         ValbevoCertificate_G2 certEC = new ValbevoCertificate_G2();
         certEC.LoadFromBytes(Properties.Resources.DownloadCertEuropeanG2);
         certEC.Parse();
         if (certMemberState.CAR.HexDumpValue != certEC.CHR.HexDumpValue)
            throw new Exception(CardIIStrings.MemberStateCertificateIssuerMismatch);

         TBSCertificateData = certMemberState.SignedCertificateData();
         S = certMemberState.S;
         certEC.VerifyData(TBSCertificateData, S);

         return ValbevoSignatureInfo.OK;
      }
      catch (Exception ex)
      {
         return new ValbevoSignatureInfo(ValbevoSignatureState.Failed, ex.Message);
      }
    }
    /// <summary>
    /// Verifies one file's data against that file's own signature, using the card sign certificate.
    /// A missing signature is reported before empty data, so a file with neither yields
    /// SignatureNotAvailable. Exceptions are wrapped with the single-argument ValbevoSignatureInfo
    /// constructor, unlike the Failed-state constructor used in VerifyCertificateChain.
    /// </summary>
    public ValbevoSignatureInfo CheckSignature(dtCardIIFiles files, dtCardIIFile file)
    {
        try
        {
            if (file.Signature == null || file.Signature.Length == 0)
                return ValbevoSignatureInfo.SignatureNotAvailable;
            if (file.Data == null || file.Data.Length == 0)
                return ValbevoSignatureInfo.EmptyData;
            // Reached only if a file has both signature and data; a null certificate becomes an
            // exception, so it ends up as a message result through the catch block.
            if (EF_CardSign_Certificate == null || EF_CardSign_Certificate.CardSignCertificate == null)
                throw new Exception(CardIIStrings.CardSignCertificateNotLoaded);

            EF_CardSign_Certificate.CardSignCertificate.VerifyData(file.Data, file.Signature);
            return ValbevoSignatureInfo.OK;
        }
        catch (Exception ex)
        {
            return new ValbevoSignatureInfo(ex.Message);
        }
    }

    /// <summary>
    /// Joins the issuing member state's tacho code and the card number's string form with no
    /// separator between them.
    /// </summary>
    public string GetFullCardNumber()
    {
        string IssuingNation = EF_Identification.CardIdentification.CardIssuingMemberState.ToTachoCode();
        string CardNr = EF_Identification.CardIdentification.CardNumber.ToString();
        return IssuingNation + CardNr;
    }

    /// <summary>
    /// The owner part is built from the first-name initial (or a placeholder), the surname and the
    /// driver identification, joined by FileNameSeparator and canonicalized for use as a file name.
    /// It is then wrapped in prefix and suffix.
    /// </summary>
    public string GenerateFileName()
    {
        string Content = string.Empty;
        string ownerName = string.Empty;
        // Only the first character of the first name is kept; an empty first name is replaced by
        // MissingFirstNameInitial.
        if (EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderFirstName.Name != string.Empty)
            ownerName = Convert.ToString(EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderFirstName.Name[0]);
        else
            ownerName = CardIIStrings.MissingFirstNameInitial;

        ownerName += CardIIStrings.FileNameSeparator + EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderSurname.Name;
        ownerName += CardIIStrings.FileNameSeparator + EF_Identification.CardIdentification.CardNumber.DriverIdentification;
        ownerName = ownerName.Canonicalize_FileName();
        // The concatenated string itself is the format template. Placeholders 0 to 4 in the prefix
        // or suffix receive the current year, month, day, hour and minute, in that order.
        return string.Format(CardIIStrings.FileNamePrefix + ownerName + CardIIStrings.FileNameSuffix, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute);
    }

    /// <summary>
    /// Returns the earliest ActivityRecordDate among the daily activity records. The 1 January 2099
    /// start value is returned unchanged when there are no records. For example, records dated 3
    /// March and 1 March give 1 March.
    /// </summary>
    public DateTime GetTimeStart()
    {
        DateTime Start = new DateTime(2099, 1, 1);
        foreach (ValbevoCardActivityDailyRecord record in EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
        {
            if (record.ActivityRecordDate.Value < Start)
                Start = record.ActivityRecordDate.Value;
        }
        return Start;
    }

    /// <summary>
    /// Returns the latest ActivityRecordDate, starting from DateTime.MinValue, so with no records
    /// the result is MinValue unless the last card download qualifies below.
    /// </summary>
    public DateTime GetTimeEnd()
    {
        DateTime End = DateTime.MinValue;
        foreach (ValbevoCardActivityDailyRecord record in EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
        {
            if (record.ActivityRecordDate.Value > End)
                End = record.ActivityRecordDate.Value;
        }

      // The last card download extends the end only if it is before 1 January 2050 and later than
      // the latest activity. For example, latest activity 10 May and download 12 May give 12 May,
      // while a download dated in 2060 is ignored.
      if (EF_Card_Download.LastCardDownload.Value < new DateTime(2050,1,1) && EF_Card_Download.LastCardDownload.Value > End)
            End = EF_Card_Download.LastCardDownload.Value;
        return End;
    }
    #endregion .public methods

    #region .public ToString method
    /// <summary>
    /// Shows the display prefix followed by the card holder name's own string form.
    /// </summary>
    public override string ToString()
    {
        return CardIIStrings.DriverCardDisplayPrefix + EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString();
    }


    #endregion .public ToString method
}
