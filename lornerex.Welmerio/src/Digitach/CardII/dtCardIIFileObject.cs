/*
 * Base for objects parsed from a card file. Subclasses implement LoadFromStream with an object
 * count. SignatureValue reports the linked file's signature status, or EmptyData when no file is
 * linked.
 */
using System.IO;

namespace lornerex.Welmerio.Digitach.CardII
{
	public abstract class dtCardIIFileObject
	{
		private dtCardIIFile cardFile;

		public dtCardIIFile CardFile
		{
			get
			{
				return cardFile;
			}
			set
			{
				cardFile = value;
			}
		}

		public string SignatureValue
		{
			get
			{
				if (cardFile != null)
				{
					return cardFile.SignatureInfo.ToString();
				}
				return ValbevoSignatureInfo.EmptyData.ToString();
			}
		}

		public abstract void LoadFromStream(Stream stream, int noOfObjects);
	}
}
