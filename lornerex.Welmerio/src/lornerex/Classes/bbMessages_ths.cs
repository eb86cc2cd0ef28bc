/*
 * Holds the same content-deduplicating message list as bbMessages, but every read and write runs
 * under a lock on a private object. Readers get copies or single values instead of the live list.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Classes
{
    /// <summary>
    /// Générická třída s objekty tříd, které mají Equals a odvozené od bbMessage
    /// </summary>
    public class bbMessages_ths<T> where T : bbMessage
    {

        object ths = new object();
        List<T> items = new List<T>();

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while other threads add.
        /// </summary>
        public List<T> GetMessages() {
            lock (ths) {
                return new List<T>(items);
            }
        }

        public T FindSameByContent(T newMessage)
        {
            lock (ths)
            {
                foreach (T message in items)
                {
                    if (message.Equals(newMessage)) return message;
                }

                return default(T);
            }
        }

        public int Count
        {
            get { lock (ths) { return items.Count; } }
        }

        public T First
        {
            get
            {
                lock (ths)
                {
                    if (this.items.Count > 0) return items[0];
                    return default(T);
                }
            }
        }

        public void Add(T msg)
        {
            lock (ths)
            {
                // FindSameByContent takes the same lock again; C# locks can be re-entered on one
                // thread. The check and the insert therefore happen as one step.
                if (FindSameByContent(msg) == null) items.Add(msg);
            }
        }

        /// <summary>
        /// Copies the other list first, then adds each message under this list's lock one at a
        /// time. Other threads can add between steps, and merging a list into itself is harmless.
        /// </summary>
        public void Merge(bbMessages_ths<T> other)
        {
            foreach (T msg in other.GetMessages())
            {
                this.Add(msg);
            }
        }




    }
}
