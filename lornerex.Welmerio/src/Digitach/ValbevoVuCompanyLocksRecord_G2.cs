/*
 * Company lock record made of a lock-in time, a lock-out time, a company name, a company address
 * and a card number with generation, read in that order. FromG1 builds the same record from a
 * first-generation one by reusing its fields and wrapping its card number with generation 1.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuCompanyLocksRecord_G2 : ValbevoRecordArrayItem
{
    public static ValbevoVuCompanyLocksRecord_G2 FromG1(ValbevoVuCompanyLocksRecord g1)
    {
        return new ValbevoVuCompanyLocksRecord_G2()
        {
            LockInTime = g1.LockInTime,
            LockOutTime = g1.LockOutTime,
            CompanyName = g1.CompanyName,
            CompanyAddress = g1.CompanyAddress,
            CompanyCardNumberAndGeneration = ValbevoFullCardNumberAndGeneration.FromG1(g1.CompanyCardNumber)
        };
    }

    [UI.bbTreezProperty]
    public ValbevoTimeReal LockInTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal LockOutTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoName CompanyName = new ValbevoName();
    [UI.bbTreezProperty]
    public ValbevoAddress CompanyAddress = new ValbevoAddress();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CompanyCardNumberAndGeneration = new ValbevoFullCardNumberAndGeneration();
    /// <summary>
    /// The size argument is not used; each field loader decides how many bytes it consumes, so the
    /// call order must match the stream layout.
    /// </summary>
    public override void LoadFromStream(Stream stream, int size)
    {
        LockInTime.LoadFromStream(stream, 4);
        LockOutTime.LoadFromStream(stream, 4);
        CompanyName.LoadFromStream(stream);
        CompanyAddress.LoadFromStream(stream);
        CompanyCardNumberAndGeneration.LoadFromStream(stream);
    }
    /// <summary>
    /// Only the lock-in time appears in the display string.
    /// </summary>
    public override string ToString()
    {
        return "LockInTime:" + LockInTime.ToString();
    }
}
