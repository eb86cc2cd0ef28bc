/*
 * Holds the shared images the DataIV timeline groups draw with. Each image is read from the
 * project's Properties.Resources when an instance is constructed.
 */
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV;

public class DataIVTimeLinePaintResources
{
    public Image imgOtaznicek = lornerex.Welmerio.Design.Properties.Resources.Otaznik;
    public Image imgManual = lornerex.Welmerio.Design.Properties.Resources.manual;

    /// <summary>
    /// The vehicle group's first button gets imgMinus and imgPlus, and its second gets imgRemove
    /// for both images.
    /// </summary>
    public Image imgPlus = lornerex.Welmerio.Design.Properties.Resources.plus;
    public Image imgMinus = lornerex.Welmerio.Design.Properties.Resources.minus;
    public Image imgRemove = lornerex.Welmerio.Design.Properties.Resources.remove;

    public Image imgKarta = lornerex.Welmerio.Design.Properties.Resources.bkarta;
    public Image imgKotoucek = lornerex.Welmerio.Design.Properties.Resources.Kotouc;
    public Image imgDownloadkey = lornerex.Welmerio.Design.Properties.Resources.Downloadkey;
    public Image imgGPS = lornerex.Welmerio.Design.Properties.Resources.GPS;
    public Image imgGPSBorder = lornerex.Welmerio.Design.Properties.Resources.GPSBorder;
}
