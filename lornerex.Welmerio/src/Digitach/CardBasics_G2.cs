/*
 * Reads newer-generation card areas from a byte stream. Most list types here first read a
 * newest-record pointer word into a public field, then read a caller-given count of records back
 * to back, creating and adding each record before it reads itself. The pointer is only stored, and
 * the records keep their stored order. Record types hold sub-objects created at declaration and
 * read them in a fixed field order, so the stream must sit at the record's first byte.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// A plain run of place records with no leading pointer, since its caller reads that; a count
    /// of zero reads nothing.
    /// </summary>
    public class ValbevoPlaceRecords_G2 : List<ValbevoPlaceRecord_G2>
    {
        public void LoadfromStream(Stream stream, int NoOfCardPlaceRecords)
        {
            for (int Rec = 1; Rec <= NoOfCardPlaceRecords; Rec++)
            {
                ValbevoPlaceRecord_G2 rec = new ValbevoPlaceRecord_G2();
                this.Add(rec);
                rec.LoadFromStream(stream);
            }
        }
    }

    /// <summary>
    /// Place authentication status area: a pointer word, then NoOfPlaceAuthStatusRecords entries.
    /// </summary>
    public class ValbevoCardPlaceAuthDailyWorkPeriod_G2_2 : List<ValbevoPlaceAuthStatusRecord_G2_2>
    {
        public UInt16 placeAuthPointerNewestRecord;

        public void LoadFromStream(Stream stream, int NoOfPlaceAuthStatusRecords)
        {
            // dtReadWord writes directly into the field through its out parameter.
            dtDigitachUtils.dtReadWord(stream, out placeAuthPointerNewestRecord);
            for (int Rec = 1; Rec <= NoOfPlaceAuthStatusRecords; Rec++)
            {
                var psrec = new ValbevoPlaceAuthStatusRecord_G2_2();
                this.Add(psrec);
                psrec.LoadFromStream(stream);
            }
        }
    }

    /// <summary>
    /// One entry: an entry time, then an authentication status.
    /// </summary>
    public class ValbevoPlaceAuthStatusRecord_G2_2
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal EntryTime = new ValbevoTimeReal();
        [lornerex.UI.bbTreezProperty]
        public ValbevoPositionAuthenticationStatus AuthenticationStatus = new ValbevoPositionAuthenticationStatus();

        public void LoadFromStream(Stream stream)
        {
            this.EntryTime.LoadFromStream(stream, 4);
            this.AuthenticationStatus.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// The same pointer-then-records shape, used here for accumulated-driving authentication
    /// entries.
    /// </summary>
    public class ValbevoGNSSAuthAccumulatedDriving_G2_2 : List<ValbevoGNSSAuthStatusADRecord_G2_2>
    {
        public UInt16 gnssAuthADPointerNewestRecord;

        public void LoadFromStream(Stream stream, int NoOfRecords)
        {
            dtDigitachUtils.dtReadWord(stream, out gnssAuthADPointerNewestRecord);
            for (int Rec = 1; Rec <= NoOfRecords; Rec++)
            {
                var psrec = new ValbevoGNSSAuthStatusADRecord_G2_2();
                this.Add(psrec);
                psrec.LoadFromStream(stream);
            }
        }
    }

    public class ValbevoGNSSAuthStatusADRecord_G2_2
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal TimeStamp = new ValbevoTimeReal();
        [lornerex.UI.bbTreezProperty]
        public ValbevoPositionAuthenticationStatus AuthenticationStatus = new ValbevoPositionAuthenticationStatus();

        public void LoadFromStream(Stream stream)
        {
            this.TimeStamp.LoadFromStream(stream, 4);
            this.AuthenticationStatus.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Border crossing area: a pointer word, then NoOfRecords crossings.
    /// </summary>
    public class ValbevoCardBorderCrossings_G2_2 : List<ValbevoCardBorderCrossingRecord_G2>
    {
        public UInt16 borderCrossingPointerNewestRecord;
        public void LoadFromStream(Stream stream, int NoOfRecords)
        {
            dtDigitachUtils.dtReadWord(stream, out borderCrossingPointerNewestRecord);
            for (int Rec = 1; Rec <= NoOfRecords; Rec++)
            {
                var psrec = new ValbevoCardBorderCrossingRecord_G2();
                this.Add(psrec);
                psrec.LoadFromStream(stream);
            }
        }
    }

    /// <summary>
    /// One crossing: country left, country entered, GNSS place and authentication record, and
    /// odometer, read in that order.
    /// </summary>
    public class ValbevoCardBorderCrossingRecord_G2
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoNationNumeric countryLeft = new ValbevoNationNumeric();
        [lornerex.UI.bbTreezProperty]
        public ValbevoNationNumeric countryEntered = new ValbevoNationNumeric();

        [lornerex.UI.bbTreezMember]
        public ValbevoGNSSPlaceAuthRecord_G2_2 gnssPlaceAuthRecord = new ValbevoGNSSPlaceAuthRecord_G2_2();

        [lornerex.UI.bbTreezProperty]
        public ValbevoOdometerShort vehicleOdometerValue = new ValbevoOdometerShort();

        public void LoadFromStream(Stream stream)
        {
            countryLeft.LoadFromStream(stream);
            countryEntered.LoadFromStream(stream);
            gnssPlaceAuthRecord.LoadFromStream(stream);
            vehicleOdometerValue.LoadFromStream(stream, 0);
        }
    }

    /// <summary>
    /// Load and unload area: a pointer word, then NoOfRecords operations.
    /// </summary>
    public class ValbevoCardLoadUnloadOperations_G2_2 : List<ValbevoCardLoadUnloadRecord_G2>
    {
        public UInt16 loadUnloadPointerNewestRecord;

        public void LoadFromStream(Stream stream, int NoOfRecords)
        {
            dtDigitachUtils.dtReadWord(stream, out loadUnloadPointerNewestRecord);
            for (int Rec = 1; Rec <= NoOfRecords; Rec++)
            {
                var psrec = new ValbevoCardLoadUnloadRecord_G2();
                this.Add(psrec);
                psrec.LoadFromStream(stream);
            }
        }
    }

    /// <summary>
    /// One operation: timestamp, operation type, GNSS place record and odometer, in stored order.
    /// </summary>
    public class ValbevoCardLoadUnloadRecord_G2
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [lornerex.UI.bbTreezProperty]
        public ValbevoOperationType_G2_2 operationType = new ValbevoOperationType_G2_2();
        [lornerex.UI.bbTreezMember]
        public ValbevoGNSSPlaceAuthRecord_G2_2 gnssPlaceAuthRecord = new ValbevoGNSSPlaceAuthRecord_G2_2();
        [lornerex.UI.bbTreezProperty]
        public ValbevoOdometerShort vehicleOdometerValue = new ValbevoOdometerShort();

        public void LoadFromStream(Stream stream)
        {
            timeStamp.LoadFromStream(stream, 4);
            operationType.LoadFromStream(stream);
            gnssPlaceAuthRecord.LoadFromStream(stream);
            vehicleOdometerValue.LoadFromStream(stream, 0);
        }
    }

    /// <summary>
    /// Load type entries, again a pointer word followed by the records.
    /// </summary>
    public class ValbevoCardLoadTypeEntries_G2_2 : List<ValbevoCardLoadTypeEntryRecord_G2>
    {
        public UInt16 loadUnloadPointerNewestRecord;

        public void LoadFromStream(Stream stream, int NoOfRecords)
        {
            dtDigitachUtils.dtReadWord(stream, out loadUnloadPointerNewestRecord);
            for (int Rec = 1; Rec <= NoOfRecords; Rec++)
            {
                var psrec = new ValbevoCardLoadTypeEntryRecord_G2();
                this.Add(psrec);
                psrec.LoadFromStream(stream);
            }
        }
    }

    public class ValbevoCardLoadTypeEntryRecord_G2
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal timeStamp = new ValbevoTimeReal();
        [lornerex.UI.bbTreezProperty]
        public ValbevoLoadType loadType = new ValbevoLoadType();

        public void LoadFromStream(Stream stream)
        {
            timeStamp.LoadFromStream(stream, 4);
            loadType.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Keeps length raw bytes with no parsing; data holds whatever array dtReadBytes returns.
    /// </summary>
    public class ValbevoVuConfiguration_G2_2
    {
        public Byte[] data;

        public void LoadFromStream(Stream stream, int length)
        {
            dtDigitachUtils.dtReadBytes(stream, out data, length);
        }
    }
}
