/*
 * Reads fixed-layout binary records from a Stream into plain objects. Each class has a load method
 * that calls its members' loaders, or the dtDigitachUtils helpers, in a fixed sequence. They all
 * share the stream's current position, so the call order is the byte layout: reordering, adding or
 * skipping a read shifts every later field. Count fields are read before the records they count
 * and drive the loops that build the lists. ToString overrides give display text, and
 * ValbevoCalibrationPurpose builds its labels from static bbL values tagged "Digitach".
 */
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.App;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;

/// <summary>
/// Groups seven sub-records that are read back to back; the order of the field declarations matches
/// the order of the reads in LoadFromStream.
/// </summary>
public class ValbevoVuIdentification
{
    [bbTreezProperty]
    public ValbevoVuManufacturerName VuManufacturerName = new();

    [bbTreezProperty]
    public ValbevoVuManufacturerAddress VuManufacturerAddress = new();

    [bbTreezProperty]
    public ValbevoVuPartNumber VuPartNumber = new();

    [bbTreezMember]
    public ValbevoVuSerialNumber VuSerialNumber = new();

    [bbTreezMember]
    public ValbevoVuSoftwareIdentification VuSoftwareIdentification = new();

    [bbTreezProperty]
    public ValbevoVuManufacturingDate VuManufacturingDate = new();

    [bbTreezProperty]
    public ValbevoVuApprovalNumber VuApprovaNumber = new();

    /// <summary>
    /// Each call consumes its own bytes and leaves the stream just past them, so the next field
    /// starts where the previous one ended.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        VuManufacturerName.LoadFromStream(stream);
        VuManufacturerAddress.LoadFromStream(stream);
        VuPartNumber.LoadFromStream(stream);
        VuSerialNumber.LoadFromStream(stream);
        VuSoftwareIdentification.LoadFromStream(stream);
        // The date loader takes an explicit size of 4, the same argument every time loader in this
        // file receives.
        VuManufacturingDate.LoadFromStream(stream, 4);
        VuApprovaNumber.LoadFromStream(stream);
    }
}

/// <summary>
/// Two 8-byte halves make up 16 bytes in total. ValbevoSensoInstallationSecData reuses the same layout.
/// </summary>
public class ValbevoTDesSessionKey
{
    /// <summary>
    /// Both halves stay null until LoadFromStream runs; afterwards each holds the 8 bytes read for
    /// it.
    /// </summary>
    public byte[] tDesKeyA;
    public byte[] tDesKeyB;

    /// <summary>
    /// A is read before B, so the first 8 bytes go to tDesKeyA and the next 8 to tDesKeyB.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out tDesKeyA, 8);
        dtDigitachUtils.dtReadBytes(stream, out tDesKeyB, 8);
    }
}
/// <summary>
/// Adds no members, so it is read exactly as two 8-byte halves.
/// </summary>
public class ValbevoSensoInstallationSecData : ValbevoTDesSessionKey { }
/// <summary>
/// Adds no members, so it reads the same bytes as ValbevoExtendedSerialNumber.
/// </summary>
public class ValbevoSensorSerialNumber : ValbevoExtendedSerialNumber { }
/// <summary>
/// Holds an 8-byte text field that dtStringFromArray converts into Value.
/// </summary>
public class ValbevoSensorApprovalNumber
{
    public string Value = string.Empty;

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out byte[] vVal, 8);
        Value = dtDigitachUtils.dtStringFromArray(vVal);
    }

    public override string ToString() { return Value; }
}
/// <summary>
/// Adds no members, so it is read like any ValbevoTimeReal and callers pass the size.
/// </summary>
public class ValbevoSensorPairingDate : ValbevoTimeReal { }
/// <summary>
/// Reads, in this order, the serial number, an 8-byte approval number and a pairing date read with
/// size 4.
/// </summary>
public class ValbevoSensorPaired
{
    [bbTreezMember]
    public ValbevoSensorSerialNumber SensorSerialNumber = new();

    [bbTreezProperty]
    public ValbevoSensorApprovalNumber SensorApprovalNumber = new();

    [bbTreezProperty]
    public ValbevoSensorPairingDate SensorPairingDateFirst = new();

    public void LoadFromStream(Stream stream)
    {
        SensorSerialNumber.LoadFromStream(stream);
        SensorApprovalNumber.LoadFromStream(stream);
        SensorPairingDateFirst.LoadFromStream(stream, 4);
    }
}

/// <summary>
/// Turns a one-byte code into a localized label; the loader stores the raw byte and ToString does
/// the mapping.
/// </summary>
public class ValbevoCalibrationPurpose
{
    /// <summary>
    /// The labels are static, so all instances share them and they are created once for the type.
    /// </summary>
    public static bbL locVyhrazenaHodnota = new("Vyhrazená hodnota", "Digitach");
    public static bbL locAktivaceZaznam = new("Aktivace čip VU", "Digitach");
    public static bbL locPrvniMontaz = new("První montáž (A2.6.4)", "Digitach");
    public static bbL locMontaz = new("Montáž (A2.6.3)", "Digitach");
    public static bbL locPravidelnaKontrola = new("Pravidelná kontrola (A2.6.7)", "Digitach");
    public static bbL locZadaniRegistracniZnacky = new("Zadání reg.značky (A2.6.5)", "Digitach");
    public static bbL locNastaveniCasu = new("Nastavení času (A2.3.18)", "Digitach");
    public static bbL locBudouciPouziti = new("Budoucí použití (1..127)", "Digitach");
    public static bbL locVyrobce = new("Výrobce (A2.6.9)", "Digitach");

    public byte Value;

    /// <summary>
    /// Codes 0 to 6 each have their own label, 7 to 127 share the future-use label, and 128 to 255
    /// all fall through to the last return. For example, Value 3 gives locMontaz and Value 200
    /// gives locVyrobce. The bbL values are returned where a string is expected, so the conversion
    /// comes from bbL.
    /// </summary>
    public override string ToString()
    {
        if (Value == 0)
            return locVyhrazenaHodnota;
        if (Value == 1)
            return locAktivaceZaznam;
        if (Value == 2)
            return locPrvniMontaz;
        if (Value == 3)
            return locMontaz;
        if (Value == 4)
            return locPravidelnaKontrola;
        if (Value == 5)
            return locZadaniRegistracniZnacky;
        if (Value == 6)
            return locNastaveniCasu;
        if (Value >= 7 && Value <= 127)
            return locBudouciPouziti;
        return locVyrobce;
    }

    public void LoadFromStream(Stream stream)
    {
        // Any byte is accepted as it is; ToString covers the whole 0 to 255 range.
        dtDigitachUtils.dtReadByte(stream, out Value);
    }
}
/// <summary>
/// The value is two bytes with the first as the high byte: bytes 0x12 then 0x34 give 0x1234, which
/// is 4660.
/// </summary>
public class ValbevoWVehicleCharacteristicConstant
{
    public UInt16 Value;

    public override string ToString() { return Value.ToString(); }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out byte b1);
        dtDigitachUtils.dtReadByte(stream, out byte b2);
        // The largest possible result is 255 * 256 + 255 = 65535, so the cast to UInt16 never
        // loses bits.
        Value = (UInt16)((b1 * 256) + b2);
    }
}
/// <summary>
/// Same two-byte, high-byte-first reading as ValbevoWVehicleCharacteristicConstant: bytes 0x00 and
/// 0xFF give 255.
/// </summary>
public class ValbevoKConstantOfRecordingEquipment
{
    public UInt16 Value;

    public override string ToString() { return Value.ToString(); }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out byte b1);
        dtDigitachUtils.dtReadByte(stream, out byte b2);
        Value = (UInt16)((b1 * 256) + b2);
    }
}
/// <summary>
/// Same two-byte, high-byte-first reading: bytes 0x01 and 0x00 give 256.
/// </summary>
public class ValbevoLTyreCircumference
{
    public UInt16 Value;

    public override string ToString() { return Value.ToString(); }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out byte b1);
        dtDigitachUtils.dtReadByte(stream, out byte b2);
        Value = (UInt16)((b1 * 256) + b2);
    }
}

/// <summary>
/// A fixed 15-byte text field; the whole 15 bytes are consumed whatever text they hold.
/// </summary>
public class ValbevoTyreSize
{
    public string Value = string.Empty;
    public override string ToString() { return Value; }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out byte[] vVal, 15);
        Value = dtDigitachUtils.dtStringFromArray(vVal);
    }
}
/// <summary>
/// Adds no members, so the authorized speed is read in the ValbevoSpeed format.
/// </summary>
public class ValbevoSpeedAuthorized : ValbevoSpeed { }

/// <summary>
/// One calibration entry of 17 fields read back to back. Every field starts out non-null, so
/// LoadFromStream can call each loader without checks.
/// </summary>
public class ValbevoVuCalibrationRecord
{
    [bbTreezProperty]
    public ValbevoCalibrationPurpose CalibrationPurpose = new();

    [bbTreezProperty]
    public ValbevoName WorkshopName = new();

    [bbTreezProperty]
    public ValbevoAddress WorkshopAddress = new();

    [bbTreezMember]
    public ValbevoFullCardNumber WorkshopCardNumber = new();

    [bbTreezProperty]
    public ValbevoTimeReal WorkshopCardExpiryDate = new();

    [bbTreezProperty]
    public ValbevoVehicleIdentificationNumber VehicleIdentificationNumber = new();

    [bbTreezMember]
    public ValbevoVehicleRegistrationIdentification VehicleRegistrationIdentification = new();

    [bbTreezProperty]
    public ValbevoWVehicleCharacteristicConstant WVehicleCharacteristicConstant = new();

    [bbTreezProperty]
    public ValbevoKConstantOfRecordingEquipment KConstantOfRecordingEquipment = new();

    [bbTreezProperty]
    public ValbevoLTyreCircumference LTyreCircumference = new();

    [bbTreezProperty]
    public ValbevoTyreSize TyreSize = new();

    [bbTreezProperty]
    public ValbevoSpeedAuthorized AuthorizedSpeed = new();

    [bbTreezProperty]
    public ValbevoOdometerShort OldOdometerValue = new();

    [bbTreezProperty]
    public ValbevoOdometerShort NewOdometerValue = new();

    [bbTreezProperty]
    public ValbevoTimeReal OldTimeValue = new();

    [bbTreezProperty]
    public ValbevoTimeReal NewTimeValue = new();

    [bbTreezProperty]
    public ValbevoTimeReal NextCalibrationDate = new();

    /// <summary>
    /// The ?. operator makes the text "OldDate:" with an empty remainder if OldTimeValue were ever
    /// set to null.
    /// </summary>
    public override string ToString() { return "OldDate:" + OldTimeValue?.ToString(); }

    /// <summary>
    /// The sequence must match the byte layout exactly. The size arguments (4 for times, 17, 15,
    /// and 0 for the odometers) are handed to the shared loaders as given and differ by field.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        CalibrationPurpose.LoadFromStream(stream);
        WorkshopName.LoadFromStream(stream);
        WorkshopAddress.LoadFromStream(stream);
        WorkshopCardNumber.LoadFromStream(stream);
        WorkshopCardExpiryDate.LoadFromStream(stream, 4);
        // The vehicle identification number gets size 17 here, and the registration below gets 15,
        // the same 15 used for ValbevoCardEventRecord.
        VehicleIdentificationNumber.LoadFromStream(stream, 17);
        VehicleRegistrationIdentification.LoadFromStream(stream, 15);
        WVehicleCharacteristicConstant.LoadFromStream(stream);
        KConstantOfRecordingEquipment.LoadFromStream(stream);
        LTyreCircumference.LoadFromStream(stream);
        TyreSize.LoadFromStream(stream);
        AuthorizedSpeed.LoadFromStream(stream);
        OldOdometerValue.LoadFromStream(stream, 0);
        NewOdometerValue.LoadFromStream(stream, 0);
        OldTimeValue.LoadFromStream(stream, 4);
        NewTimeValue.LoadFromStream(stream, 4);
        NextCalibrationDate.LoadFromStream(stream, 4);
    }
}
/// <summary>
/// Holds a one-byte record count followed by that many calibration records.
/// </summary>
public class ValbevoVuCalibrationData
{
    /// <summary>
    /// A single byte, so the list holds at most 255 records read per load.
    /// </summary>
    public byte NoOfCalibrationRecords = 0;

    [bbTreezMember]
    public List<ValbevoVuCalibrationRecord> VuCalibrationRecords = [];

    /// <summary>
    /// Returns the record with the largest OldTimeValue.Value, or null when the list is empty. The
    /// comparison is a strict "&lt;", so ties keep the earlier record: old times 10, 30, 30 select
    /// the second record.
    /// </summary>
    public ValbevoVuCalibrationRecord LastCalibration
    {
        get
        {
            ValbevoVuCalibrationRecord vLast = null;
            foreach (ValbevoVuCalibrationRecord vItem in VuCalibrationRecords)
            {
                if (vLast == null)
                    vLast = vItem;
                else
                {
                    if (vLast.OldTimeValue.Value < vItem.OldTimeValue.Value)
                        vLast = vItem;
                }
            }
            return vLast;
        }
    }

    /// <summary>
    /// New records are appended to the existing list, so loading twice into one instance keeps the
    /// first set and adds the second.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out NoOfCalibrationRecords);
        // The loop runs from 1 to the count inclusive, so it runs exactly NoOfCalibrationRecords
        // times; a count of 0 reads nothing more.
        for (int i = 1; i <= NoOfCalibrationRecords; i++)
        {
            ValbevoVuCalibrationRecord vRec = new();
            vRec.LoadFromStream(stream);
            VuCalibrationRecords.Add(vRec);
        }
    }
}

/// <summary>
/// One block is a begin time followed by 60 per-second speed values.
/// </summary>
public class ValbevoVuDetailedSpeedBlock : ValbevoRecordArrayItem
{
    /// <summary>
    /// The constructor fills all 60 slots, so LoadFromStream can call each element without creating
    /// it.
    /// </summary>
    public ValbevoSpeed[] SpeedsPerSecond = new ValbevoSpeed[60];
    public ValbevoTimeReal SpeedBlockBeginDate = new();

    public ValbevoVuDetailedSpeedBlock()
    {
        for (int i = 0; i < 60; i++)
            SpeedsPerSecond[i] = new();
    }

    /// <summary>
    /// The size parameter is ignored; the block always reads one 4-size time and then exactly 60
    /// speeds.
    /// </summary>
    public override void LoadFromStream(Stream stream, Int32 size = -1)
    {
        SpeedBlockBeginDate.LoadFromStream(stream, 4);
        for (int i = 0; i < 60; i++)
            SpeedsPerSecond[i].LoadFromStream(stream);
    }
}
/// <summary>
/// Holds a two-byte block count followed by that many speed blocks.
/// </summary>
public class ValbevoVuDetailedSpeedData
{
    public UInt16 NoOfSpeedBlocks = 0;

    public List<ValbevoVuDetailedSpeedBlock> VuDetailedSpeedBlocks = [];

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out byte @byte);
        dtDigitachUtils.dtReadByte(stream, out byte valByte);
        // High byte first: bytes 0x01 and 0x02 give 258 blocks, and at most 65535 can be counted.
        NoOfSpeedBlocks = (UInt16)((@byte * 256) + valByte);
        // The loop runs from 1 to the count inclusive, so it runs NoOfSpeedBlocks times. Each
        // block is read with the default size and appended, so repeated loads accumulate.
        for (int i = 1; i <= NoOfSpeedBlocks; i++)
        {
            ValbevoVuDetailedSpeedBlock vVuDetailedSpeedBlock = new();
            vVuDetailedSpeedBlock.LoadFromStream(stream);
            VuDetailedSpeedBlocks.Add(vVuDetailedSpeedBlock);
        }
    }
}

/// <summary>
/// An 8-byte text field converted with dtStringFromArray.
/// </summary>
public class ValbevoCardApprovalNumber
{
    public string Value = string.Empty;
    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out byte[] vVal, 8);
        Value = dtDigitachUtils.dtStringFromArray(vVal);
    }
}
/// <summary>
/// Reads, in order, a clock-stop byte, the extended serial number, an 8-byte approval number, a
/// personalizer byte, a 5-byte text and a 2-byte text.
/// </summary>
public class ValbevoCardIccIdentification
{
    public byte ClockStop;
    public ValbevoExtendedSerialNumber CardExtendedSerialNumber = new();
    public ValbevoCardApprovalNumber CardApprovalNumber = new();
    public byte CardPersonalizerID;
    public string EmbederIcAssemblerID = string.Empty;
    public string IDIdentifier = string.Empty;

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out ClockStop);
        CardExtendedSerialNumber.LoadFromStream(stream);
        CardApprovalNumber.LoadFromStream(stream);
        dtDigitachUtils.dtReadByte(stream, out CardPersonalizerID);
        dtDigitachUtils.dtReadBytes(stream, out byte[] vVal, 5);
        EmbederIcAssemblerID = dtDigitachUtils.dtStringFromArray(vVal);
        // vVal is reused by the second out read, which replaces it with a new 2-byte array; the
        // 5-byte text was already converted.
        dtDigitachUtils.dtReadBytes(stream, out vVal, 2);
        IDIdentifier = dtDigitachUtils.dtStringFromArray(vVal);
    }
}
/// <summary>
/// Reads the issuing state, the card number, the authority name and three times with size 4, in the
/// order they are declared.
/// </summary>
public class ValbevoCardIdentification
{

    [bbTreezProperty]
    public ValbevoNationNumeric CardIssuingMemberState = new();

    [bbTreezMember]
    public ValbevoCardNumber CardNumber = new();

    [bbTreezProperty]
    public ValbevoName CardIssuingAuthorityName = new();

    [bbTreezProperty]
    public ValbevoTimeReal CardIssueDate = new();
    [bbTreezProperty]
    public ValbevoTimeReal CardValidityBegin = new();
    [bbTreezProperty]
    public ValbevoTimeReal CardExpiryDate = new();
    public void LoadFromStream(Stream stream)
    {
        CardIssuingMemberState.LoadFromStream(stream);
        CardNumber.LoadFromStream(stream);
        CardIssuingAuthorityName.LoadFromStream(stream);
        CardIssueDate.LoadFromStream(stream, 4);
        CardValidityBegin.LoadFromStream(stream, 4);
        CardExpiryDate.LoadFromStream(stream, 4);
    }
}
/// <summary>
/// A calendar date kept as separate year, month and day numbers and decoded from BCD bytes.
/// </summary>
public class ValbevoDateF
{
    public UInt16 year;
    public byte month;
    public byte day;

    /// <summary>
    /// Formatting with padding and parsing straight back leaves the numbers unchanged. Any
    /// combination that DateTime rejects is caught and reported as DateTime.MinValue: for example
    /// month 13, day 0 or year 0.
    /// </summary>
    public DateTime Value()
    {
        try
        {
            string vYear = year.ToString("0000");
            string vMonth = month.ToString("00");
            string vDay = day.ToString("00");
            int iYear = Convert.ToInt32(vYear);
            int iMonth = Convert.ToInt32(vMonth);
            int iDay = Convert.ToInt32(vDay);
            return new DateTime(iYear, iMonth, iDay);
        }
        catch { return DateTime.MinValue; }
    }

    public void LoadFromStream(Stream stream)
    {
        // 4 BCD bytes: two of the year, then month and day (19 85 12 03 is 1985-12-03).
        dtDigitachUtils.dtReadBytes(stream, out byte[] bcd, 4);
        year = (ushort)Convert.ToInt32(dtDigitachUtils.BCDByte(bcd[0]) + dtDigitachUtils.BCDByte(bcd[1]));
        month = (byte)Convert.ToInt32(dtDigitachUtils.BCDByte(bcd[2]));
        day = (byte)Convert.ToInt32(dtDigitachUtils.BCDByte(bcd[3]));
    }

    /// <summary>
    /// Uses DateTime's default, culture-dependent format, so an invalid date shows up as the text
    /// of DateTime.MinValue.
    /// </summary>
    public override string ToString()
    {
        return Value().ToString();
    }
}
/// <summary>
/// A fixed 2-byte text code.
/// </summary>
public class ValbevoLanguage
{
    public string Value = string.Empty;

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out byte[] vVal, 2);
        Value = dtDigitachUtils.dtStringFromArray(vVal);
    }

    public override string ToString() { return Value; }
}

/// <summary>
/// Reads the holder name, a BCD birth date and a 2-byte language code, in that order.
/// </summary>
public class ValbevoDriverCardHolderIdentification
{

    [bbTreezMember]
    public ValbevoHolderName CardHolderName = new();

    [bbTreezProperty]
    public ValbevoDateF CardHolderBirthDate = new();

    [bbTreezProperty]
    public ValbevoLanguage CardHolderPreferredLanguage = new();

    public void LoadFromStream(Stream stream)
    {
        CardHolderName.LoadFromStream(stream);
        CardHolderBirthDate.LoadFromStream(stream);
        CardHolderPreferredLanguage.LoadFromStream(stream);
    }
}
/// <summary>
/// Reads the workshop name, the address, the holder name and a 2-byte language code, in that order.
/// </summary>
public class ValbevoWorkshopCardHolderIdentification
{
    public ValbevoName WorkshopName = new();
    public ValbevoAddress WorkshopAddress = new();
    public ValbevoHolderName CardHolderName = new();
    public ValbevoLanguage CardHolderPreferredLanguage = new();

    public void LoadFromStream(Stream stream)
    {
        WorkshopName.LoadFromStream(stream);
        WorkshopAddress.LoadFromStream(stream);
        CardHolderName.LoadFromStream(stream);
        CardHolderPreferredLanguage.LoadFromStream(stream);
    }
}

/// <summary>
/// Two 4-byte fields converted with BytesToString rather than dtStringFromArray.
/// </summary>
public class ValbevoCardChipIdentification
{
    public string SerialNumber = string.Empty;
    public string ManufacturerReferences = string.Empty;

    /// <summary>
    /// The text puts the manufacturer references first even though the serial is read first: for
    /// example "ABCD.Ser.1234".
    /// </summary>
    public override string ToString() { return ManufacturerReferences + ".Ser." + SerialNumber; }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out byte[] vSerial, 4);
        SerialNumber = dtDigitachUtils.BytesToString(vSerial);
        dtDigitachUtils.dtReadBytes(stream, out byte[] vManRef, 4);
        ManufacturerReferences = dtDigitachUtils.BytesToString(vManRef);
    }
}
/// <summary>
/// Two single bytes; ToString joins them with a dot, so type 1 and index 0 give "1.0".
/// </summary>
public class ValbevoCardStructureVersion
{
    [bbTreezProperty]
    public byte structtype;
    [bbTreezProperty]
    public byte structindex;

    public override string ToString()
    {
        return structtype.ToString() + "." + structindex.ToString();
    }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out structtype);
        dtDigitachUtils.dtReadByte(stream, out structindex);
    }
}

/// <summary>
/// The loader is named LoadfromStream with a lowercase f, so callers must use that exact spelling.
/// </summary>
public class ValbevoDriverCardApplicationIdentification
{
    [bbTreezProperty]
    public ValbevoEquipmentType TypeOfTachographCardID = new();

    [bbTreezMember]
    public ValbevoCardStructureVersion CardStructureVersion = new();

    [bbTreezProperty]
    public byte NoOfEventsPerType;

    [bbTreezProperty]
    public byte NoOfFaultsPerType;

    [bbTreezProperty]
    public UInt16 ActivityStructureLength;

    [bbTreezProperty]
    public UInt16 NoOfCardVehicleRecords;

    [bbTreezProperty]
    public byte NoOfCardPlaceRecords;

    /// <summary>
    /// After the equipment type and structure version it reads byte, byte, word, word, byte: 7
    /// bytes when a word is 2 bytes.
    /// </summary>
    public void LoadfromStream(Stream stream)
    {
        TypeOfTachographCardID.LoadFromStream(stream);
        CardStructureVersion.LoadFromStream(stream);
        NoOfEventsPerType = dtDigitachUtils.dtByteFromStream(stream);
        NoOfFaultsPerType = dtDigitachUtils.dtByteFromStream(stream);
        ActivityStructureLength = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardVehicleRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardPlaceRecords = dtDigitachUtils.dtByteFromStream(stream);
    }
}
/// <summary>
/// Differs from ValbevoDriverCardApplicationIdentification in reading the place-record count as a
/// word and in three more word counts after it.
/// </summary>
public class ValbevoDriverCardApplicationIdentification_G2
{
    [bbTreezProperty]
    public ValbevoEquipmentType TypeOfTachographCardID = new();

    [bbTreezMember]
    public ValbevoCardStructureVersion CardStructureVersion = new();

    [bbTreezProperty]
    public byte NoOfEventsPerType;

    [bbTreezProperty]
    public byte NoOfFaultsPerType;

    [bbTreezProperty]
    public UInt16 ActivityStructureLength;

    [bbTreezProperty]
    public UInt16 NoOfCardVehicleRecords;

    [bbTreezProperty]
    public UInt16 NoOfCardPlaceRecords;

    [bbTreezProperty]
    public UInt16 NoOfGNSSADRecords;

    [bbTreezProperty]
    public UInt16 NoOfSpecificConditionRecords;

    [bbTreezProperty]
    public UInt16 NoOfCardVehicleUnitRecords;

    /// <summary>
    /// After the structure version it reads two bytes and six words, so it consumes more bytes than
    /// the first-generation layout; the layouts cannot be swapped.
    /// </summary>
    public void LoadfromStream(Stream stream)
    {
        TypeOfTachographCardID.LoadFromStream(stream);
        CardStructureVersion.LoadFromStream(stream);
        NoOfEventsPerType = dtDigitachUtils.dtByteFromStream(stream);
        NoOfFaultsPerType = dtDigitachUtils.dtByteFromStream(stream);
        ActivityStructureLength = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardVehicleRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardPlaceRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfGNSSADRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfSpecificConditionRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardVehicleUnitRecords = dtDigitachUtils.dtWordFromStream(stream);
    }
}
/// <summary>
/// Five consecutive words with nothing before or after, read in declaration order.
/// </summary>
public class ValbevoDriverCardApplicationIdentificationV2_G2_2
{
    [bbTreezProperty]
    public UInt16 LengthOfFollowingData;

    [bbTreezProperty]
    public UInt16 NoOfBorderCrossingsRecords;

    [bbTreezProperty]
    public UInt16 NoOfLoadUnloadRecords;

    [bbTreezProperty]
    public UInt16 NoOfLoadTypeEntryRecords;

    [bbTreezProperty]
    public UInt16 VuConfigurationLengthRange;

    public void LoadFromStream(Stream stream)
    {
        LengthOfFollowingData = dtDigitachUtils.dtWordFromStream(stream);
        NoOfBorderCrossingsRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfLoadUnloadRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfLoadTypeEntryRecords = dtDigitachUtils.dtWordFromStream(stream);
        VuConfigurationLengthRange = dtDigitachUtils.dtWordFromStream(stream);
    }
}

/// <summary>
/// Same sequence as the driver layout with a place-record count byte, followed by one more byte for
/// the calibration-record count.
/// </summary>
public class ValbevoWorkshopCardApplicationIdentification
{
    public ValbevoEquipmentType TypeOfTachographCardID = new();
    public ValbevoCardStructureVersion CardStructureVersion = new();
    public byte NoOfEventsPerType;
    public byte NoOfFaultsPerType;
    public UInt16 ActivityStructureLength;
    public UInt16 NoOfCardVehicleRecords;
    public byte NoOfCardPlaceRecords;
    public byte NoOfCalibrationRecords;

    public void LoadfromStream(Stream stream)
    {
        TypeOfTachographCardID.LoadFromStream(stream);
        CardStructureVersion.LoadFromStream(stream);
        NoOfEventsPerType = dtDigitachUtils.dtByteFromStream(stream);
        NoOfFaultsPerType = dtDigitachUtils.dtByteFromStream(stream);
        ActivityStructureLength = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardVehicleRecords = dtDigitachUtils.dtWordFromStream(stream);
        NoOfCardPlaceRecords = dtDigitachUtils.dtByteFromStream(stream);
        NoOfCalibrationRecords = dtDigitachUtils.dtByteFromStream(stream);

    }
}
/// <summary>
/// After the type and structure version, a single word gives the company activity record count.
/// </summary>
public class ValbevoCompanyCardApplicationIdentification
{
    public ValbevoEquipmentType TypeOfTachographCardID = new();
    public ValbevoCardStructureVersion CardStructureVersion = new();
    public UInt16 NoOfCompanyActivityRecords;

    public void LoadfromStream(Stream stream)
    {
        TypeOfTachographCardID.LoadFromStream(stream);
        CardStructureVersion.LoadFromStream(stream);
        NoOfCompanyActivityRecords = dtDigitachUtils.dtWordFromStream(stream);
    }
}
/// <summary>
/// After the type and structure version, a single word gives the control activity record count.
/// </summary>
public class ValbevoControlCardApplicationIdentification
{
    public ValbevoEquipmentType TypeOfTachographCardID = new();
    public ValbevoCardStructureVersion CardStructureVersion = new();
    public UInt16 NoOfControlActivityRecords;

    public void LoadfromStream(Stream stream)
    {
        TypeOfTachographCardID.LoadFromStream(stream);
        CardStructureVersion.LoadFromStream(stream);
        NoOfControlActivityRecords = dtDigitachUtils.dtWordFromStream(stream);
    }
}

/// <summary>
/// Adds no members, so it is read like any ValbevoTimeReal.
/// </summary>
public class ValbevoLastCardDownload : ValbevoTimeReal { }
/// <summary>
/// A single word read with dtWordFromStream.
/// </summary>
public class ValbevoNoOfCalibrationsSinceDownload
{
    public UInt16 Value;

    public void LoadFromStream(Stream stream)
    {
        Value = dtDigitachUtils.dtWordFromStream(stream);
    }
}
/// <summary>
/// Reads the authority name, the issuing nation and a 16-byte licence number, in that order.
/// </summary>
public class ValbevoCardDrivingLicenceInformation
{
    [bbTreezProperty]
    public ValbevoName DrivingLicenseIssuingAuthority = new();

    [bbTreezProperty]
    public ValbevoNationNumeric DrivingLicenseIssuingNation = new();

    [bbTreezProperty]
    public string DrivingLicenseNumber = string.Empty;

    public void LoadFromStream(Stream stream)
    {
        DrivingLicenseIssuingAuthority.LoadFromStream(stream);
        DrivingLicenseIssuingNation.LoadFromStream(stream);
        dtDigitachUtils.dtReadBytes(stream, out byte[] vVal, 16);
        DrivingLicenseNumber = dtDigitachUtils.dtStringFromArray(vVal);
    }
}

/// <summary>
/// Reads the event type, begin and end times with size 4 each, and a registration with size 15.
/// </summary>
public class ValbevoCardEventRecord
{
    [bbTreezProperty]
    public ValbevoEventFaultType EventType = new();

    [bbTreezProperty]
    public ValbevoTimeReal EventBeginTime = new();

    [bbTreezProperty]
    public ValbevoTimeReal EventEndTime = new();

    [bbTreezMember]
    public ValbevoVehicleRegistrationIdentification EventVehicleRegistration = new();

    public void LoadfromStream(Stream stream)
    {
        EventType.LoadFromStream(stream);
        EventBeginTime.LoadFromStream(stream, 4);
        EventEndTime.LoadFromStream(stream, 4);
        EventVehicleRegistration.LoadFromStream(stream, 15);
    }

    /// <summary>
    /// Displays only the event type; the times and the registration do not appear in the text.
    /// </summary>
    public override string ToString()
    {
        return EventType.ToString();
    }
}
