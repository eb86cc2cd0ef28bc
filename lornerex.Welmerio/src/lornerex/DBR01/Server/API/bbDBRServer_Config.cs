/*
 * Holds the server's configuration as a tree of companies, each owning vehicles identified by
 * integer indices, and reads and writes it as XML text or files. The outer object owns the company
 * list. Each Firma keeps a reference back to it so its setters can check names, users and vehicle
 * indices across every company, and each Vozidlo keeps a reference to its Firma for the same
 * reason. The add methods and setters re-sort after each change, so company lists stay ordered by
 * Name and vehicle lists by Index. Loading clears the list and rebuilds it, and saving can be
 * limited to the companies of one user.
 */
using lornerex.XML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace lornerex.DBR01.Server.API
{
    public class bbDBRServer_Config
    {
        /// <summary>
        /// Searches every company in list order and returns the first vehicle with this index, or
        /// null. AddVozidlo and the Index setter refuse an index already used in any company, so
        /// one match is expected.
        /// </summary>
        public Vozidlo FindVozidlo(int index)
        {
            foreach (Firma firma in Firmy)
            {
                Vozidlo voz = firma.FindVozidlo(index);
                if (voz != null) return voz;
            }
            return null;
        }

        /// <summary>
        /// Matches the login case-insensitively by lowering both sides with the invariant culture,
        /// so "Fleet" and "FLEET" find the same company. Companies whose User is null are skipped.
        /// </summary>
        public Firma FindFirmaByUser(string user)
        {
            foreach (Firma f in Firmy)
            {
                if (f.User != null && f.User.ToLowerInvariant() == user.ToLowerInvariant()) return f;
            }
            return null;
        }

        /// <summary>
        /// Returns the company holding the vehicle with this index, or null. AddVozidlo uses it to
        /// name the owner in its duplicate-index error.
        /// </summary>
        public Firma FindFirmaByVozidlo(int index)
        {
            foreach (Firma firma in Firmy)
            {
                if (firma.FindVozidlo(index) != null) return firma;
            }
            return null;
        }

        private readonly List<Firma> m_Firmy = new List<Firma>();

        [Browsable(false)]
        public List<Firma> Firmy
        {
            get { return m_Firmy; }
        }

        /// <summary>
        /// Compares the stored name exactly and case-sensitively, unlike FindFirmaByUser. AddFirma
        /// trims the name before calling this.
        /// </summary>
        public Firma FindFirma(string name)
        {
            foreach(Firma firma in Firmy)
            {
                if (firma.Name == name) return firma;
            }
            return null;
        }

        /// <summary>
        /// Rejects null or blank names, trims the rest, and refuses a name that already exists, so
        /// "  A " and "A" collide. The list is re-sorted by name after the add, so the new company
        /// need not end up last.
        /// </summary>
        public Firma AddFirma(string name)
        {
            if (name == null || name.Trim() == "") throw new Exception(Loc.bbDBRServer_Config_ZadejtePlatnyNazev);
            name = name.Trim();
            if (FindFirma(name) != null) throw new Exception(Loc.bbDBRServer_Config_FiremJizExistujeDefinice);
            Firma firma = new Firma(this);
            firma.Name = name;
            Firmy.Add(firma);
            Firmy.Sort();
            return firma;
        }

        /// <summary>
        /// Probes indices upward from startindex to 99999, then wraps to probe 0 up to
        /// startindex-1. With vehicles 0, 1 and 2 and startindex 1, the probes of 1 and 2 fail and
        /// 3 is returned. Each probe scans every company, so the cost grows with probes times
        /// vehicles. If every probed index is taken, it throws when exception is true and returns
        /// -1 otherwise.
        /// </summary>
        public int FindFreeVehicleIndex(int startindex = 0, bool exception = true)
        {
            for (int i = startindex; i < 100000; i++)
            {
                if (FindVozidlo(i) == null) return i;
            }
            for (int i = 0; i < startindex; i++)
            {
                if (FindVozidlo(i) == null) return i;
            }
            if (exception) throw new Exception(Loc.bbDBRServer_Config_NenalezenVolnyIndexVozidla);
            return -1;
        }


        /// <summary>
        /// A vehicle of one company. Its index is checked for uniqueness across the whole
        /// configuration and sets its position in its company's sorted list.
        /// </summary>
        public class Vozidlo : IComparable<Vozidlo>
        {
            private readonly Firma m_Firma;
            private int m_Index;
            private bool m_Enabled = true;

            [Browsable(false)]
            public Firma Firma
            {
                get { return m_Firma; }
            }
            public int Index
            {
                get { return m_Index; }
                set {
                    // Checks uniqueness across all companies, then re-sorts the owning company's
                    // list so StartIndex, EndIndex and GetGroups keep working on ordered data.
                    if (Firma.Config.FindVozidlo(value) != null) throw new Exception(Loc.bbDBRServer_Config_VozidloSTimtoIndexemJizExistuje);
                    m_Index = value;
                    Firma.Vozidla.Sort();
                }
            }

            [Browsable(false)]
            public string IndexStr
            {
                // Zero-pads to six characters for display, e.g. 42 gives "000042". Indices of six
                // or more digits are shown unchanged.
                get { return Index.ToString().PadLeft(6, '0');}
            }

            public bool Enabled
            {
                get {return m_Enabled;}
                set { m_Enabled = value; }
            }

            public int CompareTo(Vozidlo other)
            {
                return Index.CompareTo(other.Index);
            }

            public Vozidlo(Firma parent, int index)
            {
                m_Firma = parent;
                m_Index = index;
            }

            public void SaveToXml(XmlNode node)
            {
                bbXml.SetA(node, "Index", Index);
                bbXml.SetABool(node, "Enabled", Enabled);
            }

            public void LoadFromXml(XmlNode node)
            {
                // Writes m_Index directly instead of through Index, so loading neither runs the
                // cross-company check nor re-sorts. Firma.LoadFromXml sorts once after all
                // vehicles are read.
                m_Index = bbXml.AInt(node, "Index");
                Enabled = bbXml.ABool(node, "Enabled", true);
            }
        }

        /// <summary>
        /// A display chunk of consecutive vehicles built by Firma.GetGroups. A new set of groups is
        /// made on each call, and each group holds the company's own Vozidlo objects.
        /// </summary>
        public class SkupinaVozidel
        {
            private readonly Firma m_Firma;
            public Firma Firma
            {
                get { return m_Firma; }
            }
            public SkupinaVozidel(Firma parent)
            {
                m_Firma = parent;
            }
            private readonly List<Vozidlo> m_Vozidla = new List<Vozidlo>();

            [Browsable(false)]
            public List<Vozidlo> Vozidla
            {
                get { return m_Vozidla; }
            }

            /// <summary>
            /// Joins the padded indices, each followed by ", ". Vehicles 5 and 12 give "000005,
            /// 000012, ", and an empty group gives an empty string.
            /// </summary>
            public string Name
            {
                get { 
                    StringBuilder sb = new StringBuilder();
                    foreach (Vozidlo voz in Vozidla)
                    {
                        sb.Append(voz.IndexStr);
                        sb.Append(", ");
                    }
                    return sb.ToString();
                }
            }

            /// <summary>
            /// GetGroups fills each group from the company's sorted list, so the first element has
            /// the lowest index. -1 marks an empty group.
            /// </summary>
            public int StartIndex
            {
                get {
                    if (Vozidla.Count <= 0) return -1;
                    return Vozidla[0].Index;
                }
            }
            /// <summary>
            /// Highest index in the group under the same ordering, or -1 when the group is empty.
            /// </summary>
            public int EndIndex
            {
                get
                {
                    if (Vozidla.Count <= 0) return -1;
                    return Vozidla[Vozidla.Count - 1].Index;
                }
            }
        }

        /// <summary>
        /// A customer company. Its setters refuse a blank name or login and any value already held
        /// by another company. It owns a list of vehicles kept sorted by index, and companies sort
        /// among themselves by Name.
        /// </summary>
        public class Firma : IComparable<Firma>
        {
            private readonly bbDBRServer_Config m_Config;
            private string m_Name = "Defaultní firma";
            private string m_User = "";

            private string m_Password;

            private readonly List<Vozidlo> m_Vozidla = new List<Vozidlo>();

            [Browsable(false)]
            public bbDBRServer_Config Config
            {
                get { return m_Config; }
            }

            [Category("Name")]
            public string Name
            {
                get { return m_Name; }
                set {
                    // Blank names are rejected. The uniqueness check uses the value exactly as
                    // given, and the config's list is then re-sorted because the name is its sort
                    // key.
                    if (value == null || value.Trim() == "") throw new Exception(Loc.bbDBRServer_Config_NazevNesmiBytPrazdny);
                    if (Config.FindFirma(value) != null) throw new Exception(Loc.bbDBRServer_Config_FiremJizExistujeDefinice);
                    m_Name = value;
                    Config.Firmy.Sort();
                }
            }

            [Category("Customer account")]
            public string User
            {
                get { return m_User; }
                set {
                    // The login must be non-blank and unused by any company, compared
                    // case-insensitively through FindFirmaByUser.
                    if (value == null || value.Trim() == "") throw new Exception(Loc.bbDBRServer_Config_NazevNesmiBytPrazdny);
                    if (Config.FindFirmaByUser(value) != null) throw new Exception(Loc.bbDBRServer_Config_FiremJizExistujeDefinice2);
                    m_User = value;
                }
            }

            [Category("Customer account")]
            public string Password
            {
                get { return m_Password; }
                set { m_Password = value; }
            }

            [Category("All vehicles")]
            private string m_VehiclePin = "<vehicle-pin>";

            public string VehiclePin
            {
                get { return m_VehiclePin; }
                set { m_VehiclePin = value;}
            }

            [Category("All vehicles")]
            private string m_FTPPassword = "<ftp-password>";
            public string FTPPassword
            {
                get { return m_FTPPassword; }
                set { m_FTPPassword = value; }
            }
            

            [Browsable(false)]
            public List<Vozidlo> Vozidla
            {
                get { return m_Vozidla; }
            }

            public Vozidlo FindVozidlo(int index)
            {
                foreach (Vozidlo voz in Vozidla)
                {
                    if (voz.Index == index) return voz;
                }
                return null;
            }

            public Vozidlo AddVozidlo(int index)
            {
                // Checks the index against all companies, not just this one. The error text names
                // the company that already holds the index.
                if (Config.FindVozidlo(index) != null) throw new Exception(Loc.bbDBRServer_Config_VozidloSIndexem + index.ToString() + Loc.bbDBRServer_Config_JizExistujePriFirme + Config.FindFirmaByVozidlo(index).Name);
                Vozidlo voz = new Vozidlo(this, index);
                Vozidla.Add(voz);
                // Keeps the list in index order, which StartIndex, EndIndex, group order and save
                // order depend on.
                Vozidla.Sort();
                return voz;
            }

            /// <summary>
            /// Splits the sorted vehicles into chunks of groupBy. With 23 vehicles and groupBy 10,
            /// the sizes are 10, 10 and 3. A company with no vehicles gets an empty list. If
            /// groupBy is 0 or negative, countInGroup never equals it, so one group holds everything.
            /// </summary>
            public List<SkupinaVozidel> GetGroups(int groupBy = 10)
            {
                List<SkupinaVozidel> skupiny = new List<SkupinaVozidel>();
                int countInGroup = 0;
                SkupinaVozidel skupina = new SkupinaVozidel(this);
                foreach (Vozidlo voz in Vozidla)
                {
                    // A group joins the result only when it gets its first vehicle. With 20
                    // vehicles and groupBy 10, the new group made after the second chunk stays
                    // empty and is left out, so two groups are returned.
                    if (skupina.Vozidla.Count == 0) skupiny.Add(skupina);
                    skupina.Vozidla.Add(voz);
                    countInGroup++;
                    if (countInGroup == groupBy)
                    {
                        countInGroup = 0;
                        skupina = new SkupinaVozidel(this);
                    }
                }
                return skupiny;
            }


            public Firma(bbDBRServer_Config config)
            {
                m_Config = config;
            }

            /// <summary>
            /// Writes the company's fields as attributes, then adds one Vehicle child per vehicle
            /// under a Vehicles node, in the list's sorted index order.
            /// </summary>
            public void SaveToXml(XmlNode node)
            {
                bbXml.SetA(node, "Name", Name);
                bbXml.SetA(node, "User", User);
                bbXml.SetA(node, "Password", Password);
                bbXml.SetA(node, "VehiclePin", VehiclePin);
                bbXml.SetA(node, "FTPPassword", FTPPassword);
                XmlNode node_vehicles = bbXml.CreateNode(node, "Vehicles");
                foreach(Vozidlo voz in Vozidla)
                {
                    XmlNode node_voz = bbXml.CreateNode(node_vehicles, "Vehicle");
                    voz.SaveToXml(node_voz);
                }
            }

            public void LoadFromXml(XmlNode node)
            {
                // Name and User are written straight to their fields, which skips the setters'
                // blank and uniqueness checks. At this point the company is not yet in the
                // config's list.
                m_Name = bbXml.AStr(node, "Name"); ;
                m_User = bbXml.AStr(node, "User", null);
                Password = bbXml.AStr(node, "Password", null);
                VehiclePin = bbXml.AStr(node, "VehiclePin", null);
                FTPPassword = bbXml.AStr(node, "FTPPassword", null);
                // Reads the Vehicle children of any Vehicles node and ignores all other children.
                // Each vehicle is created with index 0 and then takes its index from the XML.
                foreach(XmlNode node_vehicles in node.ChildNodes)
                {
                    if(node_vehicles.Name == "Vehicles")
                    {
                        foreach(XmlNode node_voz in node_vehicles.ChildNodes)
                        {
                            if(node_voz.Name == "Vehicle")
                            {
                                Vozidlo voz = new Vozidlo(this, 0);
                                voz.LoadFromXml(node_voz);
                                Vozidla.Add(voz);
                            }
                        }
                    }
                }
                // The direct field writes skipped the per-change sorts, so one sort here puts the
                // vehicles back in index order.
                Vozidla.Sort();
            }
  

            public int CompareTo(Firma other)
            {
                // string.CompareTo is culture-sensitive, so this ordering can differ from the
                // exact comparison used by FindFirma.
                return Name.CompareTo(other.Name);
            }
        }

        /// <summary>
        /// With user null every company is written. Otherwise only companies whose User matches it
        /// case-insensitively are written, and those with a null User are left out. The Firmy node
        /// is created even when no company matches.
        /// </summary>
        public void SaveToXml(XmlNode node, string user = null)
        {
            XmlNode node_firmy = bbXml.CreateNode(node, "Firmy");
            foreach(Firma firma in Firmy)
            {
                if ((user != null) && (firma.User == null || firma.User.ToLowerInvariant() != user.ToLowerInvariant())) continue;
                XmlNode node_firma = bbXml.CreateNode(node_firmy, "Firma");
                firma.SaveToXml(node_firma);
            }
        }

        /// <summary>
        /// Clears the list first, so a load replaces the content rather than merging. Companies
        /// come from the Firma children of any Firmy child, and the list is sorted by name at the
        /// end.
        /// </summary>
        public void LoadFromXml(XmlNode node)
        {
            m_Firmy.Clear();
            foreach (XmlNode node_firmy in node.ChildNodes)
            {
                if (node_firmy.Name == "Firmy")
                {
                    foreach (XmlNode node_firma in node_firmy.ChildNodes)
                    {
                        if (node_firma.Name == "Firma")
                        {
                            Firma firma = new Firma(this);
                            firma.LoadFromXml(node_firma);
                            Firmy.Add(firma);
                        }
                    }
                }
            }
            Firmy.Sort();
        }

        /// <summary>
        /// Builds a new document with a Config root and returns it as text. LoadFromXml(string)
        /// reads that root element back, so the two methods match.
        /// </summary>
        public string SaveToXml(string user = null)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = bbXml.CreateNode(doc, "Config");
            SaveToXml(node, user);
            return bbXml.SaveToXml(doc, true, true);
        }

        public void LoadFromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            LoadFromXml(doc.DocumentElement);
        }

        /// <summary>
        /// Writes every company, with no user filter, as UTF-8. LoadFromXmlFile reads the same
        /// encoding and replaces the current content.
        /// </summary>
        public void SaveToXmlFile(string filename)
        {
            string xml = SaveToXml();
            File.WriteAllText(filename, xml, Encoding.UTF8);
        }
        public void LoadFromXmlFile(string filename)
        {
            string xml = File.ReadAllText(filename, Encoding.UTF8);
            LoadFromXml(xml);
        }
    }
}
