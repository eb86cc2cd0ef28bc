/*
 * Wraps one AetrMessage together with a driver name and driver ID, so that a driver's messages can
 * be used as rows. All the read-only properties pass straight through to the wrapped message on
 * each read. The one exception is OtaznikIMG, which works out a marker image from the message
 * note.
 */
namespace lornerex.Welmerio.Design.DataIV
{
    using System;
    using System.Drawing;
    using lornerex.Welmerio.AetrIII.Core;
    using lornerex.Welmerio.Design;

    /// <summary>
    /// Redukovana verze AetrMessage, ktera se pouziva pro Ridice, vypisy a statistiky
    /// </summary>
    public class DataIVMsgInfo
    {
        /// <summary>
        /// Public and can be replaced after construction. Every pass-through property reads it
        /// again on each get, so a null Message makes those getters throw NullReferenceException.
        /// </summary>
        public AetrMessage Message;
        public long ID_RIDICI;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="ridic">nazev ridice</param>
        /// <param name="ID_RIDICI">ID ridice</param>
        public DataIVMsgInfo(string ridic, long ID_RIDICI, AetrMessage msg)
        {
            this.Ridic = ridic;
            this.ID_RIDICI = ID_RIDICI;
            Message = msg;
        }

        public string Zakon
        {
            get
            {
                return Message.Zakon;
            }
        }

        public DateTime CAS_OD
        {
            get
            {
                return Message.CAS_OD;
            }
        }

        public DateTime CAS_DO
        {
            get
            {
                return Message.CAS_DO;
            }
        }

        public Image PrintableIMG
        {
            get
            {
                return Message.PrintableIMG;
            }
        }

        public Image TypIMG
        {
            get
            {
                return Message.TypeIMG;
            }
        }

        public Image OtaznikIMG
        {
            get
            {
                // Only checks whether Poznamka is null, not what it contains. An empty note still
                // returns the fajfka image, and null returns no image.
                if (Message.Poznamka != null)
                {
                    return DataIVNormyIMG.fajfka;
                }
                return null;
            }
        }

        public string Norma
        {
            get
            {
                return Message.ZakonClanekOdstavec;
            }
        }

        public Image ZavaznostIMG
        {
            get
            {
                return Message.ZavaznostIMG;
            }
        }

        public string Popis
        {
            get
            {
                return Message.TextPoznamka;
            }
        }

        public string Procent
        {
            get
            {
                return Message.Procent_STR;
            }
        }

        /// <summary>
        /// The static field initialisers load both images once, before the type is first used, and
        /// every instance shares them.
        /// </summary>
        public static Image imgPrint = DataIVNormyIMG.icon_tisk;
        public static Image imgNoPrint = DataIVNormyIMG.icon_tisk_storno;

        /// <summary>
        /// The "" default does not stay: the constructor always overwrites it with the ridic
        /// argument, which may be null.
        /// </summary>
        private string _ridic = "";
        public string Ridic
        {
            get
            {
                return _ridic;
            }
            set
            {
                _ridic = value;
            }
        }
    }
}
