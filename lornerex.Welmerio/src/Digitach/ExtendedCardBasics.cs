/*
 * Reads workshop-card calibrations, control-card control activity and a card's current session
 * from a byte stream. Container types first read a header, then a caller-given number of records,
 * creating and adding each one before it reads itself. For calibrations the header is a total
 * count word and a one-byte newest pointer; for controls it is a newest pointer word. Each record
 * reads its fields in a fixed stored order into sub-objects created beforehand. Control records
 * can be compared by control time, but loading does not sort them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// One calibration entry of sixteen fields. The call order in LoadFromStream is the stored byte
    /// layout, so adding or moving a field shifts every field after it.
    /// </summary>
    public class ValbevoWorkshopCardCalibrationRecord
    {
        public ValbevoCalibrationPurpose CalibrationPurpose = new ValbevoCalibrationPurpose();
        public ValbevoVehicleIdentificationNumber VehicleIdentificationNumber = new ValbevoVehicleIdentificationNumber();
        public ValbevoVehicleRegistrationIdentification VehicleRegistration = new ValbevoVehicleRegistrationIdentification();
        public ValbevoWVehicleCharacteristicConstant wVehicleCharakteristicConstant = new ValbevoWVehicleCharacteristicConstant();
        public ValbevoKConstantOfRecordingEquipment kKonstantOfRecordingEquipment = new ValbevoKConstantOfRecordingEquipment();
        public ValbevoLTyreCircumference lTyreCircumference = new ValbevoLTyreCircumference();
        public ValbevoTyreSize TyreSize = new ValbevoTyreSize();
        public ValbevoSpeedAuthorized AuthorizedSpeed = new ValbevoSpeedAuthorized();
        public ValbevoOdometerShort OldOdometerValue = new ValbevoOdometerShort();
        public ValbevoOdometerShort NewOdometerValue = new ValbevoOdometerShort();
        public ValbevoTimeReal OldTimeValue = new ValbevoTimeReal();
        public ValbevoTimeReal NewTimeValue = new ValbevoTimeReal();
        public ValbevoTimeReal NextCalibrationDate = new ValbevoTimeReal();
        public ValbevoVuPartNumber VuPathNumber = new ValbevoVuPartNumber();
        public ValbevoVuSerialNumber VuSerialNumber = new ValbevoVuSerialNumber();
        public ValbevoSensorSerialNumber SensorSerialNumber = new ValbevoSensorSerialNumber();


        public void LoadFromStream(Stream stream)
        {
            this.CalibrationPurpose.LoadFromStream(stream);
            // The values 17 and 15 go to the number and registration readers as they stand, the
            // same values the other records in this code pass.
            this.VehicleIdentificationNumber.LoadFromStream(stream, 17);
            this.VehicleRegistration.LoadFromStream(stream, 15);
            this.wVehicleCharakteristicConstant.LoadFromStream(stream);
            this.kKonstantOfRecordingEquipment.LoadFromStream(stream);
            this.lTyreCircumference.LoadFromStream(stream);
            this.TyreSize.LoadFromStream(stream);
            this.AuthorizedSpeed.LoadFromStream(stream);
            this.OldOdometerValue.LoadFromStream(stream, 0);
            this.NewOdometerValue.LoadFromStream(stream, 0);
            this.OldTimeValue.LoadFromStream(stream, 4);
            this.NewTimeValue.LoadFromStream(stream, 4);
            this.NextCalibrationDate.LoadFromStream(stream, 4);
            this.VuPathNumber.LoadFromStream(stream);
            this.VuSerialNumber.LoadFromStream(stream);
            this.SensorSerialNumber.LoadFromStream(stream);
        }
    }

    /// <summary>
    /// Reads NoOfCardCalibrationRecords entries back to back; a count of zero reads nothing.
    /// </summary>
    public class ValbevoWorkshopCardCalibrationRecords : List<ValbevoWorkshopCardCalibrationRecord>
    {
        public void LoadfromStream(Stream stream, int NoOfCardCalibrationRecords)
        {
            for (int Rec = 1; Rec <= NoOfCardCalibrationRecords; Rec++)
            {
                ValbevoWorkshopCardCalibrationRecord rec = new ValbevoWorkshopCardCalibrationRecord();
                this.Add(rec);
                rec.LoadFromStream(stream);
            }
        }
    }

    public class ValbevoWorkshopCardCalibrationData
    {
        public UInt16 CalibrationTotalNumber;
        /// <summary>
        /// Unlike the word-sized pointers used elsewhere in this code, this pointer is a single
        /// byte.
        /// </summary>
        public Byte CalibrationPointerNewestRecord;
        public ValbevoWorkshopCardCalibrationRecords CalibrationRecords = new ValbevoWorkshopCardCalibrationRecords();

        public void LoadfromStream(Stream stream, int NoOfCardCalibrationRecords)
        {
            // CalibrationTotalNumber is only stored; the number of records read comes from the
            // argument, not from this value.
            this.CalibrationTotalNumber = dtDigitachUtils.dtWordFromStream(stream);
            this.CalibrationPointerNewestRecord = dtDigitachUtils.dtByteFromStream(stream);
            this.CalibrationRecords.LoadfromStream(stream, NoOfCardCalibrationRecords);
        }
    }

    /// <summary>
    /// One control performed with a control card, comparable by ControlTime so that a list of them
    /// can be sorted.
    /// </summary>
    public class ValbevoControlCardActivityRecord : IComparable<ValbevoControlCardActivityRecord>
    {
        public ValbevoControlType ControlType = new ValbevoControlType();
        public ValbevoTimeReal ControlTime = new ValbevoTimeReal();
        public ValbevoFullCardNumber ControlledCardNumber = new ValbevoFullCardNumber();
        public ValbevoVehicleRegistrationIdentification ControlledVehicleRegistration = new ValbevoVehicleRegistrationIdentification();
        public ValbevoTimeReal ControlDownloadPeriodBegin = new ValbevoTimeReal();
        public ValbevoTimeReal ControlDownloadPeriodEnd = new ValbevoTimeReal();


        public void LoadFromStream(Stream stream)
        {
            this.ControlType.LoadFromStream(stream);
            this.ControlTime.LoadFromStream(stream, 4);
            this.ControlledCardNumber.LoadFromStream(stream);
            this.ControlledVehicleRegistration.LoadFromStream(stream, 15);
            this.ControlDownloadPeriodBegin.LoadFromStream(stream, 4);
            this.ControlDownloadPeriodEnd.LoadFromStream(stream, 4);
        }


        #region IComparable<ValbevoControlCardActivityRecord> Member

        /// <summary>
        /// Compares only the time values; other must not be null.
        /// </summary>
        public int CompareTo(ValbevoControlCardActivityRecord other)
        {
            return this.ControlTime.Value.CompareTo(other.ControlTime.Value);
        }

        #endregion
    }

    /// <summary>
    /// Reads the records in stored order; call Sort afterwards to get time order.
    /// </summary>
    public class ValbevoControlCardActivityRecords : List<ValbevoControlCardActivityRecord>
    {
        public void LoadfromStream(Stream stream, int NoOfControlActivityRecords)
        {
            for (int Rec = 1; Rec <= NoOfControlActivityRecords; Rec++)
            {
                ValbevoControlCardActivityRecord rec = new ValbevoControlCardActivityRecord();
                this.Add(rec);
                rec.LoadFromStream(stream);
            }
        }
    }

    /// <summary>
    /// Control activity area: a newest pointer word, then the records.
    /// </summary>
    public class ValbevoControlCardControlActivityData
    {
        public UInt16 ControlPointerNewestRecord;
        public ValbevoControlCardActivityRecords ControlCardActivityRecords = new ValbevoControlCardActivityRecords();


        public void LoadfromStream(Stream stream, int NoOfControlActivityRecords)
        {
            this.ControlPointerNewestRecord = dtDigitachUtils.dtWordFromStream(stream);
            this.ControlCardActivityRecords.LoadfromStream(stream, NoOfControlActivityRecords);
        }
    }

    /// <summary>
    /// The session currently open on the card: its open time and vehicle registration.
    /// </summary>
    public class ValbevoCardCurrentUse
    {
        [lornerex.UI.bbTreezProperty]
        public ValbevoTimeReal SessionOpenTime;

        [lornerex.UI.bbTreezMember]
        public ValbevoVehicleRegistrationIdentification SessionOpenVehicle;

        public void LoadFromStream(Stream stream)
        {
            this.SessionOpenTime.LoadFromStream(stream, 4);
            this.SessionOpenVehicle.LoadFromStream(stream, 15);
        }

        /// <summary>
        /// The sub-objects are created here because LoadFromStream fills them in place.
        /// </summary>
        public ValbevoCardCurrentUse()
        {
            this.SessionOpenTime = new ValbevoTimeReal();
            this.SessionOpenVehicle = new ValbevoVehicleRegistrationIdentification();
        }
    }
}
