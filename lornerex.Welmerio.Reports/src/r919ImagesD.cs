/*
 * Builds a report page of snapshot photos for one control and driver, keeping the snapshots placed
 * on the page (lc1) apart from the ones still free to add (lc2). Which snapshots are placed is
 * stored as a delimited GUID list in the driver's Params. MakeReport loads the user, car, trailer
 * and snapshots through one database commander, loads the template and then calls UpdateReport,
 * which clears the pages and rebuilds every block from the current state. ActiveItemClicked moves
 * snapshots between the two lists through a combo dialog, saves the GUID list after each move and
 * always ends by calling UpdateReport. MakeReport must run first, since it sets INFO, kontrola and
 * ridici.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;
using System.Drawing;
using System.Collections.Generic;
using lornerex.Welmerio.Core;
namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Summary description for r919ImagesD.
  /// </summary>
  public class r919ImagesD : milaBexReport
  {
    bbKONTROLA kontrola;
    bbKONTROLARIDICI ridici;
    bbKONTROLAVOZIDLA vozidlo;
    bbKONTROLAVOZIDLA vozidlo2;
    bbKONTROLAUZIVATEL uzivatel;
    /// <summary>
    /// Id of the car last loaded. UpdateReport compares it with ridici.ID_KVOZIDLO and reloads the
    /// car when the two differ.
    /// </summary>
    long kvozidlo = 0;
    /// <summary>
    /// Set by a click on the plate item so that the next UpdateReport reloads the car even when the
    /// id has not changed; kprives and upd2 do the same for the trailer.
    /// </summary>
    bool upd1 = false;
    long kprives = 0;
    bool upd2 = false;
    bool permission;
    bbDBAppInfo INFO;
    bbSNAPSHOTS[]? snapshots;
    /// <summary>
    /// lc1 holds the snapshots whose GUID is in usedGUIDs and are drawn as photo blocks; lc2 holds
    /// the rest, which are offered in the combo dialog.
    /// </summary>
    List<bvSnapshot> lc1 = [];
    List<bvSnapshot> lc2 = [];
    /// <summary>
    /// Mirrors the list saved in ridici.Params under ReportID plus a suffix key, and is written
    /// back after every move.
    /// </summary>
    List<string> usedGUIDs = [];
    /// <summary>
    /// Snapshot picked in the dialog. It is reset to null after each move so a later click cannot
    /// move it again.
    /// </summary>
    bvSnapshot? s3;
    public r919ImagesD () : base ()
    {
    }

    public r919ImagesD (bbLng lng)
    {

      Template = bbReportItemDocument.LoadFromResource (Resources.r919imageD_rpt);
      Template.Localize (GetType (), null);
    }

    public override string ReportID =>  REPLNG.bm.r919ImagesD();

    public override string ReportName => REPLNG.r919ImagesD;

    public override string ReportDescription => REPLNG.r919ImagesDNote;

    public override milaBexReportGroupInfo ReportGroup => new grpOther ();
    public override string[] WorkGroups => [REPLNG.bm.mrgRev()];
    public override Image? ReportIcon => Resources.iXXX;

    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get {
        return [milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici];
      }
    }

    public override void MakeReport (milaBexReportParams reportparams)
    {
      INFO = reportparams.Info;
      kontrola = reportparams.Kontrola;
      ridici = reportparams.KontrolaRidici;

      using (var Dbcommander = INFO.Database.CreateCommander ()) {
        uzivatel = r9XX.LoadUser (Dbcommander, kontrola);
        vozidlo = r9XX.LoadCar (Dbcommander, ridici, ref kvozidlo);
        vozidlo2 = r9XX.LoadTrailer (Dbcommander, ridici, ref kprives);
        // Cleared so that calling MakeReport again does not add each snapshot twice.
        lc1.Clear ();
        lc2.Clear ();
        snapshots = bbSNAPSHOTS.Load (Dbcommander, 0, kontrola.ID_KONTROLA, ridici.ID_RIDICI, 0);
        usedGUIDs = r9XX.STR_LIST (ridici.Params.GetString (ReportID + REPLNG.bm.ParI_List()), REPLNG.bm.ParI_ListDelimiter());
        // Each snapshot goes into exactly one list. For example, saved GUIDs A,B and loaded
        // snapshots A,C give lc1 = [A] and lc2 = [C].
        foreach (bbSNAPSHOTS sn in snapshots) {
          if (rXXX.FindItem (usedGUIDs, sn.GUID)) {
            lc1.Add (new bvSnapshot (Dbcommander, sn));
          } else {
            lc2.Add (new bvSnapshot (Dbcommander, sn));
          }
        }

        // Only lc2 is sorted; lc1 keeps the load order, and later picks are added to its end.
        lc2.Sort ();
        // An empty LastEdited value means this driver has not been set up yet. Writing the marker
        // afterwards keeps the first-time text setup from running again.
        if (ridici.Params.GetString (ReportID + REPLNG.bm.LastEdited ()) == string.Empty) {
          r9XX.FirstInitText (INFO, kontrola, uzivatel, [REPLNG.bm._r919loc1 (), REPLNG.bm._r919loc2 ()], ref permission);
          ridici.Params.SetString (ReportID + REPLNG.bm.LastEdited (), REPLNG.bm.Nam ());
        }
      }
      // The template is reloaded after the commander is disposed, and UpdateReport then fills it.
      Template = bbReportItemDocument.LoadFromResource (Resources.r919imageD_rpt);
      Template.Localize (GetType (), null);
      UpdateReport ();
    }

    public void UpdateReport ()
    {
      rXXX.TestExpiredGroup (this);
      // permission may have been set by FirstInitText or by a click handler; when it is set, the
      // user record is refreshed.
      if (permission) {
        r9XX.UpdateUser (INFO, ref uzivatel, ref permission);
      }
      if (kvozidlo != ridici.ID_KVOZIDLO) {
        r9XX.UpdateCar (INFO, ridici, ref vozidlo, ref kvozidlo, ref upd1);
      }
      // If upd1 is still set after the id check and a car is loaded, UpdateCar runs again; the
      // trailer below follows the same pattern.
      if (upd1 && vozidlo != null) {
        r9XX.UpdateCar (INFO, ridici, ref vozidlo, ref kvozidlo, ref upd1);
      }
      if (kprives != ridici.ID_KPRIVES) {
        r9XX.UpdateTrailer (INFO, ridici, ref vozidlo2, ref kprives, ref upd2);
      }
      if (upd2 && vozidlo2 != null) {
        r9XX.UpdateTrailer (INFO, ridici, ref vozidlo2, ref kprives, ref upd2);
      }

      // The document is cleared first, because every call appends all blocks again.
      Pages.ClearDocument ();
      AddBlock (REPLNG.bm.R919());
      r9XX.SetValue (this, uzivatel, REPLNG.bm._r919loc2 ());
      Fmt.SetReportInterval (this, ridici.CAS_OD, ridici.CAS_DO);
      r906.UpdateKon (this, kontrola, ridici, uzivatel, vozidlo, vozidlo2);
      rXXX.FootService (this, INFO);
      foreach (bvSnapshot o in lc1) {
        // Photos are scaled to a width of 190. For example, a 640x480 image gives 0.75 × 190 =
        // 142.5, which selects the fifth size block, while a 480x640 image gives about 253, which
        // gets the fail block.
        float factor = o.Image.Size.Height / (float)o.Image.Size.Width;
        float height = factor * 190;
        string ux = PhotoSpost (height);
        if (ux != REPLNG.bm.mrdFail()) {
          AddBlock (ux);
          SetValue (REPLNG.bm.r919Item(), REPLNG.bm.ImgHeight(), height);

          // The image name is the three-character prefix followed by the GUID; GetImage strips
          // three characters to get the GUID back.
          SetValue (REPLNG.bm.r919Item(), REPLNG.bm.r919Items(), REPLNG.bm.r919Img() + o.Snap.GUID);
          // The GUID is set on both buttons so that the click handlers can find this photo in lc1
          // through item.LockID.
          SetValue (REPLNG.bm.r919LockEdit(), REPLNG.bm.r919GUID(), o.Snap.GUID);
          SetValue (REPLNG.bm.r919LocksFree(), REPLNG.bm.r919GUID(), o.Snap.GUID);
          SetValue (REPLNG.bm.r919PopisLeft(), REPLNG.bm.Value(), o.Snap.POPIS);
          SetValue (REPLNG.bm.r919PoznamkaLeft(), REPLNG.bm.Value(), o.Snap.POZNAMKA);
          // With no free snapshots there is nothing to swap in, so the replace button is hidden.
          if (lc2.Count == 0) {
            SetValue (REPLNG.bm.r919LockEdit(), REPLNG.bm.Visible(), false);
          }
        } else {
          AddBlock (REPLNG.bm.mrdFail());

        }
      }
      // The add block is shown only while at least one snapshot is free.
      if (lc2.Count > 0) {
        AddBlock (REPLNG.bm.mr919Set());
      }
    }

    public override System.Drawing.Image? GetImage (string name)
    {
      if (name == REPLNG.bm.fail()) {
        return Resources.XXNOIMG;
      }
      // Only the first three characters are compared; the rest of the name is looked up as a GUID,
      // and only lc1 is searched.
      if (name.Remove (3) == REPLNG.bm.r919Img()) {
        return GetPhotoByGUID (name.Substring (3));
      }
      return null;
    }

    /// <summary>
    /// Each name check runs on its own, and every click ends with a full UpdateReport.
    /// </summary>
    public override void ActiveItemClicked (bbReportItem item, object userParams)
    {
      if (item.Name == REPLNG.bm.r919PrintUpLeft()) {
        DoReportEvent (REPLNG.bm.r919Print(), null);
      }
      if (item.Name == REPLNG.bm.r919FirmName()) {
        DoReportEvent (REPLNG.bm.r919FirmaEdit(), null);
      }
      if (item.Name == REPLNG.bm.r919RidName()) {
        DoReportEvent (REPLNG.bm.r919RidEdit(), null);
      }
      if (item.Name == REPLNG.bm.r919SPZ()) {
        DoReportEvent (REPLNG.bm.r919SPZload(), null);
        upd1 = true;
      }
      if (item.Name == REPLNG.bm.r919SPZ2()) {
        DoReportEvent (REPLNG.bm.r919SPZload2(), null);
        upd2 = true;
      }
      if (item.Name == REPLNG.bm.mr919Set()) {
        if (lc2.Count > 0) {
          // The combo lists "POPIS, separator, POZNAMKA" texts in lc2 order, and PhotoComboResult
          // needs both the text and the index to match. So if two entries share the same text at
          // positions 0 and 1, NUM "1" selects the second one.
          using (frmReportCombo combo = new frmReportCombo (AllPopisRight (lc2).ToArray ())) {
            if (combo.ShowDialog () == System.Windows.Forms.DialogResult.OK) {
              s3 = PhotoComboResult (combo.ITEM, combo.NUM, lc2);
            }
          }
        }
        if (s3 != null) {
          lc2.Remove (s3);
          lc1.Add (s3);
          usedGUIDs.Add (s3.Snap.GUID);
          ridici.Params.SetString (ReportID + REPLNG.bm.ParI_List(), r9XX.STR_LIST (usedGUIDs, REPLNG.bm.ParI_ListDelimiter()));
          s3 = null;
          lc2.Sort ();
        }
      }
      if (item.Name == REPLNG.bm.r919LockEdit()) {
        // The old photo is looked up before the dialog opens, but it goes back to lc2 only if a
        // new one was picked. The new photo is added to the end of lc1, not at the old photo's
        // place.
        bvSnapshot? prev2 = PhotoByGuid (item.LockID, lc1);
        if (lc2.Count > 0) {
          using (frmReportCombo combo = new frmReportCombo (AllPopisRight (lc2).ToArray ())) {
            if (combo.ShowDialog () == System.Windows.Forms.DialogResult.OK) {
              s3 = PhotoComboResult (combo.ITEM, combo.NUM, lc2);
            }
          }
        }
        if (s3 != null) {
          lc2.Remove (s3);
          lc1.Add (s3);
          usedGUIDs.Add (s3.Snap.GUID);
          ridici.Params.SetString (ReportID + REPLNG.bm.ParI_List(), r9XX.STR_LIST (usedGUIDs, REPLNG.bm.ParI_ListDelimiter()));
          s3 = null;
          lc2.Sort ();
          if (prev2 != null) {
            lc2.Add (prev2);
            lc1.Remove (prev2);
            usedGUIDs.Remove (prev2.Snap.GUID);
            ridici.Params.SetString (ReportID + REPLNG.bm.ParI_List(), r9XX.STR_LIST (usedGUIDs, REPLNG.bm.ParI_ListDelimiter()));
            prev2 = null;
            lc2.Sort ();
          }
        }

      }
      if (item.Name == REPLNG.bm.r919LocksFree()) {
        // Moves the clicked photo back to the free list and removes its GUID from the saved list.
        s3 = PhotoByGuid (item.LockID, lc1);
        if (s3 != null) {
          lc2.Add (s3);
          lc1.Remove (s3);
          usedGUIDs.Remove (s3.Snap.GUID);
          ridici.Params.SetString (ReportID + REPLNG.bm.ParI_List(), r9XX.STR_LIST (usedGUIDs, REPLNG.bm.ParI_ListDelimiter()));
          s3 = null;
          lc2.Sort ();
        }
      }
      if (item.Name == REPLNG.bm.r919PopisUpLeft()) {
        rXXX.XTextDB (INFO, uzivatel, REPLNG.bm._r919loc1 (), ref permission);
      }
      if (item.Name == REPLNG.bm.r919PoznamkaUpLeft()) {
        r9XX.ItemDeleteDB (INFO, uzivatel, REPLNG.bm._r919loc1 (), ref permission);
      }
      if (item.Name == REPLNG.bm._r919loc2 ()) {
        rXXX.XTextDB (INFO, uzivatel, REPLNG.bm._r919loc2 (), ref permission);
      }
      UpdateReport ();
    }

    /// <summary>
    /// Returns image for case.
    /// </summary>
    private Image? GetPhotoByGUID (string c)
    {
      foreach (bvSnapshot vw in lc1) {
        if (vw.Snap.GUID == c) {
          return vw.Image;
        }
      }
      return null;
    }
    /// <summary>
    /// Keeps the order of the list, so the index of each text equals the combo NUM that
    /// PhotoComboResult counts.
    /// </summary>
    private List<string> AllPopisRight (List<bvSnapshot> all)
    {
      List<string> allPopis = [];
      foreach (bvSnapshot bx in all) {
        allPopis.Add (bx.Snap.POPIS + REPLNG.bm.SepPopPoz () + bx.Snap.POZNAMKA);
      }
      return allPopis;
    }
    /// <summary>
    /// Returns the entry at position cislo, but only if its text also matches; otherwise it returns
    /// null.
    /// </summary>
    private bvSnapshot? PhotoComboResult (string popis, string cislo, List<bvSnapshot> list)
    {
      int a = 0;
      foreach (bvSnapshot s in list) {
        if ((s.Snap.POPIS + REPLNG.bm.SepPopPoz () + s.Snap.POZNAMKA == popis && a.ToString () == cislo)) {
          return s;
        }
        a++;
      }
      return null;
    }

    private bvSnapshot? PhotoByGuid (string c, List<bvSnapshot> d)
    {
      foreach (bvSnapshot b1 in d) {
        if (b1.Snap.GUID == c) {
          return b1;
        }
      }
      return null;
    }
    /// <summary>
    /// Picks a block by height in steps of 30, from at most 50 up to at most 170; anything taller
    /// gets the fail marker.
    /// </summary>
    private string PhotoSpost (float a)
    {
      if (a <= 50) {
        return REPLNG.bm.r919Mid1();
      } else if (a <= 80) {
        return REPLNG.bm.r919Mid2();
      } else if (a <= 110) {
        return REPLNG.bm.r919Mid3();
      } else if (a <= 140) {
        return REPLNG.bm.r919Mid4();
      } else if (a <= 170) {
        return REPLNG.bm.r919Mid5();
      } else { return REPLNG.bm.mrdFail(); }
    }
  }
}
