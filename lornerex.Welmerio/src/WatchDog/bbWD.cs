using System;
using System.Collections.Generic;
using System.Windows.Forms;

using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WatchDog
{
    /// <summary>
    /// Base class of the watchdog worker unit
    /// </summary>
    public abstract class bbWD
    {
        /// <summary>
        /// Name of the table containing info about the watchdog worker unit
        /// </summary>
        public virtual string TABLENAME
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Configures step of the watchdog worker 
        /// </summary>
        /// <param name="config">configuration string, please make sure to save params with Configure function</param>
        /// <returns></returns>
        public abstract bool Configure(ref string config);

        /// <summary>
        /// Processing one object, don't forget to save previous state, use parameters of the RADEKINFOCONFIG
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="w"></param>
        /// <param name="obj"></param>
        public virtual void ProcessObject(bbDBCommander cmd, bbWD_TYPE w, object obj)
        {
        }
        /// <summary>
        /// Processing all objects, don't forget to save previous state, use parameters of the RADEKINFOCONFIG
        /// </summary>
        /// <param name="info"></param>
        public virtual void ProcessAll(bbDBAppInfo info)
        {
        }
    }

    /// <summary>
    /// Parameters saved in string accessible, i.e. it creates string with name|value|name|value...., eg.
    /// NAME|Name|DATE|29.5.2008 13:21:18|OBJECTS|2555661654|9681354868646586541
    /// </summary>
    public class bbWDParam
    {
        /// <summary>
        /// Name of the param
        /// </summary>
        public string NAME = "";
        /// <summary>
        /// Value of the param
        /// </summary>
        public string VALUE = "";
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public bbWDParam(string name, string value)
        {
            NAME = name;
            VALUE = value;
        }
    }
    /// <summary>
    /// The list of the params, used in the watchdog units
    /// </summary>
    public class bbWDParams
    {
        private System.Collections.Generic.List<bbWDParam> list = new System.Collections.Generic.List<bbWDParam>();
        /// <summary>
        /// Constructor, attribute is configuration string
        /// </summary>
        /// <param name="config">configuration string</param>
        public bbWDParams(string config)
        {
            LoadFromString(config);
        }

        /// <summary>
        /// loads the params from the string
        /// </summary>
        /// <param name="prms"></param>
        public void LoadFromString(string prms)
        {
            // Clearing first means a blank or rejected config leaves no params rather than the old
            // ones.
            list.Clear();
            if (prms.Trim() == "") return;

            // Nothing is escaped, so a '|' inside a name or value shifts the pairing when the
            // string is loaded again.
            string[] s = prms.Split(new char[] { '|' });

            if (s == null) return;
            // An odd field count drops the whole string. For example, "A|1|B" gives no params,
            // while "A|1|B|2" gives two.
            if (s.Length % 2 != 0) return;

            for (int i = 0; i < s.Length / 2; i++)
            {
                list.Add(new bbWDParam(s[i * 2], s[i * 2 + 1]));
            }
        }
        /// <summary>
        /// Create the configuration string
        /// </summary>
        /// <returns></returns>
        public string SaveToString()
        {
            // Inverse of LoadFromString: it writes "A|1|B|2" with no trailing separator, and an
            // empty list gives an empty string.
            string s = "";

            for (int i = 0; i < list.Count; i++)
            {
                s += list[i].NAME + '|' + list[i].VALUE;
                if ((i + 1) < list.Count) s += '|';
            }

            return s;
        }
        /// <summary>
        /// Find a param value with name, if not found, creates a new one into the list.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bbWDParam FindOrCreate(string name)
        {
            // Names match exactly and case-sensitively. With duplicate names, only the first is
            // ever found.
            foreach (bbWDParam file in list)
            {
                if (file.NAME == name) return file;
            }

            // A new param starts with an empty value, which GetInt, GetDate and GetDouble read as
            // defValue and GetBool reads as false.
            bbWDParam newParam = new bbWDParam(name, "");
            list.Add(newParam);

            return newParam;

        }
        /// <summary>
        /// find a param value with name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bbWDParam Find(string name)
        {
            foreach (bbWDParam file in list)
            {
                if (file.NAME == name) return file;
            }

            return null;

        }
        /// <summary>
        /// Sets the int value for the param
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetInt(string name, int value)
        {
            this.FindOrCreate(name).VALUE = value.ToString();
        }
        /// <summary>
        /// Sets the int value for the param
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetInt(string name, string value, int defValue)
        {
            try
            {
                int ahoj = Convert.ToInt32(value);
            }
            catch { }
            this.FindOrCreate(name).VALUE = value.ToString();
        }
        /// <summary>
        /// Gets the Int value for the param or return default one if the value cannot be accessed
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public int GetInt(string name, int defValue)
        {
            bbWDParam value = this.Find(name);
            if (value == null) return defValue;
            try
            {
                // Uses the current culture. Empty, non-numeric or out-of-range text returns
                // defValue.
                return Convert.ToInt32(value.VALUE);
            }
            catch
            {
                return defValue;
            }
        }
        /// <summary>
        /// Sets a date as string value
        /// </summary>
        /// <param name="name"></param>
        /// <param name="date"></param>
        public void SetDate(string name, DateTime date)
        {
            // Only whole seconds are kept; fractions of a second are lost.
            this.FindOrCreate(name).VALUE = date.ToString("dd.MM.yyyy HH:mm:ss");
        }
        /// <summary>
        /// returns a date value or default value if not accessible
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public DateTime GetDate(string name, DateTime defValue)
        {
            bbWDParam value = this.Find(name);
            if (value == null) return defValue;
            try
            {
                // Parsed with the exact day-first dotted form and culture used by SetDate, so it
                // reads back on any machine culture; unreadable text returns defValue.
                return DateTime.ParseExact(value.VALUE, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                return defValue;
            }
        }
        /// <summary>
        /// Sets a double as string value
        /// </summary>
        /// <param name="name">name of the param</param>
        /// <param name="value">value of the param</param>
        public void SetDouble(string name, double value)
        {
            // The invariant culture keeps '.' as the decimal separator, so the value reads back
            // the same under any machine culture.
            this.FindOrCreate(name).VALUE = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// returns a double value or default value if not accessible
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public double GetDouble(string name, double defValue)
        {
            bbWDParam value = this.Find(name);
            if (value == null) return defValue;
            try
            {
                return Convert.ToDouble(value.VALUE, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return defValue;
            }
        }
        /// <summary>
        /// Sets a bool as string value
        /// </summary>
        /// <param name="name">name of the param</param>
        /// <param name="value">value of the param</param>
        public void SetBool(string name, bool value)
        {
            if (value)
            {
                this.FindOrCreate(name).VALUE = "YES";
            }
            else
            {
                this.FindOrCreate(name).VALUE = "NO";
            }
        }
        /// <summary>
        /// returns a bool value or default value if not accessible
        /// </summary>
        /// <param name="name">name of the param</param>
        /// <param name="defValue">default value</param>
        /// <returns></returns>
        public bool GetBool(string name, bool defValue)
        {
            bbWDParam value = this.Find(name);
            if (value == null) return defValue;
            try
            {
                // Only the exact text "YES" gives true. "yes", an empty value or any other text
                // gives false; defValue applies only when the param is missing.
                if (value.VALUE == "YES") return true;
                return false;
            }
            catch
            {
                return defValue;
            }
        }
    }

    /// <summary>
    /// Information about a watched object: its date, identification, message and term
    /// </summary>
    public class bbDWDateObjectInfo
    {
        /// <summary>
        /// Date of the object
        /// </summary>
        public DateTime DATETIME = DateTime.MinValue;
        /// <summary>
        /// Identifikace objektu
        /// </summary>
        public string IDENTIFIKACE = "";
        /// <summary>
        /// zprava obejektu
        /// </summary>
        public string ZPRAVA = "";
        /// <summary>
        /// termin objektu
        /// </summary>
        public string TERMIN = "";
        /// <summary>
        /// ID of the object's row - allows search the object in the database
        /// </summary>
        public long ID_RADEK = 0;
    }
    /// <summary>
    /// Base class of the watch unit
    /// </summary>
    public abstract class bbWDDate : bbWD
    {
        /// <summary>
        /// Name of the table containing info about the watchdog worker unit
        /// </summary>
        public override string TABLENAME
        {
            get
            {
                return GetTABLENAME();
            }
        }

        /// <summary>
        /// Name of the table containing info about the watchdog worker unit
        /// </summary>
        public abstract string GetTABLENAME();
        /// <summary>
        /// Configures step of the watchdog worker 
        /// </summary>
        /// <param name="config">configuration string, please make sure to save params with Configure function</param>
        /// <returns></returns>
        public override bool Configure(ref string config)
        {
            // Modal dialog. Config is rewritten only on OK; a cancel returns false and leaves
            // config untouched.
            using (frmWDCFGDate frm = new frmWDCFGDate())
            {
                // Any other params in config are loaded here and saved back unchanged along with
                // the new PREDSTIH.
                bbWDParams Prms = new bbWDParams(config);

                frm.ePredstih.Text = Prms.GetInt("PREDSTIH", 7).ToString();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The typed text is stored as is. If it is not a number, GetInt later reads it
                    // as the default 7.
                    Prms.SetInt("PREDSTIH", frm.ePredstih.Text, 7);
                    config = Prms.SaveToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Fills the info about the object, returns false if the object is not to be processed
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public abstract bool FillObjectInfo(object obj, bbDWDateObjectInfo info);

        /// <summary>
        /// Processes one object and updates its watchdog message
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="w"></param>
        /// <param name="obj"></param>
        public override void ProcessObject(bbDBCommander cmd, bbWD_TYPE w, object obj)
        {
            // DATETIME starts at DateTime.MinValue, so an object whose info gets no date ends in
            // the delete branch below.
            bbDWDateObjectInfo info = new bbDWDateObjectInfo();

            // Skipped objects keep any existing message as it is.
            if (!FillObjectInfo(obj, info)) return;

            // There is at most one message per watchdog type, row and user.
            bbWD_MESSAGES Mess = bbWD_MESSAGES.Load(cmd, w.ID_WD_TYPE, info.ID_RADEK, w.ID_UZIVATEL);

            // Dates on or before this cut-off count as having no date.
            if (info.DATETIME <= new DateTime(1990, 1, 1))
            {
                // это сообщение должно быть удалено
                if (Mess != null) cmd.Delete(Mess);
                return;
            }

            if (Mess == null)
            {
                Mess = new bbWD_MESSAGES();
                Mess.CLASSNAME = w.CLASSNAME;
                Mess.ID_UZIVATEL = w.ID_UZIVATEL;
                Mess.ID_WD_TYPE = w.ID_WD_TYPE;
                Mess.RADEK_ID = info.ID_RADEK;
                Mess.ZNEPLATNENO = "NO";
                Mess.AKTIVNI = "YES";
                Mess.TERMIN = "";
                // The new message is inserted at once and then filled in by the steps below.
                cmd.Insert(Mess);
            }

            // Cleared here so that only the assignments below decide whether the Update at the end
            // runs.
            Mess.Changed = false;

            bbWDParams Conf = new bbWDParams(w.CONFIG);
            bbWDParams State = new bbWDParams(Mess.LAST_STATE);
            // Missing or unreadable state gives the cut-off value, so a due date on a later day is
            // recorded on the first run.
            DateTime StateDate = State.GetDate("NOTIFIEDDATE", new DateTime(1990, 1, 1));

            // pokud se od posledniho konani zmenilo datum, mam znovu podrobit контроль
            if (StateDate.Date != info.DATETIME.Date)
            {
                Mess.ZNEPLATNENO = "NO";

                State.SetDate("NOTIFIEDDATE", info.DATETIME.Date);
                Mess.LAST_STATE = State.SaveToString();
            }

            int predstih = Conf.GetInt("PREDSTIH", 7);
            // Example: due day 20 with PREDSTIH 7 gives day 13 at midnight. From then on,
            // including after the due date, the message is active. A missing or non-numeric
            // PREDSTIH means 7.
            DateTime datumvypocet = info.DATETIME.Date.AddDays(-predstih);

            Mess.IDENTIFIKACE = info.IDENTIFIKACE;
            Mess.ZPRAVA = info.ZPRAVA;
            Mess.TERMIN = info.TERMIN;

            if (datumvypocet < System.DateTime.Now)
            {
                // Pokud je termin v rozmezí predstiho vyzaduji znovu schvaleni v PROCESSU
                Mess.AKTIVNI = "YES";
            }
            else
            {
                // pokud neni, message se nemusi vubec zobrazovat
                Mess.AKTIVNI = "NO";
            }

            if (Mess.Changed)
            {
                cmd.Update(Mess);
            }

        }

    }

    /// <summary>
    /// Information about a watched object with a numeric value: actual and alert value, identification, message and term
    /// </summary>
    public class bbDWNumberObjectInfo
    {
        /// <summary>
        /// hodnota, na ktere to stoji
        /// </summary>
        public double ACTUAL_VALUE = 0;
        /// <summary>
        /// hodnota upozorneni
        /// </summary>
        public double ALERT_VALUE = 0;
        /// <summary>
        /// Identifikace objektu
        /// </summary>
        public string IDENTIFIKACE = "";
        /// <summary>
        /// zprava obejektu
        /// </summary>
        public string ZPRAVA = "";
        /// <summary>
        /// termin objektu
        /// </summary>
        public string TERMIN = "";
        /// <summary>
        /// ID of the object's row
        /// </summary>
        public long ID_RADEK = 0;
    }
}
