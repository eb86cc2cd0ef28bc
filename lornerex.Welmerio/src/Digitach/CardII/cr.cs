/*
 * Builds an object model of a card download from its raw file set. dtCardII.LoadFromStream reads
 * every file into a dtCardIIFiles and builds a dtCardII_DriverCard only when the file set reports
 * a driver card. The base constructor keeps that file set and loads files 0x0002 and 0x0005 into
 * EF_ICC and EF_IC. The driver card creates G1 and/or G2 objects, depending on which generation
 * has file 0x0501, and answers its queries from them. Each dtCardII_EF_* class wraps one file and
 * forwards LoadFromStream to the Valbevo record it owns.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using lornerex.App;

namespace lornerex.Welmerio.Digitach.CardII
{
    /// <summary>
    /// The constructor ensures that at least one of G1 and G2 exists, which lets the methods below
    /// fall back to G1 without a null check when G2 is absent.
    /// </summary>
    public class dtCardII_DriverCard : dtCardII
    {
        /// <summary>
        /// Created only when the file set holds file 0x0501 for generation G1; null otherwise.
        /// </summary>
        [lornerex.UI.bbTreezMember]
        public dtCardII_DriverCard_G1 G1;

        /// <summary>
        /// Created only when the file set holds file 0x0501 for generation G2. Both G1 and G2 are
        /// set when a card carries both generations.
        /// </summary>
        [lornerex.UI.bbTreezMember]
        public dtCardII_DriverCard_G2 G2;

        /// <summary>
        /// base(files) runs first, so the file set, card type, generation, EF_ICC and EF_IC are in
        /// place before the generation objects are built from the same files.
        /// </summary>
        public dtCardII_DriverCard(dtCardIIFiles files)
            : base(files)
        {
            if (files.FindFile(0x0501, dtenCardIIGeneration.G1) != null)
                G1 = new dtCardII_DriverCard_G1(files);

            if (files.FindFile(0x0501, dtenCardIIGeneration.G2) != null)
                G2 = new dtCardII_DriverCard_G2(files);

            // With neither generation present the constructor throws with ver003, so no driver
            // card exists whose G1 fallbacks would reach a null G1.
            if (G1 == null && G2 == null)
                throw new Exception(dtCardII.ver003);
        }

        public override string GetFullCardNumber()
        {
            if (G2 != null) return G2.GetFullCardNumber();
            return G1.GetFullCardNumber();
        }

        /// <summary>
        /// A card with G2 is named by G2.GenerateFileName even when G1 is also present; only a
        /// G1-only card uses G1.dtGetTemplogPrefix.
        /// </summary>
        public override string GenerateFileName()
        {
            if (G2 != null) return G2.GenerateFileName();
            return G1.dtGetTemplogPrefix();
        }

        /// <summary>
        /// Takes the later of the two end times, and an absent generation stays at
        /// DateTime.MinValue so it never wins. G1 contributes its card download date and G2 its own
        /// GetTimeEnd. When the two are equal, G2's value is returned, which is the same instant.
        /// </summary>
        public override DateTime GetTimeEnd()
        {
            DateTime dtg1 = DateTime.MinValue;

            if (G1 != null) dtg1 = G1.GetCardDownloadDate();

            DateTime dtg2 = DateTime.MinValue;
            if (G2 != null) dtg2 = G2.GetTimeEnd();

            if (dtg1 > dtg2) return dtg1; 

            return dtg2; 
        }

        /// <summary>
        /// Mirrors GetTimeEnd: it takes the earlier start, using DateTime.MaxValue for an absent
        /// generation. G1 supplies its first activity day.
        /// </summary>
        public override DateTime GetTimeStart()
        {
            DateTime dtg1 = DateTime.MaxValue;

            if (G1 != null) dtg1 = G1.GetFirstCardActivityDay();

            DateTime dtg2 = DateTime.MaxValue;
            if (G2 != null) dtg2 = G2.GetTimeStart();

            if (dtg1 < dtg2) return dtg1;

            return dtg2;
        }

        /// <summary>
        /// Only G2 verifies a certificate chain. A G1-only card reports NotTested, which
        /// CheckSignatures then uses as its starting value.
        /// </summary>
        protected override ValbevoSignatureInfo CheckCertificatesChain()
        {
            if (G2 != null) return G2.VerifyCertificateChain();
            return ValbevoSignatureInfo.NotTested;
        }

        /// <summary>
        /// Dispatches on the file's own generation. A G1 file on a card without G1 throws ver001,
        /// and a G2 file without G2 throws ver002. Any other generation value throws ver004.
        /// </summary>
        protected override ValbevoSignatureInfo CheckSignature(dtCardIIFile file)
        {
            if (file.Generation == dtenCardIIGeneration.G1)
            {
                if (G1 == null) throw new Exception(dtCardII.ver001);
                return G1.VerifyFileSignature(Files, file);
            }
            if (file.Generation == dtenCardIIGeneration.G2)
            {
                if (G2 == null) throw new Exception(dtCardII.ver002);
                return G2.CheckSignature(Files, file);
            }

            throw new Exception(dtCardII.ver004);
        }

        /// <summary>
        /// When both generations exist, G2's text replaces G1's. A CRLF and the signature summary
        /// follow, and a null SignatureInfo adds nothing after the line break.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            if (G1 != null) ret = G1.ToString();
            if (G2 != null) ret = G2.ToString();
            return ret + "\r\n" + SignatureInfo?.ToString();
        }
    }
    
    /// <summary>
    /// The record object is created together with the wrapper, so LoadFromStream fills an existing
    /// instance and ignores noOfObjects. Its NoOfControlActivityRecords later sets how many records
    /// the control card reads from file 0x050C.
    /// </summary>
    public class dtCardII_EF_Application_Identification_ControlCard_G1 : dtCardIIFileObject
    {

        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            ControlCardApplicationIdentification.LoadfromStream(stream);
        }
        [lornerex.UI.bbTreezMember]
        public ValbevoControlCardApplicationIdentification ControlCardApplicationIdentification = new ValbevoControlCardApplicationIdentification();
    }
    
    /// <summary>
    /// Certificate wrappers read one fixed record, so the count parameter defaults to 0 and is
    /// ignored.
    /// </summary>
    public class dtCardII_EF_Card_Certificate_ControlCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            CardCertificate.LoadFromStream(stream);
        }

        [lornerex.UI.bbTreezMember]
        public ValbevoCardCertificate_G1 CardCertificate = new ValbevoCardCertificate_G1();
    }

    public class dtCardII_EF_CA_Certificate_ControlCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            MemberStateCertificate.LoadFromStream(stream);
        }
        [lornerex.UI.bbTreezMember]
        public ValbevoMemberStateCertificate_G1 MemberStateCertificate = new ValbevoMemberStateCertificate_G1();
    }
    
    /// <summary>
    /// Unlike the single-record wrappers, this one passes noOfObjects on as the number of control
    /// activity records to read.
    /// </summary>
    public class dtCardII_EF_Controller_Activity_Data_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            ControlCardControlActivityData.LoadfromStream(stream, noOfObjects);
        }
        [lornerex.UI.bbTreezMember]
        public ValbevoControlCardControlActivityData ControlCardControlActivityData = new ValbevoControlCardControlActivityData();
    }

    /// <summary>
    /// The constructor loads four files. The card number, certificate chain result and text are
    /// fixed values and are not read from the loaded data.
    /// </summary>
    public abstract class dtCardII_ControlCard_G1 : dtCardII
    {
        public dtCardII_EF_Application_Identification_ControlCard_G1 EF_Application_Identification = new dtCardII_EF_Application_Identification_ControlCard_G1();

        public dtCardII_EF_Card_Certificate_ControlCard_G1 EF_Card_Certificate = new dtCardII_EF_Card_Certificate_ControlCard_G1();

        public dtCardII_EF_CA_Certificate_ControlCard_G1 EF_CA_Certificate = new dtCardII_EF_CA_Certificate_ControlCard_G1();

        public dtCardII_EF_Controller_Activity_Data_G1 EF_Controller_Activity_Data = new dtCardII_EF_Controller_Activity_Data_G1();
        
        protected dtCardII_ControlCard_G1(dtCardIIFiles files) : base(files)
        {
            // Order matters: file 0x0501 must be parsed first, because the activity data load
            // below takes its record count from it.
            files.LoadFileObject(EF_Application_Identification, 0x0501, dtenCardIIGeneration.G1, true, 0, false, false);
            files.LoadFileObject(EF_Card_Certificate, 0xC100, dtenCardIIGeneration.G1, true, 0, false, false);
            files.LoadFileObject(EF_CA_Certificate, 0xC108, dtenCardIIGeneration.G1, true, 0, false, false);
            // Before the 0x0501 load the identification object has not been filled from the card,
            // so moving this line up would pass an unread count.
            files.LoadFileObject(EF_Controller_Activity_Data, 0x050C, dtenCardIIGeneration.G1, true, EF_Application_Identification.ControlCardApplicationIdentification.NoOfControlActivityRecords, false, false);
        }

        public override string GetFullCardNumber()
        {
            return "xxxxControlCard";
        }

        protected override ValbevoSignatureInfo CheckCertificatesChain()
        {
            return ValbevoSignatureInfo.NotTested;
        }

        public override string ToString()
        {
            return "ControlCard";
        }

    }

    /// <summary>
    /// Workshop wrappers follow the control card pattern: each owns its record object from
    /// construction and forwards LoadFromStream to it. This one ignores noOfObjects.
    /// </summary>
    public class dtCardII_EF_Application_Identification_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            WorkshopCardApplicationIdentification.LoadfromStream(stream);
        }
        public ValbevoWorkshopCardApplicationIdentification WorkshopCardApplicationIdentification = new ValbevoWorkshopCardApplicationIdentification();
    }

    public class dtCardII_EF_Card_Certificate_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            CardCertificate.LoadFromStream(stream);
        }

        [lornerex.UI.bbTreezMember]
        public ValbevoCardCertificate_G1 CardCertificate = new ValbevoCardCertificate_G1();
    }

    public class dtCardII_EF_CA_Certificate_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects = 0)
        {
            MemberStateCertificate.LoadFromStream(stream);
        }

        [lornerex.UI.bbTreezMember]
        public ValbevoMemberStateCertificate_G1 MemberStateCertificate = new ValbevoMemberStateCertificate_G1();
    }
    
    /// <summary>
    /// Two records share one stream and are read back to back, so CardIdentification must stay
    /// before WorkshopCardHolderIdentification to match the order the bytes are parsed in.
    /// </summary>
    public class dtCardII_EF_Identification_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardIdentification.LoadFromStream(stream);
            WorkshopCardHolderIdentification.LoadFromStream(stream);
        }

        [lornerex.UI.bbTreezMember]
        public ValbevoCardIdentification CardIdentification = new ValbevoCardIdentification();

        [lornerex.UI.bbTreezMember]
        public ValbevoWorkshopCardHolderIdentification WorkshopCardHolderIdentification = new ValbevoWorkshopCardHolderIdentification();
    }

    public class dtCardII_EF_Card_Download_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            NoOfCalibrationsSinceDownload.LoadFromStream(stream);
        }
        public ValbevoNoOfCalibrationsSinceDownload NoOfCalibrationsSinceDownload = new ValbevoNoOfCalibrationsSinceDownload();
    }

    /// <summary>
    /// noOfObjects is the number of calibration records to read. GetTimeStart and GetTimeEnd later
    /// scan these records.
    /// </summary>
    public class dtCardII_EF_Calibration_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            WorkshopCalibrationData.LoadfromStream(stream, noOfObjects);
        }
        public ValbevoWorkshopCardCalibrationData WorkshopCalibrationData = new ValbevoWorkshopCardCalibrationData();
    }

    public class dtCardII_EF_Sensor_Installation_Data_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            SensoInstallationSecData.LoadFromStream(stream);
        }
        public ValbevoSensoInstallationSecData SensoInstallationSecData = new ValbevoSensoInstallationSecData();
    }

    public class dtCardII_EF_Events_Data_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardEventData.LoadFromStream_G1(stream, noOfObjects);
        }
        public ValbevoCardEventData CardEventData = new ValbevoCardEventData();
    }

    /// <summary>
    /// Faults, driver activity, vehicles used and places all forward noOfObjects as a count.
    /// Current usage, control activity and specific conditions read one record and ignore it.
    /// </summary>
    public class dtCardII_EF_Faults_Data_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardFaultData.LoadFromStream(stream, noOfObjects);
        }
        public ValbevoCardFaultData CardFaultData = new ValbevoCardFaultData();
    }

    public class dtCardII_EF_Driver_Activity_Data_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardDriverActivity.LoadFromStream(stream, noOfObjects);
        }
        public ValbevoCardDriverActivity CardDriverActivity = new ValbevoCardDriverActivity();
    }

    public class dtCardII_EF_Vehicles_Used_Workshop_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardVehiclesUsed.LoadFromStream(stream, noOfObjects);
        }
        public ValbevoCardVehiclesUsed CardVehiclesUsed = new ValbevoCardVehiclesUsed();
    }

    public class dtCardII_EF_Places_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardPlaceDailyWorkPeriod.LoadFromStream(stream, noOfObjects);
        }
        public ValbevoCardPlaceDailyWorkPeriod CardPlaceDailyWorkPeriod = new ValbevoCardPlaceDailyWorkPeriod();
    }

    public class dtCardII_EF_Current_Usage_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardCurrentUse.LoadFromStream(stream);
        }
        public ValbevoCardCurrentUse CardCurrentUse = new ValbevoCardCurrentUse();
    }

    public class dtCardII_EF_Control_Activity_Data_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardControlActivityDataRecord.LoadFromStream(stream);
        }
        public ValbevoCardControlActivityDataRecord CardControlActivityDataRecord = new ValbevoCardControlActivityDataRecord();
    }

    public class dtCardII_EF_Specific_Conditions_WorkshopCard_G1 : dtCardIIFileObject
    {
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardSpecificConditionData.LoadFromStream(stream);
        }
        public ValbevoCardSpecificConditionData CardSpecificConditionData = new ValbevoCardSpecificConditionData();
    }

    /// <summary>
    /// Its constructor loads no file beyond the two the base loads. The EF_* objects below
    /// therefore stay newly created until a derived type or a caller fills them.
    /// </summary>
    public abstract class dtCardII_WorkshopCard_G1 : dtCardII
    {
        public dtCardII_EF_Application_Identification_WorkshopCard_G1 EF_Application_Identification = new dtCardII_EF_Application_Identification_WorkshopCard_G1();

        public dtCardII_EF_Card_Certificate_WorkshopCard_G1 EF_Card_Certificate = new dtCardII_EF_Card_Certificate_WorkshopCard_G1();

        public dtCardII_EF_CA_Certificate_WorkshopCard_G1 EF_CA_Certificate = new dtCardII_EF_CA_Certificate_WorkshopCard_G1();

        public dtCardII_EF_Identification_WorkshopCard_G1 EF_Identification = new dtCardII_EF_Identification_WorkshopCard_G1();

        public dtCardII_EF_Card_Download_WorkshopCard_G1 EF_Card_Download = new dtCardII_EF_Card_Download_WorkshopCard_G1();

        public dtCardII_EF_Calibration_WorkshopCard_G1 EF_Calibration = new dtCardII_EF_Calibration_WorkshopCard_G1();

        public dtCardII_EF_Sensor_Installation_Data_WorkshopCard_G1 EF_Sensor_Installation_Data = new dtCardII_EF_Sensor_Installation_Data_WorkshopCard_G1();

        public dtCardII_EF_Events_Data_WorkshopCard_G1 EF_Events_Data = new dtCardII_EF_Events_Data_WorkshopCard_G1();

        public dtCardII_EF_Faults_Data_WorkshopCard_G1 EF_Faults_Data = new dtCardII_EF_Faults_Data_WorkshopCard_G1();

        public dtCardII_EF_Driver_Activity_Data_WorkshopCard_G1 EF_Driver_Activity_Data = new dtCardII_EF_Driver_Activity_Data_WorkshopCard_G1();

        public dtCardII_EF_Vehicles_Used_Workshop_G1 EF_Vehicles_Used = new dtCardII_EF_Vehicles_Used_Workshop_G1();

        public dtCardII_EF_Places_WorkshopCard_G1 EF_Places = new dtCardII_EF_Places_WorkshopCard_G1();

        public dtCardII_EF_Current_Usage_WorkshopCard_G1 EF_Current_Usage = new dtCardII_EF_Current_Usage_WorkshopCard_G1();

        public dtCardII_EF_Control_Activity_Data_WorkshopCard_G1 EF_Control_Activity_Data = new dtCardII_EF_Control_Activity_Data_WorkshopCard_G1();

        public dtCardII_EF_Specific_Conditions_WorkshopCard_G1 EF_Specific_Conditions = new dtCardII_EF_Specific_Conditions_WorkshopCard_G1();

        protected dtCardII_WorkshopCard_G1(dtCardIIFiles files) : base(files)
        {
        }

        /// <summary>
        /// Joins the issuing member state's tacho code and the card number with no separator, both
        /// taken from EF_Identification.
        /// </summary>
        public override string GetFullCardNumber()
        {
            string CARDIssuingMemberState = EF_Identification.CardIdentification.CardIssuingMemberState.ToTachoCode();
            string CARDNumber = EF_Identification.CardIdentification.CardNumber.ToString();
            return CARDIssuingMemberState + CARDNumber;
        }

        protected override ValbevoSignatureInfo CheckCertificatesChain()
        {
            return ValbevoSignatureInfo.NotTested;
        }

        /// <summary>
        /// Finds the earliest calibration NewTimeValue strictly after the lower cutoff; values at
        /// or before it, DateTime.MinValue included, are skipped. With no qualifying record the
        /// far-future initial value is returned, which is then later than GetTimeEnd's result.
        /// </summary>
        public override DateTime GetTimeStart()
        {
            DateTime retval = new DateTime(2099, 1, 1);

            foreach (ValbevoWorkshopCardCalibrationRecord calibration in EF_Calibration.WorkshopCalibrationData.CalibrationRecords)
            {
                if (calibration.NewTimeValue.Value > new DateTime(1995, 1, 1))
                    if (calibration.NewTimeValue.Value < retval)
                        retval = calibration.NewTimeValue.Value;
            }

            return retval;
        }

        /// <summary>
        /// Finds the latest calibration NewTimeValue strictly before the upper cutoff; with none,
        /// DateTime.MinValue is returned. A record between the two cutoffs counts toward both start
        /// and end.
        /// </summary>
        public override DateTime GetTimeEnd()
        {
            DateTime retval = DateTime.MinValue;

            foreach (ValbevoWorkshopCardCalibrationRecord calibration in EF_Calibration.WorkshopCalibrationData.CalibrationRecords)
            {
                if (calibration.NewTimeValue.Value < new DateTime(2050, 1, 1))
                    if (calibration.NewTimeValue.Value > retval)
                    retval = calibration.NewTimeValue.Value;
            }

            return retval;
        }

        public override string ToString()
        {
            return "WorkshopCard";
        }

    }


    public class dtCardII_EF_ICC : dtCardIIFileObject
    {
        /// <summary>
        /// Card ICC Identification.
        /// </summary>
        public ValbevoCardIccIdentification CardIccIdentification = new ValbevoCardIccIdentification();

        /// <summary>
        /// Load class dtCardII_EF_ICC from stream.
        /// </summary>
        /// <param name="stream">Stream to load data from.</param>
        /// <param name="noOfObjects">Not used.</param>
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardIccIdentification.LoadFromStream(stream);
        }
    }

    public class dtCardII_EF_IC : dtCardIIFileObject
    {
        /// <summary>
        /// Card IC Identification.
        /// </summary>
        public ValbevoCardChipIdentification CardChipIdentification = new ValbevoCardChipIdentification();

        /// <summary>
        /// Load class dtCardII_EF_IC from stream.
        /// </summary>
        /// <param name="stream">Stream to load data from.</param>
        /// <param name="noOfObjects">Not used.</param>
        public override void LoadFromStream(Stream stream, int noOfObjects)
        {
            CardChipIdentification.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Owns the file set, the card type and generation read from it, the two identification files
    /// and the overall signature state.
    /// </summary>
    public abstract class dtCardII 
    {
        /// <summary>
        /// ver001 to ver004 serve as exception messages in the driver card and in LoadFromStream.
        /// </summary>
        public static bbVersionText ver001 = new bbVersionText("001 verze dtCardII", "Neexistuje section 1 - Card_G1.pString");
        public static bbVersionText ver002 = new bbVersionText("002 verze dtCardII", "Neexistuje section 2 - Card_G2.pString");
        public static bbVersionText ver003 = new bbVersionText("003 verze dtCardII", "Neexistuje G1 ani G2 - karta nebyla natočena");
        public static bbVersionText ver004 = new bbVersionText("004 Chyba");
        public static bbL locNarizeniStruktury = new bbL("locNarizeniStruktury", "");

        /// <summary>
        /// Set from the file set in the constructor; the public setter lets callers change CardType
        /// afterwards.
        /// </summary>
        private dtenCardIIType bic;

        /// <summary>
        /// Declares that this file is DriverCard, WorkShopCard or ControlCard.
        /// </summary>
        public dtenCardIIType CardType { get => bic; set => bic = value; }

        /// <summary>
        /// The constructor replaces the G1 initializer with the file set's own generation, and
        /// there is no setter.
        /// </summary>
        dtenCardIIGeneration bid = dtenCardIIGeneration.G1;
        /// <summary>
        /// Declares that this file is generation 1 or generation 2.
        /// </summary>
        public dtenCardIIGeneration Generation { get => bid; }

        /// <summary>
        /// The constructor replaces this initial instance with the passed file set. Files,
        /// GetBinaryData and CheckSignatures therefore work on the same files the derived types
        /// loaded from.
        /// </summary>
        dtCardIIFiles bie = new dtCardIIFiles();
        /// <summary>
        /// Declares all files on the card.
        /// </summary>
        public dtCardIIFiles Files { get => bie; }

        ValbevoSignatureInfo bif = ValbevoSignatureInfo.NotTested;
        /// <summary>
        /// SignatureInfo summarizes the state of all signature checks.
        /// </summary>
        public ValbevoSignatureInfo SignatureInfo { get => bif; set => bif = value; }

        protected abstract ValbevoSignatureInfo CheckCertificatesChain();

        protected abstract ValbevoSignatureInfo CheckSignature(dtCardIIFile file);

        /// <summary>
        /// Checks the signatures of the card files and updates the SignatureInfo property of the class and every file.
        /// </summary>
        public void CheckSignatures()
        {
            bif = CheckCertificatesChain();

            foreach (dtCardIIFile file in bie.Items)
            {
                if ((file.FileID == 0x0005) || (file.FileID == 0x0002) || (file.FileID == 0x2F00) || (file.FileID == 0x2F01))
                    file.SignatureInfo = ValbevoSignatureInfo.NotTested;
                else
                {
                    // If CheckSignature throws, the loop stops with earlier files already updated
                    // and bif holding a partial merge.
                    file.SignatureInfo = CheckSignature(file);
                    bif.Merge(file.SignatureInfo);
                }
            }
        }

        /// <summary>
        /// Concrete cards implement these; the driver card answers them from G1 and G2.
        /// </summary>
        public abstract string GenerateFileName();
        public abstract DateTime GetTimeStart();
        public abstract DateTime GetTimeEnd();
        public abstract string GetFullCardNumber();

        /// <summary>
        /// EF_ICC and EF_IC are filled by the constructor from files 0x0002 and 0x0005.
        /// </summary>
        public dtCardII_EF_ICC EF_ICC = new dtCardII_EF_ICC();
        
        public dtCardII_EF_IC EF_IC = new dtCardII_EF_IC();

        /// <summary>
        /// Runs before any derived constructor body, so subclasses can already use Files, CardType,
        /// Generation, EF_ICC and EF_IC.
        /// </summary>
        protected dtCardII(dtCardIIFiles files)
        {
            bie = files;
            bic = files.dtGetCardType();
            bid = files.dtGetCardGeneration();

            files.LoadFileObject(EF_ICC, 0x0002, dtenCardIIGeneration.G1, false, 0, true, false);
            files.LoadFileObject(EF_IC, 0x0005, dtenCardIIGeneration.G1, false, 0, true, false);
        }
        internal static bool KnownFormat(Stream stream)
        {
            return dtCardIIFiles.KnownFormat(stream);
        }

        /// <summary>
        /// Reads all card files, then picks the concrete type from the card type the file set
        /// reports; any type other than a driver card throws ver004. Construction itself can also
        /// throw, for example ver003 when no generation has file 0x0501.
        /// </summary>
        public static dtCardII LoadFromStream(Stream stream)
        {
            dtCardIIFiles files = new dtCardIIFiles();
            files.dtReadFromStream(stream);

            dtenCardIIType b1 = files.dtGetCardType();
            dtenCardIIGeneration b2 = files.dtGetCardGeneration();

            if (b1 == dtenCardIIType.dtcitDriverCard)
                return new dtCardII_DriverCard(files);

            throw new Exception(dtCardII.ver004);
        }

        /// <summary>
        /// Wraps the array in a MemoryStream that is disposed when LoadFromStream returns. Null
        /// data makes the MemoryStream constructor throw ArgumentNullException.
        /// </summary>
        public static dtCardII LoadFromBytes(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                return LoadFromStream(ms);
            }
        }

        public byte[] GetBinaryData()
        {
            return bie.GetBinaryData();
        }
    }


}
