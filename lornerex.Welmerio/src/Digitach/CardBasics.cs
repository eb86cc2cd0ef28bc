/*
 * Reads driver-card data structures from a byte stream into object trees, marked with bbTreez
 * attributes for the tree view. Each record type creates its sub-objects up front, and its load
 * method reads their fields in a fixed order. The stream must therefore sit at the record's first
 * byte, and the field order must match the byte layout. List types create a record, add it, then
 * let it read itself, repeating for a caller-given count or up to a byte limit. Driver activity is
 * the exception: its cyclic buffer is copied out, rotated so the oldest day comes first, parsed
 * day by day, then sorted by date and given a running SubOrder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Holds every event record of a card in one flat list; the loops only control how many are
    /// read, so the group a record came from is known only by its index.
    /// </summary>
    public class ValbevoCardEventData : List<ValbevoCardEventRecord>
    {
        /// <summary>
        /// Reads six consecutive groups of NoOfEventsPerType records each; for example 12 per type
        /// yields 72 records, with the first group at indices 0 to 11. A count of zero or less
        /// reads nothing.
        /// </summary>
        public void LoadFromStream_G1(Stream stream, int NoOfEventsPerType)
        {
            for (int EventType = 1; EventType <= 6; EventType++)
            {
                for (int EventRecord = 1; EventRecord <= NoOfEventsPerType; EventRecord++)
                {
                    ValbevoCardEventRecord rec = new ValbevoCardEventRecord();
                    // Adding before loading means a record stays in the list even if its read
                    // throws partway, in which case it is only partly filled.
                    this.Add(rec);

                    rec.LoadfromStream(stream);
                }
            }
        }

        /// <summary>
        /// Same walk as LoadFromStream_G1 but over eleven groups, so 12 per type yields 132
        /// records.
        /// </summary>
        public void LoadFromStream_G2(Stream stream, int NoOfEventsPerType)
        {
            for (int EventType = 1; EventType <= 11; EventType++)
            {
                for (int EventRecord = 1; EventRecord <= NoOfEventsPerType; EventRecord++)
                {
                    ValbevoCardEventRecord rec = new ValbevoCardEventRecord();
                    this.Add(rec);

                    rec.LoadfromStream(stream);
                }
            }
        }
    }


    /// <summary>
    /// One fault entry: its type, begin and end times, and vehicle registration, read in that byte
    /// order.
    /// </summary>
    public class ValbevoCardFaultRecord
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoEventFaultType FaultType;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal FaultBeginTime;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal FaultEndTime;

        [lornerex.UI.bbTreezMember]
        public ValbevoVehicleRegistrationIdentification FaultVehicleRegistration;


        /// <summary>
        /// Each read advances the shared stream, so the order of these four calls must follow the
        /// stored layout; the second arguments are passed through to the field readers as they
        /// stand.
        /// </summary>
        public void LoadfromStream(Stream stream)
        {
            this.FaultType.LoadFromStream(stream);
            this.FaultBeginTime.LoadFromStream(stream, 4);
            this.FaultEndTime.LoadFromStream(stream, 4);
            this.FaultVehicleRegistration.LoadFromStream(stream, 15);

        }

        /// <summary>
        /// The sub-objects are created here because LoadfromStream fills existing instances rather
        /// than assigning new ones.
        /// </summary>
        public ValbevoCardFaultRecord()
        {
            this.FaultType = new ValbevoEventFaultType();
            this.FaultBeginTime = new ValbevoTimeReal();
            this.FaultEndTime = new ValbevoTimeReal();
            this.FaultVehicleRegistration = new ValbevoVehicleRegistrationIdentification();
        }

        /// <summary>
        /// The fault type serves as this record's label.
        /// </summary>
        public override string ToString()
        {
            return this.FaultType.ToString();
        }
    }

    public class ValbevoCardFaultData : List<ValbevoCardFaultRecord>
    {
        /// <summary>
        /// Reads two groups of NoOfFaultsPerType records into one list; 24 per type gives 48
        /// records.
        /// </summary>
        public void LoadFromStream(Stream stream, int NoOfFaultsPerType)
        {
            for (int FaultType = 1; FaultType <= 2; FaultType++)
            {
                for (int FaultRecord = 1; FaultRecord <= NoOfFaultsPerType; FaultRecord++)
                {
                    ValbevoCardFaultRecord rec = new ValbevoCardFaultRecord();
                    this.Add(rec);

                    rec.LoadfromStream(stream);
                }
            }
        }
    }

    /// <summary>
    /// One calendar day of driver activity: a fixed header followed by a variable number of
    /// activity change entries, whose extent is bounded by ActivityRecordLength measured from the
    /// record start.
    /// </summary>
    public class ValbevoCardActivityDailyRecord : IComparable
    {
        [lornerex.UI.bbTreezProperty]
        public UInt16 ActivityPreviousRecordLength;
        [lornerex.UI.bbTreezProperty]
        public UInt16 ActivityRecordLength;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal ActivityRecordDate;
        [lornerex.UI.bbTreezProperty]
        public UInt16 ActivityDailyPresenceCounter;
        [lornerex.UI.bbTreezProperty]
        public UInt16 ActivityDayDistance;

        [lornerex.UI.bbTreezMember]
        public ValbevoActivityChangeInfos ActivityChangeInfos;

        public void LoadfromStream(Stream stream)
        {
            // The record start is kept so that the end of this day can be computed as start plus
            // ActivityRecordLength.
            var streampos = stream.Position;

            // This value is stored as read; the walk below uses only ActivityRecordLength.
            this.ActivityPreviousRecordLength = dtDigitachUtils.dtWordFromStream(stream);
            this.ActivityRecordLength = dtDigitachUtils.dtWordFromStream(stream);
            this.ActivityRecordDate.LoadFromStream(stream, 4);
            this.ActivityDailyPresenceCounter = dtDigitachUtils.dtWordFromStream(stream);
            this.ActivityDayDistance = dtDigitachUtils.dtWordFromStream(stream);

            // Change entries are read until the day's byte count is used up or the stream ends.
            // For example, a record starting at 100 with length 30 reads entries while the
            // position is below 130. If the length does not reach past the header, no entries are
            // read.
            while (stream.Position < streampos + this.ActivityRecordLength && stream.Position < stream.Length)
            {
                // Each change entry is built with this day's date value before it reads its own
                // bytes.
                var changeinfo = new ValbevoActivityChangeInfo(ActivityRecordDate.Value, true);
                changeinfo.LoadFromStream(stream, 0);
                this.ActivityChangeInfos.Add(changeinfo);
            }
        }

        public ValbevoCardActivityDailyRecord()
        {
            ActivityRecordDate = new ValbevoTimeReal();
            ActivityChangeInfos = new ValbevoActivityChangeInfos();
        }

        public override string ToString()
        {
            return ActivityRecordDate.ToString();
        }

        /// <summary>
        /// Orders days by date value and is what the Sort in PrepareSubOrder uses; the argument is
        /// cast with as, so it must be a ValbevoCardActivityDailyRecord.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ActivityRecordDate.Value.CompareTo((obj as ValbevoCardActivityDailyRecord).ActivityRecordDate.Value);
        }
    }


    /// <summary>
    /// Days of driver activity, first in parse order and then reordered by date once loading
    /// finishes.
    /// </summary>
    public class ValbevoActivityDailyRecords : List<ValbevoCardActivityDailyRecord>
    {

        /// <summary>
        /// Sorts the days by date, then numbers every change entry with one counter running across
        /// all days. For example, days with 3 and 2 entries get 0, 1, 2 and 3, 4.
        /// </summary>
        public void PrepareSubOrder()
        {
            this.Sort();
            Int64 SubOrder = 0;
            foreach (var dailyrec in this)
            {
                foreach (var changehinfo in dailyrec.ActivityChangeInfos)
                {
                    changehinfo.SubOrder = SubOrder++;
                }
            }
        }

        /// <summary>
        /// Parses day records from the start of the rotated buffer until the record that begins at
        /// offset lastitem, the newest day, has been read.
        /// </summary>
        public void LoadfromStream(Stream stream, Int64 lastitem)
        {
            ValbevoCardActivityDailyRecord dailyrec;
            // Starts true so that an empty stream, where the loop never runs, does not throw.
            bool hit = true;
            // The loop also runs for a record starting exactly at lastitem and stops once reading
            // has moved past it.
            while (stream.Position <= lastitem && stream.Position < stream.Length)
            {
                // The flag reflects only the most recent record: it is true only if that record
                // began exactly at lastitem.
                if (stream.Position == lastitem)
                {
                    hit = true;
                }
                else { hit = false; }

                dailyrec = new ValbevoCardActivityDailyRecord();
                this.Add(dailyrec);
                dailyrec.LoadfromStream(stream);
            }

            // A false flag means the chain of record lengths stepped over lastitem without landing
            // on it, or the stream ended first; in either case the parse is rejected.
            if (!hit)
            {
                throw new Exception("wrong stream position " + stream.Position + " > " + lastitem);
            }

            // Runs only after a successful parse, so the numbering covers every loaded day.
            PrepareSubOrder();

        }
    }

    /// <summary>
    /// Activity area of a card: two byte offsets into a cyclic buffer of ActivityStructureLength
    /// bytes, plus the parsed days.
    /// </summary>
    public class ValbevoCardDriverActivity
    {
        [lornerex.UI.bbTreezProperty]
        public UInt16 ActivityPointerOldestDayRecord;
        [lornerex.UI.bbTreezProperty]
        public UInt16 ActivityPointerNewestDayRecord;

        [lornerex.UI.bbTreezMember]
        public ValbevoActivityDailyRecords ActivityDailyRecords;

        /// <summary>
        /// Reads the two pointers, then exactly ActivityStructureLength buffer bytes; it rotates
        /// those bytes so the oldest day starts at offset 0 and parses the days from the rotated
        /// copy.
        /// </summary>
        public void LoadFromStream(Stream stream, int ActivityStructureLength)
        {
            this.ActivityPointerOldestDayRecord = dtDigitachUtils.dtWordFromStream(stream);
            this.ActivityPointerNewestDayRecord = dtDigitachUtils.dtWordFromStream(stream);
            // Both pointers are byte offsets into the buffer, so each must be below its length;
            // otherwise an exception is thrown before any buffer bytes are read.
            if (this.ActivityPointerOldestDayRecord >= ActivityStructureLength || this.ActivityPointerNewestDayRecord >= ActivityStructureLength)
            {
                throw new Exception("activity pointer out of range " + this.ActivityPointerOldestDayRecord + " / " + this.ActivityPointerNewestDayRecord + " >= " + ActivityStructureLength);
            }
            Int64 lp = this.ActivityPointerNewestDayRecord;
            // the cyclic buffer is reordered from the oldest record on
            using (var origdata = new MemoryStream())
            {
                // save complete data
                dtDigitachUtils.dtStreamCopy(origdata, stream, ActivityStructureLength);
                using (var reorgstream = new MemoryStream())
                {
                    // first fill in the second bunch
                    origdata.Position = this.ActivityPointerOldestDayRecord;
                    // The bytes from the oldest pointer to the buffer end go first, and the
                    // wrap-around part from offset 0 follows. With length 1000 and oldest 600,
                    // that is bytes 600–999, then 0–599. Position is set first because writing
                    // left origdata at its end.
                    dtDigitachUtils.dtStreamCopy(reorgstream, origdata, ActivityStructureLength - this.ActivityPointerOldestDayRecord);

                    // then fill in the first bunch
                    origdata.Position = 0;
                    dtDigitachUtils.dtStreamCopy(reorgstream, origdata, this.ActivityPointerOldestDayRecord);

                    // fix last item index
                    lp = lp - this.ActivityPointerOldestDayRecord;
                    // The newest pointer is shifted by the same rotation, and a negative result
                    // wraps by adding the length. For example, length 1000, oldest 600 and newest
                    // 200 give −400, then 600, which is where original byte 200 now sits.
                    if (lp < 0)
                    {
                        lp = lp + ActivityStructureLength;
                    }

                    // read it
                    reorgstream.Position = 0;
                    // reorgstream was rewound because the copies left it at its end. The days are
                    // read from this rotated copy, while the caller's stream stays just past the
                    // buffer.
                    this.ActivityDailyRecords.LoadfromStream(reorgstream, lp);
                    return;
                }
            }
        }


        public ValbevoCardDriverActivity()
        {
            ActivityDailyRecords = new ValbevoActivityDailyRecords();
        }
    }


    /// <summary>
    /// Vehicle-used entry in the newer layout: the same fields as ValbevoCardVehicleRecord plus a
    /// vehicle identification number, with every field created at declaration.
    /// </summary>
    public class ValbevoCardVehicleRecord_G2
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoOdometerShort VehicleOdometerBegin = new ValbevoOdometerShort();
        [lornerex.UI.bbTreezProperty]
        public ValbevoOdometerShort VehicleOdometerEnd = new ValbevoOdometerShort();
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal VehicleFirstUse = new ValbevoTimeReal();
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal VehicleLastUse = new ValbevoTimeReal();

        [lornerex.UI.bbTreezMember]
        public ValbevoVehicleRegistrationIdentification VehicleRegistration = new ValbevoVehicleRegistrationIdentification();

        [lornerex.UI.bbTreezProperty]
        public UInt16 VuDataBlockCounter;

        [lornerex.UI.bbTreezProperty]
        public ValbevoVehicleIdentificationNumber VehicleIdentificationNumber = new ValbevoVehicleIdentificationNumber();

        public override string ToString()
        {
            return this.VehicleFirstUse.ToString() + " until " + this.VehicleLastUse.ToString();
        }

        /// <summary>
        /// Reads the fields in stored order, with the identification number last.
        /// </summary>
        public void LoadfromStream(Stream stream)
        {
            this.VehicleOdometerBegin.LoadFromStream(stream, 0);
            this.VehicleOdometerEnd.LoadFromStream(stream, 0);
            this.VehicleFirstUse.LoadFromStream(stream, 4);
            this.VehicleLastUse.LoadFromStream(stream, 4);
            this.VehicleRegistration.LoadFromStream(stream, 15);
            this.VuDataBlockCounter = dtDigitachUtils.dtWordFromStream(stream);
            this.VehicleIdentificationNumber.LoadFromStream(stream, 17);
        }

        /// <summary>
        /// Converts an older record into this type; the older type has no identification number, so
        /// a new empty one is set.
        /// </summary>
        public static ValbevoCardVehicleRecord_G2 From_G1(ValbevoCardVehicleRecord old)
        {
            return new ValbevoCardVehicleRecord_G2()
            {
                VehicleOdometerBegin = old.VehicleOdometerBegin,
                VehicleOdometerEnd = old.VehicleOdometerEnd,
                VehicleFirstUse = old.VehicleFirstUse,
                VehicleLastUse = old.VehicleLastUse,
                VehicleRegistration = old.VehicleRegistration,
                VuDataBlockCounter = old.VuDataBlockCounter,
                VehicleIdentificationNumber = new ValbevoVehicleIdentificationNumber()
            };
        }
    }

    /// <summary>
    /// Older vehicle-used entry, which has no vehicle identification number.
    /// </summary>
    public class ValbevoCardVehicleRecord
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoOdometerShort VehicleOdometerBegin;
        [lornerex.UI.bbTreezProperty]
        public ValbevoOdometerShort VehicleOdometerEnd;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal VehicleFirstUse;
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal VehicleLastUse;

        [lornerex.UI.bbTreezMember]
        public ValbevoVehicleRegistrationIdentification VehicleRegistration;

        [lornerex.UI.bbTreezProperty]
        public UInt16 VuDataBlockCounter;

        public override string ToString()
        {
            return this.VehicleFirstUse.ToString() + " until " + this.VehicleLastUse.ToString();
        }

        public void LoadfromStream(Stream stream)
        {
            this.VehicleOdometerBegin.LoadFromStream(stream, 0);
            this.VehicleOdometerEnd.LoadFromStream(stream, 0);
            this.VehicleFirstUse.LoadFromStream(stream, 4);
            this.VehicleLastUse.LoadFromStream(stream, 4);
            this.VehicleRegistration.LoadFromStream(stream, 15);
            this.VuDataBlockCounter = dtDigitachUtils.dtWordFromStream(stream);
        }

        public ValbevoCardVehicleRecord()
        {
            this.VehicleOdometerBegin = new ValbevoOdometerShort();
            this.VehicleOdometerEnd = new ValbevoOdometerShort();
            this.VehicleFirstUse = new ValbevoTimeReal();
            this.VehicleLastUse = new ValbevoTimeReal();
            this.VehicleRegistration = new ValbevoVehicleRegistrationIdentification();
        }
    }

    /// <summary>
    /// Reads exactly NoOfCardVehicleRecords entries back to back, in stored order.
    /// </summary>
    public class ValbevoCardVehicleRecords_G2 : List<ValbevoCardVehicleRecord_G2>
    {
        public void LoadfromStream(Stream stream, int NoOfCardVehicleRecords)
        {
            for (int Rec = 1; Rec <= NoOfCardVehicleRecords; Rec++)
            {
                ValbevoCardVehicleRecord_G2 rec = new ValbevoCardVehicleRecord_G2();
                this.Add(rec);
                rec.LoadfromStream(stream);
            }
        }
    }

    public class ValbevoCardVehicleRecords : List<ValbevoCardVehicleRecord>
    {
        public void LoadfromStream(Stream stream, int NoOfCardVehicleRecords)
        {
            for (int Rec = 1; Rec <= NoOfCardVehicleRecords; Rec++)
            {
                ValbevoCardVehicleRecord rec = new ValbevoCardVehicleRecord();
                this.Add(rec);
                rec.LoadfromStream(stream);
            }
        }
    }

    /// <summary>
    /// Vehicles-used area: a newest-record pointer followed by a fixed number of entries. The
    /// pointer is only stored; the entries are not rotated into time order the way the activity
    /// buffer is.
    /// </summary>
    public class ValbevoCardVehiclesUsed_G2
    {
        [lornerex.UI.bbTreezProperty]
        public UInt16 VehiclePointerNewestRecord;

        [lornerex.UI.bbTreezMember]
        public ValbevoCardVehicleRecords_G2 CardVehicleRecords = new ValbevoCardVehicleRecords_G2();

        public void LoadFromStream(Stream stream, int NoOfCardVehicleRecords)
        {
            this.VehiclePointerNewestRecord = dtDigitachUtils.dtWordFromStream(stream);
            this.CardVehicleRecords.LoadfromStream(stream, NoOfCardVehicleRecords);
        }
    }

    /// <summary>
    /// Older counterpart of ValbevoCardVehiclesUsed_G2, with the same read order.
    /// </summary>
    public class ValbevoCardVehiclesUsed
    {
        [lornerex.UI.bbTreezProperty]
        public UInt16 VehiclePointerNewestRecord;

        [lornerex.UI.bbTreezMember]
        public ValbevoCardVehicleRecords CardVehicleRecords;

        public void LoadFromStream(Stream stream, int NoOfCardVehicleRecords)
        {
            this.VehiclePointerNewestRecord = dtDigitachUtils.dtWordFromStream(stream);
            this.CardVehicleRecords.LoadfromStream(stream, NoOfCardVehicleRecords);
        }

        public ValbevoCardVehiclesUsed()
        {
            this.CardVehicleRecords = new ValbevoCardVehicleRecords();
        }
    }
}
