/*
 * Pairs a document type code with the set of time intervals that belong to it.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicDokladySkupina
{
    public string TYP = bbDataString.Empty;

    public AetrIntervals Intervals = new AetrIntervals();
}
