/*
 * Vehicle unit identification read in a fixed order: manufacturer name and address, part number,
 * serial number, software identification, a manufacturing date read as 4 bytes, a 16-byte approval
 * number, a generation byte and an ability byte. The serial number loader also converts its
 * month/year word from packed digits. The record array below holds these items under the
 * VuIdentification record type.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuIdentification_G2 : ValbevoRecordArrayItem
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
    /// <summary>
    /// expectedLength is not checked, so the record length comes only from the nine loaders in this
    /// order.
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
    }
    public override string ToString()
    {
        // The display string is a fixed label with no field values.
        return "Digitach.VuIdentification_G2";
    }
}
/// <summary>
/// Holds G2 identification items under the VuIdentification record type.
/// </summary>
public class ValbevoVuIdentificationRecordArray : ValbevoRecordArray<ValbevoVuIdentification_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuIdentification;
    }
}
