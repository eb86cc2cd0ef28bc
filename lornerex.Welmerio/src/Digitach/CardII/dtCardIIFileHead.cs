/*
 * Reads a card file header from a stream in a fixed order: a word with the file id, a byte with
 * the file type, then a word with the file size. The id must pass dtCardIIFiles.IsKnownFileId, and
 * the type byte must be a defined dtenCardIIFileType value. If either check fails, it throws an
 * exception built from localized texts. The stored type then tells whether the entry is a
 * signature and which generation it belongs to.
 */
using System;
using System.IO;
using lornerex.App;

namespace lornerex.Welmerio.Digitach.CardII
{
	public class dtCardIIFileHead
	{
		private ushort fileID;

		private dtenCardIIFileType fileType;

		private ushort fileSize;

		public ushort FileID => fileID;

		public dtenCardIIFileType FileType => fileType;

		public ushort FileSize => fileSize;

		public bool IsSignature
		{
			get
			{
				if (fileType != dtenCardIIFileType.SIGNATURE_G1)
				{
					return fileType == dtenCardIIFileType.SIGNATURE_G2;
				}
				return true;
			}
		}

		public dtenCardIIGeneration Generation
		{
			get
			{
				if (fileType == dtenCardIIFileType.DATA_G1 || fileType == dtenCardIIFileType.SIGNATURE_G1)
				{
					return dtenCardIIGeneration.G1;
				}
				if (fileType == dtenCardIIFileType.DATA_G2 || fileType == dtenCardIIFileType.SIGNATURE_G2)
				{
					return dtenCardIIGeneration.G2;
				}
				// Only the four listed data and signature types map to a generation. Any other
				// type reaching here throws.
				throw new Exception(a.cz.늴늦());
			}
		}

		public static bbL locChybneID = new bbL(a.cz.늴늬(), a.cz.늍());

		public static bbL locChybnyTyp = new bbL(a.cz.늴뉭(), a.cz.늍());

		public void LoadFromStream(Stream stream)
		{
			dtDigitachUtils.dtReadWord(stream, out fileID);
			// The id is checked before the type byte is read, so when the id is rejected the
			// stream has moved past the id word only.
			if (!dtCardIIFiles.IsKnownFileId(fileID))
			{
				throw new Exception((string)dtCardII.locNarizeniStruktury + a.cz.닌늣() + (string)locChybneID + fileID.ToString(a.cz.늴닖()));
			}
			byte typeByte;
			dtDigitachUtils.dtReadByte(stream, out typeByte);
			// The raw byte is checked before the cast, so fileType never holds an undefined value
			// and the size word is not read after a bad type.
			if (!Enum.IsDefined(typeof(dtenCardIIFileType), typeByte))
			{
				throw new Exception((string)dtCardII.locNarizeniStruktury + a.cz.닌늣() + (string)locChybnyTyp + fileID.ToString(a.cz.닋늯()));
			}
			fileType = (dtenCardIIFileType)typeByte;
			dtDigitachUtils.dtReadWord(stream, out fileSize);
		}
	}
}
