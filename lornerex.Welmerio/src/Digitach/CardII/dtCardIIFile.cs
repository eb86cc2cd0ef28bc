/*
 * Holds one card file's id, its generation, and its data and signature byte blocks. Data and
 * Signature can each be set only once: a second assignment throws, with the file id and generation
 * in the message. The generation gives the data and signature ids (G1 gives 0 and 1, G2 gives 2
 * and 3). Any other generation throws.
 */
using System;

namespace lornerex.Welmerio.Digitach.CardII
{
	public class dtCardIIFile
	{
		private ushort fileID;

		private byte[] data;

		private byte[] signature;

		private ValbevoSignatureInfo signatureInfo;

		private dtenCardIIGeneration generation = dtenCardIIGeneration.G1;

		public ushort FileID => fileID;

		public byte DataID
		{
			get
			{
				if (generation == dtenCardIIGeneration.G1)
				{
					return 0;
				}
				if (generation == dtenCardIIGeneration.G2)
				{
					return 2;
				}
				throw new Exception(a.cz.늴는() + generation.ToString());
			}
		}

		public byte SignatureID
		{
			get
			{
				if (generation == dtenCardIIGeneration.G1)
				{
					return 1;
				}
				if (generation == dtenCardIIGeneration.G2)
				{
					return 3;
				}
				throw new Exception(a.cz.늴닔() + generation.ToString());
			}
		}

		public dtenCardIIGeneration Generation
		{
			get
			{
				return generation;
			}
			set
			{
				generation = value;
			}
		}

		public byte[] Data
		{
			get
			{
				return data;
			}
			set
			{
				// The guard only checks whether a value is already stored, so assigning null to a
				// file with no data leaves the property open for a later assignment.
				if (data != null)
				{
					throw new Exception(a.cz.늴닁() + fileID.ToString(a.cz.늴닖()) + a.cz.늿닠() + generation.ToString());
				}
				data = value;
			}
		}

		public byte[] Signature
		{
			get
			{
				return signature;
			}
			set
			{
				if (signature != null)
				{
					throw new Exception(a.cz.늴늭() + fileID.ToString(a.cz.늴닖()) + a.cz.늿닠() + generation.ToString());
				}
				signature = value;
			}
		}

		public ValbevoSignatureInfo SignatureInfo
		{
			get
			{
				return signatureInfo;
			}
			set
			{
				signatureInfo = value;
			}
		}

		public dtCardIIFile(ushort fileID, dtenCardIIGeneration generation)
		{
			this.fileID = fileID;
			this.generation = generation;
			// SignatureInfo starts as NotTested and is changed only through its setter, so an
			// untested file can be told apart from a checked one.
			signatureInfo = ValbevoSignatureInfo.NotTested;
		}

		public override string ToString()
		{
			return FileID.ToString(a.cz.늴닖()) + a.cz.늰뉥() + Generation.ToString();
		}
	}
}
