/*
 * Reads the vehicle unit's card insertion and withdrawal history. A 2-byte count is followed by
 * that many fixed-order records. Each record combines a holder name, a full card number, times,
 * 3-byte odometer readings, a slot byte, previous vehicle data and a manual-input byte. The small
 * helper types each read their own bytes and turn raw byte codes into enum values. Their ToString
 * methods produce the text used in the record summary.
 */
using System.Collections.Generic;
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;

/// <summary>
/// Surname then first name, each in the 36-byte ValbevoName layout.
/// </summary>
public class ValbevoHolderName
{
    [bbTreezProperty] public    ValbevoName             HolderSurname     =  new ValbevoName();
    [bbTreezProperty] public    ValbevoName             HolderFirstName   =  new ValbevoName();

    public  void Assign(ValbevoHolderName o)
    {
        HolderSurname   .Assign(o.HolderSurname);
        HolderFirstName .Assign(o.HolderFirstName);
    }

    public void LoadFromStream(Stream stream)
    {
        HolderSurname  .LoadFromStream(stream);
        HolderFirstName.LoadFromStream(stream);
    }

    public override string ToString()
    {
        // Uses the Name fields directly, so both parts are already trimmed by ValbevoName.
        return HolderSurname.Name + LNG.COMMASPACE + HolderFirstName.Name;
    }
}

public class ValbevoCardSlotNumber
{
    public ValbevoCardSlotNumberValue Value;

    public void Assign (ValbevoCardSlotNumber o)
    {
        Value = o.Value;
    }

    public override string ToString()
    {
        string sTxt;
        // Any value other than the driver slot shows the co-driver text.
        if (Value == ValbevoCardSlotNumberValue.dtsnDriverSlot)
             sTxt = dtDigitachClassesLNG.dtsnDriverSlot;
        else sTxt = dtDigitachClassesLNG.dtsnCoDriverSlot;

        return sTxt;
    }

    public void LoadFromStream(Stream stream)
    {
        byte b;

        dtDigitachUtils.dtReadByte(stream, out b);

        // A byte of 0 means the driver slot and 1 means the co-driver slot. Any other byte, such
        // as 2, also falls through to the driver slot.
        if (b == 0)
        {
            Value = ValbevoCardSlotNumberValue.dtsnDriverSlot;
            return;
        }

        if (b == 1)
        {
            Value = ValbevoCardSlotNumberValue.dtsnCoDriverSlot;
            return;
        }

        Value = ValbevoCardSlotNumberValue.dtsnDriverSlot;
    }
}

/// <summary>
/// Reads 19 bytes in order: a 15-byte vehicle registration identification, then a 4-byte withdrawal
/// time.
/// </summary>
public class ValbevoPreviousVehicleInfo
{
    public ValbevoVehicleRegistrationIdentification VehicleRegistrationIdentification = new ValbevoVehicleRegistrationIdentification();
    public ValbevoTimeReal                          CardWithdrawalTime = new ValbevoTimeReal();

    public void Assign(ValbevoPreviousVehicleInfo o)
    {
        VehicleRegistrationIdentification   .Assign (o.VehicleRegistrationIdentification);
        CardWithdrawalTime                  .Assign (o.CardWithdrawalTime);
    }

    public void LoadFromStream(Stream stream)
    {
        VehicleRegistrationIdentification.LoadFromStream(stream, 15);
        CardWithdrawalTime               .LoadFromStream(stream, 4);
    }
}

public class ValbevoManualInputFlag
{
    public ValbevoManualInputFlagValue Value;

    public void Assign (ValbevoManualInputFlag o)
    {
        Value = o.Value;
    }

    public override string ToString()
    {
        string sTxt;
        if (Value == ValbevoManualInputFlagValue.dtmiNoEnty)
             sTxt = dtDigitachClassesLNG.dtmiNoEnty;
        else sTxt = dtDigitachClassesLNG.dtmiManualEntries;

        return sTxt;
    }

    public void LoadFromStream(Stream stream)
    {
        byte b;

        dtDigitachUtils.dtReadByte(stream, out b);

        // Only a zero byte means no entry. Any nonzero value, such as 1 or 255, counts as manual
        // entries.
        if (b == 0)
        {
            Value = ValbevoManualInputFlagValue.dtmiNoEnty;
            return;
        }
        Value = ValbevoManualInputFlagValue.dtmiManualEntries;
    }
}

/// <summary>
/// One card insertion and withdrawal cycle. The two odometer readings use the three-byte
/// ValbevoOdometerShort layout.
/// </summary>
public class ValbevoVuCardIWRecord
{
    [bbTreezProperty] public  ValbevoHolderName                     CardHolderName                  = new ValbevoHolderName();
    [bbTreezMember]   public  ValbevoFullCardNumber                 FullCardNumber                  = new ValbevoFullCardNumber();
    [bbTreezProperty] public  ValbevoTimeReal                       CardExpiryDate                  = new ValbevoTimeReal();
    [bbTreezProperty] public  ValbevoTimeReal                       CardInsertionTime               = new ValbevoTimeReal();
    [bbTreezProperty] public  ValbevoOdometerShort                  VehicleOdometerValueAtInsertion = new ValbevoOdometerShort();
    [bbTreezProperty] public  ValbevoCardSlotNumber                 CardSlotNumber                  = new ValbevoCardSlotNumber();
    [bbTreezProperty] public  ValbevoTimeReal                       CardWithdrawalTime              = new ValbevoTimeReal();
    [bbTreezProperty] public  ValbevoOdometerShort                  VehicleOdometerValueAtWithDrawal= new ValbevoOdometerShort();
    [bbTreezMember]   public  ValbevoPreviousVehicleInfo            PreviousVehicleInfo             = new ValbevoPreviousVehicleInfo();
    [bbTreezProperty] public  ValbevoManualInputFlag                ManualInputFlag                 = new ValbevoManualInputFlag();

    public  void Assign  (ValbevoVuCardIWRecord o)
    {
        CardHolderName                   .Assign(o.CardHolderName);
        FullCardNumber                   .Assign(o.FullCardNumber);
        CardExpiryDate                   .Assign(o.CardExpiryDate);
        CardInsertionTime                .Assign(o.CardInsertionTime);
        VehicleOdometerValueAtInsertion  .Assign(o.VehicleOdometerValueAtInsertion);
        CardSlotNumber                   .Assign(o.CardSlotNumber);
        CardWithdrawalTime               .Assign(o.CardWithdrawalTime);
        VehicleOdometerValueAtWithDrawal .Assign(o.VehicleOdometerValueAtWithDrawal);
        PreviousVehicleInfo              .Assign(o.PreviousVehicleInfo);
        ManualInputFlag                  .Assign(o.ManualInputFlag);
    }

    /// <summary>
    /// The ten reads follow the record's stream layout. Changing their order misaligns this record
    /// and every record after it in ValbevoVuCardIWData.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        CardHolderName.LoadFromStream(stream);
        FullCardNumber.LoadFromStream(stream);
        CardExpiryDate.LoadFromStream(stream, 4);
        CardInsertionTime.LoadFromStream(stream, 4);
        // The odometer reads always take exactly 3 bytes, because no size is passed and
        // ValbevoOdometerShort ignores one anyway.
        VehicleOdometerValueAtInsertion.LoadFromStream(stream);
        CardSlotNumber.LoadFromStream(stream);
        CardWithdrawalTime.LoadFromStream(stream, 4);
        VehicleOdometerValueAtWithDrawal.LoadFromStream(stream);
        PreviousVehicleInfo.LoadFromStream(stream);
        ManualInputFlag.LoadFromStream(stream);
    }

    /// <summary>
    /// Parts are joined in a fixed order: the CARDIW label, then the insertion time, withdrawal
    /// time, holder name and slot text. All four members are created at construction, so each part
    /// is added unless a caller has set it to null.
    /// </summary>
    public override string ToString()
    {
        string sTxt = LNG.CARDIW;
        if (CardInsertionTime != null)
            sTxt += LNG.COMMASPACE + CardInsertionTime.Value;

        if (CardWithdrawalTime != null)
            sTxt += LNG.COMMASPACEMINUS + CardWithdrawalTime.Value;

        if (CardHolderName != null)
            sTxt += LNG.COMMASPACEMINUS + CardHolderName.ToString();

        if (CardSlotNumber != null)
            sTxt += LNG.COMMASPACEMINUS + CardSlotNumber.ToString();

        return sTxt;
    }
}

/// <summary>
/// Reads a 2-byte big-endian record count, then that many insertion and withdrawal records.
/// </summary>
public class ValbevoVuCardIWData
{
    public  ushort NoOfVuCardIWRecords;
    [bbTreezMember] public  List<ValbevoVuCardIWRecord> VuCardIWRecords = new List<ValbevoVuCardIWRecord>();

    public void LoadFromStream(Stream stream)
    {
        byte cb1, cb0;

        dtDigitachUtils.dtReadByte(stream, out cb1);
        dtDigitachUtils.dtReadByte(stream, out cb0);

        // The high byte comes first. For example, 0x01 then 0x2C gives 256 + 44 = 300 records. The
        // largest count is 65535.
        NoOfVuCardIWRecords = (ushort) (cb1 * 256 + cb0);

        // The loop index is an int, so i <= 65535 still ends correctly. A count of zero reads
        // nothing, and records are appended to any already in the list.
        for (int i = 1; i <= NoOfVuCardIWRecords; i++)
        {
            ValbevoVuCardIWRecord vuCardIWRecord = new ValbevoVuCardIWRecord();
            vuCardIWRecord.LoadFromStream(stream);
            VuCardIWRecords.Add(vuCardIWRecord);
        }
    }
}
