namespace lornerex.Welmerio.Digitach
{
     /// <summary>
     /// Adds nothing to ValbevoExtendedSerialNumber_G2. The type names which serial number a field
     /// holds.
     /// </summary>
     public class ValbevoSensorGNSSSerialNumber : ValbevoExtendedSerialNumber_G2
    {
    }
}
