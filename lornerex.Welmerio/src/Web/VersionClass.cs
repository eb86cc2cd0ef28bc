/*
 * Checks whether a newer program version is published. It downloads an XML document, deserializes
 * it into products that each hold per-language entries, and compares an entry's version with the
 * caller's by major, minor and build number. VersionCheck drives the path: DownloadWebXml fetches
 * the text, VersionCheckDocument.LoadFromString deserializes it, and Check narrows first by
 * product name, then by language, then by version. A null result means no matching product or
 * language, no newer version, or a failure while downloading or parsing. SaveEmptyFile writes a
 * document with one default product and language entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace lornerex.Welmerio.Web
{
    public class VersionClass: IComparable
    {
        public int major;
        public int minor;
        public int build;

        public VersionClass(string version)
        {
            string[] data = version.Split('.');
            if (data == null || data.Length < 3) return;
            try
            {
                major = Convert.ToInt32(data[0]);
                minor = Convert.ToInt32(data[1]);
                build = Convert.ToInt32(data[2]);
            }
            catch
            {
                major = 0;
                minor = 0;
                build = 0;
            }

        }

        /// <summary>
        /// Compares major, then minor, then build, returning the first non-zero difference. An
        /// argument that is not a VersionClass compares as equal. Example: 1.2.10 against 1.3.0
        /// stops at minor, where 2 &lt; 3, and gives a negative result.
        /// </summary>
        public int CompareTo(object obj)
        {
            VersionClass oth = obj as VersionClass;
            if (oth == null) return 0;

            int rozdil = major.CompareTo(oth.major);
            if (rozdil != 0) return rozdil;

            rozdil = minor.CompareTo(oth.minor);
            if (rozdil != 0) return rozdil;

            rozdil = build.CompareTo(oth.build);
            return rozdil;
        }
    }

    [System.Serializable]
    public class VersionCheckLng
    {
        private string language = "CS";
        private string version = "1.0.0.0";
        private string infoText = "";
        private string downloadPage = "";

        /// <summary>
        /// The getter upper-cases the value, which lets VersionCheckProduct.Check match languages
        /// regardless of case.
        /// </summary>
        public string Lang { get => language.ToUpper(); set => language = value; }
        public string Version { get => version; set => version = value; }
        public string InfoText { get => infoText; set => infoText = value; }
        public string DownloadPage { get => downloadPage; set => downloadPage = value; }

        /// <summary>
        /// True only when this entry's Version is strictly greater than the given one. An entry of
        /// "1.2.0" against an installed "1.1.9" gives true, and equal versions give false.
        /// </summary>
        public bool Check(string version)
        {
            VersionClass part1 = new VersionClass(version);
            VersionClass part2 = new VersionClass(Version);
            return part2.CompareTo(part1)>0;
        }
    }

    [System.Serializable]
    public class VersionCheckProduct
    {
        public List<VersionCheckLng> Languages = new List<VersionCheckLng>();
        private string projectName = "TACHOREADER";
        public string ProductName { get => projectName.ToUpper(); set => projectName = value; }

        /// <summary>
        /// Takes the first entry whose language matches regardless of case and returns it only if
        /// it is newer. Otherwise it returns null, and a later entry with the same language is
        /// never consulted.
        /// </summary>
        public VersionCheckLng Check(string language, string version)
        {
            VersionCheckLng result = Languages.FirstOrDefault((l) => l.Lang == language.ToUpper());
            if (result == null) return null;
            if(result.Check(version)) return result;
            return null;
        }
    }

    [System.Serializable]
    public class VersionCheckDocument
    {
        public List<VersionCheckProduct> Products = new List<VersionCheckProduct>();

        public void SaveToFile(string filename)
        {
            using (FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(VersionCheckDocument));
                serializer.Serialize(file, this);
            }
        }

        public static VersionCheckDocument LoadFromString(string data)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(VersionCheckDocument));
            return serializer.Deserialize(new StringReader(data)) as VersionCheckDocument;
        }

        /// <summary>
        /// Picks the first product whose upper-cased name equals the upper-cased argument, then
        /// delegates the language and version checks to it.
        /// </summary>
        public VersionCheckLng Check(string product,string language, string version)
        {
            VersionCheckProduct prod = Products.FirstOrDefault((p) => p.ProductName==product.ToUpper());
            if (prod == null) return null;
            return prod.Check(language,version);
        }
    }

    public class VersionCheck
    {

        public static string DownloadWebXml(string Url)
        {
            HttpWebRequest request = lornerex.IO.bbWeb.CreateHttpWebRequest(Url, true);

            request.UserAgent = "Welmerio";
            request.Referer = Url;

            // HttpWebRequest.Timeout is in milliseconds.
            request.Timeout = 500;

            using (WebResponse resp = request.GetResponse())
            using (Stream stream = resp.GetResponseStream())
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Every exception from downloading, deserializing or checking is caught here, and the
        /// method returns null in that case.
        /// </summary>
        public VersionCheckLng CheckNewerVersionURL(string url, string product, string language, string versionStr)
        {
            try
            {
                string data = DownloadWebXml(url);
                VersionCheckDocument doc= VersionCheckDocument.LoadFromString(data);
                return doc.Check(product, language, versionStr);
            }catch
            {
            }
            return null;
        }

        public VersionCheckLng CheckNewerVersion(string product, string language, string versionStr)
        {
            VersionCheckLng result = null;

            // firstly let's try master 
            try
            {
                // Queries the fixed master address and returns its entry when a newer version was
                // found.
                result = CheckNewerVersionURL(@"https://updates.example/version/version_welmerio.xml", product, language, versionStr);
                if (result != null) return result;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Writes a template document with one product and one language entry, both holding their
        /// field defaults.
        /// </summary>
        public void SaveEmptyFile(string filename)
        {
            VersionCheckDocument doc = new VersionCheckDocument();
            VersionCheckProduct product = new VersionCheckProduct();
            VersionCheckLng lng = new VersionCheckLng();
            product.Languages.Add(lng);
            doc.Products.Add(product);
            doc.SaveToFile(filename);
        }
    }
}
