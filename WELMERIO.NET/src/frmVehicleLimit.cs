using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace WELMERIO.NET
{
    /// <summary>
    /// Vehicle limit of the licence, checked by frmMainII at its first activation: when the
    /// user's web group holds more vehicles than bbLicense.Limit allows (0 = no limit, below 0 = none), the user
    /// is told so. New vehicles are refused by the card import itself (bbDigitachVozidlo).
    /// </summary>
    public static class frmVehicleLimit
    {
        public static bbL strLimitPrekrocen = new bbL("Počet vozidel v databázi ({0}) překračuje limit licence ({1}).", "Vehicle limit of the licence");

        public static void CheckLimitStatus(bbDBAppInfo info)
        {
            int limit = bbLicense.Limit;
            if (limit == 0)
                return;

            long count;
            using (bbDBCommander cmd = info.Database.CreateCommander())
                count = bbVOZIDLO.Count(cmd, info.Uzivatel.ID_WEBGROUP);

            if (count > Math.Max(limit, 0))
                MessageBox.Show(string.Format((string)strLimitPrekrocen, count, limit), bbLicenseLNG.strLicence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
