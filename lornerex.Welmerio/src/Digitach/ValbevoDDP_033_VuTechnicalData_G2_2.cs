/*
 * Describes a technical-data block as seven record arrays read back to back from the stream.
 * LoadSignedDataFromStream fills them in a fixed order. ValbevoDDPData creates and loads this
 * block, and CheckSignatures later verifies its signature with the VU certificate.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach {
	/// <summary>
	/// Technical data block of the G2_2 layout, loaded by ValbevoDDPData when it meets tag 0x7655.
	/// </summary>
	public class ValbevoDDP_033_VuTechnicalData_G2_2 : dtVuFile_G2 {
		[bbTreezMember]
		public ValbevoVuIdentificationRecordArray_G2_2 VuIdentificationRecordArray = new ValbevoVuIdentificationRecordArray_G2_2();
		[bbTreezMember]
		public ValbevoVuSensorPairedRecordArray VuSensorPairedRecordArray = new ValbevoVuSensorPairedRecordArray();
		[bbTreezMember]
		public ValbevoVuSensorExternalGNSSCoupledRecordArray VuSensorExternalGNSSCoupledRecordArray =
			new ValbevoVuSensorExternalGNSSCoupledRecordArray();
		[bbTreezMember]
		public ValbevoVuCalibrationRecordArray_G2_2 VuCalibrationRecordArray = new ValbevoVuCalibrationRecordArray_G2_2();
		[bbTreezMember]
		public ValbevoVuCardRecordArray VuCardRecordArray = new ValbevoVuCardRecordArray();
		[bbTreezMember]
		public ValbevoVuITSConsentRecordArray VuITSConsentRecordArray = new ValbevoVuITSConsentRecordArray();
		[bbTreezMember]
		public ValbevoVuPowerSupplyInterruptionRecordArray VuPowerSupplyInterruptionRecordArray = new ValbevoVuPowerSupplyInterruptionRecordArray();

		public ValbevoDDP_033_VuTechnicalData_G2_2() : base(118, 53) { }

		/// <summary>
		/// Each array reads from wherever the previous one stopped, so this order must match the
		/// byte layout; swapping two calls would misread both.
		/// </summary>
		public override void LoadSignedDataFromStream(System.IO.Stream stream) {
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
