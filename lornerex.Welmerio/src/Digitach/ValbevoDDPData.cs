/*
 * Parses a vehicle unit download into typed blocks of three generations (G1, G2, G2_2), then
 * checks their signatures and derives dates, a file name and the VIN from them. LoadFromStream
 * detects the layout with _GetDefinitionName and skips any header. It then loops: _nextTRTP peeks
 * the next two-byte tag, a switch creates the matching block, and that block reads itself from the
 * stream starting at the tag. After the loop, PostLoadProcess orders the activity lists and
 * BinaryData keeps the raw bytes. ParseVuBlockInfo, _ToNextTRTP, _CanLoadData and _IsValidNextData
 * form a separate probe that looks for a loadable block without moving the caller's position.
 * CheckSignatures and the date helpers read the blocks loaded by LoadFromStream, so they are
 * meaningful only after it has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.App;
using lornerex.Classes;
using lornerex.Extensions;
using lornerex.UI;
using static lornerex.Welmerio.Digitach.dtDigitachUtils;
using static lornerex.Welmerio.Digitach.dtVuFiles;

namespace lornerex.Welmerio.Digitach {
	public partial class ValbevoDDPData {
		//overování podpisu - viz https://digital-tachograph.gov.uk/Publications/files/Introduction_to_the_digital_Tachograph_system.pdf
		[bbTreezMember]
		public ValbevoDDP_028_VuDownloadInterfaceVersion_G2_2 VuDownloadInterfaceVersion;
		/// <summary>
		/// nameof only yields the text "SignatureValue". The tree reads the member of that name on
		/// this block (dtVuFile.SignatureValue).
		/// </summary>
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_029_VuOverview VuOverview;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_029_VuOverview_G2 VuOverview_G2;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_029_VuOverview_G2_2 VuOverview_G2_2;
		/// <summary>
		/// Activity blocks can repeat, so each generation collects them in a list that
		/// LoadFromStream fills in stream order and PostLoadProcess sorts. The other blocks are
		/// single fields, which a repeated block of the same kind overwrites.
		/// </summary>
		[bbTreezMember]
		public List<ValbevoDDP_030_VuActivities> VuActivities = new List<ValbevoDDP_030_VuActivities>();
		[bbTreezMember]
		public List<ValbevoDDP_030_VuActivities_G2> VuActivities_G2 = new List<ValbevoDDP_030_VuActivities_G2>();
		[bbTreezMember]
		public List<ValbevoDDP_030_VuActivities_G2_2> VuActivities_G2_2 = new List<ValbevoDDP_030_VuActivities_G2_2>();
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_031_VuEventsAndFaults VuEventsAndFaults;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_031_VuEventsAndFaults_G2 VuEventsAndFaults_G2;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_031_VuEventsAndFaults_G2_2 VuEventsAndFaults_G2_2;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_032_VuDetailedSpeed VuDetailedSpeed;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_032_VuDetailedSpeed_G2 VuDetailedSpeed_G2;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_033_VuTechnicalData VuTechnicalData;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_033_VuTechnicalData_G2 VuTechnicalData_G2;
		[bbTreezMember(ShowValue = true, ValueProperty = nameof(dtVuFile.SignatureValue), ValueSeparator = " : ")]
		public ValbevoDDP_033_VuTechnicalData_G2_2 VuTechnicalData_G2_2;
		private byte[] bfi;

		/// <summary>
		/// Raw bytes from where LoadFromStream started up to the information tag, or up to the end
		/// of the stream when no such tag was met; null until LoadFromStream has run.
		/// </summary>
		public byte[] BinaryData {
			get => bfi;
			private set => bfi = value;
		}

		/// <summary>
		/// Uses the first overview present, checking G1, then G2, then G2_2, and shows VIN,
		/// registration number and signature state after the prefix. With no overview only the
		/// prefix is returned. The G2 forms read the first record of each array.
		/// </summary>
		public override string ToString() {
			if (VuOverview != null) {
				return $"{locVozidlo}{VuOverview.VehicleIdentificationNumber.Value} : {VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value} : {SignatureInfo?.ToString()}";
			}
			if (VuOverview_G2 != null) {
				return $"{locVozidlo}{VuOverview_G2.VehicleIdentificationNumberRecordArray.First.Value} : {VuOverview_G2.VehicleRegistrationNumberRecordArray.First.Value} : {SignatureInfo?.ToString()}";
			}
			if (VuOverview_G2_2 != null) {
				return $"{locVozidlo}{VuOverview_G2_2.VehicleIdentificationNumberRecordArray.First.Value} : {VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNumber.Value} : {SignatureInfo?.ToString()}";
			}
			return $"{locVozidlo}";
		}

		public bbMessages<ValbevoDDP_Message> Messages = new bbMessages<ValbevoDDP_Message>();
		/// <summary>
		/// Stays NotTested until CheckSignatures merges block results into it or replaces it with
		/// an error.
		/// </summary>
		public ValbevoSignatureInfo SignatureInfo = ValbevoSignatureInfo.NotTested;

		/// <summary>
		/// Stays null unless LoadFromStream meets one of the information tags. It is assigned
		/// before loading, so if its own load throws, the swallowed exception leaves a partly
		/// loaded object here.
		/// </summary>
		public ValbevoDDP_INF DBR_Informations {
			get => bfj;
			private set => bfj = value;
		}
		private ValbevoDDP_INF bfj;

		/// <summary>
		/// Sorts each activity list, then numbers every activity change across all three lists with
		/// one running counter: G1 first, then G2, then G2_2. Example: two G1 days with 3 and 2
		/// changes take SubOrder 0 to 4, and the first G2 change takes 5. Sorting comes first so
		/// that the numbers follow the sorted order rather than stream order.
		/// </summary>
		private void PostLoadProcess() {
			VuActivities.Sort();
			VuActivities_G2.Sort();
			VuActivities_G2_2.Sort();
			long subOrder = 0;
			foreach (ValbevoDDP_030_VuActivities activities in VuActivities) {
				foreach (ValbevoActivityChangeInfo info in activities.VuActivityDailyData.ActivityChangeInfos) {
					info.SubOrder = subOrder++;
				}
			}
			foreach (ValbevoDDP_030_VuActivities_G2 activities in VuActivities_G2) {
				foreach (ValbevoActivityChangeInfo info in activities.VuActivityDailyRecordArray.Records) {
					info.SubOrder = subOrder++;
				}
			}
			foreach (ValbevoDDP_030_VuActivities_G2_2 activities in VuActivities_G2_2) {
				foreach (ValbevoActivityChangeInfo info in activities.VuActivityDailyRecordArray.Records) {
					info.SubOrder = subOrder++;
				}
			}
		}

		/// <summary>
		/// Returns the next tag without consuming it, or 0 when the stream is exhausted, which ends
		/// the loop in LoadFromStream. For the convolute layout it first skips four bytes on every
		/// call, including the calls made after each loaded block. Zero bytes are then skipped, and
		/// the first nonzero byte is stepped back over so the word is read from there. The position
		/// is restored afterwards, so the block loader reads the tag itself.
		/// </summary>
		private static UInt16 _nextTRTP(Stream stream, string definitionName) {
			if (definitionName == dtReportPlug.VuConvolute_Id) {
				stream.Position += 4;
			}
			while (stream.Position < stream.Length) {
				if (stream.ReadByte() != 0) {
					stream.Position--;
					break;
				}
			}
			if (stream.Position >= stream.Length) {
				return 0;
			}
			var position = stream.Position;
			var result = dtWordFromStream(stream);
			stream.Position = position;
			return result;
		}

		/// <summary>
		/// Peeks four bytes and reports the convolute layout only for 00 00 00 F2; anything else
		/// gives the card layout id. The position is restored in both cases, so the caller still
		/// sees those four bytes.
		/// </summary>
		private static string _GetDefinitionName(Stream stream) {
			var id = dtReportPlug.TachographCard_Id;
			var position = stream.Position;
			var b1 = dtByteFromStream(stream);
			var b2 = dtByteFromStream(stream);
			var b3 = dtByteFromStream(stream);
			var glb = dtByteFromStream(stream);
			if (b1 == 0 && b2 == 0 && b3 == 0 && glb == 0xF2) {
				id = dtReportPlug.VuConvolute_Id;
			}
			stream.Position = position;
			return id;
		}

		/// <summary>
		/// Consumes the same four bytes _GetDefinitionName peeked, as two words, then skips as many
		/// further bytes as the second word holds. The skip length therefore comes from the last
		/// two of those bytes.
		/// </summary>
		private static void _SkipConvoluteHeader(Stream stream) {
			var trtp1 = dtWordFromStream(stream);
			var trtp2 = dtWordFromStream(stream);
			stream.Position += trtp2;
		}

		/// <summary>
		/// Scans forward until it finds a two-byte tag that IsValidFile accepts, whose block
		/// trial-loads without error, and which is followed by another valid tag or by the end of
		/// the stream. The position is then left on that tag. Fewer than two remaining bytes
		/// throws, and ParseVuBlockInfo turns that into a false result.
		/// </summary>
		private static void _ToNextTRTP(Stream stream) {
			while (true) {
				if (stream.Position >= stream.Length - 1) {
					throw new Exception();
				}
				byte b1 = dtByteFromStream(stream);
				byte b2 = dtByteFromStream(stream);
				if (IsValidFile(b1, b2)) {
					var position = stream.Position - 2;
					if (_CanLoadData(stream, b1, b2, out long nextPosition)
						&& _IsValidNextData(stream, nextPosition)) {
						stream.Position = position;
						break;
					}
					// A rejected candidate resumes one byte past its start, so overlapping byte
					// pairs are still tried.
					stream.Position = position + 1;
				} else {
					// Two bytes were read; stepping back one makes the scan advance a single byte,
					// for example from position 10 to 11.
					stream.Position -= 1;
				}
			}
		}

		/// <summary>
		/// Trial-loads the block for tag b1 b2 into a throwaway object, starting at the tag, and
		/// returns the position after the block through nextPosition. A tag this switch does not
		/// list, or any exception during the load, gives false with nextPosition -1. The stream is
		/// left wherever the load stopped, and callers reposition it.
		/// </summary>
		private static bool _CanLoadData(Stream stream, byte b1, byte b2, out long nextPosition) {
			nextPosition = -1;
			var position = stream.Position - 2;
			try {
				stream.Position = position; //nastavení výchozí pozice
				// b1 is the high byte, so bytes 0x76 and 0x41 give 0x7641.
				switch ((UInt16)((b1 << 8) | b2)) {
				case dtVuFiles.WRD_DDP_028_VuDownloadInterfaceVersion_G2_2:
					var vuDownloadInterfaceVersion = new ValbevoDDP_028_VuDownloadInterfaceVersion_G2_2();
					vuDownloadInterfaceVersion.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case dtVuFiles.WRD_DDP_029_VuOverview_G1:
					var vuOverview = new ValbevoDDP_029_VuOverview();
					vuOverview.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7641:
					var vuOverview_G2 = new ValbevoDDP_029_VuOverview_G2();
					vuOverview_G2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7651:
					var vuOverview_G2_2 = new ValbevoDDP_029_VuOverview_G2_2();
					vuOverview_G2_2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case dtVuFiles.WRD_DDP_030_VuActivities_G1:
					ValbevoDDP_030_VuActivities vuActivities = new ValbevoDDP_030_VuActivities();
					vuActivities.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7642:
					ValbevoDDP_030_VuActivities_G2 vuActivities_G2 = new ValbevoDDP_030_VuActivities_G2();
					vuActivities_G2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7652:
					ValbevoDDP_030_VuActivities_G2_2 vuActivities_G2_2 = new ValbevoDDP_030_VuActivities_G2_2();
					vuActivities_G2_2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case dtVuFiles.WRD_DDP_031_VuEventsAndFaults_G1:
					var vuEventsAndFaults = new ValbevoDDP_031_VuEventsAndFaults();
					vuEventsAndFaults.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7643:
					var vuEventsAndFaults_G2 = new ValbevoDDP_031_VuEventsAndFaults_G2();
					vuEventsAndFaults_G2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7653:
					var VuEventsAndFaults_G2_2 = new ValbevoDDP_031_VuEventsAndFaults_G2_2();
					VuEventsAndFaults_G2_2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case dtVuFiles.WRD_DDP_032_VuDetailedSpeed_G1:
					var vuDetailedSpeed = new ValbevoDDP_032_VuDetailedSpeed();
					vuDetailedSpeed.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7644:
					var vuDetailedSpeed_G2 = new ValbevoDDP_032_VuDetailedSpeed_G2();
					vuDetailedSpeed_G2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case dtVuFiles.WRD_DDP_033_VuTechnicalData_G1:
					var vuTechnicalData = new ValbevoDDP_033_VuTechnicalData();
					vuTechnicalData.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7645:
					var vuTechnicalData_G2 = new ValbevoDDP_033_VuTechnicalData_G2();
					vuTechnicalData_G2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				case 0x7655:
					var vuTechnicalData_G2_2 = new ValbevoDDP_033_VuTechnicalData_G2_2();
					vuTechnicalData_G2_2.LoadFromStream(stream);
					nextPosition = stream.Position;
					return true;
				default:
					return false;
				}
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Accepts the block's end when it reaches the end of the stream, when fewer than two bytes
		/// follow, or when the next two bytes form a tag IsValidFile accepts. Those two bytes are
		/// consumed, and _ToNextTRTP resets the position afterwards.
		/// </summary>
		private static bool _IsValidNextData(Stream stream, long nextPosition) {
			stream.Position = nextPosition;
			if (stream.Position >= stream.Length) {
				return true;
			}
			if (stream.Position + 2 > stream.Length) {
				return true;
			}
			try {
				var b1 = dtByteFromStream(stream);
				var b2 = dtByteFromStream(stream);
				return IsValidFile(b1, b2);
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Probes for a loadable VU block, and the finally block restores the caller's position on
		/// every path. When the method returns a result normally, info keeps locNeznamy. When an
		/// exception occurs, for example the scan reaching the end of the stream, info carries its
		/// message and the result is false.
		/// </summary>
		internal static bool ParseVuBlockInfo(Stream stream, out string info) {
			var position = stream.Position;
			info = locNeznamy;
			try {
				var definitionName = _GetDefinitionName(stream);
				if (definitionName == dtReportPlug.VuConvolute_Id) {
					_SkipConvoluteHeader(stream);
				}
				_ToNextTRTP(stream);
				return IsValidFile(_nextTRTP(stream, definitionName));
			} catch (Exception ex) {
				info = ex.Message;
				return false;
			} finally {
				stream.Position = position;
			}
		}

		/// <summary>
		/// Loads every block from the current position until _nextTRTP reports the end, then fills
		/// BinaryData. A repeated single-instance block replaces the earlier one, so the last one
		/// wins; activity blocks are appended. An unlisted tag throws, leaving the object partly
		/// filled and skipping PostLoadProcess and BinaryData.
		/// </summary>
		public void LoadFromStream(Stream stream) {
			var position = stream.Position;
			var positionVuInfo = -1L;
			var definitionName = _GetDefinitionName(stream);
			// For the convolute layout the leading header is skipped before the first tag is
			// peeked.
			if (definitionName == dtReportPlug.VuConvolute_Id) {
				_SkipConvoluteHeader(stream);
			}
			UInt16 nextTRTP = _nextTRTP(stream, definitionName);
			while (nextTRTP != 0) {
				switch (nextTRTP) {
				case dtVuFiles.WRD_DDP_028_VuDownloadInterfaceVersion_G2_2:
					VuDownloadInterfaceVersion = new ValbevoDDP_028_VuDownloadInterfaceVersion_G2_2();
					VuDownloadInterfaceVersion.LoadFromStream(stream);
					break;
				case dtVuFiles.WRD_DDP_029_VuOverview_G1:
					VuOverview = new ValbevoDDP_029_VuOverview();
					VuOverview.LoadFromStream(stream);
					break;
				case 0x7641:
					VuOverview_G2 = new ValbevoDDP_029_VuOverview_G2();
					VuOverview_G2.LoadFromStream(stream);
					break;
				case 0x7651:
					VuOverview_G2_2 = new ValbevoDDP_029_VuOverview_G2_2();
					VuOverview_G2_2.LoadFromStream(stream);
					break;
				case dtVuFiles.WRD_DDP_030_VuActivities_G1:
					ValbevoDDP_030_VuActivities vuActivities = new ValbevoDDP_030_VuActivities();
					vuActivities.LoadFromStream(stream);
					VuActivities.Add(vuActivities);
					break;
				case 0x7642:
					ValbevoDDP_030_VuActivities_G2 vuActivities_G2 = new ValbevoDDP_030_VuActivities_G2();
					vuActivities_G2.LoadFromStream(stream);
					VuActivities_G2.Add(vuActivities_G2);
					break;
				case 0x7652:
					ValbevoDDP_030_VuActivities_G2_2 vuActivities_G2_2 = new ValbevoDDP_030_VuActivities_G2_2();
					vuActivities_G2_2.LoadFromStream(stream);
					VuActivities_G2_2.Add(vuActivities_G2_2);
					break;
				case dtVuFiles.WRD_DDP_031_VuEventsAndFaults_G1:
					VuEventsAndFaults = new ValbevoDDP_031_VuEventsAndFaults();
					VuEventsAndFaults.LoadFromStream(stream);
					break;
				case 0x7643:
					VuEventsAndFaults_G2 = new ValbevoDDP_031_VuEventsAndFaults_G2();
					VuEventsAndFaults_G2.LoadFromStream(stream);
					break;
				case 0x7653:
					VuEventsAndFaults_G2_2 = new ValbevoDDP_031_VuEventsAndFaults_G2_2();
					VuEventsAndFaults_G2_2.LoadFromStream(stream);
					break;
				case dtVuFiles.WRD_DDP_032_VuDetailedSpeed_G1:
					VuDetailedSpeed = new ValbevoDDP_032_VuDetailedSpeed();
					VuDetailedSpeed.LoadFromStream(stream);
					break;
				case 0x7644:
					VuDetailedSpeed_G2 = new ValbevoDDP_032_VuDetailedSpeed_G2();
					VuDetailedSpeed_G2.LoadFromStream(stream);
					break;
				case dtVuFiles.WRD_DDP_033_VuTechnicalData_G1:
					VuTechnicalData = new ValbevoDDP_033_VuTechnicalData();
					VuTechnicalData.LoadFromStream(stream);
					break;
				case 0x7645:
					VuTechnicalData_G2 = new ValbevoDDP_033_VuTechnicalData_G2();
					VuTechnicalData_G2.LoadFromStream(stream);
					break;
				case 0x7655:
					VuTechnicalData_G2_2 = new ValbevoDDP_033_VuTechnicalData_G2_2();
					VuTechnicalData_G2_2.LoadFromStream(stream);
					break;
				case 0x7611: // uploadete VU data
				case 0x77F0: // end of VU data
					// The tag's position marks where BinaryData ends. ValbevoDDP_INF reads from
					// the tag onward, and any failure there is ignored. Jumping to the end makes
					// the next _nextTRTP return 0, which stops the loop.
					positionVuInfo = stream.Position;
					try {
						DBR_Informations = new ValbevoDDP_INF();
						DBR_Informations.LoadFromStream(stream);
					}
					catch {
					}
					stream.Position = stream.Length;
					break;
				case 0x7612: // end of VU data
						// Stops the loop the same way but records no information position, so
						// BinaryData runs to the end of the stream.
						stream.Position = stream.Length;
						break;
				default:
					// The reported position is the tag's own offset, because _nextTRTP restored
					// the position after peeking.
					throw new Exception((string)locChybnyFormatDat + locNesedi + " (]D0[ " + nextTRTP.ToString("X4") + " na " + stream.Position.ToString() + " )");
				}
				nextTRTP = _nextTRTP(stream, definitionName);
			}
			PostLoadProcess();
			// With no information tag, or one met at position 0, the copy runs to the end of the
			// stream. Example: loading from 0 with the tag at 5000 keeps 5000 bytes; without a
			// tag, a 6000-byte stream keeps all 6000.
			if (positionVuInfo <= 0) {
				positionVuInfo = stream.Length;
			}
			var binaryDataLength = positionVuInfo - position;
			BinaryData = new byte[binaryDataLength];
			// Rewinds to the start to copy the bytes, so the stream is left just after the bytes
			// read rather than at its end.
			stream.Position = position;
			stream.Read(BinaryData, 0, BinaryData.Length);
		}

		/// <summary>
		/// Takes the earliest valid day over all activity blocks: G1 uses TimeReal, while G2 and
		/// G2_2 use the first downloaded-day record. Only dates strictly before the initial
		/// sentinel can replace it, so with no valid date the sentinel is returned.
		/// </summary>
		public DateTime GetMinActivityDateTime() {
			DateTime minDate = new DateTime(2099, 1, 1);
			foreach (var activities in VuActivities) {
				if (activities.TimeReal.IsValid && activities.TimeReal.Value < minDate) {
					minDate = activities.TimeReal.Value;
				}
			}
			foreach (var activities in VuActivities_G2) {
				if (activities.DateOfDayDownloadedRecordArray.First.IsValid && activities.DateOfDayDownloadedRecordArray.First.Value < minDate) {
					minDate = activities.DateOfDayDownloadedRecordArray.First.Value;
				}
			}
			foreach (var activities in VuActivities_G2_2) {
				if (activities.DateOfDayDownloadedRecordArray.First.IsValid && activities.DateOfDayDownloadedRecordArray.First.Value < minDate) {
					minDate = activities.DateOfDayDownloadedRecordArray.First.Value;
				}
			}
			return minDate;
		}
		/// <summary>
		/// Mirrors GetMinActivityDateTime with a sentinel in the past; only dates strictly after it
		/// count.
		/// </summary>
		public DateTime GetMaxActivityDateTime() {
			DateTime maxDate = new DateTime(2000, 1, 1);
			foreach (var activities in VuActivities) {
				if (activities.TimeReal.IsValid && activities.TimeReal.Value > maxDate) {
					maxDate = activities.TimeReal.Value;
				}
			}
			foreach (var activities in VuActivities_G2) {
				if (activities.DateOfDayDownloadedRecordArray.First.IsValid && activities.DateOfDayDownloadedRecordArray.First.Value > maxDate) {
					maxDate = activities.DateOfDayDownloadedRecordArray.First.Value;
				}
			}
			foreach (var activities in VuActivities_G2_2) {
				if (activities.DateOfDayDownloadedRecordArray.First.IsValid && activities.DateOfDayDownloadedRecordArray.First.Value > maxDate) {
					maxDate = activities.DateOfDayDownloadedRecordArray.First.Value;
				}
			}
			return maxDate;
		}

		/// <summary>
		/// Starts from the latest activity day and overrides it with each overview's valid current
		/// time. Overviews are checked in G1, G2, G2_2 order, so the last valid one present wins.
		/// </summary>
		public DateTime CurrentDateTime() {
			var result = CAS_DO();
			if (VuOverview != null && VuOverview.CurrentDateTime.IsValid) {
				result = VuOverview.CurrentDateTime.Value;
			}
			if (VuOverview_G2 != null && VuOverview_G2.CurrentDateTimeRecordArray.First.IsValid) {
				result = VuOverview_G2.CurrentDateTimeRecordArray.First.Value;
			}
			if (VuOverview_G2_2 != null && VuOverview_G2_2.CurrentDateTimeRecordArray.First.IsValid) {
				result = VuOverview_G2_2.CurrentDateTimeRecordArray.First.Value;
			}
			return result;
		}

		/// <summary>
		/// CAS_OD and CAS_DO are plain aliases for the earliest and latest activity day.
		/// </summary>
		public DateTime CAS_OD() {
			return GetMinActivityDateTime();
		}

		public DateTime CAS_DO() {
			return GetMaxActivityDateTime();
		}

		/// <summary>
		/// Builds DD plus the current time as yyMMdd.HHmmss, then appends each present overview's
		/// registration number and VIN, each after a dot, then canonicalizes the result and adds
		/// .ddd. With two overviews both pairs are appended; with none, the name holds only the
		/// time.
		/// </summary>
		public string MakeFileName() {
			var time = CurrentDateTime();
			var name = "DD" + time.ToString("yyMMdd.HHmmss");
			if (VuOverview != null) {
				name += "." + VuOverview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Value;
				name += "." + VuOverview.VehicleIdentificationNumber.Value;
			}
			if (VuOverview_G2 != null) {
				name += "." + VuOverview_G2.VehicleRegistrationNumberRecordArray.First.Value;
				name += "." + VuOverview_G2.VehicleIdentificationNumberRecordArray.First.Value;
			}
			if (VuOverview_G2_2 != null) {
				name += "." + VuOverview_G2_2.VehicleRegistrationNumberRecordArray.First.VehicleRegistrationNumber.Value;
				name += "." + VuOverview_G2_2.VehicleIdentificationNumberRecordArray.First.Value;
			}
			name = name.Canonicalize_FileName() + ".ddd";
			return name;
		}

		/// <summary>
		/// Returns the VIN from the first overview present in G1, G2, G2_2 order, or an empty
		/// string when none is loaded.
		/// </summary>
		public string GetVIN() {
			if (VuOverview != null) {
				return VuOverview.VehicleIdentificationNumber.Value;
			}
			if (VuOverview_G2 != null) {
				return VuOverview_G2.VehicleIdentificationNumberRecordArray.First.Value;
			}
			if (VuOverview_G2_2 != null) {
				return VuOverview_G2_2.VehicleIdentificationNumberRecordArray.First.Value;
			}
			return "";
		}

		/// <summary>
		/// Verifies every loaded block of each generation and merges the results into
		/// SignatureInfo. G1 blocks are checked against VuOverview itself. For G2 and G2_2 a
		/// certificate chain is checked first. Any exception replaces SignatureInfo with one
		/// holding its message, which discards the results merged so far. A warning is added at the
		/// end whenever the result is not OK.
		/// </summary>
		public void CheckSignatures() {
			try {
				// Without any overview nothing can be verified; this early return adds its own
				// warning and skips the final one.
				if (VuOverview == null && VuOverview_G2 == null && VuOverview_G2_2 == null) {
					SignatureInfo = new ValbevoSignatureInfo(locChybiVuOverview);
					Messages.Add(new ValbevoDDP_Message(bbMessage.enType.warning, locChybiVuOverview));
					return;
				}
				if (VuOverview != null) {
					SignatureInfo.Merge(VuOverview.VerifySignature(VuOverview));
					if (VuEventsAndFaults != null) {
						SignatureInfo.Merge(
							VuEventsAndFaults.VerifySignature(VuOverview)
							);
					}
					if (VuDetailedSpeed != null) {
						SignatureInfo.Merge(
							VuDetailedSpeed.VerifySignature(VuOverview)
							);
					}
					if (VuTechnicalData != null) {
						SignatureInfo.Merge(
							VuTechnicalData.VerifySignature(VuOverview)
							);
					}
					foreach (var activities in VuActivities) {
						SignatureInfo.Merge(
							activities.VerifySignature(VuOverview)
							);
					}
				}
				if (VuOverview_G2 != null) {
					// The chain runs from the VU certificate to the member state certificate to
					// the embedded root. At each link, the lower certificate's CAR must equal the
					// upper one's CHR, and the upper certificate then verifies the lower one's
					// signed data against its S. Only after both links pass are the data blocks
					// checked with the VU certificate.
					ValbevoVuCertificate_G2 vuCertificate = VuOverview_G2.VuCertificateRecordArray.First;
					ValbevoMemberStateCertificate_G2 memberStateCertificate = VuOverview_G2.MemberStateCertificateRecordArray.First;
					if (vuCertificate == null) {
						throw new Exception(locNepritomen);
					}
					if (memberStateCertificate == null) {
						throw new Exception(locChybiVydavajiciZeme);
					}
					vuCertificate.Parse();
					memberStateCertificate.Parse();
					if (vuCertificate.CAR.HexDumpValue != memberStateCertificate.CHR.HexDumpValue) {
						throw new Exception(locNesedi);
					}
					byte[] signedData = vuCertificate.SignedCertificateData();
					byte[] S = vuCertificate.S;
					memberStateCertificate.VerifyData(signedData, S); //Ověření dat vydavatele certifikátu
					ValbevoCertificate_G2 EccRootCertificate = new ValbevoCertificate_G2();
					// The root certificate is rebuilt from the embedded resource on every call.
					EccRootCertificate.LoadFromBytes(dtDigitachResource.dtEccRootCertificate);
					EccRootCertificate.Parse();
					if (memberStateCertificate.CAR.HexDumpValue != EccRootCertificate.CHR.HexDumpValue) {
						throw new Exception(locNeocekavany);
					}
					signedData = memberStateCertificate.SignedCertificateData();
					S = memberStateCertificate.S;
					EccRootCertificate.VerifyData(signedData, S); //ověření dat vydavatele vydavatele.. :)
					SignatureInfo.Merge(
						VuOverview_G2.VerifySignature(vuCertificate)
						);
					if (VuEventsAndFaults_G2 != null) {
						SignatureInfo.Merge(
							VuEventsAndFaults_G2.VerifySignature(vuCertificate)
							);
					}
					if (VuDetailedSpeed_G2 != null) {
						SignatureInfo.Merge(
							VuDetailedSpeed_G2.VerifySignature(vuCertificate)
							);
					}
					if (VuTechnicalData_G2 != null) {
						SignatureInfo.Merge(
							VuTechnicalData_G2.VerifySignature(vuCertificate)
							);
					}
					foreach (var activities in VuActivities_G2) {
						SignatureInfo.Merge(
							activities.VerifySignature(vuCertificate)
							);
					}
				}
				// Runs the same chain for the G2_2 overview, whose blocks are then checked with
				// its own VU certificate.
				if (VuOverview_G2_2 != null) {
					ValbevoVuCertificate_G2 vuCertificate = VuOverview_G2_2.VuCertificateRecordArray.First;
					ValbevoMemberStateCertificate_G2 memberStateCertificate = VuOverview_G2_2.MemberStateCertificateRecordArray.First;
					if (vuCertificate == null) {
						throw new Exception(locNepritomen);
					}
					if (memberStateCertificate == null) {
						throw new Exception(locChybiVydavajiciZeme);
					}
					vuCertificate.Parse();
					memberStateCertificate.Parse();
					if (vuCertificate.CAR.HexDumpValue != memberStateCertificate.CHR.HexDumpValue) {
						throw new Exception(locNesedi);
					}
					byte[] signedData = vuCertificate.SignedCertificateData();
					byte[] S = vuCertificate.S;
					memberStateCertificate.VerifyData(signedData, S); //Ověření dat vydavatele certifikátu
					ValbevoCertificate_G2 EccRootCertificate = new ValbevoCertificate_G2();
					EccRootCertificate.LoadFromBytes(dtDigitachResource.dtEccRootCertificate);
					EccRootCertificate.Parse();
					if (memberStateCertificate.CAR.HexDumpValue != EccRootCertificate.CHR.HexDumpValue) {
						throw new Exception(locNeocekavany);
					}
					signedData = memberStateCertificate.SignedCertificateData();
					S = memberStateCertificate.S;
					EccRootCertificate.VerifyData(signedData, S); //ověření dat vydavatele vydavatele.. :)
					SignatureInfo.Merge(
						VuOverview_G2_2.VerifySignature(vuCertificate)
						);
					if (VuEventsAndFaults_G2_2 != null) {
						SignatureInfo.Merge(
							VuEventsAndFaults_G2_2.VerifySignature(vuCertificate)
							);
					}
					if (VuDetailedSpeed_G2 != null) {
						SignatureInfo.Merge(
							VuDetailedSpeed_G2.VerifySignature(vuCertificate)
							);
					}
					if (VuTechnicalData_G2_2 != null) {
						SignatureInfo.Merge(
							VuTechnicalData_G2_2.VerifySignature(vuCertificate)
							);
					}
					foreach (var activities in VuActivities_G2_2) {
						SignatureInfo.Merge(
							activities.VerifySignature(vuCertificate)
							);
					}
				}
			}
			catch (Exception ex) {
				SignatureInfo = new ValbevoSignatureInfo(ex.Message);
			}
			if (!SignatureInfo.IsOK) {
				Messages.Add(new ValbevoDDP_Message(bbMessage.enType.warning, (string)locChybaOvereniPodpisu + locNesedi + ": " + SignatureInfo?.ToString()));
			}
		}

		public static bbVersionText ver000 = new bbVersionText("000", "");
		public static bbVersionText ver001 = new bbVersionText("001", "");
		public static bbVersionText ver002 = new bbVersionText("002", "");
		public static bbVersionText ver003 = new bbVersionText("003", "");
		/// <summary>
		/// Czech texts used by the format error in LoadFromStream, the warnings in CheckSignatures
		/// and the prefix in ToString.
		/// </summary>
		public static bbL locChybnyFormatDat = new bbL("Chybný formát dat", "");
		public static bbL locChybiVuOverview = new bbL("Chybí VuOverview", "");
		public static bbL locChybaOvereniPodpisu = new bbL("Chyba ověření podpisu", "");
		public static bbL locVozidlo = new bbL("Vozidlo", "");
	}
}
