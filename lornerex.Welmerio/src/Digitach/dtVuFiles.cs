/*
 * Packs a block's SID and TREP bytes into one 16-bit code, with SID in the high byte and TREP in
 * the low byte, and tells whether a code or a byte pair is one the program accepts. The constants
 * name those codes.
 */
namespace lornerex.Welmerio.Digitach
{
	public class dtVuFiles
	{
		/// <summary>
		/// Each value is SID * 256 + TREP, as the trailing comments show; e.g. 118 * 256 + 49 =
		/// 30257 for the G2_2 overview.
		/// </summary>
		public const int WRD_DDP_028_VuDownloadInterfaceVersion_G2_2 = 30208; //118,0 - Tachograph Generation 2 version 2
		public const int WRD_DDP_029_VuOverview_G1 = 30209; //118,1
		public const int WRD_DDP_030_VuActivities_G1 = 30210;//118,2
		public const int WRD_DDP_031_VuEventsAndFaults_G1 = 30211;//118,3
		public const int WRD_DDP_032_VuDetailedSpeed_G1 = 30212;//118,4
		public const int WRD_DDP_033_VuTechnicalData_G1 = 30213;//118,5

		public const int WRD_DDP_029_VuOverview_G2 = 30241; //118,33
		public const int WRD_DDP_030_VuActivities_G2 = 30242;//118,34
		public const int WRD_DDP_031_VuEventsAndFaults_G2 = 30243;//118,35
		public const int WRD_DDP_032_VuDetailedSpeed_G2 = 30244;//118,36
		public const int WRD_DDP_033_VuTechnicalData_G2 = 30245;//118,37

		public const int WRD_DDP_029_VuOverview_G2_2 = 30257; //118,49
		public const int WRD_DDP_030_VuActivities_G2_2 = 30258;//118,50
		public const int WRD_DDP_031_VuEventsAndFaults_G2_2 = 30259;//118,51
		public const int WRD_DDP_033_VuTechnicalData_G2_2 = 30261;//118,53

		public const int WRD_DDP_006_CardDownload = 30214;//118,6

		public const int WRD_DDP_SIEMENS = 30226;//118,18
		public const int WRD_DDP_INF = 30225;//118,17
		public const int WRD_DDP_INF_FF = 30463;//118,255
		
		/// <summary>
		/// Returns true only for the codes compared in this expression; any other value, zero
		/// included, gives false.
		/// </summary>
		public static bool IsValidFile(ushort sidtrep)
		{
			return sidtrep == WRD_DDP_028_VuDownloadInterfaceVersion_G2_2 ||
				   sidtrep == WRD_DDP_029_VuOverview_G1 ||
				   sidtrep == WRD_DDP_030_VuActivities_G1 ||
				   sidtrep == WRD_DDP_031_VuEventsAndFaults_G1 ||
				   sidtrep == WRD_DDP_032_VuDetailedSpeed_G1 ||
				   sidtrep == WRD_DDP_033_VuTechnicalData_G1 ||
				   sidtrep == WRD_DDP_029_VuOverview_G2 ||
				   sidtrep == WRD_DDP_030_VuActivities_G2 ||
				   sidtrep == WRD_DDP_031_VuEventsAndFaults_G2 ||
				   sidtrep == WRD_DDP_032_VuDetailedSpeed_G2 ||
				   sidtrep == WRD_DDP_033_VuTechnicalData_G2 ||
				   sidtrep == WRD_DDP_029_VuOverview_G2_2 ||
				   sidtrep == WRD_DDP_030_VuActivities_G2_2 ||
				   sidtrep == WRD_DDP_031_VuEventsAndFaults_G2_2 ||
				   sidtrep == WRD_DDP_033_VuTechnicalData_G2_2 ||
				   sidtrep == WRD_DDP_006_CardDownload;
		}

		public static bool IsValidFile(byte sid, byte trep)
		{
			// Packs the pair before testing it: with sid 118 and trep 2, 118 << 8 is 30208, and
			// OR-ing 2 gives 30210. Both inputs are bytes, so the result always fits in a ushort.
			return IsValidFile((ushort)((sid << 8) | trep));
		}
	}
}
