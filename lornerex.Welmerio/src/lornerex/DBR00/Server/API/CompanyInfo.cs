/*
 * Holds a company's PIN together with lists of vehicle and file records, each keyed by an integer
 * Index. The two lists are created once and exposed by reference, so callers add or remove entries
 * directly on them. FindVehicle scans Vehicles in order and returns the first vehicle whose Index
 * matches, or null when none does. Later duplicates of the same Index are never returned.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace lornerex.DBR00.Server.API
{
    public class CompanyVehicleInfo
    {
        private int index;
        private DateTime lastActivity;
        private int refresh;
        private string value;

        public int Index { get => index; set => index = value; }
        public DateTime LastActivity { get => lastActivity; set => lastActivity = value; }
        public int Refresh { get => refresh; set => refresh = value; }
        public string Value { get => value; set => this.value = value; }
    }


    public class CompanyFileInfo
    {
        private int index;
        private string fileName;

        public int Index { get => index; set => index = value; }
        public string FileName { get => fileName; set => fileName = value; }
    }

    public class CompanyInfo
    {
        private string pin;
        private readonly List<CompanyVehicleInfo> vehicles = new List<CompanyVehicleInfo>();
        private readonly List<CompanyFileInfo> files = new List<CompanyFileInfo>();

        public string PIN { get => pin; set => pin = value; }
        public List<CompanyVehicleInfo> Vehicles { get => vehicles; }
        public List<CompanyFileInfo> Files { get => files; }

        public CompanyVehicleInfo FindVehicle(int index)
        {
            foreach (CompanyVehicleInfo i in Vehicles)
            {
                if (i.Index == index) return i;
            }
            return null;
        }
    }

}
