using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace WELMERIO.NET
{
    /// <summary>
    /// Driver limit of the licence, checked by frmMainII at its first activation: when the user's
    /// web group holds more drivers than bbLicense.LimitDrivers allows (0 = no limit, below 0 = none), the user is
    /// told so. New drivers are refused by the card import itself (bbDigitachRidici).
    /// </summary>
    public static class frmDriversLimit
    {
        public static bbL strLimitPrekrocen = new bbL("Počet řidičů v databázi ({0}) překračuje limit licence ({1}).", "Driver limit of the licence");

        public static void CheckLimitStatus(bbDBAppInfo info)
        {
            int limit = bbLicense.LimitDrivers;
            if (limit == 0)
                return;

            long count;
            using (bbDBCommander cmd = info.Database.CreateCommander())
                count = bbRIDIC.Count(cmd, info.Uzivatel.ID_WEBGROUP);

            if (count > Math.Max(limit, 0))
                MessageBox.Show(string.Format((string)strLimitPrekrocen, count, limit), bbLicenseLNG.strLicence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
