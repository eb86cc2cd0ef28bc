/*
 * Reader walks a string forward with a single cursor and returns pieces by length or up to a
 * separator. Once the cursor is past the end it returns empty text or '\0' instead of failing. The
 * other classes are plain holders of time intervals and their attributes. PrenosItem stores a
 * typed start CAS and an end CAS_DO and sorts by CAS. PrenosMessage adds minute-formatted times
 * and an icon file chosen by its zavaznost level. PrenosNahrada groups a list of PrenosUmisteni
 * intervals.
 */
using System;
using System.Collections.Generic;


namespace lornerex.Welmerio.Data
{
    /// <summary>
    /// ReadIndex only ever moves forward, by one character per read or by the separator length in
    /// ReadToSeparator; ReadNext is the one reading method that looks ahead without moving it.
    /// </summary>
    public class Reader
    {
        private int ReadIndex;
        private string Source = "";

        /// <summary>
        /// source must not be null, since EOF reads Source.Length on every call.
        /// </summary>
        public Reader(string source)
        {
            Source = source;
            ReadIndex = 0;
        }
        public bool EOF { get {  return ReadIndex >= Source.Length;  } }

        /// <summary>
        /// Returns an empty string once past the end instead of throwing.
        /// </summary>
        public string ReadCharStr() 
        {
            if (EOF) return "";
            return Source[ReadIndex++].ToString();
        }

        public char ReadChar()
        {
            // '\0' marks the end, so a caller cannot tell it apart from a real NUL character in
            // the source.
            if (EOF) return '\0';
            return Source[ReadIndex++];
        }

        /// <summary>
        /// Peeks at up to length characters from the cursor without advancing it; near the end the
        /// result is shorter, e.g. source "abc" with the cursor at 2 and length 3 gives "c".
        /// </summary>
        public string ReadNext(int length)
        {
            string tmp = "";
            for (int i = 0; i < length; i++)
            {
                if (ReadIndex + i < Source.Length)
                {
                    tmp += Source[ReadIndex + i];
                }
            }
            return tmp;
        }

        /// <summary>
        /// Returns everything before the next occurrence of separator and leaves the cursor just
        /// past it; for "ab;cd" and ";" it returns "ab" with the cursor on 'c'. With no separator
        /// ahead, the rest of the source comes back and the cursor ends at the end. An empty
        /// separator matches at once, so the call returns an empty string without moving.
        /// </summary>
        public string ReadToSeparator(string separator)
        {
            string tmp = "";
            while (!EOF)
            {
                if (ReadNext(separator.Length) == separator)
                {
                    break;
                }
                else
                {
                    tmp += ReadCharStr();
                }
            }
            // The separator is skipped only when the loop stopped on a match; at the end of input
            // there is nothing to skip.
            if (!EOF)
            {
                ReadIndex += separator.Length;
            }
            return tmp;
        }

        /// <summary>
        /// Reads up to length characters and advances past them; a zero or negative length gives an
        /// empty string, and fewer characters come back near the end of the source.
        /// </summary>
        public string Read(int length)
        {
            string tmp = "";
            while (!EOF && length > 0)
            {
                tmp += ReadCharStr();
                length--;
            }
            return tmp;
        }
    }


    /// <summary>
    /// Ordered by CAS through CompareTo, so lists of items can be sorted with the non-generic
    /// comparer.
    /// </summary>
    public class PrenosItem : IComparable
    {
        private string mTyp;
        private DateTime mCas;
        private bool mOsadka;
        private DateTime mCas_do;

        public string TYP { get { return mTyp; } set { mTyp = value; } }
        /// <summary>
        /// Setting CAS also resets CAS_DO to the same moment, so MinuteLength is 0 until CAS_DO is
        /// set afterwards; set CAS first, then CAS_DO.
        /// </summary>
        public DateTime CAS { get { return mCas; } set { mCas = value; CAS_DO = value; } }
        public bool OSADKA { get { return mOsadka; } set { mOsadka = value; } }
        /// <summary>
        /// Negative when CAS_DO is earlier than CAS.
        /// </summary>
        public double MinuteLength { get { return (CAS_DO - CAS).TotalMinutes; } }
        public DateTime CAS_DO { get { return mCas_do; } set { mCas_do = value; } }


        /// <summary>
        /// typ is stored as the three-letter text from TypeText, so an unknown letter makes
        /// construction throw.
        /// </summary>
        public PrenosItem(char typ, DateTime cas, bool osadka)
        {
            mTyp = TypeText(typ);
            mCas = cas;
            mOsadka = osadka;
        }

        /// <summary>
        /// Maps each of the seven accepted upper-case letters to its text; any other char,
        /// including the lower-case form of an accepted one, throws an Exception that names it.
        /// </summary>
        private string TypeText(char typ)
        {
            switch (typ)
            {
                case 'J':
                    return "JIN";
                case 'P':
                    return "PRE";
                case 'R':
                    return "ROB";
                case 'S':
                    return "STR";
                case 'V':
                    return "VOZ";
                case 'D':
                    return "DOV";
                case 'B':
                    return "ZTA";
                     default:
                    throw new Exception("Neznámý typ '" + typ + "'");

            }
        }

        /// <summary>
        /// obj must be a PrenosItem: for any other object or null the cast yields null and reading
        /// CAS throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CAS.CompareTo((obj as PrenosItem).CAS);
        }
    }


    public class PrenosMessage
    {
        private DateTime mCAS_OD;
        private DateTime mCAS_DO;
        private string mMessage;

        public string NORMA { get; set; } = "";
        public string NORMA_DESC { get; set; } = "";
        public string GROUP_DESC { get; set; } = "";

        /// <summary>
        /// Public field read by ZAVAZNOST_IMG_SRC to choose the icon.
        /// </summary>
        public PrenosResult.PrenosMessageZavaznost zavaznost;

        public PrenosMessage(string norma, string normaDesc, string groupDesc, DateTime cas_od, DateTime cas_do, string message, PrenosResult.PrenosMessageZavaznost zavaznost)
        {
            NORMA = norma;
            NORMA_DESC = normaDesc;
            GROUP_DESC = groupDesc;

            mCAS_OD = cas_od;
            mCAS_DO = cas_do;
            mMessage = message;
            this.zavaznost = zavaznost;
        }


        public DateTime CAS_OD { get { return mCAS_OD; } set { mCAS_OD = value; } }
        /// <summary>
        /// Minute precision on a 24-hour clock; seconds are dropped from the text but kept in
        /// CAS_OD, and CAS_DO_FMT formats the same way.
        /// </summary>
        public string CAS_OD_FMT { get { return CAS_OD.ToString("yyyy-MM-dd HH:mm"); } }
        public DateTime CAS_DO { get { return mCAS_DO; } set { mCAS_DO = value; } }
        public string CAS_DO_FMT { get { return CAS_DO.ToString("yyyy-MM-dd HH:mm"); } }
        /// <summary>
        /// The three named levels map to the blue, yellow and red icon files; any other value falls
        /// through to the green one.
        /// </summary>
        public string ZAVAZNOST_IMG_SRC 
        { 
            get
            {
                if (zavaznost == PrenosResult.PrenosMessageZavaznost.Mirne)
                {
                    return "icon_warning_blue.png";
                }else if (zavaznost == PrenosResult.PrenosMessageZavaznost.Zavazne)
                {
                    return "icon_warning_yellow.png";
                }else if (zavaznost == PrenosResult.PrenosMessageZavaznost.VelmiZavazne)
                {
                    return "icon_warning_red.png";
                }else
                {
                    return "icon_warning_green.png";
                }

            }
        }
        public string MESSAGE { get { return mMessage; } set { mMessage = value; } }
    }

    public class PrenosBePrestavka
    {
        private DateTime mCAS_OD;
        private DateTime mCAS_DO;
        
        
        public PrenosBePrestavka(DateTime cas_od, DateTime cas_do)
        {
            mCAS_OD = cas_od;
            mCAS_DO = cas_do;
        }

        public DateTime CAS_OD { get { return mCAS_OD; } set { mCAS_OD = value; } }
        public DateTime CAS_DO { get { return mCAS_DO; } set { mCAS_DO = value; } }
    }

    public class PrenosTod
    {
        private DateTime mCAS_OD;
        private DateTime mCAS_DO;
        private bool mWeekTod;
        
        
        public PrenosTod(DateTime cas_od, DateTime cas_do, bool weekTod)
        {
            mCAS_OD = cas_od;
            mCAS_DO = cas_do;
            mWeekTod = weekTod;
        }

        public DateTime CAS_OD { get { return mCAS_OD; } set { mCAS_OD = value; } }
        public DateTime CAS_DO { get { return mCAS_DO; } set { mCAS_DO = value; } }
        public bool WEEKTOD { get { return mWeekTod; } set { mWeekTod = value; } }
    }

    public class PrenosUmisteni
    {
        private DateTime mCAS_OD;
        private DateTime mCAS_DO;
        
        
        public PrenosUmisteni(DateTime cas_od, DateTime cas_do)
        {
            mCAS_OD = cas_od;
            mCAS_DO = cas_do;
        }

        public DateTime CAS_OD { get { return mCAS_OD; } set { mCAS_OD = value; } }
        public DateTime CAS_DO { get { return mCAS_DO; } set { mCAS_DO = value; } }
    }

    public class PrenosNahrada
    {
        /// <summary>
        /// Starts empty and the constructor does not fill it, so callers add PrenosUmisteni entries
        /// or replace the list through Umistenis.
        /// </summary>
        private List<PrenosUmisteni> mUmisteni = new List<PrenosUmisteni>();
        private DateTime mCAS;
        private DateTime mCAS_DO;
        private bool mNahrazenoVse;

        public PrenosNahrada(DateTime cas, DateTime cas_do, bool nahrazenoVse)
        {
            mCAS = cas;
            mCAS_DO = cas_do;
            mNahrazenoVse = nahrazenoVse;
        }

        public List<PrenosUmisteni> Umistenis { get { return mUmisteni; } set { mUmisteni = value; } }
        public DateTime CAS { get { return mCAS; } set { mCAS = value; } }
        public DateTime CAS_DO { get { return mCAS_DO; } set { mCAS_DO = value; } }
        public bool NahrazenoVse { get { return mNahrazenoVse; } set { mNahrazenoVse = value; } }
    }
}
