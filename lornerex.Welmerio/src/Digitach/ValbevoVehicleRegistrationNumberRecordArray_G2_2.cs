/*
 * Record array of vehicle registration identification items, tagged
 * VehicleRegistrationIdentification despite the registration number class name.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVehicleRegistrationNumberRecordArray_G2_2 : ValbevoRecordArray<ValbevoVehicleRegistrationIdentification>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VehicleRegistrationIdentification;
    }
}
