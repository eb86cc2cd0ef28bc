/*
 * Provides an in-process logging pipeline: objects derived from bbAppLogBase_ths form parent
 * chains and create bbAppLogMessage records, each carrying a bbAppLogMessageSource snapshot of the
 * chain from root to sender. Every message goes through the static bbAppLogMonitor_ths, which
 * passes it under one lock to each registered bbAppLogListener that is still alive. Each listener
 * first checks the message against its own bbAppLogFilter_ths, then raises its event and its
 * overridable OnNewMessage hook. bbAppLogReader buffers messages for polling, and
 * bbAppLogUIListener posts them to the synchronization context it was created on. Listeners
 * register themselves when constructed and are held only weakly.
 */
using System.Text;

namespace lornerex.App
{
    /// <summary>
    /// Snapshot of a log object's ancestry, taken when a message is created. The three arrays are
    /// parallel, with index 0 the outermost parent and the last index the sender, so later renames
    /// or re-parenting do not change messages already written.
    /// </summary>
    public class bbAppLogMessageSource
    {
        private readonly string[] classes;
        private readonly ulong[] instances;
        private readonly string[] names;

        public string[] Classes
        {
            get { return this.classes; }
        }
        public ulong[] Instances { get { return this.instances; } }
        public string[] Names { get { return this.names; } }

        /// <summary>
        /// CollectSources fills the list parent-first. For example, a sender C whose parent is B,
        /// whose parent is A, yields Classes {A, B, C} with matching IDs and names.
        /// </summary>
        public bbAppLogMessageSource(bbAppLogBase_ths log)
        {
            List<bbAppLogBase_ths> sources = new List<bbAppLogBase_ths>();
            log.CollectSources(sources);

            this.classes = new string[sources.Count];
            this.instances = new ulong[sources.Count];
            this.names = new string[sources.Count];
            for (int i = 0; i < sources.Count; i++)
            {
                Classes[i] = sources[i].Class;
                Instances[i] = sources[i].ID;
                Names[i] = sources[i].Name;
            }
        }
        /// <summary>
        /// Joins the class names in chain order, with the string from d.dp.퀪퀯() between neighbours
        /// and none before the first. With writeNames, each non-null name that differs from
        /// d.dp.퀣() follows its class in square brackets.
        /// </summary>
        public string ToString(bool writeNames)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < this.Classes.Length; i++)
            {
                if (i != 0)
                    text.Append(d.dp.퀪퀯());
                text.Append(this.Classes[i]);

                if (writeNames)
                {
                    string name = this.Names[i];
                    if (name != null && name != d.dp.퀣())
                    {
                        text.Append('[');
                        text.Append(name);
                        text.Append(']');
                    }
                }
            }
            return text.ToString();
        }
        public override string ToString()
        {
            return this.ToString(true);
        }
    }

    /// <summary>
    /// One log record, fixed at construction. The UTC timestamp and the source snapshot are taken
    /// in the constructor, so they reflect the sender at the moment Write was called.
    /// </summary>
    public class bbAppLogMessage
    {
        /// <summary>
        /// Value is rendered only for progress (as a percentage) and counter; other types carry it,
        /// but the ToString methods ignore it.
        /// </summary>
        public enum enType
        {
            error = 0,
            warning = 1,
            message = 2,
            debug = 3,
            progress = 4,
            counter = 5,
            begin = 6,
            end = 7,
            action = 8
        }

        private readonly DateTime time;
        private readonly enType messageType;
        private readonly bbAppLogMessageSource source;
        private readonly long value;
        private readonly string message;
        private readonly string description;
        /// <summary>
        /// Held weakly, so a log message does not keep attached data alive. It is null when no data
        /// was given, and readers must check whether its target has already been collected.
        /// </summary>
        private readonly WeakReference dataReference;
        private readonly ConsoleColor color;

        public DateTime Time { get { return this.time; } }
        public enType MessageType { get { return this.messageType; } }
        public bbAppLogMessageSource Source { get { return this.source; } }
        public long Value { get { return this.value; } }
        public string Message { get { return this.message; } }
        public string Description { get { return this.description; } }
        public WeakReference DataReference { get { return this.dataReference; } }
        public ConsoleColor Color { get { return this.color; } }

        public override string ToString()
        {
            return this.ToString(true);
        }
        /// <summary>
        /// Appends time, source, type, message and value in that order. PadRight fills the source
        /// to 50 and the type to 10 characters with dots but never shortens longer text. localTime
        /// converts the stored UTC time before it is formatted with the d.dp.큌퀽() pattern.
        /// </summary>
        public string ToString(bool localTime)
        {
            StringBuilder text = new StringBuilder();
            if (localTime)
                text.Append(this.Time.ToLocalTime().ToString(d.dp.큌퀽()));
            else
                text.Append(this.Time.ToString(d.dp.큌퀽()));

            text.Append(d.dp.퀪퀅());
            text.Append(this.Source.ToString().PadRight(50, '.'));

            text.Append(d.dp.퀸());
            text.Append(this.MessageType.ToString().PadRight(10, '.'));

            if (this.Message != null)
            {
                text.Append(d.dp.퀸());
                text.Append(this.Message);
            }
            // For example, a progress message with Value 42 ends with the d.dp.퀸() string followed
            // by "42%".
            if (this.MessageType == enType.progress)
            {
                text.Append(d.dp.퀸());
                text.Append(this.Value);
                text.Append('%');
            }
            if (this.MessageType == enType.counter)
            {
                text.Append(d.dp.퀸());
                text.Append(this.Value);
            }
            return text.ToString();
        }
        /// <summary>
        /// Same layout as ToString(bool), but without the source and type columns.
        /// </summary>
        public string ToShortString(bool localTime)
        {
            StringBuilder text = new StringBuilder();
            if (localTime)
                text.Append(this.Time.ToLocalTime().ToString(d.dp.큌퀽()));
            else
                text.Append(this.Time.ToString(d.dp.큌퀽()));

            if (this.Message != null)
            {
                text.Append(d.dp.퀸());
                text.Append(this.Message);
            }
            if (this.MessageType == enType.progress)
            {
                text.Append(d.dp.퀸());
                text.Append(this.Value);
                text.Append('%');
            }
            if (this.MessageType == enType.counter)
            {
                text.Append(d.dp.퀸());
                text.Append(this.Value);
            }
            return text.ToString();
        }

        /// <summary>
        /// Time is always stored as UTC; ToString(true) converts it for display. Building the
        /// source walks the sender's parent chain, taking each node's lock.
        /// </summary>
        public bbAppLogMessage(bbAppLogBase_ths log, enType type, string message, string description, long value, ConsoleColor color = ConsoleColor.White, object? data = null)
        {
            this.time = DateTime.UtcNow;
            this.messageType = type;
            this.source = new bbAppLogMessageSource(log);
            this.message = message;
            this.description = description;
            this.value = value;
            this.color = color;
            if (data != null)
                this.dataReference = new WeakReference(data);
            else
                this.dataReference = null;
        }
    }

    /// <summary>
    /// Base for anything that writes log messages. Each instance gets a process-wide unique ID and
    /// an optional parent, and the parent links define the source chain recorded in every message.
    /// </summary>
    public abstract class bbAppLogBase_ths
    {
        private static object idLock = new object();
        private static ulong nextID = 1;
        /// <summary>
        /// IDs are handed out under a static lock starting at 1, so no instance has ID 0.
        /// bbAppLogFilter_ths treats 0 as meaning no instance restriction.
        /// </summary>
        private static ulong NextID()
        {
            lock (idLock)
            {
                ulong rv = nextID;
                nextID++;
                return rv;
            }
        }

        private readonly ulong id;
        private readonly string className = d.dp.큌큞();
        /// <summary>
        /// Guards parent and name. CollectSources holds it while recursing, so locks are taken from
        /// the sender up towards the root.
        /// </summary>
        private object lockObj = new object();
        private bbAppLogBase_ths? parent;
        private string? name;

        public bbAppLogBase_ths(string className, bbAppLogBase_ths? parent = null)
        {
            this.id = NextID();
            this.className = className;
            this.parent = parent;
        }

        public ulong ID
        {
            get { return this.id; }
        }
        public string Class
        {
            get { return this.className; }
        }
        public bbAppLogBase_ths? Parent
        {
            get { lock (this.lockObj) { return this.parent; } }
            set { lock (this.lockObj) { this.parent = value; } }
        }
        public string? Name
        {
            get { lock (this.lockObj) { return this.name; } }
            set { lock (this.lockObj) { this.name = value; } }
        }

        /// <summary>
        /// Recurses to the root before adding this instance, which puts the outermost parent first
        /// in the list.
        /// </summary>
        internal void CollectSources(List<bbAppLogBase_ths> a)
        {
            lock (this.lockObj)
            {
                if (parent != null) parent.CollectSources(a);
                a.Add(this);
            }
        }

        /// <summary>
        /// Delivery is synchronous: this returns only after every registered listener has handled
        /// the message on the calling thread.
        /// </summary>
        /// <summary>
        /// Returns the message that was sent to the listeners.
        /// </summary>
        public bbAppLogMessage Write(bbAppLogMessage.enType type, string message, string? description, long value, ConsoleColor color = ConsoleColor.White, object? data = null)
        {
            // Creating the message snapshots the source chain before any listener sees it.
            bbAppLogMessage msg = new bbAppLogMessage(this, type, message, description, value, color, data);
            bbAppLogMonitor_ths.Write(msg);
            return msg;
        }
        /// <summary>
        /// Renders the whole parent chain with names, using bbAppLogMessageSource's formatting.
        /// </summary>
        public virtual string ToFullString()
        {
            return new bbAppLogMessageSource(this).ToString();
        }
        public override string ToString()
        {
            // The ID is zero-padded to 12 digits, so ID 7 becomes "000000000007", followed by
            // d.dp.퀦큛() and the class. A non-null name is wrapped in d.dp.큌쿳() and d.dp.큌퀞().
            string rv = this.ID.ToString().PadLeft(12, '0') + d.dp.퀦큛() + this.Class;
            if (this.name != null)
            {
                rv += d.dp.큌쿳() + this.name + d.dp.큌퀞();
            }
            return rv;
        }
    }

    /// <summary>
    /// Log source with a convenience writer for each message type, a cancellation flag for callers
    /// and a running counter for counter messages.
    /// </summary>
    public class bbAppProgress_ths : bbAppLogBase_ths
    {
        private object lockObj = new object();
        /// <summary>
        /// Only stored and returned; nothing in this class acts on it.
        /// </summary>
        private bool cancelRequest;
        private long counter;

        public bbAppProgress_ths(string className, bbAppLogBase_ths? parent = null) : base(className, parent)
        {
        }
        /// <summary>
        /// A numeric source (for example a form ID) written as the class name.
        /// </summary>
        public bbAppProgress_ths(ulong classID, bbAppLogBase_ths? parent = null) : this(classID.ToString(), parent)
        {
        }
        public bool CancelRequest
        {
            get { lock (this.lockObj) { return this.cancelRequest; } }
            set { lock (this.lockObj) { this.cancelRequest = value; } }
        }
        public long Counter
        {
            get { lock (this.lockObj) { return this.counter; } }
            set { lock (this.lockObj) { this.counter = value; } }
        }

        public bbAppLogMessage WriteBegin(string message, ConsoleColor color = ConsoleColor.DarkMagenta)
        {
            return this.Write(bbAppLogMessage.enType.begin, message, null, 0, color);
        }
        public bbAppLogMessage WriteEnd(string message, ConsoleColor color = ConsoleColor.DarkMagenta)
        {
            return this.Write(bbAppLogMessage.enType.end, message, null, 0, color);
        }
        public bbAppLogMessage WriteMessage(string message, ConsoleColor color = ConsoleColor.White)
        {
            return this.Write(bbAppLogMessage.enType.message, message, null, 0, color);
        }
        public bbAppLogMessage WriteWarning(string message, ConsoleColor color = ConsoleColor.Yellow)
        {
            return this.Write(bbAppLogMessage.enType.warning, message, null, 0, color);
        }
        /// <summary>
        /// procent is passed through unchecked as the message value.
        /// </summary>
        public void WriteProgress(string message, int procent, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            this.Write(bbAppLogMessage.enType.progress, message, null, procent, color);
        }
        /// <summary>
        /// Maps position within [min, max] to a whole percentage clamped to 0..100, and a zero or
        /// negative range reports 100. For min 0, max 200 and position 50 this gives 50/200*100 =
        /// 25; position 250 gives 125, clamped to 100. Math.Round rounds halves to even, so 12.5
        /// becomes 12.
        /// </summary>
        public void WriteProgress(string message, double min, double max, double position, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            double range = max - min;
            double pos = position - min;
            double percent = 100;
            if (range > 0)
            {
                percent = Math.Round((pos / range) * 100);
                if (percent < 0) percent = 0;
                if (percent > 100) percent = 100;
            }
            this.WriteProgress(message, (int)percent, color);
        }
        public void WriteCounter(string message, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            // The counter is incremented and stored before the message is sent, so the first call
            // on a new instance reports 1. The increment goes through the property getter and
            // setter, each taking the lock separately.
            this.Write(bbAppLogMessage.enType.counter, message, null, ++this.Counter, color);
        }
        public bbAppLogMessage WriteError(string message, string? description = null, ConsoleColor color = ConsoleColor.Red)
        {
            return this.Write(bbAppLogMessage.enType.error, message, description, 0, color);
        }
        public void WriteAction(string message, object? data = null, string? description = null, ConsoleColor color = ConsoleColor.DarkGreen)
        {
            this.Write(bbAppLogMessage.enType.action, message, description, 0, color, data);
        }
        public void WriteDebug(string message, object? data = null, string? description = null, ConsoleColor color = ConsoleColor.DarkGray)
        {
            this.Write(bbAppLogMessage.enType.debug, message, description, 0, color, data);
        }
    }

    /// <summary>
    /// Process-wide fan-out point: every message passes through Write, which calls each live
    /// listener in list order while holding one static lock.
    /// </summary>
    public static class bbAppLogMonitor_ths
    {
        /// <summary>
        /// Slot that holds a listener weakly. Once the listener has been collected, the next
        /// delivery clears the reference, and Register can then reuse the slot.
        /// </summary>
        public class ListenerWeakReference
        {
            private WeakReference<bbAppLogListener>? listenerReference;

            public WeakReference<bbAppLogListener>? ListenerReference
            {
                get { return this.listenerReference; }
                set { this.listenerReference = value; }
            }
            /// <summary>
            /// A null ListenerReference marks a free slot and is skipped.
            /// </summary>
            public void Invoke(bbAppLogMessage msg)
            {
                if (ListenerReference == null) return;
                bbAppLogListener? listener;
                if (ListenerReference.TryGetTarget(out listener))
                {
                    listener.Receive(msg);
                }
                else
                {
                    ListenerReference = null;
                }
            }
            public ListenerWeakReference(bbAppLogListener lis)
            {
                ListenerReference = new WeakReference<bbAppLogListener>(lis);
            }
        }

        private static object lockObj = new object();
        private static List<ListenerWeakReference> listeners = new List<ListenerWeakReference>();

        /// <summary>
        /// Reuses the first cleared slot before appending, so the list does not grow with listeners
        /// that have been collected. Called from the bbAppLogListener constructor.
        /// </summary>
        public static void Register(bbAppLogListener listener)
        {
            lock (lockObj)
            {
                foreach (ListenerWeakReference lisref in listeners)
                    if (lisref.ListenerReference == null)
                    {
                        lisref.ListenerReference = new WeakReference<bbAppLogListener>(listener);
                        return;
                    }
                listeners.Add(new ListenerWeakReference(listener));
            }
        }
        /// <summary>
        /// Delivery runs on the caller's thread under the static lock. Messages from different
        /// threads therefore reach listeners one at a time, and a slow listener delays every
        /// writer.
        /// </summary>
        public static void Write(bbAppLogMessage msg)
        {
            lock (lockObj)
            {
                foreach (ListenerWeakReference listener in listeners)
                    listener.Invoke(msg);
            }
        }
    }

    /// <summary>
    /// Per-listener filter. When disabled it passes everything; when enabled, a message must have
    /// its type switched on and, if an instance ID is set, must come from that instance or one of
    /// its descendants.
    /// </summary>
    public class bbAppLogFilter_ths
    {
        private object lockObj = new object();
        /// <summary>
        /// Starts false, so a new filter passes every message even though all type flags default to
        /// true.
        /// </summary>
        private bool enabled;
        private bool error = true;
        private bool warning = true;
        private bool message = true;
        private bool debug = true;
        private bool progress = true;
        private bool counter = true;
        private bool begin = true;
        private bool end = true;
        private bool action = true;
        private ulong instanceID;

        public bool Enabled
        {
            get { lock (this.lockObj) { return this.enabled; } }
            set { lock (this.lockObj) { this.enabled = value; } }
        }
        public bool Error
        {
            get { lock (this.lockObj) { return this.error; } }
            set { lock (this.lockObj) { this.error = value; } }
        }
        public bool Warning
        {
            get { lock (this.lockObj) { return this.warning; } }
            set { lock (this.lockObj) { this.warning = value; } }
        }
        public bool Message
        {
            get { lock (this.lockObj) { return this.message; } }
            set { lock (this.lockObj) { this.message = value; } }
        }
        public bool Debug
        {
            get { lock (this.lockObj) { return this.debug; } }
            set { lock (this.lockObj) { this.debug = value; } }
        }
        public bool Progress
        {
            get { lock (this.lockObj) { return this.progress; } }
            set { lock (this.lockObj) { this.progress = value; } }
        }
        public bool Counter
        {
            get { lock (this.lockObj) { return this.counter; } }
            set { lock (this.lockObj) { this.counter = value; } }
        }
        public bool Begin
        {
            get { lock (this.lockObj) { return this.begin; } }
            set { lock (this.lockObj) { this.begin = value; } }
        }
        public bool End
        {
            get { lock (this.lockObj) { return this.end; } }
            set { lock (this.lockObj) { this.end = value; } }
        }
        public bool Action
        {
            get { lock (this.lockObj) { return this.action; } }
            set { lock (this.lockObj) { this.action = value; } }
        }

        /// <summary>
        /// Turns every type flag on or off under one lock, without touching Enabled or InstanceID.
        /// </summary>
        public void SetAllTypes(bool value)
        {
            lock (this.lockObj)
            {
                this.error = value;
                this.warning = value;
                this.message = value;
                this.debug = value;
                this.progress = value;
                this.counter = value;
                this.begin = value;
                this.end = value;
                this.action = value;
            }
        }
        public ulong InstanceID
        {
            get { lock (this.lockObj) { return this.instanceID; } }
            set { lock (this.lockObj) { this.instanceID = value; } }
        }
        /// <summary>
        /// Matches against every ID in the message's source chain, so selecting a parent instance
        /// also admits messages written by its children. ID 0 admits everything, because no log
        /// instance is assigned 0.
        /// </summary>
        public bool InstanceAllowed(bbAppLogMessage msg)
        {
            lock (this.lockObj)
            {
                if (this.instanceID == 0) return true;

                foreach (ulong id in msg.Source.Instances)
                {
                    if (id == this.instanceID) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// A non-null source also switches the filter on. Null only clears the instance restriction
        /// and leaves Enabled unchanged.
        /// </summary>
        public void SetSource(bbAppLogBase_ths? progress)
        {
            lock (this.lockObj)
            {
                if (progress == null)
                {
                    this.instanceID = 0;
                    return;
                }
                this.enabled = true;
                this.instanceID = progress.ID;
            }
        }

        /// <summary>
        /// InstanceAllowed takes the same lock again, which works because .NET monitors are
        /// reentrant.
        /// </summary>
        public bool Allowed(bbAppLogMessage msg)
        {
            lock (this.lockObj)
            {
                if (!this.enabled) return true;
                if (msg.MessageType == bbAppLogMessage.enType.error && !this.error) return false;
                if (msg.MessageType == bbAppLogMessage.enType.warning && !this.warning) return false;
                if (msg.MessageType == bbAppLogMessage.enType.message && !this.message) return false;
                if (msg.MessageType == bbAppLogMessage.enType.debug && !this.debug) return false;
                if (msg.MessageType == bbAppLogMessage.enType.progress && !this.progress) return false;
                if (msg.MessageType == bbAppLogMessage.enType.counter && !this.counter) return false;
                if (msg.MessageType == bbAppLogMessage.enType.begin && !this.begin) return false;
                if (msg.MessageType == bbAppLogMessage.enType.end && !this.end) return false;
                if (msg.MessageType == bbAppLogMessage.enType.action && !this.action) return false;
                if (!this.InstanceAllowed(msg)) return false;
                return true;
            }
        }
    }

    /// <summary>
    /// Base listener. The constructor registers it with the monitor, which keeps only a weak
    /// reference, so the caller must hold on to the listener for it to keep receiving messages.
    /// </summary>
    public class bbAppLogListener
    {
        private readonly bbAppLogFilter_ths filter = new bbAppLogFilter_ths();
        private Action<bbAppLogMessage>? onNewMessage;

        public bbAppLogListener()
        {
            bbAppLogMonitor_ths.Register(this);
        }

        public bbAppLogFilter_ths Filter { get { return this.filter; } }

        /// <summary>
        /// Runs on the writer's thread. Messages the filter rejects reach neither the event nor the
        /// OnNewMessage override.
        /// </summary>
        internal void Receive(bbAppLogMessage a)
        {
            if (!Filter.Allowed(a)) return;

            if (onNewMessage != null)
                onNewMessage.Invoke(a);

            OnNewMessage(a);
        }
        /// <summary>
        /// Handlers run synchronously on whichever thread wrote the message. The add and remove
        /// accessors combine delegates in a compare-exchange loop that retries whenever another
        /// thread changed the field between the read and the swap, so concurrent subscriptions are
        /// not lost without a lock.
        /// </summary>
        public event Action<bbAppLogMessage> OnNewMessageEvent_NotSynchronizedThread
        {
            add
            {
                Action<bbAppLogMessage>? comparand, value2;
                Action<bbAppLogMessage>? start = this.onNewMessage;
                do
                {
                    comparand = start;
                    value2 = (Action<bbAppLogMessage>?)Delegate.Combine(comparand, value);
                    start = Interlocked.CompareExchange(ref this.onNewMessage, value2, comparand);
                }
                while ((object?)start != comparand);
            }
            remove
            {
                Action<bbAppLogMessage>? comparand, value2;
                Action<bbAppLogMessage>? start = this.onNewMessage;
                do
                {
                    comparand = start;
                    value2 = (Action<bbAppLogMessage>?)Delegate.Remove(comparand, value);
                    start = Interlocked.CompareExchange(ref this.onNewMessage, value2, comparand);
                }
                while ((object?)start != comparand);
            }
        }
        protected virtual void OnNewMessage(bbAppLogMessage message)
        {
        }
    }

    /// <summary>
    /// Buffers filtered messages until they are polled with ReadMessages.
    /// </summary>
    public class bbAppLogReader : bbAppLogListener
    {
        private object lockObj = new object();
        private List<bbAppLogMessage> messages = new List<bbAppLogMessage>();
        private long lost;

        public long Lost { get { lock (this.lockObj) { return this.lost; } } }

        /// <summary>
        /// Keeps at most 1000 buffered messages. Once the limit is exceeded, the entry just added
        /// (the last one) is removed and counted in Lost, so the buffer holds the first 1000
        /// messages received since the last read.
        /// </summary>
        protected override void OnNewMessage(bbAppLogMessage message)
        {
            lock (this.lockObj)
            {
                this.messages.Add(message);
                while (this.messages.Count > 1000)
                {
                    this.messages.RemoveAt(this.messages.Count - 1);
                    this.lost++;
                }
            }
        }
        /// <summary>
        /// Returns the buffered messages in arrival order and empties the buffer; Lost is not
        /// reset.
        /// </summary>
        public List<bbAppLogMessage> ReadMessages()
        {
            lock (this.lockObj)
            {
                List<bbAppLogMessage> rv = new List<bbAppLogMessage>();
                rv.AddRange(this.messages);
                this.messages.Clear();
                return rv;
            }
        }
    }

    /// <summary>
    /// Forwards messages to a callback on the synchronization context that was current when the
    /// listener was constructed.
    /// </summary>
    public class bbAppLogUIListener : bbAppLogListener
    {
        private readonly TaskScheduler scheduler;
        private readonly Action<bbAppLogMessage> onMessage;
        public bbAppLogUIListener(Action<bbAppLogMessage> onMessage)
        {
            // FromCurrentSynchronizationContext throws InvalidOperationException when the
            // constructing thread has no synchronization context, so this listener must be created
            // on such a thread.
            this.scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            this.onMessage = onMessage;
        }

        /// <summary>
        /// Each allowed message is queued as a task on the captured scheduler, so the callback runs
        /// later and asynchronously to the writer. Exceptions thrown by the callback are caught and
        /// discarded.
        /// </summary>
        protected override void OnNewMessage(bbAppLogMessage message)
        {
            bbAppLogMessage a = message;
            if (!Filter.Allowed(a)) return;

            if (onMessage != null)
            {
                // default(CancellationToken) never cancels; TaskCreationOptions.None together with
                // the captured scheduler runs the callback on that context.
                Task.Factory.StartNew(delegate ()
                {
                    try
                    {
                        onMessage(a);
                    }
                    catch (Exception)
                    {
                    }
                }, default(CancellationToken), TaskCreationOptions.None, this.scheduler);
            }
        }
    }
}
