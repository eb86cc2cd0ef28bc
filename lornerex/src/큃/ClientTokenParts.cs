using System.Linq;
using System.Net.NetworkInformation;
using lornerex.App.Server.Licensing.API;
using lornerex.App.Server.Licensing_02.API;

namespace 큃
{
    /// <summary>
    /// Text cipher of the licence files: the text encrypted with the key (AES, bbAes) as base64 by
    /// 큃, decrypted by 퀦.
    /// </summary>
    internal static class 퀬
    {
        public static string 큃(string text, string key) => lornerex.Core.Crypto.bbAes.Encrypt(text, key);

        public static string 퀦(string text, string key) => lornerex.Core.Crypto.bbAes.Decrypt(text, key);
    }

    /// <summary>
    /// Token reading of the licence client (ClientToken under the names the client calls).
    /// </summary>
    internal static class 쿻
    {
        public static string 큃(string machineFile) => ClientToken.ReadMachineFile(machineFile);

        public static GetToken_Response 큃(string tokenFile, string startId) => ClientToken.ReadTokenFile(tokenFile, startId);

        public static Token_02 큃(GetToken_Response response, string appId, string machineKey) => ClientToken.ParseToken(response, appId, machineKey);

        public static Token_02 큃(GetToken_02_Response response, 큚 environment) => ClientToken.ParseToken(response, environment.Sys);
    }

    /// <summary>
    /// Machine fingerprint of an offline token: OS machine id, machine name, network (MAC)
    /// addresses and user. new 큓() is this machine. 큃(other, ...) counts the matching parts
    /// (id, name, a shared MAC address); two or more count as the same machine.
    /// </summary>
    internal class 큓
    {
        private const double SameMachineLevel = 2d;

        private string osMachineId = "";
        private string machineName = "";
        private string userName = "";
        private readonly System.Collections.Generic.List<string> macs = new System.Collections.Generic.List<string>();

        public 큓()
        {
            osMachineId = 큏.퀕().쿵() ?? "";
            machineName = System.Environment.MachineName;
            userName = System.Environment.UserName;
            try
            {
                foreach (var n in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string mac = n.GetPhysicalAddress().ToString();
                    if (mac != "" && !macs.Contains(mac))
                        macs.Add(mac);
                }
            }
            catch
            {
            }
        }

        private 큓(bool empty)
        {
        }

        public static 큓 큃(string osMachineId, string machineName, string macAddress, string userName)
        {
            var m = new 큓(true) { osMachineId = osMachineId ?? "", machineName = machineName ?? "", userName = userName ?? "" };
            m.큃(new System.Collections.Generic.List<string> { macAddress });
            return m;
        }

        /// <summary>
        /// Adds further MAC addresses.
        /// </summary>
        public void 큃(System.Collections.Generic.List<string> macAddresses)
        {
            foreach (string a in macAddresses)
            {
                string mac = (a ?? "").Replace(":", "").Replace("-", "").ToUpperInvariant();
                if (mac != "" && !macs.Contains(mac))
                    macs.Add(mac);
            }
        }

        /// <summary>
        /// Number of matching parts; with includeUser the user name counts as a part too.
        /// </summary>
        public double 큃(큓 other, bool includeUser)
        {
            double level = 0;
            if (osMachineId != "" && string.Equals(osMachineId, other.osMachineId, System.StringComparison.OrdinalIgnoreCase))
                level++;
            if (machineName != "" && string.Equals(machineName, other.machineName, System.StringComparison.OrdinalIgnoreCase))
                level++;
            if (macs.Intersect(other.macs).Any())
                level++;
            if (includeUser && userName != "" && string.Equals(userName, other.userName, System.StringComparison.OrdinalIgnoreCase))
                level++;
            return level;
        }

        public bool 큃(큓 other) => 큃(other, false) >= SameMachineLevel;
    }
}

namespace 큃
{
    /// <summary>
    /// Licence parameters of a token (ParameterMap under the names the client calls): 퀦 reads one
    /// parameter, 퀪 gives all of them.
    /// </summary>
    internal class 큧 : lornerex.App.Licensing.ParameterMap
    {
        public 큧(string values, char delimiter) : base(values, delimiter) { }

        public string 퀦(string name, string defaultValue) => Get(name, defaultValue);

        public System.Collections.Generic.Dictionary<string, string> 퀪() => ToDictionary();
    }
}
