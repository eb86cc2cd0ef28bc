/*
 * Holds only constants: the unknown and initial values, a number format, and 51 status codes, each
 * paired with an English description. The codes run from "0" to "9", then "A" to "Z", then "a" to
 * "o", and none repeats or equals the unknown code "?".
 */
namespace lornerex.WelmerioIII.Core.Services.DBRIII
{
    /// <summary>
    /// The vehicle's status value: its first character is one of the codes below, the rest the
    /// card numbers "driver;co-driver". Each code has one character, so none is a prefix of another.
    /// </summary>
    public partial class bbDBRIIIVozidlo_ths
    {
        const string cnsNone = "";
        const string cnsUnknow = "?";
        /// <summary>
        /// Both initial constants are defined through cnsUnknow, so changing cnsUnknow also changes
        /// the initial value and the initial state.
        /// </summary>
        const string cnsValueInitial = cnsUnknow;
        const string cnsValueStateInitial = cnsUnknow;
        const string cnsUnknownDescription = "unknown state: ";
        /// <summary>
        /// As a custom numeric format this pads to five digits, so 42 gives "00042". Longer numbers
        /// are not cut, so 123456 stays "123456".
        /// </summary>
        const string cnsIndexFormat = "00000";

        /// <summary>
        /// Each line pairs a code with its description. The description constant's name does not
        /// always match its text; for example, the one next to code "5" reads "trying to sign in".
        /// Go by the string values, not the names.
        /// </summary>
        const string cnsDataConsuming = "0"; const string cnsConsumingData = "consuming data";
        const string cnsCommandFail = "1"; const string cnsCommandError = "command failed";
        const string cnsCommandEcec = "2"; const string cnsCommandEcecute = "executing command";
        const string cnsNoData = "3"; const string cnsReadyToDownload = "ready to download";
        const string cnsDataNewest = "4"; const string cnsWaitingDataConsumer = "waiting for data consumer";
        const string cnsBadSerialAddress = "5"; const string cnsTrySignIn = "trying to sign in";
        const string cnsUnknowFormatElement = "6"; const string cnsUnformatted = "unformatted";
        const string cnsOmittedRecordOutOfSeq = "7"; const string cnsUnlogged = "record out of sequence";
        const string cnsInvalidRecordMatrices = "8"; const string cnsUnloaded = "invalid record matrix";
        const string cnsInvalidElementlength = "9"; const string cnsUnloading = "invalid element length";
        const string cnsOmittedRecordDoubleTransmision = "A"; const string cnsLoadedDuplicateNotUnloaded = "duplicate transmission";
        const string cnsOmittedRecordRecordFiltered = "B"; const string cnsLoadedNoMatch = "record filtered";
        const string cnsLimitReached = "C"; const string cnsPartlyUnloaded = "partly downloaded";
        const string cnsMoreTransactions = "D"; const string cnsMoreUploadPass = "more upload passes";
        const string cnsMoreVIN = "E"; const string cnsMoreVehiclesInTransaction = "more vehicles in transaction";
        const string cnsNoUploadRequired = "F"; const string cnsNoUploadNecessary = "no upload necessary";
        const string cnsFileNotFound = "G"; const string cnsMissingUploadFile = "upload file missing";
        const string cnsFileAccessDenied = "H"; const string cnsFilePermissionError = "file permission error";
        const string cnsCommunicationValid = "I"; const string cnsVehicleSaysTachoOk = "tachograph ok";
        const string cnsCommunicationInvalid = "J"; const string cnsVehicleSaysTachoError = "tachograph error";
        const string cnsCommunicationTimeout = "K"; const string cnsVehicleSaysTachoTimeout = "tachograph timeout";
        const string cnsReaderIsntAvailable = "L"; const string cnsReaderUnavailable = "reader unavailable";
        const string cnsInvalidParameterType = "M"; const string cnsInvalidCommandType = "invalid command type";
        const string cnsReaderLock = "N"; const string cnsReaderDeviceLocked = "reader locked";
        const string cnsBadAccessDenied = "O"; const string cnsBadAccessRights = "access denied";
        const string cnsBadFileName = "P"; const string cnsUploadFailsInvalidFileName = "invalid file name";
        const string cnsBadSerialOrLowVoltage = "Q"; const string cnsBadSerialPortOrInsufficientVoltage = "serial port or low voltage";
        const string cnsSerialPortError = "R"; const string cnsOpenTachopassFails = "serial port error";
        const string cnsBadVehicleSimplified = "S"; const string cnsVehicleSaysSimplifiedTacho = "simplified tachograph";
        const string cnsTachoPassNoAnswer = "T"; const string cnsVehicleSaysTachoNoAnswer = "tachograph no answer";
        const string cnsWrongConfirmationChar = "U"; const string cnsWrongConfirmationChecksum = "wrong confirmation checksum";
        const string cnsWrongDataChars = "V"; const string cnsWrongDataChecksum = "wrong data checksum";
        const string cnsWrongTimeback = "W"; const string cnsVehicleClockNotSynchronized = "clock not synchronized";
        /// <summary>
        /// From here on, each description carries the code's 1-based position in the sequence. "0"
        /// to "9" fill positions 1 to 10 and "A" to "W" fill 11 to 33, so "X" is state 34.
        /// </summary>
        const string cnsValueCode34 = "X"; const string cnsValueState34 = "state 34";
        const string cnsValueCode35 = "Y"; const string cnsValueState35 = "state 35";
        const string cnsValueCode36 = "Z"; const string cnsValueState36 = "state 36";
        /// <summary>
        /// The lowercase codes "a" to "o" differ only in case from "A" to "O", so a comparison must
        /// be case-sensitive to tell them apart. For example, "a" is state 37, while "A" means
        /// duplicate transmission.
        /// </summary>
        const string cnsValueCode37 = "a"; const string cnsValueState37 = "state 37";
        const string cnsValueCode38 = "b"; const string cnsValueState38 = "state 38";
        const string cnsValueCode39 = "c"; const string cnsValueState39 = "state 39";
        const string cnsValueCode40 = "d"; const string cnsValueState40 = "state 40";
        const string cnsValueCode41 = "e"; const string cnsValueState41 = "state 41";
        const string cnsValueCode42 = "f"; const string cnsValueState42 = "state 42";
        const string cnsValueCode43 = "g"; const string cnsValueState43 = "state 43";
        const string cnsValueCode44 = "h"; const string cnsValueState44 = "state 44";
        const string cnsValueCode45 = "i"; const string cnsValueState45 = "state 45";
        const string cnsValueCode46 = "j"; const string cnsValueState46 = "state 46";
        const string cnsValueCode47 = "k"; const string cnsValueState47 = "state 47";
        const string cnsValueCode48 = "l"; const string cnsValueState48 = "state 48";
        const string cnsValueCode49 = "m"; const string cnsValueState49 = "state 49";
        const string cnsValueCode50 = "n"; const string cnsValueState50 = "state 50";
        /// <summary>
        /// "o" is the 51st and last code: "a" is 37, so "o", fourteen letters later, is 51.
        /// </summary>
        const string cnsValueCode51 = "o"; const string cnsValueState51 = "state 51";
    }
}
