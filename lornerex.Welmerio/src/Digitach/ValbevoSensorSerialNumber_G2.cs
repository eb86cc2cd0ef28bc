namespace lornerex.Welmerio.Digitach
{
     /// <summary>
     /// Adds nothing to ValbevoExtendedSerialNumber_G2. It types the sensor serial fields of pairing
     /// and calibration records.
     /// </summary>
     public class ValbevoSensorSerialNumber_G2 : ValbevoExtendedSerialNumber_G2
    {
    }
}
