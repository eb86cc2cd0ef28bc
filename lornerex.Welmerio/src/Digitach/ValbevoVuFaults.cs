/*
 * Parses fixed-layout binary records of VU faults, events, overspeeding, time adjustments and VU
 * identification from a Stream, and turns coded bytes into display text. Each record class has a
 * LoadFromStream that reads its fields in the order they are declared. It does this by calling
 * LoadFromStream on nested field objects or by calling the dtDigitachUtils read helpers. The
 * stream must therefore sit at the start of the record, and afterwards it sits just past it. The
 * *Data container classes read a one-byte count and then that many records. Most coded bytes are
 * stored raw and are only mapped to Czech labels in static bbL fields when ToString is called.
 */
using lornerex.App;
using lornerex.UI;
using System.Collections.Generic;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Wraps the one-byte event/fault type code. The high nibble selects a class label and the full
    /// byte selects a detail label.
    /// </summary>
    public class ValbevoEventFaultType
    {
        /// <summary>
        /// Raw code as read from the stream. It stays 0 until LoadFromStream runs, and 0 renders as
        /// the general-events class with the no-further-details label.
        /// </summary>
        public byte Value = 0;

        /// <summary>
        /// Consumes exactly one byte through the shared read helper.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }

        /// <summary>
        /// Static label objects are shared by every instance. The ToString methods return them
        /// where a string is expected, which relies on bbL converting to string.
        /// </summary>
        public static bbL locSpecifickeProVyrobce = new bbL("Specifické pro výrobce", "");
        public static bbL locVseobecneUdalosti = new bbL("Všeobecné události", "");
        public static bbL locVyhrazenoProBudouci = new bbL("Vyhrazeno pro budoucí", "");
        public static bbL locZadneDalsiPodrobnosti = new bbL("Žádné další podrobnosti", "");
        public static bbL locVlozeniNeplatneKarty = new bbL("Vložení neplatné karty", "");
        public static bbL locKonfliktKaret = new bbL("Konflikt karet", "");
        public static bbL locCasovyPresah = new bbL("Časový přesah", "");
        public static bbL locJizdaBezNaleziteKarty = new bbL("Jízda bez náležité karty", "");
        public static bbL locVlozeniKartyBehemRizeni = new bbL("Vložení karty během řízení", "");
        public static bbL locPosledniRelaceKartyNebylaUzavrena = new bbL("Poslední relace karty nebyla uzavřena", "");
        public static bbL locPrekroceniPovoleneRychlosti = new bbL("Překročení povolené rychlosti", "");
        public static bbL locPreruseniNapajeni = new bbL("Přerušení napájení", "");
        public static bbL locChybaUdajuOPohybuVozidla = new bbL("Chyba údajů o pohybu vozidla", "");
        public static bbL locNesouladUdajuOPohybu = new bbL("Nesoulad údajů o pohybu", "");
        public static bbL locCasovyNesoulad = new bbL("Časový nesoulad (*)", "");
        public static bbL locUdalostiPokusuONaruseniZabezpeceniVu = new bbL("Události pokusu o narušení zabezpečení VU", "");
        public static bbL locChybaOvereniPravostiSnimacePohybu = new bbL("Chyba ověření pravosti snímače pohybu", "");
        public static bbL locChybaOvereniPravostiKartyTachografu = new bbL("Chyba ověření pravosti karty tachografu", "");
        public static bbL locNeopravnenaVymenaSnimacePohybu = new bbL("Neoprávněná výměna snímače pohybu", "");
        public static bbL locChybaIntegrityVstupníchDatKarty = new bbL("Chyba integrity vstupních dat karty", "");
        public static bbL locChybaIntegrityUlozenychUzivatelskychDat = new bbL("Chyba integrity uložených uživatelských dat", "");
        public static bbL locChybaPrenosuDat = new bbL("Chyba přenosu dat", "");
        public static bbL locNeopravneneOtevreniKrytu = new bbL("Neoprávněné otevření krytu", "");
        public static bbL locPoskozeniTechnickehoVybaveni = new bbL("Poškození technického vybavení", "");
        public static bbL locUdalostiPokusuONaruseniZabezpeceniSnimac = new bbL("Události pokusu o narušení zabezpečení snímače pohybu", "");
        public static bbL locChybaOvereniPravosti = new bbL("Chyba ověření pravosti", "");
        public static bbL locChybaIntegrityUlozenychDat = new bbL("Chyba integrity uložených dat", "");
        public static bbL locVnitrniChybaPrenosuDat = new bbL("Chyba přenosu dat", "");
        public static bbL locZavadyZaznamovehoZarizeni = new bbL("Závady záznamového zařízení", "");
        public static bbL locInterniZavadaCelkuVeVozidle = new bbL("Interní závada celku ve vozidle", "");
        public static bbL locZavadaTiskarny = new bbL("Závada tiskárny", "");
        public static bbL locZavadaDispleje = new bbL("Závada displeje", "");
        public static bbL locZavadaStahovani = new bbL("Závada stahování", "");
        public static bbL locZavadaSnimace = new bbL("Závada snímače", "");
        public static bbL locZavadyKarty = new bbL("Závady karty", "");
        public static bbL locZavadySouvisejiciSGNSS = new bbL("Závady související s GNSS", "");
        public static bbL locZavadaInternihoPrijimaceGNSS = new bbL("Závada interního přijímače GNSS", "");
        public static bbL locZavadaVnejsihoPrijimaceGNSS = new bbL("Závada vnějšího přijímače GNSS", "");
        public static bbL locZavadaVnejsiKomunikaceGNSS = new bbL("Závada vnější komunikace GNSS", "");
        public static bbL locNejsouUdajeOGNSSPoloze = new bbL("Nejsou údaje o GNSS poloze", "");
        public static bbL locDetekceNepovoleneManipulaceSGNSS = new bbL("Detekce nepovolené manipulace s GNSS", "");
        public static bbL locSkoncilaPlatnostCertifikatuGNSS = new bbL("Skončila platnost certifikátu GNSS", "");
        public static bbL locZavadySouvisejiciSModulemDalkoveKomunikace = new bbL("Závady související s modulem dálkové komunikace", "");
        public static bbL locZavadaModuluDalkoveKomunikace = new bbL("Závada modulu dálkové komunikace", "");
        public static bbL locZavadaKomunikaceSModulemDalkoveKomunikace = new bbL("Závada komunikace s modulem dálkové komunikace", "");
        public static bbL locZavadyRozhraniITS = new bbL("Závady rozhraní ITS", "");

        /// <summary>
        /// Joins the two lookups as "class: detail". For example, 0x32 gives the
        /// recording-equipment-faults class label, ": ", and the printer-fault label.
        /// </summary>
        public override string ToString()
        {
            return ToClassString() + ": " + ToDetailString();
        }

        /// <summary>
        /// Picks the class by comparing against successive multiples of 0x10, so only the high
        /// nibble matters. For example, 0x23 fails &lt; 0x10 and &lt; 0x20 but passes &lt; 0x30,
        /// giving the motion-sensor class. Every byte from 0x80 to 0xFF lands in the
        /// manufacturer-specific label.
        /// </summary>
        public string ToClassString()
        {
            // The chain relies on checking in ascending order. Each test is only an upper bound,
            // so moving a branch earlier would catch values meant for later classes.
            if (Value < 0x10)
                return locVseobecneUdalosti;
            else if (Value < 0x20)
                return locUdalostiPokusuONaruseniZabezpeceniVu;
            else if (Value < 0x30)
                return locUdalostiPokusuONaruseniZabezpeceniSnimac;
            else if (Value < 0x40)
                return locZavadyZaznamovehoZarizeni;
            else if (Value < 0x50)
                return locZavadyKarty;
            else if (Value < 0x60)
                return locZavadySouvisejiciSGNSS;
            else if (Value < 0x70)
                return locZavadySouvisejiciSModulemDalkoveKomunikace;
            else if (Value < 0x80)
                return locZavadyRozhraniITS;
            else
                return locSpecifickeProVyrobce;
        }

        /// <summary>
        /// Maps the exact byte to a detail label. Each class block starts with its 0x?0 "no further
        /// details" code. Any byte without a case falls through to the reserved label. That
        /// includes gaps such as 0x0C–0x0F and 0x41–0x4F, and every value from 0x80 upward. So a
        /// manufacturer-specific code prints as "manufacturer-specific: reserved".
        /// </summary>
        public string ToDetailString()
        {
            // The #region blocks only group cases. They do not affect matching, and the default at
            // the end of the last region still applies to all unmatched values.
            switch (Value)
            {
                #region General events
                case 0x00:
                    return locZadneDalsiPodrobnosti;
                case 0x01:
                    return locVlozeniNeplatneKarty;
                case 0x02:
                    return locKonfliktKaret;
                case 0x03:
                    return locCasovyPresah;
                case 0x04:
                    return locJizdaBezNaleziteKarty;
                case 0x05:
                    return locVlozeniKartyBehemRizeni;
                case 0x06:
                    return locPosledniRelaceKartyNebylaUzavrena;
                case 0x07:
                    return locPrekroceniPovoleneRychlosti;
                case 0x08:
                    return locPreruseniNapajeni;
                case 0x09:
                    return locChybaUdajuOPohybuVozidla;
                case 0x0A:
                    return locNesouladUdajuOPohybu;
                case 0x0B:
                    return locCasovyNesoulad;
                #endregion
                #region Events and faults generated by VU’s own mechanisms
                // Each class reuses the same no-further-details label for its base code, so the
                // detail text alone cannot tell 0x10 from 0x20. ToString adds the class label to
                // tell them apart.
                case 0x10:
                    return locZadneDalsiPodrobnosti;
                case 0x11:
                    return locChybaOvereniPravostiSnimacePohybu;
                case 0x12:
                    return locChybaOvereniPravostiKartyTachografu;
                case 0x13:
                    return locNeopravnenaVymenaSnimacePohybu;
                case 0x14:
                    return locChybaIntegrityVstupníchDatKarty;
                case 0x15:
                    return locChybaIntegrityUlozenychUzivatelskychDat;
                case 0x16:
                    return locChybaPrenosuDat;
                case 0x17:
                    return locNeopravneneOtevreniKrytu;
                case 0x18:
                    return locPoskozeniTechnickehoVybaveni;
                #endregion
                #region Event logged by the motion sensor
                case 0x20:
                    return locZadneDalsiPodrobnosti;
                case 0x21:
                    return locChybaOvereniPravosti;
                case 0x22:
                    return locChybaIntegrityUlozenychDat;
                case 0x23:
                    return locVnitrniChybaPrenosuDat;
                case 0x24:
                    return locNeopravneneOtevreniKrytu;
                case 0x25:
                    return locPoskozeniTechnickehoVybaveni;
                #endregion
                #region Recording equipment faults
                case 0x30:
                    return locZadneDalsiPodrobnosti;
                case 0x31:
                    return locInterniZavadaCelkuVeVozidle;
                case 0x32:
                    return locZavadaTiskarny;
                case 0x33:
                    return locZavadaDispleje;
                case 0x34:
                    return locZavadaStahovani;
                case 0x35:
                    return locZavadaSnimace;
                #endregion
                #region Card faults
                case 0x40:
                    return locZadneDalsiPodrobnosti;
                #endregion
                #region Faults related to the GNSS
                case 0x50:
                    return locZadneDalsiPodrobnosti;
                case 0x51:
                    return locZavadaInternihoPrijimaceGNSS;
                case 0x52:
                    return locZavadaVnejsihoPrijimaceGNSS;
                case 0x53:
                    return locZavadaVnejsiKomunikaceGNSS;
                case 0x54:
                    return locNejsouUdajeOGNSSPoloze;
                case 0x55:
                    return locDetekceNepovoleneManipulaceSGNSS;
                case 0x56:
                    return locSkoncilaPlatnostCertifikatuGNSS;
                #endregion
                #region Events and faults related to the remote communication module
                case 0x60:
                    return locZadneDalsiPodrobnosti;
                case 0x61:
                    return locZavadaModuluDalkoveKomunikace;
                case 0x62:
                    return locZavadaKomunikaceSModulemDalkoveKomunikace;
                #endregion
                #region Faults related to the ITS interface
                case 0x70:
                    return locZadneDalsiPodrobnosti;
                // Catches every code not listed above, whatever its class.
                default:
                    return locVyhrazenoProBudouci;
                #endregion
            }
        }
    }
    /// <summary>
    /// Wraps the one-byte record purpose code. It explains why a fault or event record was kept.
    /// </summary>
    public class ValbevoEventFaultRecordPurpose
    {
        public byte Value = 0;

        /// <summary>
        /// These labels serve only this class, even where their texts match those in
        /// ValbevoEventFaultType.
        /// </summary>
        public static bbL locSpecifickeProVyrobce = new bbL("Specifické pro výrobce", "");
        public static bbL locJednaZ10Nejnovejsich = new bbL("Jedna z 10 nejnovějších", "");
        public static bbL locNejdelsiUdalostV10Dnech = new bbL("Nejdelší událost v 10 dnech", "");
        public static bbL locJednaZ5Nejdelsich = new bbL("Jedna z 5 nejdelších", "");
        public static bbL locPosledniV10Dnech = new bbL("Poslední v 10 dnech", "");
        public static bbL locNejvaznejsiV10 = new bbL("Nejvaznější v 10", "");
        public static bbL locJednaZ5Nejvaznejsich = new bbL("Jedna z 5 nejvaznějších", "");
        public static bbL locPrvniUdalosPoKalibraci = new bbL("První událost po kalibraci", "");
        public static bbL locAktivniUdalost = new bbL("Aktivní událost", "");
        public static bbL locVyhrazenoProBudouci = new bbL("Vyhrazeno pro budoucí", "");

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }

        /// <summary>
        /// Maps 0–7 to eight fixed purpose labels. 8 to 0x7F gives the reserved label, and 0x80 to
        /// 0xFF gives the manufacturer-specific label. For example, 7 returns the active-event
        /// label, 0x42 returns reserved, and 0x90 returns manufacturer-specific.
        /// </summary>
        public override string ToString()
        {
            // Branches are tested one by one, and since Value is a byte the final else covers
            // exactly 0x80–0xFF.
            if (Value == 0)
                return locJednaZ10Nejnovejsich;
            else if (Value == 1)
                return locNejdelsiUdalostV10Dnech;
            else if (Value == 2)
                return locJednaZ5Nejdelsich;
            else if (Value == 3)
                return locPosledniV10Dnech;
            else if (Value == 4)
                return locNejvaznejsiV10;
            else if (Value == 5)
                return locJednaZ5Nejvaznejsich;
            else if (Value == 6)
                return locPrvniUdalosPoKalibraci;
            else if (Value == 7)
                return locAktivniUdalost;
            else if ((Value > 7) && (Value < 0x80))
                return locVyhrazenoProBudouci;
            else
                return locSpecifickeProVyrobce;
        }
    }

    /// <summary>
    /// One fault entry: type, purpose, begin and end times, and four card numbers covering the
    /// driver and co-driver slots at fault begin and at fault end.
    /// </summary>
    public class ValbevoVuFaultRecord
    {
        [bbTreezProperty] public ValbevoEventFaultType FaultType = new ValbevoEventFaultType();
        [bbTreezProperty] public ValbevoEventFaultRecordPurpose FaultRecordPurpose = new ValbevoEventFaultRecordPurpose();
        [bbTreezProperty] public ValbevoTimeReal FaultBeginTime = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoTimeReal FaultEndTime = new ValbevoTimeReal();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberDriverSlotBegin = new ValbevoFullCardNumber();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberCodriverSlotBegin = new ValbevoFullCardNumber();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberDriverSlotEnd = new ValbevoFullCardNumber();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberCodriverSlotEnd = new ValbevoFullCardNumber();

        /// <summary>
        /// Shows only the begin time and type. Purpose, end time and card numbers are left out of
        /// the display text.
        /// </summary>
        public override string ToString()
        {
            return "Vůz čas: " + FaultBeginTime?.ToString() + ": " + FaultType?.ToString();
        }

        /// <summary>
        /// Reads the fields in the fixed layout order. Each call advances the stream by its own
        /// field's size, so reordering or skipping a call shifts every later field and corrupts the
        /// rest of the record and all following records.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            // The two single-byte codes come first, then the times.
            FaultType.LoadFromStream(stream);
            FaultRecordPurpose.LoadFromStream(stream);
            // Both times are read with size 4.
            FaultBeginTime.LoadFromStream(stream, 4);
            FaultEndTime.LoadFromStream(stream, 4);
            // The four card numbers follow in slot order: driver begin, co-driver begin, driver
            // end, co-driver end.
            CardNumberDriverSlotBegin.LoadFromStream(stream);
            CardNumberCodriverSlotBegin.LoadFromStream(stream);
            CardNumberDriverSlotEnd.LoadFromStream(stream);
            CardNumberCodriverSlotEnd.LoadFromStream(stream);
        }
    }
    /// <summary>
    /// Holds the fault block, a count byte followed by that many fault records.
    /// </summary>
    public class ValbevoVuFaultData
    {
        /// <summary>
        /// Holds the count as read, so it can be at most 255. It is not updated if the list is
        /// changed later.
        /// </summary>
        public byte NoOfVuFaults = 0;
        [bbTreezMember] public List<ValbevoVuFaultRecord> VuFaultRecords = new List<ValbevoVuFaultRecord>();

        /// <summary>
        /// Records are appended to the existing list, so calling this twice on one instance
        /// accumulates both reads instead of replacing the first.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            // The count must be read first, because it decides how many fixed-size records follow.
            dtDigitachUtils.dtReadByte(stream, out NoOfVuFaults);
            // Counts from 1 to NoOfVuFaults inclusive, which runs exactly NoOfVuFaults times. A
            // count of 0 adds nothing and leaves the stream just past the count byte.
            for (int i = 1; i <= NoOfVuFaults; i++)
            {
                ValbevoVuFaultRecord fr = new ValbevoVuFaultRecord();
                fr.LoadFromStream(stream);
                VuFaultRecords.Add(fr);
            }
        }
    }

    /// <summary>
    /// One-byte counter stored with each event record and each overspeeding event record. ToString
    /// prints it as a plain decimal number.
    /// </summary>
    public class ValbevoSimilarEventsNumber
    {
        public byte Value = 0;

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }
    }

    /// <summary>
    /// One event entry. It matches a fault record in layout, then adds a trailing similar-events
    /// count byte.
    /// </summary>
    public class ValbevoVuEventRecord
    {
        [bbTreezProperty] public ValbevoEventFaultType EventType = new ValbevoEventFaultType();
        [bbTreezProperty] public ValbevoEventFaultRecordPurpose EventRecordPurpose = new ValbevoEventFaultRecordPurpose();
        [bbTreezProperty] public ValbevoTimeReal EventBeginTime = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoTimeReal EventEndTime = new ValbevoTimeReal();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberDriverSlotBegin = new ValbevoFullCardNumber();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberCodriverSlotBegin = new ValbevoFullCardNumber();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberDriverSlotEnd = new ValbevoFullCardNumber();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberCodriverSlotEnd = new ValbevoFullCardNumber();
        /// <summary>
        /// The only field a fault record lacks. It is read last, so it sits after the four card
        /// numbers in the stream.
        /// </summary>
        [bbTreezProperty] public ValbevoSimilarEventsNumber SimilarEventsNumber = new ValbevoSimilarEventsNumber();

        public override string ToString()
        {
            return "Vůz: " + EventBeginTime?.ToString() + ": " + EventType?.ToString();
        }

        /// <summary>
        /// Same read sequence as ValbevoVuFaultRecord.LoadFromStream plus one more byte. The two
        /// record types cannot share a parser without handling this extra byte.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            EventType.LoadFromStream(stream);
            EventRecordPurpose.LoadFromStream(stream);
            EventBeginTime.LoadFromStream(stream, 4);
            EventEndTime.LoadFromStream(stream, 4);
            CardNumberDriverSlotBegin.LoadFromStream(stream);
            CardNumberCodriverSlotBegin.LoadFromStream(stream);
            CardNumberDriverSlotEnd.LoadFromStream(stream);
            CardNumberCodriverSlotEnd.LoadFromStream(stream);
            // Reading this byte keeps the stream aligned for the next event record.
            SimilarEventsNumber.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Holds the event block, a count byte and then that many event records, appended to the list.
    /// </summary>
    public class ValbevoVuEventData
    {
        public byte NoOfEvents = 0;
        [bbTreezMember] public List<ValbevoVuEventRecord> VuEventRecords = new List<ValbevoVuEventRecord>();

        public void LoadFromStream(Stream stream)
        {
            // Zero events consumes just this byte. The loop below runs from 1 to NoOfEvents
            // inclusive.
            dtDigitachUtils.dtReadByte(stream, out NoOfEvents);
            for (int i = 1; i <= NoOfEvents; i++)
            {
                ValbevoVuEventRecord er = new ValbevoVuEventRecord();
                er.LoadFromStream(stream);
                VuEventRecords.Add(er);
            }
        }
    }

    /// <summary>
    /// One-byte overspeed counter, printed as a decimal number.
    /// </summary>
    public class ValbevoOverspeedNumber
    {
        public byte Value = 0;

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }
    }

    /// <summary>
    /// A single fixed-size block with two times and an overspeed counter. Unlike the other records
    /// here, it overrides LoadFromStream from ValbevoRecordArrayItem.
    /// </summary>
    public class ValbevoVuOverSpeedingControlData : ValbevoRecordArrayItem
    {
        [bbTreezProperty] public ValbevoTimeReal LastOverspeedControlTime = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoTimeReal FirstOverspeedSince = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoOverspeedNumber NumberOfOverspeedSince = new ValbevoOverspeedNumber();

        /// <summary>
        /// Reads the last control time, then the first overspeed time, then the count.
        /// </summary>
        public override void LoadFromStream(Stream stream, int size = -1)
        {
            LastOverspeedControlTime.LoadFromStream(stream, 4);
            FirstOverspeedSince.LoadFromStream(stream, 4);
            NumberOfOverspeedSince.LoadFromStream(stream);
        }

        public override string ToString()
        {
            return "Vůz kontrola rychlosti";
        }
    }

    /// <summary>
    /// Speed stored as one raw byte. ToString prints the byte as a decimal number without
    /// conversion or unit.
    /// </summary>
    public class ValbevoSpeed
    {
        public byte Value = 0;

        public override string ToString()
        {
            return this.Value.ToString();
        }

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }
    }
    /// <summary>
    /// Adds nothing to ValbevoSpeed, so max speed and average speed values behave exactly like the
    /// base class.
    /// </summary>
    public class ValbevoSpeedMax : ValbevoSpeed
    {
    }
    public class ValbevoSpeedAverage : ValbevoSpeed
    {
    }

    /// <summary>
    /// One overspeeding entry. It shares the leading type, purpose and time fields with event
    /// records, then holds two speed bytes, a single driver-slot card number and a similar-events
    /// count.
    /// </summary>
    public class ValbevoVuOverSpeedingEventRecord
    {
        [bbTreezProperty] public ValbevoEventFaultType EventType = new ValbevoEventFaultType();
        [bbTreezProperty] public ValbevoEventFaultRecordPurpose EventRecordPurpose = new ValbevoEventFaultRecordPurpose();
        [bbTreezProperty] public ValbevoTimeReal EventBeginTime = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoTimeReal EventEndTime = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoSpeedMax MaxSpeedValue = new ValbevoSpeedMax();
        [bbTreezProperty] public ValbevoSpeedAverage AverageSpeedValue = new ValbevoSpeedAverage();
        [bbTreezMember] public ValbevoFullCardNumber CardNumberDriverSlotBegin = new ValbevoFullCardNumber();
        [bbTreezProperty] public ValbevoSimilarEventsNumber SimilarEventsNumber = new ValbevoSimilarEventsNumber();

        public override string ToString()
        {
            return "Vůz rychlost: " + EventBeginTime?.ToString() + ": " + EventType?.ToString();
        }

        /// <summary>
        /// Fields are read in layout order. Only one card number is read here, against four in
        /// event and fault records, so these records are shorter.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            EventType.LoadFromStream(stream);
            EventRecordPurpose.LoadFromStream(stream);
            EventBeginTime.LoadFromStream(stream, 4);
            EventEndTime.LoadFromStream(stream, 4);
            // Max speed is read before average speed. Each takes one byte.
            MaxSpeedValue.LoadFromStream(stream);
            AverageSpeedValue.LoadFromStream(stream);
            // Only the driver slot card at event begin exists in this record.
            CardNumberDriverSlotBegin.LoadFromStream(stream);
            SimilarEventsNumber.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Holds the overspeeding block, a count byte and then that many overspeeding records.
    /// </summary>
    public class ValbevoVuOverSpeedingEventData
    {
        public byte NoOfOverSpeedingEvents = 0;
        [bbTreezMember] public List<ValbevoVuOverSpeedingEventRecord> VuOverSpeedingEventRecords = new List<ValbevoVuOverSpeedingEventRecord>();

        public void LoadFromStream(Stream stream)
        {
            // The count limits the loop. A count of 0 leaves the list unchanged.
            dtDigitachUtils.dtReadByte(stream, out NoOfOverSpeedingEvents);
            for (int i = 1; i <= NoOfOverSpeedingEvents; i++)
            {
                ValbevoVuOverSpeedingEventRecord er = new ValbevoVuOverSpeedingEventRecord();
                er.LoadFromStream(stream);
                VuOverSpeedingEventRecords.Add(er);
            }
        }
    }

    /// <summary>
    /// One clock adjustment entry: old and new time values, then the workshop's name, address and
    /// card number.
    /// </summary>
    public class ValbevoVuTimeAdjustmentRecord
    {
        [bbTreezProperty] public ValbevoTimeReal OldTimeValue = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoTimeReal NewTimeValue = new ValbevoTimeReal();
        [bbTreezProperty] public ValbevoName WorkshopName = new ValbevoName();
        [bbTreezProperty] public ValbevoAddress WorkshopAddress = new ValbevoAddress();
        [bbTreezMember] public ValbevoFullCardNumber WorkshopCardNumber = new ValbevoFullCardNumber();

        public override string ToString()
        {
            return "Vůz úprava času";
        }

        /// <summary>
        /// The reads must stay in this order. Name and address are read by their own types, so
        /// their byte sizes are set in those types.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            OldTimeValue.LoadFromStream(stream, 4);
            NewTimeValue.LoadFromStream(stream, 4);
            // Name is read before address, matching the field order.
            WorkshopName.LoadFromStream(stream);
            WorkshopAddress.LoadFromStream(stream);
            WorkshopCardNumber.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Holds the time adjustment block, a count byte and then that many adjustment records appended
    /// to the list.
    /// </summary>
    public class ValbevoVuTimeAdjustmentData
    {
        public byte NoOfTimeAdjRecords = 0;
        [bbTreezMember] public List<ValbevoVuTimeAdjustmentRecord> VuTimeAdjustmentRecords = new List<ValbevoVuTimeAdjustmentRecord>();

        public void LoadFromStream(Stream stream)
        {
            // The loop below runs NoOfTimeAdjRecords times, from 0 to 255.
            dtDigitachUtils.dtReadByte(stream, out NoOfTimeAdjRecords);
            for (int i = 1; i <= NoOfTimeAdjRecords; i++)
            {
                ValbevoVuTimeAdjustmentRecord tar = new ValbevoVuTimeAdjustmentRecord();
                tar.LoadFromStream(stream);
                VuTimeAdjustmentRecords.Add(tar);
            }
        }
    }

    /// <summary>
    /// Adds nothing to ValbevoName.
    /// </summary>
    public class ValbevoVuManufacturerName : ValbevoName
    {
    }
    public class ValbevoVuManufacturerAddress : ValbevoAddress
    {
    }
    /// <summary>
    /// Part number read from a fixed 16-byte field.
    /// </summary>
    public class ValbevoVuPartNumber
    {
        public string Number = string.Empty;

        public void LoadFromStream(Stream stream)
        {
            // Consumes exactly 16 bytes whatever the text length. The helper then turns the byte
            // array into the stored string.
            dtDigitachUtils.dtReadBytes(stream, out byte[] nr, 16);
            Number = dtDigitachUtils.dtStringFromArray(nr);
        }

        public override string ToString()
        {
            return Number;
        }
    }
    /// <summary>
    /// One-byte manufacturer code. ToString maps a few known codes to fixed names and gives an
    /// unknown-manufacturer label for any other value.
    /// </summary>
    public class ValbevoManufacturerCode
    {
        public byte Value = 0;

        public override string ToString()
        {
            // Matches on the exact byte. Only the listed codes get a name, and everything else
            // reaches the default.
            switch (Value)
            {
                case 0x10:
                    return "Stoneridge Electronics";
                case 0x40:
                    return "Dejaeger";
                case 0x41:
                    return "Efkon";
                case 0x80:
                    return "Actia";
                case 0xA0:
                    return "Hungarian Copyright I-S";
                case 0xA1:
                    return "Telefonaktiebolaget LM Ericsson";
                case 0xA2:
                    return "Continental Automotive";
                case 0xAA:
                    return "EuropeCAr";
                default:
                    return "Neznámý výrobce";
            }
        }

        public void LoadFromStream(Stream stream)
        {
            dtDigitachUtils.dtReadByte(stream, out Value);
        }
    }

    /// <summary>
    /// Serial number block: a 32-bit number, a month/year word, a type byte and a manufacturer
    /// code, read in that order.
    /// </summary>
    public class ValbevoExtendedSerialNumber
    {
        [bbTreezProperty] public uint SerialNumber = 0;
        [bbTreezProperty] public ushort MonthYear = 0;
        [bbTreezProperty] public byte _Type = 0;
        [bbTreezProperty] public ValbevoManufacturerCode ManufacturerCode = new ValbevoManufacturerCode();

        /// <summary>
        /// The month/year word is converted during loading. After this method runs, MonthYear holds
        /// a decimal-looking value, not the raw word.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            // Reads the serial number, then the two-byte month/year word, then the type byte.
            dtDigitachUtils.dtReadDWord(stream, out SerialNumber);
            dtDigitachUtils.dtReadWord(stream, out MonthYear);
            dtDigitachUtils.dtReadByte(stream, out _Type);
            // Splits the word into four nibbles and treats each as one decimal digit. For example,
            // raw 0x1223 gives 1, 2, 2, 3.
            int year1 = (MonthYear & 0xF000) >> 12;
            int year2 = (MonthYear & 0x0F00) >> 08;
            int month1 = (MonthYear & 0x00F0) >> 04;
            int month2 = (MonthYear & 0x000F);
            // Recombines the nibble digits as decimal: 0x1223 becomes 1*1000 + 2*100 + 2*10 + 3 =
            // 1223. A nibble above 9 still adds its value, so 0xFFFF becomes 16665. That still
            // fits in a ushort.
            MonthYear = (ushort)(year1 * 1000 + year2 * 100 + month1 * 10 + month2);
            // The manufacturer code byte comes after the type byte, so it is read last.
            ManufacturerCode.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Adds nothing to ValbevoExtendedSerialNumber.
    /// </summary>
    public class ValbevoVuSerialNumber : ValbevoExtendedSerialNumber
    {
    }

    /// <summary>
    /// Software version read from a fixed 4-byte field.
    /// </summary>
    public class ValbevoVuSoftwareVersion
    {
        public string Value = string.Empty;

        public void LoadFromStream(Stream stream)
        {
            // Always consumes 4 bytes before converting them to text.
            dtDigitachUtils.dtReadBytes(stream, out byte[] val, 4);
            Value = dtDigitachUtils.dtStringFromArray(val);
        }

        public override string ToString()
        {
            return Value;
        }
    }
    /// <summary>
    /// Adds nothing to ValbevoTimeReal, so it is loaded with a size argument like other times.
    /// </summary>
    public class ValbevoVuSoftInstallationDate : ValbevoTimeReal
    {
    }
    /// <summary>
    /// Software version followed by its installation time.
    /// </summary>
    public class ValbevoVuSoftwareIdentification
    {
        [bbTreezProperty] public ValbevoVuSoftwareVersion VuSoftwareVersion = new ValbevoVuSoftwareVersion();
        [bbTreezProperty] public ValbevoVuSoftInstallationDate VuSoftInstallationDate = new ValbevoVuSoftInstallationDate();

        /// <summary>
        /// The 4 version bytes are read before the installation time, which is read with size 4.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            VuSoftwareVersion.LoadFromStream(stream);
            VuSoftInstallationDate.LoadFromStream(stream, 4);
        }
    }

    /// <summary>
    /// Adds nothing to ValbevoTimeReal.
    /// </summary>
    public class ValbevoVuManufacturingDate : ValbevoTimeReal
    {
    }
    /// <summary>
    /// Approval number read from a fixed 8-byte field. It has no ToString override, so it prints
    /// with object's default text.
    /// </summary>
    public class ValbevoVuApprovalNumber
    {
        public string Value = string.Empty;

        public void LoadFromStream(Stream stream)
        {
            // Consumes exactly 8 bytes, then converts them with the same string helper used for
            // part numbers.
            dtDigitachUtils.dtReadBytes(stream, out byte[] val, 8);
            Value = dtDigitachUtils.dtStringFromArray(val);
        }
    }
}
