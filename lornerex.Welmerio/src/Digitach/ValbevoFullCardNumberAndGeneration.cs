/*
 * Pairs a full card number with a one-byte generation. Loading reads the card number first and the
 * generation second.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoFullCardNumberAndGeneration
{
    /// <summary>
    /// Used by the G2 records' FromG1 converters, so a first-generation card number always gets
    /// generation 1.
    /// </summary>
    public static ValbevoFullCardNumberAndGeneration FromG1(ValbevoFullCardNumber g1)
    {
        return new ValbevoFullCardNumberAndGeneration()
        {
            FullCardNumber = g1,
            Generation = { Value = 1 }
        };
    }

    [UI.bbTreezMember]
    public ValbevoFullCardNumber FullCardNumber = new ValbevoFullCardNumber();
    [UI.bbTreezProperty]
    public ValbevoGeneration Generation = new ValbevoGeneration();
    public void LoadFromStream(Stream stream)
    {
        FullCardNumber.LoadFromStream(stream);
        Generation.LoadFromStream(stream);
    }
}
