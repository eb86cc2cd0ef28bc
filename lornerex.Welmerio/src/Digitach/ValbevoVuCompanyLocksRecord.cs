/*
 * Holds one company lock. It reads a 4-byte lock-in time, a 4-byte lock-out time, a 36-byte
 * company name and a 36-byte address, then a full card number. Assign copies member by member into
 * the existing objects. ToString labels the record by its lock-in time only.
 */
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoVuCompanyLocksRecord
{
    [bbTreezProperty] public ValbevoTimeReal        LockInTime         = new ValbevoTimeReal();
    [bbTreezProperty] public ValbevoTimeReal        LockOutTime        = new ValbevoTimeReal();
    [bbTreezProperty] public ValbevoName            CompanyName        = new ValbevoName();
    [bbTreezProperty] public ValbevoAddress         CompanyAddress     = new ValbevoAddress();
    [bbTreezMember]   public ValbevoFullCardNumber  CompanyCardNumber  = new ValbevoFullCardNumber();

    public override string ToString()
    {
        return LNG.LOCKINR + LockInTime?.ToString();
    }

    public void Assign(ValbevoVuCompanyLocksRecord o)
    {
        LockInTime        .Assign(o.LockInTime);
        LockOutTime       .Assign(o.LockOutTime);
        CompanyName       .Assign(o.CompanyName);
        CompanyAddress    .Assign(o.CompanyAddress);
        CompanyCardNumber .Assign(o.CompanyCardNumber);
    }

    /// <summary>
    /// No field carries a length marker, so moving any read shifts every later field to the wrong
    /// bytes.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        LockInTime        .LoadFromStream(stream, 4);
        LockOutTime       .LoadFromStream(stream, 4);
        CompanyName       .LoadFromStream(stream);
        CompanyAddress    .LoadFromStream(stream);
        CompanyCardNumber .LoadFromStream(stream);
    }
}
