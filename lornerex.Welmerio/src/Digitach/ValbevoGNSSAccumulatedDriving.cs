/*
 * Parses two G2 tables with one shape: a 16-bit pointer to the newest record, then a caller-given
 * number of fixed-layout records read back to back. GNSS accumulated-driving records hold a 4-byte
 * time, a GNSS place and an odometer value. Vehicle-unit records hold a 4-byte time, a
 * manufacturer code, one device byte and a software version. Each record's LoadFromStream reads
 * its parts in byte order, so changing that order misaligns every later field.
 */
using System.Collections.Generic;
using System.IO;

using lornerex.UI;
namespace lornerex.Welmerio.Digitach
{
  public class ValbevoGNSSAccumulatedDrivingRecord_G2
  {
    public void LoadFromStream(Stream stream)
    {
      TimeStamp.LoadFromStream(stream, 4);
      GNSSPlaceRecord.LoadFromStream(stream);
      VehicleOdometerValue.LoadFromStream(stream, 0);
    }
    public override string ToString()
    {
      return TimeStamp.ToString();
    }
    [bbTreezProperty()] public ValbevoTimeReal TimeStamp = new ValbevoTimeReal();
    [bbTreezMember()] public ValbevoGNSSPlaceRecord GNSSPlaceRecord = new ValbevoGNSSPlaceRecord();
    [bbTreezProperty()] public ValbevoOdometerShort VehicleOdometerValue = new ValbevoOdometerShort();
  }

  public class ValbevoGNSSAccumulatedDriving_G2
  {
    [bbTreezProperty()]public ushort GNSSADPointerNewestRecord;
    /// <summary>
    /// NoOfGNSSADRecords comes from the caller, not the stream, so it must match the data or the
    /// following reads fall out of step.
    /// </summary>
    public void LoadFromStream(Stream stream, int NoOfGNSSADRecords)
    {
      // The pointer is only stored; records are appended in stream order regardless of its value.
      dtDigitachUtils.dtReadWord(stream, out GNSSADPointerNewestRecord);
      // A count of zero or less reads just the pointer; the list is never cleared, so a second
      // call appends to the earlier records.
      for (int i = 1; i <= NoOfGNSSADRecords; i++)
      {
        ValbevoGNSSAccumulatedDrivingRecord_G2 GNSSAccumulatedDrivingRecord_G2 = new ValbevoGNSSAccumulatedDrivingRecord_G2();
        GNSSAccumulatedDrivingRecord_G2.LoadFromStream(stream);
        GNSSContinuousDrivingRecords.Add(GNSSAccumulatedDrivingRecord_G2);
      }
    }
    [bbTreezMember()] public List<ValbevoGNSSAccumulatedDrivingRecord_G2> GNSSContinuousDrivingRecords = new List<ValbevoGNSSAccumulatedDrivingRecord_G2>();
  }

  public class ValbevoCardVehicleUnitRecord_G2
  {
    [bbTreezProperty()] public ValbevoTimeReal TimeStamp = new ValbevoTimeReal();
    [bbTreezProperty()] public ValbevoManufacturerCode ManufacturerCode = new ValbevoManufacturerCode();
    [bbTreezProperty()] public byte DeviceID;
    [bbTreezProperty()] public ValbevoVuSoftwareVersion VuSoftwareVersion = new ValbevoVuSoftwareVersion();

    public void LoadFromStream(Stream stream)
    {
      TimeStamp.LoadFromStream(stream, 4);
      ManufacturerCode.LoadFromStream(stream);
      dtDigitachUtils.dtReadByte(stream, out DeviceID);
      VuSoftwareVersion.LoadFromStream(stream);
    }
    public override string ToString()
    {
      return TimeStamp.ToString();
    }
  }

  public class ValbevoCardVehicleUnitsUsed_G2
  {
    [bbTreezProperty()] public ushort VehicleunitPointerNewestRecord;
    public void LoadFromStream(Stream stream, int NoOfCardVehicleUnitRecords)
    {
      dtDigitachUtils.dtReadWord(stream, out VehicleunitPointerNewestRecord);
      for (int i = 1; i <= NoOfCardVehicleUnitRecords; i++)
      {
        ValbevoCardVehicleUnitRecord_G2 cardVehicleUnitRecord = new ValbevoCardVehicleUnitRecord_G2();
        cardVehicleUnitRecord.LoadFromStream(stream);
        CardVehicleUnitRecords.Add(cardVehicleUnitRecord);
      }
    }
    [bbTreezMember()] public List<ValbevoCardVehicleUnitRecord_G2> CardVehicleUnitRecords = new List<ValbevoCardVehicleUnitRecord_G2>();
  }
}
