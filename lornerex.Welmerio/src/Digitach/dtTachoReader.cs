/*
 * Runs a download session with a serial-port device as a state machine driven by a Windows Forms
 * timer. Start opens the port at 9600 baud and sets stCONNECT. On each tick, ReadBuffer first
 * assembles one checksum-checked frame into FBuffer, and then FTimer_Tick acts on State, usually
 * by sending one request and entering a wait state, or by decoding the reply and choosing the next
 * state. The session covers connect, diagnostics, a baud trial and switch, the overview, one
 * activity request per day, optional events, speeds, technical and card blocks, and an end-session
 * exchange. Replies collect per data type and are read out through GetVehicleData and GetCardData.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Timer = System.Windows.Forms.Timer;

namespace lornerex.Welmerio.Digitach
{
    public class dtTachoReader : IDisposable
    {
        public delegate void StateChanged();
        public delegate void LogEvent(string message);
        public delegate void DataCompleted();

        /// <summary>
        /// TIMEOUT is counted in ticks of this interval, so 6000 ticks at 10 ms is nominally 60
        /// seconds.
        /// </summary>
        public const int TIMING_MS = 10;
        public const int TIMEOUT = 6000;
        private Timer FTimer;

        public dtTachoReaderParams Prms;

        private TachoReaderState FState;
        private TachoReaderDataState FDataState;
        private int FDataPacket;
        private int FProcent;
        private int FProcent2;
        /// <summary>
        /// Ticks left before a wait counts as timed out. Every send and every pending-reply answer
        /// reset it to TIMEOUT, and each tick lowers it by one until it reaches 0.
        /// </summary>
        private int FTimeOutTimer;
        private int FDaysCounter;
        /// <summary>
        /// These two fields decide where stDATA_WAIT goes next. StateAfterTimeout is used on a
        /// timeout or an unexpected reply. FNextState is used once the last block arrives or the
        /// device reports no data. Each data request sets both.
        /// </summary>
        private TachoReaderState StateAfterTimeout;
        private TachoReaderState FNextState;
        /// <summary>
        /// Set when a data request is sent, so that the first reply frame shorter than 255 is read
        /// without a block counter. It is cleared once a continuation request goes out.
        /// </summary>
        private bool HeaderSentProcessed;
        /// <summary>
        /// Set while a tick is being processed, so that an overlapping tick does nothing.
        /// </summary>
        private bool FTimerProcessing;

        public TachoReaderState State
        {
            get { return FState; }
            set
            {
                // Each setter here raises OnStateChanged on every assignment, even when the value
                // does not change, so handlers can run several times in one tick.
                FState = value;
                if (OnStateChanged != null) { OnStateChanged(); }
            }
        }
        public TachoReaderDataState DataState
        {
            get { return FDataState; }
            set
            {
                FDataState = value;
                if (OnStateChanged != null) { OnStateChanged(); }
            }
        }
        public int DataPacket
        {
            get { return FDataPacket; }
            set
            {
                FDataPacket = value;
                if (OnStateChanged != null) { OnStateChanged(); }
            }
        }
        public int Procent
        {
            get { return FProcent; }
            set
            {
                FProcent = value;
                if (OnStateChanged != null) { OnStateChanged(); }
            }
        }
        public int Procent2
        {
            get { return FProcent2; }
            set
            {
                FProcent2 = value;
                if (OnStateChanged != null) { OnStateChanged(); }
            }
        }
        public DateTime DataDay
        {
            get { return FDataDay; }
            set
            {
                // Holds the day of the activity request currently in progress.
                FDataDay = value;
                if (OnStateChanged != null) { OnStateChanged(); }
            }
        }
        public event StateChanged OnStateChanged;

        public event LogEvent OnLog;
        public void Log(string mess)
        {
            if (OnLog != null) { OnLog(mess); }
        }
        public event DataCompleted OnDataCompleted;
        public event DataCompleted OnReadingFinished;

        private SerialPort FSerialPort = new SerialPort();
        /// <summary>
        /// The baud trial state entered after diagnostics succeed. Start chooses it from the
        /// parameters.
        /// </summary>
        private TachoReaderState FStartState = TachoReaderState.stBD9600;
        /// <summary>
        /// Queue of days whose activity data has not been requested yet. The front entry is taken
        /// first.
        /// </summary>
        private List<TachoReaderDay> FDays = new List<TachoReaderDay>();

        /// <summary>
        /// Hold the payloads of DATABLOCK replies with type bytes 1 to 5, in that order. Each
        /// buffer begins with 0x76 and the type byte, which are added when block 1 arrives.
        /// </summary>
        private TachoReaderMessage FData1 = new TachoReaderMessage();
        private TachoReaderMessage FData2 = new TachoReaderMessage();
        private TachoReaderMessage FData3 = new TachoReaderMessage();
        private TachoReaderMessage FData4 = new TachoReaderMessage();
        private TachoReaderMessage FData5 = new TachoReaderMessage();

        /// <summary>
        /// Holds the payload of type-6 replies, prefixed the same way as FData1 to FData5.
        /// </summary>
        private TachoReaderMessage FDataCard = new TachoReaderMessage();

        private DateTime FDataDay = DateTime.MinValue;

        /// <summary>
        /// Holds the baud rate applied in stBDACCEPT, not a byte count. Each baud wait tick sets it
        /// to the rate being tried.
        /// </summary>
        private int FBytesToRead = 9600;
        /// <summary>
        /// FBuffer holds one checksum-verified frame waiting to be decoded. FBuffer2 holds raw
        /// bytes still being assembled. Every send clears both.
        /// </summary>
        private TachoReaderMessage FBuffer = new TachoReaderMessage();
        private TachoReaderMessage FBuffer2 = new TachoReaderMessage();

        public dtTachoReader(string PortName)
        {
            FSerialPort = new SerialPort();
            // Opens with even parity. The baud rate may be raised later in stBDACCEPT.
            FSerialPort.Parity = Parity.Even;
            FSerialPort.BaudRate = 9600;
            FSerialPort.PortName = PortName;
        }
        ~dtTachoReader()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected void Dispose(bool disposing)
        {
            // Only the disposing path releases resources. A failure while closing is swallowed, so
            // the port and the timer are still disposed.
            if (disposing)
            {
                if (FSerialPort != null)
                {
                    try
                    {
                        if (FSerialPort.IsOpen) { FSerialPort.Close(); }
                    }
                    catch { }
                    FSerialPort.Dispose();
                    FSerialPort = null;
                }
                if (FTimer != null)
                {
                    FTimer.Dispose();
                    FTimer = null;
                }
            }
        }

        private TachoReaderInputMessage DecodeInputMessage(TachoReaderMessage Message)
        {
            // An empty buffer means no frame has arrived yet, and callers treat imNONE as a reason
            // to keep waiting.
            if (Message == null || Message.Count == 0) { return TachoReaderInputMessage.imNONE; }
            if (Message.Count < 5) { throw new Exception(dtTachoReaderLNG.exInputMessageTooShort); }

            // Byte 4 is the command byte. A value of 127 marks a negative reply whose reason code
            // is in byte 6, so such frames need at least 7 bytes.
            byte ReceivedCommand = Message[4];
            byte ReceivedData = 0;

            if (ReceivedCommand == 127)
            {
                if (Message.Count < 7) { throw new Exception(dtTachoReaderLNG.exInputMessageNoData); }
                ReceivedData = Message[6];
            }
            // The first three bytes must match the header that ReadBuffer syncs on.
            if (Message[0] != 128 || Message[1] != 240 || Message[2] != 238) { throw new Exception(dtTachoReaderLNG.exCommandUnknown); }

            if (ReceivedCommand == 193) { return TachoReaderInputMessage.imConnectOK; }      //KONFIRM
            if (ReceivedCommand == 80) { return TachoReaderInputMessage.imDiagOK; }          //RDIAGRES 
            if (ReceivedCommand == 199) { return TachoReaderInputMessage.imBaudsOK; }        //SBAUDACK
            if (ReceivedCommand == 117) { return TachoReaderInputMessage.imDataOK; }         //DATATRANS 
            if (ReceivedCommand == 118) { return TachoReaderInputMessage.imTransferOK; }     //DATABLOCK
            if (ReceivedCommand == 119) { return TachoReaderInputMessage.imTransferEndOK; }  //DATABLOCKEND
            if (ReceivedCommand == 194) { return TachoReaderInputMessage.imEndSessOK; }      //ENDSESSACK

            if (ReceivedCommand == 127)
            {
                if (ReceivedData == 16) { return TachoReaderInputMessage.imOdmitnuti; }             //SID16
                if (ReceivedData == 17) { return TachoReaderInputMessage.imSluzbaNepodporovana; }   //SID17
                if (ReceivedData == 18) { return TachoReaderInputMessage.imFunkceNepodporovana; }   //SID18
                if (ReceivedData == 19) { return TachoReaderInputMessage.imSpatnaDelkaZpravy; }     //SID19
                if (ReceivedData == 34) { return TachoReaderInputMessage.imNespravnePodminky; }     //SID22
                if (ReceivedData == 49) { return TachoReaderInputMessage.imMimoRozsah; }            //SID31
                if (ReceivedData == 80) { return TachoReaderInputMessage.imOdeslaniNeakceptovano; } //SID50
                if (ReceivedData == 0x78) { return TachoReaderInputMessage.imNevyrizenaOdezva; }    //SID120
                if (ReceivedData == 250) { return TachoReaderInputMessage.imNedosazitelnaData; }    //SID250
                // A negative code not listed above clears the frame before the throw. Any other
                // unknown command throws with the frame left as it was.
                Message.Clear();
            }
            throw new Exception(dtTachoReaderLNG.exOtherMessageFormat);
        }
        private byte Checksum(TachoReaderMessage message)
        {
            // Adds the bytes with byte wraparound, so the sum is modulo 256: bytes 200 and 100
            // give 44.
            byte sum = 0;
            foreach (byte r in message) { sum += r; }
            return sum;
        }
        private void WriteLoggingMessage2SerialPort(TachoReaderMessage Message, string Mess, bool PrepareChecksum)
        {
            // Every send restarts the timeout and discards any received bytes, so each wait state
            // sees only replies to the request just sent.
            FTimeOutTimer = TIMEOUT;
            FBuffer.Clear();
            FBuffer2.Clear();

            // Byte 3 is set to the count of bytes after the 4-byte header, before the checksum.
            // For example, a 7-byte message gets 3. It is set before the checksum is computed so
            // the checksum covers it. The checksum is appended to the passed message object
            // itself.
            if (PrepareChecksum) { Message[3] = (byte)(Message.Count - 4); }
            Message.Add(Checksum(Message));

            // Blocks the timer thread for 100 ms before every write.
            Thread.Sleep(100);
            Log(Mess);
            Log(dtTachoReaderLNG.msgOutputMessage + Message.ToString());

            byte[] Buff = Message.ToArray();
            FSerialPort.Write(Buff, 0, Buff.Length);
        }
        private void ProcessMessageDataTransfer(TachoReaderMessage Message, bool HeaderSent)
        {
            // Only DATABLOCK replies are accepted here. Any other reply, negative codes included,
            // throws.
            TachoReaderInputMessage InputMessage = DecodeInputMessage(Message);
            if (InputMessage != TachoReaderInputMessage.imTransferOK)
            {
                throw new Exception(dtTachoReaderLNG.exUnknownDataFormat);
            }
            if (Message.Count < 6) { throw new Exception(dtTachoReaderLNG.exDataFormatTooShort); }
            // Byte 3 counts the bytes from command byte 4 onward. The payload after command byte 4
            // and type byte 5 is therefore MesLength − 2 bytes starting at index 6. For example, a
            // length of 10 gives 8 payload bytes at indexes 6 to 13.
            int MesLength = Message[3];
            byte DataTyp = Message[5];
            TachoReaderMessage Msg = Message.Copy(6, MesLength - 2);
            int pocetbloku = 1;

            // When a block counter is present, it is a big-endian 2-byte value at the start of the
            // payload, read and then stripped. Bytes 1 and 45 give block 301. A reply without a
            // counter counts as block 1.
            if (!HeaderSent)
            {
                pocetbloku = Message[6] * 256 + Message[7];
                Msg = Msg.Copy(2, Msg.Count - 2);
            }

            this.DataPacket = pocetbloku;

            // Type bytes 1 to 5 go to FData1 to FData5, and type 6 goes to FDataCard. The 0x76 and
            // type prefix is written only for block 1, so a multi-block answer accumulates as one
            // continuous response. Any other type byte is dropped.
            if (DataTyp == 0x01)
            {
                if (pocetbloku == 1)
                {
                    FData1.Add(0x76); //odpověď na žádost o blok dat
                    FData1.Add(DataTyp);
                }
                FData1.Add(Msg);
            }
            if (DataTyp == 0x02)
            {
                if (pocetbloku == 1)
                {
                    FData2.Add(0x76); //odpověď na žádost o blok dat
                    FData2.Add(DataTyp);
                }
                FData2.Add(Msg);
            }
            if (DataTyp == 0x03)
            {
                if (pocetbloku == 1)
                {
                    FData3.Add(0x76); //odpověď na žádost o blok dat
                    FData3.Add(DataTyp);
                }
                FData3.Add(Msg);
            }
            if (DataTyp == 0x04)
            {
                if (pocetbloku == 1)
                {
                    FData4.Add(0x76); //odpověď na žádost o blok dat
                    FData4.Add(DataTyp);
                }
                FData4.Add(Msg);
            }
            if (DataTyp == 0x05)
            {
                if (pocetbloku == 1)
                {
                    FData5.Add(0x76); //odpověď na žádost o blok dat
                    FData5.Add(DataTyp);
                }
                FData5.Add(Msg);
            }
            if (DataTyp == 0x06)
            {
                if (pocetbloku == 1)
                {
                    FDataCard.Add(0x76); //odpověď na žádost o blok dat
                    FDataCard.Add(DataTyp);
                }
                FDataCard.Add(Msg);
            }
        }
        /// <summary>
        /// Called on every tick while waiting. Any reply other than okresponse, negative ones
        /// included, moves to failstate. No reply stops the reader once the tick counter reaches
        /// 0.
        /// </summary>
        public void ProcessMessageWait(TachoReaderState okstate, TachoReaderState failstate, TachoReaderInputMessage okresponse)
        {
            // Reads FBuffer without clearing it. The frame stays there until the next send clears
            // it.
            TachoReaderInputMessage Message = DecodeInputMessage(FBuffer);
            if (Message == TachoReaderInputMessage.imNONE)
            {
                // FTimeOutTimer reaches 0 only after TIMEOUT ticks pass with no frame, because the
                // tick lowers it before this method runs.
                if (FTimeOutTimer == 0)
                {
                    //nedošlo  požadovanáý ack
                    State = TachoReaderState.stSTOPPED;
                    Log(dtTachoReaderLNG.msgTimeoutExplegation);
                    if (State == TachoReaderState.stSTOPPED && OnReadingFinished != null) { OnReadingFinished(); }
                }
                return;
            }
            // In stENDSESS_WAIT both target states are stSTOPPED, so any reply ends the session.
            // In stGETDATA_WAIT a refusal goes straight to end-session.
            if (Message == okresponse)
            {
                State = okstate;
            }
            else
            {
                Log(dtTachoReaderLNG.msgWaitStateActivated);
                State = failstate;
            }
            // OnReadingFinished fires when this call lands in stSTOPPED. Later ticks return early
            // in that state.
            if (State == TachoReaderState.stSTOPPED && OnReadingFinished != null) { OnReadingFinished(); }
        }
        private void ProcessMessage3_DATA_WAIT()
        {
            TachoReaderInputMessage Message = DecodeInputMessage(FBuffer);
            if (Message == TachoReaderInputMessage.imNONE)
            {
                // A timeout moves on to StateAfterTimeout, skipping this block instead of stopping
                // the reader.
                if (FTimeOutTimer == 0)
                {
                    //nedošlo odpoveď
                    State = StateAfterTimeout;
                }
                return;
            }
            if (Message == TachoReaderInputMessage.imTransferOK)
            {
                if (FBuffer.Count < 8) { throw new Exception(dtTachoReaderLNG.exPacketLenghtIllegal); }
                // The length byte also marks continuation: 255 means a full frame with more blocks
                // to come. A frame shorter than 255 directly after the request is a complete
                // answer with no block counter. In every other case, bytes 6 and 7 carry the
                // counter.
                byte BlockNumber = FBuffer[3];
                bool InitialHeader = BlockNumber < 255 && HeaderSentProcessed;
                int PacketIndex = 0;
                if (!InitialHeader) { PacketIndex = FBuffer[6] * 256 + FBuffer[7]; }
                ProcessMessageDataTransfer(FBuffer, InitialHeader);
                Log(dtTachoReaderLNG.msgPaketReceptionOK + PacketIndex.ToString());
                // After a full frame, this asks for the next block by writing counter + 1
                // big-endian into bytes 6 and 7 (block 300 becomes 301, written as bytes 1 and
                // 45). It stays in stDATA_WAIT, and the send resets the timeout. A shorter frame
                // is the last block, so State moves to FNextState.
                if (BlockNumber == 255)
                {
                    TachoReaderMessage Mes = TachoReaderMessage.msgNEXTDATA;
                    PacketIndex += 1;
                    Mes[6] = (byte)(PacketIndex / 256);
                    Mes[7] = (byte)(PacketIndex % 256);
                    HeaderSentProcessed = false;
                    WriteLoggingMessage2SerialPort(Mes, dtTachoReaderLNG.strSendingNextPaket, true);
                    return;
                }
                State = FNextState;
                return;
            }
            // The device signalled that the answer is delayed. The frame is dropped and the
            // timeout restarted, so the same request keeps waiting without being resent.
            if (Message == TachoReaderInputMessage.imNevyrizenaOdezva)
            {
                //vrací se
                FBuffer.Clear();
                FTimeOutTimer = TIMEOUT;
                Log(dtTachoReaderLNG.msgRepeateResponse);
                return;
            }
            // The device reports no data for this request, which is handled the same as a
            // completed transfer.
            if (Message == TachoReaderInputMessage.imNedosazitelnaData)
            {
                Log(dtTachoReaderLNG.msgDataNotFound);
                State = FNextState;
                return;
            }
            // Any other reply, including the remaining negative codes, is handled like a timeout.
            State = StateAfterTimeout;
            Log(dtTachoReaderLNG.msgUnknownMessageFormat);
        }
        private void CreateDayList(DateTime fromTime, DateTime toTime)
        {
            // If either bound is unset, FDays is left untouched.
            if (fromTime == DateTime.MinValue) { return; }
            if (toTime == DateTime.MinValue) { return; }
            // A range longer than 730 days is cut to the last year before toTime. A 700-day range
            // is kept whole.
            if ((toTime - fromTime).TotalDays > 365 * 2) { fromTime = toTime.AddYears(-1); }

            FDays.Clear();
            // Adds one entry per day, keeping fromTime's time of day, while fromTime is still
            // before toTime. Day 1 00:00 to day 3 12:00 yields three entries, because day 3 00:00
            // is still earlier than the end.
            while (fromTime < toTime)
            {
                AddDayToList(fromTime);
                fromTime = fromTime.AddDays(1);
            }

        }
        private void AddDayToList(DateTime dTime)
        {
            FDays.Add(new TachoReaderDay(dTime));
        }
        private TachoReaderDay GetDayInList()
        {
            // Returns null when the queue is empty, which ends the activity requests.
            if (FDays.Count == 0) { return null; }

            TachoReaderDay InfoSet = FDays[0];
            FDays.Remove(InfoSet);
            return InfoSet;
        }
        private void FTimer_Tick()
        {
            // Reading happens first, so a frame that arrives this tick is decoded in the same
            // tick. The countdown follows, so a wait state sees 0 only after TIMEOUT ticks without
            // a frame.
            ReadBuffer();
            if (FTimeOutTimer > 0) { FTimeOutTimer -= 1; }

            // Once stopped, the timer keeps ticking and draining the port but the state machine
            // does nothing more.
            if (State == TachoReaderState.stSTOPPED) { return; }
            if (State == TachoReaderState.stDATA_WAIT) { ProcessMessage3_DATA_WAIT(); return; }
            if (State == TachoReaderState.stCONNECT)
            {
                // msgCONNECT is sent with its stored length byte. Every later request has its
                // length byte computed.
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgCONNECT, dtTachoReaderLNG.strOtevreniKomunikace9600, false);
                State = TachoReaderState.stCONNECT_WAIT;
                DataState = TachoReaderDataState.stINITIALIZE;
                this.Procent = 5;
                return;
            }
            if (State == TachoReaderState.stCONNECT_WAIT)
            {
                // A refusal sends the connect request again. A timeout stops the reader.
                ProcessMessageWait(TachoReaderState.stRUNDIAG, TachoReaderState.stCONNECT, TachoReaderInputMessage.imConnectOK);
                return;
            }
            if (State == TachoReaderState.stRUNDIAG)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgRUNDIAG, dtTachoReaderLNG.strSpusteniDiagnostiky, true);
                State = TachoReaderState.stRUNDIAG_WAIT;
                this.Procent = 10;
                return;
            }
            if (State == TachoReaderState.stRUNDIAG_WAIT)
            {
                // Success enters the baud trial chosen in Start. A refusal reruns diagnostics.
                ProcessMessageWait(FStartState, TachoReaderState.stRUNDIAG, TachoReaderInputMessage.imDiagOK);
                return;
            }
            if (State == TachoReaderState.stBD115200)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgBD115200, dtTachoReaderLNG.strTestRychlosti115200, true);
                State = TachoReaderState.stBD115200_WAIT;
                return;
            }
            if (State == TachoReaderState.stBD115200_WAIT)
            {
                // Trials step down on refusal: 115200, 57600, 38400, 19200, then stGETDATA at the
                // current rate. The 9600 trial falls straight to stGETDATA. Any acknowledgement
                // leads to stBDACCEPT, and a timeout stops the reader.
                ProcessMessageWait(TachoReaderState.stBDACCEPT, TachoReaderState.stBD57600, TachoReaderInputMessage.imBaudsOK);
                // This is set on every wait tick, whatever the outcome. The next trial's wait
                // overwrites it, so stBDACCEPT sees the rate that was acknowledged.
                FBytesToRead = 115200;
                return;
            }
            if (State == TachoReaderState.stBD57600)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgBD57600, dtTachoReaderLNG.strTestRychlosti57600, true);
                State = TachoReaderState.stBD57600_WAIT;
                return;
            }
            if (State == TachoReaderState.stBD57600_WAIT)
            {
                ProcessMessageWait(TachoReaderState.stBDACCEPT, TachoReaderState.stBD38400, TachoReaderInputMessage.imBaudsOK);
                FBytesToRead = 57600;
                return;
            }
            if (State == TachoReaderState.stBD38400)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgBD38400, dtTachoReaderLNG.strTestRychlosti38400, true);
                State = TachoReaderState.stBD38400_WAIT;
                return;
            }
            if (State == TachoReaderState.stBD38400_WAIT)
            {
                ProcessMessageWait(TachoReaderState.stBDACCEPT, TachoReaderState.stBD19200, TachoReaderInputMessage.imBaudsOK);
                FBytesToRead = 38400;
                return;
            }
            if (State == TachoReaderState.stBD19200)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgBD19200, dtTachoReaderLNG.strTestRychlosti19200, true);
                State = TachoReaderState.stBD19200_WAIT;
                return;
            }
            if (State == TachoReaderState.stBD19200_WAIT)
            {
                ProcessMessageWait(TachoReaderState.stBDACCEPT, TachoReaderState.stGETDATA, TachoReaderInputMessage.imBaudsOK);
                FBytesToRead = 19200;
                return;
            }
            if (State == TachoReaderState.stBD9600)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgBD9600, dtTachoReaderLNG.strTestRychlosti9600, true);
                State = TachoReaderState.stBD9600_WAIT;
                return;
            }
            if (State == TachoReaderState.stBD9600_WAIT)
            {
                ProcessMessageWait(TachoReaderState.stBDACCEPT, TachoReaderState.stGETDATA, TachoReaderInputMessage.imBaudsOK);
                FBytesToRead = 9600;
                return;
            }
            if (State == TachoReaderState.stBDACCEPT)
            {
                // The acceptance is sent at the old rate. The port is then reopened at
                // FBytesToRead and given 100 ms before stGETDATA sends at the new rate.
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgBDACCEPT, dtTachoReaderLNG.strAkceptovaniRychlosti, true);
                State = TachoReaderState.stGETDATA;
                FSerialPort.Close();
                FSerialPort.BaudRate = FBytesToRead;
                FSerialPort.Open();
                Thread.Sleep(100);
                return;
            }
            if (State == TachoReaderState.stGETDATA)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgGETDATA, dtTachoReaderLNG.strPozadavekNaOdeslaniDat, true);
                State = TachoReaderState.stGETDATA_WAIT;
                this.Procent = 15;
                return;
            }
            if (State == TachoReaderState.stGETDATA_WAIT)
            {
                // A refusal of the data request skips to end-session.
                ProcessMessageWait(TachoReaderState.stPREHLED_DATA, TachoReaderState.stENDSESS, TachoReaderInputMessage.imDataOK);
                return;
            }
            if (State == TachoReaderState.stPREHLED_DATA)
            {
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgPREHLED, dtTachoReaderLNG.strPozadavekNaDataPrehledu, true);
                // Each data request sets FNextState and StateAfterTimeout before entering
                // stDATA_WAIT. Setting HeaderSentProcessed marks the next frame as the first reply
                // to this request.
                FNextState = TachoReaderState.stPREHLED_DATA_DONE;
                StateAfterTimeout = TachoReaderState.stPREHLED_DATA_DONE;
                HeaderSentProcessed = true;
                State = TachoReaderState.stDATA_WAIT;
                DataState = TachoReaderDataState.stPREHLED_DATA;
                Procent = 20;
                return;
            }
            if (State == TachoReaderState.stPREHLED_DATA_DONE)
            {
                // FData1 holds the type-1 reply, prefix included, and is parsed as the overview to
                // find the downloadable period.
                MemoryStream ms = new MemoryStream(FData1.ToArray());
                ValbevoDDP_029_VuOverview OV = new ValbevoDDP_029_VuOverview();
                OV.LoadFromStream(ms);

                DateTime fromTime = Prms.CAS_OD;
                DateTime toTime = Prms.CAS_DO;
                // FromLastDownload replaces the requested range with the span from the last
                // download time to the latest downloadable time. If the start is still unset, from
                // either source, the whole downloadable period is used. The result is then clamped
                // into that period.
                if (Prms.FromLastDownload)
                {
                    fromTime = OV.VuDownloadActivityData.DownloadingTime.Value;
                    toTime = OV.VuDownloadablePeriod.MaxDownloadableTime.Value;
                }
                if (fromTime == DateTime.MinValue)
                {
                    fromTime = OV.VuDownloadablePeriod.MinDownloadableTime.Value;
                    toTime = OV.VuDownloadablePeriod.MaxDownloadableTime.Value;
                }

                if (fromTime < OV.VuDownloadablePeriod.MinDownloadableTime.Value) { fromTime = OV.VuDownloadablePeriod.MinDownloadableTime.Value; }
                if (toTime > OV.VuDownloadablePeriod.MaxDownloadableTime.Value) { toTime = OV.VuDownloadablePeriod.MaxDownloadableTime.Value; }

                CreateDayList(fromTime, toTime);
                // Keeps the starting day count as the progress denominator.
                FDaysCounter = FDays.Count;
                State = TachoReaderState.stACTIVITIES_DATA;
                return;
            }
            if (State == TachoReaderState.stACTIVITIES_DATA)
            {
                try
                {
                    // Progress is the share of days already taken off the list: 10 days with 7
                    // left gives 30. It is computed before this tick's day is removed.
                    double Procent1 = ((double)FDaysCounter - FDays.Count) / FDaysCounter * 100.0;
                    this.Procent2 = (int)Math.Round(Procent1);
                }
                catch { }
                TachoReaderDay infoSet = GetDayInList();
                // Each day is a separate request. stDATA_WAIT returns here through FNextState or
                // StateAfterTimeout, so this loops until the list is empty. With Activity off, the
                // first tick moves straight on to events.
                if (Prms.Activity && infoSet != null)
                {
                    DataDay = infoSet.DAY;

                    TachoReaderMessage Mes = TachoReaderMessage.msgACTIVITY;
                    // The four date bytes of the day are appended after the stored activity
                    // request.
                    Mes.Add(infoSet.byte1);
                    Mes.Add(infoSet.byte2);
                    Mes.Add(infoSet.byte3);
                    Mes.Add(infoSet.byte4);

                    WriteLoggingMessage2SerialPort(Mes, dtTachoReaderLNG.strPozadavekNaDataAktivit + infoSet.DAY.ToString(), true);
                    FNextState = TachoReaderState.stACTIVITIES_DATA;
                    StateAfterTimeout = TachoReaderState.stACTIVITIES_DATA;
                    HeaderSentProcessed = true;
                    State = TachoReaderState.stDATA_WAIT;
                    DataState = TachoReaderDataState.stACTIVITIES_DATA;
                }
                else
                {
                    State = TachoReaderState.stEVENTS_DATA;
                    this.Procent2 = 100;
                }
                this.Procent = 30;
                return;
            }
            if (State == TachoReaderState.stEVENTS_DATA)
            {
                // Events, speeds, technical data and card all follow the same pattern: if enabled
                // in Prms, request and wait; otherwise go directly to the next step.
                if (Prms.Events)
                {
                    WriteLoggingMessage2SerialPort(TachoReaderMessage.msgEVENTS, dtTachoReaderLNG.strPozadavekNaDataUdalosti, true);
                    FNextState = TachoReaderState.stSPEED_DATA;
                    StateAfterTimeout = TachoReaderState.stSPEED_DATA;
                    HeaderSentProcessed = true;
                    State = TachoReaderState.stDATA_WAIT;
                    DataState = TachoReaderDataState.stEVENTS_DATA;
                }
                else
                {
                    State = TachoReaderState.stSPEED_DATA;
                }
                this.Procent = 30;
                return;
            }
            if (State == TachoReaderState.stSPEED_DATA)
            {
                if (Prms.Speeds)
                {
                    WriteLoggingMessage2SerialPort(TachoReaderMessage.msgSPEEDS, dtTachoReaderLNG.strPozadavekNaDataRychlosti, true);
                    FNextState = TachoReaderState.stTECHDATA_DATA;
                    StateAfterTimeout = TachoReaderState.stTECHDATA_DATA;
                    HeaderSentProcessed = true;
                    State = TachoReaderState.stDATA_WAIT;
                    DataState = TachoReaderDataState.stSPEED_DATA;
                }
                else
                {
                    State = TachoReaderState.stTECHDATA_DATA;
                }
                this.Procent = 40;
                return;
            }
            if (State == TachoReaderState.stTECHDATA_DATA)
            {
                if (Prms.TechData)
                {
                    WriteLoggingMessage2SerialPort(TachoReaderMessage.msgTECHDATA, dtTachoReaderLNG.strPozadavekNaTechnickaData, true);
                    FNextState = TachoReaderState.stCHIP_DATA;
                    StateAfterTimeout = TachoReaderState.stCHIP_DATA;
                    HeaderSentProcessed = true;
                    State = TachoReaderState.stDATA_WAIT;
                    DataState = TachoReaderDataState.stTECHDATA_DATA;
                }
                else
                {
                    State = TachoReaderState.stCHIP_DATA;
                }
                this.Procent = 50;
                return;
            }
            if (State == TachoReaderState.stCHIP_DATA)
            {
                if (Prms.ChipCard)
                {
                    WriteLoggingMessage2SerialPort(TachoReaderMessage.msgCHIPDATA, dtTachoReaderLNG.strPozadavekNaVycteniKarty, true);
                    FNextState = TachoReaderState.stDATAOK;
                    // For the card, a timeout or unexpected reply goes to stENDSESS and so skips
                    // stDATAOK and OnDataCompleted. Only a last block or a no-data reply reaches
                    // them.
                    StateAfterTimeout = TachoReaderState.stENDSESS;
                    HeaderSentProcessed = true;
                    State = TachoReaderState.stDATA_WAIT;
                    DataState = TachoReaderDataState.stCHIP_DATA;
                }
                else
                {
                    State = TachoReaderState.stDATAOK;
                }
                this.Procent = 60;
                return;
            }
            if (State == TachoReaderState.stDATAOK)
            {
                // OnDataCompleted fires before the end-session exchange, at which point
                // GetVehicleData and GetCardData already return the collected data.
                State = TachoReaderState.stENDSESS;
                DataState = TachoReaderDataState.stDATAOK;
                this.Procent = 90;
                if (OnDataCompleted != null) { OnDataCompleted(); }
                return;
            }
            if (State == TachoReaderState.stENDSESS)
            {
                // Any reply or timeout in the following wait ends at stSTOPPED and raises
                // OnReadingFinished.
                State = TachoReaderState.stENDSESS_WAIT;
                this.Procent = 100;
                WriteLoggingMessage2SerialPort(TachoReaderMessage.msgENDSESS, dtTachoReaderLNG.strVycitaniUkonceno, true);
                return;
            }
            if (State == TachoReaderState.stENDSESS_WAIT)
            {
                ProcessMessageWait(TachoReaderState.stSTOPPED, TachoReaderState.stSTOPPED, TachoReaderInputMessage.imEndSessOK);
                return;
            }
            // A state not handled above stops the reader and throws. The exception leaves through
            // FTimer_TickSafe.
            TachoReaderState oldstate = State;
            State = TachoReaderState.stSTOPPED;
            throw new Exception(dtTachoReaderLNG.exInvalidState + oldstate.ToString() + dtTachoReaderLNG.exShuttingDown);
        }
        private void FTimer_TickSafe(object sender, EventArgs e)
        {
            // A tick that arrives while FTimer_Tick is still running returns without doing
            // anything. The finally block clears the flag even when FTimer_Tick throws, so later
            // ticks still run.
            if (FTimerProcessing) { return; }
            FTimerProcessing = true;
            try
            {
                FTimer_Tick();
            }
            finally
            {
                FTimerProcessing = false;
            }
        }
        private void ReadBuffer()
        {
            // Takes all waiting bytes and appends them to FBuffer2, which carries partial frames
            // across ticks.
            int n = FSerialPort.BytesToRead;
            if (n == 0) { return; }

            byte[] Buf = new byte[n];
            int Cnt;

            {
                Cnt = FSerialPort.Read(Buf, 0, n);
                for (int i = 0; i < Cnt; i++) { FBuffer2.Add(Buf[i]); }
            }

            // Drops leading bytes until FBuffer2 starts with the header 128, 240, 238. Nothing is
            // dropped while it holds three bytes or fewer.
            while (FBuffer2.Count > 3 && (FBuffer2[0] != 128 || (FBuffer2[1] != 240 || FBuffer2[2] != 238)))
            {
                FBuffer2.RemoveAt(0);
            }

            if (FBuffer2.Count < 5) { return; }
            // Frame size is the 3-byte header, 1 length byte, the count in byte 3, and 1 checksum
            // byte, so byte 3 = 2 gives 7 bytes. Until that many bytes are present, they wait for
            // later ticks.
            int BufferLength = FBuffer2[3] + 4 + 1;
            if (FBuffer2.Count < BufferLength) { return; }
            Log(dtTachoReaderLNG.msgReceivedMessage + FBuffer2.ToString());
            byte RecCheckSum = FBuffer2[BufferLength - 1];
            byte chsm = Checksum(FBuffer2.Copy(0, BufferLength - 1));
            // A valid frame is handed over only if FBuffer has been consumed. Otherwise it is
            // logged and lost. FBuffer receives all of FBuffer2, including any bytes past the
            // checksum.
            if (RecCheckSum == chsm)
            {
                if (FBuffer.Count == 0)
                {
                    FBuffer = FBuffer2.Copy(0, FBuffer2.Count);
                }
                else
                {
                    Log(dtTachoReaderLNG.msgBufferIsNotReady);
                }
            }
            else
            {
                Log(dtTachoReaderLNG.msgChecksumMissmatch);
            }
            // Once a full frame length is present, FBuffer2 is emptied whatever the outcome.
            FBuffer2.Clear();
        }
        public void Start(dtTachoReaderParams prms)
        {
            Prms = prms;

            // Clears progress and the data collected by any earlier session.
            Procent = 0;
            Procent2 = 0;

            FData1.Clear();
            FData2.Clear();
            FData3.Clear();
            FData4.Clear();
            FData5.Clear();
            FDataCard.Clear();

            // Any StartSpeed other than the four listed starts the trial at 9600.
            FStartState = TachoReaderState.stBD9600;
            if (prms.StartSpeed == 115200) { FStartState = TachoReaderState.stBD115200; }
            if (prms.StartSpeed == 57600) { FStartState = TachoReaderState.stBD57600; }
            if (prms.StartSpeed == 38400) { FStartState = TachoReaderState.stBD38400; }
            if (prms.StartSpeed == 19200) { FStartState = TachoReaderState.stBD19200; }

            // Connect and diagnostics always run at 9600. A faster rate is applied only in
            // stBDACCEPT.
            FSerialPort.BaudRate = 9600;
            FSerialPort.Open();

            State = TachoReaderState.stCONNECT;

            // The timer starts last, after State is set, so the first tick sends the connect
            // request.
            FTimer = new Timer();
            FTimer.Interval = TIMING_MS;
            FTimerProcessing = false;
            FTimer.Tick += new EventHandler(this.FTimer_TickSafe);
            FTimer.Enabled = true;
        }

        public void Stop()
        {
            // Requests an orderly end. The next tick sends the end-session message, abandoning any
            // wait in progress.
            if (State != TachoReaderState.stSTOPPED) { State = TachoReaderState.stENDSESS; }
        }

        public byte[] GetVehicleData()
        {
            // Joins the non-empty type buffers in type order 1 to 5, each keeping its own
            // 0x76-and-type prefix. Returns null when nothing was received.
            TachoReaderMessage Res = new TachoReaderMessage();
            if (FData1.Count > 0) { Res.Add(FData1); }
            if (FData2.Count > 0) { Res.Add(FData2); }
            if (FData3.Count > 0) { Res.Add(FData3); }
            if (FData4.Count > 0) { Res.Add(FData4); }
            if (FData5.Count > 0) { Res.Add(FData5); }

            if (Res.Count > 0) { return Res.ToArray(); }
            return null;
        }
        public byte[] GetCardData()
        {
            // Returns null when no card block was received.
            if (FDataCard.Count > 0) { return FDataCard.ToArray(); }
            return null;
        }
    }
}
