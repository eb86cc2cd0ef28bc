/*
 * Reads control activity records. Each record is a one-byte control-type bit mask, a 4-byte
 * control time, the controller's full card number, and 4-byte start and end times for the download
 * period. The mask is turned into five flags, and ToString lists the set ones in brackets.
 */
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoControlType
{
    public bool StahovaniKarty;
    public bool StahovaniJV;
    public bool Tisk;
    public bool Displej;
    public bool KontrolaKalibrace;

    public override string ToString()
    {
        // Each set flag is followed by ", ", so the text keeps a trailing separator before the
        // closing bracket. With no flags set the result is "[]".
        string ControlType = "[";

        if (StahovaniKarty)      ControlType += dtDigitachClassesLNG.dtControlType_Karta + ", ";
        if (StahovaniJV)         ControlType += dtDigitachClassesLNG.dtControlType_JV + ", ";
        if (Tisk)                ControlType += dtDigitachClassesLNG.dtControlType_Tisk + ", ";
        if (Displej)             ControlType += dtDigitachClassesLNG.dtControlType_Displej + ", ";
        if (KontrolaKalibrace)   ControlType += dtDigitachClassesLNG.dtControlType_KontrolaKalibrace+ ", ";
        ControlType += "]";
        return ControlType;
    }
   
    public void LoadFromStream(Stream stream)
    {
        byte b;

        dtDigitachUtils.dtReadByte(stream, out b);

        // Only the top five bits are tested, from 0x80 down to 0x08, and the low three bits are
        // ignored. For example, a byte of 0xA0 sets StahovaniKarty and Tisk.
        StahovaniKarty   = (b & 0x80) > 0;
        StahovaniJV      = (b & 0x40) > 0;
        Tisk             = (b & 0x20) > 0;
        Displej          = (b & 0x10) > 0;
        KontrolaKalibrace = (b & 0x08) > 0;
    }
}

public class ValbevoVuControlActivityRecord
{
    [bbTreezProperty] public  ValbevoControlType            ControlType               = new ValbevoControlType();
    [bbTreezProperty] public  ValbevoTimeReal               ControlTime               = new ValbevoTimeReal();
    [bbTreezMember]   public  ValbevoFullCardNumber         ControlCardNumber         = new ValbevoFullCardNumber();
    [bbTreezProperty] public  ValbevoTimeReal               DownloadPeriodBeginTime   = new ValbevoTimeReal();
    [bbTreezProperty] public  ValbevoTimeReal               DownloadPeriodEndTime     = new ValbevoTimeReal();

    public override string ToString()
    {
        // Uses the same LOCKINR label prefix as the company lock record, followed by the control
        // time.
        return LNG.LOCKINR + ControlTime?.ToString();
    }

    /// <summary>
    /// Reads in stream order with no separators, so this order must match the byte layout exactly.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        ControlType.LoadFromStream(stream);
        ControlTime.LoadFromStream(stream, 4);
        ControlCardNumber.LoadFromStream(stream);
        DownloadPeriodBeginTime.LoadFromStream(stream, 4);
        DownloadPeriodEndTime.LoadFromStream(stream, 4);
    }
}
