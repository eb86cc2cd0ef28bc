using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// All fields are fixed by the constructor except LocCode.
    /// </summary>
    public class AetrNormaInfo : IComparable
    {
        public override string ToString()
        {
            // Name followed by Version, formatted with a format string from a.cz.
            return Name + a.cz.늰늯() + Version.ToString(a.cz.늰능()) + a.cz.닌늯();
        }

        /// <highElements status="accept">
        /// <item name="Jméno kostry">

        public string Name
        {
            get { return m_name; }
        }

        /// </highElements>
        readonly private string m_name = a.cz.늍();

        /// <highElements status="accept">
        /// <item name="Datum verze normy">

        public System.DateTime Version
        {
            get { return m_version; }
        }

        /// </highElements>
        readonly private System.DateTime m_version = System.DateTime.MinValue;

        /// <highElements status="accept">
        /// <item name="Jméno bez atributu">

        public string NameWithoutAttribute
        {
            // Parsed from Name again on every read.
            get { return AetrNorma.ParseJmenoNormy(Name); }
        }
        /// </highElements>

        /// <highElements status="accept">
        /// <item name="Lokalizovaný název normy">


        public string LocCode
        {
            get { return m_locCode; }

            // A change here alters FullName and therefore the sort order. Avoid it while the item
            // sits in a sorted collection.
            set { m_locCode = value; }
        }
        /// </highElements>

        private string m_locCode = a.cz.늍();

        /// <highElements status="accept">
        /// <item name="Atribut">

        public bool Atribut
        {
            get { return m_atribut; }
        }
        private bool m_atribut = false;

        /// </highElements>

        /// <highElements status="accept">
        /// <item name="Odkaz na skupinu norem">

        public AetrNormaGroup Group
        {
            get { return m_group; }
        }

        AetrNormaGroup m_group = null;

        /// </highElements>

        /// <highElements status="accept">
        /// <item name="Popisek normy">

        public string Description
        {
            get { return m_description; }
        }

        readonly private string m_description = a.cz.늍();

        /// </highElements>

        /// <highElements status="accept">
        /// <item name="Konstruktor informace o normě">
        ///   <include file="Core.xml" path="WELMERIO/Normy/AetrManager/AetrNormaInfo"/>
        /// </highElements>

        // AetrNormaInfo
        public AetrNormaInfo(string name, System.DateTime version, string locCode, bool atribut, string description, AetrNormaGroup group)
        {
            m_name = name;
            m_version = version;
            m_locCode = locCode;
            m_atribut = atribut;
            m_description = description;
            m_group = group;
        }

        /// </highElements>

        public string FullName
        {
            get
            {
                // Built from LocCode and Description only, so Name and Version never take part in
                // comparison.
                return LocCode + a.cz.늰뉥() + Description;
            }
        }




public int CompareTo(object obj)
{
    // An argument that is not an AetrNormaInfo, or null, throws NullReferenceException.
    return FullName.CompareTo((obj as AetrNormaInfo).FullName);
}
    }
}
