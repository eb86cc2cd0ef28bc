/*
 * Record array of vehicle registration numbers, tagged with the VehicleRegistrationNumber record
 * type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVehicleRegistrationNumberRecordArray : ValbevoRecordArray<ValbevoVehicleRegistrationNumber>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VehicleRegistrationNumber;
    }
}
