/*
 * Reads a card download image as a series of records, groups them into dtCardIIFile entries keyed
 * by file ID and generation, and writes them back out. WriteToStream emits each record as a file
 * ID word, a data-or-signature byte, a 16-bit length and the payload. Reading first steps over an
 * optional extended header, whose first four bytes are 00 00 00 F2, and then over a leading
 * dtVuFiles.WRD_DDP_006_CardDownload marker word if one is there. Typed views of single files
 * derive from dtCardIIFileObject and are filled through LoadFileObject, which parses a file's
 * bytes and requires that all of them are consumed. dtCardII_DriverCard_G1 loads its fourteen G1
 * files in a fixed order, because counts from the application identification file size the later
 * files, and it checks a file signature through a certificate chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using lornerex.App;
using lornerex.Calc;
using lornerex.Extensions;
using lornerex.UI;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Digitach.CardII
{
    /// <summary>
    /// Holds the card files parsed from an image, or to be written to one. Items hands out the list
    /// itself, so callers who edit or replace it change what WriteToStream and GetBinaryData
    /// produce.
    /// </summary>
    public class dtCardIIFiles
    {
        /// <summary>
        /// Order is the order in which a file ID and generation pair first appeared in the stream.
        /// dtReadFromStream reuses an existing entry when a later record has the same pair.
        /// </summary>
        private List<dtCardIIFile> files = new();

        public List<dtCardIIFile> Items
        {
            get { return files; }
            set { files = value; }
        }

        /// <summary>
        /// File identifiers per card type and generation. Many groups share numbers (0x0501 is
        /// application identification in every group), so a file can only be told apart by its
        /// generation or by the card type already known, never by the ID alone.
        /// </summary>
        internal const UInt16 EF_ICC = 0x0000002;
        internal const UInt16 EF_IC = 0x0000005;
        internal const UInt16 EF_DIR = 0x2F00;
        internal const UInt16 EF_ATR_Info = 0x2F01;

        /// <summary>
        /// Included in KnownFileIds, so IsKnownFileId accepts this value as well.
        /// </summary>
        internal const UInt16 EF_Extended_Length = 6;

        internal const UInt16 Driver_G1_Application_Identification = 0x0501;
        internal const UInt16 Driver_G1_Card_Certificate = 0xC100;
        internal const UInt16 Driver_G1_CA_Certificate = 0xC108;
        internal const UInt16 Driver_G1_Identification = 0x0520;
        internal const UInt16 Driver_G1_Card_Download = 0x050E;
        internal const UInt16 Driver_G1_Driving_Licence_Info = 0x0521;
        internal const UInt16 Driver_G1_Events_Data = 0x0502;
        internal const UInt16 Driver_G1_Faults_Data = 0x0503;
        internal const UInt16 Driver_G1_Driver_Activity_Data = 0x0504;
        internal const UInt16 Driver_G1_Vehicles_Used = 0x0505;
        internal const UInt16 Driver_G1_Places = 0x0506;
        internal const UInt16 Driver_G1_Current_Usage = 0x0507;
        internal const UInt16 Driver_G1_Control_Activity_Data = 0x0508;
        internal const UInt16 Driver_G1_Specific_Conditions = 0x0522;


        /// <summary>
        /// G2 numbers repeat the G1 ones for the common files, which is why the two-argument
        /// FindFile is needed to pick the right copy.
        /// </summary>
        internal const UInt16 Driver_G2_Application_Identification = 0x0501;
        internal const UInt16 Driver_G2_CardMA_Certificate = 0xC100;
        internal const UInt16 Driver_G2_CardSign_Certificate = 0xC101;
        internal const UInt16 Driver_G2_CA_Certificate = 0xC108;
        internal const UInt16 Driver_G2_Link_Certificate = 0xC109;
        internal const UInt16 Driver_G2_Identification = 0x0520;
        internal const UInt16 Driver_G2_Card_Download = 0x050E;
        internal const UInt16 Driver_G2_Driving_Licence_Info = 0x0521;
        internal const UInt16 Driver_G2_Events_Data = 0x0502;
        internal const UInt16 Driver_G2_Faults_Data = 0x0503;
        internal const UInt16 Driver_G2_Driver_Activity_Data = 0x0504;
        internal const UInt16 Driver_G2_Vehicles_Used = 0x0505;
        internal const UInt16 Driver_G2_Places = 0x0506;
        internal const UInt16 Driver_G2_Current_Usage = 0x0507;
        internal const UInt16 Driver_G2_Control_Activity_Data = 0x0508;
        internal const UInt16 Driver_G2_Specific_Conditions = 0x0522;
        internal const UInt16 Driver_G2_VehicleUnits_Used = 0x0523;
        internal const UInt16 Driver_G2_GNSS_Places = 0x0524;
        internal const UInt16 Driver_G2_Application_Identification_V2 = 0x0525;
        internal const UInt16 Driver_G2_Places_Authentication = 0x0526;
        internal const UInt16 Driver_G2_GNSS_Places_Authentication = 0x0527;
        internal const UInt16 Driver_G2_Border_Crossings = 0x0528;
        internal const UInt16 Driver_G2_Load_Unload_Operations = 0x0529;
        internal const UInt16 Driver_G2_Load_Type_Entries = 0x0530;
        internal const UInt16 Driver_G2_VU_Configuration = 0x0540;


        internal const UInt16 Workshop_G1_Application_Identification = 0x0501;
        internal const UInt16 Workshop_G1_Card_Certificate = 0xC100;
        internal const UInt16 Workshop_G1_CA_Certificate = 0xC108;
        internal const UInt16 Workshop_G1_Identification = 0x0520;
        internal const UInt16 Workshop_G1_Card_Download = 0x0509;
        internal const UInt16 Workshop_G1_Calibration = 0x050A;
        internal const UInt16 Workshop_G1_Sensor_Installation_Data = 0x050B;
        internal const UInt16 Workshop_G1_Events_Data = 0x0502;
        internal const UInt16 Workshop_G1_Faults_Data = 0x0503;
        internal const UInt16 Workshop_G1_Driver_Activity_Data = 0x0504;
        internal const UInt16 Workshop_G1_Vehicles_Used = 0x0505;
        internal const UInt16 Workshop_G1_Places = 0x0506;
        internal const UInt16 Workshop_G1_Current_Usage = 0x0507;
        internal const UInt16 Workshop_G1_Control_Activity_Data = 0x0508;
        internal const UInt16 Workshop_G1_Specific_Conditions = 0x0522;


        internal const UInt16 Workshop_G2_Application_Identification = 0x0501;
        internal const UInt16 Workshop_G2_CardMA_Certificate = 0xC100;
        internal const UInt16 Workshop_G2_CardSign_Certificate = 0xC101;
        internal const UInt16 Workshop_G2_CA_Certificate = 0xC108;
        internal const UInt16 Workshop_G2_Link_Certificate = 0xC109;
        internal const UInt16 Workshop_G2_Identification = 0x0520;
        internal const UInt16 Workshop_G2_Card_Download = 0x0509;
        internal const UInt16 Workshop_G2_Calibration = 0x050A;
        internal const UInt16 Workshop_G2_Sensor_Installation_Data = 0x050B;
        internal const UInt16 Workshop_G2_Events_Data = 0x0502;
        internal const UInt16 Workshop_G2_Faults_Data = 0x0503;
        internal const UInt16 Workshop_G2_Driver_Activity_Data = 0x0504;
        internal const UInt16 Workshop_G2_Vehicles_Used = 0x0505;
        internal const UInt16 Workshop_G2_Places = 0x0506;
        internal const UInt16 Workshop_G2_Current_Usage = 0x0507;
        internal const UInt16 Workshop_G2_Control_Activity_Data = 0x0508;
        internal const UInt16 Workshop_G2_Specific_Conditions = 0x0522;
        internal const UInt16 Workshop_G2_VehicleUnits_Used = 0x0523;
        internal const UInt16 Workshop_G2_GNSS_Places = 0x0524;

        internal const UInt16 Control_G1_Application_Identification = 0x0501;
        internal const UInt16 Control_G1_Card_Certificate = 0xC100;
        internal const UInt16 Control_G1_CA_Certificate = 0xC108;
        internal const UInt16 Control_G1_Identification = 0x0520;
        internal const UInt16 Control_G1_Controller_Activity_Data = 0x050C;

        internal const UInt16 Control_G2_Application_Identification = 0x0501;
        internal const UInt16 Control_G2_CardMA_Certificate = 0xC100;
        internal const UInt16 Control_G2_CA_Certificate = 0xC108;
        internal const UInt16 Control_G2_Link_Certificate = 0xC109;
        internal const UInt16 Control_G2_Identification = 0x0520;
        internal const UInt16 Control_G2_Controller_Activity_Data = 0x050C;

        internal const UInt16 Company_G1_Application_Identification = 0x0501;
        internal const UInt16 Company_G1_Card_Certificate = 0xC100;
        internal const UInt16 Company_G1_CA_Certificate = 0xC108;
        internal const UInt16 Company_G1_Identification = 0x0520;
        internal const UInt16 Company_G1_Company_Activity_Data = 0x050D;

        internal const UInt16 Company_G2_Application_Identification = 0x0501;
        internal const UInt16 Company_G2_CardMA_Certificate = 0xC100;
        internal const UInt16 Company_G2_CA_Certificate = 0xC108;
        internal const UInt16 Company_G2_Link_Certificate = 0xC109;
        internal const UInt16 Company_G2_Identification = 0x0520;
        internal const UInt16 Company_G2_Company_Activity_Data = 0x050D;

        /// <summary>
        /// Repeated values in this list are expected because the groups share numbers.
        /// IsKnownFileId only tests membership, so a repeat adds comparisons but never changes a
        /// result.
        /// </summary>
        internal static readonly UInt16[] KnownFileIds = new UInt16[] {
            EF_ICC,
            EF_IC,
            EF_DIR,
            EF_ATR_Info,

            EF_Extended_Length,

            Driver_G1_Application_Identification, Driver_G1_Card_Certificate, Driver_G1_CA_Certificate, Driver_G1_Identification, Driver_G1_Card_Download, Driver_G1_Driving_Licence_Info, Driver_G1_Events_Data, Driver_G1_Faults_Data, Driver_G1_Driver_Activity_Data, Driver_G1_Vehicles_Used, Driver_G1_Places, Driver_G1_Current_Usage, Driver_G1_Control_Activity_Data, Driver_G1_Specific_Conditions,
            Driver_G2_Application_Identification, Driver_G2_CardMA_Certificate, Driver_G2_CardSign_Certificate, Driver_G2_CA_Certificate, Driver_G2_Link_Certificate, Driver_G2_Identification, Driver_G2_Card_Download, Driver_G2_Driving_Licence_Info, Driver_G2_Events_Data, Driver_G2_Faults_Data, Driver_G2_Driver_Activity_Data, Driver_G2_Vehicles_Used, Driver_G2_Places, Driver_G2_Current_Usage, Driver_G2_Control_Activity_Data, Driver_G2_Specific_Conditions, Driver_G2_VehicleUnits_Used, Driver_G2_GNSS_Places, Driver_G2_Application_Identification_V2, Driver_G2_Places_Authentication, Driver_G2_GNSS_Places_Authentication, Driver_G2_Border_Crossings, Driver_G2_Load_Unload_Operations, Driver_G2_Load_Type_Entries, Driver_G2_VU_Configuration,
            Workshop_G1_Application_Identification, Workshop_G1_Card_Certificate, Workshop_G1_CA_Certificate, Workshop_G1_Identification, Workshop_G1_Card_Download, Workshop_G1_Calibration, Workshop_G1_Sensor_Installation_Data, Workshop_G1_Events_Data, Workshop_G1_Faults_Data, Workshop_G1_Driver_Activity_Data, Workshop_G1_Vehicles_Used, Workshop_G1_Places, Workshop_G1_Current_Usage, Workshop_G1_Control_Activity_Data, Workshop_G1_Specific_Conditions,
            Workshop_G2_Application_Identification, Workshop_G2_CardMA_Certificate, Workshop_G2_CardSign_Certificate, Workshop_G2_CA_Certificate, Workshop_G2_Link_Certificate, Workshop_G2_Identification, Workshop_G2_Card_Download, Workshop_G2_Calibration, Workshop_G2_Sensor_Installation_Data, Workshop_G2_Events_Data, Workshop_G2_Faults_Data, Workshop_G2_Driver_Activity_Data, Workshop_G2_Vehicles_Used, Workshop_G2_Places, Workshop_G2_Current_Usage, Workshop_G2_Control_Activity_Data, Workshop_G2_Specific_Conditions, Workshop_G2_VehicleUnits_Used, Workshop_G2_GNSS_Places,
            Control_G1_Application_Identification, Control_G1_Card_Certificate, Control_G1_CA_Certificate, Control_G1_Identification, Control_G1_Controller_Activity_Data,
            Control_G2_Application_Identification, Control_G2_CardMA_Certificate, Control_G2_CA_Certificate, Control_G2_Link_Certificate, Control_G2_Identification, Control_G2_Controller_Activity_Data,
            Company_G1_Application_Identification, Company_G1_Card_Certificate, Company_G1_CA_Certificate, Company_G1_Identification, Company_G1_Company_Activity_Data,
            Company_G2_Application_Identification, Company_G2_CardMA_Certificate, Company_G2_CA_Certificate, Company_G2_Link_Certificate, Company_G2_Identification, Company_G2_Company_Activity_Data,
        };

        /// <summary>
        /// Linear scan that stops at the first equal entry. For example, 0xC109 matches the G2 link
        /// certificate entries, while a value appearing in no group runs to the end and returns
        /// false.
        /// </summary>
        internal static bool IsKnownFileId(UInt16 fileId)
        {
            foreach (UInt16 id in KnownFileIds)
            {
                if (id == fileId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Probes whether the stream looks like a card image. It runs the same prefix handling as
        /// dtReadFromStream and parses one record head, and any exception on that path gives false.
        /// The finally block restores the entry position on success and on failure, so a caller can
        /// probe and then read from the same point.
        /// </summary>
        public static bool KnownFormat(Stream stream)
        {
            Int64 p = stream.Position;
            try
            {
                if (IsExtendedEFfFormat(stream) == Cnst.EFF_FORMAT_EXT)
                {
                    SkipExtendedEFfformat(stream);
                }

                // Consumes the marker word only when it is present, so the head parse below starts
                // on the first record in both layouts.
                IsForeignStream(stream);

                dtCardIIFileHead fileHead = new dtCardIIFileHead();
                fileHead.LoadFromStream(stream);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                stream.Position = p;
            }
        }

        /// <summary>
        /// Reads one word. If it is not the card download marker, the position is put back, so the
        /// stream ends either just past the marker or exactly where it started.
        /// </summary>
        private static void IsForeignStream(Stream pStreamm)
        {
            Int64 pPosition = pStreamm.Position;
            UInt16 dtWord = dtDigitachUtils.dtWordFromStream(pStreamm);
            if (dtWord != dtVuFiles.WRD_DDP_006_CardDownload)
            {
                // Without the marker the data already begins with records, which is the older
                // layout named in the comment.
                pStreamm.Position = pPosition; // СТАРЫЙ ФОРМАТ
            }
        }

        /// <summary>
        /// Peeks at the opening bytes and returns EFF_FORMAT_EXT only when the first four are 00 00
        /// 00 F2; any other pattern gives EFF_FORMAT.
        /// </summary>
        private static string IsExtendedEFfFormat(Stream stream)
        {
            string result = Cnst.EFF_FORMAT;

            Int64 pPosition = stream.Position;

            byte dtByte0 = dtDigitachUtils.dtByteFromStream(stream);
            byte dtByte1 = dtDigitachUtils.dtByteFromStream(stream);
            byte dtByte2 = dtDigitachUtils.dtByteFromStream(stream);
            byte dtByte3 = dtDigitachUtils.dtByteFromStream(stream);

            UInt16 dtWord = dtDigitachUtils.dtWordFromStream(stream);

            if (dtByte0 == 0x00 && dtByte1 == 0x00 && dtByte2 == 0x00 && dtByte3 == 0xF2)
            {
                result = Cnst.EFF_FORMAT_EXT;
            }

            // Restoring the position leaves the choice to the caller. SkipExtendedEFfformat then
            // reads the header again from the original start.
            stream.Position = pPosition;

            return result;
        }

        /// <summary>
        /// Reads two words from the current position, then jumps forward by the value of the
        /// second. For example, if the second word reads as 242, the stream ends 246 bytes past
        /// where it began: 4 bytes for the two words plus 242.
        /// </summary>
        private static void SkipExtendedEFfformat(Stream stream)
        {
            UInt16 pHeaderLength = dtDigitachUtils.dtWordFromStream(stream);

            UInt16 pSize = dtDigitachUtils.dtWordFromStream(stream);
            stream.Position += pSize;
        }

        /// <summary>
        /// Writes each file as up to two records, data first and then signature. A null part writes
        /// nothing, so a file with neither part leaves no trace. The lengths are cast to UInt16, so
        /// each part must be shorter than 65536 bytes for the length word to match the bytes that
        /// follow it.
        /// </summary>
        public void WriteToStream(Stream stream)
        {
            foreach (dtCardIIFile f in files)
            {
                if (f.Data != null)
                {
                    dtDigitachUtils.dtWriteWord(stream, f.FileID);
                    dtDigitachUtils.dtWriteByte(stream, f.DataID);
                    dtDigitachUtils.dtWriteWord(stream, (UInt16)f.Data.Length);
                    dtDigitachUtils.dtWriteBytes(stream, f.Data);
                }
                if (f.Signature != null)
                {
                    dtDigitachUtils.dtWriteWord(stream, f.FileID);
                    dtDigitachUtils.dtWriteByte(stream, f.SignatureID);
                    dtDigitachUtils.dtWriteWord(stream, (UInt16)f.Signature.Length);
                    dtDigitachUtils.dtWriteBytes(stream, f.Signature);
                }
            }
        }

        /// <summary>
        /// Serialises through WriteToStream into memory. The output starts directly with records,
        /// with no extended header or marker word, even if the source stream had them.
        /// </summary>
        public byte[] GetBinaryData()
        {
            using MemoryStream pMemoryStream = new MemoryStream();
            WriteToStream(pMemoryStream);
            return pMemoryStream.ToArray();
        }

        /// <summary>
        /// Parses the rest of the stream. It skips an extended header if present, consumes the
        /// marker word if present, then reads record heads until the end. Records with the same ID
        /// and generation share one dtCardIIFile: a data record fills Data and a signature record
        /// fills Signature, and a second record of the same kind replaces the first.
        /// </summary>
        internal void dtReadFromStream(Stream stream)
        {
            if (IsExtendedEFfFormat(stream) == Cnst.EFF_FORMAT_EXT)
            {
                SkipExtendedEFfformat(stream);
            }

            IsForeignStream(stream);

            while (stream.Position < stream.Length)
            {
                dtCardIIFileHead fileHead = new dtCardIIFileHead();
                fileHead.LoadFromStream(stream);
                // Looks up by ID and generation because the G1 and G2 copies of a file carry the
                // same ID.
                dtCardIIFile f = FindFile(fileHead.FileID, fileHead.Generation);
                if (f == null)
                {
                    f = new dtCardIIFile(fileHead.FileID, fileHead.Generation);
                    files.Add(f);
                }
                // Reads exactly FileSize payload bytes, so the next pass of the loop starts on the
                // next record head.
                dtDigitachUtils.dtReadBytes(stream, out byte[]? o, fileHead.FileSize);
                if (!fileHead.IsSignature)
                {
                    f.Data = o;
                }
                else
                {
                    f.Signature = o;
                }
            }
        }

        /// <summary>
        /// Takes the card type from byte 0 of the application identification data. Both lookups
        /// search for ID 0x0501 without a generation, so each finds the first file with that ID in
        /// list order. Data starting with the byte of dtenCardIIType.WorkshopCard returns
        /// WorkshopCard, and a byte matching none of the four types throws UNKNOWN_CARD_TYPE.
        /// </summary>
        internal dtenCardIIType dtGetCardType()
        {
            byte[]? p = null;

            dtCardIIFile f = FindFile(dtCardIIFiles.Driver_G1_Application_Identification); // EF_Application_Identification_G1
            if (f != null)
            {
                p = f.Data;
            }

            dtCardIIFile pg2 = FindFile(dtCardIIFiles.Driver_G2_Application_Identification);  // EF_Application_Identification_G2
            if (pg2 != null)
            {
                p = pg2.Data;
            }

            if (p == null)
            {
                throw new Exception(Cnst.APPLICATION_IDENTIFICATION_NOT_FOUND);
            }

            if (f.Data.Length < 1)
            {
                throw new Exception(Cnst.APPLICATION_IDENTIFICATION_EMPTY);
            }

            // Only the first byte is used here; the rest of the file is parsed by the typed
            // application identification views.
            byte pType = p[0]; // file content [0] - CardType - Driver / Workshop / Control / Company

            if (pType == (byte)dtenCardIIType.DriverCard) return dtenCardIIType.DriverCard;
            if (pType == (byte)dtenCardIIType.WorkshopCard) return dtenCardIIType.WorkshopCard;
            if (pType == (byte)dtenCardIIType.ControlCard) return dtenCardIIType.ControlCard;
            if (pType == (byte)dtenCardIIType.FirmCard) return dtenCardIIType.FirmCard;

            throw new Exception(Cnst.UNKNOWN_CARD_TYPE);
        }

        /// <summary>
        /// Returns G2 as soon as any file was read with generation G2, otherwise G1. An empty list
        /// also gives G1.
        /// </summary>
        internal dtenCardIIGeneration dtGetCardGeneration()
        {
            foreach (dtCardIIFile f in files)
            {
                if (f.Generation == dtenCardIIGeneration.G2)
                {
                    return dtenCardIIGeneration.G2;
                }
            }
            return dtenCardIIGeneration.G1;
        }

        /// <summary>
        /// Finds the card file, wraps its data in a memory stream and lets pFileObject parse it.
        /// When pOnlyFile is set, the generation is ignored in the lookup. A missing or empty file
        /// throws if pMustBePresent is set; otherwise the method returns false and leaves
        /// pFileObject untouched. When pLengthFromFile is set, the file's byte length replaces
        /// pNoOfObjects.
        /// </summary>
        internal bool LoadFileObject(dtCardIIFileObject? pFileObject, UInt16 pFileId, dtenCardIIGeneration pgeneration, bool pMustBePresent = false, int pNoOfObjects = 0, bool pOnlyFile = false, bool pLengthFromFile = false)
        {
            dtCardIIFile? pCardIIFile;

            if (pOnlyFile)
            {
                pCardIIFile = FindFile(pFileId);
            }
            else
            {
                pCardIIFile = FindFile(pFileId, pgeneration);
            }

            if ((pCardIIFile == null) || (pCardIIFile.Data == null) || (pCardIIFile.Data.Length == 0))
            {
                // The message carries the ID formatted with Cnst.HEX and the requested generation,
                // so a failure names the exact file.
                if (pMustBePresent) throw new Exception("Не найден файл " + pFileId.ToString(Cnst.HEX) + "|" + pgeneration.ToString());
                else return false;
            }

            using var eMemoryStream = new MemoryStream(pCardIIFile.Data);
            {
                // CardFile is linked before parsing, so the object points at its source file even
                // if LoadFromStream then throws.
                pFileObject.CardFile = pCardIIFile;

                if (pLengthFromFile)
                {
                    pNoOfObjects = pCardIIFile.Data.Length;
                }

                pFileObject.LoadFromStream(eMemoryStream, pNoOfObjects);

                // Requires the parser to consume every byte. For example, if an object reads 96
                // bytes of a 100-byte file, this throws a message reporting 96 read out of 100,
                // which exposes a wrong record count or a layout mismatch.
                if (eMemoryStream.Position != eMemoryStream.Length)
                {
                    throw new Exception("Ошибка синхронизации данных в файле " + pFileId.ToString(Cnst.HEX) + "|" + pgeneration.ToString() + " Прочитано " + eMemoryStream.Position.ToString() + "байт из " + eMemoryStream.Length.ToString());
                }

            }

            return true;
        }

        /// <summary>
        /// Returns the first file with this ID in list order, whatever its generation, or null.
        /// </summary>
        public dtCardIIFile? FindFile(UInt16 ID)
        {
            foreach (dtCardIIFile f in files)
            {
                if (f.FileID == ID)
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first file matching both the ID and the generation, or null when none does.
        /// </summary>
        public dtCardIIFile? FindFile(UInt16 ID, dtenCardIIGeneration generation)
        {
            foreach (dtCardIIFile f in files)
            {
                if (f.FileID == ID && f.Generation == generation)
                {
                    return f;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// View of the G1 driver application identification file. The record counts it holds size the
    /// events, faults, activity, vehicles and places files in dtCardII_DriverCard_G1.
    /// </summary>
    public class dtCardII_EF_Application_Identification_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoDriverCardApplicationIdentification DriverCardApplicationIdentification = new();

        /// <summary>
        /// The structure's own layout decides how many bytes are read, and LoadFileObject then
        /// checks that this equals the file length.
        /// </summary>
        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            DriverCardApplicationIdentification.LoadfromStream(stream);
        }
    }

    public class dtCardII_EF_Card_Certificate_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardCertificate_G1 CardCertificate = new();

        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            CardCertificate.LoadFromStream(stream);
        }
    }

    public class dtCardII_EF_CA_Certificate_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoMemberStateCertificate_G1 MemberStateCertificate = new();

        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            MemberStateCertificate.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Reads two structures back to back, so their order here must match their order in the file.
    /// </summary>
    public class dtCardII_EF_Identification_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardIdentification CardIdentification = new();

        [bbTreezMember]
        public ValbevoDriverCardHolderIdentification DriverCardHolderIdentification = new();

        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            CardIdentification.LoadFromStream(stream);
            DriverCardHolderIdentification.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// The last-download file holds one structure with no count.
    /// </summary>
    public class dtCardII_EF_Card_Download_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezProperty]
        public ValbevoLastCardDownload LastCardDownload = new();

        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            // LoadFileObject requires the whole file to be consumed, so whatever LastCardDownload
            // reads with this argument must equal the file's length.
            LastCardDownload.LoadFromStream(stream, 4);
        }
    }

    public class dtCardII_EF_Driving_Licence_Info_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardDrivingLicenceInformation CardDrivingLicenceInformation = new();

        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            CardDrivingLicenceInformation.LoadFromStream(stream);
        }
    }

    public class dtCardII_EF_Events_Data_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardEventData CardEventData = new();

        /// <summary>
        /// NoOfEventsPerFile receives NoOfEventsPerType from the application identification, passed
        /// through by the driver card constructor.
        /// </summary>
        public override void LoadFromStream(Stream stream, int NoOfEventsPerFile)
        {
            CardEventData.LoadFromStream_G1(stream, NoOfEventsPerFile);
        }
    }

    public class dtCardII_EF_Faults_Data_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardFaultData CardFaultData = new();

        /// <summary>
        /// NoOfFaultsPerFile receives NoOfFaultsPerType from the application identification.
        /// </summary>
        public override void LoadFromStream(Stream stream, int NoOfFaultsPerFile)
        {
            CardFaultData.LoadFromStream(stream, NoOfFaultsPerFile);
        }
    }

    public class dtCardII_EF_Driver_Activity_Data_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardDriverActivity CardDriverActivity = new();

        /// <summary>
        /// For this file the count parameter carries ActivityStructureLength, so it is a size taken
        /// from the application identification rather than a number of records.
        /// </summary>
        public override void LoadFromStream(Stream stream, int ActivityStructureLength)
        {
            CardDriverActivity.LoadFromStream(stream, ActivityStructureLength);
        }
    }

    public class dtCardII_EF_Vehicles_Used_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardVehiclesUsed CardVehiclesUsed = new();

        /// <summary>
        /// NoOfCardVehicleRecords comes from the application identification and sets how many
        /// vehicle records are read.
        /// </summary>
        public override void LoadFromStream(Stream stream, int NoOfCardVehicleRecords)
        {
            CardVehiclesUsed.LoadFromStream(stream, NoOfCardVehicleRecords);
        }
    }

    public class dtCardII_EF_Places_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardPlaceDailyWorkPeriod CardPlaceDailyWorkPeriod = new();

        /// <summary>
        /// NoOfCardPlaceRecords comes from the application identification and sets how many place
        /// records are read.
        /// </summary>
        public override void LoadFromStream(Stream stream, int NoOfCardPlaceRecords)
        {
            CardPlaceDailyWorkPeriod.LoadFromStream(stream, NoOfCardPlaceRecords);
        }
    }

    public class dtCardII_EF_Current_Usage_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardCurrentUse CardCurrentUse = new();

        /// <summary>
        /// The current usage structure has a fixed layout, so no count is passed on.
        /// </summary>
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardCurrentUse.LoadFromStream(stream);
        }
    }

    public class dtCardII_EF_Control_Activity_Data_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardControlActivityDataRecord CardControlActivityDataRecord = new();

        /// <summary>
        /// A single control activity record is read; the count parameter is not passed on.
        /// </summary>
        public override void LoadFromStream(Stream stream, int noOfrecords)
        {
            CardControlActivityDataRecord.LoadFromStream(stream);
        }
    }

    public class dtcardII_EF_Specific_Conditions_DriverCard_G1 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoCardSpecificConditionData CardSpecificConditionData = new();

        /// <summary>
        /// The specific conditions structure reads itself without an external count.
        /// </summary>
        public override void LoadFromStream(Stream stream, int noOfrecords)
        {
            CardSpecificConditionData.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Typed view of a G1 driver card. The constructor fills every field from the matching card
    /// file, and the signature and date helpers work on the loaded fields.
    /// </summary>
    public class dtCardII_DriverCard_G1
    {
        /// <summary>
        /// Each member is shown with its name and the value of its SignatureValue property,
        /// separated by " : ".
        /// </summary>
        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Application_Identification_DriverCard_G1 EF_Application_Identification = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Card_Certificate_DriverCard_G1 EF_Card_Certificate = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_CA_Certificate_DriverCard_G1 EF_CA_Certificate = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Identification_DriverCard_G1 EF_Identification = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Card_Download_DriverCard_G1 EF_Card_Download = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Driving_Licence_Info_DriverCard_G1 EF_Driving_Licence_Info = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Events_Data_DriverCard_G1 EF_Events_Data = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Faults_Data_DriverCard_G1 EF_Faults_Data = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Driver_Activity_Data_DriverCard_G1 EF_Driver_Activity_Data = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Vehicles_Used_DriverCard_G1 EF_Vehicles_Used = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Places_DriverCard_G1 EF_Places = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Current_Usage_DriverCard_G1 EF_Current_Usage = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtCardII_EF_Control_Activity_Data_DriverCard_G1 EF_Control_Activity_Data = new();

        [bbTreezMember(ShowMemberName = true, ShowValue = true, ValueProperty = "SignatureValue", ValueSeparator = " : ")]
        public dtcardII_EF_Specific_Conditions_DriverCard_G1 EF_Specific_Conditions = new();

        #region Implementation

        /// <summary>
        /// Loads the files in a fixed order, with application identification first because its
        /// counts size the events, faults, activity, vehicles and places files. The calls passing
        /// true throw when their file is missing or empty, while Card_Download,
        /// Driving_Licence_Info and Current_Usage may be absent. Any parse failure or length
        /// mismatch propagates out of the constructor.
        /// </summary>
        internal dtCardII_DriverCard_G1(dtCardIIFiles pForeign)
        {
            pForeign.LoadFileObject(EF_Application_Identification, dtCardIIFiles.Driver_G1_Application_Identification, dtenCardIIGeneration.G1, true);  // 1.  EF_Application_Identification_G1
            pForeign.LoadFileObject(EF_Card_Certificate, dtCardIIFiles.Driver_G1_Card_Certificate, dtenCardIIGeneration.G1, true);                   // 2.  EF_Card_Certificate_G1
            pForeign.LoadFileObject(EF_CA_Certificate, dtCardIIFiles.Driver_G1_CA_Certificate, dtenCardIIGeneration.G1, true);                     // 3.  EF_CA_Certificate_G1
            pForeign.LoadFileObject(EF_Identification, dtCardIIFiles.Driver_G1_Identification, dtenCardIIGeneration.G1, true);                     // 4.  EF_Identification_G1

            pForeign.LoadFileObject(EF_Card_Download, dtCardIIFiles.Driver_G1_Card_Download, dtenCardIIGeneration.G1);             // 5. EF_Card_Download_G1
            pForeign.LoadFileObject(EF_Driving_Licence_Info, dtCardIIFiles.Driver_G1_Driving_Licence_Info, dtenCardIIGeneration.G1);             // 6.  EF_Driving_Licence_Info_G1
            // The count is read from the already loaded application identification. Moving these
            // calls above it would pass values from an object that has not been loaded yet.
            pForeign.LoadFileObject(EF_Events_Data, dtCardIIFiles.Driver_G1_Events_Data, dtenCardIIGeneration.G1, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfEventsPerType);            // 7.  EF_Events_Data_G1 - Tachograph application
            pForeign.LoadFileObject(EF_Faults_Data, dtCardIIFiles.Driver_G1_Faults_Data, dtenCardIIGeneration.G1, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfFaultsPerType);              // 8.  EF_Faults_Data_G1 - Tachograph application
            pForeign.LoadFileObject(EF_Driver_Activity_Data, dtCardIIFiles.Driver_G1_Driver_Activity_Data, dtenCardIIGeneration.G1, true, EF_Application_Identification.DriverCardApplicationIdentification.ActivityStructureLength);   // 9.  EF_Driver_Activity_Data_G1 - Tachograph application
            pForeign.LoadFileObject(EF_Vehicles_Used, dtCardIIFiles.Driver_G1_Vehicles_Used, dtenCardIIGeneration.G1, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfCardVehicleRecords);      // 10. EF_Vehicles_Used_G1 - Tachograph application
            pForeign.LoadFileObject(EF_Places, dtCardIIFiles.Driver_G1_Places, dtenCardIIGeneration.G1, true, EF_Application_Identification.DriverCardApplicationIdentification.NoOfCardPlaceRecords);             // 11. EF_Places_G1 - Tachograph application
            pForeign.LoadFileObject(EF_Current_Usage, dtCardIIFiles.Driver_G1_Current_Usage, dtenCardIIGeneration.G1);                   // 12. EF_Current_Usage_G1 - Tachograph application
            pForeign.LoadFileObject(EF_Control_Activity_Data, dtCardIIFiles.Driver_G1_Control_Activity_Data, dtenCardIIGeneration.G1, true);           // 13. EF_CONTROL_ACTIVITY - Tachograph application
            pForeign.LoadFileObject(EF_Specific_Conditions, dtCardIIFiles.Driver_G1_Specific_Conditions, dtenCardIIGeneration.G1, true);             // 14. EF_Specific_Conditions_G1 - Tachograph application
        }

        /// <summary>
        /// Parses the root public key from the embedded ERCA_2048 resource bytes.
        /// </summary>
        private ValbevoEC_PK dtLoadPKeyFromStream(string path)
        {
            using var stream1 = new MemoryStream(Resources.ERCA_2048);
            ValbevoEC_PK p = new();
            p.LoadFromStream(stream1);
            return p;
        }

        /// <summary>
        /// Returns the member state certificate loaded from this card's own CA certificate file.
        /// </summary>
        ValbevoMemberStateCertificate_G1 dtGetCardCertificate(string path, string pcaRef)
        {
            return EF_CA_Certificate.MemberStateCertificate;
        }

        internal ValbevoSignatureInfo VerifyAuthenticationData()
        {
            return ValbevoSignatureInfo.OK;
        }

        /// <summary>
        /// Verifies a G1 file signature in three steps. The root key decrypts the member state
        /// certificate, and that certificate's key decrypts the card certificate. The signature is
        /// then raised to the card key's exponent modulo its modulus, and the last 20 bytes are
        /// compared with the SHA-1 of the file data. A missing signature or empty data returns a
        /// status before any of this, and every later failure becomes a status carrying the
        /// exception message.
        /// </summary>
        internal ValbevoSignatureInfo VerifyFileSignature(dtCardIIFiles foreign, dtCardIIFile file)
        {
            try
            {
                if ((file.Signature == null) || (file.Signature.Length == 0))
                    return ValbevoSignatureInfo.SignatureNotAvailable;
                else if ((file.Data == null) || (file.Data.Length == 0))
                    return ValbevoSignatureInfo.EmptyData;

                string path = bbStorage.SignaturesPath;
                // Looks up by ID and G1, so a G2 card certificate with the same number is never
                // used here.
                dtCardIIFile? pcaCertificateFile = foreign.FindFile(dtCardIIFiles.Driver_G1_Card_Certificate, dtenCardIIGeneration.G1);

                if (pcaCertificateFile == null)
                    throw new Exception(locNenalezenCACCertificate);

                if ((pcaCertificateFile.Data == null) || (pcaCertificateFile.Data.Length == 0))
                    throw new Exception(locPrazdnyCACCertificate);

                ValbevoCertificate_G1 pcaCertificateObject = new ValbevoCertificate_G1();
                pcaCertificateObject.LoadFromBytes(pcaCertificateFile.Data);

                ValbevoSignature_G1 sigObject = new ValbevoSignature_G1();
                sigObject.LoadFromBytes(file.Signature);

                ValbevoEC_PK pk = this.dtLoadPKeyFromStream(path);

                // The root key opens the member state certificate, and the exponent and modulus
                // from that content open the card certificate on the next line, so these two steps
                // must run in this order.
                ValbevoCertificateContent pcaContent = dtGetCardCertificate(path, pcaCertificateObject.CAReference.HexDumpValue).DecryptContent(pk.Exponent, pk.Modulus);

                ValbevoCertificateContent accContent = pcaCertificateObject.DecryptContent(pcaContent.Exponent, pcaContent.Modulus);

                // Modular exponentiation with the card public key recovers the signed block, and
                // the hash sits in its last 20 bytes, the length of a SHA-1 digest.
                byte[] pSignedData = new Calc.BigInteger(sigObject.Data).modPow(accContent.Exponent.Value, accContent.Modulus.Value).getBytes();

                byte[] pSha1 = new byte[20];
                // If the recovered block is shorter than 20 bytes, Array.Copy throws and the catch
                // turns this into a failed status rather than an exception for the caller.
                Array.Copy(pSignedData, pSignedData.Length - 20, pSha1, 0, 20);

                // A hash mismatch is thrown as ERROR_3806, so it reaches the caller through the
                // same catch as the certificate errors.
                if (!dtDigitachUtils.CompareHashes(SHA1.Create().ComputeHash(file.Data), pSha1))
                {
                    throw new Exception(Cnst.
                        ERROR_3806);
                }

                return ValbevoSignatureInfo.OK;
            }
            catch (Exception E)
            {
                return new ValbevoSignatureInfo(E.Message);
            }
        }

        /// <summary>
        /// Joins the issuing member state's tacho code with the card number text, so a code "X" and
        /// a number "123" give "X123".
        /// </summary>
        public string GetFullCardNumber()
        {
            string pCardIssCountryCode = EF_Identification.CardIdentification.CardIssuingMemberState.ToTachoCode();
            string pCardNumber = EF_Identification.CardIdentification.CardNumber.ToString();
            return pCardIssCountryCode + pCardNumber;
        }

        /// <summary>
        /// Builds a temporary log file name. It takes the first character of the holder's first
        /// name, or Cnst.PREK when the first name equals TRETI_SEKTOR, then the separator constant,
        /// the surname, the separator again and the driver identification. The result is passed
        /// through Canonicalize_FileName. A first name that differs from TRETI_SEKTOR must be
        /// non-empty, since indexing [0] on an empty string throws.
        /// </summary>
        internal string dtGetTemplogPrefix()
        {
            string pTempLogPrefix = String.Empty;
            if (EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderFirstName.Name != Cnst.TRETI_SEKTOR)
            {
                pTempLogPrefix = Convert.ToString(EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderFirstName.Name[0]);
            }
            else
            {
                pTempLogPrefix = Cnst.PREK;
            }

            pTempLogPrefix = pTempLogPrefix + Cnst.NULA_KOMA_NULA_HVEZDNA + EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderSurname.Name;
            pTempLogPrefix = pTempLogPrefix + Cnst.NULA_KOMA_NULA_HVEZDNA + EF_Identification.CardIdentification.CardNumber.DriverIdentification;
            pTempLogPrefix = pTempLogPrefix.Canonicalize_FileName();

            // The arguments are passed as year, month, day, hour and minute, so indices 0 to 4 in
            // the combined template and mask map to those values in that order.
            return string.Format(Cnst.TEMPLOG_TEMPLATE + pTempLogPrefix + Cnst.MASKA_PRO_TEMP_LOG, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute);
        }

        /// <summary>
        /// Returns the earliest ActivityRecordDate over all daily records. With no records, the
        /// initial value set in the first line is returned unchanged.
        /// </summary>
        internal DateTime GetFirstCardActivityDay()
        {
            var pFirstActivityDay = new DateTime(2099, 1, 1);
            foreach (ValbevoCardActivityDailyRecord r in EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
            {
                if (r.ActivityRecordDate.Value < pFirstActivityDay)
                {
                    pFirstActivityDay = r.ActivityRecordDate.Value;
                }
            }
            return pFirstActivityDay;
        }

        /// <summary>
        /// Takes the latest activity date and replaces it with LastCardDownload when that value is
        /// later and falls before the cut-off in the condition. With no records and a download
        /// value outside that window, DateTime.MinValue is returned.
        /// </summary>
        internal DateTime GetCardDownloadDate()
        {
            DateTime pLastActivityDay = DateTime.MinValue;
            foreach (ValbevoCardActivityDailyRecord r in EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
            {
                if (r.ActivityRecordDate.Value > pLastActivityDay)
                {
                    pLastActivityDay = r.ActivityRecordDate.Value;
                }
            }

            // The upper bound keeps a download value at or beyond the cut-off from becoming the
            // result.
            if ((EF_Card_Download.LastCardDownload.Value < new DateTime(2050, 1, 1))
                && (EF_Card_Download.LastCardDownload.Value > pLastActivityDay))
            {
                pLastActivityDay = EF_Card_Download.LastCardDownload.Value;
            }

            return pLastActivityDay;
        }

        /// <summary>
        /// Prefixes the holder name with the DRIVER constant, so the tree and lists show the card
        /// by its holder.
        /// </summary>
        public override string ToString()
        {
            return Cnst.DRIVER + EF_Identification.DriverCardHolderIdentification.CardHolderName.ToString();
        }

        /// <summary>
        /// Localised messages used by VerifyFileSignature when the card certificate file is missing
        /// or empty. Because they are thrown inside its try block, they come back as the message of
        /// the returned status.
        /// </summary>
        public static bbL locNenalezenCACCertificate = new bbL(Cnst.PCA_CERTIFICATE_NEOTEVREN, Cnst.ERROR);
        public static bbL locPrazdnyCACCertificate = new bbL(Cnst.PCA_CERTIFICATE_PRAZDNY, Cnst.ERROR);

        #endregion
    }

    /// <summary>
    /// View of the G2 driver application identification file. It is read by its own structure type,
    /// separate from the G1 layout.
    /// </summary>
    public class dtCardII_EF_Application_Identification_DriverCard_G2 : dtCardIIFileObject
    {
        [bbTreezMember]
        public ValbevoDriverCardApplicationIdentification_G2 DriverCardApplicationIdentification = new();

        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            DriverCardApplicationIdentification.LoadfromStream(stream);
        }
    }

    /// <summary>
    /// View of the G2 card MA certificate file.
    /// </summary>
    public class dtCardII_EF_CardMA_Certificate_DriverCard_G2 : dtCardIIFileObject
    {
        public ValbevoCertificate_G2 CardMACertificate = new();

        /// <summary>
        /// Passes the count parameter on as a length. When LoadFileObject runs with pLengthFromFile
        /// set, this is the file's byte length, so the certificate reads exactly the whole file.
        /// </summary>
        public override void LoadFromStream(Stream stream, int length)
        {
            CardMACertificate.LoadFromStream(stream, length);
        }
    }
}
