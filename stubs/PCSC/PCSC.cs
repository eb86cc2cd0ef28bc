// Stand-in for the PC/SC smart-card library (pcsc-sharp, namespace PCSC): only the members WELMERIO
// calls. No smart-card reader can be had on this machine, so the system context lists no readers,
// reports every reader as unknown and unavailable, and connecting to a reader fails as PC/SC does
// for an unknown reader.
using System;

namespace PCSC
{
    public enum SCardScope { User = 0, Terminal = 1, System = 2 }

    public enum SCardShareMode { Exclusive = 1, Shared = 2, Direct = 3 }

    [Flags]
    public enum SCardProtocol { Unset = 0, T0 = 1, T1 = 2, Raw = 4, T15 = 8, Any = T0 | T1 }

    public enum SCardReaderDisposition { Leave = 0, Reset = 1, Unpower = 2, Eject = 3 }

    public enum SCardAttribute { AtrString = 0x00090303 }

    [Flags]
    public enum SCRState
    {
        Unaware = 0x0000, Ignore = 0x0001, Changed = 0x0002, Unknown = 0x0004, Unavailable = 0x0008,
        Empty = 0x0010, Present = 0x0020, AtrMatch = 0x0040, Exclusive = 0x0080, InUse = 0x0100, Mute = 0x0200, Unpowered = 0x0400
    }

    public class PCSCException : Exception
    {
        public PCSCException(string message) : base(message) { }
    }

    public class SCardReaderState
    {
        public string ReaderName { get; set; }
        public SCRState CurrentState { get; set; }
        public SCRState EventState { get; set; }
        public byte[] Atr { get; set; } = new byte[0];
    }

    public interface ICardReader : IDisposable
    {
        string ReaderName { get; }
        void Disconnect(SCardReaderDisposition disposition);
        int Transmit(byte[] sendBuffer, byte[] receiveBuffer);
        int GetAttrib(SCardAttribute attributeId, byte[] receiveBuffer, int receiveBufferLength);
    }

    public interface ISCardContext : IDisposable
    {
        bool IsValid();
        void Release();
        string[] GetReaders();
        SCardReaderState GetReaderStatus(string readerName);
        ICardReader ConnectReader(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol);
    }

    public interface IContextFactory
    {
        ISCardContext Establish(SCardScope scope);
    }

    public sealed class ContextFactory : IContextFactory
    {
        public static IContextFactory Instance { get; } = new ContextFactory();

        public ISCardContext Establish(SCardScope scope) => new SCardContext();

        private sealed class SCardContext : ISCardContext
        {
            private bool released;

            public bool IsValid() => !released;

            public void Release() => released = true;

            public void Dispose() => released = true;

            /// <summary>
            /// Always empty in this stub, whereas the real context asks the PC/SC service for its
            /// connected readers.
            /// </summary>
            public string[] GetReaders() => new string[0];

            /// <summary>
            /// Every reader reads as unknown and unavailable with an empty ATR here, while the real
            /// call reports the reader's actual state.
            /// </summary>
            public SCardReaderState GetReaderStatus(string readerName) =>
                new SCardReaderState { ReaderName = readerName, CurrentState = SCRState.Unknown, EventState = SCRState.Unknown | SCRState.Unavailable };

            public ICardReader ConnectReader(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol) =>
                throw new PCSCException("Unknown reader: " + readerName);
        }
    }
}
