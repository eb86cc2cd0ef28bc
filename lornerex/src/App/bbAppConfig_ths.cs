/*
 * Keeps a tree of string settings addressed by dot-separated paths, guarded by one reader-writer
 * lock, and persists nodes as individual XML files in a target directory. The typed getters and
 * setters convert values to and from strings and then go through GetString and SetString. Writes
 * to the tree queue a save or delete in JobWriteNodeToFile_ths, which a DelayedJob_ths drains on a
 * background task, so files trail the in-memory tree by at least two seconds. Load replaces the
 * whole tree with what the directory holds, so values set before it are dropped from memory. Each
 * file is named by the node's FullName, and the key path is stored inside the XML.
 */
using lornerex.XML;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace lornerex.App
{
    /// <summary>
    ///
    /// - Date&Time in Uct time format
    /// - returns defaultValue when key not found
    ///
    /// </summary>
    public class bbAppConfig_ths
    {
        /// <summary>
        /// Handlers receive the path string exactly as the caller passed it to SetString.
        /// </summary>
        public delegate void KeyChangedDelegate(string keyname);
        /// <summary>
        /// Raised only by SetString, and only when the stored value actually changed. Rename,
        /// Remove and GetString with creation do not raise it.
        /// </summary>
        public event KeyChangedDelegate OnKeyChanged;

        public bbLog_ths LOG => _LOG;
        private readonly bbLog_ths _LOG = new bbLog_ths("AppConfig", bbLog_ths.enLevel.enabled);

        /// <summary>
        /// NoRecursion means a thread already holding this lock throws if it tries to enter it
        /// again. For this reason, SetString raises OnKeyChanged only after releasing it.
        /// </summary>
        ReaderWriterLockSlim _lck = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

        /// <summary>
        /// The root has an empty name and parent path, so its KeyPath is "" and top-level children
        /// get a ParentPath of "".
        /// </summary>
        Node_ths _root = new Node_ths();

        /// <summary>
        /// Every node file is written here as FullName + ".xml".
        /// </summary>
        private readonly string targetDirectory;

        private readonly IFormatProvider _formatProvider = CultureInfo.InvariantCulture;

        /// <summary>
        /// All file writes and deletes go through this queue. None of the public methods touch the
        /// disk directly.
        /// </summary>
        JobWriteNodeToFile_ths _jobWriteNodeToFile = new JobWriteNodeToFile_ths();

        // ---------------------------------------------------------------

        /// <param name="targetDirectory">
        /// The directory where application configuration is saved
        /// </param>
        public bbAppConfig_ths(string targetDirectory)
        {
            // No directory check happens here. A missing directory surfaces later, when Load
            // enumerates it or the background writer logs errors.
            this.targetDirectory = targetDirectory;
        }

        /// <summary>
        /// Walks the tree one dot-separated segment at a time, matching each segment with
        /// FindChild. For example, "a.b.c" visits a, then b, then c. With createIfNotExist, each
        /// missing segment becomes a new node whose ParentPath is its parent's KeyPath. Those
        /// intermediate nodes are not queued for saving here. A null or whitespace-only path
        /// returns the root itself. Callers must already hold the lock.
        /// </summary>
        static Node_ths FindNodeByPath(Node_ths root, string path, bool createIfNotExist)
        {
            // A whitespace-only path counts as empty, while a path that contains spaces next to
            // other text is split as is.
            if (path == null || path.Trim() == "")
                return root;

            Node_ths t = root;
            // Empty segments, as in "a..b", are looked up as children named "".
            string[] parts = path.Split('.');
            int i = 0;
            do
            {
                string pathPart = parts[i];
                Node_ths t2 = t.FindChild(pathPart);
                if (t2 == null)
                {
                    if (createIfNotExist)
                    {
                        // Create new
                        Node_ths nt = new Node_ths();
                        // Parent, Name and ParentPath must all be set, because KeyPath and file
                        // contents are built from Name and ParentPath.
                        nt.Parent = t;
                        nt.Name = pathPart;
                        nt.ParentPath = t.KeyPath;
                        t2 = nt;
                        t.Children.Add(t2);
                    }
                    else
                        return null;
                }
                t = t2;
                i++;
            }
            while (i < parts.Length);

            return t;
        }

        // ----------------------------------------------------------------------

        public bool IsEmpty
        {
            get
            {
                _lck.EnterReadLock();
                try
                {
                    // Only direct children of the root are counted, so one top-level key with an
                    // empty value still makes the tree non-empty.
                    return _root.Children.Count == 0;
                }
                finally
                {
                    _lck.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Returns the node's Value when the path exists, even if that value is null. Otherwise it
        /// returns defaultValue. With createIfNotExists, a missing node is created holding
        /// defaultValue and its file is queued, but OnKeyChanged is not raised.
        /// </summary>
        public string GetString(string path, string defaultValue = null, bool createIfNotExists = false)
        {
            if (createIfNotExists == false)
            {
                _lck.EnterReadLock();
                try
                {
                    // The read lock lets many readers look up values concurrently.
                    Node_ths n = FindNodeByPath(_root, path, false);
                    if (n != null)
                        return n.Value;

                    return defaultValue;
                }
                finally
                {
                    _lck.ExitReadLock();
                }
            }
            else
            {
                // Creation needs the write lock. Because ReaderWriterLockSlim cannot upgrade a
                // read lock, this branch takes the write lock even for keys that already exist.
                _lck.EnterWriteLock();
                try
                {
                    // The lookup is repeated without creating, so an existing value is returned
                    // unchanged instead of being overwritten with the default.
                    Node_ths n = FindNodeByPath(_root, path, false);
                    if (n != null)
                        return n.Value;

                    n = FindNodeByPath(_root, path, true);
                    n.Value = defaultValue;
                    // every time new data in Nodes - save it
                    string fName = Path.Combine(targetDirectory, (n.FullName + ".xml"));
                    string data = n.GetData();
                    _jobWriteNodeToFile.Save(fName, data);
                    return defaultValue;
                }
                finally
                {
                    _lck.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Creates the path if needed, stores the value and queues the node's file. Setting the
        /// same string again returns early, so no file is queued and no event fires.
        /// </summary>
        public void SetString(string path, string value)
        {
            // Set inside the lock and read after it is released, so the event runs with no lock
            // held.
            bool changed = false;
            _lck.EnterWriteLock();
            try
            {
                Node_ths n = FindNodeByPath(_root, path, true);
                // This is an ordinal string comparison, and null equals null.
                if (n.Value == value)
                    return;

                n.Value = value;
                // every time new data in Nodes - save it
                string fName = Path.Combine(targetDirectory, (n.FullName + ".xml"));
                string data = n.GetData();
                _jobWriteNodeToFile.Save(fName, data);
                changed = true;
            }
            finally
            {
                _lck.ExitWriteLock();
            }

            if (changed && OnKeyChanged != null)
                OnKeyChanged(path);
        }

        /// <summary>
        /// Returns node's info if node with given name exists at given path
        /// </summary>
        public ConfigNodeInfo Find(string path, string childName)
        {
            _lck.EnterReadLock();
            try
            {
                // The node is addressed as path + "." + childName. For example, path "ui" and
                // child "color" look up "ui.color".
                Node_ths n = FindNodeByPath(_root, path + "." + childName, false);
                if (n == null)
                    return null;

                // This returns a detached snapshot, and later changes to the node are not
                // reflected in it.
                return new ConfigNodeInfo(n.Name, n.Value, n.Children.Count);
            }
            finally
            {
                _lck.ExitReadLock();
            }
        }

        /// <summary>
        /// The node's Name changes, and its descendants get the new parent path. The node keeps its
        /// FullName, so its existing file is rewritten in place with the new name.
        /// </summary>
        public void Rename(string path, string name, string newname)
        {
            // The whole rename, including the recursive child updates, runs under one write lock,
            // so readers never see a half-updated subtree.
            _lck.EnterWriteLock();
            try
            {
                Node_ths n = FindNodeByPath(_root, path + "." + name, false);
                if (n == null)
                    throw new Exception("Key not found: " + path + "." + name);

                // These three checks run after the existence check, in this order.
                if (newname == null || newname.Trim() == "")
                    throw new Exception("New key name can't be empty");

                // A dot would split the name into extra segments on the next lookup.
                if (newname.Contains('.'))
                    throw new Exception("New key name can't contain dots");

                Node_ths t = FindNodeByPath(_root, path + "." + newname, false);
                if (t != null)
                    throw new Exception("New key name already exists: " + path + "." + name + "\\");

                // Only Name changes. FullName stays the same, so the node's file name stays the
                // same.
                n.Name = newname;
                string fName = Path.Combine(targetDirectory, (n.FullName + ".xml"));
                string data = n.GetData();
                _jobWriteNodeToFile.Save(fName, data);
                // Descendants store their parent path as text, so they must be rewritten after the
                // name changes.
                UpdateChildPaths(n);
            }
            finally
            {
                _lck.ExitWriteLock();
            }
        }

        /// <summary>
        /// Recursively sets each descendant's ParentPath to its parent's new KeyPath and queues a
        /// save of each file. For example, after renaming "a.b" to "a.c", child "d" gets ParentPath
        /// "a.c" and KeyPath "a.c.d".
        /// </summary>
        private void UpdateChildPaths(Node_ths node)
        {
            foreach (Node_ths c in node.Children)
            {
                c.ParentPath = node.KeyPath;
                _jobWriteNodeToFile.Save(Path.Combine(targetDirectory, (c.FullName + ".xml")), c.GetData());
                UpdateChildPaths(c);
            }
        }

        public ConfigNodeInfo[] List(string path)
        {
            List<ConfigNodeInfo> lst = new List<ConfigNodeInfo>();
            _lck.EnterReadLock();
            try
            {
                // An unknown path yields an empty array rather than null.
                Node_ths n = FindNodeByPath(_root, path, false);
                if (n != null)
                    foreach (Node_ths n2 in n.Children)
                        lst.Add(new ConfigNodeInfo(n2.Name, n2.Value, n2.Children.Count));
            }
            finally
            {
                _lck.ExitReadLock();
            }
            // Sorting happens after the lock is released, because the list holds only snapshots.
            // Order is by name, case-insensitive and ordinal.
            lst.Sort();
            return lst.ToArray();
        }

        /// <summary>
        /// Removes the whole subtree depth-first. Each call first clears child's own children, then
        /// detaches child from node and queues deletion of its file.
        /// </summary>
        private void RemoveFileForNode(Node_ths node, Node_ths child)
        {
            // Index 0 is always taken, because each recursive call removes that child from the
            // list, so the count shrinks until the loop ends.
            while (child.Children.Count > 0)
                RemoveFileForNode(child, child.Children[0]);

            node.Children.Remove(child);

            // remove file
            string fName = Path.Combine(targetDirectory, (child.FullName + ".xml"));
            _jobWriteNodeToFile.Remove(fName);
        }


        /// <summary>
        /// Removes entire nodes at any level including all child nodes
        /// </summary>
        public void Remove(string path)
        {
            // Splits at the last dot. For example, "a.b.c" gives parent "a.b" and name "c", while
            // "x" gives parent "" and so resolves to the root.
            string parent = "";
            string name = path;

            int i = path.LastIndexOf('.');
            if (i != -1)
            {
                parent = path.Substring(0, i);
                name = path.Substring(i + 1, path.Length - (i + 1));
            }

            _lck.EnterWriteLock();
            try
            {
                // Remove
                Node_ths n2 = FindNodeByPath(_root, parent, false);
                // A missing parent or child is ignored silently, with no exception and no file
                // operation.
                if (n2 != null)
                {
                    Node_ths child = n2.FindChild(name);
                    if (child != null)
                        RemoveFileForNode(n2, child);
                }
            }
            finally
            {
                _lck.ExitWriteLock();
            }
        }

        /// <summary>
        /// Sets boolean value and converts it to string
        /// </summary>
        public void SetBool(string path, bool value)
        {
            // "True" and "False" are the exact strings that GetBool compares against.
            if (value)
                this.SetString(path, "True");
            else
                this.SetString(path, "False");
        }

        /// <summary>
        /// Gets boolean value and converts it from string
        /// </summary>
        public bool GetBool(string path, bool defaultValue, bool createIfNotExists = false)
        {
            // Any exception from the lookup yields defaultValue.
            try
            {
                string _default = "False";
                if (defaultValue == true)
                    _default = "True";

                string v = this.GetString(path, _default, createIfNotExists);
                // The comparison is exact and case-sensitive, so a stored "true" or "1" reads as
                // false.
                return v == "True";
            }
            catch
            {
                return defaultValue;
            }
        }


        /// <summary>
        /// Sets int value and converts it to string
        /// </summary>
        public void SetInt(string path, int value)
        {
            // Invariant culture keeps digits and signs the same on every machine. For example,
            // -1500 is stored as "-1500".
            this.SetString(path, value.ToString(this._formatProvider));
        }

        /// <summary>
        /// Gets int value and converts it from string
        /// </summary>
        public int GetInt(string path, int defaultValue, bool createIfNotExists = false)
        {
            // A missing key returns the default as a string, which is parsed straight back. A
            // stored value that int.Parse rejects, such as "12x" or an out-of-range number, falls
            // into the catch and yields defaultValue.
            try
            {
                string _default = defaultValue.ToString(this._formatProvider);
                string v = this.GetString(path, _default, createIfNotExists);
                return int.Parse(v, this._formatProvider);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Sets long value and converts it to string
        /// </summary>
        public void SetLong(string path, long value)
        {
            // This uses the same invariant formatting as SetInt, so values written by SetInt also
            // read back through GetLong.
            this.SetString(path, value.ToString(this._formatProvider));
        }

        /// <summary>
        /// Gets long value and converts it from string
        /// </summary>
        public long GetLong(string path, long defaultValue, bool createIfNotExists = false)
        {
            // Values that do not fit in a long, or are not numbers, yield defaultValue through the
            // catch.
            try
            {
                string _default = defaultValue.ToString(this._formatProvider);
                string v = this.GetString(path, _default, createIfNotExists);
                return long.Parse(v, this._formatProvider);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Sets DateTime value and converts it to string
        /// </summary>
        public void SetDateTime(string path, DateTime value)
        {
            // The "o" round-trip format keeps full precision and the Kind, so a UTC value is
            // written with a trailing "Z".
            this.SetString(path, value.ToString("o"));
        }

        /// <summary>
        /// Gets DateTime value and converts it from string
        /// </summary>
        public DateTime GetDateTime(string path, DateTime defaultValue, bool createIfNotExists = false)
        {
            try
            {
                string _default;
                _default = defaultValue.ToString("o");

                string v = this.GetString(path, _default, createIfNotExists);
                // RoundtripKind restores the Kind that was written. A UTC value comes back as Utc,
                // rather than being converted to local time.
                return DateTime.Parse(v, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Sets binary data and stores it as a base64 string
        /// </summary>
        public void SetData(string path, byte[] value)
        {
            // A null or zero-length array is stored as a null value, not as an empty string.
            string v = null;
            if (value != null && value.Length > 0)
                v = Convert.ToBase64String(value);

            this.SetString(path, v);
        }

        /// <summary>
        /// Gets binary data stored as a base64 string
        /// </summary>
        public byte[] GetData(string path, byte[] defaultValue = null, bool createIfNotExists = false)
        {
            try
            {
                string _default = null;
                // A default that is null or empty becomes a null string default, so a missing key
                // returns null here rather than the empty array passed in.
                if (defaultValue != null && defaultValue.Length > 0)
                    _default = Convert.ToBase64String(defaultValue);

                string v = this.GetString(path, _default, createIfNotExists);
                // An empty array saved by SetData therefore reads back as null.
                if (v == null || v == "")
                    return null;

                // Text that is not valid base64 throws and is answered with defaultValue.
                return Convert.FromBase64String(v);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Rebuilds the tree from every .xml file in targetDirectory, holding the write lock for
        /// the whole load. Each file is parsed twice. The first pass reads its key path into a
        /// throwaway node. The second pass fills the tree node found or created at that path. A
        /// file that fails to read or parse is logged and skipped, and the remaining files still
        /// load.
        /// </summary>
        public void Load()
        {
            _lck.EnterWriteLock();
            try
            {
                // The old tree is discarded. Pending queued writes are left in the file queue and
                // still run.
                _root = new Node_ths("", "");
                foreach (string file in Directory.GetFiles(targetDirectory))
                {
                    if (file.EndsWith(".xml"))
                    {
                        try
                        {
                            // skip extension
                            string _fileName = file.Substring(0, file.Length - (".xml".Length));

                            string str = File.ReadAllText(file, Encoding.UTF8);

                            Node_ths _node = new Node_ths();
                            _node.SetData(str);

                            // Files are read in directory order, so a child can be reached before
                            // its parent's file. The parent then exists as a created intermediate
                            // node, and its own file fills it in later.
                            Node_ths n = FindNodeByPath(_root, _node.KeyPath, true);
                            // Replaces the node's fresh GUID with this file's name minus ".xml",
                            // since Save and Remove derive their file name from FullName. If two
                            // files carry the same key path, the one read last wins.
                            n.FullName = Path.GetFileName(_fileName);
                            n.SetData(str);
                        }
                        catch (Exception e)
                        {
                            LOG.WriteError("Error loading configuration file " + file + ". Error: " + e.Message, ConsoleColor.Red);
                        }
                    }
                }
            }
            finally
            {
                _lck.ExitWriteLock();
            }
        }

        /// <summary>
        /// One setting in the tree. It holds a name, a parent path kept as text, a value, its
        /// children, and a FullName used only as the file name.
        /// </summary>
        private class Node_ths
        {
            Node_ths _parent;
            string _value;
            /// <summary>
            /// Each constructor overwrites this with a new GUID, and Load replaces it with the file
            /// name.
            /// </summary>
            string _fullName = "";
            string _parentPath = "";
            string _name = "";
            readonly List<Node_ths> _children = new List<Node_ths>();

            public Node_ths()
            {
                // Guid is internal name for file. Used to make sure we don't use user provided names
                _fullName = Guid.NewGuid().ToString();
            }

            public Node_ths(string parentPath, string name)
            {
                // Guid is internal name for file. Used to make sure we don't use user provided names
                _fullName = Guid.NewGuid().ToString();
                _parentPath = parentPath;
                _name = name;
            }

            public Node_ths Parent
            {
                get { return this._parent; }
                set { this._parent = value; }
            }

            public string FullName
            {
                get { return this._fullName; }
                set { this._fullName = value; }
            }

            public string ParentPath
            {
                get { return this._parentPath; }
                set { this._parentPath = value; }
            }

            /// <summary>
            /// Path of the node including its own name
            /// </summary>
            public string KeyPath
            {
                // Joins the parent path and name with a dot. For example, ParentPath "a.b" and
                // Name "c" give "a.b.c". An empty or whitespace parent path gives just the name.
                get
                {
                    if (this._parentPath != null && this._parentPath.Trim() != "")
                        return this._parentPath + "." + this._name;

                    return this._name;
                }
            }

            public string Name
            {
                get { return this._name; }
                set { this._name = value; }
            }

            public string Value
            {
                get { return this._value; }
                set { this._value = value; }
            }

            public List<Node_ths> Children
            {
                get { return this._children; }
            }

            public Node_ths FindChild(string name)
            {
                // This is a linear, case-sensitive search, and it returns the first match.
                foreach (Node_ths n in this.Children)
                    if (n.Name == name)
                        return n;

                return null;
            }

            public void AddData(XmlNode node)
            {
                // The node's Name is written to the attribute called "guid", and RestoreData reads
                // it back into Name.
                bbXml.SetA(node, "guid", this._name);
                bbXml.SetA(node, "parentpath", this._parentPath);
                bbXml.SetText(bbXml.CreateNode(node, "dataval"), this.Value);
            }

            public string GetData()
            {
                // Builds a standalone document with a "dataroot" element. That element holds the
                // name and parent path as attributes and the value in a "dataval" child.
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode node_root = bbXml.CreateNode(xmlDoc, "dataroot");
                this.AddData(node_root);
                return bbXml.SaveToXml(xmlDoc, true, true);
            }

            /// <summary>
            /// If several "dataval" children exist, the last one wins. If there are none, the value
            /// keeps whatever it held before.
            /// </summary>
            public void RestoreData(XmlNode node)
            {
                this._name = bbXml.AStr(node, "guid");
                this._parentPath = bbXml.AStr(node, "parentpath");
                foreach (XmlNode n in node)
                {
                    if (n.Name == "dataval")
                        this._value = bbXml.GetText(n);
                }
            }

            public void SetData(string str)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Malformed XML throws here, and Load catches it per file.
                xmlDoc.LoadXml(str);
                this.RestoreData(xmlDoc.DocumentElement);
            }
        }

        /// <summary>
        /// This node contain application settings
        /// </summary>
        public class ConfigNodeInfo : IComparable<ConfigNodeInfo>
        {
            private readonly string _name;
            private readonly string _value;
            private readonly int _childNodesCount;

            /// <summary>
            /// Gets node name
            /// </summary>
            public string Name => _name;

            /// <summary>
            /// Gets node value
            /// </summary>
            public string Value => _value;

            /// <summary>
            /// Gets number of sub nodes
            /// </summary>
            public int ChildrenCount => _childNodesCount;

            /// <summary>
            /// Values are copied in once and never change afterwards.
            /// </summary>
            public ConfigNodeInfo(string name, string value, int childrenCount)
            {
                _name = name;
                _value = value;
                _childNodesCount = childrenCount;
            }

            /// <summary>
            /// For sorting
            /// </summary>
            public int CompareTo(ConfigNodeInfo other)
            {
                // Sorts by name, ignoring case, with ordinal comparison.
                return string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            }
        }


        /// <summary>
        /// Runs given job once after a delay; further start requests while it waits are ignored
        /// </summary>
        private class DelayedJob_ths
        {
            public bbLog_ths LOG => _LOG;
            private readonly bbLog_ths _LOG = new bbLog_ths("DelayedJob", bbLog_ths.enLevel.enabled);

            /// <summary>
            /// This is the work to run. It is called on a thread-pool thread, never on the caller's
            /// thread.
            /// </summary>
            private readonly Action _job;

            // Object to lock
            private readonly object _lockObject = new object();

            // Accessed only after locking _lockObject
            private bool _timerThreadRunning;

            // Delay in milliseconds before the job is executed
            private readonly int _workSchedule = 1000;

            public DelayedJob_ths(Action job, int workSchedule)
            {
                _job = job;
                _timerThreadRunning = false;
                _workSchedule = workSchedule;
            }

            /// <summary>
            /// Waits the delay, clears the running flag, then runs the job. The flag is cleared
            /// before the job starts, so a StartExecution call made during the job, including one
            /// from the job itself, schedules a fresh run.
            /// </summary>
            private async void ExecuteJob()
            {
                await Task.Delay(_workSchedule);

                lock (_lockObject)
                {
                    _timerThreadRunning = false;
                }

                try
                {
                    // Exceptions from the job are logged and not rethrown, so the next
                    // StartExecution still works.
                    _job();
                }
                catch (Exception a)
                {
                    LOG.WriteError("Error: " + a.Message, ConsoleColor.Red);
                }
            }

            /// <summary>
            /// Starts timing thread if not started already
            /// </summary>
            public void StartExecution()
            {
                // Only one thread should be executing
                lock (_lockObject)
                {
                    // A request made while a run is waiting is dropped. That pending run will pick
                    // up the new work when it fires.
                    if (_timerThreadRunning == true)
                        return;

                    _timerThreadRunning = true;
                    _ = Task.Run(ExecuteJob);
                }
            }
        }

        /// <summary>
        /// Queues file saves and deletes per file name and writes them in the background once each
        /// entry is at least two seconds old. Repeated requests for the same file collapse into one
        /// entry holding the latest action and data.
        /// </summary>
        private class JobWriteNodeToFile_ths
        {
            public bbLog_ths LOG => _LOG;
            private readonly bbLog_ths _LOG = new bbLog_ths("JobWriteNodeToFile", bbLog_ths.enLevel.enabled);

            private readonly DelayedJob_ths _job;

            // Object to lock
            private readonly object _lockObject = new object();

            // Accessed only after locking _lockObject
            private readonly List<FileStruct> _parrams = new List<FileStruct>();

            private enum enType
            {
                save,
                remove,
            }

            private class FileStruct
            {
                /// <summary>
                /// This records when the file was first queued. Later updates to the same entry
                /// keep this time, so repeated saves do not postpone the write.
                /// </summary>
                public DateTime EventTime = DateTime.UtcNow;
                public enType Action;

                public string FileName = "";
                public string xmlData = "";
            }

            public JobWriteNodeToFile_ths()
            {
                // The job runs one second after being started.
                _job = new DelayedJob_ths(Work, 1000);
            }

            private void Work()
            {
                // Only entries queued at least two seconds before this run starts are written. For
                // example, an entry queued at time t is too young at the first run near t+1s. That
                // run restarts the job because the queue is not empty, and the entry is written
                // around t+2s.
                DateTime maxTime = DateTime.UtcNow.AddSeconds(-2);

                FileStruct _obj = GetDataObjectOlder(maxTime);
                while (_obj != null)
                {
                    try
                    {
                        if (_obj.Action == enType.remove)
                        {
                            LOG.WriteMessage("Removing: " + _obj.FileName, ConsoleColor.DarkBlue);
                            File.Delete(_obj.FileName);
                        }

                        if (_obj.Action == enType.save)
                        {
                            LOG.WriteMessage("Save file: " + _obj.FileName + " w/time: " + _obj.xmlData, ConsoleColor.DarkBlue);
                            File.WriteAllText(_obj.FileName, _obj.xmlData, Encoding.UTF8);
                        }

                    }
                    catch (Exception a)
                    {
                        LOG.WriteError("Error writing file: " + a.Message, ConsoleColor.Red);
                    }

                    // Entries queued during this loop are newer than maxTime, so they are left for
                    // a later run, which ends the loop.
                    _obj = GetDataObjectOlder(maxTime);
                }

                lock (_lockObject)
                {
                    // Entries that were too young are still waiting, so another delayed run is
                    // scheduled for them.
                    if (_parrams.Count > 0)
                        _job.StartExecution();
                }
            }

            private FileStruct GetDataObjectOlder(DateTime time)
            {
                lock (_lockObject)
                {
                    foreach (FileStruct f in _parrams)
                    {
                        if (f.EventTime <= time)
                        {
                            // Removing from the list inside foreach is only allowed because the
                            // method returns immediately afterwards.
                            _parrams.Remove(f);
                            return f;
                        }
                    }
                }
                return null;
            }

            private FileStruct GetDataObject(string fileName)
            {
                // Save and Remove already hold this lock when they call here. Monitor locks are
                // reentrant, so the nested lock does not block.
                lock (_lockObject)
                {
                    foreach (FileStruct f in _parrams)
                    {
                        if (f.FileName == fileName)
                        {
                            return f;
                        }
                    }
                }
                return null;
            }

            public void Save(string fileName, string xmlStr)
            {
                lock (_lockObject)
                {
                    FileStruct _obj = GetDataObject(fileName);
                    if (_obj != null)
                    {
                        // A queued delete for the same file becomes a save again, and the latest
                        // XML replaces the older text.
                        _obj.Action = enType.save;
                        _obj.xmlData = xmlStr;
                    }
                    else
                    {
                        var fs = new FileStruct();
                        fs.FileName = fileName;
                        fs.EventTime = DateTime.UtcNow;
                        fs.Action = enType.save;
                        fs.xmlData = xmlStr;
                        _obj = fs;
                        _parrams.Add(_obj);
                    }

                    // This is called on every request, but while a run is pending, DelayedJob_ths
                    // ignores it.
                    _job.StartExecution();
                }
            }

            public void Remove(string fileName)
            {
                lock (_lockObject)
                {
                    FileStruct _obj = GetDataObject(fileName);
                    if (_obj != null)
                    {
                        // A pending save for this file is replaced, so the file is deleted without
                        // being written first.
                        _obj.Action = enType.remove;
                        _obj.xmlData = null;
                    }
                    else
                    {
                        var fs = new FileStruct();
                        fs.FileName = fileName;
                        fs.EventTime = DateTime.UtcNow;
                        fs.Action = enType.remove;
                        fs.xmlData = null;
                        _obj = fs;
                        _parrams.Add(_obj);
                    }
                    _job.StartExecution();
                }
            }
        }
    }
}
