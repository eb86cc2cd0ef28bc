/*
 * Parses VU download blocks from a stream and checks their signatures. Each concrete class fixes a
 * SID/TREP byte pair in its constructor. dtVuFile.LoadFromStream reads and matches that pair, then
 * calls the subclass hooks in a fixed order: unsigned data, signed data, signature. The bytes read
 * by the signed-data hook are captured into SignedBinaryData. The G1 and G2 bases check those
 * bytes in VerifySignature, using certificates from a loaded G1 overview or a supplied G2 VU
 * certificate, and store the outcome in SignatureInfo.
 */
using System;
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach
{
	/// <summary>
	/// Base for every block type. It holds the expected SID and TREP bytes, the captured signed
	/// bytes and the last verification result, while subclasses supply the stream hooks that
	/// LoadFromStream drives.
	/// </summary>
	public abstract class dtVuFile
	{
		/// <summary>
		/// Stays NotTested until a VerifySignature call replaces it with OK or with a result built
		/// from an exception message; loading a block never changes it.
		/// </summary>
		public ValbevoSignatureInfo SignatureInfo = ValbevoSignatureInfo.NotTested;
		/// <summary>
		/// Fixed at construction, together with _trep; LoadFromStream compares the first two bytes
		/// of the stream against this pair before reading anything else.
		/// </summary>
		private readonly byte _sid;
		private readonly byte _trep;
		public byte SID
		{
			get
			{
				return _sid;
			}
		}
		public byte TREP
		{
			get
			{
				return _trep;
			}
		}
		/// <summary>
		/// Null until LoadFromStream has run. Afterwards it holds the Data of the copy stream that
		/// brackets the signed-data hook, and both VerifySignature methods check this array.
		/// </summary>
		public byte[] SignedBinaryData;

		/// <summary>
		/// Subclasses pass constant pairs, e.g. 118 and 2 for the G1 activities block, which
		/// dtVuFiles packs as (118 &lt;&lt; 8) | 2 = 30210.
		/// </summary>
		public dtVuFile(byte SID, byte TREP)
		{
			_sid = SID;
			_trep = TREP;
		}

		/// <summary>
		/// Must read exactly the signed part of the block. Whatever it consumes lies between
		/// copyStream.Start and Copy in LoadFromStream, and reading too much or too little shifts
		/// where the signature read begins.
		/// </summary>
		public abstract void LoadSignedDataFromStream(Stream stream);
		/// <summary>
		/// Reads nothing by default. The overview blocks override it to read their certificates,
		/// which keeps those bytes out of SignedBinaryData.
		/// </summary>
		public virtual void LoadUnsignedDataFromStream(Stream stream){}
		/// <summary>
		/// The G1 and G2 bases implement this hook by loading their Signature object; the
		/// interface-version block overrides it again to read nothing.
		/// </summary>
		public abstract void LoadSignatureFromStream(Stream stream);

		/// <summary>
		/// Expects the stream to be positioned at a block's two header bytes and leaves it just
		/// after that block's signature, so blocks can be read one after another from one stream.
		/// </summary>
		public void LoadFromStream(Stream stream)
		{
			byte sid, trep;
			dtDigitachUtils.dtReadByte(stream, out sid);
			dtDigitachUtils.dtReadByte(stream, out trep);
			// A mismatch throws after the two header bytes have already been consumed, so a caller
			// that wants to try another class must rewind the stream itself.
			if ((SID != sid) || (TREP != trep))
			{
				throw (new Exception(GetType().Name + " cannot deal with file"));
			}

			long pos = stream.Position;
			// Unsigned data is read before the copy stream starts, so those bytes are not part of
			// what gets signed and checked.
			LoadUnsignedDataFromStream(stream);
			long datapos = stream.Position;
			// The using block disposes the copy stream once its Data has been stored in
			// SignedBinaryData.
			using (dtCopyStream copyStream = new dtCopyStream())
			{
				copyStream.Start(stream);
				LoadSignedDataFromStream(stream);
                // Copy runs only after the signed hook has advanced the stream, so the copy stream
                // sees the end of the signed part and not just its start.
                copyStream.Copy(stream);
				SignedBinaryData = copyStream.Data;
			}

			pos = stream.Position;
			// Read last because the signature follows the signed part in the stream;
			// SignedBinaryData is already set when this hook runs.
			LoadSignatureFromStream(stream);
			long sigpos = stream.Position;
		}

		/// <summary>
		/// Gives SignatureInfo.ToString(), so it shows the last VerifySignature result, or the
		/// initial NotTested value if no check has run.
		/// </summary>
		public string SignatureValue { get => SignatureInfo.ToString(); }
	}

	/// <summary>
	/// Base for G1 blocks. The signature is a single ValbevoSignature_G1 read from the stream, and
	/// a check needs the member-state and VU certificates held by a loaded G1 overview.
	/// </summary>
	public abstract class dtVuFile_G1 : dtVuFile
	{
		public ValbevoSignature_G1 Signature = new ValbevoSignature_G1();

		public dtVuFile_G1(byte SID, byte TREP) : base(SID, TREP)
		{
		}

		public override void LoadSignatureFromStream(Stream stream)
		{
			Signature.LoadFromStream(stream);
		}

		/// <summary>
		/// Both certificates come from the overview argument, so the overview block must have been
		/// loaded first. Any exception thrown inside the try, including one from a null overview,
		/// is caught. Its message becomes the stored result, so callers read failure from the
		/// returned value and not from an exception.
		/// </summary>
		public ValbevoSignatureInfo VerifySignature(ValbevoDDP_029_VuOverview overview)
		{
			try
			{
				Signature.CheckSignature(
					overview.MemberStateCertificate, overview.VUCertificate, SignedBinaryData
				);
				SignatureInfo = ValbevoSignatureInfo.OK;
			}
			catch (Exception ex)
			{
				SignatureInfo = new ValbevoSignatureInfo(ex.Message);
			}
			return SignatureInfo;
		}
	}
	/// <summary>
	/// Base for G2 blocks. The signature is read as a record array, and only its first record's
	/// SignatureData is checked against the supplied VU certificate.
	/// </summary>
	public abstract class dtVuFile_G2 : dtVuFile
	{
		public ValbevoSignatureRecordArray Signature = new ValbevoSignatureRecordArray();

		public dtVuFile_G2(byte SID, byte TREP) : base(SID, TREP)
		{
		}

		public override void LoadSignatureFromStream(Stream stream)
		{
			Signature.LoadFromStream(stream);
		}

		/// <summary>
		/// Hands SignedBinaryData and the first signature record to certificate.VerifyData. An
		/// exception from the check, or from a null certificate or signature record, is caught, and
		/// its message becomes the returned and stored result.
		/// </summary>
		public ValbevoSignatureInfo VerifySignature(ValbevoVuCertificate_G2 certificate)
		{
			try
			{
				certificate.VerifyData(SignedBinaryData, Signature.First.SignatureData);
				SignatureInfo = ValbevoSignatureInfo.OK;
			}
			catch (Exception ex)
			{
				SignatureInfo = new ValbevoSignatureInfo(ex.Message);
			}
			return SignatureInfo;
		}
	}

	/// <summary>
	/// D.D.P. 028 VU Download Interface Version
	/// </summary>
	public class ValbevoDDP_028_VuDownloadInterfaceVersion_G2_2 : dtVuFile_G1
	{
		/// <summary>
		/// The only signed content of this block; it is read by LoadSignedDataFromStream and so
		/// ends up in SignedBinaryData.
		/// </summary>
		[bbTreezProperty] public ValbevoDownloadInterfaceVersion DownloadInterfaceVersion = new ValbevoDownloadInterfaceVersion();
		public ValbevoDDP_028_VuDownloadInterfaceVersion_G2_2() : base(118, 0)
		{
		}

		/// <summary>
		/// Reads nothing, so for this block the stream stops right after the version data, and
		/// Signature keeps the object created by the G1 base.
		/// </summary>
		public override void LoadSignatureFromStream(Stream stream)
		{
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			DownloadInterfaceVersion.LoadFromStream(stream);
		}
	}

	/// <summary>
	/// D.D.P. 029 VU Overview
	/// </summary>
	public class ValbevoDDP_029_VuOverview : dtVuFile_G1
	{
		/// <summary>
		/// Read as unsigned data. G1 VerifySignature takes these two certificates from this object
		/// when it checks any G1 block of the same download.
		/// </summary>
		public ValbevoMemberStateCertificate_G1 MemberStateCertificate = new ValbevoMemberStateCertificate_G1();
		public ValbevoVUCertificate_G1 VUCertificate = new ValbevoVUCertificate_G1();
		[bbTreezProperty] public ValbevoVehicleIdentificationNumber VehicleIdentificationNumber = new ValbevoVehicleIdentificationNumber();
		[bbTreezMember] public ValbevoVehicleRegistrationIdentification VehicleRegistrationIdentification = new ValbevoVehicleRegistrationIdentification();
		[bbTreezProperty] public ValbevoCurrentDateTime CurrentDateTime = new ValbevoCurrentDateTime();
		[bbTreezMember] public ValbevoVuDownloadablePeriod VuDownloadablePeriod = new ValbevoVuDownloadablePeriod();
		[bbTreezProperty] public ValbevoCardSlotsStatus CardSlotsStatus = new ValbevoCardSlotsStatus();
		[bbTreezMember] public ValbevoVuDownloadActivityData VuDownloadActivityData = new ValbevoVuDownloadActivityData();
		[bbTreezMember] public ValbevoVuCompanyLocksData VuCompanyLocksData = new ValbevoVuCompanyLocksData();
		[bbTreezMember] public ValbevoVuControlActivityData VuControlActivityData = new ValbevoVuControlActivityData();
		public ValbevoDDP_029_VuOverview() : base(118, 1)
		{
		}

		public override void LoadUnsignedDataFromStream(Stream stream)
		{
			MemberStateCertificate.LoadFromStream(stream);
			VUCertificate.LoadFromStream(stream);
		}

		/// <summary>
		/// The calls follow the byte order of the block, so reordering them shifts every field
		/// after the change. The second arguments are passed unchanged to each item's loader.
		/// </summary>
		public override void LoadSignedDataFromStream(Stream stream)
		{
			VehicleIdentificationNumber.LoadFromStream(stream, 17);
			VehicleRegistrationIdentification.LoadFromStream(stream, 15);
			CurrentDateTime.LoadFromStream(stream, 4);
			VuDownloadablePeriod.LoadFromStream(stream, 16);
			CardSlotsStatus.LoadFromStream(stream, 1);
			VuDownloadActivityData.LoadFromStream(stream);
			VuCompanyLocksData.LoadFromStream(stream);
			VuControlActivityData.LoadFromStream(stream);
		}	   
	}

	/// <summary>
	/// The same layout as the G1 overview, with TREP 33, except that every item is a record array
	/// whose loader takes only the stream. The certificate arrays are again read as unsigned data.
	/// </summary>
	public class ValbevoDDP_029_VuOverview_G2 : dtVuFile_G2
	{
		public ValbevoMemberStateCertificateRecordArray MemberStateCertificateRecordArray = new ValbevoMemberStateCertificateRecordArray();
		public ValbevoVuCertificateRecordArray VuCertificateRecordArray = new ValbevoVuCertificateRecordArray();
		[bbTreezMember] public ValbevoVehicleidentificationNumberArray VehicleIdentificationNumberRecordArray = new ValbevoVehicleidentificationNumberArray();
		[bbTreezMember] public ValbevoVehicleRegistrationNumberRecordArray VehicleRegistrationNumberRecordArray = new ValbevoVehicleRegistrationNumberRecordArray();
		[bbTreezMember] public ValbevoCurrentDateTimeRecordArray CurrentDateTimeRecordArray = new ValbevoCurrentDateTimeRecordArray();
		[bbTreezMember] public ValbevoVuDownloadablePeriodRecordArray VuDownloadablePeriodRecordArray = new ValbevoVuDownloadablePeriodRecordArray();
		[bbTreezMember] public ValbevoCardSlotsStatusRecordArray CardSlotsStatusRecordArray = new ValbevoCardSlotsStatusRecordArray();
		[bbTreezMember] public ValbevoVuDownloadActivityDataRecordArray VuDownloadActivityDataRecordArray = new ValbevoVuDownloadActivityDataRecordArray();
		[bbTreezMember] public ValbevoVuCompanyLocksRecordArray VuCompanyLocksRecordArray = new ValbevoVuCompanyLocksRecordArray();
		[bbTreezMember] public ValbevoVuControlActivityRecordArray VuControlActivityRecordArray = new ValbevoVuControlActivityRecordArray();
		public ValbevoDDP_029_VuOverview_G2() : base(118, 33)
		{
		}

		/// <summary>
		/// Keeps the certificate arrays out of SignedBinaryData, as in the G1 overview.
		/// </summary>
		public override void LoadUnsignedDataFromStream(Stream stream)
		{
			MemberStateCertificateRecordArray.LoadFromStream(stream);
			VuCertificateRecordArray.LoadFromStream(stream);
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VehicleIdentificationNumberRecordArray.LoadFromStream(stream);
			VehicleRegistrationNumberRecordArray.LoadFromStream(stream);
			CurrentDateTimeRecordArray.LoadFromStream(stream);
			VuDownloadablePeriodRecordArray.LoadFromStream(stream);
			CardSlotsStatusRecordArray.LoadFromStream(stream);
			VuDownloadActivityDataRecordArray.LoadFromStream(stream);
			VuCompanyLocksRecordArray.LoadFromStream(stream);
			VuControlActivityRecordArray.LoadFromStream(stream);
		}
	}
	/// <summary>
	/// Matches the G2 overview except for TREP 49 and the _G2_2 vehicle registration array type.
	/// </summary>
	public class ValbevoDDP_029_VuOverview_G2_2 : dtVuFile_G2
	{
		public ValbevoMemberStateCertificateRecordArray MemberStateCertificateRecordArray = new ValbevoMemberStateCertificateRecordArray();
		public ValbevoVuCertificateRecordArray VuCertificateRecordArray = new ValbevoVuCertificateRecordArray();
		[bbTreezMember] public ValbevoVehicleidentificationNumberArray VehicleIdentificationNumberRecordArray = new ValbevoVehicleidentificationNumberArray();
		[bbTreezMember] public ValbevoVehicleRegistrationNumberRecordArray_G2_2 VehicleRegistrationNumberRecordArray = new ValbevoVehicleRegistrationNumberRecordArray_G2_2();
		[bbTreezMember] public ValbevoCurrentDateTimeRecordArray CurrentDateTimeRecordArray = new ValbevoCurrentDateTimeRecordArray();
		[bbTreezMember] public ValbevoVuDownloadablePeriodRecordArray VuDownloadablePeriodRecordArray = new ValbevoVuDownloadablePeriodRecordArray();		
		[bbTreezMember] public ValbevoCardSlotsStatusRecordArray CardSlotsStatusRecordArray = new ValbevoCardSlotsStatusRecordArray();
		[bbTreezMember] public ValbevoVuDownloadActivityDataRecordArray VuDownloadActivityDataRecordArray = new ValbevoVuDownloadActivityDataRecordArray();
		[bbTreezMember] public ValbevoVuCompanyLocksRecordArray VuCompanyLocksRecordArray = new ValbevoVuCompanyLocksRecordArray();
		[bbTreezMember] public ValbevoVuControlActivityRecordArray VuControlActivityRecordArray = new ValbevoVuControlActivityRecordArray();
		
		public ValbevoDDP_029_VuOverview_G2_2() : base(118, 49)
		{
		}

		public override void LoadUnsignedDataFromStream(Stream stream)
		{
			MemberStateCertificateRecordArray.LoadFromStream(stream);
			VuCertificateRecordArray.LoadFromStream(stream);
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VehicleIdentificationNumberRecordArray.LoadFromStream(stream);
			VehicleRegistrationNumberRecordArray.LoadFromStream(stream);
			CurrentDateTimeRecordArray.LoadFromStream(stream);
			VuDownloadablePeriodRecordArray.LoadFromStream(stream);
			CardSlotsStatusRecordArray.LoadFromStream(stream);
			VuDownloadActivityDataRecordArray.LoadFromStream(stream);
			VuCompanyLocksRecordArray.LoadFromStream(stream);
			VuControlActivityRecordArray.LoadFromStream(stream);
		}
	}

	/// <summary>
	/// G1 activities for one day. Instances sort by the day held in TimeReal, and ToString shows
	/// that date with the signature result.
	/// </summary>
	public class ValbevoDDP_030_VuActivities : dtVuFile_G1, IComparable<ValbevoDDP_030_VuActivities>
	{
		[bbTreezMember] public ValbevoVuActivityDailyData VuActivityDailyData;
		public override string ToString()
		{
			// The null-conditional operators turn a null TimeReal or SignatureInfo into empty text
			// instead of throwing.
			return "Date:" + TimeReal?.ToString() + " SigVal:" + SignatureInfo?.ToString() ;
		}
		[bbTreezProperty] public ValbevoTimeReal TimeReal = new ValbevoTimeReal();
		[bbTreezProperty] public ValbevoOdometerValueMidnight OdometerValueMidnight = new ValbevoOdometerValueMidnight();
		[bbTreezMember] public ValbevoVuCardIWData VuCardIWData = new ValbevoVuCardIWData();
		[bbTreezMember] public ValbevoVuPlaceDailyWorkPeriodData VuPlaceDailyWorkPeriodData = new ValbevoVuPlaceDailyWorkPeriodData();
		[bbTreezMember] public ValbevoVuSpecificConditionData VuSpecificConditionData = new ValbevoVuSpecificConditionData();
		/// <summary>
		/// Runs after the field initializers have created TimeReal. VuActivityDailyData receives
		/// that same TimeReal instance, not a copy of its value.
		/// </summary>
		public ValbevoDDP_030_VuActivities() : base(118, 2)
		{
			VuActivityDailyData = new ValbevoVuActivityDailyData(TimeReal);
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			TimeReal.LoadFromStream(stream, 4);
			// Drops the time of day. For example, a value read as 14:30:15 becomes 00:00:00 of the
			// same day, so CompareTo orders blocks by day only.
			TimeReal.Value = new DateTime(TimeReal.Value.Year, TimeReal.Value.Month, TimeReal.Value.Day, 0, 0, 0, 0);

			OdometerValueMidnight.LoadFromStream(stream, 0);
			VuCardIWData.LoadFromStream(stream);
			// Loaded after TimeReal has been read and truncated, so the daily data object, which
			// shares the TimeReal instance, sees the day already in place.
			VuActivityDailyData.LoadFromStream(stream);
			VuPlaceDailyWorkPeriodData.LoadFromStream(stream);
			VuSpecificConditionData.LoadFromStream(stream);
		}

		/// <summary>
		/// Lets a list of blocks be sorted by ascending day. A null other throws because its
		/// TimeReal is read directly.
		/// </summary>
		public int CompareTo(ValbevoDDP_030_VuActivities other)
		{
			return (TimeReal.Value.CompareTo(other.TimeReal.Value));
		}
	}

	/// <summary>
	/// G2 activities for one day, with TREP 34. The day comes from the first record of
	/// DateOfDayDownloadedRecordArray, which both CompareTo and ToString use.
	/// </summary>
	public class ValbevoDDP_030_VuActivities_G2 : dtVuFile_G2, IComparable<ValbevoDDP_030_VuActivities_G2>
	{
		[bbTreezMember] public ValbevoDateOfDayDownloadedRecordArray DateOfDayDownloadedRecordArray = new ValbevoDateOfDayDownloadedRecordArray();
		[bbTreezMember] public ValbevoOdometerValueMidnightRecordArray OdometerValueMidnightRecordArray = new ValbevoOdometerValueMidnightRecordArray();
		[bbTreezMember] public ValbevoVuCardIWRecordArray VuCardIWRecordArray = new ValbevoVuCardIWRecordArray();		
		[bbTreezMember] public ValbevoVuActivityDailyRecordArray VuActivityDailyRecordArray = new ValbevoVuActivityDailyRecordArray();		
		[bbTreezMember] public ValbevoVuPlaceDailyWorkPeriodRecordArray VuPlaceDailyWorkPeriodRecordArray = new ValbevoVuPlaceDailyWorkPeriodRecordArray();
		[bbTreezMember] public ValbevoVuGNSSADRecordArray VuGNSSADRecordArray = new ValbevoVuGNSSADRecordArray();
		[bbTreezMember] public ValbevoVuSpecificConditionRecordArray VuSpecificConditionRecordArray = new ValbevoVuSpecificConditionRecordArray();
		public ValbevoDDP_030_VuActivities_G2() : base(118, 34)
		{

		}

		/// <summary>
		/// Orders blocks by the first downloaded-date record of each. Both arrays must already be
		/// loaded, since First is read without a check.
		/// </summary>
		public int CompareTo(ValbevoDDP_030_VuActivities_G2 other)
		{
			return (DateOfDayDownloadedRecordArray.First.Value.CompareTo(other.DateOfDayDownloadedRecordArray.First.Value));
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			DateOfDayDownloadedRecordArray.LoadFromStream(stream);

			OdometerValueMidnightRecordArray.LoadFromStream(stream);

			VuCardIWRecordArray.LoadFromStream(stream);
			// Must run after the date array is loaded and before the activity array loads, so the
			// activity array has this day's date while it reads. Moving it below the next line
			// leaves it with whatever DayDate it held before.
			VuActivityDailyRecordArray.DayDate = DateOfDayDownloadedRecordArray.First.Value;
			VuActivityDailyRecordArray.LoadFromStream(stream);
			VuPlaceDailyWorkPeriodRecordArray.LoadFromStream(stream);
			VuGNSSADRecordArray.LoadFromStream(stream);
			VuSpecificConditionRecordArray.LoadFromStream(stream);
		}

		public override string ToString()
		{
			return "Date:" + DateOfDayDownloadedRecordArray.First.ToString() + " SigVal:" + SignatureInfo?.ToString();
		}
	}
	/// <summary>
	/// G2_2 activities block, with TREP 50. It reads the same arrays as the G2 block, then reads
	/// border-crossing and load/unload arrays last, and also uses _G2_2 types for place and GNSS
	/// records.
	/// </summary>
	public class ValbevoDDP_030_VuActivities_G2_2 : dtVuFile_G2, IComparable<ValbevoDDP_030_VuActivities_G2_2>
	{
		[bbTreezMember] public ValbevoDateOfDayDownloadedRecordArray DateOfDayDownloadedRecordArray = new ValbevoDateOfDayDownloadedRecordArray();
		[bbTreezMember] public ValbevoOdometerValueMidnightRecordArray OdometerValueMidnightRecordArray = new ValbevoOdometerValueMidnightRecordArray();
		[bbTreezMember] public ValbevoVuCardIWRecordArray VuCardIWRecordArray = new ValbevoVuCardIWRecordArray();		
		[bbTreezMember] public ValbevoVuActivityDailyRecordArray VuActivityDailyRecordArray = new ValbevoVuActivityDailyRecordArray();		
		[bbTreezMember] public ValbevoVuPlaceDailyWorkPeriodRecordArray_G2_2 VuPlaceDailyWorkPeriodRecordArray = new ValbevoVuPlaceDailyWorkPeriodRecordArray_G2_2();
		[bbTreezMember] public ValbevoVuGNSSADRecordArray_G2_2 VuGNSSADRecordArray = new ValbevoVuGNSSADRecordArray_G2_2();
		[bbTreezMember] public ValbevoVuSpecificConditionRecordArray VuSpecificConditionRecordArray = new ValbevoVuSpecificConditionRecordArray();
		[bbTreezMember] public ValbevoVuBorderCrossingRecordArray_G2_2 VuBorderCrossingRecordArray = new ValbevoVuBorderCrossingRecordArray_G2_2();
		[bbTreezMember] public ValbevoVuLoadUnloadRecordArray_G2_2 VuLoadUnloadRecordArray = new ValbevoVuLoadUnloadRecordArray_G2_2();
		public ValbevoDDP_030_VuActivities_G2_2() : base(118, 50)	
		{

		}

		public int CompareTo(ValbevoDDP_030_VuActivities_G2_2 other)
		{
			return (DateOfDayDownloadedRecordArray.First.Value.CompareTo(other.DateOfDayDownloadedRecordArray.First.Value));
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			DateOfDayDownloadedRecordArray.LoadFromStream(stream);

			OdometerValueMidnightRecordArray.LoadFromStream(stream);

			VuCardIWRecordArray.LoadFromStream(stream);
			// As in the G2 block, this must come between loading the date array and loading the
			// activity array.
			VuActivityDailyRecordArray.DayDate = DateOfDayDownloadedRecordArray.First.Value;
			VuActivityDailyRecordArray.LoadFromStream(stream);
			VuPlaceDailyWorkPeriodRecordArray.LoadFromStream(stream);
			VuGNSSADRecordArray.LoadFromStream(stream);
			VuSpecificConditionRecordArray.LoadFromStream(stream);
			VuBorderCrossingRecordArray.LoadFromStream(stream);
			VuLoadUnloadRecordArray.LoadFromStream(stream);
		}

		public override string ToString()
		{
			return "Date:" + DateOfDayDownloadedRecordArray.First.ToString() + " SigVal:" + SignatureInfo?.ToString();
		}
	}

	/// <summary>
	/// G1 events and faults block, with TREP 3. The five items are read in the order shown, and all
	/// of them are signed data.
	/// </summary>
	public class ValbevoDDP_031_VuEventsAndFaults : dtVuFile_G1
	{
		[bbTreezMember] public ValbevoVuFaultData VuFaultData = new ValbevoVuFaultData();
		[bbTreezMember] public ValbevoVuEventData VuEventData = new ValbevoVuEventData();
		[bbTreezMember] public ValbevoVuOverSpeedingControlData VuOverSpeedingControlData = new ValbevoVuOverSpeedingControlData();
		[bbTreezMember] public ValbevoVuOverSpeedingEventData VuOverSpeedingEventData = new ValbevoVuOverSpeedingEventData();
		[bbTreezMember] public ValbevoVuTimeAdjustmentData VuTimeAdjustmentData = new ValbevoVuTimeAdjustmentData();
		public ValbevoDDP_031_VuEventsAndFaults() : base(118, 3)
		{
		}
		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuFaultData.LoadFromStream(stream);
			VuEventData.LoadFromStream(stream);
			VuOverSpeedingControlData.LoadFromStream(stream, -1);
			VuOverSpeedingEventData.LoadFromStream(stream);
			VuTimeAdjustmentData.LoadFromStream(stream);
		}
	}


	/// <summary>
	/// G2 events and faults block, with TREP 35. Each item is a record array read from the stream
	/// in the order of the loader calls.
	/// </summary>
	public class ValbevoDDP_031_VuEventsAndFaults_G2 : dtVuFile_G2
	{
		[bbTreezMember] public ValbevoVuFaultRecordArray VuFaultRecordArray = new ValbevoVuFaultRecordArray();
		[bbTreezMember] public ValbevoVuEventRecordArray VuEventRecordArray = new ValbevoVuEventRecordArray();
		[bbTreezMember] public ValbevoVuOverspeedingControlDataRecordArray VuOverspeedingControlRecordArray = new ValbevoVuOverspeedingControlDataRecordArray();
		[bbTreezMember] public ValbevoVuOverspeedingEventRecordArray VuOverspeedingEventRecordArray = new ValbevoVuOverspeedingEventRecordArray();
		[bbTreezMember] public ValbevoVuTimeAdjustmentRecordArray VuTimeAdjustmentRecordArray = new ValbevoVuTimeAdjustmentRecordArray();
		[bbTreezMember] public ValbevoVuTimeAdjustmentGNSSRecordArray VuTimeAdjustmentGNSSRecordArray = new ValbevoVuTimeAdjustmentGNSSRecordArray();
		public ValbevoDDP_031_VuEventsAndFaults_G2() : base(118, 35)
		{
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuFaultRecordArray.LoadFromStream(stream);
			VuEventRecordArray.LoadFromStream(stream);
			VuOverspeedingControlRecordArray.LoadFromStream(stream);
			VuOverspeedingEventRecordArray.LoadFromStream(stream);
			VuTimeAdjustmentRecordArray.LoadFromStream(stream);
		}
	}
	/// <summary>
	/// The same fields and read order as the G2 events block, but with TREP 51.
	/// </summary>
	public class ValbevoDDP_031_VuEventsAndFaults_G2_2 : dtVuFile_G2
	{
		[bbTreezMember] public ValbevoVuFaultRecordArray VuFaultRecordArray = new ValbevoVuFaultRecordArray();
		[bbTreezMember] public ValbevoVuEventRecordArray VuEventRecordArray = new ValbevoVuEventRecordArray();
		[bbTreezMember] public ValbevoVuOverspeedingControlDataRecordArray VuOverspeedingControlRecordArray = new ValbevoVuOverspeedingControlDataRecordArray();
		[bbTreezMember] public ValbevoVuOverspeedingEventRecordArray VuOverspeedingEventRecordArray = new ValbevoVuOverspeedingEventRecordArray();
		[bbTreezMember] public ValbevoVuTimeAdjustmentRecordArray VuTimeAdjustmentRecordArray = new ValbevoVuTimeAdjustmentRecordArray();
		[bbTreezMember] public ValbevoVuTimeAdjustmentGNSSRecordArray VuTimeAdjustmentGNSSRecordArray = new ValbevoVuTimeAdjustmentGNSSRecordArray();
		public ValbevoDDP_031_VuEventsAndFaults_G2_2() : base(118, 51)
		{
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuFaultRecordArray.LoadFromStream(stream);
			VuEventRecordArray.LoadFromStream(stream);
			VuOverspeedingControlRecordArray.LoadFromStream(stream);
			VuOverspeedingEventRecordArray.LoadFromStream(stream);
			VuTimeAdjustmentRecordArray.LoadFromStream(stream);
		}
	}

	/// <summary>
	/// G1 detailed speed block, with TREP 4. ToString reports the block count taken from
	/// VuDetailedSpeedData.
	/// </summary>
	public class ValbevoDDP_032_VuDetailedSpeed : dtVuFile_G1
	{
		public ValbevoVuDetailedSpeedData VuDetailedSpeedData = new ValbevoVuDetailedSpeedData();
		public ValbevoDDP_032_VuDetailedSpeed() : base(118, 4)
		{
		}

		public override string ToString()
		{
			return "Cont:" + VuDetailedSpeedData.NoOfSpeedBlocks.ToString();
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuDetailedSpeedData.LoadFromStream(stream);
		}
	}

	/// <summary>
	/// G2 detailed speed block, with TREP 36. All of its signed data is one record array of speed
	/// blocks.
	/// </summary>
	public class ValbevoDDP_032_VuDetailedSpeed_G2 : dtVuFile_G2
	{
		public ValbevoVuDetailedSpeedBlockRecordArray VuDetailedSpeedBlockRecordArray = new ValbevoVuDetailedSpeedBlockRecordArray();
		public ValbevoDDP_032_VuDetailedSpeed_G2() : base(118, 36)
		{
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuDetailedSpeedBlockRecordArray.LoadFromStream(stream);
		}

		public override string ToString()
		{
			return "Cont:" + VuDetailedSpeedBlockRecordArray.Records?.ToString();
		}
	}

	/// <summary>
	/// G1 technical data block, with TREP 5. Identification, paired sensor and calibration data are
	/// read in that order.
	/// </summary>
	public class ValbevoDDP_033_VuTechnicalData : dtVuFile_G1
	{
		[bbTreezMember] public ValbevoVuIdentification VuIdentification = new ValbevoVuIdentification();
		[bbTreezMember] public ValbevoSensorPaired SensorPaired = new ValbevoSensorPaired();
		[bbTreezMember] public ValbevoVuCalibrationData VuCalibrationData = new ValbevoVuCalibrationData();
		public ValbevoDDP_033_VuTechnicalData() : base(118, 5)
		{
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuIdentification.LoadFromStream(stream);
			SensorPaired.LoadFromStream(stream);
			VuCalibrationData.LoadFromStream(stream);
		}
	}

	/// <summary>
	/// G2 technical data block, with TREP 37. Its seven record arrays are read in the order of the
	/// loader calls, and each one starts where the previous one ended.
	/// </summary>
	public class ValbevoDDP_033_VuTechnicalData_G2 : dtVuFile_G2
	{
		
		[bbTreezMember] public ValbevoVuIdentificationRecordArray VuIdentificationRecordArray = new ValbevoVuIdentificationRecordArray();
		[bbTreezMember] public ValbevoVuSensorPairedRecordArray VuSensorPairedRecordArray = new ValbevoVuSensorPairedRecordArray();
		[bbTreezMember] public ValbevoVuSensorExternalGNSSCoupledRecordArray VuSensorExternalGNSSCoupledRecordArray = new ValbevoVuSensorExternalGNSSCoupledRecordArray();
		[bbTreezMember] public ValbevoVuCalibrationRecordArray VuCalibrationRecordArray = new ValbevoVuCalibrationRecordArray();
		[bbTreezMember] public ValbevoVuCardRecordArray VuCardRecordArray = new ValbevoVuCardRecordArray();
		[bbTreezMember] public ValbevoVuITSConsentRecordArray VuITSConsentRecordArray = new ValbevoVuITSConsentRecordArray();
		[bbTreezMember] public ValbevoVuPowerSupplyInterruptionRecordArray VuPowerSupplyInterruptionRecordArray = new ValbevoVuPowerSupplyInterruptionRecordArray();
		public ValbevoDDP_033_VuTechnicalData_G2() : base(118, 37)
		{
		}

		public override void LoadSignedDataFromStream(Stream stream)
		{
			VuIdentificationRecordArray.LoadFromStream(stream);
			VuSensorPairedRecordArray.LoadFromStream(stream);
			VuSensorExternalGNSSCoupledRecordArray.LoadFromStream(stream);
			VuCalibrationRecordArray.LoadFromStream(stream);
			VuCardRecordArray.LoadFromStream(stream);
			VuITSConsentRecordArray.LoadFromStream(stream);
			VuPowerSupplyInterruptionRecordArray.LoadFromStream(stream);
		}
	}
}
