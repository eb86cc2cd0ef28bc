/*
 * Builds a one-page comparison report from a driver record and a bitmap supplied by the caller.
 * The constructor loads the control, user and car through one commander and then calls MakeReport,
 * which loads the template and fills in the header values. The grid block that shows the picture
 * is added only if a bitmap was given at that time. UpdateImg changes the bitmap that GetImage
 * returns but adds no blocks, so a null bitmap at construction leaves the page without a grid
 * until MakeReport runs again.
 */
using System;
using System.Drawing;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Summary description for r919POROVNANI.
  /// </summary>
  public class r919POROVNANI : bbReport
  {
    bbDBAppInfo INFO;
    bbKONTROLA kontrola;
    bbKONTROLARIDICI ridici;
    bbKONTROLAVOZIDLA vozidlo;
    bbKONTROLAUZIVATEL uzivatel;
    
    bool permission;
    Bitmap image;

    /// <summary>
    /// The parameter named kontrola is a driver record. The control itself is reloaded by its
    /// ID_KONTROLA, and the car id read into id_car is not kept.
    /// </summary>
    public r919POROVNANI (bbDBAppInfo info, bbKONTROLARIDICI kontrola, Bitmap bmp)
      : base ()
    {
      INFO = info;
      image = bmp;
      ridici = kontrola;
      long id_car = 0;
      using (var c = info.Database.CreateCommander ()) {
        this.kontrola = bbKONTROLA.LoadByID (c, kontrola.ID_KONTROLA);
        uzivatel = r9XX.LoadUser (c, this.kontrola);
        vozidlo = r9XX.LoadCar (c, ridici, ref id_car);
      }
      MakeReport ();
    }

    public void MakeReport ()
    {
      Template = bbReportItemDocument.LoadFromResource (Resources.r919_POR_rpt);
      Template.Localize (GetType (), null);

      AddBlock (REPLNG.bm.R919());

      SetValue (REPLNG.bm.r919PrintUpLeft(), REPLNG.bm.Value(), kontrola.CJ);
      r9XX.UserSet (this, uzivatel);


      // A firm id of 0 shows an empty firm name.
      if (kontrola.ID_FIRMY != 0) {
        SetValue (REPLNG.bm.r919FirmName(), REPLNG.bm.Value(), kontrola.FRM_NAZEV);
      } else {
        SetValue (REPLNG.bm.r919FirmName(), REPLNG.bm.Value(), string.Empty);
      }
      if (ridici != null) {
        SetValue (REPLNG.bm.r919RidName(), REPLNG.bm.Value(), ridici.STR_RIDIC);
        SetValue (REPLNG.bm.r919RPC(), REPLNG.bm.Value(), ridici.CISLOKARTY);
      } else {
        SetValue (REPLNG.bm.r919RidName(), REPLNG.bm.Value(), string.Empty);
        SetValue (REPLNG.bm.r919RPC(), REPLNG.bm.Value(), string.Empty);
      }
      if (vozidlo != null) {
        SetValue (REPLNG.bm.r919SPZ(), REPLNG.bm.Value(), vozidlo.SPZ);  
      } else {
        SetValue (REPLNG.bm.r919SPZ(), REPLNG.bm.Value(), string.Empty);
      }
      AddBlock (REPLNG.bm.r919PoznamkaUpRight());
      // Stamped with the local time and current culture at the moment the page is built.
      SetValue (REPLNG.bm.r919Date(), REPLNG.bm.Value(), DateTime.Now.ToString());
      if (image != null) {
        AddBlock (REPLNG.bm.r919GridFil());
      }
    }

    public void UpdateImg (Bitmap img)
    {
      image = img;
    }

    /// <summary>
    /// Returns the bitmap for the exact image name and a placeholder for the fail name; any other
    /// name gets null.
    /// </summary>
    public override Image GetImage (string name)
    {
      if (name == REPLNG.bm.r919Img()) { return image; }
      if (name == REPLNG.bm.fail()) { return Resources.XNOIMG; }
      return null;
    }

    /// <summary>
    /// Clicks here do not rebuild the page afterwards.
    /// </summary>
    public override void ActiveItemClicked (bbReportItem item, object userParams)
    {
      if (item.Name == REPLNG.bm.r919PopisUpLeft()) {
        rXXX.XText (kontrola, REPLNG.bm._r919loc1 ());
      }

      if (item.Name == REPLNG.bm.r919PoznamkaUpLeft()) {
        r9XX.ItemDeleteDB (INFO, uzivatel, REPLNG.bm._r919loc1 (), ref permission);
      }
    }
  }
}
