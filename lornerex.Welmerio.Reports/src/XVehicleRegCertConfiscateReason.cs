/*
 * Declares an empty class that carries no data, with only a parameterless constructor.
 */
namespace lornerex.Welmerio.Reports
{
    public class XVehicleRegCertConfiscateReason
    {
        public XVehicleRegCertConfiscateReason()
        {

        }
    }
}
