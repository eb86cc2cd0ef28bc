/*
 * Record array of G2 signature items, tagged with the Signature record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoSignatureRecordArray : ValbevoRecordArray<ValbevoSignature_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.Signature;
    }
}
