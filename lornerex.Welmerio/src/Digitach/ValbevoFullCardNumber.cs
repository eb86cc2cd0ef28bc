/*
 * Reads a full card number as three parts in a fixed order: equipment type, issuing member state,
 * then the card number itself. Each part reads its own bytes. Assign copies each part into the
 * objects this instance already holds and keeps its own references.
 */
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoFullCardNumber
{
    [bbTreezProperty] public ValbevoEquipmentType   CardType               = new();
    [bbTreezProperty] public ValbevoNationNumeric   CardIssuingMemberState = new();
    [bbTreezProperty] public ValbevoCardNumber      CardNumber             = new();

    public  void Assign(ValbevoFullCardNumber o)
    {
        CardType              .Assign(o.CardType);
        CardIssuingMemberState.Assign(o.CardIssuingMemberState);
        CardNumber            .Assign(o.CardNumber);
    }

    /// <summary>
    /// The reads must stay in this order because the parts sit back to back in the stream with no
    /// length or tag between them.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        CardType.LoadFromStream(stream);
        CardIssuingMemberState.LoadFromStream(stream);
        CardNumber.LoadFromStream(stream);
    }
}
