/*
 * Declares the localized reader texts and the enumerations for the serial reader's states, the
 * data block being fetched and the kinds of decoded replies. Each text is a bbL whose key comes
 * from nameof of its own field, so renaming a field also changes the key it is looked up by.
 * Several sending states in TachoReaderState are followed by a matching _WAIT state.
 * TachoReaderDataState gives some of its members extra alias names.
 */
namespace lornerex.Welmerio.Digitach;

/// <summary>
/// The reader texts the first commit names but does not hold: like the others here, each is keyed by its own name.
/// </summary>
public static partial class dtTachoReaderLNG
{
	public static lornerex.App.bbL exCommandUnknown = new lornerex.App.bbL(nameof(exCommandUnknown), "");
	public static lornerex.App.bbL exDataFormatTooShort = new lornerex.App.bbL(nameof(exDataFormatTooShort), "");
	public static lornerex.App.bbL exInputMessageNoData = new lornerex.App.bbL(nameof(exInputMessageNoData), "");
	public static lornerex.App.bbL exInputMessageTooShort = new lornerex.App.bbL(nameof(exInputMessageTooShort), "");
	public static lornerex.App.bbL exInvalidState = new lornerex.App.bbL(nameof(exInvalidState), "");
	public static lornerex.App.bbL exOtherMessageFormat = new lornerex.App.bbL(nameof(exOtherMessageFormat), "");
	public static lornerex.App.bbL exPacketLenghtIllegal = new lornerex.App.bbL(nameof(exPacketLenghtIllegal), "");
	public static lornerex.App.bbL exShuttingDown = new lornerex.App.bbL(nameof(exShuttingDown), "");
	public static lornerex.App.bbL exUnknownDataFormat = new lornerex.App.bbL(nameof(exUnknownDataFormat), "");
	public static lornerex.App.bbL msgBufferIsNotReady = new lornerex.App.bbL(nameof(msgBufferIsNotReady), "");
	public static lornerex.App.bbL msgChecksumMissmatch = new lornerex.App.bbL(nameof(msgChecksumMissmatch), "");
	public static lornerex.App.bbL msgDataNotFound = new lornerex.App.bbL(nameof(msgDataNotFound), "");
	public static lornerex.App.bbL msgOutputMessage = new lornerex.App.bbL(nameof(msgOutputMessage), "");
	public static lornerex.App.bbL msgPaketReceptionOK = new lornerex.App.bbL(nameof(msgPaketReceptionOK), "");
	public static lornerex.App.bbL msgReceivedMessage = new lornerex.App.bbL(nameof(msgReceivedMessage), "");
	public static lornerex.App.bbL msgRepeateResponse = new lornerex.App.bbL(nameof(msgRepeateResponse), "");
	public static lornerex.App.bbL msgTimeoutExplegation = new lornerex.App.bbL(nameof(msgTimeoutExplegation), "");
	public static lornerex.App.bbL msgUnknownMessageFormat = new lornerex.App.bbL(nameof(msgUnknownMessageFormat), "");
	public static lornerex.App.bbL msgWaitStateActivated = new lornerex.App.bbL(nameof(msgWaitStateActivated), "");
	public static lornerex.App.bbL shPrujezdHranice = new lornerex.App.bbL(nameof(shPrujezdHranice), "");
	public static lornerex.App.bbL shZacatek = new lornerex.App.bbL(nameof(shZacatek), "");
	public static lornerex.App.bbL strSendingNextPaket = new lornerex.App.bbL(nameof(strSendingNextPaket), "");
	public static lornerex.App.bbL strTypPrace = new lornerex.App.bbL(nameof(strTypPrace), "");
}

/// <summary>States of the serial reader's state machine (dtTachoReader).</summary>
public enum TachoReaderState
{
	/// <summary>
	/// Inactive is the first member, so its value is 0, which is also the default of a
	/// TachoReaderState field that is never assigned.
	/// </summary>
	Inactive,
	stSTOPPED,
	stCONNECT,
	stCONNECT_WAIT,
	stRUNDIAG,
	stRUNDIAG_WAIT,
	/// <summary>
	/// The stBD states run from 115200 down to 9600, the same rates as the msgBD messages. Each is
	/// followed by its _WAIT state, so stBD115200 is 6 and stBD115200_WAIT is 7.
	/// </summary>
	stBD115200,
	stBD115200_WAIT,
	stBD57600,
	stBD57600_WAIT,
	stBD38400,
	stBD38400_WAIT,
	stBD19200,
	stBD19200_WAIT,
	stBD9600,
	stBD9600_WAIT,
	stBDACCEPT,
	stGETDATA,
	stGETDATA_WAIT,
	stDATA_WAIT,
	/// <summary>
	/// These names repeat those in TachoReaderDataState but with other values: stPREHLED_DATA is 20
	/// here and 1 there. A numeric cast between the two enums therefore does not carry the meaning
	/// over; only the names match.
	/// </summary>
	stPREHLED_DATA,
	stPREHLED_DATA_DONE,
	stACTIVITIES_DATA,
	stEVENTS_DATA,
	stSPEED_DATA,
	stTECHDATA_DATA,
	stCHIP_DATA,
	stDATAOK,
	stENDSESS,
	stENDSESS_WAIT,
}

/// <summary>Which data block the reader is fetching.</summary>
public enum TachoReaderDataState
{
	stINITIALIZE,
	stPREHLED_DATA,
	stACTIVITIES_DATA,
	stEVENTS_DATA,
	stSPEED_DATA,
	stTECHDATA_DATA,
	stCHIP_DATA,
	stDATAOK,
	/// <summary>
	/// Each alias has the value of the member it names, so Activities and Activity are both 2. For
	/// these values, ToString may return either name.
	/// </summary>
	Init = stINITIALIZE,
	View = stPREHLED_DATA,
	Activities = stACTIVITIES_DATA,
	Activity = stACTIVITIES_DATA,
	Events = stEVENTS_DATA,
	Speed = stSPEED_DATA,
	TechData = stTECHDATA_DATA,
	CardDriver = stCHIP_DATA,
	EndReading = stDATAOK,
	/// <summary>
	/// Stop has no initializer, so it takes the previous member's value plus one. That member is
	/// EndReading, which is 7, so Stop is 8, a value no other member uses.
	/// </summary>
	Stop,
}

/// <summary>Kind of reply decoded from the tachograph (DecodeInputMessage).</summary>
public enum TachoReaderInputMessage
{
	imNONE,
	imConnectOK,
	imDiagOK,
	imBaudsOK,
	imDataOK,
	imTransferOK,
	imTransferEndOK,
	imEndSessOK,
	imOdmitnuti,
	imSluzbaNepodporovana,
	imFunkceNepodporovana,
	imSpatnaDelkaZpravy,
	imNespravnePodminky,
	imMimoRozsah,
	imOdeslaniNeakceptovano,
	imNevyrizenaOdezva,
	imNedosazitelnaData,
}
