/*
 * Reads the place areas of driver cards in two layouts. The older one has a one-byte newest-record
 * pointer and the newer one a word-sized pointer. In both, the pointer is followed by a
 * caller-given number of place records read in stored order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Reads NoOfCardPlaceRecords older-layout place records back to back.
    /// </summary>
    public class ValbevoPlaceRecords : List<ValbevoPlaceRecord>
    {
        public void LoadfromStream(Stream stream, int NoOfCardPlaceRecords)
        {
            for (int Rec = 1; Rec <= NoOfCardPlaceRecords; Rec++)
            {
                ValbevoPlaceRecord rec = new ValbevoPlaceRecord();
                this.Add(rec);
                rec.LoadFromStream(stream);
            }
        }
    }

    public class ValbevoCardPlaceDailyWorkPeriod_G2
    {
        [lornerex.UI.bbTreezProperty]
        public UInt16 PlacePointerNewestRecord;

        [lornerex.UI.bbTreezMember]
        public ValbevoPlaceRecords_G2 PlaceRecords = new ValbevoPlaceRecords_G2();

        public void LoadFromStream(Stream stream, int NoOfCardPlaceRecords)
        {
            // This layout uses a word-sized pointer, read before the records.
            this.PlacePointerNewestRecord = dtDigitachUtils.dtWordFromStream(stream);
            this.PlaceRecords.LoadfromStream(stream, NoOfCardPlaceRecords);
        }
    }

    public class ValbevoCardPlaceDailyWorkPeriod
    {
        [lornerex.UI.bbTreezProperty]
        public Byte PlacePointerNewestRecord;

        [lornerex.UI.bbTreezMember]
        public ValbevoPlaceRecords PlaceRecords;

        public void LoadFromStream(Stream stream, int NoOfCardPlaceRecords)
        {
            // This layout uses a single-byte pointer; the record loop starts right after it.
            this.PlacePointerNewestRecord = dtDigitachUtils.dtByteFromStream(stream);
            this.PlaceRecords.LoadfromStream(stream, NoOfCardPlaceRecords);
        }

        public ValbevoCardPlaceDailyWorkPeriod()
        {
            this.PlaceRecords = new ValbevoPlaceRecords();
        }
    }
}
