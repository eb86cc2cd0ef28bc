/*
 * Maps a KONTROLA_ARCHIV row: a stored export file in FILE_DATA tied to a KONTROLA row and to
 * KONTROLARIDICI and KONTROLAVOZIDLA rows, identified by report ID, context ID, file extension and
 * timestamp CAS. Write is the entry point for saving an export: it reuses a matching row whose CAS
 * lies within the last hour and otherwise inserts a new one. Load, Find and Write select with
 * readBlobs false, and LoadBytes fetches file contents separately. The extension property
 * normalises its value to upper case with a PDF fallback, and MakeFileName and TYPE_IMG turn a row
 * into a file name and an icon.
 */
using System;
using System.ComponentModel;
using System.Data;
using lornerex.App;
using lornerex.Libs.DataModel;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("KONTROLA_ARCHIV")]
    [bbDBUpperExport]
    public class bbKONTROLA_ARCHIV : bbTABLE_BASE, IbbDBIIImportable
    {
        long _ID_KONTROLA_ARCHIV;
        long _ID_KONTROLA;
        long _ID_KONTROLARIDICI;
        long _ID_KONTROLAVOZIDLA;
        /// <summary>
        /// _EXPORT_TYPE_EXT starts as XLS_EXTENSION without passing through the setter, so a new
        /// object reports XLS until the property is set, while an empty value set later maps to
        /// PDF.
        /// </summary>
        string _EXPORT_TYPE_EXT = Objects_TEXTS.XLS_EXTENSION;
        string _REP_ID = string.Empty;
        string _KONTEXT_ID = string.Empty;
        DateTime _CAS = DateTime.MinValue;
        string _REP_NAME = string.Empty;
        string _KONTEXT_NAME = string.Empty;
        string _KONTROLA_INFO = Objects_TEXTS.EMPTY;
        byte[]? _FILE_DATA;

        /// <summary>
        /// Matches on all three parent IDs, CAS, extension, REP_ID and KONTEXT_ID without blobs or
        /// joins; unlike Write, it requires an exact CAS rather than a one-hour window.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams arg = new bbDBSelectParams(readBlobs: false, autoJoins: false);
            arg.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLA, ID_KONTROLA);
            arg.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLARIDICI, ID_KONTROLARIDICI);
            arg.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            arg.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.CAS, CAS);
            arg.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.EXPORT_TYPE_EXT, EXPORT_TYPE_EXT);
            arg.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.REP_ID, REP_ID);
            arg.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.KONTEXT_ID, KONTEXT_ID);
            return cmd.SelectFirst<bbKONTROLA_ARCHIV>(arg);
        }

        [bbDBFieldIdentity]
        public long ID_KONTROLA_ARCHIV
        {
            get
            {
                return _ID_KONTROLA_ARCHIV;
            }
            set
            {
                _ID_KONTROLA_ARCHIV = value;
            }
        }

        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_KARCHIV_KONTROLA", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        public long ID_KONTROLA
        {
            get
            {
                return _ID_KONTROLA;
            }
            set
            {
                _ID_KONTROLA = value;
            }
        }

        [bbDBFieldReference("KONTROLARIDICI", "", "ID_KONTROLARIDICI", "FK_KARCHIV_KRIDICI", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_KONTROLARIDICI
        {
            get
            {
                return _ID_KONTROLARIDICI;
            }
            set
            {
                _ID_KONTROLARIDICI = value;
            }
        }

        [bbDBFieldReference("KONTROLAVOZIDLA", "", "ID_KONTROLAVOZIDLA", "FK_KARCHIV_KVOZIDLA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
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

        [bbDBFieldValue(16, bbDBStringType.STRING_ASCII, true)]
        public string EXPORT_TYPE_EXT
        {
            // Reads never return null or Objects_TEXTS.EMPTY; either is reported as PDF_EXTENSION.
            get
            {
                if (_EXPORT_TYPE_EXT == null || _EXPORT_TYPE_EXT == Objects_TEXTS.EMPTY)
                {
                    return Objects_TEXTS.PDF_EXTENSION;
                }

                return _EXPORT_TYPE_EXT;
            }
            set
            {
                // Non-empty values are stored upper-cased, so "xml" becomes "XML"; Find and Write
                // upper-case their extension argument too, so their conditions compare like with
                // like.
                if (value != null && value != Objects_TEXTS.EMPTY)
                {
                    _EXPORT_TYPE_EXT = value.ToUpperInvariant();
                }
                else
                {
                    _EXPORT_TYPE_EXT = Objects_TEXTS.PDF_EXTENSION;
                }
            }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, false)]
        [bbDMCaptionAttribute("Identifikator reportu")]
        public string REP_ID
        {
            get
            {
                return _REP_ID;
            }
            set
            {
                _REP_ID = value;
            }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, false)]
        [bbDMCaptionAttribute("identifikator objectu")]
        public string KONTEXT_ID
        {
            get
            {
                return _KONTEXT_ID;
            }
            set
            {
                _KONTEXT_ID = value;
            }
        }

        [bbDBFieldValue(true)]
        [bbDMCaptionAttribute("Čas tisku")]
        [bbDMMeasureValueAttribute("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime CAS
        {
            get
            {
                return _CAS;
            }
            set
            {
                _CAS = value;
            }
        }

        [bbDBFieldValue(200, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Tisk")]
        [bbDMMeasureValue("Tohle je velice dlouhy nazev reportu vcetne jmena")]
        [bbDMValueSizeAttibute(200)]
        [bbDMEnableNull(false)]
        public string REP_NAME
        {
            get
            {
                return _REP_NAME;
            }
            set
            {
                _REP_NAME = value;
            }
        }

        [bbDBFieldValue(200, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Popis")]
        [bbDMMeasureValue("Hodnedlouheprijmeni")]
        [bbDMValueSizeAttibute(200)]
        [bbDMEnableNull(false)]
        public string KONTEXT_NAME
        {
            get
            {
                return _KONTEXT_NAME;
            }
            set
            {
                _KONTEXT_NAME = value;
            }
        }

        /// <summary>
        /// Load, Find and Write's lookup pass readBlobs: false; LoadBytes reads this column on its
        /// own through ReadBlob.
        /// </summary>
        [bbDBFieldValue(true)]
        public byte[]? FILE_DATA
        {
            get
            {
                return _FILE_DATA;
            }
            set
            {
                _FILE_DATA = value;
            }
        }

        /// <summary>
        /// Declared as a joined field taking INFO from the KONTROLA table; Load, Find and Write
        /// select with autoJoins: true, and AllreadyExists selects with false.
        /// </summary>
        [bbDBJoinedField("KONTROLA", "INFO")]
        [bbDMCaption("Kontrola")]
        [bbDMMeasureValue("Tohle je hodne dlouhy nazev kontroly")]
        public string KONTROLA_INFO
        {
            get
            {
                return _KONTROLA_INFO;
            }
            set
            {
                _KONTROLA_INFO = value;
            }
        }

        /// <summary>
        /// Picks an icon from EXPORT_TYPE_EXT: the XLS and XML extensions get their own images, and
        /// every other value, PDF included, gets the PDF image.
        /// </summary>
        public System.Drawing.Bitmap TYPE_IMG
        {
            get
            {
                if (EXPORT_TYPE_EXT == Objects_TEXTS.XLS_EXTENSION)
                {
                    return bbKONTROLA_ARCHIV_IMG.ImgXls;
                }

                if (EXPORT_TYPE_EXT == Objects_TEXTS.XML_EXTENSION)
                {
                    return bbKONTROLA_ARCHIV_IMG.ImgXml;
                }

                return bbKONTROLA_ARCHIV_IMG.ImgPdf;
            }
        }

        /// <summary>
        /// Builds REP_NAME, then " - " and KONTEXT_NAME when that is non-empty, then a dot and the
        /// extension, and passes the result to bbString.GetSafeFilename. With REP_NAME "Report",
        /// KONTEXT_NAME "A1" and extension "PDF", it passes "Report - A1.PDF".
        /// </summary>
        public string MakeFileName()
        {
            string arg = REP_NAME;
            if (KONTEXT_NAME != null && KONTEXT_NAME != Objects_TEXTS.EMPTY)
            {
                arg = arg + " - " + KONTEXT_NAME;
            }

            return bbString.GetSafeFilename($"{arg}.{EXPORT_TYPE_EXT}");
        }

        /// <summary>
        /// The return type is nullable, so callers must handle a missing row.
        /// </summary>
        public static bbKONTROLA_ARCHIV? LoadByID(bbDBCommander cmd, long ID_KONTROLA_ARCHIV)
        {
            return cmd.SelectFirst<bbKONTROLA_ARCHIV>(ID_KONTROLA_ARCHIV, true, true);
        }

        /// <summary>
        /// A zero ID adds no condition, so passing 0 for all three returns every archive row, and
        /// (5, 0, 0) lists all rows of KONTROLA 5 whatever their KONTROLARIDICI and KONTROLAVOZIDLA
        /// values. Results are sorted by CAS, and FILE_DATA is not requested.
        /// </summary>
        public static bbKONTROLA_ARCHIV[] Load(bbDBCommander cmd, long ID_KONTROLA, long ID_KONTROLARIDICI, long ID_KONTROLAVOZIDLA)
        {
            bbDBSelectParams bbDBSelectParams = new bbDBSelectParams(readBlobs: false, autoJoins: true);
            if (ID_KONTROLA != 0L)
            {
                bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLA, ID_KONTROLA);
            }

            if (ID_KONTROLARIDICI != 0L)
            {
                bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLARIDICI, ID_KONTROLARIDICI);
            }

            if (ID_KONTROLAVOZIDLA != 0L)
            {
                bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            }

            bbDBSelectParams.Order.Add(new bbDBSQLOrderItem(Objects_FIELDS.KONTROLA_ARCHIV.CAS, false, true));
            return cmd.Select<bbKONTROLA_ARCHIV>(bbDBSelectParams);
        }

        /// <summary>
        /// Fetches FILE_DATA for this row through ReadBlob, for rows that were selected without
        /// blobs.
        /// </summary>
        public byte[] LoadBytes(bbDBCommander cmd)
        {
            return cmd.ReadBlob(this, Objects_FIELDS.KONTROLA_ARCHIV.FILE_DATA);
        }

        /// <summary>
        /// Matches KONTROLA, extension, REP_ID and KONTEXT_ID only, ignoring the KONTROLARIDICI and
        /// KONTROLAVOZIDLA references and the age of CAS, and returns the first row in CAS order.
        /// </summary>
        public static bbKONTROLA_ARCHIV? Find(bbDBCommander cmd, long ID_KONTROLA, string EXPORT_TYPE_EXT, string REP_ID, string KONTEXT_ID)
        {
            bbDBSelectParams bbDBSelectParams = new bbDBSelectParams(readBlobs: false, autoJoins: true);
            bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLA, ID_KONTROLA);
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.EXPORT_TYPE_EXT, EXPORT_TYPE_EXT.ToUpperInvariant());
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.REP_ID, REP_ID);
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.KONTEXT_ID, KONTEXT_ID);
            bbDBSelectParams.Order.Add(new bbDBSQLOrderItem(Objects_FIELDS.KONTROLA_ARCHIV.CAS, false, true));
            return cmd.SelectFirst<bbKONTROLA_ARCHIV>(bbDBSelectParams);
        }

        /// <summary>
        /// Saves an export with a sliding one-hour reuse window: a row with the same three IDs,
        /// extension, REP_ID and KONTEXT_ID and a CAS later than UtcNow minus one hour is
        /// overwritten; otherwise a new row is inserted. An update also resets CAS, so exports at
        /// 10:00 and 10:40 UTC share one row, and one at 11:30 still updates it (11:30 minus 1 h is
        /// 10:30, before CAS 10:40). With no export after 10:40, an export at 11:50 inserts a new
        /// row.
        /// </summary>
        public static void Write(bbDBCommander cmd, long ID_KONTROLA, long ID_KONTROLARIDICI, long ID_KONTROLAVOZIDLA, string TYPE_EXTENSION, string REP_ID, string REP_NAME, string KONTEXT_ID, string KONTEXT_NAME, byte[] FILE_DATA)
        {
            bbDBSelectParams bbDBSelectParams = new bbDBSelectParams(readBlobs: false, autoJoins: true);
            bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLA, ID_KONTROLA);
            bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLARIDICI, ID_KONTROLARIDICI);
            bbDBSelectParams.Condition.AndEqualsRef(Objects_FIELDS.KONTROLA_ARCHIV.ID_KONTROLAVOZIDLA, ID_KONTROLAVOZIDLA);
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.EXPORT_TYPE_EXT, TYPE_EXTENSION.ToUpperInvariant());
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.REP_ID, REP_ID);
            bbDBSelectParams.Condition.AndEquals(Objects_FIELDS.KONTROLA_ARCHIV.KONTEXT_ID, KONTEXT_ID);
            // CAS is compared against UTC time, matching the DateTime.UtcNow values this method
            // stores.
            bbDBSelectParams.Condition.AndGreater(Objects_FIELDS.KONTROLA_ARCHIV.CAS, DateTime.UtcNow.AddHours(-1.0));
            bbDBSelectParams.Order.Add(new bbDBSQLOrderItem(Objects_FIELDS.KONTROLA_ARCHIV.CAS, false, true));
            bbKONTROLA_ARCHIV bbKONTROLA_ARCHIV = cmd.SelectFirst<bbKONTROLA_ARCHIV>(bbDBSelectParams);
            if (bbKONTROLA_ARCHIV == null)
            {
                bbKONTROLA_ARCHIV = new bbKONTROLA_ARCHIV
                {
                    CAS = DateTime.UtcNow,
                    ID_KONTROLA = ID_KONTROLA,
                    ID_KONTROLARIDICI = ID_KONTROLARIDICI,
                    ID_KONTROLAVOZIDLA = ID_KONTROLAVOZIDLA,
                    EXPORT_TYPE_EXT = TYPE_EXTENSION,
                    REP_ID = REP_ID,
                    REP_NAME = REP_NAME,
                    KONTEXT_ID = KONTEXT_ID,
                    KONTEXT_NAME = KONTEXT_NAME,
                    FILE_DATA = FILE_DATA
                };
                cmd.Insert(bbKONTROLA_ARCHIV);
                return;
            }

            // Only CAS, the two names and the file are refreshed, since the IDs, extension, REP_ID
            // and KONTEXT_ID already match the lookup; blobs: true makes the update write the new
            // FILE_DATA.
            bbKONTROLA_ARCHIV.CAS = DateTime.UtcNow;
            bbKONTROLA_ARCHIV.REP_NAME = REP_NAME;
            bbKONTROLA_ARCHIV.KONTEXT_NAME = KONTEXT_NAME;
            bbKONTROLA_ARCHIV.FILE_DATA = FILE_DATA;
            cmd.Update(bbKONTROLA_ARCHIV, blobs: true);
        }
    }
}
