/*
 * Parses fixed-size fields of a tachograph download byte stream into small mutable objects, and
 * writes some of them back. ValbevoDataTransferRequest is the most involved type: it reads and
 * writes a run of tag/length parameter entries, and its Set methods fill its flags and day list
 * before it is serialized with SaveToStream or GetBytes. The other types each read one field from
 * the current stream position. Composites such as the registration identification and the
 * downloadable period read their parts one after another, so their members must be loaded in
 * exactly that order. ToString and the code lookups turn raw bytes into display text through
 * constant and localized string tables.
 */
using lornerex.Extensions;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach
{
    // Vše zde bude vypadat od první chvíle jako nekonečná blbost.
    // Je 23.10.2022, nejnovější verze DDD File Structure Specification je 1.0.2d z 21.5.2007
    //
    // V "DDD File Structure Specification" určité entity, co se posílají v DTM souboru
    // se barví buď červenou nebo zelenou barvou.
    // Není to náhodné...
    //
    // Červená značí: [$ 1c]
    //      Only needed to generate Card Download Interface instructions
    //      Entity is not stored in Compact View
    //
    // Zelená značí: [$ 1b]
    //      Entity is stored in Compact View
    //      Se ziskem Compact View se v praxi nesetkáme, proto tyto potvůrky ignoruji.
    //
    // Mezi takovéto potvůrky nutno počítat i bitové mapy, kupř.
    // dtcsNone	                0
    // dtcsKartaRidice	        1
    // dtcsDilenskaKarta	    2
    // dtcsKontrolniKarta	    3
    // dtcsPodnikovaKarta       4
    // Zkuste si kliknout na zelený (modrý {Overview}) záhlaví a uvidíte dva sloupce: Data Element a Value
    // v druhé sloupci bude uvedeno:  dtcsReserved


    public class ValbevoDataTransferRequest
    {
        // Tento blok obsahuje nejobtížnější bitovou mapu na světě.
        //
        // Zde je definice:
        //
        //2.156.Data transfer request
        //
        //Following parameters can be used in the data transfer request service:
        //
        //- Overview(local tachograph and GNSS-Facility information)
        //-Downloading activities data for each calendar day(s) of
        //				a) a period from 00h00 on the DD.MM.YYYY until 00h00 on the DD.MM.YYYY(user data)
        //				or
        //				b) a single day from 00h00 until 24h00 on the DD.MM.YYYY(user data)
        //- Downloading events and fault data recorded since last download(user data)
        //- Downloading current speed(at least the latest kilometre, user data)
        //- Technical data(if available,first installation and calibrations)
        //- Downloading of driver card data for card slots
        //
        //.( [$ 1c] )

        public bool Overview;
        /// <summary>
        /// Each boolean flag matches one parameter tag used by LoadFromStream and SaveToStream:
        /// Overview is tag 1, EventsAndFaults tag 3, DetailedSpeed tag 4 and TechnicalData tag 5.
        /// CardSlot1 and CardSlot2 share tag 6 and differ only in the slot byte that follows it.
        /// </summary>
        public bool EventsAndFaults;
        public bool DetailedSpeed;
        public bool TechnicalData;
        public bool CardSlot1;
        public bool CardSlot2;
        /// <summary>
        /// Holds the entries of tag 2. SetDay, SetPeriodStart and SetPeriodEnd mark them with Typ
        /// 1, 2 and 3. A request can carry several single days alongside one period start and one
        /// period end.
        /// </summary>
        public List<ValbevoDataTransferRequestDay> Days = new List<ValbevoDataTransferRequestDay>();

        /// <summary>
        /// True only when no flag is set and no day entry exists. An empty request makes
        /// SaveToStream write nothing and GetBytes return a zero-length array.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return !Overview && !EventsAndFaults && !DetailedSpeed && !TechnicalData && !CardSlot1 && !CardSlot2 && Days.Count == 0;
            }
        }

        /// <summary>
        /// Day entries come first, in list order, as yyyy-MM-dd, followed by the set flags. Each
        /// item ends with "; ", so the text keeps a trailing separator, and an empty request gives
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            // Days are printed without their Typ. A period therefore shows up as two bare dates,
            // and nothing marks which is the start and which is the end.
            foreach (ValbevoDataTransferRequestDay day in Days)
                result = result + day.Date.Value.ToString("yyyy-MM-dd") + "; ";
            if (Overview)
                result += "Overview; ";
            if (EventsAndFaults)
                result += "Events and faults; ";
            if (DetailedSpeed)
                result += "Detailed speed; ";
            if (TechnicalData)
                result += "Technical data; ";
            if (CardSlot1)
                result += "Card slot 1; ";
            if (CardSlot2)
                result += "Card slot 2; ";
            return result;
        }

        /// <summary>
        /// Reads parameter entries until the stream reaches the position it had on entry plus
        /// length. Flags are only ever set and days are only ever appended, so loading into an
        /// object that already holds data merges the two sets of data.
        /// </summary>
        public void LoadFromStream(Stream stream, int length)
        {
            // The end position is fixed before anything is read. The loop condition therefore
            // measures progress against the bytes already consumed, not against a count of
            // entries.
            long end = stream.Position + length;
            while (stream.Position < end)
            {
                // Every entry starts with a tag byte and a length byte. For tags 1, 3, 4 and 5
                // only these two bytes are read, and that matches the zero length SaveToStream
                // writes for them.
                dtDigitachUtils.dtReadByte(stream, out byte parameter);
                dtDigitachUtils.dtReadByte(stream, out byte parameterLength);
                if (parameter == 1)
                    Overview = true;
                else if (parameter == 2)
                {
                    // Each day entry accounts for 5 bytes of the length, the same factor
                    // SaveToStream uses. A length of 10 reads two days, and a length of 0 reads
                    // none. Integer division drops any remainder.
                    for (int i = 0; i < parameterLength / 5; i++)
                    {
                        ValbevoDataTransferRequestDay day = new ValbevoDataTransferRequestDay();
                        day.LoadFromStream(stream);
                        Days.Add(day);
                    }
                }
                else if (parameter == 3)
                    EventsAndFaults = true;
                else if (parameter == 4)
                    DetailedSpeed = true;
                else if (parameter == 5)
                    TechnicalData = true;
                else if (parameter == 6)
                {
                    // The slot byte is read here, inside tag 6. A value such as 0 or 3 throws
                    // before either flag is changed.
                    dtDigitachUtils.dtReadByte(stream, out byte slot);
                    if (slot != 1 && slot != 2)
                        throw (new Exception("Invalid card slot in data transfer request"));
                    if (slot == 1)
                        CardSlot1 = true;
                    if (slot == 2)
                        CardSlot2 = true;
                }
                else
                    throw (new Exception("Unknown data transfer request parameter: " + parameter.ToString("X2")));
            }
        }

        /// <summary>
        /// Writes the entries in a fixed order: tag 1, tag 2 with all days, tags 3, 4 and 5, then a
        /// tag 6 entry for each selected slot. The output order does not depend on the order in
        /// which a loaded request listed them.
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            if (Overview)
            {
                dtDigitachUtils.dtByteToStream(stream, 1);
                dtDigitachUtils.dtByteToStream(stream, 0);
            }
            if (Days.Count > 0)
            {
                dtDigitachUtils.dtByteToStream(stream, 2);
                // The length byte is Days.Count times 5 cast to byte, so only the low 8 bits are
                // kept. Up to 51 days fit (255). With 52 days, 260 is written as 4 while all 52
                // days still follow.
                dtDigitachUtils.dtByteToStream(stream, (byte)(Days.Count * 5));
                foreach (ValbevoDataTransferRequestDay day in Days)
                    day.SaveToStream(stream);
            }
            if (EventsAndFaults)
            {
                dtDigitachUtils.dtByteToStream(stream, 3);
                dtDigitachUtils.dtByteToStream(stream, 0);
            }
            if (DetailedSpeed)
            {
                dtDigitachUtils.dtByteToStream(stream, 4);
                dtDigitachUtils.dtByteToStream(stream, 0);
            }
            if (TechnicalData)
            {
                dtDigitachUtils.dtByteToStream(stream, 5);
                dtDigitachUtils.dtByteToStream(stream, 0);
            }
            // A separate tag 6 entry with length 1 is written for each slot. With both slots set,
            // the output ends in 06 01 01 06 01 02.
            if (CardSlot1)
            {
                dtDigitachUtils.dtByteToStream(stream, 6);
                dtDigitachUtils.dtByteToStream(stream, 1);
                dtDigitachUtils.dtByteToStream(stream, 1);
            }
            if (CardSlot2)
            {
                dtDigitachUtils.dtByteToStream(stream, 6);
                dtDigitachUtils.dtByteToStream(stream, 1);
                dtDigitachUtils.dtByteToStream(stream, 2);
            }
        }

        /// <summary>
        /// Serializes the request into a new MemoryStream and returns its contents. For example, a
        /// request with only Overview and CardSlot1 set gives the five bytes 01 00 06 01 01.
        /// </summary>
        public byte[] GetBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                SaveToStream(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Typ 2 marks the period start. DateTime.MinValue, not ValbevoTimeReal.MinValue, means no
        /// start is set.
        /// </summary>
        public DateTime GetPeriodStart()
        {
            // The first day with Typ 2 wins. SetPeriodStart keeps a single such entry, but
            // LoadFromStream can add several, and any after the first are ignored here.
            foreach (ValbevoDataTransferRequestDay day in Days)
            {
                if (day.Typ == 2)
                    return day.Date.Value;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the date of the first day entry with Typ 3, or DateTime.MinValue when none
        /// exists. It mirrors GetPeriodStart, so a caller can tell a missing end from a real date
        /// in the same way.
        /// </summary>
        public DateTime GetPeriodEnd()
        {
            foreach (ValbevoDataTransferRequestDay day in Days)
            {
                if (day.Typ == 3)
                    return day.Date.Value;
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Adds a single-day entry with Typ 1 unless one with exactly the same DateTime already
        /// exists. This keeps repeated calls for the same day from producing duplicate entries.
        /// </summary>
        public void SetDay(DateTime day)
        {
            foreach (ValbevoDataTransferRequestDay item in Days)
            {
                // The comparison is plain DateTime equality, so the time of day counts. Midnight
                // and noon of the same calendar day are treated as two different entries.
                if (item.Typ == 1 && item.Date.Value == day)
                    return;
            }
            ValbevoDataTransferRequestDay newDay = new ValbevoDataTransferRequestDay();
            newDay.Typ = 1;
            newDay.Date.Value = day;
            Days.Add(newDay);
        }

        /// <summary>
        /// Overwrites the date of the first Typ 2 entry, or appends a new one. With this path
        /// alone, at most one start entry exists.
        /// </summary>
        public void SetPeriodStart(DateTime day)
        {
            foreach (ValbevoDataTransferRequestDay item in Days)
            {
                if (item.Typ == 2)
                {
                    item.Date.Value = day;
                    return;
                }
            }
            ValbevoDataTransferRequestDay newDay = new ValbevoDataTransferRequestDay();
            newDay.Typ = 2;
            newDay.Date.Value = day;
            Days.Add(newDay);
        }

        /// <summary>
        /// Same update-or-append rule as SetPeriodStart, applied to the Typ 3 entry.
        /// </summary>
        public void SetPeriodEnd(DateTime day)
        {
            foreach (ValbevoDataTransferRequestDay item in Days)
            {
                if (item.Typ == 3)
                {
                    item.Date.Value = day;
                    return;
                }
            }
            ValbevoDataTransferRequestDay newDay = new ValbevoDataTransferRequestDay();
            newDay.Typ = 3;
            newDay.Date.Value = day;
            Days.Add(newDay);
        }

        /// <summary>
        /// Sets the period to one whole month. Year Y and month 12 give a start on the first of
        /// December Y and an end on the first of January Y+1. AddMonths carries the year over.
        /// </summary>
        public void SetPeriod(int year, int month)
        {
            // A month outside 1 to 12, or a year outside the DateTime range, makes the DateTime
            // constructor throw before either entry is touched.
            DateTime start = new DateTime(year, month, 1);
            DateTime end = start.AddMonths(1);
            SetPeriodStart(start);
            SetPeriodEnd(end);
        }

        /// <summary>
        /// Takes the year and month packed as year times 100 plus month. A value of Y*100+7 splits
        /// into year Y and month 7.
        /// </summary>
        public void SetPeriod(int yearmonth)
        {
            int year = yearmonth / 100;
            int month = yearmonth % 100;
            SetPeriod(year, month);
        }

        /// <summary>
        /// The start is the first day of the starting month. The end is the first day of the month
        /// after the ending month, so both named months are covered in full. No check makes the
        /// start come before the end.
        /// </summary>
        public void SetPeriodRange(int yearStart, int monthStart, int yearEnd, int monthEnd)
        {
            DateTime start = new DateTime(yearStart, monthStart, 1);
            // AddMonths(1) moves past the last month. An ending month of 12 in year Y gives an end
            // on the first of January Y+1.
            DateTime end = new DateTime(yearEnd, monthEnd, 1).AddMonths(1);
            SetPeriodStart(start);
            SetPeriodEnd(end);
        }

        /// <summary>
        /// Unpacks both year-month values with the same division and remainder as SetPeriod(int),
        /// then delegates to the four-argument overload.
        /// </summary>
        public void SetPeriodRange(int yearMonthStart, int yearMonthEnd)
        {
            int yearStart = yearMonthStart / 100;
            int monthStart = yearMonthStart % 100;
            int yearEnd = yearMonthEnd / 100;
            int monthEnd = yearMonthEnd % 100;
            SetPeriodRange(yearStart, monthStart, yearEnd, monthEnd);
        }
    }

    /// <summary>
    /// Holds a two-byte value read verbatim from the stream, with no interpretation other than its
    /// hexadecimal display.
    /// </summary>
    public class ValbevoDownloadInterfaceVersion
    {
        /// <summary>
        /// This initial array is replaced by whatever array dtReadBytes returns through its out
        /// parameter.
        /// </summary>
        private byte[] accDataBuffer = new byte[2];
        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadBytes(stream, out accDataBuffer, 2);
        }
        /// <summary>
        /// Renders the two stored bytes through the ToHexString extension. It does not parse the
        /// bytes into a number.
        /// </summary>
        public override string ToString()
        {
            return accDataBuffer.ToHexString();
        }
    }

    /// <summary>
    /// Holds a vehicle identification number read as a fixed block of 17 bytes and turned into
    /// text.
    /// </summary>
    public class ValbevoVehicleIdentificationNumber : ValbevoRecordArrayItem
    {
        /// <summary>
        /// 2.175.Vehicle Identification Number
        /// VIN is a worldwide unique id for vehicle and transmission units in ITS systems
        /// Value	The VIN in coded in ASCII
        /// </summary>
        public string Value = string.Empty;

        /// <summary>
        /// Always reads 17 bytes and converts them with dtStringFromArray without a code page
        /// argument. The size parameter is not used to choose the length.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = 17)
        {
            dtDigitachUtils.dtReadBytes(stream, out byte[] data, 17);
            Value = dtDigitachUtils.dtStringFromArray(data);
        }

        public override string ToString()
        {
            return Value;
        }

    }

    /// <summary>
    /// Holds a one-byte nation code. The three text methods translate it through constant tables: a
    /// tacho code, a state code and a localized name.
    /// </summary>
    public class ValbevoNationNumeric
    {
        public byte Value = 0;
        public void Assign(ValbevoNationNumeric o)
        {
            Value = o.Value;
        }
        /// <summary>
        /// Reads exactly one byte straight into Value. SaveToStream writes that single byte back,
        /// so the two round-trip.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }
        public void SaveToStream(Stream stream)
        {
            byte[] bytes = { Value };
            dtDigitachUtils.dtWriteBytes(stream, bytes, 1);
        }
        /// <summary>
        /// Maps the byte to its tacho code text. Because C# case labels must be distinct constants,
        /// each byte matches at most one case.
        /// </summary>
        public string ToTachoCode()
        {
            switch (Value)
            {
                case dtConstants.NationNumeric0A: return dtConstants.NationNumericTextTachoCode0A;
                case dtConstants.NationNumeric00: return dtConstants.NationNumericTextTachoCode00;
                case dtConstants.NationNumeric01: return dtConstants.NationNumericTextTachoCode01;
                case dtConstants.NationNumeric02: return dtConstants.NationNumericTextTachoCode02;
                case dtConstants.NationNumeric03: return dtConstants.NationNumericTextTachoCode03;
                case dtConstants.NationNumeric04: return dtConstants.NationNumericTextTachoCode04;
                case dtConstants.NationNumeric05: return dtConstants.NationNumericTextTachoCode05;
                case dtConstants.NationNumeric06: return dtConstants.NationNumericTextTachoCode06;
                case dtConstants.NationNumeric07: return dtConstants.NationNumericTextTachoCode07;
                case dtConstants.NationNumeric08: return dtConstants.NationNumericTextTachoCode08;
                case dtConstants.NationNumeric09: return dtConstants.NationNumericTextTachoCode09;
                case dtConstants.NationNumeric20: return dtConstants.NationNumericTextTachoCode20;
                case dtConstants.NationNumeric0B: return dtConstants.NationNumericTextTachoCode0B;
                case dtConstants.NationNumeric0C: return dtConstants.NationNumericTextTachoCode0C;
                case dtConstants.NationNumeric0D: return dtConstants.NationNumericTextTachoCode0D;
                case dtConstants.NationNumeric0E: return dtConstants.NationNumericTextTachoCode0E;
                case dtConstants.NationNumeric0F: return dtConstants.NationNumericTextTachoCode0F;
                case dtConstants.NationNumeric10: return dtConstants.NationNumericTextTachoCode10;
                case dtConstants.NationNumeric11: return dtConstants.NationNumericTextTachoCode11;
                case dtConstants.NationNumeric12: return dtConstants.NationNumericTextTachoCode12;
                case dtConstants.NationNumeric13: return dtConstants.NationNumericTextTachoCode13;
                case dtConstants.NationNumeric14: return dtConstants.NationNumericTextTachoCode14;
                case dtConstants.NationNumeric15: return dtConstants.NationNumericTextTachoCode15;
                case dtConstants.NationNumeric16: return dtConstants.NationNumericTextTachoCode16;
                case dtConstants.NationNumeric17: return dtConstants.NationNumericTextTachoCode17;
                case dtConstants.NationNumeric18: return dtConstants.NationNumericTextTachoCode18;
                case dtConstants.NationNumeric19: return dtConstants.NationNumericTextTachoCode19;
                case dtConstants.NationNumeric1A: return dtConstants.NationNumericTextTachoCode1A;
                case dtConstants.NationNumeric1B: return dtConstants.NationNumericTextTachoCode1B;
                case dtConstants.NationNumeric1C: return dtConstants.NationNumericTextTachoCode1C;
                case dtConstants.NationNumeric1D: return dtConstants.NationNumericTextTachoCode1D;
                case dtConstants.NationNumeric1E: return dtConstants.NationNumericTextTachoCode1E;
                case dtConstants.NationNumeric21: return dtConstants.NationNumericTextTachoCode21;
                case dtConstants.NationNumeric22: return dtConstants.NationNumericTextTachoCode22;
                case dtConstants.NationNumeric23: return dtConstants.NationNumericTextTachoCode23;
                case dtConstants.NationNumeric24: return dtConstants.NationNumericTextTachoCode24;
                case dtConstants.NationNumeric25: return dtConstants.NationNumericTextTachoCode25;
                case dtConstants.NationNumeric26: return dtConstants.NationNumericTextTachoCode26;
                case dtConstants.NationNumeric1F: return dtConstants.NationNumericTextTachoCode1F;
                case dtConstants.NationNumeric27: return dtConstants.NationNumericTextTachoCode27;
                case dtConstants.NationNumeric2A: return dtConstants.NationNumericTextTachoCode2A;
                case dtConstants.NationNumeric28: return dtConstants.NationNumericTextTachoCode28;
                case dtConstants.NationNumeric29: return dtConstants.NationNumericTextTachoCode29;
                case dtConstants.NationNumeric2B: return dtConstants.NationNumericTextTachoCode2B;
                case dtConstants.NationNumeric2C: return dtConstants.NationNumericTextTachoCode2C;
                case dtConstants.NationNumeric2D: return dtConstants.NationNumericTextTachoCode2D;
                case dtConstants.NationNumeric2E: return dtConstants.NationNumericTextTachoCode2E;
                case dtConstants.NationNumeric2F: return dtConstants.NationNumericTextTachoCode2F;
                case dtConstants.NationNumeric38: return dtConstants.NationNumericTextTachoCode38;
                case dtConstants.NationNumeric30: return dtConstants.NationNumericTextTachoCode30;
                case dtConstants.NationNumeric31: return dtConstants.NationNumericTextTachoCode31;
                case dtConstants.NationNumeric35: return dtConstants.NationNumericTextTachoCode35;
                case dtConstants.NationNumeric37: return dtConstants.NationNumericTextTachoCode37;
                case dtConstants.NationNumeric32: return dtConstants.NationNumericTextTachoCode32;
                case dtConstants.NationNumeric33: return dtConstants.NationNumericTextTachoCode33;
                case dtConstants.NationNumeric34: return dtConstants.NationNumericTextTachoCode34;
                case dtConstants.NationNumeric36: return dtConstants.NationNumericTextTachoCode36;
            }
            // Bytes without a case here fall through to the unknown text. This includes the FD, FE
            // and FF values that ToString does name.
            return dtConstants.NationNumericTextUnknown;
        }

        /// <summary>
        /// Same set of cases as ToTachoCode, but returns the state code text for each byte.
        /// Unlisted bytes give the same unknown text.
        /// </summary>
        public string ToStateCode()
        {
            switch (Value)
            {
                case dtConstants.NationNumeric0A: return dtConstants.NationNumericTextStateCode0A;
                case dtConstants.NationNumeric00: return dtConstants.NationNumericTextStateCode00;
                case dtConstants.NationNumeric01: return dtConstants.NationNumericTextStateCode01;
                case dtConstants.NationNumeric02: return dtConstants.NationNumericTextStateCode02;
                case dtConstants.NationNumeric03: return dtConstants.NationNumericTextStateCode03;
                case dtConstants.NationNumeric04: return dtConstants.NationNumericTextStateCode04;
                case dtConstants.NationNumeric05: return dtConstants.NationNumericTextStateCode05;
                case dtConstants.NationNumeric06: return dtConstants.NationNumericTextStateCode06;
                case dtConstants.NationNumeric07: return dtConstants.NationNumericTextStateCode07;
                case dtConstants.NationNumeric08: return dtConstants.NationNumericTextStateCode08;
                case dtConstants.NationNumeric09: return dtConstants.NationNumericTextStateCode09;
                case dtConstants.NationNumeric20: return dtConstants.NationNumericTextStateCode20;
                case dtConstants.NationNumeric0B: return dtConstants.NationNumericTextStateCode0B;
                case dtConstants.NationNumeric0C: return dtConstants.NationNumericTextStateCode0C;
                case dtConstants.NationNumeric0D: return dtConstants.NationNumericTextStateCode0D;
                case dtConstants.NationNumeric0E: return dtConstants.NationNumericTextStateCode0E;
                case dtConstants.NationNumeric0F: return dtConstants.NationNumericTextStateCode0F;
                case dtConstants.NationNumeric10: return dtConstants.NationNumericTextStateCode10;
                case dtConstants.NationNumeric11: return dtConstants.NationNumericTextStateCode11;
                case dtConstants.NationNumeric12: return dtConstants.NationNumericTextStateCode12;
                case dtConstants.NationNumeric13: return dtConstants.NationNumericTextStateCode13;
                case dtConstants.NationNumeric14: return dtConstants.NationNumericTextStateCode14;
                case dtConstants.NationNumeric15: return dtConstants.NationNumericTextStateCode15;
                case dtConstants.NationNumeric16: return dtConstants.NationNumericTextStateCode16;
                case dtConstants.NationNumeric17: return dtConstants.NationNumericTextStateCode17;
                case dtConstants.NationNumeric18: return dtConstants.NationNumericTextStateCode18;
                case dtConstants.NationNumeric19: return dtConstants.NationNumericTextStateCode19;
                case dtConstants.NationNumeric1A: return dtConstants.NationNumericTextStateCode1A;
                case dtConstants.NationNumeric1B: return dtConstants.NationNumericTextStateCode1B;
                case dtConstants.NationNumeric1C: return dtConstants.NationNumericTextStateCode1C;
                case dtConstants.NationNumeric1D: return dtConstants.NationNumericTextStateCode1D;
                case dtConstants.NationNumeric1E: return dtConstants.NationNumericTextStateCode1E;
                case dtConstants.NationNumeric21: return dtConstants.NationNumericTextStateCode21;
                case dtConstants.NationNumeric22: return dtConstants.NationNumericTextStateCode22;
                case dtConstants.NationNumeric23: return dtConstants.NationNumericTextStateCode23;
                case dtConstants.NationNumeric24: return dtConstants.NationNumericTextStateCode24;
                case dtConstants.NationNumeric25: return dtConstants.NationNumericTextStateCode25;
                case dtConstants.NationNumeric26: return dtConstants.NationNumericTextStateCode26;
                case dtConstants.NationNumeric1F: return dtConstants.NationNumericTextStateCode1F;
                case dtConstants.NationNumeric27: return dtConstants.NationNumericTextStateCode27;
                case dtConstants.NationNumeric2A: return dtConstants.NationNumericTextStateCode2A;
                case dtConstants.NationNumeric28: return dtConstants.NationNumericTextStateCode28;
                case dtConstants.NationNumeric29: return dtConstants.NationNumericTextStateCode29;
                case dtConstants.NationNumeric2B: return dtConstants.NationNumericTextStateCode2B;
                case dtConstants.NationNumeric2C: return dtConstants.NationNumericTextStateCode2C;
                case dtConstants.NationNumeric2D: return dtConstants.NationNumericTextStateCode2D;
                case dtConstants.NationNumeric2E: return dtConstants.NationNumericTextStateCode2E;
                case dtConstants.NationNumeric2F: return dtConstants.NationNumericTextStateCode2F;
                case dtConstants.NationNumeric38: return dtConstants.NationNumericTextStateCode38;
                case dtConstants.NationNumeric30: return dtConstants.NationNumericTextStateCode30;
                case dtConstants.NationNumeric31: return dtConstants.NationNumericTextStateCode31;
                case dtConstants.NationNumeric35: return dtConstants.NationNumericTextStateCode35;
                case dtConstants.NationNumeric37: return dtConstants.NationNumericTextStateCode37;
                case dtConstants.NationNumeric32: return dtConstants.NationNumericTextStateCode32;
                case dtConstants.NationNumeric33: return dtConstants.NationNumericTextStateCode33;
                case dtConstants.NationNumeric34: return dtConstants.NationNumericTextStateCode34;
                case dtConstants.NationNumeric36: return dtConstants.NationNumericTextStateCode36;
            }
            return dtConstants.NationNumericTextUnknown;
        }

        /// <summary>
        /// Returns the localized name of the nation. Unlike the two code lookups, it also has cases
        /// for the FD, FE and FF constants, and anything else gives NationNumericXX.
        /// </summary>
        public override string ToString()
        {
            string result;
            switch (Value)
            {
                case dtConstants.NationNumeric00: result = dtDigitachClassesLNG.NationNumeric00; break;
                case dtConstants.NationNumeric01: result = dtDigitachClassesLNG.NationNumeric01; break;
                case dtConstants.NationNumeric02: result = dtDigitachClassesLNG.NationNumeric02; break;
                case dtConstants.NationNumeric03: result = dtDigitachClassesLNG.NationNumeric03; break;
                case dtConstants.NationNumeric04: result = dtDigitachClassesLNG.NationNumeric04; break;
                case dtConstants.NationNumeric05: result = dtDigitachClassesLNG.NationNumeric05; break;
                case dtConstants.NationNumeric06: result = dtDigitachClassesLNG.NationNumeric06; break;
                case dtConstants.NationNumeric07: result = dtDigitachClassesLNG.NationNumeric07; break;
                case dtConstants.NationNumeric08: result = dtDigitachClassesLNG.NationNumeric08; break;
                case dtConstants.NationNumeric09: result = dtDigitachClassesLNG.NationNumeric09; break;
                case dtConstants.NationNumeric0A: result = dtDigitachClassesLNG.NationNumeric0A; break;
                case dtConstants.NationNumeric0B: result = dtDigitachClassesLNG.NationNumeric0B; break;
                case dtConstants.NationNumeric0C: result = dtDigitachClassesLNG.NationNumeric0C; break;
                case dtConstants.NationNumeric0D: result = dtDigitachClassesLNG.NationNumeric0D; break;
                case dtConstants.NationNumeric0E: result = dtDigitachClassesLNG.NationNumeric0E; break;
                case dtConstants.NationNumeric0F: result = dtDigitachClassesLNG.NationNumeric0F; break;
                case dtConstants.NationNumeric10: result = dtDigitachClassesLNG.NationNumeric10; break;
                case dtConstants.NationNumeric11: result = dtDigitachClassesLNG.NationNumeric11; break;
                case dtConstants.NationNumeric12: result = dtDigitachClassesLNG.NationNumeric12; break;
                case dtConstants.NationNumeric13: result = dtDigitachClassesLNG.NationNumeric13; break;
                case dtConstants.NationNumeric14: result = dtDigitachClassesLNG.NationNumeric14; break;
                case dtConstants.NationNumeric15: result = dtDigitachClassesLNG.NationNumeric15; break;
                case dtConstants.NationNumeric16: result = dtDigitachClassesLNG.NationNumeric16; break;
                case dtConstants.NationNumeric17: result = dtDigitachClassesLNG.NationNumeric17; break;
                case dtConstants.NationNumeric18: result = dtDigitachClassesLNG.NationNumeric18; break;
                case dtConstants.NationNumeric19: result = dtDigitachClassesLNG.NationNumeric19; break;
                case dtConstants.NationNumeric1A: result = dtDigitachClassesLNG.NationNumeric1A; break;
                case dtConstants.NationNumeric1B: result = dtDigitachClassesLNG.NationNumeric1B; break;
                case dtConstants.NationNumeric1C: result = dtDigitachClassesLNG.NationNumeric1C; break;
                case dtConstants.NationNumeric1D: result = dtDigitachClassesLNG.NationNumeric1D; break;
                case dtConstants.NationNumeric1E: result = dtDigitachClassesLNG.NationNumeric1E; break;
                case dtConstants.NationNumeric1F: result = dtDigitachClassesLNG.NationNumeric1F; break;
                case dtConstants.NationNumeric20: result = dtDigitachClassesLNG.NationNumeric20; break;
                case dtConstants.NationNumeric21: result = dtDigitachClassesLNG.NationNumeric21; break;
                case dtConstants.NationNumeric22: result = dtDigitachClassesLNG.NationNumeric22; break;
                case dtConstants.NationNumeric23: result = dtDigitachClassesLNG.NationNumeric23; break;
                case dtConstants.NationNumeric24: result = dtDigitachClassesLNG.NationNumeric24; break;
                case dtConstants.NationNumeric25: result = dtDigitachClassesLNG.NationNumeric25; break;
                case dtConstants.NationNumeric26: result = dtDigitachClassesLNG.NationNumeric26; break;
                case dtConstants.NationNumeric27: result = dtDigitachClassesLNG.NationNumeric27; break;
                case dtConstants.NationNumeric28: result = dtDigitachClassesLNG.NationNumeric28; break;
                case dtConstants.NationNumeric29: result = dtDigitachClassesLNG.NationNumeric29; break;
                case dtConstants.NationNumeric2A: result = dtDigitachClassesLNG.NationNumeric2A; break;
                case dtConstants.NationNumeric2B: result = dtDigitachClassesLNG.NationNumeric2B; break;
                case dtConstants.NationNumeric2C: result = dtDigitachClassesLNG.NationNumeric2C; break;
                case dtConstants.NationNumeric2D: result = dtDigitachClassesLNG.NationNumeric2D; break;
                case dtConstants.NationNumeric2E: result = dtDigitachClassesLNG.NationNumeric2E; break;
                case dtConstants.NationNumeric2F: result = dtDigitachClassesLNG.NationNumeric2F; break;
                case dtConstants.NationNumeric30: result = dtDigitachClassesLNG.NationNumeric30; break;
                case dtConstants.NationNumeric31: result = dtDigitachClassesLNG.NationNumeric31; break;
                case dtConstants.NationNumeric32: result = dtDigitachClassesLNG.NationNumeric32; break;
                case dtConstants.NationNumeric33: result = dtDigitachClassesLNG.NationNumeric33; break;
                case dtConstants.NationNumeric34: result = dtDigitachClassesLNG.NationNumeric34; break;
                case dtConstants.NationNumeric35: result = dtDigitachClassesLNG.NationNumeric35; break;
                case dtConstants.NationNumeric36: result = dtDigitachClassesLNG.NationNumeric36; break;
                case dtConstants.NationNumeric37: result = dtDigitachClassesLNG.NationNumeric37; break;
                case dtConstants.NationNumeric38: result = dtDigitachClassesLNG.NationNumeric38; break;
                case dtConstants.NationNumericFD: result = dtDigitachClassesLNG.NationNumericFD; break;
                case dtConstants.NationNumericFE: result = dtDigitachClassesLNG.NationNumericFE; break;
                case dtConstants.NationNumericFF: result = dtDigitachClassesLNG.NationNumericFF; break;
                default: result = dtDigitachClassesLNG.NationNumericXX; break;
            }
            return result;
        }
    }

    /// <summary>
    /// This uses the same one-byte layout and text lookups as ValbevoNationNumeric.
    /// </summary>
    public class ValbevoVehicleRegistrationNation : ValbevoNationNumeric
    {

    }


    /// <summary>
    /// Holds the one-byte code page that ValbevoVehicleRegistrationNumber reads ahead of its text
    /// and uses to decode it.
    /// </summary>
    public class ValbevoCodePage
    {
        public byte Value = 0;
        public void Assign(ValbevoCodePage o)
        {
            Value = o.Value;
        }
        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }
    }

    /// <summary>
    /// Holds a registration number stored as one code page byte followed by 13 bytes of text, 14
    /// bytes in all.
    /// </summary>
    public class ValbevoVehicleRegistrationNumber : ValbevoRecordArrayItem
    {
        public ValbevoCodePage CodePage = new ValbevoCodePage();
        public string Value = string.Empty;
        public void Assign(ValbevoVehicleRegistrationNumber o)
        {
            CodePage.Assign(o.CodePage);
            Value = o.Value;
        }
        /// <summary>
        /// The code page has to be loaded first, because its Value decides how the following 13
        /// bytes are decoded.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = 14)
        {
            CodePage.LoadFromStream(stream);
            byte[] codedValue;
            dtDigitachUtils.dtReadBytes(stream, out codedValue, 13);
            string decodedValue = dtDigitachUtils.dtStringFromArray(codedValue, CodePage.Value);
            // Value is cleared before the loop appends characters, so loading the same object
            // twice does not add the new text after the old.
            Value = string.Empty;
            for (int i = 0; i < decodedValue.Length; i++)
            {
                // Every '?' and every space is dropped, including ones inside the text. Decoded
                // text "AB 12?" becomes "AB12".
                if (decodedValue[i] != '?' && decodedValue[i] != ' ')
                    Value += decodedValue[i];
            }
        }
        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// Holds a nation byte followed by a 14-byte registration number, read back to back for 15
    /// bytes in all.
    /// </summary>
    public class ValbevoVehicleRegistrationIdentification : ValbevoRecordArrayItem
    {
        /// <summary>
        /// Registration Nation
        /// </summary>
        [bbTreezProperty]
        public ValbevoNationNumeric VehicleRegistrationNation = new ValbevoNationNumeric();

        /// <summary>
        /// Registration Number
        /// </summary>

        [bbTreezProperty]
        public ValbevoVehicleRegistrationNumber VehicleRegistrationNumber = new ValbevoVehicleRegistrationNumber();

        /// <summary>
        /// Copies into the member objects this instance already owns, so references that others
        /// hold to VehicleRegistrationNation or VehicleRegistrationNumber stay valid.
        /// </summary>
        public void Assign(ValbevoVehicleRegistrationIdentification o)
        {
            VehicleRegistrationNation.Assign(o.VehicleRegistrationNation);
            VehicleRegistrationNumber.Assign(o.VehicleRegistrationNumber);
        }

        /// <summary>
        /// The nation is read before the number because that is their order in the stream. The
        /// number is given its 14-byte size explicitly.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = 15)
        {
            VehicleRegistrationNation.LoadFromStream(stream);
            VehicleRegistrationNumber.LoadFromStream(stream, 14);
        }
    }

    /// <summary>
    /// Holds a timestamp stored as a 4-byte big-endian count of seconds after dt_lang.dtTimeBase,
    /// with static bounds used for validity checks.
    /// </summary>
    public class ValbevoTimeReal : ValbevoRecordArrayItem
    {
        public DateTime Value = MinValue;
        public void Assign(ValbevoTimeReal o)
        {
            Value = o.Value;
        }
        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// This date is both the default Value and the exclusive lower bound of IsValid, so a
        /// ValbevoTimeReal that was never loaded reports IsValid as false.
        /// </summary>
        public static DateTime MinValue = new DateTime(1976, 3, 11);
        /// <summary>
        /// Exclusive upper bound of IsValid. A Value equal to MaxValue is reported as invalid.
        /// </summary>
        public static DateTime MaxValue = new DateTime(2100, 1, 1);
        /// <summary>
        /// Both comparisons are strict. Only dates after MinValue and before MaxValue count as
        /// valid.
        /// </summary>
        public bool IsValid
        {
            get { return (Value > MinValue) && (Value < MaxValue); }
        }
        /// <summary>
        /// The four bytes arrive most significant first. B3 is the high byte and B0 the low byte.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = 4)
        {
            dtDigitachUtils.dtReadByte(stream, out byte B3);
            dtDigitachUtils.dtReadByte(stream, out byte B2);
            dtDigitachUtils.dtReadByte(stream, out byte B1);
            dtDigitachUtils.dtReadByte(stream, out byte B0);
            // B3 << 24 is an int, so a high byte of 0x80 or more gives a negative number. The
            // unchecked cast to uint turns it back into the intended large positive count. Bytes
            // 00 00 01 00 give 256.
            uint TimeReal = unchecked((uint)(B3 << 24 | B2 << 16 | B1 << 8 | B0));
            // The result is dtTimeBase plus that many seconds. Bytes 00 00 01 00 give a time 4
            // minutes 16 seconds after the base.
            Value = dt_lang.dtTimeBase.AddSeconds(TimeReal);
        }

        /// <summary>
        /// Writes the same 4 bytes that SaveToBytes produces, so LoadFromStream can read back what
        /// was saved.
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            byte[] result = SaveToBytes();
            dtDigitachUtils.dtWriteBytes(stream, result, result.Length);
        }

        /// <summary>
        /// Converts a DateTime to whole seconds after dtTimeBase. The cast to uint drops any
        /// fraction, so a value 10.9 seconds after the base is stored as 10.
        /// </summary>
        public static byte[] SaveToBytes(DateTime value)
        {
            TimeSpan span = value.Subtract(dt_lang.dtTimeBase);
            byte[] result = BitConverter.GetBytes((uint)span.TotalSeconds);
            // BitConverter gives the bytes in machine order. Reversing them on little-endian
            // machines yields the big-endian order that LoadFromStream expects.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(result);
            return result;
        }

        /// <summary>
        /// Encodes the instance's own Value through the static overload, so both paths produce
        /// identical bytes.
        /// </summary>
        public byte[] SaveToBytes()
        {
            return SaveToBytes(Value);
        }
    }

    /// <summary>
    /// This uses the same 4-byte encoding as ValbevoTimeReal.
    /// </summary>
    public class ValbevoCurrentDateTime : ValbevoTimeReal
    {
        // the time when the signature is calculated;
    }

    /// <summary>
    /// Holds two consecutive timestamps, the earliest and latest downloadable times, read in that
    /// order.
    /// </summary>
    public class ValbevoVuDownloadablePeriod : ValbevoRecordArrayItem
    {
        [bbTreezProperty]
        public ValbevoTimeReal MinDownloadableTime = new ValbevoTimeReal(); // earliest timestamp for activity data that can be downloaded
        [bbTreezProperty]
        public ValbevoTimeReal MaxDownloadableTime = new ValbevoTimeReal();  // latest timestamp for activity data that can be downloaded

        /// <summary>
        /// Reads the minimum and then the maximum, 4 bytes each, so the two times take 8 bytes of
        /// the stream.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = 16)
        {
            MinDownloadableTime.LoadFromStream(stream);
            MaxDownloadableTime.LoadFromStream(stream);
        }

        /// <summary>
        /// Returns a fixed label from dtConstants. The two times do not appear in it.
        /// </summary>
        public override string ToString()
        {
            return dtConstants.TextDownloadablePeriod;
        }
    }

    /// <summary>
    /// Decodes one status byte that describes both card slots: the low nibble is SlotRidic and the
    /// high nibble is SlotDruhyRidic.
    /// </summary>
    public class ValbevoCardSlotsStatus : ValbevoRecordArrayItem
    {
        /// <summary>
        /// Until LoadFromStream runs, both fields hold the enum's default value.
        /// </summary>
        public ValbevoCardSlotsStatusValue SlotRidic;
        public ValbevoCardSlotsStatusValue SlotDruhyRidic;

        /// <summary>
        /// Turns one slot value into localized text. Enum values other than the five listed give
        /// dtConstants.ERROR.
        /// </summary>
        public string ToString(ValbevoCardSlotsStatusValue slot)
        {
            string result;
            switch (slot)
            {
                case ValbevoCardSlotsStatusValue.dtcsNone: result = dtDigitachClassesLNG.dtcsNone; break;
                case ValbevoCardSlotsStatusValue.dtcsKartaRidice: result = dtDigitachClassesLNG.dtcsKartaRidice; break;
                case ValbevoCardSlotsStatusValue.dtcsDilenskaKarta: result = dtDigitachClassesLNG.dtcsDilenskaKarta; break;
                case ValbevoCardSlotsStatusValue.dtcsKontrolniKarta: result = dtDigitachClassesLNG.dtcsKontrolniKarta; break;
                case ValbevoCardSlotsStatusValue.dtcsPodnikovaKarta: result = dtDigitachClassesLNG.dtcsPodnikovaKarta; break;
                default: result = dtConstants.ERROR; break;
            }
            return result;
        }

        /// <summary>
        /// Joins the driver slot and co-driver slot labels with their slot texts, driver first,
        /// separated by " / ".
        /// </summary>
        public override string ToString()
        {
            return dtDigitachClassesLNG.driverslot + ": " + ToString(SlotRidic) + " / " + dtDigitachClassesLNG.codriverslot + ": " + ToString(SlotDruhyRidic);
        }

        /// <summary>
        /// Accepts only 0 to 4, mapped in the same order as the listed enum members. Any other
        /// value throws, so a nibble of 5 to 15 stops the whole load.
        /// </summary>
        public ValbevoCardSlotsStatusValue FromByte(byte value)
        {
            ValbevoCardSlotsStatusValue result;
            switch (value)
            {
                case 0: result = ValbevoCardSlotsStatusValue.dtcsNone; break;
                case 1: result = ValbevoCardSlotsStatusValue.dtcsKartaRidice; break;
                case 2: result = ValbevoCardSlotsStatusValue.dtcsDilenskaKarta; break;
                case 3: result = ValbevoCardSlotsStatusValue.dtcsKontrolniKarta; break;
                case 4: result = ValbevoCardSlotsStatusValue.dtcsPodnikovaKarta; break;
                default: throw (new Exception(dtConstants.exceptFromByte + value.ToString() + dtConstants.exceptCastingToDataVal));
            }
            return result;
        }

        /// <summary>
        /// Reads a single byte and splits it into two 4-bit values, one for each slot.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = 1)
        {
            dtDigitachUtils.dtReadByte(stream, out byte preRead);
            // Masking with 0x0F keeps the low nibble. A byte of 0x21 gives 1, which is
            // dtcsKartaRidice for the driver slot.
            byte prvniRidic = (byte)(preRead & 0xF);
            // Masking with 0xF0 and shifting right by 4 keeps the high nibble. The same 0x21 gives
            // 2, which is dtcsDilenskaKarta for the co-driver slot.
            byte druhyRidic = (byte)((preRead & 0xF0) >> 4);

            // The driver slot is decoded first. If it throws, SlotDruhyRidic keeps its earlier
            // value.
            SlotRidic = FromByte(prvniRidic);
            SlotDruhyRidic = FromByte(druhyRidic);
        }
    }

    /// <summary>
    /// Holds a one-byte equipment type, turned into an enum value, display text and a code page
    /// constant.
    /// </summary>
    public class ValbevoEquipmentType
    {
        public ValbevoEquipmentTypeValue Value;
        public void Assign(ValbevoEquipmentType o)
        {
            Value = o.Value;
        }
        /// <summary>
        /// Starts from dtConstants.ERROR, so any enum value without a case below returns that text.
        /// </summary>
        public override string ToString()
        {
            string result = dtConstants.ERROR;
            switch (Value)
            {
                case ValbevoEquipmentTypeValue.dtetReserved: result = dtDigitachClassesLNG.dtetReserved; break;
                case ValbevoEquipmentTypeValue.dtetDriverCard: result = dtDigitachClassesLNG.dtetDriverCard; break;
                case ValbevoEquipmentTypeValue.dtetWorkshopCard: result = dtDigitachClassesLNG.dtetWorkshopCard; break;
                case ValbevoEquipmentTypeValue.dtetControlCard: result = dtDigitachClassesLNG.dtetControlCard; break;
                case ValbevoEquipmentTypeValue.dtetCompanyCard: result = dtDigitachClassesLNG.dtetCompanyCard; break;
                case ValbevoEquipmentTypeValue.dtetManufactoringCard: result = dtDigitachClassesLNG.dtetManufactoringCard; break;
                case ValbevoEquipmentTypeValue.dtetVehicleUnit: result = dtDigitachClassesLNG.dtetVehicleUnit; break;
                case ValbevoEquipmentTypeValue.dtetMotionSensor: result = dtDigitachClassesLNG.dtetMotionSensor; break;
                case ValbevoEquipmentTypeValue.dtetGNSSFacility: result = dtDigitachClassesLNG.dtetGNSSFacility; break;
                case ValbevoEquipmentTypeValue.dtetRemoteCommunicationModule: result = dtDigitachClassesLNG.dtetRemoteCommunicationModule; break;
                case ValbevoEquipmentTypeValue.dtetITSInterfaceModule: result = dtDigitachClassesLNG.dtetITSInterfaceModule; break;
                case ValbevoEquipmentTypeValue.dtetPlaque: result = dtDigitachClassesLNG.dtetPlaque; break;
                case ValbevoEquipmentTypeValue.dtetM1N1Adapter: result = dtDigitachClassesLNG.dtetM1N1Adapter; break;
                case ValbevoEquipmentTypeValue.dtetEuropeanRootCA: result = dtDigitachClassesLNG.dtetEuropeanRootCA; break;
                case ValbevoEquipmentTypeValue.dtetMemberStateCA: result = dtDigitachClassesLNG.dtetMemberStateCA; break;
                case ValbevoEquipmentTypeValue.dtetExternalGNSSConnection: result = dtDigitachClassesLNG.dtetExternalGNSSConnection; break;
                case ValbevoEquipmentTypeValue.dtetUnused: result = dtDigitachClassesLNG.dtetUnused; break;
                case ValbevoEquipmentTypeValue.dtetDriverCardSign: result = dtDigitachClassesLNG.dtetDriverCardSign; break;
                case ValbevoEquipmentTypeValue.dtetWorkshopCardSign: result = dtDigitachClassesLNG.dtetWorkshopCardSign; break;
                case ValbevoEquipmentTypeValue.dtetVehicleUnitSign: result = dtDigitachClassesLNG.dtetVehicleUnitSign; break;
                case ValbevoEquipmentTypeValue.dtetRFU: result = dtDigitachClassesLNG.dtetRFU; break;
            }
            return result;
        }

        /// <summary>
        /// Bytes that Enum.IsDefined does not find among the enum's members become dtetRFU instead
        /// of throwing. This differs from how ValbevoCardSlotsStatus handles unknown values.
        /// </summary>
        public ValbevoEquipmentTypeValue FromByte(byte value)
        {
            ValbevoEquipmentTypeValue result = ValbevoEquipmentTypeValue.dtetRFU;
            if (Enum.IsDefined(typeof(ValbevoEquipmentTypeValue), value))
                result = (ValbevoEquipmentTypeValue)value;
            return result;
        }

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out byte valByte);
            Value = FromByte(valByte);
        }

        /// <summary>
        /// Picks a code page constant for the four card types. Every other equipment type,
        /// including vehicle units and sensors, gets DT_StringCodePageAll.
        /// </summary>
        public string StringCode
        {
            get
            {
                if (Value == ValbevoEquipmentTypeValue.dtetDriverCard)
                    return dtConstants.DT_StringCodePageDriver;
                else if (Value == ValbevoEquipmentTypeValue.dtetWorkshopCard)
                    return dtConstants.DT_StringCodePageWorkshop;
                else if (Value == ValbevoEquipmentTypeValue.dtetCompanyCard)
                    return dtConstants.DT_StringCodePageComponent;
                else if (Value == ValbevoEquipmentTypeValue.dtetControlCard)
                    return dtConstants.DT_StringCodePageControl;
                else
                    return dtConstants.DT_StringCodePageAll;
            }
        }
    }

    /// <summary>
    /// Holds a card replacement index kept as a single character.
    /// </summary>
    public class ValbevoCardReplacementIndex
    {
        public char Value;
        public void Assign(ValbevoCardReplacementIndex o)
        {
            Value = o.Value;
        }
        /// <summary>
        /// Reads one character through dtReadChar straight into Value.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadChar(stream, out Value);
        }
        /// <summary>
        /// Returns the stored character as a one-character string.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }

}
