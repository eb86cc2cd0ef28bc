/*
 * Gathers helpers around the bbDKEYDATA type. bbDKEYDATA_LNG wraps its type and rating codes in
 * bbL labels. bbDkeyDataSaveInfo carries what is needed to save one uploaded data file, and
 * bbDMDKeyDataTypCombo offers two of the type codes as combo choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Utils;
using lornerex.Libs.DataModel;
using lornerex.Calc;
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Objects
{
    public static class bbDKEYDATA_LNG
    {
        /// <summary>
        /// Like bbDESTINACE_LNG, every label pairs a bbDKEYDATA code with String.Empty.
        /// </summary>
        public static lornerex.App.bbL strTypCard = new lornerex.App.bbL(bbDKEYDATA.TYP_KARTA, String.Empty);
        public static lornerex.App.bbL strTypDownLoadKey = new lornerex.App.bbL(bbDKEYDATA.TYP_STAZENI, String.Empty);
        public static lornerex.App.bbL strNekontrolovano = new lornerex.App.bbL(bbDKEYDATA.CALCULATE_RATING_NEKONTROLOVANO, String.Empty);
        public static lornerex.App.bbL strRozpracovano = new lornerex.App.bbL(bbDKEYDATA.CALCULATE_RATING_ROZPRACOVANO, String.Empty);
        public static lornerex.App.bbL strZkontrolovano = new lornerex.App.bbL(bbDKEYDATA.CALCULATE_RATING_ZKONTROLOVANO, String.Empty);
        public static lornerex.App.bbL strTypKKarta = new lornerex.App.bbL(bbDKEYDATA.TYP_KKARTA, String.Empty);

    }

    /// <summary>
    /// A holder of state with no logic of its own. The constructor fills the application info, user
    /// id, file name and data, and the check-related values (ID_KONTROLA, IntervalKontroly,
    /// CalculateRating, Vozidlo, Ridic) are set through properties afterwards.
    /// </summary>
    public class bbDkeyDataSaveInfo
    {
        bbDBAppInfo _Info = null;

        // Jmeno souboru
        string _FileName = null;

        /// <summary>
        /// Stores the caller's array by reference; changes to that array after construction are
        /// visible through Data.
        /// </summary>
        byte[] _Data = null;

        long _ID_UZIVATEL = 0;

        // Informace o kontrole.
        long _ID_KONTROLA = 0;
        bbInterval _IntervalKontroly = null; // od - do
        /// <summary>
        /// False, 0 and null are the defaults for the check values until a caller sets them.
        /// </summary>
        bool _CalculateRating = false;
        bbDigitachVozidlo _Vozidlo = null;
        bbDigitachRidic _Ridic = null;

        public bbDBAppInfo Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public long ID_UZIVATEL
        {
            get { return _ID_UZIVATEL; }
            set { _ID_UZIVATEL = value; }
        }

        public long ID_KONTROLA
        {
            get { return _ID_KONTROLA; }
            set { _ID_KONTROLA = value; }
        }

        public bbInterval IntervalKontroly
        {
            get { return _IntervalKontroly; }
            set { _IntervalKontroly = value; }
        }

        public bool CalculateRating
        {
            get { return _CalculateRating; }
            set { _CalculateRating = value; }
        }

        public bbDigitachVozidlo Vozidlo
        {
            get { return _Vozidlo; }
            set { _Vozidlo = value; }
        }

        public bbDigitachRidic Ridic
        {
            get { return _Ridic; }
            set { _Ridic = value; }
        }

        /// <summary>
        /// Only the four arguments are stored; nothing is checked, so null info, file name or data
        /// are kept as given.
        /// </summary>
        public bbDkeyDataSaveInfo(bbDBAppInfo info, long ID_UZIVATEL, string fileName, byte[] data)
        {
            _Info = info;
            _ID_UZIVATEL = ID_UZIVATEL;
            _FileName = fileName;
            _Data = data;
        }
    }

    /// <summary>
    /// Combo box pro typy dat.
    /// </summary>
    public class bbDMDKeyDataTypCombo : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            // Only TYP_KARTA and TYP_STAZENI are offered; TYP_KKARTA has a label in bbDKEYDATA_LNG
            // but is not among these choices.
            Values.Add(new bbDMComboValue(bbDKEYDATA.TYP_KARTA, bbDKEYDATA.TYP_STR_STAT(bbDKEYDATA.TYP_KARTA)));
            Values.Add(new bbDMComboValue(bbDKEYDATA.TYP_STAZENI, bbDKEYDATA.TYP_STR_STAT(bbDKEYDATA.TYP_STAZENI)));
        }
    }
}
