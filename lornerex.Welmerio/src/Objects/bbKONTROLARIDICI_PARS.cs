using System;
using System.Collections.Generic;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// In-memory set of parameters of one driver of an inspection; nothing reaches the database
    /// until Save. A code missing from the set is added with default values by GetParam.
    /// </summary>
    public class bbKONTROLARIDICI_PARS : List<bbKONTROLARIDICI_PAR>
    {
        /// <summary>Codes of the parameters the inspection carries over to the next driver record.</summary>
        public const string KSPOLUJEZDEC_SMAZAT_PRI_ZMENE = nameof(KSPOLUJEZDEC_SMAZAT_PRI_ZMENE);
        public const string KVOZIDLO_SMAZAT_PRI_ZMENE = nameof(KVOZIDLO_SMAZAT_PRI_ZMENE);

        public bbKONTROLARIDICI_PARS()
        {
        }

        public bbKONTROLARIDICI_PARS(bbDBCommander cmd, long ID_KONTROLARIDICI)
        {
            AddRange(bbKONTROLARIDICI_PAR.Load(cmd, ID_KONTROLARIDICI));
        }

        public void Save(bbDBCommander cmd, long ID_KONTROLARIDICI)
        {
            foreach (bbKONTROLARIDICI_PAR par in this)
            {
                par.ID_KONTROLARIDICI = ID_KONTROLARIDICI;
                bbKONTROLARIDICI_PAR.SetParam(cmd, par);
            }
        }

        public bbKONTROLARIDICI_PAR FindByName(string name)
        {
            foreach (bbKONTROLARIDICI_PAR par in this)
                if (par.KOD == name)
                    return par;
            return null;
        }

        public bbKONTROLARIDICI_PAR GetParam(string name)
        {
            bbKONTROLARIDICI_PAR par = FindByName(name);
            if (par == null)
            {
                par = new bbKONTROLARIDICI_PAR();
                par.KOD = name;
                this.Add(par);
            }
            return par;
        }

        public void SetString(string kod, string value) { GetParam(kod).HOD_ZNAKY = value; }
        public string GetString(string kod) { return GetParam(kod).HOD_ZNAKY; }
        public double GetDouble(string kod) { return GetParam(kod).HOD_CISLO; }
        public void SetDateTime(string kod, DateTime value) { GetParam(kod).HOD_DATUM = value; }
        public DateTime GetDateTime(string kod) { return GetParam(kod).HOD_DATUM; }
    }
}
