/*
 * Stores named parameter values for a row of KONTROLAVOZIDLA, one database row per pair of parent
 * ID_KONTROLAVOZIDLA and KOD, with the value kept in one of four typed columns: number, text, date
 * or byte blob. Load and LoadByKod query rows through bbDBCommander. The typed Set methods build a
 * fresh object carrying one value and pass it to SetParam, which updates the matching row or
 * inserts a new one. The typed Get methods share LoadByKod and fall back to the caller's nullValue
 * when no row matches. Text in the blob column is encoded as UTF-16 by SetBlobText and decoded the
 * same way by GetBlobText.
 */
using System;
using System.ComponentModel;
using System.Data;
using lornerex.Libs.DataModel;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("KONTROLAVOZIDLA_PAR")]
    public class bbKONTROLAVOZIDLA_PAR : bbTABLE_BASE, IbbDBIIImportable
    {
        long _ID_KONTROLAVOZIDLA_PAR;
        long _ID_KONTROLAVOZIDLA;
        string _KOD = string.Empty;
        double _HOD_CISLO;
        string _HOD_ZNAKY = string.Empty;
        /// <summary>
        /// _HOD_BLOB starts null, unlike the string fields, which start empty; SetParam's error
        /// report and GetBlobText both test for that null.
        /// </summary>
        byte[] _HOD_BLOB;
        /// <summary>
        /// _HOD_DATUM starts at DateTime.MinValue, so a parameter built by SetDouble, SetString or
        /// SetBlobText carries that date into SetParam.
        /// </summary>
        DateTime _HOD_DATUM = DateTime.MinValue;
        /// <summary>
        /// Looks for a row with the same KOD and ID_KONTROLAVOZIDLA without reading blobs or joins,
        /// and returns whatever SelectFirst gives for that pair, typed as object; this is the same
        /// KOD and parent pair that LoadByKod matches on.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams arg = new bbDBSelectParams(readBlobs: false, autoJoins: false);
            arg.Condition.AndEquals(Objects_FIELDS.KONTROLAVOZIDLA_PAR.KOD, KOD);
            arg.Condition.AndEqualsRef(Objects_FIELDS.KONTROLAVOZIDLA_PAR.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            return cmd.SelectFirst<bbKONTROLAVOZIDLA_PAR>(arg);
        }

        [bbDBFieldIdentity]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_KONTROLAVOZIDLA_PAR
        {
            get
            {
                return _ID_KONTROLAVOZIDLA_PAR;
            }
            set
            {
                _ID_KONTROLAVOZIDLA_PAR = value;
            }
        }

        /// <summary>
        /// Links each parameter to its parent row; every lookup in this class filters on this
        /// column with AndEqualsRef.
        /// </summary>
        [bbDBFieldReference("KONTROLAVOZIDLA", "", "ID_KONTROLAVOZIDLA", "FK_KVP_KV", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_KONTROLAVOZIDLA
        {
            get
            {
                return _ID_KONTROLAVOZIDLA;
            }
            set
            {
                _ID_KONTROLAVOZIDLA = value;
            }
        }

        [bbDBFieldValue(1024, bbDBStringType.STRING_ASCII, true)]
        [bbDMValueSizeAttibute(1024)]
        [Category("Main")]
        public string KOD
        {
            get
            {
                return _KOD;
            }
            set
            {
                _KOD = value;
            }
        }

        [bbDBFieldValue(true)]
        [Category("Main")]
        public double HOD_CISLO
        {
            get
            {
                return _HOD_CISLO;
            }
            set
            {
                _HOD_CISLO = value;
            }
        }

        [bbDBFieldValue(1024, bbDBStringType.STRING_ASCII, true)]
        [bbDMValueSizeAttibute(1024)]
        [Category("Main")]
        public string HOD_ZNAKY
        {
            get
            {
                return _HOD_ZNAKY;
            }
            set
            {
                _HOD_ZNAKY = value;
            }
        }

        [bbDBFieldValue(true)]
        [Category("Main")]
        public byte[]? HOD_BLOB
        {
            get
            {
                return _HOD_BLOB;
            }
            set
            {
                _HOD_BLOB = value;
            }
        }

        [bbDBFieldValue(true)]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [Category("Main")]
        public DateTime HOD_DATUM
        {
            get
            {
                return _HOD_DATUM;
            }
            set
            {
                _HOD_DATUM = value;
            }
        }

        /// <summary>
        /// Returns every parameter of one parent, reading blobs so HOD_BLOB is filled;
        /// bbKONTROLAVOZIDLA_PARS fills its list from this.
        /// </summary>
        public static bbKONTROLAVOZIDLA_PAR[] Load(bbDBCommander cmd, long ID_KONTROLAVOZIDLA)
        {
            bbDBSelectParams bbDBSelectParams = new bbDBSelectParams(readBlobs: true, autoJoins: true);
            bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLAVOZIDLA_PAR.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            return cmd.Select<bbKONTROLAVOZIDLA_PAR>(bbDBSelectParams);
        }

        /// <summary>
        /// Fetches the first row matching both parent and KOD; SetParam and each Get method rely on
        /// it and treat a null result as a missing parameter.
        /// </summary>
        public static bbKONTROLAVOZIDLA_PAR LoadByKod(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod)
        {
            bbDBSelectParams bbDBSelectParams = new bbDBSelectParams(readBlobs: true, autoJoins: true);
            bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLAVOZIDLA_PAR.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLAVOZIDLA_PAR.KOD, kod);
            return cmd.SelectFirst<bbKONTROLAVOZIDLA_PAR>(bbDBSelectParams);
        }

        /// <summary>
        /// Upsert by parent ID and KOD. When a row exists, all four value columns are copied from
        /// param, so a value not set in param overwrites the stored one: for example, SetDouble on
        /// a row holding HOD_ZNAKY "abc" writes HOD_ZNAKY back as an empty string and HOD_BLOB as
        /// null.
        /// </summary>
        public static void SetParam(bbDBCommander cmd, bbKONTROLAVOZIDLA_PAR param)
        {
            try
            {
                bbKONTROLAVOZIDLA_PAR bbKONTROLAVOZIDLA_PAR = LoadByKod(cmd, param.ID_KONTROLAVOZIDLA, param.KOD);
                if (bbKONTROLAVOZIDLA_PAR != null)
                {
                    bbKONTROLAVOZIDLA_PAR.HOD_CISLO = param.HOD_CISLO;
                    bbKONTROLAVOZIDLA_PAR.HOD_DATUM = param.HOD_DATUM;
                    bbKONTROLAVOZIDLA_PAR.HOD_ZNAKY = param.HOD_ZNAKY;
                    bbKONTROLAVOZIDLA_PAR.HOD_BLOB = param.HOD_BLOB;
                    // blobs is passed so HOD_BLOB is written together with the other value
                    // fields.
                    cmd.Update(bbKONTROLAVOZIDLA_PAR, blobs: true);
                }
                else
                {
                    // No row matched, so param itself is inserted, with its unset value columns at
                    // their field defaults.
                    cmd.Insert(param);
                }
            }
            catch
            {
                // Any failure in the lookup, update or insert lands here. A text listing KOD, the
                // number, the date, the length and content of the text, and the blob length is
                // built for a message box, then throw rethrows the original exception so callers
                // still see it.
                string text = "KOD" + param.KOD + "\r\n" + Environment.NewLine;
                text = text + "HOD_CISLO" + param.HOD_CISLO.ToString() + "\r\n" + Environment.NewLine;
                text = text + "HOD_DATUM" + param.HOD_DATUM.ToString() + "\r\n" + Environment.NewLine;
                // HOD_ZNAKY can be null when a caller assigned null, so its length is read only
                // after this check.
                if (param.HOD_ZNAKY != null)
                {
                    text = text + "Len(HOD_ZNAKY)" + param.HOD_ZNAKY.Length + "\r\n" + "HOD_ZNAKY = " + param.HOD_ZNAKY + "\r\n" + Environment.NewLine;
                }
                else
                {
                    text += "HOD_ZNAKY = null \r\n" + Environment.NewLine;
                }

                // HOD_BLOB is null for parameters built by SetDouble, SetString and SetDateTime.
                if (param.HOD_BLOB != null)
                {
                    text = text + "Len(HOD_BLOB)" + param.HOD_BLOB.Length + "\r\n" + Environment.NewLine;
                }
                else
                {
                    text += "HOD_BLOB = null" + Environment.NewLine;
                }

                System.Windows.Forms.MessageBox.Show("Nepodařilo se uložit paramerty:\n" + text);
                throw;
            }
        }

        /// <summary>
        /// Each typed setter fills only its own value column; through SetParam, the other three
        /// columns of an existing row are reset to 0, an empty string, null or DateTime.MinValue.
        /// </summary>
        public static void SetDouble(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, double value)
        {
            bbKONTROLAVOZIDLA_PAR param = new bbKONTROLAVOZIDLA_PAR
            {
                ID_KONTROLAVOZIDLA = ID_KONTROLAVOZIDLA,
                KOD = kod,
                HOD_CISLO = value
            };
            SetParam(cmd, param);
        }

        public static void SetString(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, string value)
        {
            bbKONTROLAVOZIDLA_PAR param = new bbKONTROLAVOZIDLA_PAR
            {
                ID_KONTROLAVOZIDLA = ID_KONTROLAVOZIDLA,
                KOD = kod,
                HOD_ZNAKY = value
            };
            SetParam(cmd, param);
        }

        public static void SetDateTime(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, DateTime value)
        {
            bbKONTROLAVOZIDLA_PAR param = new bbKONTROLAVOZIDLA_PAR
            {
                ID_KONTROLAVOZIDLA = ID_KONTROLAVOZIDLA,
                KOD = kod,
                HOD_DATUM = value
            };
            SetParam(cmd, param);
        }

        /// <summary>
        /// Encoding.Unicode is UTF-16, so "AB" becomes 4 bytes; GetBytes throws on a null text
        /// before SetParam is reached.
        /// </summary>
        public static void SetBlobText(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, string text)
        {
            bbKONTROLAVOZIDLA_PAR param = new bbKONTROLAVOZIDLA_PAR
            {
                ID_KONTROLAVOZIDLA = ID_KONTROLAVOZIDLA,
                KOD = kod,
                HOD_BLOB = System.Text.Encoding.Unicode.GetBytes(text)
            };
            SetParam(cmd, param);
        }

        /// <summary>
        /// Each Get method returns nullValue only when no row exists. An existing row returns its
        /// stored column even if that column was never set, so GetDouble on a row written by
        /// SetString gives 0.
        /// </summary>
        public static double GetDouble(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, double nullValue)
        {
            bbKONTROLAVOZIDLA_PAR bbKONTROLAVOZIDLA_PAR = LoadByKod(cmd, ID_KONTROLAVOZIDLA, kod);
            if (bbKONTROLAVOZIDLA_PAR == null)
            {
                return nullValue;
            }

            return bbKONTROLAVOZIDLA_PAR.HOD_CISLO;
        }

        public static string GetString(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, string nullValue)
        {
            bbKONTROLAVOZIDLA_PAR bbKONTROLAVOZIDLA_PAR = LoadByKod(cmd, ID_KONTROLAVOZIDLA, kod);
            if (bbKONTROLAVOZIDLA_PAR == null)
            {
                return nullValue;
            }

            return bbKONTROLAVOZIDLA_PAR.HOD_ZNAKY;
        }

        public static DateTime GetDateTime(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, DateTime nullValue)
        {
            bbKONTROLAVOZIDLA_PAR bbKONTROLAVOZIDLA_PAR = LoadByKod(cmd, ID_KONTROLAVOZIDLA, kod);
            if (bbKONTROLAVOZIDLA_PAR == null)
            {
                return nullValue;
            }

            return bbKONTROLAVOZIDLA_PAR.HOD_DATUM;
        }

        /// <summary>
        /// Falls back to nullValue both when the row is missing and when its blob is null.
        /// </summary>
        public static string GetBlobText(bbDBCommander cmd, long ID_KONTROLAVOZIDLA, string kod, string nullValue)
        {
            bbKONTROLAVOZIDLA_PAR bbKONTROLAVOZIDLA_PAR = LoadByKod(cmd, ID_KONTROLAVOZIDLA, kod);
            if (bbKONTROLAVOZIDLA_PAR == null)
            {
                return nullValue;
            }

            return bbKONTROLAVOZIDLA_PAR.HOD_BLOB == null ? nullValue : System.Text.Encoding.Unicode.GetString(bbKONTROLAVOZIDLA_PAR.HOD_BLOB);
        }
    }
}
