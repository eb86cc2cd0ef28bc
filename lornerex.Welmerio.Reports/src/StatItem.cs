using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// StatItem class for creating Main Statistics
    /// </summary>
    public class StatItem : IComparable<StatItem>
    {
        private string ident;
        private long count;
        private string note;

        /// <summary>
        /// Identificator - error code/descritpion etc.
        /// </summary>
        public string Ident
        {
            get { return ident; }
            set { ident = value; }
        }
        /// <summary>
        /// How many were found
        /// </summary>
        public long Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// Optional note
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ident">Indentificator - error code/description etc.</param>
        public StatItem(string ident)
        {
            // A new item starts at 1 because it is created on the first occurrence of its ident.
            Ident = ident; Count = 1;
        }
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="ident">Indentificator - error code/description etc.</param>
        /// <param name="count">How many were found</param>
        public StatItem(string ident, long count)
        {
            Ident = ident; Count = count;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ident">Indentificator - error code/description etc.</param>
        /// <param name="count">How many were found</param>
        /// <param name="note">Optional note</param>
        public StatItem(string ident, long count, string note)
        {
            Ident = ident;
            Count = count;
            Note = note;
        }//eof StatItem
        /// <summary>
        /// Comparable method. Sorting by Ident.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int CompareTo(StatItem x)
        {
            // Uses culture-sensitive string comparison; a null Ident on this item throws.
            return(Ident.CompareTo(x.Ident));
        }//eof CompareTo
        /// <summary>
        /// Return if exists in the list
        /// </summary>
        /// <param name="list">List to confirm</param>
        /// <param name="ident">Ident to confirm in list</param>
        /// <returns></returns>
        public static bool Exists(List<StatItem> list, string ident)
        {
            // Linear scan with ordinal == comparison, so idents differing only in case count as
            // distinct.
            foreach (StatItem o in list)
            {
                if (o.Ident == ident) return true;
            }
            return false;
        }//eof Exists
        /// <summary>
        /// Is exists in the list? If yes, count++, else add
        /// </summary>
        /// <param name="list">List to confirm</param>
        /// <param name="ident">Ident to confirm in list</param>
        public static void FindAdd(List<StatItem> list, string ident)
        {
            // Counts occurrences in place. Calling FindAdd three times with "E1" on an empty list
            // leaves one item with Count 3.
            foreach (StatItem o in list)
            {
                if(o.Ident==ident) 
                {
                    o.Count++;
                    return;
                }
            }
            // Only reached when no item matched; the new item starts at 1.
            list.Add(new StatItem(ident));
        }//eof FindAdd
    }//eof StatItem
}
