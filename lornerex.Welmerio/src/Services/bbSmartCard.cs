/*
 * Wraps one PC/SC card connection and exchanges ISO 7816-4 APDUs with it. A caller connects to a
 * named reader, selects a directory or elementary file, then reads, writes, hashes or signs. Every
 * command goes through Transmit, which turns an APDUCommand into bytes and the card's reply into
 * an APDUResponse whose status word CheckSW tests. All instances share one static PC/SC context,
 * rebuilt under a lock once it stops being valid, and the static reader queries use that same
 * context. File commands act on whatever file the last SelectFile or SelectDF left current, so
 * selection has to come first.
 */
using lornerex.App;
using lornerex.Welmerio.Digitach;
using PCSC;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace lornerex.Welmerio.Services
{
    public class bbSmartCard : IDisposable
    {
        // https://www.eftaxiclub.gr/download/iso_7816_space_h_page.html
        // https://www.eftaxiclub.gr/download/iso_7816_4_interindustryspace_h.html

        public bbSmartCard()
        : base()
        {
        }

        /// <summary>
        /// Connects at once, and an exception from Connect reaches the caller, so a constructed
        /// instance is connected; the parameterless constructor above leaves the instance
        /// unconnected until Connect is called.
        /// </summary>
        public bbSmartCard(string cardReaderName, SCardProtocol protocol = SCardProtocol.T0)
        : base()
        {
            Connect(cardReaderName, protocol);
        }

        /// <summary>
        /// Null whenever the instance is not connected: before Connect, after Disconnect and after
        /// Dispose.
        /// </summary>
        private ICardReader? cardReader;
        public ICardReader CardReader
        {
            get
            {
                // Every card command reaches the reader through this getter, so calling one before
                // Connect or after Disconnect throws here instead of with a null reference.
                if (cardReader == null)
                    throw new Exception(a.cz.닌늹());
                return cardReader;
            }
        }

        private bool disposedValue;
        /// <summary>
        /// Disconnect runs only for an explicit Dispose; on any other path the reader reference is
        /// just dropped. The flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing && cardReader != null)
                {
                    Disconnect();
                }

                cardReader = null;
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        // pcsc-sharp
        // https://github.com/danm-de/pcsc-sharp/

        private static object context_lock = new object();
        /// <summary>
        /// Progress reporter for context events, shared across instances like the context itself.
        /// </summary>
        private static bbAppProgress_ths context_prog = new bbAppProgress_ths(a.cz.닌늎(),null);       
        /// <summary>
        /// One PC/SC context for the whole process, used by every instance and by the static reader
        /// queries, and only touched under context_lock.
        /// </summary>
        private static ISCardContext? context = null;
        public static ISCardContext EstablishContext_ths()
        {
            lock (context_lock)
            {
                // A context that no longer reports itself valid is released and disposed, each
                // step ignoring its own errors, then dropped so that the branch below establishes
                // a fresh one in system scope.
                if (context != null && !context.IsValid())
                {
                    try { context.Release(); } catch { }

                    try { context.Dispose(); } catch { }

                    context = null;
                    context_prog.WriteMessage(a.cz.닌늼(), ConsoleColor.Red);
                }

                if (context == null)
                {
                    context = ContextFactory.Instance.Establish(SCardScope.System);
                    context_prog.WriteMessage(a.cz.닌늅(), ConsoleColor.Green);
                }
                return context;
            }
        }

        public void Connect(string cardReaderName, SCardProtocol protocol = SCardProtocol.T0)
        {
            // The reader is opened in exclusive mode, so no other application can use the card
            // until Disconnect.
            ISCardContext context = EstablishContext_ths();
            try
            {
                cardReader = context.ConnectReader(cardReaderName, SCardShareMode.Exclusive, protocol);
            }
            catch
            {
                // If the first attempt fails, the card is opened with any protocol and
                // disconnected with Reset, which restarts the card, then the requested protocol is
                // tried once more; an exception from this last attempt is not caught.
                cardReader = context.ConnectReader(cardReaderName, SCardShareMode.Exclusive, SCardProtocol.Any);
                cardReader.Disconnect(SCardReaderDisposition.Reset);
                cardReader = context.ConnectReader(cardReaderName, SCardShareMode.Exclusive, protocol);
            }
        }

        /// <summary>
        /// Disconnect from card
        /// </summary>
        public void Disconnect()
        {
            // Errors from both steps are ignored, including the one the CardReader getter throws
            // when nothing is connected, so this works in any state and always leaves cardReader
            // null.
            try
            {
                CardReader.Disconnect(SCardReaderDisposition.Reset);
            }
            catch { }
            try
            {
                CardReader.Dispose();
            }
            catch
            {}

            cardReader = null;
        }

        /// <summary>
        /// Send data and recieve response from the card
        /// </summary>
        /// <param name="data">Data to be sent to the card</param>
        /// <returns>Card's response</returns>
        public byte[] Transmit(byte[] data)
        {
            // The reply is received into a fixed 1024-byte buffer, and only the first len bytes
            // are copied out, which include the two status bytes.
            byte[] buffer = new byte[1024];
            int len = CardReader.Transmit(data, buffer);
            byte[] response = new byte[len];
            for (int i = 0; i < len; i++)
                response[i] = buffer[i];
            return response;
        }

        public APDUResponse Transmit(APDUCommand cmd)
        {
            // Sends the serialized command and wraps the raw reply; the status is not checked
            // here, so callers follow up with CheckSW.
            return new APDUResponse(Transmit(cmd.ToBytes()));
        }

        public byte[] GetAttribute(SCardAttribute attr)
        {
            // Attributes are read into a 256-byte buffer and trimmed to the length the reader
            // reports.
            byte[] bytes = new byte[256];
            int len = CardReader.GetAttrib(attr, bytes, bytes.Length);
            byte[] buf = bytes.Take(len).ToArray();

            // For the ATR, the value is cut to the length that the ATR's own structure declares.
            if (attr == SCardAttribute.AtrString && buf.Length > 2)
                buf = GetATRstring(buf);

            return buf;
        }

        /// <summary>
        /// Computes the ATR length by walking its structure. Byte 1 (T0) gives the historical byte
        /// count in its low nibble. The high nibble of T0 and of each TDi says which of TAi, TBi,
        /// TCi and TDi+1 follow. A TDi whose low nibble names a protocol other than T=0 adds a
        /// trailing check byte. Example: 3B 8F 80 01 plus 16 more bytes. T0 8F gives 15 historical
        /// bytes and TD1, TD1 80 gives TD2, and TD2 01 names T=1, so the length is 4 + 15 + 1 = 20.
        /// </summary>
        private static byte[] GetATRstring(byte[] atr)
        {
            // 1. Define constants (using literal values since ATR constants might be missing in C#)
            const byte MASK_SIGNIFICANT_BITS = 0xF;
            const byte TSZ_I = 0x01; // TA1 present
            const byte TSZ_II = 0x02; // TB1 present
            const byte TSZ_III = 0x04; // TC1 present
            const byte TSZ_IV_MORE = 0x08; // Next T-zero follow
            const byte MASK_PROTOCOL_T0 = 0x00;

            if (atr.Length < 2) return atr;

            // i indexes the byte whose high nibble is decoded next, first T0 and then each TDi;
            // historical_bytes is taken from T0 only.
            int i = 1;
            int tzero = atr[i];
            int historical_bytes = tzero & MASK_SIGNIFICANT_BITS;
            bool need_tck = false;

            // 2. Parse TA1, TB1, TC1
            while (i < atr.Length)
            {
                byte tx = (byte)(tzero >> 4);
                if ((tx & TSZ_I) != 0) i++; // Skip TA1
                if ((tx & TSZ_II) != 0) i++; // Skip TB1
                if ((tx & TSZ_III) != 0) i++; // Skip TC1
                if ((tx & TSZ_IV_MORE) == 0) break; // No more interface bytes

                // When TD is present, i now points at it, its low nibble is checked for the
                // protocol, and its high nibble drives the next pass.
                i++; // Move to TDn (next byte)
                if (i < atr.Length)
                {
                    tzero = atr[i];
                    if ((tzero & MASK_SIGNIFICANT_BITS) != MASK_PROTOCOL_T0)
                        need_tck = true; // T=1 or other protocol requires TCK
                }
            }

            // 3. Skip Historical Bytes and Check Byte
            i++;
            // The i++ above moved from the last interface byte to the first historical byte, so
            // after adding the count i is a length, not an index. Example: with 3B 02 14 50, T0 02
            // has no interface bits and 2 historical bytes, so i = 1 + 1 + 2 = 4 and all four
            // bytes are kept.
            i += historical_bytes; // Skip historical bytes

            if (need_tck) i++; // Skip TCK

            // 4. Return truncated buffer
            if (i > 0 && i <= atr.Length)
                return atr.Take(i).ToArray();

            // Reached when the computed length exceeds the bytes received; the ATR is then
            // returned exactly as read.
            return atr;
        }

        #region Check Status

        /// <summary>
        /// Only 9000 counts as success. Any other status word becomes an exception whose message
        /// comes from GetStatusMessage, which itself throws for 6Cxx.
        /// </summary>
        public void CheckSW(ushort SW)
        {
            if (SW != 0x9000)
                throw new Exception(APDUResponse.GetStatusMessage(SW));
        }
        public void CheckSW(APDUResponse r)
        {
            CheckSW(r.Status);
        }

        #endregion

        #region File Selection

        /// <summary>
        /// Select a file on the card
        /// </summary>
        /// <param name="FileID"></param>
        public void SelectFile(ushort FileID)
        {
            // Splits the identifier into the two data bytes, high byte first, so 0x0501 becomes 05
            // 01.
            byte FileID_hi = (byte)((FileID / 256) & 255);
            byte FileID_lo = (byte)((FileID % 256) & 255);

            // 00 A4 02 0C 02 xx xx
            //       |  |  +- Lc = 02 Byte(s) of data send
            //       |  +---- P2 = 0C No FCI response
            //       +------- P1 = 02 Select a binary file
            APDUCommand cmd = new APDUCommand(0x00, 0xA4, 0x02, 0x0C, [FileID_hi, FileID_lo], 0);
            APDUResponse r = Transmit(cmd);
            // A failed selection throws here, so a following Read never silently acts on the
            // previously selected file.
            CheckSW(r);
        }

        /// <summary>
        /// data is sent as the command data, so Lc follows its length rather than the fixed 06 in
        /// the sketch below.
        /// </summary>
        public void SelectDF(byte[] data)
        {
            // 00 A4 04 0C 06 FF FF FF FF FF 00
            //       |  |  +- Lc = 06 Byte(s) of data send
            //       |  +---- P2 = 0C Empty FCI response since P1 = 04
            //       +------- P1 = 04 Select a direcory file by name
            APDUCommand cmd = new APDUCommand(0x00, 0xA4, 0x04, 0x0C, data, 0);
            APDUResponse r = Transmit(cmd);
            CheckSW(r);
        }

        public ValbevoEquipmentTypeValue GetCardType()
        {
            ValbevoEquipmentTypeValue et;
            using (MemoryStream stream = new MemoryStream())
            {
                // Reads the single equipment-type byte of EF 0501 in the current directory, so the
                // caller must select the tachograph directory first, as bbgCards_ths does with
                // SelectDF.
                SelectFile(0x0501);
                Read(1, stream);
                // GetBuffer exposes the stream's underlying array, whose first byte is the one
                // just read; 08 and any value not listed map to RFU.
                switch (stream.GetBuffer()[0])
                {
                    case 0x00:
                        et = ValbevoEquipmentTypeValue.dtetReserved; break;
                    case 0x01:
                        et = ValbevoEquipmentTypeValue.dtetDriverCard; break;
                    case 0x02:
                        et = ValbevoEquipmentTypeValue.dtetWorkshopCard; break;
                    case 0x03:
                        et = ValbevoEquipmentTypeValue.dtetControlCard; break;
                    case 0x04:
                        et = ValbevoEquipmentTypeValue.dtetCompanyCard; break;
                    case 0x05:
                        et = ValbevoEquipmentTypeValue.dtetManufactoringCard; break;
                    case 0x06:
                        et = ValbevoEquipmentTypeValue.dtetVehicleUnit; break;
                    case 0x07:
                        et = ValbevoEquipmentTypeValue.dtetMotionSensor; break;
                    case 0x08:
                    default:
                        et = ValbevoEquipmentTypeValue.dtetRFU; break;
                }
            }
            return et;
        }

        #endregion

        #region Security Commands

        public void PerformHashOfFile(ushort FileID)
        {
            // The command below has neither data nor Le, so ToBytes emits only four bytes, and no
            // response data is used.
            SelectFile(FileID);

            // 80 2A 90 00 FF FF+FF+FF+FF FF 00
            //   |  |  |  +--> Lc
            //   |  |  +-----> P2
            //   |  +--------> P1
            //   +-----------> CLA
            APDUCommand cmd = new APDUCommand(0x80, 0x2A, 0x90, 0x00, null, 0);
            APDUResponse r = Transmit(cmd);
            CheckSW(r);
        }
        public void ComputeDigitalSignature(Stream OutputStream, byte length = 0x80)
        {
            // 00 2A 9E 9A FF FF FF FF FF FF
            //   |  |  |  |  |              |
            //   |  |  |  |  | Ne length----+
            //   |  |  |  +------> P2
            //   |  |  +---------> P1
            //   |  +------------> INS
            //   +---------------> CLASS
            //
            APDUCommand cmd = new APDUCommand(0x00, 0x2A, 0x9E, 0x9A, null, length);
            // Le is the expected signature length, by default 0x80 (128 bytes), and becomes the
            // fifth command byte; after a 9000 status the response data is appended to
            // OutputStream.
            APDUResponse r = Transmit(cmd);
            CheckSW(r);
            OutputStream.Write(r.Data, 0, r.Data.Length);
        }
        public byte ComputeDigitalSignature_DetectLength(byte minlen = 0x20, byte maxlen = 0x84)
        {
            byte len = minlen;
            ushort status = 0;
            APDUResponse? r = null;
            // Tries Le values from minlen upward until the card answers 9000, then returns that
            // Le. With the defaults and a card that answers at 0x80, Le runs from 0x20 to 0x80,
            // which is 97 attempts. If no value in range succeeds, len ends at maxlen + 1 and
            // CheckSW throws with the last status.
            while ((status != 0x9000) && (len <= maxlen))
            {
                // 00 2A 9E 9A FF FF FF FF FF FF
                //   |  |  |  |  |              |
                //   |  |  |  |  | Ne length----+
                //   |  |  |  +------> P2
                //   |  |  +---------> P1
                //   |  +------------> INS
                //   +---------------> CLASS
                APDUCommand cmd = new APDUCommand(0x00, 0x2A, 0x9E, 0x9A, null, len);
                r = Transmit(cmd);
                status = r.Status;
                if (status != 0x9000)
                    len++;
            }
            CheckSW(r);
            return len;
        }
        #endregion

        #region Read Commands

        public void Read(ushort size, Stream OutputStream)
        {
            int offset = 0;

            // Reads size bytes from the selected file in 255-byte READ BINARY chunks plus one
            // shorter tail. Example: for size 600, n = 2 and r = 90, so the reads are at offsets 0
            // and 255 with Le 255, then at 510 with Le 90.
            int n = size / 255;
            int r = size % 255;

            // The offset goes into P1 (high byte) and P2 (low byte), so offset 510 becomes P1 01,
            // P2 FE.
            for (int index = 1; index <= n; index++)
            {
                // 00 B0 00 00 02 00 00
                //       |  |  +--+--+- offset 
                //       |  +----------- P2
                //       +-------------- P1
                //                   +- Le = Expected response length
                APDUCommand cmd = new APDUCommand(0x00, 0xB0, (byte)(offset / 256), (byte)(offset & 255), null, 255);
                APDUResponse r2 = Transmit(cmd);
                // A chunk that does not return 9000 throws, and earlier chunks stay written to
                // OutputStream.
                CheckSW(r2);
                OutputStream.Write(r2.Data, 0, r2.Data.Length);
                // The offset advances by the requested 255, not by the bytes actually returned.
                offset = offset + 255;
            }

            if (r > 0)
            {
                APDUCommand cmd = new APDUCommand(0x00, 0xB0, (byte)(offset / 256), (byte)(offset & 255), null, (byte)r);

                APDUResponse r2 = Transmit(cmd);
                CheckSW(r2);
                OutputStream.Write(r2.Data, 0, r2.Data.Length);
            }
        }

        public int Read(Stream OutputStream)
        {
            int offset = 0;
            // Requests start at 128 bytes; le is only ever lowered, so later reads keep the
            // reduced value.
            byte le = 0x80;
            // The loop ends only on 6B00, which the card answers once offset is past the file end,
            // or through an exception.
            while (true)
            {
                // 00 B0 00 00 02 00 00
                //       |  |  +--+--+- offset 
                //       |  +----------- P2
                //       +-------------- P1
                //                   +- Le = Expected response length
                APDUCommand cmd = new APDUCommand(0x00, 0xB0, (byte)(offset / 256), (byte)(offset & 255), null, le);
                APDUResponse r = Transmit(cmd);

                if (r.Status == 0x9000)
                {
                    OutputStream.Write(r.Data, 0, r.Data.Length);
                    // On success, offset advances by le, the amount requested.
                    offset = offset + le;
                }
                else if (r.SW1 == 0x6C)
                {
                    // With 6Cxx the card gives the usable length in SW2, and the same offset is
                    // retried with it. Example: for a 200-byte file, the read at 128 gets 6C48, so
                    // le becomes 72 and offset becomes 200. The next read gets 6B00, and 200 is
                    // returned.
                    le = r.SW2;
                }
                else if (r.Status == 0x6700)
                {
                    // 6700 carries no length hint, so le is halved; at le 1 there is nothing
                    // smaller to try, and the read throws.
                    if (le > 1)
                    {
                        le = (byte)(le / 2);
                    }
                    else
                        throw new Exception(a.cz.닌늴());
                }
                else if (r.Status == 0x6B00)
                {
                    // end of file
                    break;
                }
                else
                {
                    // Any other status throws through CheckSW, which also leaves the loop.
                    CheckSW(r);
                }
            }

            // The result counts requested bytes, so it equals the stream length when each
            // successful read returned le bytes.
            return offset;
        }

        public byte[] ReadFile()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Read(stream);
                // ToArray copies only the bytes written, unlike GetBuffer.
                return stream.ToArray();
            }
        }

        #endregion

        #region Write Commands

        public void Write(byte[] data)
        {
            // UPDATE BINARY at offset 0 of the selected file; because data is present, ToBytes
            // writes Lc and the data and does not emit the Le argument.
            APDUCommand cmd = new APDUCommand(0x00, 0xD6, 0x00, 0x00, data, (byte)data.Length);
            APDUResponse r = Transmit(cmd);
            CheckSW(r);
        }

        #endregion

        /// <summary>
        /// Get available smart card readers
        /// </summary>
        /// <returns>Array of reader names</returns>
        public static string[] GetReaders()
        {
            // Both static queries use the shared context, so they work without a connected
            // instance.
            return EstablishContext_ths().GetReaders();
        }

        public static SCardReaderState GetReaderStatus(string reader)
        {
            return EstablishContext_ths().GetReaderStatus(reader);
        }

        #region APDUCommand

        /// <summary>
        /// Class that represents an APDU Command according to ISO 7816-4
        /// </summary>
        public class APDUCommand
        {
            /// <summary>
            /// Header size in bytes: CLA, INS, P1 and P2.
            /// </summary>
            public const int APDU_MIN_LENGTH = 4;

            /// <summary>
            /// All fields are set once in the constructor and only exposed through getters, so a
            /// command does not change after creation.
            /// </summary>
            private byte bClass = 0;
            private byte bIns = 0;
            private byte bP1 = 0;
            private byte bP2 = 0;
            /// <summary>
            /// Null means no command data, and then no Lc byte is sent.
            /// </summary>
            private byte[]? baData = null;
            /// <summary>
            /// Without data, 0 means no Le byte is sent.
            /// </summary>
            private byte bLe = 0;

            public APDUCommand(byte bCla, byte bIns, byte bP1, byte bP2, byte[]? baData, byte bLe)
            {
                this.bClass = bCla;
                this.bIns = bIns;
                this.bP1 = bP1;
                this.bP2 = bP2;
                this.baData = baData;
                this.bLe = bLe;
            }

            public byte Class
            {
                get { return bClass; }
            }
            public byte Ins
            {
                get { return bIns; }
            }
            public byte P1
            {
                get { return bP1; }
            }
            public byte P2
            {
                get { return bP2; }
            }
            public byte[]? Data
            {
                get { return baData; }
            }
            public byte Le
            {
                get { return bLe; }
            }

            /// <summary>
            /// Convert APDU into byte array, so it can be sent to the reader
            /// </summary>
            /// <returns>APDU command as byte array to sent to the card</returns>
            public byte[] ToBytes()
            {
                byte[] baReturn = null;

                // Without data the command is the 4-byte header, plus one Le byte when Le is
                // non-zero. With data it is the header, Lc (the data length cast to a byte) and
                // the data, without Le. Example: SelectFile(0x0501) gives 00 A4 02 0C 02 05 01.
                if (Data == null)
                {
                    baReturn = new byte[APDU_MIN_LENGTH + ((Le == 0) ? 0 : 1)];
                    if (Le != 0)
                        baReturn[4] = Le;
                }
                else
                {
                    baReturn = new byte[5 + Data.Length];
                    for (int i = 0; i < Data.Length; i++)
                        baReturn[5 + i] = Data[i];
                    baReturn[4] = (byte)Data.Length;
                }

                baReturn[0] = Class;
                baReturn[1] = Ins;
                baReturn[2] = P1;
                baReturn[3] = P2;

                return baReturn;
            }

            /// <summary>
            /// String representatio of APDU  command
            /// </summary>
            /// <returns>String representatio of APDU  command</returns>
            public override string ToString()
            {
                string sAPDUData = null;
                // The fifth header byte shown is Lc when data is present and Le otherwise; it is
                // printed as 00 even when ToBytes would omit it.
                byte LenData = Le;

                if (baData != null)
                {
                    StringBuilder sbData = new StringBuilder(baData.Length * 2);
                    for (int i = 0; i < baData.Length; i++)
                        sbData.AppendFormat("{0:X2}", baData[i]);
                    sAPDUData = "\nData  : " + sbData.ToString();
                    LenData = (byte)baData.Length;
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Header: {0:X2} {1:X2} {2:X2} {3:X2} {4:X2}", Class, Ins, P1, P2, LenData);
                if (baData != null)
                    sb.Append(sAPDUData);

                return sb.ToString();
            }

        }
        #endregion

        #region APDUResponse

        /// <summary>
        /// Class that represents an APDU Response according to ISO 7816-4
        /// </summary>
        public class APDUResponse
        {
            /// <summary>
            /// The status word is always the last two bytes of a reply.
            /// </summary>
            public const int SW_LENGTH = 2;
            /// <summary>
            /// Null when the reply held only the status word.
            /// </summary>
            private byte[]? baData = null;
            private byte bSW1 = 0;
            private byte bSW2 = 0;

            /// <summary>
            /// Data returned by the card
            /// </summary>
            public byte[]? Data
            {
                get { return baData; }
            }

            /// <summary>
            /// Most significant part of the status returned by the card
            /// </summary>
            public byte SW1
            {
                get { return bSW1; }
            }

            /// <summary>
            /// Least significant part of the status returned by the card
            /// </summary>
            public byte SW2
            {
                get { return bSW2; }
            }

            /// <summary>
            /// Full status returned by the card as unsigned short
            /// </summary>
            public UInt16 Status
            {
                // SW1 is the high byte, so 90 00 gives 0x9000 and 6C 48 gives 0x6C48.
                get { return (UInt16)((bSW1 << 8) + bSW2); }
            }

            public static string GetStatusMessage(uint SW)
            {
                if (SW == 0x9000)
                    return "No error";
                if (SW == 0x6281)
                    return a.cz.뉪늡();
                if (SW == 0x6300)
                    return a.cz.뉪뉩();
                if (SW == 0x6400)
                    return "Study. Setting command in progress";
                if (SW == 0x6500)
                    return "Failure of writing due to memory error";
                if (SW == 0x6581)
                    return "Memory failure";
                if (SW == 0x6688)
                    return a.cz.뉪늠();
                if (SW == 0x6700)
                    return "Wrong length, no further indication";
                if (SW == 0x6883)
                    return "Last command of the chain expected";
                if (SW == 0x6900)
                    return "No information given";
                if (SW == 0x6982)
                    return "Security Status Not Satisfied.";
                if (SW == 0x6983)
                    return "Authentication method blocked";
                if (SW == 0x6985)
                    return "Plug-ins such as completion of the security status of since";
                if (SW == 0x6986)
                    return "Program of command by address can not be achieved";
                if (SW == 0x6987)
                    return "SM data objects missing";
                if (SW == 0x6988)
                    return "Incorrect SM data objects";
                if (SW == 0x6A80)
                    return a.cz.뉪뉧();
                if (SW == 0x6A82)
                    return a.cz.뉪닍();
                if (SW == 0x6A86)
                    return a.cz.뉪뉵();
                if (SW == 0x6A88)
                    return a.cz.뉪뉦();
                if (SW == 0x6B00)
                    return a.cz.뉪늤();
                if (SW == 0x6D00)
                    return "Instruction code not supported";
                if (SW == 0x6E00)
                    return "Class is not supported";
                if (SW == 0x6F00)
                    return "No precise diagnosis";
                // 61XX
                if ((SW & 0xFF00) == 0x6100)
                    return a.cz.뉪닖() + (SW & 0x00FF) + a.cz.뉪늬();
                // The range checks come after the exact matches, so the listed codes never reach
                // them; for 63Cx the low nibble is appended, so 63C2 yields Error in Command Data
                // Field(2).
                if ((SW & 0xFFF0) == 0x63C0)
                    return "Error in Command Data Field(" + (SW & 0x000F) + ")";
                // 6Cxx throws instead of returning a message, so StatusMessage, ToString and
                // CheckSW all raise this exception for such a status; Read(Stream) tests SW1 for
                // 6C before it reaches CheckSW.
                if ((SW & 0xFF00) == 0x6C00) // Wrong Ne
                    throw new Exception("Wrong length Le: " + (SW & 0x00FF) + " Byte(s) needed");

                // Any status word not matched above ends here.
                return "Unknown";
            }

            public string StatusMessage
            {
                get { return GetStatusMessage(Status); }
            }

            public APDUResponse(byte[] baData)
            {
                // Everything before the last two bytes becomes Data; with exactly two bytes, Data
                // stays null.
                if (baData.Length > SW_LENGTH)
                {
                    this.baData = new byte[baData.Length - SW_LENGTH];
                    for (int i = 0; i < baData.Length - SW_LENGTH; i++)
                        this.baData[i] = baData[i];
                }

                // The status bytes are read from the end, so a reply shorter than two bytes throws
                // an index exception here.
                bSW1 = baData[baData.Length - 2];
                bSW2 = baData[baData.Length - 1];
            }

            /// <summary>
            /// String representation of APDU response
            /// </summary>
            /// <returns>String representation of APDU response</returns>
            public override string ToString()
            {
                // Status is printed as four uppercase hex digits, such as Status: 6A82, followed
                // by its message.
                return "Status: " + Status.ToString("X04") + " - " + StatusMessage;
            }
        }
        #endregion
    }

}
