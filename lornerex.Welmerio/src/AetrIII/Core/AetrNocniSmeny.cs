/*
 * Adds no members to AetrIntervals, so it behaves as its base list.
 */
namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrNocniSmeny : lornerex.Welmerio.AetrIII.Libs.AetrIntervals
    {
    }
}
