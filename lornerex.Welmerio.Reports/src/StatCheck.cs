using System;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Holds one inspector's counts, one array slot per checking class, plus a penalty and a note.
    /// </summary>
    public class StatCheck : IComparable<StatCheck>
    {
        private string user;
        private int[] items;
        private double penalty;
        private string note;

        /// <summary>
        /// Dispatcher Name
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        /// <summary>
        /// Inspector checking class.
        /// </summary>
        public int[] Items
        {
            get { return items; }
            set { items = value; }
        }
        /// <summary>
        /// Inspector penalty
        /// </summary>
        public double Penalty
        {
            get { return penalty; }
            set { penalty = value; }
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
        /// <param name="i">Classes count</param>
        public StatCheck(int i)
        {
            // Each class starts at 0; the user-only constructor leaves Items null.
            Items = new int[i];
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="user">Inspector ID/LOGIN</param>
        public StatCheck(string user)
        {
            User = user;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="user">Inspector ID/LOGIN</param>
        /// <param name="i">Classes count</param>
        public StatCheck(string user, int i)
        {
            User = user;
            Items = new int[i];
        }
        #region Compare
        /// <summary>
        /// IComparable member.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int CompareTo(StatCheck x)
        {
            // Sorting needs User set. The count-only constructor leaves it null, and comparing
            // such an item throws.
            return (User.CompareTo(x.User));
        }//eof CompareTo
        #endregion Compare
    }//eof StatCheck
}
