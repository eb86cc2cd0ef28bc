using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;

namespace lornerex.App
{
    /// <summary>
    /// To store and retrieve Log messages
    /// </summary>
    public class bbLogMessage
    {
        /// <summary>
        /// Creation time in UTC, printed as is by ToString.
        /// </summary>
        public DateTime Time => _Time;
        private DateTime _Time = DateTime.UtcNow;

        public enum enType
        {
            message,    // regular log message
            action,     // writes message with indication in the log that action has started
            progress,   // progress
            error       // log error
        }

        public enType Type => _Type;
        private enType _Type;

        /// <summary>
        /// Returns an id of the instance that generated the log message
        /// </summary>
        public string InstanceID => _InstanceID;
        private string _InstanceID;

        /// <summary>
        /// Returns the name of the instance that generated the log message
        /// </summary>
        public string InstanceName => _InstanceName;
        private string _InstanceName;

        /// <summary>
        /// Returns the log message
        /// </summary>
        public string Message => _Message;
        private string _Message = "";

        public ConsoleColor ConsoleColor => _ConsoleColor;
        private ConsoleColor _ConsoleColor = ConsoleColor.White;

        public bbLogMessage(enType type, string message, string instanceID, string instanceName, ConsoleColor color)
        {
            _Type = type;
            _Message = message;
            _InstanceID = instanceID;
            _InstanceName = instanceName;
            _ConsoleColor = color;
        }

        /// <summary>
        /// Prints time, the InstanceID padded with dots to 32 characters, then the type padded to
        /// 10, with the message directly after. For example, "error" becomes "error.....". PadRight
        /// never truncates, so a longer value widens its column.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append(Time.ToString("HH.mm.ss.fff"));
            str.Append(" | ");
            str.Append(InstanceID.PadRight(32, '.'));
            str.Append(" | ");
            str.Append(Type.ToString().PadRight(10, '.'));
            str.Append(Message);
            return str.ToString();
        }
    }

    /// <summary>
    /// This class stores a log message together with its row number in cyclic log messages
    /// </summary>
    public class bbLogMessageHolder
    {
        /// <summary>
        /// An absolute, ever-increasing row number, not the buffer slot.
        /// </summary>
        public long RowNum => _RowNum;
        private long _RowNum;

        public bbLogMessage Message => _Message;
        private bbLogMessage _Message;

        public bbLogMessageHolder(long rowNum, bbLogMessage message)
        {
            _RowNum = rowNum;
            _Message = message;
        }
    }
}

namespace lornerex.App._internal
{
    /// <summary>
    /// Stores logMessages in live memory
    /// </summary>
    internal class bbLogMessages
    {
        private string _Name = "default";

        /// <summary>
        /// The total number of messages ever added, which is also the row number the next Add gets.
        /// </summary>
        private long _MessageCounter = 0;
        private long _LogLength = 1000;
        private bbLogMessageHolder[] _Messages;
        private object _Lock = new object();


        /// <summary>
        /// A fixed-size ring of logLength slots. Once it is full, each Add overwrites the oldest
        /// message.
        /// </summary>
        public bbLogMessages(string name, int logLength = 1000)
        {
            _Name = name;
            _LogLength = logLength;
            _Messages = new bbLogMessageHolder[logLength];
        }

        public string GetName()
        {
            return _Name;
        }

        /// <summary>
        /// Add message to log
        /// </summary>
        public void Add(bbLogMessage message)
        {
            lock (_Lock)
            {
                // Row r lives in slot r % _LogLength. Example with length 1000 and counter 2500:
                // rows 1500 to 2499 are kept, and row 1500 sits in slot 500.
                long v = (_MessageCounter % _LogLength);
                bbLogMessageHolder lmh = new bbLogMessageHolder(_MessageCounter, message);
                _Messages[v] = lmh;
                _MessageCounter++;
            }
        }

        /// <summary>
        /// Returns "point in time" log messages counter
        /// </summary>
        public long GetMessageCounter()
        {
            lock (_Lock)
            {
                return _MessageCounter;
            }
        }

        /// <summary>
        /// Returns up to count messages starting at given row
        /// </summary>
        public bbLogMessageHolder[] Fetch(long fromRow, long count)
        {
            // Row numbers outside the kept window are clamped rather than rejected. Example with
            // length 1000 and counter 2500: Fetch(100, 50) returns rows 1500 to 1549, and
            // Fetch(2600, 5) returns an empty array.
            lock (_Lock)
            {
                // Don't start before the oldest message still kept
                if (fromRow < _MessageCounter - _LogLength) fromRow = _MessageCounter - _LogLength;

                // No special output needed for problematic input
                if (fromRow < 0) fromRow = 0;

                // Don't return more messages than available
                if (count > _MessageCounter - fromRow) count = _MessageCounter - fromRow;

                // No special output needed for problematic input
                if (count < 0) return new bbLogMessageHolder[0] { };

                // Allocate output array
                bbLogMessageHolder[] res = new bbLogMessageHolder[count];

                // Begin filling it
                int i;
                for (i = 0; fromRow < _MessageCounter && i < count; i++, fromRow++)
                {
                    long v = (fromRow % _LogLength);
                    res[i] = _Messages[v];
                }

                // Was able to provide results
                return res;
            }
        }
    }
}

namespace lornerex.App
{
    using lornerex.App._internal;

    /// <summary>
    /// This object can be used to read latest log records
    /// Holds last record read from log for every following read
    /// </summary>
    public class bbLogReader
    {
        /// <summary>
        /// The row number of the last message returned; the next Read starts after it.
        /// </summary>
        private long _LastRow;

        /// <summary>
        /// Get last read row
        /// </summary>
        public long LastRow => _LastRow;

        /// <summary>
        /// Create new log reader object and start reading from current tail
        /// </summary>
        public bbLogReader()
        {
            // Counter minus one means the first Read returns only messages added after this reader
            // was created.
            _LastRow = bbLog_ths._LogMessagesStorage.GetMessageCounter() - 1;
        }

        /// <summary>
        /// Create new log reader object and start reading after given row
        /// </summary>
        public bbLogReader(long lastRow)
        {
            _LastRow = lastRow;
        }

        /// <summary>
        /// Read a number of messages from log
        /// </summary>
        public List<bbLogMessage> Read(int count = 1)
        {
            // A negative count rewinds: LastRow is set |count| rows before the current counter,
            // and reading continues from the row after it.
            if (count < 0)
            {
                count = -count;
                _LastRow = bbLog_ths._LogMessagesStorage.GetMessageCounter() - count;
            }

            // If the reader fell behind by more than the buffer size, Fetch skips ahead to the
            // oldest kept row, and the overwritten messages are never reported.
            bbLogMessageHolder[] ms = bbLog_ths._LogMessagesStorage.Fetch(_LastRow + 1, count);

            List<bbLogMessage> o = new List<bbLogMessage>();

            foreach (bbLogMessageHolder m in ms)
            {
                o.Add(m.Message);
                // LastRow advances only to the highest row returned, so an empty result leaves it
                // unchanged.
                if (_LastRow < m.RowNum)
                    _LastRow = m.RowNum;
            }
            return o;
        }
    }

    /// <summary>
    /// Creates log object
    /// </summary>
    public class bbLog_ths
    {
        /// <summary>
        /// All instances share one storage of this many messages, so a busy log can push out the
        /// messages of quieter ones.
        /// </summary>
        public const int LOG_SIZE = 65535;

        // Keep logs in memory
        internal static bbLogMessages _LogMessagesStorage = new bbLogMessages("defaultLogMessages", LOG_SIZE);

        /// <summary>
        /// Unique ID of this log instance
        /// </summary>
        public string ID => _ID;
        private string _ID = "";

        /// <summary>
        /// ID with all parent's IDs in the beginning
        /// </summary>
        public string FullID => _FullID;
        private string _FullID = "";

        /// <summary>
        /// Name used to tag log messages
        /// </summary>
        public string Name
        {
            get
            {
                lock (_lck)
                {
                    return _Name;
                }
            }
            set
            {
                lock (_lck)
                {
                    _Name = value;
                }
            }
        }

        string _Name = "";

        /// <summary>
        /// Full name includes all parents
        /// </summary>
        public string FullName
        {
            get
            {
                lock (_lck)
                {
                    return _FullName;
                }
            }
        }
        private string _FullName = "";

        public enum enLevel
        {
            disabled,               // doesn't log at all
            errorssAndProgress,     // logs everything except regular messages
            enabled,                // everything is logged
        }

        public enLevel Level
        {
            get
            {
                lock (_lck)
                {
                    return _Level;
                }
            }
            set
            {
                lock (_lck)
                {
                    _Level = value;
                }
            }
        }

        public void SetParentLog(bbLog_ths parent, bool setLevel)
        {
            lock (_lck)
            {
                if (parent != null)
                {
                    // setLevel copies the parent's current level once, and the two are not linked
                    // afterwards.
                    if (setLevel)
                        _Level = parent.Level;

                    // FullID is computed once, from the parent's FullID at the time of the call.
                    // Later changes to the parent are not picked up.
                    _FullID = parent.FullID + "." + _ID;
                    _FullName = parent.FullName + "." + _Name;
                }
                else
                {
                    _FullID = _ID;
                    _FullName = _Name;
                }
            }
        }

        private enLevel _Level = enLevel.enabled;

        private Object _lck = new object();

        /// <summary>
        /// File name where messages are automatically logged to
        /// </summary>
        public static string FileName
        {
            get { lock (_file_lck) { return _FileName; } }
            set { lock (_file_lck) { _FileName = value; } }
        }

        /// <summary>
        /// If messages written to file. File must be defined
        /// </summary>
        public static bool IsLogToFileEnabled
        {
            get { lock (_file_lck) { return _IsLogToFileEnabled; } }
            set { lock (_file_lck) { _IsLogToFileEnabled = value; } }
        }
        static private object _file_lck = new object();
        static private string _FileName = null;
        static private bool _IsLogToFileEnabled = false;

        /// <summary>
        /// Automatically logs messages from all log instances to a file given
        /// </summary>
        /// <param name="filename">
        /// Path where to store the file
        /// </param>
        /// <param name="deleteOldFile">
        /// If the file exists it is deleted if set to true only
        /// </param>
        public static void StartLogToFile(string filename, bool deleteOldFile)
        {
            lock (_file_lck)
            {
                // The delete and the file name switch both happen under the file lock, so no
                // WriteToFile append can interleave with them.
                if (deleteOldFile && System.IO.File.Exists(filename))
                    System.IO.File.Delete(filename);

                _FileName = filename;
                _IsLogToFileEnabled = true;
            }
        }

        /// <summary>
        /// Stop logging to file
        /// </summary>
        public static void StopLogToFile()
        {
            // FileName is kept, so setting IsLogToFileEnabled back to true resumes appending to
            // the same file.
            IsLogToFileEnabled = false;
        }

        /// <summary>
        /// Writes messages to file if log to file is enabled
        /// </summary>
        public static void WriteToFile(bbLogMessage msg)
        {
            try
            {
                lock (_file_lck)
                {
                    if (!_IsLogToFileEnabled || _FileName == null) return;

                    // Appends under the lock, so lines from concurrent writers never interleave.
                    // The file is opened and closed for every message.
                    System.IO.File.AppendAllText(_FileName, msg.ToString() + Environment.NewLine);
                }
            }
            catch
            {
                // Logging must not break the application
            }
        }

        /// <summary>
        /// Instance number generator
        /// </summary>
        static private Object _iidgen_lck = new object();
        static private ulong _iidgen_counter = 0;
        static ulong GetIID()
        {
            lock (_iidgen_lck)
            {
                ulong v = _iidgen_counter;
                _iidgen_counter++;
                return v;
            }
        }

        public bbLog_ths(string name, enLevel level, bbLog_ths parent = null)
        {
            // IDs come from a process-wide counter as 16 hex digits. For example, the 27th log
            // created gets "000000000000001A".
            _ID = GetIID().ToString("X16");
            _Level = level;
            _Name = name;

            SetParentLog(parent, false);
        }

        /// <summary>
        /// disabled drops everything. errorssAndProgress drops only the message type, so action,
        /// progress and error still pass. WriteInfo uses the message type, so it is filtered like
        /// WriteMessage.
        /// </summary>
        private bool IsMessageTypeSpecificLogLevel(enLevel log_level, bbLogMessage.enType msg_type)
        {
            // Message type specific log level. Don't log anything with this setting
            if (log_level == enLevel.disabled) return false;

            // Message type specific log level. Regular messages are not logged
            if (log_level == enLevel.errorssAndProgress && msg_type == bbLogMessage.enType.message) return false;

            // Message type specific log level. Everything goes to log
            return true;
        }

        /// <summary>
        /// Writes given message to the log if the log level allows it
        /// </summary>
        public void Write(bbLogMessage.enType type, string message, ConsoleColor color = ConsoleColor.White)
        {
            // Check if this log instance at all has enough level to log given type of the message
            if (IsMessageTypeSpecificLogLevel(this.Level, type) == false) return;

            // Send to log storage
            bbLogMessage l = new bbLogMessage(type, message, this.Name, this.FullName, color);
            // Name goes into the message's InstanceID and FullName into InstanceName. The file
            // flag is read without the file lock as a cheap early skip, and WriteToFile checks it
            // again under the lock.
            _LogMessagesStorage.Add(l);

            // Write to a file if required
            if (IsLogToFileEnabled == true) WriteToFile(l);
        }

        /// <summary>
        /// Writes a general message
        /// </summary>
        public void WriteMessage(string message, ConsoleColor color = ConsoleColor.White)
        {
            Write(bbLogMessage.enType.message, message, color);
        }

        /// <summary>
        /// Writes an error
        /// </summary>
        public void WriteError(string message, ConsoleColor color = ConsoleColor.Red)
        {
            Write(bbLogMessage.enType.error, message, color);
        }

        /// <summary>
        /// Writes an info message in dark grey color
        /// </summary>
        public void WriteInfo(string message, ConsoleColor color = ConsoleColor.DarkGray)
        {
            Write(bbLogMessage.enType.message, message, color);
        }

        /// <summary>
        /// Writes an "Action" type message
        /// </summary>
        public void WriteAction(string message, ConsoleColor color = ConsoleColor.DarkRed)
        {
            Write(bbLogMessage.enType.action, message, color);
        }
    }
}
