/*
 * Reads the information block at the end of a VU download. It checks two header bytes, reads a
 * length byte, and hands that many remaining bytes to a ValbevoDataTransferRequest.
 */
using System;
using System.IO;
using lornerex.App;
using lornerex.Extensions;
using lornerex.UI;
using static lornerex.Welmerio.Digitach.dtDigitachUtils;
using static lornerex.Welmerio.Digitach.dtVuFiles;

namespace lornerex.Welmerio.Digitach {
	public class ValbevoDDP_INF {
		public ValbevoDataTransferRequest Request = new ValbevoDataTransferRequest();

		public void LoadFromStream(Stream stream) {
			byte fileType;
			dtReadByte(stream, out fileType);
			byte fileTypeInterface;
			dtReadByte(stream, out fileTypeInterface);
			if (!fileType.In(118)
				|| (fileTypeInterface != 17 && fileTypeInterface != 255) // FileType is "DTCO" instead of A5 => opraveno na FF
			) {
				throw new Exception(ValbevoDDPData.locNesedi + " (]D1[)");
			}
			byte additionalInformationLength;
			dtReadByte(stream, out additionalInformationLength);
			// The information must end exactly at the end of the stream: for a 5010-byte stream at
			// position 5003, the length byte must be 7.
			if (stream.Position + additionalInformationLength != stream.Length) {
				throw new Exception(ValbevoDDPData.locNesedi + " (]D1[)");
			}
			Request = new ValbevoDataTransferRequest();
			Request.LoadFromStream(stream, additionalInformationLength);
		}
	}
}
