/*
 * Record array of overspeeding control data, tagged with the VuOverSpeedingControlData record
 * type.
 */
namespace lornerex.Welmerio.Digitach;
public class ValbevoVuOverspeedingControlDataRecordArray : ValbevoRecordArray<ValbevoVuOverSpeedingControlData>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuOverSpeedingControlData;
    }
}
