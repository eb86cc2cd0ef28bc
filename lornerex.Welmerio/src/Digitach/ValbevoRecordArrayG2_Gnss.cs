/*
 * Reads GNSS-related records: border crossings, load and unload operations, two GNSSAD record
 * layouts, and daily work period places, together with the coordinate, accuracy, status and place
 * types they are built from. Every LoadFromStream reads fixed fields in order, with no tags. The
 * _G2_2 variants use a place record that carries one extra trailing status byte. The static From
 * methods build a newer shape from an older one by reusing the old field objects and giving the
 * new parts default values.
 */
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Reads the driver and codriver card numbers, the country left, the country entered, an
    /// authenticated place and an odometer value, in that order.
    /// </summary>
    public class ValbevoVuBorderCrossingRecord_G2_2 : ValbevoRecordArrayItem
    {
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenDriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenCodriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoNationNumeric countryLeft = new ValbevoNationNumeric();
        [UI.bbTreezMember]
        public ValbevoNationNumeric countryEntered = new ValbevoNationNumeric();
        [UI.bbTreezMember]
        public ValbevoGNSSPlaceAuthRecord_G2_2 gnssPlaceAuthRecord = new ValbevoGNSSPlaceAuthRecord_G2_2();
        [UI.bbTreezMember]
        public ValbevoOdometerShort vehicleOdometerValue = new ValbevoOdometerShort();

        public override void LoadFromStream(System.IO.Stream stream, int expectedLength = 0)
        {
            cardNumberAndGenDriverSlot.LoadFromStream(stream);
            cardNumberAndGenCodriverSlot.LoadFromStream(stream);
            countryLeft.LoadFromStream(stream);
            countryEntered.LoadFromStream(stream);
            gnssPlaceAuthRecord.LoadFromStream(stream);
            // Every caller in this file passes 0 as the second argument to the odometer's
            // LoadFromStream.
            vehicleOdometerValue.LoadFromStream(stream, 0);
        }

        public override string ToString()
        {
            return "Vu BorderCrossingRecord";
        }
    }

    public class ValbevoVuBorderCrossingRecordArray_G2_2 : ValbevoRecordArray<ValbevoVuBorderCrossingRecord_G2_2>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuBorderCrossingRecord;
        }
    }

    /// <summary>
    /// Wraps a one-byte operation code. Value keeps the raw byte, and ValueEnum names it.
    /// </summary>
    public class ValbevoOperationType_G2_2
    {
        public enum enValues
        {
            rfu00 = 0,
            nakladka = 1,
            vykladka = 2,
            navykladka = 3,
        }; 
        public byte Value;
        public enValues ValueEnum;

        public void LoadFromStream(System.IO.Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
            // Starts from rfu00, so 0 and every value above 3 map to rfu00. Only 1, 2 and 3 get
            // their own names.
            ValueEnum = enValues.rfu00;
            if (Value == 1) ValueEnum = enValues.nakladka;
            if (Value == 2) ValueEnum = enValues.vykladka;
            if (Value == 3) ValueEnum = enValues.navykladka;
        }

        /// <summary>
        /// Writes the raw Value rather than the enum. An unknown code read earlier is therefore
        /// written back unchanged.
        /// </summary>
        public void SaveToStream(System.IO.Stream stream)
        {
            var data = new byte[] { Value };
            dtDigitachUtils.dtWriteBytes(stream, data, 1);
        }

        public override string ToString()
        {
            return ValueEnum.ToString();
        }
    }

    /// <summary>
    /// Reads a timestamp, an operation type, the driver and codriver card numbers, an authenticated
    /// place and an odometer value.
    /// </summary>
    public class ValbevoVuLoadUnloadRecord_G2_2 : ValbevoRecordArrayItem
    {
        [UI.bbTreezMember]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [UI.bbTreezMember]
        public ValbevoOperationType_G2_2 operationType = new ValbevoOperationType_G2_2();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenDriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenCodriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoGNSSPlaceAuthRecord_G2_2 gnssPlaceAuthRecord = new ValbevoGNSSPlaceAuthRecord_G2_2();
        [UI.bbTreezMember]
        public ValbevoOdometerShort vehicleOdometerValue = new ValbevoOdometerShort();

        public override void LoadFromStream(System.IO.Stream stream, int expectedLength = 0)
        {
            timeStamp.LoadFromStream(stream, 4);
            operationType.LoadFromStream(stream);
            cardNumberAndGenDriverSlot.LoadFromStream(stream);
            cardNumberAndGenCodriverSlot.LoadFromStream(stream);
            gnssPlaceAuthRecord.LoadFromStream(stream);
            vehicleOdometerValue.LoadFromStream(stream, 0);
        }

        public override string ToString()
        {
            return "Vu LoadUnload Record";
        }
    }

    public class ValbevoVuLoadUnloadRecordArray_G2_2 : ValbevoRecordArray<ValbevoVuLoadUnloadRecord_G2_2>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuLoadUnloadRecord;
        }
    }

    /// <summary>
    /// Uses the plain place record without a status byte. Its _G2_2 counterpart below is one byte
    /// longer per record, so loading data with the wrong class fails the record size check.
    /// </summary>
    public class ValbevoVuGNSSADRecord : ValbevoRecordArrayItem
    {
        [UI.bbTreezProperty]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenDriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenCodriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoGNSSPlaceRecord gnssPlaceRecord = new ValbevoGNSSPlaceRecord();
        [UI.bbTreezProperty]
        public ValbevoOdometerShort vehicleOdometerValue = new ValbevoOdometerShort();

        public override void LoadFromStream(System.IO.Stream stream, int size = 0)
        {
            timeStamp.LoadFromStream(stream, 4);
            cardNumberAndGenDriverSlot.LoadFromStream(stream);
            cardNumberAndGenCodriverSlot.LoadFromStream(stream);
            gnssPlaceRecord.LoadFromStream(stream);
            vehicleOdometerValue.LoadFromStream(stream, 0);
        }

        public override string ToString()
        {
            return "Vu GNSSADRecord " + timeStamp.ToString();
        }
    }

    public class ValbevoVuGNSSADRecordArray : ValbevoRecordArray<ValbevoVuGNSSADRecord>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuGNSSADRecord;
        }
    }

    public class ValbevoVuGNSSADRecord_G2_2 : ValbevoRecordArrayItem
    {
        [UI.bbTreezProperty]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenDriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration cardNumberAndGenCodriverSlot = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoGNSSPlaceAuthRecord_G2_2 gnssPlaceAuthRecord = new ValbevoGNSSPlaceAuthRecord_G2_2();
        [UI.bbTreezProperty]
        public ValbevoOdometerShort vehicleOdometerValue = new ValbevoOdometerShort();

        public override void LoadFromStream(System.IO.Stream stream, int size = 0)
        {
            timeStamp.LoadFromStream(stream, 4);
            cardNumberAndGenDriverSlot.LoadFromStream(stream);
            cardNumberAndGenCodriverSlot.LoadFromStream(stream);
            gnssPlaceAuthRecord.LoadFromStream(stream);
            vehicleOdometerValue.LoadFromStream(stream, 0);
        }

        public override string ToString()
        {
            return "Vu GNSSADRecord " + timeStamp.ToString();
        }
    }

    /// <summary>
    /// Reports the same record type as ValbevoVuGNSSADRecordArray. The record type alone does not tell
    /// which layout to use, so the caller must pick the class.
    /// </summary>
    public class ValbevoVuGNSSADRecordArray_G2_2 : ValbevoRecordArray<ValbevoVuGNSSADRecord_G2_2>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuGNSSADRecord;
        }
    }

    /// <summary>
    /// Reads latitude then longitude, each as a 24-bit value, and converts both to decimal degrees.
    /// The raw values are kept in nativeLatitude and nativeLongitude.
    /// </summary>
    public class ValbevoGeoCoordinates
    {
        public int nativeLatitude;
        public int nativeLongitude;
        [UI.bbTreezProperty]
        public double Latitude;
        [UI.bbTreezProperty]
        public double Longitude;

        public double ConvertDegreeAngleToDouble(double degrees, double minutes, double seconds)
        {
            return degrees + (minutes/60.0) + (seconds/3600.0);
        }

        /// <summary>
        /// Splits a native value into whole degrees and minutes. The value divided by 1000 gives
        /// the degrees, and the last three decimal digits give the minutes in tenths. For 48123,
        /// the minutes are 123/10 = 12.3 and the degrees are 48. A negative value carries its sign
        /// into both parts: -48123 gives -48 and -12.3.
        /// </summary>
        public void ParseNativeValue(int native, out double degree, out double minutes)
        {
            minutes = ((native % 1000) /10.0);
            native /= 1000;
            degree = native;
        }

        public void LoadFromStream(Stream stream)
        {
            double degree = 0.0;
            double min = 0.0;
            dtDigitachUtils.dtReadInt24(stream, out nativeLatitude);
            ParseNativeValue(nativeLatitude, out degree, out min);
            // Seconds are always 0 here. For example, 48 degrees and 12.3 minutes gives 48 +
            // 12.3/60 = 48.205.
            Latitude = ConvertDegreeAngleToDouble(degree, min, 0);
            dtDigitachUtils.dtReadInt24(stream, out nativeLongitude);
            ParseNativeValue(nativeLongitude, out degree, out min);
            Longitude = ConvertDegreeAngleToDouble(degree, min, 0);
        }
    }

    /// <summary>
    /// Holds the raw accuracy byte. Its reader is named LoadFromStreamm, and callers use that name.
    /// </summary>
    public class ValbevoGNSSAccuracy
    {
        public byte Value;

        public void LoadFromStreamm(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    /// <summary>
    /// Reads a timestamp, one accuracy byte and a pair of coordinates, in that order.
    /// </summary>
    public class ValbevoGNSSPlaceRecord
    {
        [UI.bbTreezProperty]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [UI.bbTreezProperty]
        public ValbevoGNSSAccuracy gnssAccuracy = new ValbevoGNSSAccuracy();
        [UI.bbTreezMember]
        public ValbevoGeoCoordinates geoCoordinates = new ValbevoGeoCoordinates();

        public void LoadFromStream(Stream stream)
        {
            timeStamp.LoadFromStream(stream, 4);
            gnssAccuracy.LoadFromStreamm(stream);
            geoCoordinates.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Maps the status byte: 0 becomes NotVerified, 1 becomes Verified, and every other value
    /// becomes RFU. The raw byte is not kept.
    /// </summary>
    public class ValbevoPositionAuthenticationStatus
    {
        public enum Types
        {
            NotVerified,
            Verified,
            RFU
        }
        public Types Value;

        public void LoadFromStream(Stream stream)
        {
            byte data;
            dtDigitachUtils.dtReadByte(stream, out data);
            Value = Types.RFU;
            if (data == 0) Value = Types.NotVerified;
            if (data == 1) Value = Types.Verified;
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class ValbevoGNSSPlaceAuthRecord_G2_2
    {
        [UI.bbTreezProperty]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [UI.bbTreezProperty]
        public ValbevoGNSSAccuracy gnssAccuracy = new ValbevoGNSSAccuracy();
        [UI.bbTreezMember]
        public ValbevoGeoCoordinates geoCoordinates = new ValbevoGeoCoordinates();
        [UI.bbTreezMember]
        public ValbevoPositionAuthenticationStatus authenticationStatus = new ValbevoPositionAuthenticationStatus();

        /// <summary>
        /// Same layout as ValbevoGNSSPlaceRecord plus one trailing status byte.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            timeStamp.LoadFromStream(stream, 4);
            gnssAccuracy.LoadFromStreamm(stream);
            geoCoordinates.LoadFromStream(stream);
            authenticationStatus.LoadFromStream(stream);
        }

        /// <summary>
        /// The new record shares the timestamp, accuracy and coordinate objects with rec, so a
        /// change through either record shows in both. The status is a new default, which is
        /// NotVerified.
        /// </summary>
        static public ValbevoGNSSPlaceAuthRecord_G2_2 FromValbevoGNSSPlaceRecord_G2(ValbevoGNSSPlaceRecord rec)
        {
            var ret = new ValbevoGNSSPlaceAuthRecord_G2_2();
            ret.timeStamp = rec.timeStamp;
            ret.gnssAccuracy = rec.gnssAccuracy;
            ret.geoCoordinates = rec.geoCoordinates;
            ret.authenticationStatus = new ValbevoPositionAuthenticationStatus();
            return ret;
        }
    }

    /// <summary>
    /// Reads the entry time, entry type, country, region, odometer value and GNSS place, in that
    /// order.
    /// </summary>
    public class ValbevoPlaceRecord_G2
    {
        [UI.bbTreezProperty]
        public ValbevoTimeReal EntryTime = new ValbevoTimeReal();
        [UI.bbTreezProperty]
        public ValbevoEntryTypeDailyWorkPeriod EntryTypeDailyWorkPeriod = new ValbevoEntryTypeDailyWorkPeriod();
        [UI.bbTreezProperty]
        public ValbevoNationNumeric DailyWorkPeriodCountry = new ValbevoNationNumeric();
        [UI.bbTreezProperty]
        public ValbevoRegionNumeric DailyWorkPeriodRegion = new ValbevoRegionNumeric();
        [UI.bbTreezProperty]
        public ValbevoOdometerShort VehicleOdometerValue = new ValbevoOdometerShort();
        [UI.bbTreezMember]
        public ValbevoGNSSPlaceRecord EntryGNSSPlaceRecord = new ValbevoGNSSPlaceRecord();

        public void LoadFromStream(System.IO.Stream stream)
        {
            EntryTime.LoadFromStream(stream, 4);
            EntryTypeDailyWorkPeriod.LoadFromStream(stream);
            DailyWorkPeriodCountry.LoadFromStream(stream);
            DailyWorkPeriodRegion.LoadFromStream(stream);
            VehicleOdometerValue.LoadFromStream(stream, 0);
            EntryGNSSPlaceRecord.LoadFromStream(stream);
        }

        /// <summary>
        /// Shares the five field objects of the old record instead of copying them.
        /// EntryGNSSPlaceRecord gets a new empty place record, since the old shape has none.
        /// </summary>
        static public ValbevoPlaceRecord_G2 From_G1(ValbevoPlaceRecord old)
        {
            var ret = new ValbevoPlaceRecord_G2();
            ret.EntryTime = old.EntryTime;
            ret.EntryTypeDailyWorkPeriod = old.EntryTypeDailyWorkPeriod;
            ret.DailyWorkPeriodCountry = old.DailyWorkPeriodCountry;
            ret.DailyWorkPeriodRegion = old.DailyWorkPeriodRegion;
            ret.VehicleOdometerValue = old.VehicleOdometerValue;
            ret.EntryGNSSPlaceRecord = new ValbevoGNSSPlaceRecord();
            return ret;
        }

        public override string ToString()
        {
            return EntryTime.ToString();
        }
    }

    /// <summary>
    /// Reads a full card number followed by a place record. The size argument is ignored.
    /// </summary>
    public class ValbevoVuPlaceDailyWorkPeriodRecord_G2 : ValbevoRecordArrayItem
    {
        [UI.bbTreezMember]
        public ValbevoFullCardNumberAndGeneration FullCardNumberAndGeneration = new ValbevoFullCardNumberAndGeneration();
        [UI.bbTreezMember]
        public ValbevoPlaceRecord_G2 PlaceRecord = new ValbevoPlaceRecord_G2();

        public override void LoadFromStream(System.IO.Stream stream, int size)
        {
            FullCardNumberAndGeneration.LoadFromStream(stream);
            PlaceRecord.LoadFromStream(stream);
        }

        public override string ToString()
        {
            return "Vu PlaceDailyWorkPeriodRecord";
        }
    }

    /// <summary>
    /// Binds the daily work period place item to the record type VuPlaceDailyWorkPeriodRecord.
    /// </summary>
    public class ValbevoVuPlaceDailyWorkPeriodRecordArray : ValbevoRecordArray<ValbevoVuPlaceDailyWorkPeriodRecord_G2>
    {
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.VuPlaceDailyWorkPeriodRecord;
        }
    }
}
