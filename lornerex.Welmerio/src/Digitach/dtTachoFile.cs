/*
 * Classifies data as Card, Vehicle or Unknown by trying two format checks, the card check first.
 */
namespace lornerex.Welmerio.Digitach;

public static class dtTachoFile
{
	public static dtTachoFileType DetectFileType(Stream s)
	{
		// The stream is not rewound between checks.
		if (CardII.dtCardII.KnownFormat(s))
			return dtTachoFileType.Card;
		if (ValbevoDDPData.ParseVuBlockInfo(s, out string _))
			return dtTachoFileType.Vehicle;
		else
			return dtTachoFileType.Unknown;
	}

	public static dtTachoFileType DetectFileType(byte[] data)
	{
		using (var ms = new MemoryStream(data))
		{
			return DetectFileType(ms);
		}
	}
}
