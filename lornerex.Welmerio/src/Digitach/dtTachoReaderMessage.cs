/*
 * Holds the localized message keys for the steps of a reading, a parameter set for a reading, a
 * byte-list type that offers fixed command frames, and a day value turned into four bytes of
 * seconds since 1970. TachoReaderMessage derives from List<byte>, so frames are built with
 * collection initializers and can be joined or sliced with its own Add and Copy. Each static frame
 * property builds a new list on every get, so changing the result never changes what the next
 * caller receives.
 */
using System.Text;

namespace lornerex.Welmerio.Digitach;

public static partial class dtTachoReaderLNG
{
	/// <summary>
	/// Each key comes with an empty second argument; there is one speed-test key for each rate that
	/// also has a msgBD frame.
	/// </summary>
	public static lornerex.App.bbL
strPozadavekNaDataAktivit = new lornerex.App.bbL("MsgDataRequestActivities", ""),
strPozadavekNaDataPrehledu = new lornerex.App.bbL("MsgDataRequestOverview", ""),
strPozadavekNaDataUdalosti = new lornerex.App.bbL("MsgDataRequestEvents", ""),
strPozadavekNaDataRychlosti = new lornerex.App.bbL("MsgDataRequestSpeeds", ""),
strPozadavekNaTechnickaData = new lornerex.App.bbL("MsgDataRequestTechData", ""),
strPozadavekNaVycteniKarty = new lornerex.App.bbL("MsgDataRequestCardPVP", ""),
strPozadavekNaOdeslaniDat = new lornerex.App.bbL("MsgReadingFinished", ""),
strTestRychlosti9600 = new lornerex.App.bbL("MsgSpeedTest9600", ""), strTestRychlosti19200 = new lornerex.App.bbL("MsgSpeedTest19200", ""), strTestRychlosti38400 = new lornerex.App.bbL("MsgSpeedTest38400", ""), strTestRychlosti57600 = new lornerex.App.bbL("MsgSpeedTest57600", ""), strTestRychlosti115200 = new lornerex.App.bbL("MsgSpeedTest115200", ""), strOtevreniKomunikace9600 = new lornerex.App.bbL("MsgOpenCommSpeed9600", ""), strAkceptovaniRychlosti = new lornerex.App.bbL("MsgConfirmOpenCommSpeed", ""), strSpusteniDiagnostiky = new lornerex.App.bbL("MsgStartDiagnostics", ""),
strVycitaniUkonceno = new lornerex.App.bbL("MsgReadingFinishedInfo", "");
}

public class dtTachoReaderParams
{
	/// <summary>
	/// All six flags default to false.
	/// </summary>
	public bool
Activity,
FromLastDownload,
Events,
Speeds,
TechData,
ChipCard;
	/// <summary>
	/// The defaults leave the time range open at both ends.
	/// </summary>
	public DateTime
CAS_OD = DateTime.MinValue,
CAS_DO = DateTime.MaxValue;

	/// <summary>
	/// 38400 is one of the five rates that have a msgBD frame.
	/// </summary>
	public int StartSpeed = 38400;
}

public  class TachoReaderMessage:List<byte>
{
	public static TachoReaderMessage msgCONNECT
	{
		get { return new TachoReaderMessage { 0x81, 0xEE, 0xF0, 0x81 }; }
	}
	public static TachoReaderMessage msgRUNDIAG
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x10, 0x81 }; }
	}
	/// <summary>
	/// The five rate frames differ only in their last byte.
	/// </summary>
	public static TachoReaderMessage msgBD115200
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x05 }; }
	}
	public static TachoReaderMessage msgBD57600
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x04 }; }
	}
	public static TachoReaderMessage msgBD38400
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x03 }; }
	}
	public static TachoReaderMessage msgBD19200
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x02 }; }
	}
	public static TachoReaderMessage msgBD9600
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x04, 0x87, 0x01, 0x01, 0x01 }; }
	}
	public static TachoReaderMessage msgBDACCEPT
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x03, 0x87, 0x02, 0x03 }; }
	}
	public static TachoReaderMessage msgGETDATA
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x0A, 0x35, 0, 0, 0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFF }; }
	}
	public static TachoReaderMessage msgNEXTDATA
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0, 0x83, 0x76, 0, 0 }; }
	}
	/// <summary>
	/// The six data request frames share their first five bytes and differ only in the last.
	/// </summary>
	public static TachoReaderMessage msgPREHLED
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x01 }; }
	}
	public static TachoReaderMessage msgACTIVITY
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x02 }; }
	}
	public static TachoReaderMessage msgEVENTS
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x03 }; }
	}
	public static TachoReaderMessage msgSPEEDS
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x04 }; }
	}
	public static TachoReaderMessage msgTECHDATA
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x05 }; }
	}
	public static TachoReaderMessage msgCHIPDATA
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x02, 0x36, 0x06 }; }
	}
	public static TachoReaderMessage msgENDSESS
	{
		get { return new TachoReaderMessage { 0x80, 0xEE, 0xF0, 0x01, 0x82 }; }
	}

	/// <summary>
	/// Stops at the end of the list, so Copy(3, 10) on five bytes returns two, and a count of zero
	/// or less returns an empty message.
	/// </summary>
	public TachoReaderMessage Copy(int index, int count)
	{
		TachoReaderMessage tret = new TachoReaderMessage();
		for (; index < Count && count > 0;) {
			tret.Add(this[index]);
			index += 1;
			count -= 1;
		}
		return tret;
	}
	public void Add(TachoReaderMessage mess)
	{
		foreach(byte a in mess) {
			Add(a);
		}
	}

	/// <summary>
	/// Each byte is preceded by a space, so {0x81, 0xEE} gives " 81 EE" and an empty message gives
	/// an empty string.
	/// </summary>
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		foreach (byte x in this)
		{
			sb.Append(' ');
			sb.Append(x.ToString("X2"));
		};
		return sb.ToString();
	}
}

public class TachoReaderDay
{
	public byte
byte1,
byte2,
byte3,
byte4;
	public DateTime DAY;

	public TachoReaderDay(DateTime day)
	{
		// Drops the time of day, so DAY holds midnight and the seconds count is a whole multiple
		// of 86400.
		day = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0, 0);
		TimeSpan ts = day.Subtract(new DateTime(1970, 1, 1));
		ulong RETcas = (ulong)ts.TotalSeconds;
		// Splits the seconds high byte first: one day after 1970 gives 86400 = 0x00015180, so the
		// bytes are 00, 01, 51, 80; masking first keeps each quotient whole before the cast.
		byte1 = (byte)((RETcas & 0xFF000000) / (double)0x1000000);
		byte2 = (byte)((RETcas & 0xFF0000) / (double)0x10000);
		byte3 = (byte)((RETcas & 0xFF00) / (double)0x100);
		byte4 = (byte)((RETcas & 0xFF) / (double)0x1);
		this.DAY = day;
	}
}
