/*
 * Holds the parameters of one parent row in memory as a list searched by KOD, loading them through
 * bbKONTROLAVOZIDLA_PAR.Load and writing them back one by one through SetParam. Typed get and set
 * methods go through GetParam, which adds a new entry for an unknown KOD. Even a read can
 * therefore grow the list, and a later Save writes that entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using lornerex.Libs.DataModel;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    public class bbKONTROLAVOZIDLA_PARS : List<bbKONTROLAVOZIDLA_PAR>
    {
        public bbKONTROLAVOZIDLA_PARS()
        {
        }

        public bbKONTROLAVOZIDLA_PARS(bbDBCommander cmd, long ID_KONTROLAVOZIDLA)
        {
            AddRange(bbKONTROLAVOZIDLA_PAR.Load(cmd, ID_KONTROLAVOZIDLA));
        }

        /// <summary>
        /// Stamps every item with the given parent ID before saving, so entries added by GetParam
        /// with parent ID 0 are written under it. If SetParam throws, items already saved stay
        /// saved and the rest are skipped.
        /// </summary>
        public void Save(bbDBCommander cmd, long ID_KONTROLAVOZIDLA)
        {
            foreach (bbKONTROLAVOZIDLA_PAR item in this)
            {
                item.ID_KONTROLAVOZIDLA = ID_KONTROLAVOZIDLA;
                bbKONTROLAVOZIDLA_PAR.SetParam(cmd, item);
            }
        }

        /// <summary>
        /// Linear search with case-sensitive string equality; returns the first match, or null when
        /// none matches.
        /// </summary>
        public bbKONTROLAVOZIDLA_PAR FindByName(string name)
        {
            foreach (bbKONTROLAVOZIDLA_PAR item in this)
            {
                if (item.KOD == name)
                {
                    return item;
                }
            }

            return null;
        }

        public bbKONTROLAVOZIDLA_PAR GetParam(string name)
        {
            bbKONTROLAVOZIDLA_PAR? bbKONTROLAVOZIDLA_PAR = FindByName(name);
            if (bbKONTROLAVOZIDLA_PAR == null)
            {
                bbKONTROLAVOZIDLA_PAR = new bbKONTROLAVOZIDLA_PAR();
                bbKONTROLAVOZIDLA_PAR.KOD = name;
                Add(bbKONTROLAVOZIDLA_PAR);
            }

            return bbKONTROLAVOZIDLA_PAR;
        }

        public void SetDouble(string kod, double value)
        {
            GetParam(kod).HOD_CISLO = value;
        }

        public double GetDouble(string kod)
        {
            return GetParam(kod).HOD_CISLO;
        }

        public void SetString(string kod, string value)
        {
            GetParam(kod).HOD_ZNAKY = value;
        }

        public string GetString(string kod)
        {
            return GetParam(kod).HOD_ZNAKY;
        }

        public void SetDateTime(string kod, DateTime value)
        {
            GetParam(kod).HOD_DATUM = value;
        }

        public DateTime GetDateTime(string kod)
        {
            return GetParam(kod).HOD_DATUM;
        }

        public void SetBlobText(string kod, string text)
        {
            GetParam(kod).HOD_BLOB = System.Text.Encoding.Unicode.GetBytes(text);
        }

        public string GetBlobText(string kod)
        {
            try
            {
                // Returns an empty string when the blob is null, since Encoding.GetString throws
                // on a null array and the catch swallows that exception.
                return System.Text.Encoding.Unicode.GetString(GetParam(kod).HOD_BLOB);
            }
            catch
            {
                return string.Empty;
            }
        }

        public System.Drawing.Image? GetBlobImage(string kod)
        {
            try
            {
                // Yields null when the blob is null or holds data that Image.FromStream does not
                // accept.
                MemoryStream stream = new MemoryStream(GetParam(kod).HOD_BLOB);
                return System.Drawing.Image.FromStream(stream);
            }
            catch
            {
                return null;
            }
        }
    }
}
