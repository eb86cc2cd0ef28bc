/*
 * Reads a card number as 14 identification bytes, then a replacement index and a renewal index
 * character. If dtCheckCardNumber rejects the identification, the text is replaced by a
 * placeholder and a flag makes ToString return the unknown text.
 */
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


/// <summary>
/// A single character read from the stream; ToString of ValbevoCardNumber shows it as the last
/// character of the number.
/// </summary>
public class ValbevoCardRenewalIndex
{
    public char Value;

    public void Assign(ValbevoCardReplacementIndex o)
    {
        Value = o.Value;
    }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadChar(stream, out Value);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}

/// <summary>
/// Both index parts are read before the check, so the stream stays aligned even when the
/// identification is rejected.
/// </summary>
public class ValbevoCardNumber
{
    [bbTreezProperty]
    public string DriverIdentification = string.Empty;

    /// <summary>
    /// Set only by LoadFromStream when the identification check fails. ToString then ignores the
    /// other fields.
    /// </summary>
    public bool                    UNKNOWNN               = false;
    [bbTreezProperty] public ValbevoCardReplacementIndex CardReplacementIndex = new();
    [bbTreezProperty] public ValbevoCardRenewalIndex CardRenewalIndex = new();

    public void Assign(ValbevoCardNumber o)
    {
        DriverIdentification  = o.DriverIdentification;
        CardReplacementIndex.Assign(o.CardReplacementIndex);
        CardRenewalIndex.Value = o.CardRenewalIndex.Value;
    }

    public void LoadFromStream(Stream stream)
    {
        byte[] b;

        dtDigitachUtils.dtReadBytes(stream, out b, 14);
        // The 14 bytes are decoded with code page -1, since this layout has no code page byte of
        // its own.
        DriverIdentification = dtDigitachUtils.dtStringFromArray(b, -1);

        CardReplacementIndex.LoadFromStream(stream);
        CardRenewalIndex.LoadFromStream(stream);
        if (!dtDigitachUtils.dtCheckCardNumber(DriverIdentification))       // napr. u VehicleRegistrationIdentification se vyskytuji nepouzitelne "Identifier" k prave nevalidnimu DriverIdentificetion
        {
            DriverIdentification = LNG.UNKNOWNNVALUE;
            UNKNOWNN             = true;
        }
    }

    public override string ToString()
    {
        if (UNKNOWNN)
            return LNG.UNKNOWN;

        // The result is the 14-character identification followed directly by the replacement index
        // value and the renewal character, with no separator.
        return DriverIdentification + CardReplacementIndex.Value + CardRenewalIndex.Value;
    }
}
