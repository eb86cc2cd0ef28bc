/*
 * Holds a list of messages that skips any new message equal in content to one already present.
 * Because T is limited to bbMessage, message.Equals(newMessage) binds to
 * bbMessage.Equals(bbMessage) rather than to object.Equals.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Classes
{
    /// <summary>
    /// Générická třída s objekty tříd, které mají Equals a odvozené od bbMessage
    /// </summary>
    public class bbMessages<T> where T: bbMessage
    {
        private List<T> items = new List<T>();
        public List<T> Items {
            get { return items; }
        }

        /// <summary>
        /// Returns the first message equal in content, or default(T), which is null since T is a
        /// class.
        /// </summary>
        public T FindSameByContent(T newMessage)
        {
            foreach (T message in items)
            {
                if (message.Equals(newMessage)) return message;
            }

            return default(T);
        }

        public T First
        {
            get {
                if (this.items.Count > 0) return items[0];
                return default(T);
            }
        }

        /// <summary>
        /// Each Add scans the whole list. Adding straight to Items skips this check.
        /// </summary>
        public void Add(T msg) {
            if(FindSameByContent(msg)==null) items.Add(msg);
        }

        /// <summary>
        /// Keeps this list's order and appends the other list's messages that are not already
        /// present, in their order.
        /// </summary>
        public void Merge(bbMessages<T> other)
        {
            foreach(T msg in other.Items){
                this.Add(msg);
            }
        }

    }
}
