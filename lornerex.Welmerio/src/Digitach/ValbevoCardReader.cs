/*
 * Copies the contents of a tachograph smart card into one output stream as a chain of records.
 * Each record is a two-byte file identifier, a one-byte record type, a two-byte length and then
 * that many bytes. SaveToStream is the entry point. It stores the target stream in a field and
 * writes the EF_ICC and EF_IC records. It then tries the G1 and the G2 tachograph applications in
 * turn, and for each one it can select it asks the card for its type and runs the matching writer
 * chain. G1 writers read fixed or computed byte counts, sizing record-based files from an
 * application identification file parsed first into a shared field, while G2 writers read whole
 * files and sign them with a length detected once per card.
 */
using lornerex.Welmerio.Services;

namespace lornerex.Welmerio.Digitach;

public class ValbevoCardReader
    {

    #region Getting a Card's DF with Type
    /// <summary>
    /// SaveToStream passes these to SelectDF: DF_Tachograph is tried first for the G1 application
    /// and DF_Tachograph_G2 second. A card that accepts both gets both chains written into the same
    /// stream.
    /// </summary>
    public static readonly byte[] DF_Tachograph = new byte[] { 0xFF, 84, 65, 67, 72, 79 }; //= FF TACHO in ASCII
    public static readonly byte[] DF_Tachograph_G2 = new byte[] { 0xFF, 83, 77, 82, 68, 84 }; //= FF SMRDT in ASCII
    #endregion

    #region  Inner fields
    /// <summary>
    /// Parsed driver-card application identification. WriteDriverApplicationIdentification fills
    /// it, then the driver events, faults, activity, vehicles and places writers compute their read
    /// lengths from it. It belongs to the reader instance, so each export overwrites the values
    /// left by the previous one.
    /// </summary>
    ValbevoDriverCardApplicationIdentification driverApplicationIdentification = new ValbevoDriverCardApplicationIdentification();
    ValbevoDriverCardApplicationIdentification_G2 driverApplicationIdentificationG2 = new ValbevoDriverCardApplicationIdentification_G2();
    /// <summary>
    /// Workshop counterpart. WriteWorkshopApplicationIdentification fills it, and the workshop
    /// calibration, events, faults, activity, vehicles and places writers read their counts from
    /// it.
    /// </summary>
    ValbevoWorkshopCardApplicationIdentification workshopApplicationIdentification = new ValbevoWorkshopCardApplicationIdentification();
    /// <summary>
    /// Company counterpart; later, only NoOfCompanyActivityRecords is read from it, by
    /// WriteCompanyActivityData.
    /// </summary>
    ValbevoCompanyCardApplicationIdentification companyApplicationIdentification = new ValbevoCompanyCardApplicationIdentification();
    /// <summary>
    /// Control card counterpart; WriteControlActivityData sizes its read from
    /// NoOfControlActivityRecords.
    /// </summary>
    ValbevoControlCardApplicationIdentification controlApplicationIdentification = new ValbevoControlCardApplicationIdentification();
    /// <summary>
    /// Destination of every record written by this class. Only SaveToStream assigns it, so every
    /// private writer and the public SaveToStream_G1 and SaveToStream_G2 methods depend on that
    /// method having set it first.
    /// </summary>
    Stream outputStream;
    /// <summary>
    /// Chooses which writer chain SaveToStream_G1 and SaveToStream_G2 run. SaveToStream replaces
    /// this driver-card default with the type the card reports, right after each DF is selected.
    /// </summary>
    ValbevoEquipmentTypeValue cardType = ValbevoEquipmentTypeValue.dtetDriverCard;
    #endregion

    /// <summary>
    /// Needs no setup: the shared state comes from the field initializers, and the stream is
    /// supplied later to SaveToStream.
    /// </summary>
    public ValbevoCardReader()
        {
        }

    #region  Subroutines and functions

    #region Writing Common Data
    // Signature of a G1 file
    void WriteSignatureG1(bbSmartCard card, ushort fileId)
        {
        // Header of a G1 signature record for fileId with a fixed length of 128. The record only
        // matches its header if the card call below puts exactly 128 bytes into outputStream.
        dtDigitachUtils.dtWordToStream(outputStream, fileId);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_SIGNATURE_G1); //Part of record
        dtDigitachUtils.dtWordToStream(outputStream, 128);
        // Hash first, then signature, both for fileId. Callers select the file and copy its data
        // before calling here, so each signature record sits directly after the data record of the
        // same file.
        card.PerformHashOfFile(fileId);
        card.ComputeDigitalSignature(outputStream, 128);
        }

    // Application Identification
    void WriteDriverApplicationIdentification(bbSmartCard card)
        {
        // The ten bytes go into a MemoryStream instead of straight to the output because they must
        // be both parsed and copied.
        card.SelectFile(DKG2_EF_Application_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Application_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 10);

        MemoryStream memory = new MemoryStream();
        card.Read(10, memory);
        // Rewinding here and again after parsing hands both LoadfromStream and dtStreamCopy the
        // buffer at its first byte. Otherwise the copy would not start at the beginning of the
        // bytes the header just announced.
        memory.Position = 0;

        // Later driver writers compute their lengths from this parsed object, so this method has
        // to run before WriteDriverEventsData and the rest of the record-based files.
        driverApplicationIdentification.LoadfromStream(memory);
        memory.Position = 0;

        // Copies as many bytes as card.Read put into the buffer, which is expected to be the 10
        // announced in the header.
        dtDigitachUtils.dtStreamCopy(outputStream, memory, (int)memory.Length);

        WriteSignatureG1(card, DKG2_EF_Application_Identification);
        }

    // Card_Certificate
    void WriteDriverCardCertificate(bbSmartCard card)
        {
        // Certificates are exported as plain 194-byte data records; no signature record follows
        // them, unlike the identification and activity files.
        card.SelectFile(DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // CA_Certificate
    void WriteDriverCaCertificate(bbSmartCard card)
        {
        // Same unsigned 194-byte layout as the card certificate, but read from the CA certificate
        // file.
        card.SelectFile(DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // CA_Certificate
    void SaveCaCertificate(bbSmartCard card)
        {
        //EF_CA_Certificate
        card.SelectFile(DKG2_EF_CA_Certificate);
        // Writes a G1 data header announcing 194 bytes for the CA certificate. It then reads the
        // whole selected file with ReadFile and saves those bytes to disk at the path combined
        // from ValbevoCardListFilenames.CA_PKCS_Location and CA_PKCS_FileName; File.WriteAllBytes
        // overwrites any file already there.
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        //Read certificate
        byte[] b_CertData = card.ReadFile();

        //Save CA for verification
        System.IO.File.WriteAllBytes(Path.Combine(ValbevoCardListFilenames.CA_PKCS_Location, ValbevoCardListFilenames.CA_PKCS_FileName), b_CertData);
        }

    // Identification
    void WriteDriverIdentification(bbSmartCard card)
        {
        //EF_Identification
        card.SelectFile(DKG2_EF_Identification);
        // Identification is a fixed 143-byte file for driver cards. It is followed by its
        // signature record.
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 143);

        //Read
        card.Read(143, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Identification);
        }

    // Card_Download
    void WriteDriverCardDownload(bbSmartCard card, bool controlMode)
        {
        // In normal mode the card is written before it is read, so the four bytes exported and
        // signed below already carry the time of this download. With controlMode true nothing is
        // written, and the value stored on the card is exported unchanged.
        if (!controlMode)
            {
            ValbevoLastCardDownload newLastDownload = new ValbevoLastCardDownload();
            // UTC is stored; turning it into the card's byte layout is left to
            // ValbevoLastCardDownload.SaveToBytes.
            newLastDownload.Value = DateTime.UtcNow;
            card.SelectFile(DKG2_EF_Card_Download);
            card.Write(newLastDownload.SaveToBytes());
            }

        //EF_Card_Download
        card.SelectFile(DKG2_EF_Card_Download);
        // The select just above covers both branches: in control mode the file has not been
        // selected yet, and after a write it is selected again before the read.
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Card_Download);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 4);

        //Read
        card.Read(4, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Card_Download);
        }

    // Driving_License_Info
    void WriteDrivingLicenseInfo(bbSmartCard card)
        {
        //EF_Driving_License_Info
        card.SelectFile(DKG2_EF_Driving_License_Info);
        // Fixed 53-byte file, exported as data and then signed like the other driver files.
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Driving_License_Info);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 53);

        //Read
        card.Read(53, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Driving_License_Info);
        }

    // Events_Data
    void WriteDriverEventsData(bbSmartCard card)
        {
        // Length comes from the parsed identification. For example, NoOfEventsPerType 12 gives 12
        // * 6 * 24 = 1728 bytes. The ushort cast wraps anything above 65535, so 500 would give
        // 72000, which becomes 6464.
        ushort fl = (ushort)(driverApplicationIdentification.NoOfEventsPerType * 6 * 24);

        //EF_Events_Data
        card.SelectFile(DKG2_EF_Events_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Events_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        // The same fl goes into the header and into the read, so the announced length and the
        // bytes that follow agree.
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Events_Data);
        }

    // Faults_Data
    void WriteDriverFaultsData(bbSmartCard card)
        {
        // For example, NoOfFaultsPerType 24 gives 24 * 2 * 24 = 1152 bytes to read and announce.
        ushort fl = (ushort)(driverApplicationIdentification.NoOfFaultsPerType * 2 * 24);

        //EF_Faults_Data
        card.SelectFile(DKG2_EF_Faults_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Faults_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Faults_Data);
        }

    // Driver_Activity_Data
    void WriteDriverActivityData(bbSmartCard card)
        {
        // Four bytes are added to the structure length from the identification, so
        // ActivityStructureLength 5000 gives 5004. A structure length of 65532 or more wraps past
        // 65535 in the ushort cast.
        ushort fl = (ushort)(driverApplicationIdentification.ActivityStructureLength + 4);

        //EF_Driver_Activity_Data
        card.SelectFile(DKG2_EF_Driver_Activity_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Driver_Activity_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Driver_Activity_Data);
        }

    // Vehicles_Used
    void WriteDriverVehiclesUsed(bbSmartCard card)
        {
        // Each vehicle record counts 31 bytes plus 2 extra. For example, 84 records give 84 * 31 +
        // 2 = 2606 bytes.
        ushort fl = (ushort)(driverApplicationIdentification.NoOfCardVehicleRecords * 31 + 2);

        //EF_Vehicles_Used
        card.SelectFile(DKG2_EF_Vehicles_Used);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Vehicles_Used);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Vehicles_Used);
        }

    // Places
    void WriteDriverPlaces(bbSmartCard card)
        {
        // Each place record counts 10 bytes plus 1 extra. For example, 112 records give 112 * 10 +
        // 1 = 1121 bytes.
        ushort fl = (ushort)(driverApplicationIdentification.NoOfCardPlaceRecords * 10 + 1);

        //EF_Places
        card.SelectFile(DKG2_EF_Places);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Places);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Places);
        }

    // Current_Usage
    void WriteDriverCurrentUsage(bbSmartCard card)
        {
        // Fixed size: this length does not depend on the application identification, unlike the
        // files above.
        ushort fl = 19; //19

        //EF_Current_Usage
        card.SelectFile(DKG2_EF_Current_Usage);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Current_Usage);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Current_Usage);
        }

    // Control_Activity_Data
    void WriteDriverControlActivityData(bbSmartCard card)
        {
        // Fixed 46 bytes, the same value the workshop chain uses for this file.
        ushort fl = 46;

        //EF_Control_Activity_Data
        card.SelectFile(DKG2_EF_Control_Activity_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Control_Activity_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Control_Activity_Data);
        }

    // Specific_Conditions
    void WriteDriverSpecificConditions(bbSmartCard card)
        {
        // 280 bytes for driver cards; the workshop chain reads only 10 from the same file
        // identifier.
        ushort fl = 280;

        //EF_Specific_Conditions
        card.SelectFile(DKG2_EF_Specific_Conditions);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Specific_Conditions);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Specific_Conditions);
        }
    #endregion

    #region Reading generic files G1

    // EF_ICC
    void WriteIcc(bbSmartCard card)
        {
        // SaveToStream calls this before any DF has been selected. File 2 is exported as 25 bytes
        // with no signature record.
        card.SelectFile(2); //EF_ICC
        BinaryWriter bw = new BinaryWriter(outputStream);

        dtDigitachUtils.dtWordToStream(outputStream, 2);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 25);
        // Header and data only: EF_ICC and EF_IC are the two records that open every export,
        // before either tachograph application is tried.
        card.Read(25, outputStream);
        }

    // EF_IC
    void WriteIc(bbSmartCard card)
        {
        // File 5 is read as 8 bytes, also unsigned, right after EF_ICC.
        card.SelectFile(5); //EF_IC
        dtDigitachUtils.dtWordToStream(outputStream, 5);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 8);

        card.Read(8, outputStream);
        }
    #endregion

    #region Writing common G1
    // MAIN FUNCTION: Making Data G1
    void WriteDriverDataG1(bbSmartCard card, bool controlMode)
        {
        //Call for progress
        Log("Application Identification", 20);
        // The second number is the progress percentage given to OnLog handlers; the driver G1
        // chain reports from 20 to 85. Application identification comes first because the later
        // driver files take their lengths from it.
        WriteDriverApplicationIdentification(card);

        //Call for progress
        Log("Card_Certificate", 25);
        // Certificates go between the identification files without changing the parsed state, so
        // their position does not affect the computed lengths.
        WriteDriverCardCertificate(card);

        //Call for progress
        Log("CA_Certificate", 30);
        WriteDriverCaCertificate(card);

        //Call for progress
        Log("Identification", 35);
        WriteDriverIdentification(card);

        //Call for progress
        Log("Card_Download", 40);
        // controlMode only reaches the download writer, where it decides whether the card is
        // written before being read.
        WriteDriverCardDownload(card, controlMode);

        //Call for progress
        Log("Driving_License_Info", 45);
        WriteDrivingLicenseInfo(card);
        #endregion

        #region Driver files G1
        //EF_Events_Data
        Log("Events_Data", 50);
        // From here on each file length depends on driverApplicationIdentification, filled at the
        // start of this chain.
        WriteDriverEventsData(card);

        //EF_Faults_Data
        Log("Faults_Data", 55);
        WriteDriverFaultsData(card);

        //EF_Driver_Activity_Data
        Log("Driver_Activity_Data", 60);
        WriteDriverActivityData(card);

        //EF_Vehicles_Used
        Log("Vehicles_Used", 65);
        WriteDriverVehiclesUsed(card);

        //EF_Places
        Log("Places", 70);
        WriteDriverPlaces(card);

        //EF_Current_Usage
        Log("Current_Usage", 75);
        WriteDriverCurrentUsage(card);

        //EF_Control_Activity_Data
        Log("Control_Activity_Data", 80);
        WriteDriverControlActivityData(card);

        //EF_Specific_Conditions
        Log("Specific_Conditions", 85);
        WriteDriverSpecificConditions(card);
        #endregion
        }

    /// <summary>
    /// Unsigned G2 export: the length comes from the whole file returned by ReadFile rather than
    /// from a computed count. Only a header of type CARD_FILE_TYPE_DATA_G2 and the raw bytes are
    /// written, with no signature record.
    /// </summary>
    void WriteFileG2(bbSmartCard card, ushort N)
        {
        //Select
        card.SelectFile(N);

        //Read file
        byte[] fileRaw = card.ReadFile();

        //Write
        dtDigitachUtils.dtWordToStream(outputStream, N);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G2); //Part if record hash
        dtDigitachUtils.dtWordToStream(outputStream, (ushort)fileRaw.Length);
        dtDigitachUtils.dtWriteBytes(outputStream, fileRaw);
        }

    /// <summary>
    /// Signed G2 export: one data record of type 2 with the whole file, then a signature record of
    /// type 3 whose length is sigLen. The card hashes file N and writes the signature after that
    /// header.
    /// </summary>
    void WriteSignedFileG2(bbSmartCard card, ushort N, byte sigLen)
        {
        //Select
        card.SelectFile(N);

        //Read file
        byte[] fileRaw = card.ReadFile();

        //Write the data file
        dtDigitachUtils.dtWordToStream(outputStream, N);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G2); //Part if record hash
        dtDigitachUtils.dtWordToStream(outputStream, (ushort)fileRaw.Length);
        dtDigitachUtils.dtWriteBytes(outputStream, fileRaw);

        //Write the signature hash
        dtDigitachUtils.dtWordToStream(outputStream, N);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_SIGNATURE_G2); //Part if record signature
        // sigLen is a byte, so a G2 signature header can announce at most 255 bytes. The same
        // detected value is used for every signed file of one card.
        dtDigitachUtils.dtWordToStream(outputStream, sigLen);

        //Call sign file
        card.PerformHashOfFile(N);
        card.ComputeDigitalSignature(outputStream, sigLen);
        }

    #region Writing G2 files

    // Making Data G2
    // Detects the length of the card's signature by signing
    // the application identification file
    byte DetectSignatureLength(bbSmartCard card)
        {
        // The file is hashed first so that the length-detecting signature call has something to
        // sign. The bounds 32 and 132 are passed as they are, and the byte the card call returns
        // becomes sigLen.
        card.PerformHashOfFile(DKG2_EF_Application_Identification);
        return card.ComputeDigitalSignature_DetectLength(32, 132);
        }

    // G2 main export function
    void WriteDriverDataG2(bbSmartCard card, bool controlMode)
        {
        //Write progress
        Log("Writing Common Data", 18);
        // Detected once, after SaveToStream has selected the G2 DF, and then reused for every
        // signed G2 file below. The G2 chain reports progress from 18 to 87.
        byte sigLen = DetectSignatureLength(card);

        //Application Identification
        Log("EF_Application_Identification", 21);
        // Application identification, identification and the activity files are signed. The three
        // certificate files go through WriteFileG2 without a signature record.
        WriteSignedFileG2(card, DKG2_EF_Application_Identification, sigLen);

        //EF_CardSignCertificate
        Log("EF_CardSignCertificate", 24);
        WriteFileG2(card, DKG2_EF_CardSignCertificate);

        //EF_CA_Certificate 
        Log("EF_CA_Certificate", 27);
        WriteFileG2(card, DKG2_EF_CA_Certificate);

        //EF_Link_Certificate
        Log("EF_Link_Certificate", 30);
        WriteFileG2(card, DKG2_EF_Link_Certificate);

        //Identification
        Log("EF_Identification", 33);
        WriteSignedFileG2(card, DKG2_EF_Identification, sigLen);

        //Card_Download
        if (!controlMode)
            {
            // Same control-mode rule as the G1 chain: outside control mode the current UTC time is
            // written to the card before the file is exported and signed.
            ValbevoLastCardDownload newLastDownload = new ValbevoLastCardDownload();
            newLastDownload.Value = DateTime.UtcNow;
            card.SelectFile(DKG2_EF_Card_Download);
            card.Write(newLastDownload.SaveToBytes());
            }
        Log("EF_Card_Download", 36);
        // Exported after any write, so the signed record holds the value now on the card.
        WriteSignedFileG2(card, DKG2_EF_Card_Download, sigLen);

        //Driving_License_Info
        Log("EF_Driving_License_Info", 39);
        WriteSignedFileG2(card, DKG2_EF_Driving_License_Info, sigLen);

        //Events_Data
        Log("EF_Events_Data", 42);
        WriteSignedFileG2(card, DKG2_EF_Events_Data, sigLen);
        //Faults_Data
        Log("EF_Faults_Data", 45);
        WriteSignedFileG2(card, DKG2_EF_Faults_Data, sigLen);
        //Driver_Activity_Data
        Log("EF_Driver_Activity_Data", 48);
        WriteSignedFileG2(card, DKG2_EF_Driver_Activity_Data, sigLen);
        //Vehicles_Used
        Log("EF_Vehicles_Used", 51);
        WriteSignedFileG2(card, DKG2_EF_Vehicles_Used, sigLen);
        //Places
        Log("EF_Places", 54);
        WriteSignedFileG2(card, DKG2_EF_Places, sigLen);
        //Current_Usage
        Log("EF_Current_Usage", 57);
        WriteSignedFileG2(card, DKG2_EF_Current_Usage, sigLen);
        //Control_Activity_Data
        Log("EF_Control_Activity_Data", 60);
        WriteSignedFileG2(card, DKG2_EF_Control_Activity_Data, sigLen);
        //Specific_Conditions
        Log("EF_Specific_Conditions", 63);
        WriteSignedFileG2(card, DKG2_EF_Specific_Conditions, sigLen);

        //Write Vehicle Units Used records
        Log("EF_VehicleUnits_Used", 66);
        WriteSignedFileG2(card, DKG2_EF_VehicleUnits_Used, sigLen);

        //Write GNSS Places records  
        Log("EF_GNSS_Places", 69);
        WriteSignedFileG2(card, DKG2_EF_GNSS_Places, sigLen);

        //Write Application_Identification_V2 
        bool v2; v2 = false;
        // Probe for the V2 files: if SelectFile throws, the exception is swallowed and v2 stays
        // false. A successful probe leaves the file selected, and WriteSignedFileG2 selects it
        // again anyway.
        try
            {
            //Signal V2
            card.SelectFile(DKG2_2_EF_APPLICATION_IDENTIFICATION_V2);
            v2 = true;
            }
        catch
            {
            }
        // The six V2 files are exported only when the probe succeeded. Cards without them end the
        // G2 chain after the GNSS places record.
        if (v2)
            {
            Log("EF_Application_Identification_V2", 72);
            WriteSignedFileG2(card, DKG2_2_EF_APPLICATION_IDENTIFICATION_V2, sigLen);

            //Write Places_Authentication 
            Log("EF_Places_Authentication", 75);
            WriteSignedFileG2(card, DKG2_2_EF_PLACES_AUTHENTICATION, sigLen);

            //Write GNSS_Places_Authentication
            Log("EF_GNSS_Places_Authentication", 78);
            WriteSignedFileG2(card, DKG2_2_EF_GNSS_PLACES_AUTHENTICATION, sigLen);

            //Write Border_Crossings
            Log("EF_Border_Crossings", 81);
            WriteSignedFileG2(card, DKG2_2_EF_BORDER_CROSSINGS, sigLen);

            //Write Load_Unload_Operations
            Log("EF_Load_Unload_Operations", 84);
            WriteSignedFileG2(card, DKG2_2_EF_LOAD_UNLOAD_OPERATIONS, sigLen);

            //Write Load_Type_Entries 
            Log("EF_Load_Type_Entries", 87);
            WriteSignedFileG2(card, DKG2_2_EF_LOAD_TYPE_ENTRIES, sigLen);
            }
        }

    #endregion

    #region Reading workshop files G1
    // Making Data G1
    // EF_Application_Identification
    void WriteWorkshopApplicationIdentification(bbSmartCard card)
        {
        // Workshop application identification is 11 bytes long, one more than the driver's. It is
        // parsed into workshopApplicationIdentification and copied from the same buffer.
        card.SelectFile(DKG2_EF_Application_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Application_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 11);

        MemoryStream memory = new MemoryStream();
        card.Read(11, memory);
        memory.Position = 0;

        // The calibration, events, faults, activity, vehicles and places writers of the workshop
        // chain compute their lengths from this object, so it must be loaded first.
        workshopApplicationIdentification.LoadfromStream(memory);
        memory.Position = 0;

        dtDigitachUtils.dtStreamCopy(outputStream, memory, (int)memory.Length);

        WriteSignatureG1(card, DKG2_EF_Application_Identification);
        }

    // EF_Card_Certificate
    void WriteWorkshopCardCertificate(bbSmartCard card)
        {
        // Same unsigned 194-byte certificate record as for driver cards.
        card.SelectFile(DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // EF_CA_Certificate
    void WriteWorkshopCaCertificate(bbSmartCard card)
        {
        card.SelectFile(DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // EF_Identification 
    void WriteWorkshopIdentification(bbSmartCard card)
        {
        // Workshop identification is read as 211 bytes and then signed.
        card.SelectFile(DKG2_EF_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 211);

        card.Read(211, outputStream);

        //Hash at the end
        WriteSignatureG1(card, DKG2_EF_Identification);
        }

    // EF_Card_Download
    void WriteWorkshopCardDownload(bbSmartCard card)
        {
        // Addressed by the literal 1289, not DKG2_EF_Card_Download (1294) as for driver cards.
        // Only 2 bytes are read, and this chain writes nothing to the card whatever the
        // controlMode given to SaveToStream.
        card.SelectFile(1289); //EF_Card_Download of a workshop card
        dtDigitachUtils.dtWordToStream(outputStream, 1289);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 2);

        card.Read(2, outputStream);

        WriteSignatureG1(card, 1289);
        }

    // EF_Calibration 
    void WriteWorkshopCalibration(bbSmartCard card)
        {
        // Each calibration record counts 105 bytes plus 3 extra. For example, 88 records give 88 *
        // 105 + 3 = 9243 bytes.
        ushort fl = (ushort)(workshopApplicationIdentification.NoOfCalibrationRecords * 105 + 3);

        card.SelectFile(1290); //EF_Calibration
        dtDigitachUtils.dtWordToStream(outputStream, 1290);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        card.Read(fl, outputStream);

        WriteSignatureG1(card, 1290);
        }

    // EF_Sensor_Installation_Data 
    void WriteWorkshopSensorInstallationData(bbSmartCard card)
        {
        card.SelectFile(1291); //EF_Sensor_Installation_Data
        dtDigitachUtils.dtWordToStream(outputStream, 1291);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 16);

        card.Read(16, outputStream);

        //Hash
        WriteSignatureG1(card, 1291);
        }

    // EF_Events_Data 
    void WriteWorkshopEventsData(bbSmartCard card)
        {
        // Same formula as the driver chain, but fed from the workshop identification.
        ushort fl = (ushort)(workshopApplicationIdentification.NoOfEventsPerType * 6 * 24);

        //EF_Events_Data
        card.SelectFile(DKG2_EF_Events_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Events_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Events_Data);
        }

    // EF_Faults_Data
    void WriteWorkshopFaultsData(bbSmartCard card)
        {
        ushort fl = (ushort)(workshopApplicationIdentification.NoOfFaultsPerType * 2 * 24);

        //EF_Faults_Data
        card.SelectFile(DKG2_EF_Faults_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Faults_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Faults_Data);
        }

    // EF_Driver_Activity_Data 
    void WriteWorkshopActivityData(bbSmartCard card)
        {
        // Structure length plus 4, as for driver cards, taken from the workshop identification.
        ushort fl = (ushort)(workshopApplicationIdentification.ActivityStructureLength + 4);

        //EF_Driver_Activity_Data
        card.SelectFile(DKG2_EF_Driver_Activity_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Driver_Activity_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Driver_Activity_Data);
        }

    // EF_Vehicles_Used 
    void WriteWorkshopVehiclesUsed(bbSmartCard card)
        {
        // 31 bytes per vehicle record plus 2, as in the driver chain.
        ushort fl = (ushort)(workshopApplicationIdentification.NoOfCardVehicleRecords * 31 + 2);

        //EF_Vehicles_Used
        card.SelectFile(DKG2_EF_Vehicles_Used);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Vehicles_Used);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Vehicles_Used);
        }

    // EF_Places
    void WriteWorkshopPlaces(bbSmartCard card)
        {
        // 10 bytes per place record plus 1, as in the driver chain.
        ushort fl = (ushort)(workshopApplicationIdentification.NoOfCardPlaceRecords * 10 + 1);

        //EF_Places
        card.SelectFile(DKG2_EF_Places);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Places);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Places);
        }

    // EF_Current_Usage
    void WriteWorkshopCurrentUsage(bbSmartCard card)
        {
        ushort fl = 19; //19

        //EF_Current_Usage
        card.SelectFile(DKG2_EF_Current_Usage);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Current_Usage);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Current_Usage);
        }

    // EF_Control_Activity_Data 
    void WriteWorkshopControlActivityData(bbSmartCard card)
        {
        ushort fl = 46;

        //EF_Control_Activity_Data
        card.SelectFile(DKG2_EF_Control_Activity_Data);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Control_Activity_Data);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Control_Activity_Data);
        }

    // EF_Specific_Conditions 
    void WriteWorkshopSpecificConditions(bbSmartCard card)
        {
        // Workshop cards read only 10 bytes from this file identifier, against 280 in the driver
        // chain.
        ushort fl = 10; //10

        //EF_Specific_Conditions
        card.SelectFile(DKG2_EF_Specific_Conditions);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Specific_Conditions);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, DKG2_EF_Specific_Conditions);
        }
    #endregion

    #region Writing workshop G1
    // Making workshop Data G1
    void WriteWorkshopDataG1(bbSmartCard card)
        {
        //Call for progress
        Log("Application Identification", 20);
        // Workshop chain, with progress from 20 to 90; it takes no controlMode, so a workshop
        // export never writes to the card.
        WriteWorkshopApplicationIdentification(card);

        //Call for progress
        Log("Card_Certificate", 25);
        WriteWorkshopCardCertificate(card);

        //Call for progress
        Log("CA_Certificate", 30);
        WriteWorkshopCaCertificate(card);

        //Call for progress
        Log("Identification", 35);
        WriteWorkshopIdentification(card);

        //Call for progress
        Log("Card_Download", 40);
        WriteWorkshopCardDownload(card);

        //Call for progress
        Log("Calibration", 45);
        WriteWorkshopCalibration(card);
        #endregion

        #region  Writing Driver's files G1
        //Call for progress
        Log("Events_Data", 55);
        WriteWorkshopEventsData(card);

        //Call for progress
        Log("Faults_Data", 60);
        WriteWorkshopFaultsData(card);

        //Call for progress
        Log("Driver_Activity_Data", 65);
        WriteWorkshopActivityData(card);

        //Call for progress
        Log("Vehicles_Used", 70);
        WriteWorkshopVehiclesUsed(card);

        //Call for progress
        Log("Places", 75);
        WriteWorkshopPlaces(card);

        //Call for progress
        Log("Current_Usage", 80);
        WriteWorkshopCurrentUsage(card);

        //Call for progress
        Log("Control_Activity_Data", 85);
        WriteWorkshopControlActivityData(card);

        //Call for progress
        Log("Specific_Conditions", 90);
        WriteWorkshopSpecificConditions(card);
        }
    #endregion

    #region Reading Company Files G1
    // Making Company Data G1
    // Application Identification
    void WriteCompanyApplicationIdentification(bbSmartCard card)
        {
        // Company application identification is read as 5 bytes. Of the parsed values, only the
        // activity record count is used later.
        card.SelectFile(DKG2_EF_Application_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Application_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 5);

        MemoryStream memory = new MemoryStream();
        card.Read(5, memory);
        memory.Position = 0;

        companyApplicationIdentification.LoadfromStream(memory);
        memory.Position = 0;

        dtDigitachUtils.dtStreamCopy(outputStream, memory, (int)memory.Length);

        WriteSignatureG1(card, DKG2_EF_Application_Identification);
        }

    // EF_Card_Certificate
    void WriteCompanyCardCertificate(bbSmartCard card)
        {
        // Company certificates follow the same unsigned 194-byte layout.
        card.SelectFile(DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // EF_CA_Certificate
    void WriteCompanyCaCertificate(bbSmartCard card)
        {
        card.SelectFile(DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // EF_Identification 
    void WriteCompanyIdentification(bbSmartCard card)
        {
        // Company identification is a fixed 139 bytes, followed by its signature.
        card.SelectFile(DKG2_EF_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 139);

        card.Read(139, outputStream);

        //Hash at the end
        WriteSignatureG1(card, DKG2_EF_Identification);
        }

    // EF_Company_Activity_Data
    void WriteCompanyActivityData(bbSmartCard card)
        {
        // 46 bytes per activity record plus 2. For example, 200 records give 200 * 46 + 2 = 9202
        // bytes.
        ushort fl = (ushort)(companyApplicationIdentification.NoOfCompanyActivityRecords * 46 + 2); //If ActiveRecords=0, fl is = 2

        //Select
        card.SelectFile(1293); //EF_Company_Activity_Data
        dtDigitachUtils.dtWordToStream(outputStream, 1293);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, 1293);
        }

    // Make Company G1
    void WriteCompanyDataG1(bbSmartCard card)
        {
        //Call for progress
        Log("Application Identification", 20);
        // Company chain, with progress from 20 to 70; application identification must come before
        // WriteCompanyActivityData.
        WriteCompanyApplicationIdentification(card);

        //Call for progress
        Log("Card_Certificate", 30);
        WriteCompanyCardCertificate(card);

        //Call for progress
        Log("CA_Certificate", 40);
        WriteCompanyCaCertificate(card);

        //Call for progress
        Log("Identification", 50);
        WriteCompanyIdentification(card);

        //Call for progress
        Log("Company_Activity_Data", 70);
        WriteCompanyActivityData(card);
        }
    #endregion

    #region Reading control files G1
    //control Application Identification
    void WriteControlApplicationIdentification(bbSmartCard card)
        {
        // Control card application identification, also 5 bytes. It is parsed so that
        // WriteControlActivityData can size its read.
        card.SelectFile(DKG2_EF_Application_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Application_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 5);

        MemoryStream memory = new MemoryStream();
        card.Read(5, memory);
        memory.Position = 0;

        controlApplicationIdentification.LoadfromStream(memory);
        memory.Position = 0;

        dtDigitachUtils.dtStreamCopy(outputStream, memory, (int)memory.Length);

        WriteSignatureG1(card, DKG2_EF_Application_Identification);
        }

    // control_Card_Certificate
    void WriteControlCardCertificate(bbSmartCard card)
        {
        card.SelectFile(DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CardMA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // control_CA_Certificate
    void WriteControlCaCertificate(bbSmartCard card)
        {
        card.SelectFile(DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_CA_Certificate);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 194);

        card.Read(194, outputStream);
        }

    // control_Identification 
    void WriteControlIdentification(bbSmartCard card)
        {
        // Control identification uses the same 211-byte length as the workshop one.
        card.SelectFile(DKG2_EF_Identification);
        dtDigitachUtils.dtWordToStream(outputStream, DKG2_EF_Identification);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, 211);

        card.Read(211, outputStream);

        //Hash at the end
        WriteSignatureG1(card, DKG2_EF_Identification);
        }

    // control_Control_Activity_Data
    void WriteControlActivityData(bbSmartCard card)
        {
        // Same 46-byte-per-record formula as the company file. For example, 150 records give 150 *
        // 46 + 2 = 6902 bytes from file 1292.
        ushort fl = (ushort)(controlApplicationIdentification.NoOfControlActivityRecords * 46 + 2);

        //EF_Controller_Activity_Data
        card.SelectFile(1292);
        dtDigitachUtils.dtWordToStream(outputStream, 1292);
        dtDigitachUtils.dtByteToStream(outputStream, CARD_FILE_TYPE_DATA_G1);     //Part of record nonhash
        dtDigitachUtils.dtWordToStream(outputStream, fl);

        //Read
        card.Read(fl, outputStream);

        //Hash
        WriteSignatureG1(card, 1292);
        }

    // Making control G1
    void WriteControlDataG1(bbSmartCard card)
        {
        //Call for progress
        Log("Application Identification", 20);
        // Control chain, with progress from 20 to 70 and the same order as the company chain.
        WriteControlApplicationIdentification(card);

        //Call for progress
        Log("Card_Certificate", 30);
        WriteControlCardCertificate(card);

        //Call for progress
        Log("CA_Certificate", 40);
        WriteControlCaCertificate(card);

        //Call for progress
        Log("Identification", 50);
        WriteControlIdentification(card);

        //Call for progress
        Log("Controller_Activity_Data", 70);
        WriteControlActivityData(card);
        }
    #endregion
    #endregion

    /// <summary>
    /// Forwards a progress step to the subscribed handlers and does nothing when none are
    /// subscribed. SaveToStream passes a null message at 5 and 100 percent, so handlers have to
    /// accept null.
    /// </summary>
    void Log(string message, int procent)
        {
        if (this.onLog != null) {
            this.onLog(message, procent);
            }
        }

    /// <summary>
    /// Defines the <see cref="CardReaderOnLog" />.
    /// </summary>
    /// <param name="message">The <see cref="string" />.</param>
    /// <param name="procent">The <see cref="int" />.</param>
    public delegate void CardReaderOnLog(string message, int procent);
    /// <summary>
    /// Backing delegate for OnLog; it is null while no handler is subscribed.
    /// </summary>
    private CardReaderOnLog onLog;

    /// <summary>
    /// Occurs when OnLog.
    /// </summary>
    public event CardReaderOnLog OnLog
        {
        // Lock-free subscription: the current list is read, a combined list is built, and
        // CompareExchange installs it only if the field still holds the list that was read. If
        // another thread changed the field in between, the loop retries with the newer value.
        add {
            CardReaderOnLog? cardReaderOnLog = this.onLog;
            CardReaderOnLog? cardReaderOnLog2;
            do {
                cardReaderOnLog2 = cardReaderOnLog;
                CardReaderOnLog cardReaderOnLog3 = (CardReaderOnLog)Delegate.Combine(cardReaderOnLog2, value);
                // CompareExchange returns the value it found. When that equals the snapshot the
                // swap took place, and the loop ends.
                cardReaderOnLog = Interlocked.CompareExchange(ref this.onLog, cardReaderOnLog3, cardReaderOnLog2);
                } while (cardReaderOnLog != cardReaderOnLog2);
            }
        // Same retry loop for removal. Removing a handler that is not in the list leaves the list
        // unchanged, and removing the last one sets the field to null, which Log treats as no
        // subscribers.
        remove {
            CardReaderOnLog? cardReaderOnLog = this.onLog;
            CardReaderOnLog? cardReaderOnLog2;
            do {
                cardReaderOnLog2 = cardReaderOnLog;
                CardReaderOnLog cardReaderOnLog3 = (CardReaderOnLog)Delegate.Remove(cardReaderOnLog2, value);
                cardReaderOnLog = Interlocked.CompareExchange(ref this.onLog, cardReaderOnLog3, cardReaderOnLog2);
                } while (cardReaderOnLog != cardReaderOnLog2);
            }
        }

    /// <summary>
    /// The SaveToStream_G1.
    /// </summary>
    /// <param name="connectedCard">The <see cref="bbSmartCard" />.</param>
    /// <param name="stream">The <see cref="Stream" />.</param>
    /// <param name="controlMode">The <see cref="bool" />.</param>
    public void SaveToStream_G1(bbSmartCard connectedCard, Stream stream, bool controlMode)
        {
        // cardType holds one value, so at most one of these branches runs. A type outside these
        // four writes nothing for G1.
        if (this.cardType == ValbevoEquipmentTypeValue.dtetDriverCard)
            {
            // Only the driver chain takes controlMode; the other card types never write to the
            // card.
            WriteDriverDataG1(connectedCard, controlMode);
            }
        if (this.cardType == ValbevoEquipmentTypeValue.dtetWorkshopCard)
            {
            WriteWorkshopDataG1(connectedCard);
            }
        if (this.cardType == ValbevoEquipmentTypeValue.dtetCompanyCard)
            {
            WriteCompanyDataG1(connectedCard);
            }
        if (this.cardType == ValbevoEquipmentTypeValue.dtetControlCard)
            {
            WriteControlDataG1(connectedCard);
            }
        }

    // MAIN FUNCTION: Making Data G2
    /// <summary>
    /// The SaveToStream_G2.
    /// </summary>
    /// <param name="connectedCard">The <see cref="bbSmartCard" />.</param>
    /// <param name="stream">The <see cref="Stream" />.</param>
    /// <param name="controlMode">The <see cref="bool" />.</param>
    public void SaveToStream_G2(bbSmartCard connectedCard, Stream stream, bool controlMode)
        {
        // Only driver cards have a G2 chain. For any other type, selecting the G2 DF adds no
        // records and only sets Generation to 2.
        if (this.cardType == ValbevoEquipmentTypeValue.dtetDriverCard)
            {
            WriteDriverDataG2(connectedCard, controlMode);
            }
        }

    /// <summary>
    /// The SaveToStream.
    /// </summary>
    /// <param name="connectedCard">The <see cref="bbSmartCard" />.</param>
    /// <param name="stream">The <see cref="Stream" />.</param>
    public void SaveToStream(bbSmartCard connectedCard, Stream stream, bool controlMode)
        {
        //Storing the stream
        this.outputStream = stream;

        //Assume Generation 1
        Generation.Value = 1;

        //Progress
        Log(null!, 5);

        //EF_ICC
        WriteIcc(connectedCard);

        //Progress 
        Log("Reading " + Texts.CardIcFile, 10);

        //EF_IC
        WriteIc(connectedCard);

        // Both flags can end up true. In that case the G1 records are written first and the G2
        // records follow in the same stream.
        bool validApp_1;
        bool validApp_2;
        validApp_1 = false;
        validApp_2 = false;

        // Any exception inside this block leaves validApp_1 false and is dropped, including one
        // thrown by a progress handler. Exceptions from the writers called further down are
        // outside the block and reach the caller.
        try
            {
            //Progress 
            Log("Activating " + Texts.TachographApplication, 15);

            //Select G1
            connectedCard.SelectDF(DF_Tachograph);
            validApp_1 = true;
            }
        catch
            {
            }

        if (validApp_1)
            {

            // Card type is read after selecting the DF, and the reported value is what picks the
            // writer chain.
            this.cardType = connectedCard.GetCardType();
            SaveToStream_G1(connectedCard, stream, controlMode);
            }

        // The G2 attempt runs whether or not G1 succeeded, with the same swallowing of exceptions
        // from the select or the handler.
        try
            {
            //Progress 
            Log("Activating " + Texts.TachographApplicationG2, 15);

            //Select G2
            connectedCard.SelectDF(DF_Tachograph_G2);
            validApp_2 = true;
            }
        catch
            {
            }
        if (validApp_2)
            {
            // Generation is left at 2 when the G2 DF is selected, even if G1 records were written
            // before.
            Generation.Value = 2;
            this.cardType = connectedCard.GetCardType();
            SaveToStream_G2(connectedCard, stream, controlMode);
            }

        // Raised only when neither DF could be selected. By then the EF_ICC and EF_IC records are
        // already in the stream.
        if (!validApp_1 && !validApp_2)
            {
            throw new Exception(Texts.NoTachographApplication);
            }

        //Progress
        Log(null!, 100);
        }

    /// <summary>
    /// The record type byte in each header.
    /// </summary>
    public const byte CARD_FILE_TYPE_DATA_G1 = 0;
    /// <summary>
    /// Record type byte of each header: 0 and 2 mark data records, and 1 and 3 mark signature
    /// records. G1 signatures are 128 bytes, and G2 signatures use the detected sigLen.
    /// </summary>
    public const byte CARD_FILE_TYPE_SIGNATURE_G1 = 1;
    public const byte CARD_FILE_TYPE_DATA_G2 = 2;
    public const byte CARD_FILE_TYPE_SIGNATURE_G2 = 3;

    /// <summary>
    /// Defines the ve00.
    /// </summary>
    public static lornerex.App.bbVersionText ve00 = new lornerex.App.bbVersionText(Texts.ReaderVersionName, Texts.ReaderVersionNumber);

    // G2 File addressing
    public const ushort DKG2_EF_Application_Identification = 1281;
    /// <summary>
    /// File identifiers passed to SelectFile and written as the first field of each record header;
    /// the G1 and G2 chains share them.
    /// </summary>
    public const ushort DKG2_EF_CardMA_Certificate = 0xC100;
    public const ushort DKG2_EF_CardSignCertificate = 0xC101;
    public const ushort DKG2_EF_CA_Certificate = 0xC108;
    public const ushort DKG2_EF_Link_Certificate = 0xC109;
    public const ushort DKG2_EF_Identification = 1312;
    public const ushort DKG2_EF_Card_Download = 1294;
    public const ushort DKG2_EF_Driving_License_Info = 1313;
    public const ushort DKG2_EF_Events_Data = 1282;

    public const ushort DKG2_EF_Faults_Data = 1283;
    public const ushort DKG2_EF_Driver_Activity_Data = 1284;
    public const ushort DKG2_EF_Vehicles_Used = 1285;
    public const ushort DKG2_EF_Places = 1286;
    public const ushort DKG2_EF_Current_Usage = 1287;
    public const ushort DKG2_EF_Control_Activity_Data = 1288;
    public const ushort DKG2_EF_Specific_Conditions = 1314;
    public const ushort DKG2_EF_VehicleUnits_Used = 1315;
    public const ushort DKG2_EF_GNSS_Places = 1316;

    /// <summary>
    /// V2 files: WriteDriverDataG2 exports them only when the first of them can be selected.
    /// </summary>
    public const ushort DKG2_2_EF_APPLICATION_IDENTIFICATION_V2 = 1317;
    public const ushort DKG2_2_EF_PLACES_AUTHENTICATION = 1318;
    public const ushort DKG2_2_EF_GNSS_PLACES_AUTHENTICATION = 1319;
    public const ushort DKG2_2_EF_BORDER_CROSSINGS = 1320;
    public const ushort DKG2_2_EF_LOAD_UNLOAD_OPERATIONS = 1321;
    public const ushort DKG2_2_EF_LOAD_TYPE_ENTRIES = 1328;
    public const ushort DKG2_2_EF_VU_CONFIGURATION = 1344;

    /// <summary>
    /// Defines the Generation.
    /// </summary>
    public ValbevoGeneration Generation = new ValbevoGeneration();
    }
