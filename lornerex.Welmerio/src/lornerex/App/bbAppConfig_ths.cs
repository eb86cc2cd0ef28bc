/*
 * Keeps a tree of string settings addressed by dot-separated paths such as "ui.width", and stores
 * each node as its own XML file named after the node's id plus ".BSiConfiguredNode" in one
 * directory. Public getters and setters walk or grow the tree under a reader/writer lock. Each
 * change queues either a serialised XML copy of the affected node or the deletion of its file with
 * a SaveHandler. A debouncer writes that queue to disk on a background task, no sooner than two
 * seconds after an entry is first queued. The typed accessors for bool, int, long, DateTime and
 * byte[] convert to and from invariant-culture or Base64 text, on top of GetString and SetString.
 * The constructor only stores the directory, so Load must run before other calls for nodes to
 * reuse the files they came from; otherwise new nodes get fresh GUID file names.
 */
using lornerex.XML;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace lornerex.App
{
    public class bbAppConfig_ths
    {

        // ─── Logging ──────────────────────────────────────────────────────────────

        private bbLog_ths _log = new bbLog_ths("bbAppConfig_ths");
        /// <summary>
        /// Exposes the same logger that Load uses to report files it could not read.
        /// </summary>
        public bbLog_ths LOG => _log;
        
        // ═══════════════════════════════════════════════════════════════════════════
        // IN-MEMORY XML TREE
        // ═══════════════════════════════════════════════════════════════════════════
        
        private class ConfigNodeXml
        {
            // ─── Relationships ────────────────────────────────────────────────────
            
            private ConfigNodeXml parent;
            /// <summary>
            /// Doubles as the file base name. It starts as a new GUID, Load overwrites it with the
            /// name of the file the node came from, and every save or delete targets
            /// directory/id.BSiConfiguredNode.
            /// </summary>
            private string id;
            /// <summary>
            /// Dotted path of the parent, empty for top-level nodes and for the root; together with
            /// name it forms the node's full path, and it is stored as the label attribute.
            /// </summary>
            private string parentId = "";
            private string name = "";
            /// <summary>
            /// Stays null until set, and GetString returns it as is, so an existing node with a
            /// null value yields null rather than the caller's default.
            /// </summary>
            private string value = null;
            /// <summary>
            /// Kept in insertion order; names stay unique per parent because getConfigNode reuses a
            /// matching child and Rename refuses a name already taken.
            /// </summary>
            private List<ConfigNodeXml> childs = new List<ConfigNodeXml>();
            
            // ─── Accessors ────────────────────────────────────────────────────────
            
            public ConfigNodeXml()
            {
                // Random ID initialization
                id = System.Guid.NewGuid().ToString();
            }

            /// <summary>
            /// The first argument is stored as the parent path, not as the id, which is still a
            /// fresh GUID; the root is built as ("", ""), so its path is empty.
            /// </summary>
            public ConfigNodeXml(string id, string name)
            {
                // Random ID initialization
                this.id = System.Guid.NewGuid().ToString();

                this.parentId = id;
                this.name = name;
            }

            public ConfigNodeXml mxetParent() {
                return parent;
            }
            
            public void mxetParent(ConfigNodeXml parent) {
                this.parent = parent;
            }
            
            public string mxetId() {
                return id;
            }
            
            /// <summary>
            /// Only Load calls this, to bind a node to the name of an existing file.
            /// </summary>
            public void mxetId(string id)
            {
                this.id = id;
            }
            
            public string msetParentId() {
                return this.parentId;
            }
            
            /// <summary>
            /// Also set by renameChildPaths after an ancestor is renamed, because the stored parent
            /// path does not follow the tree on its own.
            /// </summary>
            public void msetParentId(string parentId) {
                this.parentId = parentId;
            }
            
            /// <summary>
            /// Example: parentId "ui.window" and name "width" give "ui.window.width"; a blank or
            /// whitespace parentId gives just the name, and the root gives the empty string.
            /// </summary>
            public string mxetPath() {
                if (parentId != null && parentId.Trim() != "") {
                    return parentId + "." + name;
                }
                return name;
            }
            
            public string mxetName() {
                return this.name;
            }
            
            public void msetName(string name) {
                this.name = name;
            }
            
            public string mxetValue() {
                return value;
            }
            
            public void mxetValue(string v)
            {
                this.value = v;
            }
            
            public List<ConfigNodeXml> mxetChilds()
            {
                return childs;
            }
            
            /// <summary>
            /// Linear scan with an exact, case-sensitive comparison; returns the first match, or
            /// null when no child has that name.
            /// </summary>
            public ConfigNodeXml mxetChild(string name) {
                foreach (var child in mxetChilds())
                {
                    if (child.mxetName() == name)
                        return child;
                }
                return null;
            }

            // ─── XML transformations ──────────────────────────────────────────────


            public void mxetInto(System.Xml.XmlNode node)
            {
                // A → attribute, att, Attribute. 
                // bbXml.SetA(..) → Set Attribute. 

                bbXml.SetA(node, "name", this.name);
                // The parent path goes into the label attribute; mgetFrom reads it back from
                // there, and Load rebuilds the node's place in the tree from it.
                bbXml.SetA(node, "label", this.parentId);

                // The value is kept in a child element named value rather than in an attribute.
                var valueNode = bbXml.CreateNode(node, "value");
                bbXml.SetText(valueNode, this.mxetValue());
            }
            
            /// <summary>
            /// Serialises only name, parent path and value into a new document with a
            /// BSiConfiguredNode root element and returns the text. The id and the children are
            /// left out, because the id is carried by the file name and each child has its own
            /// file.
            /// </summary>
            public string msetFromXml()
            {
                System.Xml.XmlDocument xmld = new System.Xml.XmlDocument();
                var nodeRoot = bbXml.CreateNode(xmld, "BSiConfiguredNode");
                this.mxetInto(nodeRoot);

                var xmlStr = bbXml.SaveToXml(xmld, true, true);
                return xmlStr;
            }
            
            /// <summary>
            /// Replaces name and parent path from the attributes. The value is replaced only if a
            /// value element exists, and with several such elements the last one wins; children and
            /// id are left untouched.
            /// </summary>
            public void mgetFrom(System.Xml.XmlNode node)
            {
                this.name = bbXml.AStr(node, "name");
                this.parentId = bbXml.AStr(node, "label");

                foreach (System.Xml.XmlNode child in node)
                {
                    if (child.Name == "value")
                    {
                        this.value = bbXml.GetText(child);
                    }

                }

            }
            
            /// <summary>
            /// Reads text produced by the parameterless overload; malformed XML makes LoadXml throw
            /// an XmlException, which Load catches per file.
            /// </summary>
            public void msetFromXml(string xmlstr)
            {
                System.Xml.XmlDocument xmld = new System.Xml.XmlDocument();
                xmld.LoadXml(xmlstr);
                this.mgetFrom(xmld.DocumentElement);
            }


        }

        // ─── Nested classes ───────────────────────────────────────────────────────


        
        /// <summary>
        /// Information about a configuration node.
        /// </summary>
        public class ConfigNodeInfo : IComparable<ConfigNodeInfo>
        {
            public string Name { get { return this.name; } }
            public string Value { get { return this.value; } }
            public int ChildrenCount { get { return this.childrencount; } }
            private readonly string name;
            private readonly string value;
            private readonly int childrencount;

            /// <summary>
            /// A detached copy built while the lock is held, so callers can keep it after the lock
            /// is released without touching the live tree.
            /// </summary>
            public ConfigNodeInfo(string name, string value, int childrenCount)
            {
                this.name = name;
                this.value = value;
                this.childrencount = childrenCount;
            }

            /// <summary>
            /// Orders by name using an ordinal, case-insensitive comparison, so "Beta" and "beta"
            /// compare equal and List puts "alpha" before "Beta".
            /// </summary>
            public int CompareTo(ConfigNodeInfo other)
            {
                return string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Delegate for the key changed event.
        /// </summary>
        public delegate void KeyChangedDelegate(string keyname);


        // ─── Private Fields ───────────────────────────────────────────────────────

        private string directory;
        /// <summary>
        /// With NoRecursion a thread holding this lock cannot enter it again. Public methods
        /// therefore never call each other while holding it, and the typed accessors call GetString
        /// or SetString from outside any lock.
        /// </summary>
        private ReaderWriterLockSlim lockManager = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        /// <summary>
        /// Unnamed root with an empty path; top-level settings are its children, and Load replaces
        /// it wholesale.
        /// </summary>
        private ConfigNodeXml root = new ConfigNodeXml("","");
        /// <summary>
        /// Invariant culture writes a number such as 1234567 as "1234567" whatever the machine's
        /// regional settings are, so stored text parses the same everywhere.
        /// </summary>
        private IFormatProvider format = CultureInfo.InvariantCulture;

        // Saving to disk (debounced)
        private enum SaveMode_Type
        {
            Save,
            Remove
        }
        /// <summary>
        /// One pending disk operation for one file. WatchDate is set when the entry is first queued
        /// and later updates leave it unchanged, so a file that keeps changing is still written
        /// once its entry is old enough.
        /// </summary>
        private class SaveToDiskInfo
        {
            public DateTime WatchDate = DateTime.UtcNow;
            public SaveMode_Type SaveMode = SaveMode_Type.Save;
            public string FileName = "";
            public string DataSet = "";
        }
        /// <summary>
        /// Coalesces invoke calls: the first call starts a background task that waits delayTime and
        /// then runs the action, and further calls during that wait return at once.
        /// </summary>
        private class debouncer
        {
            public bbLog_ths LOG = new bbLog_ths("Debouncer");

            private object stackLock = new object();

            private System.Action task;
            private bool isExecuting;

            private int delayTime = 1000;

            /// <summary>
            /// Create a new Debouncer that can execute a Action (task)
            /// delayed and debounced - any request for execution while
            /// a execution is running will be ignored, until the request
            /// has been finished.
            /// </summary>
            /// <param name="taskToExecute"></param>
            /// <param name="delayTimeInMiliseconds"></param>
            public debouncer(System.Action taskToExecute, int delayTimeInMiliseconds)
            {
                task = taskToExecute;
                isExecuting = false;
                this.delayTime = delayTimeInMiliseconds;
            }

            private async void _doit()
            {
                await Task.Delay(delayTime);

                lock (stackLock) {
                    // The flag is cleared before the action runs, so an invoke made during the
                    // action schedules another delayed run; this is what lets SaveHandler re-arm
                    // itself from inside the action.
                    isExecuting = false;
                }

                // No caller can receive an exception from this async void method, so the action's
                // errors are caught and logged here.
                try { task(); }
                catch (Exception ex)
                {
                    LOG.WriteError("Debouncer : task.Invoke() : ERROR : " + ex.Message, ConsoleColor.Red);
                }
            }

            /// <summary>
            /// Execute the task with the given delay.
            /// </summary>
            public void invoke()
            {
                lock (stackLock) {
                    if (isExecuting) return;
                    isExecuting = true;
                    // Task.Run returns immediately, so the lock is held only long enough to keep
                    // the flag and the scheduled task in step.
                    Task.Run(_doit);
                }
            }
        }
        /// <summary>
        /// Queue of pending file writes and deletions, at most one per file name, drained by the
        /// debouncer on a thread-pool thread. Callers hand in finished XML strings, so the queue
        /// never reads the live tree.
        /// </summary>
        private class SaveHandler
        {
            public bbLog_ths LOG = new bbLog_ths("bbAppConfig.SaveHandler");

            private debouncer saverDebouncer; // saving it debounced

            private object stackLock = new object();
            private List<SaveToDiskInfo> savesToDisk = new List<SaveToDiskInfo>();

            public SaveHandler()
            {
                // The debouncer waits 1000 ms before each flush attempt; together with the
                // two-second age threshold, entries are written after at least two seconds.
                saverDebouncer = new debouncer(loadSaveFilesToDisk, delayTimeInMiliseconds: 1000);
            }

            /// <summary>
            /// Removes and returns the first entry that is old enough, in insertion order. It
            /// returns right after Remove, so the enumeration never continues over the changed
            /// list. The lock is taken again for each entry, so new entries can be queued between
            /// file writes.
            /// </summary>
            private SaveToDiskInfo getOldestSaveToDisk(DateTime thesoonest)
            {

                lock (stackLock)
                {
                    foreach (var person in savesToDisk)
                    {
                        if (person.WatchDate <= thesoonest)
                        {
                            savesToDisk.Remove(person);
                            return person;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Called from setToDisk and setRemoveFromDisk while they already hold stackLock; a C#
            /// lock can be re-entered by the same thread, so the nested lock does not block.
            /// </summary>
            private SaveToDiskInfo getSaveToDisk(string filename)
            {

                lock (stackLock)
                {
                    foreach (var person in savesToDisk)
                    {
                        if (person.FileName == filename) return person;
                    }
                }

                return null;
            }

            private void loadSaveFilesToDisk()
            {
                // Only entries queued at least two seconds ago are flushed. Example: an entry
                // queued at t=0 is skipped by the run at about t=1 (deadline t=-1), which re-arms
                // the debouncer, and a later run at or after t=2 writes it.
                DateTime dealine = DateTime.UtcNow.AddMilliseconds(-2000);

                SaveToDiskInfo save = getOldestSaveToDisk(dealine);
                while (save != null)
                {
                    try
                    {
                        // File.Delete does not throw when the file is absent, so deleting a node
                        // whose file was never written just proceeds; an error on one file is
                        // logged and the loop moves on to the next entry.
                        if (save.SaveMode == SaveMode_Type.Remove)
                        {
                            LOG.WriteMessage("SaveHandler.loadSaveFilesToDisk : removing file '" + save.FileName, ConsoleColor.DarkBlue);
                            System.IO.File.Delete(save.FileName);
                        }
                        if (save.SaveMode == SaveMode_Type.Save)
                        {
                            LOG.WriteMessage("SaveHandler.loadSaveFilesToDisk : writing file '" + save.FileName + "' with data length " + (save.DataSet ?? "").Length, ConsoleColor.DarkBlue);
                            System.IO.File.WriteAllText(save.FileName, save.DataSet, Encoding.UTF8);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.WriteError("SaveHandler.loadSaveFilesToDisk : Error : " + ex.Message, ConsoleColor.Red);
                    }
                    save = getOldestSaveToDisk(dealine);
                }

                // Entries younger than the deadline are still queued, so another flush is
                // scheduled; this invoke is not swallowed, because the debouncer cleared its flag
                // before this action started.
                lock (stackLock)
                {
                    if (savesToDisk.Count > 0) saverDebouncer.invoke();
                }

            }

            /// <summary>
            /// A pending entry for the same file is overwritten in place and keeps its WatchDate,
            /// so only the latest XML is written, and a queued delete turns back into a write.
            /// </summary>
            public void setToDisk(string filename, string dataset)
            {
                lock (stackLock)
                {
                    var save = getSaveToDisk(filename);
                    if (save != null)
                    {
                        save.SaveMode = SaveMode_Type.Save;
                        save.DataSet = dataset;
                    }
                    else
                    {
                        save = new SaveToDiskInfo();
                        save.FileName = filename;
                        save.WatchDate = DateTime.UtcNow;
                        save.SaveMode = SaveMode_Type.Save;
                        save.DataSet = dataset;
                        savesToDisk.Add(save);
                    }
                    saverDebouncer.invoke();
                }
            }

            /// <summary>
            /// A pending write for the same file becomes a delete, so data that was queued but not
            /// yet flushed is never written.
            /// </summary>
            public void setRemoveFromDisk(string filename)
            {
                lock (stackLock)
                {
                    var save = getSaveToDisk(filename);
                    if (save != null)
                    {
                        save.SaveMode = SaveMode_Type.Remove;
                        save.DataSet = null;
                    }
                    else
                    {
                        save = new SaveToDiskInfo();
                        save.FileName = filename;
                        save.WatchDate = DateTime.UtcNow;
                        save.SaveMode = SaveMode_Type.Remove;
                        save.DataSet = null;
                        savesToDisk.Add(save);
                    }
                    saverDebouncer.invoke();
                }
            }

        }

        /// <summary>
        /// Each config instance has its own queue and debouncer.
        /// </summary>
        SaveHandler saveHandler = new SaveHandler();

        // ─── Constructors ─────────────────────────────────────────────────────────

        /// <summary>
        /// Creates an instance of bbAppConfig and specifies to which directory values are stored persistenly.
        /// </summary>
        public bbAppConfig_ths(string targetDirectory)
        {
            // Set target directory.
            directory = targetDirectory;
        }

        // ─── Private Methods ──────────────────────────────────────────────────────

        private ConfigNodeXml getConfigNode(string path, bool createIfNotExists)
        {
            // A null, empty or whitespace path addresses the root itself, so reads and writes on
            // "" act on the root's own value.
            if (path == null || path.Trim() == "")
            {
                return root;
            }

            ConfigNodeXml node = root;

            // Split path into segments by dots
            string[] segments = path.Split('.');

            // Example: "ui.width" on an empty tree with createIfNotExists creates "ui" (parent
            // path "") and then "width" (parent path "ui"), each with a new GUID. Only the node
            // the caller saves is queued for disk, so intermediate nodes created here have no file
            // of their own.
            foreach (string segment in segments)
            {
                var child = node.mxetChild(segment);
                if (child == null)
                {
                    if (createIfNotExists)
                    {
                        child = new ConfigNodeXml();
                        child.mxetParent(node);
                        child.msetName(segment);
                        child.msetParentId(node.mxetPath());
                        node.mxetChilds().Add(child);
                    }
                    else
                    {
                        // With createIfNotExists false nothing is created, and the first missing
                        // segment ends the walk.
                        return null;
                    }
                }
                node = child;
            }

            return node;
        }

        /// <summary>
        /// Joins with a dot unless the parent path is blank: (null, "ui") gives "ui", and ("ui",
        /// "width") gives "ui.width".
        /// </summary>
        private static string childPath(string path, string childName)
        {
            if (path == null || path.Trim() == "") return childName;
            return path + "." + childName;
        }

        /// <summary>
        /// Must run after the node's own name has changed. Each child's parent path is recomputed
        /// from the parent's new path, its file is rewritten under its unchanged id, and the
        /// recursion updates every descendant. Example: renaming "ui" to "view" gives a child the
        /// parent path "view" and a grandchild "view.width".
        /// </summary>
        private void renameChildPaths(ConfigNodeXml node)
        {
            foreach (var child in node.mxetChilds())
            {
                child.msetParentId(node.mxetPath());
                string fileName = Path.Combine(directory, child.mxetId() + ".BSiConfiguredNode");
                saveHandler.setToDisk(fileName, child.msetFromXml());
                renameChildPaths(child);
            }
        }

        // ─── Public Members ───────────────────────────────────────────────────────

        /// <summary>
        /// Returns true when the configuration is empty.
        /// </summary>
        public bool IsEmpty
        {
            // Only children count, so a value stored on the root through an empty path still
            // leaves this true.
            get
            {
                this.lockManager.EnterReadLock();
                try
                {
                    return root.mxetChilds().Count == 0;
                }
                finally
                {
                    this.lockManager.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Get a string value from a given path.
        /// When createIfNotExists is set to true and the value does not exist yet, the value is created
        /// with the given default value.
        /// </summary>
        public string GetString(string path, string defaultValue = null, bool createIfNotExists = false)
        {
            if (createIfNotExists == false)
            {
                this.lockManager.EnterReadLock();
                try
                {
                    var node = getConfigNode(path, false);
                    if (node != null)
                    {
                        return node.mxetValue();
                    }
                    return defaultValue;
                }
                finally
                {
                    this.lockManager.ExitReadLock();
                }
            }

            // Creating needs the write lock, and the read lock cannot be upgraded, so the lookup
            // is repeated under the write lock in case another thread created the node in between.
            this.lockManager.EnterWriteLock();
            try
            {
                var node = getConfigNode(path, false);
                if (node != null)
                {
                    return node.mxetValue();
                }

                // The new node is queued for disk at once, and creating it raises no OnKeyChanged.
                node = getConfigNode(path, true);
                node.mxetValue(defaultValue);

                string fileName = Path.Combine(directory, node.mxetId() + ".BSiConfiguredNode");
                string dataSet = node.msetFromXml();
                saveHandler.setToDisk(fileName, dataSet);

                return defaultValue;
            }
            finally
            {
                this.lockManager.ExitWriteLock();
            }
        }

        /// <summary>
        /// Set a string value to a given path.
        /// </summary>
        public void SetString(string path, string value)
        {
            bool toDisk = false;
            lockManager.EnterWriteLock();
            try
            {
                var node = getConfigNode(path, true);
                // Returning here skips both the save and the event. A new node starts with a null
                // value, so setting null on a missing path adds the node in memory without queuing
                // a file.
                if (node.mxetValue() == value) return;
                node.mxetValue(value);

                string fileName = Path.Combine(directory, node.mxetId() + ".BSiConfiguredNode");
                string dataSet = node.msetFromXml();

                saveHandler.setToDisk(fileName, dataSet);
                toDisk = true;
            }
            finally
            {
                lockManager.ExitWriteLock();
            }
            // The event fires after the write lock is released, so handlers can call back into
            // this object without tripping the NoRecursion lock; toDisk stays false on the early
            // return for an unchanged value.
            if (toDisk && OnKeyChanged != null)
            {
                OnKeyChanged(path);
            }
        }

        /// <summary>
        /// On key changed event.
        /// </summary>
        public event KeyChangedDelegate OnKeyChanged;


        /// <summary>
        /// Returns information about the child with the given name below the given path, or null.
        /// </summary>
        public ConfigNodeInfo Find(string path, string childName)
        {

            lockManager.EnterReadLock();
            try
            {
                // Looks up path.childName without creating it, and returns a copy of the node's
                // name, value and child count.
                var node = getConfigNode(childPath(path, childName), false);
                if (node == null)
                {
                    return null;
                }
                return new ConfigNodeInfo(node.mxetName(), node.mxetValue(), node.mxetChilds().Count);
            }
            finally
            {
                lockManager.ExitReadLock();
            }

        }


        /// <summary>
        /// Renames the child with the given name below the given path.
        /// </summary>
        public void Rename(string path, string name, string newname)
        {
            lockManager.EnterWriteLock();
            try
            {
                var node = getConfigNode(childPath(path, name), false);
                if (node == null) throw new Exception("Not found node : " + path + "." + name);

                // These checks run after the lookup, so a missing node is reported first; every
                // exception here leaves the tree unchanged, and the finally block releases the
                // lock.
                if (newname == null || newname.Trim() == "")
                {
                    throw new Exception("New name is invalid");
                }
                if (newname.Contains("."))
                {
                    throw new Exception("New name contains a dot");
                }

                {
                    // test if newname already exists
                    var test_exists = getConfigNode(childPath(path, newname), false);
                    if (test_exists != null)
                    {
                        throw new Exception("Path : " + path + "." + name + " already exists");
                    }
                }

                // rename it
                node.msetName(newname);
                // Descendants are rewritten with their new parent paths first. The renamed node
                // keeps its id and parent path, so its own file is overwritten with the new name
                // below.
                renameChildPaths(node);

                {
                    string fileName = Path.Combine(directory, node.mxetId() + ".BSiConfiguredNode");
                    string dataSet = node.msetFromXml();

                    saveHandler.setToDisk(fileName, dataSet);
                }
            }
            finally
            {
                lockManager.ExitWriteLock();
            }
        }

        /// <summary>
        /// Lists all existing childs in a config node specified by the path.
        /// </summary>
        public ConfigNodeInfo[] List(string path)
        {
            // The snapshot is built under the read lock and sorted after the lock is released; a
            // missing path yields an empty array, and a blank path lists the top-level nodes.
            List<ConfigNodeInfo> rslt = new List<ConfigNodeInfo>();

            lockManager.EnterReadLock();
            try
            {
                var node = getConfigNode(path, false);
                if (node != null)
                {
                    foreach (var child in node.mxetChilds())
                    {
                        rslt.Add(new ConfigNodeInfo(child.mxetName(), child.mxetValue(), child.mxetChilds().Count));
                    }
                }
            }
            finally
            {
                lockManager.ExitReadLock();
            }

            rslt.Sort();
            return rslt.ToArray();
        }

        /// <summary>
        /// Depth-first: it keeps removing the first child until none remain, because each recursive
        /// call detaches that child. Each node queues the deletion of its own file, deepest nodes
        /// first.
        /// </summary>
        private void removeNode(ConfigNodeXml parentNode, ConfigNodeXml keyToRemove)
        {
            while (keyToRemove.mxetChilds().Count > 0)
            {
                removeNode(keyToRemove, keyToRemove.mxetChilds()[0]);
            }
            parentNode.mxetChilds().Remove(keyToRemove);

            string fileName = Path.Combine(directory, keyToRemove.mxetId() + ".BSiConfiguredNode");
            saveHandler.setRemoveFromDisk(fileName);
        }

        /// <summary>
        /// Remove a given path.
        /// </summary>
        public void Remove(string path)
        {
            // Splits at the last dot: "ui.window.width" gives parent "ui.window" and key "width",
            // and a path without a dot has the root as its parent. A null path throws here, before
            // the lock is taken.
            string parentPath = "";
            string key = path;

            int pos = path.LastIndexOf('.');
            if (pos != -1)
            {
                parentPath = path.Substring(0, pos);
                key = path.Substring(pos + 1, path.Length - (pos + 1));
            }

            lockManager.EnterWriteLock();
            try
            {
                // A missing parent or key makes this a no-op, and removals raise no OnKeyChanged.
                var parentNode = getConfigNode(parentPath, false);
                if (parentNode != null)
                {
                    var keyToRemove = parentNode.mxetChild(key);
                    if (keyToRemove != null)
                    {
                        removeNode(parentNode, keyToRemove);
                    }
                }
            }
            finally
            {
                lockManager.ExitWriteLock();
            }

        }

        /// <summary>
        /// Set a bool value to a given path.
        /// </summary>
        public void SetBool(string path, bool value)
        {
            // Stored as lower-case text, the only form GetBool reads as true.
            if (value)
            {
                SetString(path, "true");
            }
            else
            {
                SetString(path, "false");
            }
        }

        /// <summary>
        /// Get a bool value from a given path.
        /// When createIfNotExists is set to true and the value does not exist yet, the value is created
        /// with the given default value.
        /// </summary>
        public bool GetBool(string path, bool defaultValue, bool createIfNotExists = false)
        {
            try
            {
                string defValue = "false";
                if (defaultValue) defValue = "true";
                // Only the exact text "true" reads as true; a stored "True", "1" or null gives
                // false, not the default. A missing node yields the default's text, which maps
                // back to defaultValue.
                return GetString(path, defValue, createIfNotExists) == "true";
            }
            catch
            {
                // Any exception from the lookup falls back to the default.
                return defaultValue;
            }
        }

        /// <summary>
        /// Set an integer value to a given path.
        /// </summary>
        public void SetInt(string path, int value)
        {
            SetString(path, value.ToString(format));
        }

        /// <summary>
        /// Get an integer value from a given path.
        /// When createIfNotExists is set to true and the value does not exist yet, the value is created
        /// with the given default value.
        /// </summary>
        public int GetInt(string path, int defaultValue, bool createIfNotExists = false)
        {
            try
            {
                string defValue = defaultValue.ToString(format);
                // A stored null, "abc" or "3000000000" (beyond the int range) makes Parse throw,
                // and the catch returns defaultValue; a large value written with SetLong can
                // therefore read back as the default here.
                return int.Parse(GetString(path, defValue, createIfNotExists), format);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Set a long value to a given path.
        /// </summary>
        public void SetLong(string path, long value)
        {
            SetString(path, value.ToString(format));
        }

        /// <summary>
        /// Get a long value from a given path.
        /// When createIfNotExists is set to true and the value does not exist yet, the value is created
        /// with the given default value.
        /// </summary>
        public long GetLong(string path, long defaultValue, bool createIfNotExists = false)
        {
            try
            {
                string defValue = defaultValue.ToString(format);
                // A stored null or non-numeric text, or a value beyond the long range, falls
                // through to the catch and returns defaultValue.
                return long.Parse(GetString(path, defValue, createIfNotExists), format);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Set a datetime value to a given path.
        /// </summary>
        public void SetDateTime(string path, DateTime value)
        {
            // The "O" round-trip format keeps full tick precision and the Kind, and RoundtripKind
            // in GetDateTime restores that Kind.
            SetString(path, value.ToString("O"));
        }

        /// <summary>
        /// Get a datetime value from a given path.
        /// When createIfNotExists is set to true and the value does not exist yet, the value is created
        /// with the given default value.
        /// </summary>
        public DateTime GetDateTime(string path, DateTime defaultValue, bool createIfNotExists = false)
        {
            try
            {
                string defValue = defaultValue.ToString("O");
                // A stored null or unparsable text throws inside Parse and returns defaultValue
                // through the catch.
                return DateTime.Parse(GetString(path, defValue, createIfNotExists), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Set a byte[] value to a given path.
        /// </summary>
        public void SetData(string path, byte[] value)
        {
            string value_strrepr = null;
            if (value != null && value.Length > 0)
            {
                value_strrepr = Convert.ToBase64String(value);
            }
            // A null array and an empty array are both stored as null, so either one reads back as
            // null from GetData.
            SetString(path, value_strrepr);
        }

        /// <summary>
        /// Get a byte[] value from a given path.
        /// When createIfNotExists is set to true and the value does not exist yet, the value is created
        /// with the given default value.
        /// </summary>
        public byte[] GetData(string path, byte[] defaultValue = null, bool createIfNotExists = false)
        {
            try
            {
                string def_value_strrepr = null;
                if (defaultValue != null && defaultValue.Length > 0)
                {
                    def_value_strrepr = Convert.ToBase64String(defaultValue);
                }

                string value_strrepr = GetString(path, def_value_strrepr, createIfNotExists);
                // A stored null or empty text returns null even when a defaultValue was given. A
                // missing node without creation decodes the default's Base64 into a new array, and
                // an empty default gives null.
                if (value_strrepr == null || value_strrepr == "") return null;
                // Invalid Base64 throws a FormatException, which the catch turns into
                // defaultValue.
                return Convert.FromBase64String(value_strrepr);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Manually load all configuration values from files in the target directory.
        /// </summary>
        public void Load()
        {
            // The write lock is held for the whole load, so readers never see a half-built tree.
            lockManager.EnterWriteLock();
            try
            {
                // Create new node XML memory tree
                root = new ConfigNodeXml("", "");

                // Directory.GetFiles throws if the directory is missing, and the exception leaves
                // Load after the lock is released. Files may come in any order: a child read
                // before its parent creates the parent as an intermediate node, and the parent's
                // own file later finds that node by its path.
                foreach (var file in System.IO.Directory.GetFiles(directory))
                {
                    // EndsWith is case-sensitive here, so the extension must match exactly.
                    if (file.EndsWith(".BSiConfiguredNode"))
                    {
                        try
                        {
                            string fileName = Path.GetFileNameWithoutExtension(file);
                            string dataSet = File.ReadAllText(file, Encoding.UTF8);

                            // This temporary node is used only to read the path stored in the
                            // file.
                            ConfigNodeXml val = new ConfigNodeXml();
                            val.msetFromXml(dataSet);

                            ConfigNodeXml node = getConfigNode(val.mxetPath(), true);
                            // The node's id becomes the file name without its extension, so later
                            // saves and removals hit the file it was loaded from instead of a new
                            // GUID-named one.
                            node.mxetId(fileName);
                            // Reading the file again into the tree node sets its name, parent path
                            // and value, so a file with a blank path lands on the root. If two
                            // files hold the same path, the one read later sets the id and the
                            // value.
                            node.msetFromXml(dataSet);
                        }
                        catch (Exception ex) {
                            LOG.WriteError("bbAppConfig.Load : '" + file + "' : " + ex.Message, ConsoleColor.Red);
                        }
                    }
                }
            }
            finally
            {
                lockManager.ExitWriteLock();
            }
        }
        
    }
}
