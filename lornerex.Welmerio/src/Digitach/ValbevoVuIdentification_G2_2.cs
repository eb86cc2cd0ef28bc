/*
 * Extended vehicle unit identification that reads the same nine fields as the G2 record and then
 * the map version. Only the map version field makes this type different from the G2 one. Its
 * record array reports the same VuIdentification record type as the G2 array, so the record type
 * alone does not tell which item class a block holds.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

/// <summary>
/// Same layout as ValbevoVuIdentification_G2, with a 12-byte digital map version appended after the
/// ability byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ValbevoVuIdentification_G2_2 : ValbevoRecordArrayItem
{
    [UI.bbTreezProperty]
    public ValbevoVuManufacturerName manufakturerName = new ValbevoVuManufacturerName();
    [UI.bbTreezProperty]
    public ValbevoVuManufacturerAddress manufakturerAddress = new ValbevoVuManufacturerAddress();
    [UI.bbTreezProperty]
    public ValbevoVuPartNumber vuPartNumber = new ValbevoVuPartNumber();
    [UI.bbTreezMember]
    public ValbevoVuSerialNumber_G2 vuSerialNumber = new ValbevoVuSerialNumber_G2();
    [UI.bbTreezMember]
    public ValbevoVuSoftwareIdentification vuSoftwareIdentification = new ValbevoVuSoftwareIdentification();
    [UI.bbTreezProperty]
    public ValbevoVuManufacturingDate vuManufacturingDate = new ValbevoVuManufacturingDate();
    [UI.bbTreezProperty]
    public ValbevoVuApprovalNumber_G2 vuApproproavalNumnber = new ValbevoVuApprovalNumber_G2();
    [UI.bbTreezProperty]
    public ValbevoGeneration vuGeneration = new ValbevoGeneration();
    [UI.bbTreezProperty]
    public ValbevoVuAbility vuAbility = new ValbevoVuAbility();
    [UI.bbTreezProperty]
    public ValbevoVuDigitalMapVersion vuDigitalMapVersion = new ValbevoVuDigitalMapVersion();
    /// <summary>
    /// expectedLength is not checked; the record is always read as the G2 sequence plus a 12-byte
    /// map version.
    /// </summary>
    public override void LoadFromStream(Stream stream, int expectedLength)
    {
        manufakturerName.LoadFromStream(stream);
        manufakturerAddress.LoadFromStream(stream);
        vuPartNumber.LoadFromStream(stream);
        vuSerialNumber.LoadFromStream(stream);
        vuSoftwareIdentification.LoadFromStream(stream);
        vuManufacturingDate.LoadFromStream(stream, 4);
        vuApproproavalNumnber.LoadFromStream(stream);
        vuGeneration.LoadFromStream(stream);
        vuAbility.LoadFromStream(stream);
        // The map version is read last, so the bytes before it are read exactly as in the G2
        // layout.
        vuDigitalMapVersion.LoadFromStream(stream);
    }
    public override string ToString()
    {
        // Fixed label with no field values.
        return "Digitach.VuIdentification_G2.2";
    }
}
/// <summary>
/// Reports VuIdentification, the same tag as the G2 identification array.
/// </summary>
public class ValbevoVuIdentificationRecordArray_G2_2 : ValbevoRecordArray<ValbevoVuIdentification_G2_2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuIdentification;
    }
}
