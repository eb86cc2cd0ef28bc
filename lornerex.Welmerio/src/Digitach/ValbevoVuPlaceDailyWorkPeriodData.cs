/*
 * Parses per-day work-period place data: a one-byte count, then that many records, each a full
 * card number followed by a place record. A place record reads, in order, a 4-byte entry time, an
 * entry-type byte, a country, a region byte and an odometer value, so reordering those calls
 * shifts every later field. The entry-type and region types turn their raw bytes into display
 * text, with shared localized labels for entry types and fixed region codes for values 1 to 17.
 */
using System.Collections.Generic;
using System.IO;
using lornerex.App;
using lornerex.UI;
namespace lornerex.Welmerio.Digitach
{
  public class ValbevoEntryTypeDailyWorkPeriod
  {
    /// <summary>
    /// Holds the raw byte cast to the enum without a check; values other than the eight handled in
    /// ToString print as empty text.
    /// </summary>
    public ValbevoEntryTypeDailyWorkPeriodValue Value;
    public override string ToString()
    {
      string result = _.Empty;
      switch(Value)
      {
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginCard:
          result = dtdwBeginCard;              
          break;
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndCard:
          result = dtdwEndCard;
          break;
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginManually:
          result = dtdwBeginManually;
          break;
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndManually:
          result = dtdwEndManually;
          break;
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByVU:
          result = dtdwBeginByVU;
          break;
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByVU:
          result = dtdwEndByVU;
          break;
        // Both GNSS enum values use the dtdwBeginGNSS and dtdwEndGNSS labels, whose names drop the
        // By.
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwBeginByGNSS:
          result = dtdwBeginGNSS;
          break;
        case ValbevoEntryTypeDailyWorkPeriodValue.dtdwEndByGNSS:
          result = dtdwEndGNSS;
          break;
      }
      return result;
    }
    public void LoadFromStream(Stream stream)
    {
      byte b;
      dtDigitachUtils.dtReadByte(stream, out b);
      Value = (ValbevoEntryTypeDailyWorkPeriodValue)b;
    }

    /// <summary>
    /// Static labels shared by every instance; ToString relies on bbL converting to string.
    /// </summary>
    public static bbL dtdwBeginByVU = new bbL(_.dtdwBeginByVU, _.Empty);
    public static bbL dtdwBeginCard = new bbL(_.dtdwBeginCard, _.Empty);
    public static bbL dtdwBeginManually = new bbL(_.dtdwBeginManually, _.Empty);
    public static bbL dtdwBeginGNSS = new bbL(_.dtdwBeginGNSS, _.Empty);
    public static bbL dtdwEndByVU = new bbL(_.dtdwEndByVU, _.Empty);
    public static bbL dtdwEndCard = new bbL(_.dtdwEndCard, _.Empty);
    public static bbL dtdwEndManually = new bbL(_.dtdwEndManually, _.Empty);
    public static bbL dtdwEndGNSS = new bbL(_.dtdwEndGNSS, _.Empty);
  }

  public class ValbevoRegionNumeric
  {
    public byte Value = 0;
    /// <summary>
    /// Values 1 to 17 each map to one region code; 0 and 18 to 255 give empty text.
    /// </summary>
    public string ToRegionCode() {
      if (Value == 1) return _.CZ_ro;
      if (Value == 2) return _.CZ_hi;
      if (Value == 3) return _.CZ_pa;
      if (Value == 4) return _.CZ_st;
      if (Value == 5) return _.CZ_ok;
      if (Value == 6) return _.CZ_ko;
      if (Value == 7) return _.CZ_ku;
      if (Value == 8) return _.CZ_vi;
      if (Value == 9) return _.CZ_pj;
      if (Value == 10) return _.CZ_ju;
      if (Value == 11) return _.CZ_zl;
      if (Value == 12) return _.CZ_kh;
      if (Value == 13) return _.CZ_js;
      if (Value == 14) return _.CZ_us;
      if (Value == 15) return _.CZ_lb;
      if (Value == 16) return _.CZ_li;
      if (Value == 17) return _.CZ_kr;
      return _.Empty;
    }

    /// <summary>
    /// Prints the raw number, not the code from ToRegionCode.
    /// </summary>
    public override string ToString() {
      return Value.ToString();
    }
    public void LoadFromStream(Stream stream) {
      dtDigitachUtils.dtReadByte(stream, out Value);
    }
  }

  public class ValbevoPlaceRecord
  {
    public void LoadFromStream(Stream stream)
    {
      EntryTime.LoadFromStream(stream, 4);
      EntryTypeDailyWorkPeriod.LoadFromStream(stream);
      DailyWorkPeriodCountry.LoadFromStream(stream);
      DailyWorkPeriodRegion.LoadFromStream(stream);
      VehicleOdometerValue.LoadFromStream(stream, 0);
    }
    /// <summary>
    /// The text covers only the time and the country; entry type, region and odometer are left out.
    /// </summary>
    public override string ToString()
    {
      return EntryTime.ToString() + _.TecarkaSMezerama + DailyWorkPeriodCountry.ToString();
    }
    [bbTreezProperty()] public ValbevoTimeReal EntryTime = new ValbevoTimeReal();
    [bbTreezProperty()] public ValbevoEntryTypeDailyWorkPeriod EntryTypeDailyWorkPeriod = new ValbevoEntryTypeDailyWorkPeriod();
    [bbTreezProperty()] public ValbevoNationNumeric DailyWorkPeriodCountry = new ValbevoNationNumeric();
    [bbTreezProperty()] public ValbevoRegionNumeric DailyWorkPeriodRegion = new ValbevoRegionNumeric();
    [bbTreezProperty()] public ValbevoOdometerShort VehicleOdometerValue = new ValbevoOdometerShort();
  }

  public class ValbevoVuPlaceDailyWorkPeriodRecord
  {
    [bbTreezMember()]public ValbevoFullCardNumber FullCardNumber;
    [bbTreezMember()]public ValbevoPlaceRecord PlaceRecord;
    /// <summary>
    /// Returns the same _.CountryStr text for every record, whatever was loaded.
    /// </summary>
    public override string ToString()  {
      return _.CountryStr;
    }
    public void LoadFromStream(Stream stream) {
      FullCardNumber.LoadFromStream(stream);
      PlaceRecord.LoadFromStream(stream);
    }
    /// <summary>
    /// Both parts are created here so that LoadFromStream can fill them in place.
    /// </summary>
    public ValbevoVuPlaceDailyWorkPeriodRecord()
      : base()
    {
      FullCardNumber = new ValbevoFullCardNumber();
      PlaceRecord = new ValbevoPlaceRecord();
    }
  }

  public class ValbevoVuPlaceDailyWorkPeriodData
  {
    /// <summary>
    /// The count is one byte, so at most 255 records; 0 reads nothing further.
    /// </summary>
    public byte NoOfPlaceRecords;
    public void LoadFromStream(Stream stream) {
      dtDigitachUtils.dtReadByte(stream, out NoOfPlaceRecords);
      // Each record reads its card number before its place record, and the list is not cleared
      // between calls.
      for (int i = 1; i <= NoOfPlaceRecords; i++) {
        ValbevoVuPlaceDailyWorkPeriodRecord vuPlaceDailyWorkPeriodRecord = new ValbevoVuPlaceDailyWorkPeriodRecord();
        vuPlaceDailyWorkPeriodRecord.LoadFromStream(stream);
        VuPlaceDailyWorkPeriodRecords.Add(vuPlaceDailyWorkPeriodRecord);
      }
    }
    [bbTreezMember()] public List<ValbevoVuPlaceDailyWorkPeriodRecord> VuPlaceDailyWorkPeriodRecords = new List<ValbevoVuPlaceDailyWorkPeriodRecord>();
  }
}
