/*
 * A dialog that loads tachograph driver-card, workshop-card and vehicle download files into the
 * bbDataIV model shown by dataScreen, then saves them to the database. Files come from the file
 * picker, the card and tachograph reader dialogs, a stored bbDKEYDATA record or a given path.
 * Every source passes through LoadFromFile or straight into loadFromCardFile /
 * loadFromVehicleFile, which check signatures and merge the result into dataScreen.Data. allAccept
 * then walks that model and hands each import to DigitachImportIISave, one transaction per import.
 * ID_KONTROLA, the remove-source toggle and RidiciVozidla are shared state between the load and
 * save paths.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design.DataIV;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{
  public class frmVycteniKartyII : Form
  {
    /// <summary>
    /// Only builds and localizes the controls, using the application-wide bbApp.Lng; appInfo and
    /// ID_KONTROLA keep their defaults.
    /// </summary>
    public frmVycteniKartyII(bbLng lng)
    {
      InitializeComponent();

      bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    /// <summary>
    /// Zamek must run before the auto-read checks, because under a TRUCKER license it disables
    /// butReadTacho, so readVehicle is then ignored. The handlers are called with null arguments
    /// because they do not use sender or e.
    /// </summary>
    public frmVycteniKartyII(bbDBAppInfo info, long ID_KONTROLA, bool readCard, bool readVehicle, bool kkarty)
    {
      this.appInfo = info;
      this.ID_KONTROLA = ID_KONTROLA;
      InitializeComponent();

      bbLocalizationWinForms.Localize(bbApp.Lng, this);

      Zamek();

      if (readCard && butReadCard.Enabled)
      {
        cardRead(null, null);
      }

      if (readVehicle && butReadTacho.Enabled)
      {
        tachoRead(null, null);
      }

      // Applied after the auto-reads, so it does not stop a vehicle read requested in the same
      // call; it only blocks later tachograph reads.
      if (kkarty)
      {
        KKARTY = true;
        butReadTacho.Enabled = false;
        btnReadTacho.Enabled = false;
      }


      // Centers the start buttons once, since the Resize event may not have fired yet.
      startPanelResize(null, null);

      // Restores the remembered remove-source choice, overriding the designer default of Checked =
      // true.
      SET_Odstranit_GUI_ValueLoad();
    }

    /// <summary>
    /// Reopens a stored download for viewing and export: only "save files to disk" is shown and
    /// butAccept keeps its designer-disabled state. ID_KONTROLA comes from the record. A TYP
    /// matching neither constant loads nothing. A missing record throws out of the constructor.
    /// </summary>
    public frmVycteniKartyII(bbDBAppInfo info, long ID_DKEYDATA)
    {
      this.appInfo = info;

      InitializeComponent();

      bbLocalizationWinForms.Localize(bbApp.Lng, this);

      Zamek();

      butSaveFiles.Visible = true;
      butReadTacho.Visible = false;
      butReadCard.Visible = false;
      butImportFile.Visible = false;
      panelStart.Hide();

      bbDKEYDATA kd = null;
      // The commander is closed before parsing, so the loaders open their own.
      using (bbDBCommander dbc = info.Database.CreateCommander())
      {
        kd = bbDKEYDATA.LoadByID(dbc, ID_DKEYDATA, true);
      }
      if (kd == null)
      {
        throw new Exception("Data karty nebylá nalezena");
      }

      this.ID_KONTROLA = kd.ID_KONTROLA;
      using (MemoryStream ms = new MemoryStream(kd.FILEDATA))
      {
        if (kd.TYP == bbDKEYDATA.TYP_VOZIDLO)
        {
          loadFromVehicleFile(ms, kd.FILENAME);
        }
        if (kd.TYP == bbDKEYDATA.TYP_RIDIC)
        {
          loadFromCardFile(ms, kd.FILENAME);
        }
      }

      SET_Odstranit_GUI_ValueLoad();
    }

    /// <summary>
    /// Loads a given file and enables saving straight away. The remove-source toggle is hidden but
    /// its restored Checked state still decides move versus copy in DigitachImportIISave.
    /// </summary>
    public frmVycteniKartyII(bbDBAppInfo info, long ID_KONTROLA, string fileName)
    {
      this.appInfo = info;
      this.ID_KONTROLA = ID_KONTROLA;
      InitializeComponent();

      bbLocalizationWinForms.Localize(bbApp.Lng, this);

      Zamek();

      LoadFromFile(fileName);

      butRemoveSource.Visible = false;
      butAccept.Enabled = true;

      SET_Odstranit_GUI_ValueLoad();
    }

    /// <summary>
    /// Exposes the loaded model to the caller after the dialog closes.
    /// </summary>
    public bbDataIV Data
    {
      get
      {
        return dataScreen.Data;
      }
    }

    private bbDBAppInfo appInfo;

    /// <summary>
    /// Control record the imports are attached to. When it is 0, DigitachImportIISave skips linking
    /// drivers and vehicles.
    /// </summary>
    public long ID_KONTROLA;

    public bool KKARTY = false;

    /// <summary>
    /// Shared by loading and saving; every path that shows progress text hides it at the end.
    /// </summary>
    private TG_WAIT waitForm = new TG_WAIT();

    /// <summary>
    /// Runs on Shown, which comes after the constructor, so any auto-read requested there has
    /// already happened before a failed license check closes the form.
    /// </summary>
    private void licenseCheck(object i, EventArgs s)
    {
      if (bbLicense.CheckDigi() == false)
      {
        Close();

        return;
      }
    }

    private void sys_cancel(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Each selected file is loaded on its own. LoadFromFile reports its own errors, so the buttons
    /// are enabled after every file, even one that failed to parse.
    /// </summary>
    private void fileImport(object sender, EventArgs e)
    {
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        foreach (string fn in openFileDialog.FileNames)
        {
          try
          {
            LoadFromFile(fn);

            butSaveFiles.Visible = true;
            butRemoveSource.Visible = true;
            butAccept.Enabled = true;
          }
          catch (Exception ex)
          {
            TG_MESSAGE.Show(strLoadFault, ex.Message + "\r\n" + fn, strOKButton);
          }
        }
      }
    }

    /// <summary>
    /// The buttons are updated even when the reader dialog is cancelled. Card reads keep the
    /// remove-source toggle hidden.
    /// </summary>
    private void cardRead(object sender, EventArgs e)
    {
      using (frmCard dlg = new frmCard(appInfo.Mode == milaBexMode.Generalita))
      {
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          LoadFromFile(dlg.CardFileName);
        }

        butSaveFiles.Visible = true;
        butRemoveSource.Visible = false;
        butAccept.Enabled = true;
      }
    }

    /// <summary>
    /// The reader can return both a card and a vehicle file; each non-empty name is loaded in turn.
    /// </summary>
    private void tachoRead(object sender, EventArgs e)
    {
      using (frmTachoReader dlg = new frmTachoReader())
      {
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          if (dlg.CardFileName != string.Empty)
          {
            LoadFromFile(dlg.CardFileName);

            butSaveFiles.Visible = true;
            butRemoveSource.Visible = true;
            butAccept.Enabled = true;
          }

          if (dlg.VehicleFileName != string.Empty)
          {
            LoadFromFile(dlg.VehicleFileName);

            butSaveFiles.Visible = true;
            butRemoveSource.Visible = true;
            butAccept.Enabled = true;
          }
        }
      }
    }

    private void startPanelResize(object sender, EventArgs e)
    {
      // Horizontal centering with integer division: panel width 1022, buttons 609 gives Left =
      // 206.
      panelStartButtons.Left = (panelStart.Width - panelStartButtons.Width) / 2;
      // Placed at one third of the free height: (545 − 240) / 3 = 101.
      panelStartButtons.Top = (panelStart.Height - panelStartButtons.Height) / 3;
    }

    /// <summary>
    /// Parses the card, shows the signature state, applies license and duplicity checks, then
    /// merges the card into an existing or new entry in dataScreen. Any exception ends in a message
    /// box and nothing is rethrown. panelStart is hidden only on success.
    /// </summary>
    private void loadFromCardFile(Stream str, string fileName)
    {
      waitForm.ProgressDisable();
      waitForm.Log(strProbihaNacitaniDat);
      try
      {
        dtCardII card = dtCardII.LoadFromStream(str);
        card.CheckSignatures();

        if (card.SignatureInfo.State == ValbevoSignatureState.STATE_OK)
        {
          txtSignature.Text = strSignaturesOK;
          txtSignature.ForeColor = Color.Black;
        }
        else
        {
          txtSignature.Text = strSignaturesFault + card.SignatureInfo.Information;
          txtSignature.ForeColor = Color.Red;

          // Driver cards with a bad signature only get the red status text; other card types also
          // raise a popup.
          if (card.CardType != dtenCardIIType.Driver)
          {
            TG_MESSAGE.Show(strSignaturesCaption, txtSignature.Text, strOKButton);
          }
        }

        bbDigitachImportII digitachImport = new bbDigitachImportII();
        digitachImport.Load(card, fileName);

        // A TRUCKER license restricts loading to permitted card idents. The throw lands in the
        // catch below, so nothing is added.
        if ((bbLicense.TRUCKER) && !bbLicense.ENABLED_CARD_IDENT(digitachImport.Ridic.DBRidic.IDENT))
        {
          throw new Exception(strVycteniKartyNeniPovoleno + "\r\n" + digitachImport.Ridic.DBRidic.IDENT);
        }


        if (card.CardType == dtenCardIIType.Driver)
        {
          using (bbDBCommander dbc = appInfo.Database.CreateCommander())
          {
            bbDUPLICITY_RIDICU.Check(dbc, digitachImport.Ridic.DBRidic.CISLOKARTY, digitachImport.Ridic.DBRidic.JMENO, digitachImport.Ridic.DBRidic.PRIJMENI, digitachImport.Ridic.DBRidic.DATNAROZ, true);

            // Looks the driver up by IDENT, so reading the same driver again merges into one entry
            // instead of adding a second.
            bbDataIVRidic rdc_dst = dataScreen.Data.FindByRidic(digitachImport.Ridic.DBRidic.IDENT);
            if (rdc_dst == null)
            {
              rdc_dst = new bbDataIVRidic();
            }
            rdc_dst.Load(dbc, digitachImport, ID_KONTROLA, appInfo.Uzivatel.ID_WEBGROUP);
            dataScreen.DataLoad(rdc_dst, true, true);
          }
        }

        if (card.CardType == dtenCardIIType.WorkShop)
        {
          using (bbDBCommander dbc = appInfo.Database.CreateCommander())
          {
            bbKKARTY kk = bbKKARTY.LoadByCIPID(dbc, digitachImport.CHIPID);
            // When no record exists for the chip id, FRM.NewKKarta is called with this form as
            // owner before the workshop data is loaded.
            if (kk == null)
            {
              FRM.NewKKarta(appInfo, digitachImport.CHIPID, this);
            }

            bbDataIVKKarta kkdc_dst = dataScreen.Data.FindByChipID(digitachImport.CHIPID);
            if (kkdc_dst == null)
            {
              kkdc_dst = new bbDataIVKKarta();
            }
            kkdc_dst.Load(dbc, digitachImport);
            dataScreen.DataLoad(kkdc_dst, true, true);
          }
        }

        panelStart.Hide();
      }
      catch (Exception ex)
      {
        MessageBox.Show(strLoadFault + ex.Message);
      }
      waitForm.Hide();
    }

    /// <summary>
    /// Vehicle counterpart of loadFromCardFile, keyed by SPZ. A TRUCKER license rejects it and sets
    /// DialogResult to Cancel, which closes a modal dialog. Unlike cards, any signature fault
    /// always raises a popup.
    /// </summary>
    private void loadFromVehicleFile(Stream str, string fileName)
    {
      if (bbLicense.TRUCKER)
      {
        TG_MESSAGE.Show(strLoadFault, strVycteniVozidlaNeniPovoleno, strOKButton);
        DialogResult = DialogResult.Cancel;
        return;
      }

      waitForm.ProgressDisable();
      waitForm.Log(strProbihaNacitaniDat);
      try
      {
        ValbevoDDPData data = new ValbevoDDPData();
        data.LoadFromStream(str);
        data.CheckSignatures();

        if (data.SignatureInfo.IsOK == true)
        {
          txtSignature.Text = strSignaturesOK;
          txtSignature.ForeColor = Color.Black;
        }
        else
        {
          txtSignature.Text = strSignaturesFault + data.SignatureInfo;
          txtSignature.ForeColor = Color.Red;
          TG_MESSAGE.Show(strSignaturesCaption, txtSignature.Text, strOKButton);
        }

        bbDigitachImportII digitachImport = new bbDigitachImportII();
        digitachImport.Load(data, fileName);

        using (bbDBCommander dbc = appInfo.Database.CreateCommander())
        {
          bbDataIVVozidlo vozdc_dst = dataScreen.Data.FindByVozidlo(digitachImport.Vozidlo.DBVozidlo.SPZ);
          if (vozdc_dst == null)
          {
            vozdc_dst = new bbDataIVVozidlo();
          }
          vozdc_dst.Load(dbc, digitachImport, ID_KONTROLA, appInfo.Uzivatel.ID_WEBGROUP);

          panelStart.Hide();
          dataScreen.DataLoad(vozdc_dst, true, true);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(strLoadFault + ex.Message);
      }
      waitForm.Hide();
    }

    /// <summary>
    /// Detects the file type from the stream, then hands the same stream to the matching loader.
    /// Exceptions from opening the file are caught here.
    /// </summary>
    public void LoadFromFile(string FileName)
    {
      try
      {
        using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
        {
          dtTachoFileType ftype = dtTachoFile.DetectFileType(fs);

          if (ftype == dtTachoFileType.CARD)
          {
            // DetectFileType reads from the stream, so it is rewound before the full parse; the
            // same holds for the vehicle branch.
            fs.Position = 0;
            loadFromCardFile(fs, FileName);

            return;
          }

          if (ftype == dtTachoFileType.VEHICLE)
          {
            fs.Position = 0;
            loadFromVehicleFile(fs, FileName);

            return;
          }
        }

        // Reached only when the type is neither CARD nor VEHICLE.
        MessageBox.Show(strNepodarilSeTypSouboru + "\r\n" + FileName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(strLoadFault + ex.Message);
      }
    }

    /// <summary>
    /// Driver (bbRIDIC) and vehicle (bbVOZIDLO) records saved during this dialog, kept for the
    /// caller, at most one per IDENT or SPZ.
    /// </summary>
    public System.Collections.Generic.List<object> RidiciVozidla = new System.Collections.Generic.List<object>();

    /// <summary>
    /// Adds the item unless a record of the same type with the same IDENT or SPZ is already
    /// present. Other types are ignored.
    /// </summary>
    private void NastavRidice_Vozidla(object item)
    {
      if (item is bbRIDIC)
      {
        foreach (object o in RidiciVozidla)
        {
          if (o is bbRIDIC && (o as bbRIDIC).IDENT == (item as bbRIDIC).IDENT)
          {
            return;
          }
        }

        RidiciVozidla.Add(item);
      }

      if (item is bbVOZIDLO)
      {
        foreach (object o in RidiciVozidla)
        {
          if (o is bbVOZIDLO && (o as bbVOZIDLO).SPZ == (item as bbVOZIDLO).SPZ)
          {
            return;
          }
        }

        RidiciVozidla.Add(item);
      }
    }

    /// <summary>
    /// Saves one import in its own transaction: data, source file storage, log entry, control
    /// links, then the RidiciVozidla entry, then commit. Any exception rolls back and shows a
    /// message without rethrowing, so allAccept continues with the next import. The file move or
    /// copy is not part of the database transaction and stays in place after a rollback.
    /// </summary>
    private void DigitachImportIISave(bbDBCommander dbc, bbDigitachImportII imp)
    {
      try
      {
        dbc.BeginTran();

        {
          string path = strTreeCard;

          imp.Save(appInfo, dbc, ID_KONTROLA, appInfo.Uzivatel.ID_UZIVATEL);

          // File storage errors are swallowed so they never block the database commit.
          try
          {
            FileInfo fi = new FileInfo(imp.Zdroj.FileNameInfo);
            string RawDataFN = fi.Name;

            // KARTA and KARTAv1 sources go to card storage and all other types to vehicle storage.
            // Logging and control linking below only handle KARTA and VOZIDLO.
            if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KARTA || imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KARTAv1)
            {
              path = bbStorage.CardDataPath + "//" + RawDataFN;
            }
            else
            {
              path = bbStorage.VehicleDataPath + "//" + RawDataFN;
            }

            // Checked moves the source file into storage; unchecked copies it.
            if (butRemoveSource.Checked == true)
            {
              File.Move(imp.Zdroj.FileNameInfo, path);
            }
            else
            {
              File.Copy(imp.Zdroj.FileNameInfo, path);
            }
          }
          catch
          {
          }

          String FileName_log = String.Empty;
          if (imp.Zdroj.FileNameInfo != String.Empty)
          {
            FileInfo fi = new FileInfo(imp.Zdroj.FileNameInfo);
            FileName_log = fi.Name;
          }

          if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KARTA)
          {
            bbLOG.Write(appInfo, bbLOG.K_UlozeniKarty, FileName_log);
          }
          if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.VOZIDLO)
          {
            bbLOG.Write(appInfo, bbLOG.K_UlozeniDatVozidla, FileName_log);
          }

          // Links are written only when the dialog was opened for a control record.
          if (ID_KONTROLA != 0)
          {
            if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KARTA)
            {
              bbKONTROLARIDICI.ZapisAktualizujRidice(dbc, ID_KONTROLA, imp.Ridic.DBRidic.ID_RIDICI);
            }
            if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.VOZIDLO)
            {
              bbKONTROLAVOZIDLA.ZapisAktualizujVozidlo(dbc, ID_KONTROLA, imp.Vozidlo.DBVozidlo.ID_VOZIDLA);
            }
          }

          if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.KARTA)
          {
            NastavRidice_Vozidla(imp.Ridic.DBRidic);
          }

          if (imp.Zdroj.Typ == bbDigitachImportIIZdroj.TypZdroje.VOZIDLO)
          {
            NastavRidice_Vozidla(imp.Vozidlo.DBVozidlo);
          }
          dbc.Commit();
        }
      }
      catch (Exception ex)
      {
        dbc.Rollback();
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Saves drivers first, then workshop cards, then vehicles, each import with a fresh commander;
    /// imports whose GetImport returns null are skipped. DigitachImportIISave swallows its own
    /// errors, so the dialog still ends with OK if some imports failed. The finally block hides the
    /// wait form even on an exception.
    /// </summary>
    private void allAccept(object sender, EventArgs e)
    {
      try
      {
        waitForm.Text = strWaitTextSave;

        foreach (bbDataIVRidic rdc in dataScreen.Data.Ridici)
        {
          foreach (bbDataIVImport imp in rdc.VycteniKaret.Items)
          {
            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
              bbDigitachImportII import_imp = imp.GetImport();
              if (import_imp != null)
              {
                waitForm.Log(import_imp.Zdroj.FileNameInfo);
                DigitachImportIISave(dbc, import_imp);
              }
            }
          }
        }

        foreach (bbDataIVKKarta kk in dataScreen.Data.KKarty)
        {
          foreach (bbDataIVImport imp in kk.VycteniKaret.Items)
          {
            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
              bbDigitachImportII import_imp = imp.GetImport();
              if (import_imp != null)
              {
                waitForm.Log(import_imp.Zdroj.FileNameInfo);
                DigitachImportIISave(dbc, import_imp);
              }
            }
          }
        }

        foreach (bbDataIVVozidlo vozdc in dataScreen.Data.Vozidla)
        {
          foreach (bbDigitachImportII import_vozdc in vozdc.VycteniVozidel)
          {
            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
              waitForm.Log(import_vozdc.Zdroj.FileNameInfo);
              DigitachImportIISave(dbc, import_vozdc);
            }
          }
        }

        // Stores the current remove-source choice as the user value for the next time the dialog
        // opens.
        SET_Odstranit_GUI_ValueChanged();
        DialogResult = DialogResult.OK;
      }
      finally
      {
        waitForm.Hide();
      }
    }

    /// <summary>
    /// Writes the raw bytes of each driver-card and vehicle import into the chosen folder under its
    /// source file name, overwriting existing files. Workshop-card imports are not written.
    /// </summary>
    private void infoSave(object sender, EventArgs e)
    {
      DialogResult dr = folderBrowserDialog.ShowDialog(this);
      if (dr != DialogResult.OK)
      {
        return;
      }


      string dir = folderBrowserDialog.SelectedPath;

      string last = dir[dir.Length - 1].ToString();
      // A trailing separator is trimmed so it is not doubled: "C:\" becomes "C:", then
      // "C:\name.ddd".
      if (last == Path.DirectorySeparatorChar.ToString())
      {
        dir = dir.Remove(dir.Length - 1, 1);
      }

      foreach (bbDataIVRidic rd in dataScreen.Data.Ridici)
      {
        foreach (bbDataIVImport dt in rd.VycteniKaret.Items)
        {
          bbDigitachImportII imp = dt.GetImport();
          if (imp != null)
          {
            File.WriteAllBytes(dir + Path.DirectorySeparatorChar + Path.GetFileName(imp.Zdroj.FileNameInfo), imp.Zdroj.DataKarty.GetBinaryData());
          }
        }
      }

      foreach (bbDataIVVozidlo vzd in dataScreen.Data.Vozidla)
      {
        foreach (bbDigitachImportII import_vozidlo in vzd.VycteniVozidel)
        {
          File.WriteAllBytes(dir + Path.DirectorySeparatorChar + Path.GetFileName(import_vozidlo.Zdroj.FileNameInfo), import_vozidlo.Zdroj.DataVozidla.BinaryData);
        }
      }


    }

    /// <summary>
    /// Localizable texts for messages, the status line and the wait form.
    /// </summary>
    public static bbL strLoadFault = new bbL("Chyba při načítání souboru.", "Chyba při načítání souboru.");
    public static bbL strOKButton = new bbL("OK", "OK");
    public static bbL strSaveFault = new bbL("Chyba při zápisu dat.", "Chyba při zápisu dat.");
    public static bbL strSignaturesCaption = new bbL("Chyba elektronického podpisu", "Chyba elektronického podpisu");
    public static bbL strSignaturesFault = new bbL("Data jsou podepsaná neplatným elektronickým", "Data jsou podepsaná neplatným elektronickým");
    public static bbL strSignaturesOK = new bbL("Data jsou podepsaná platným elektronickým", "Data jsou podepsaná platným elektronickým");
    public static bbL strNepodarilSeTypSouboru = new bbL("Nepodařilo se rozpoznat typ souboru.", "Nepodařilo se rozpoznat typ souboru.");
    public static bbL strTreeCard = new bbL("\\\\CARD\\", "\\\\CARD\\");
    public static bbL strVycteniPovolenoPouzeProKartu = new bbL("Tato verze podporuje načítání pouze dat z tachografických karet.", "Tato verze podporuje načítání pouze dat z tachografických karet.");
    public static bbL strWaitText = new bbL("načítám data do paměti...", "načítám data do paměti...");
    public static bbL strWaitTextSave = new bbL("ukládám data do aplikace...", "ukládám data do aplikace...");

    public static bbL strProbihaNacitaniDat = new bbL("Probíhá načítání dat, vyčkejte...", "Probíhá načítání dat, vyčkejte...");
    public static bbL strVycteniKartyNeniPovoleno = new bbL("Čtení tachografické karty není povoleno!", "Čtení tachografické karty není povoleno!");
    public static bbL strVycteniVozidlaNeniPovoleno = new bbL("Čtení souboru z tachografu není povoleno!", "Čtení souboru z tachografu není povoleno!");

    /// <summary>
    /// Remove-source setting in application context, defaulting to false. It is read on form load
    /// and written after a save.
    /// </summary>
    public static bbAppSetting<bool> SET_Odstranit = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);

    private void SET_Odstranit_GUI_ValueChanged()
    {
      SET_Odstranit.Value_USER = butRemoveSource.Checked;
    }

    private void SET_Odstranit_GUI_ValueLoad()
    {
      butRemoveSource.Checked = SET_Odstranit.GetValue(false);
    }

    /// <summary>
    /// Zámek, zákaz
    /// </summary>
    private void Zamek()
    {
      // Only the TRUCKER license locks anything; it disables both tachograph-reading buttons but
      // leaves card reading available.
      if (bbLicense.TRUCKER == false)
      {
        return;
      }

      butReadTacho.Enabled = false;
      btnReadTacho.Enabled = false;
    }

    /// <summary>
    /// Designer component container, released in Dispose.
    /// </summary>
    private IContainer components = null;
    private ToolStrip toolStrip;
    public ToolStripButton butAccept;
    public ToolStripButton butCancel;
    public ToolStripSeparator sepSearch;
    private Panel panelTop;
    private DataIVScreen dataScreen;
    private OpenFileDialog openFileDialog;
    private ToolStripButton butImportFile;
    private ToolStripButton butReadCard;
    private Panel panelSignature;
    private PictureBox picSignature;
    private TextBox txtSignature;
    private Panel panelBottom;
    private ToolStripSeparator sepRemoveSource;
    private ToolStripButton butRemoveSource;
    private ToolStripButton butReadTacho;
    private Panel panelStart;
    private FastIIIconButton btnImportFile;
    private FastIIIconButton btnReadCard;
    private FastIIIconButton btnReadTacho;
    private Panel panelStartButtons;
    private ToolStripButton butSaveFiles;
    private SaveFileDialog saveFileDialog;
    private FolderBrowserDialog folderBrowserDialog;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. butAccept starts disabled, and butSaveFiles and butRemoveSource start
    /// hidden. Toolbar buttons and start-panel buttons share the same handlers. panelStart is added
    /// before dataScreen, so it covers the data view until a successful load hides it.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVycteniKartyII));
      bbDataIV data = new bbDataIV();
      toolStrip = new ToolStrip();
      butAccept = new ToolStripButton();
      butCancel = new ToolStripButton();
      sepSearch = new ToolStripSeparator();
      butImportFile = new ToolStripButton();
      butReadCard = new ToolStripButton();
      butReadTacho = new ToolStripButton();
      butSaveFiles = new ToolStripButton();
      sepRemoveSource = new ToolStripSeparator();
      butRemoveSource = new ToolStripButton();
      panelTop = new Panel();
      openFileDialog = new OpenFileDialog();
      dataScreen = new DataIVScreen();
      panelSignature = new Panel();
      picSignature = new PictureBox();
      txtSignature = new TextBox();
      panelBottom = new Panel();
      panelStart = new Panel();
      panelStartButtons = new Panel();
      btnReadTacho = new FastIIIconButton();
      btnReadCard = new FastIIIconButton();
      btnImportFile = new FastIIIconButton();
      saveFileDialog = new SaveFileDialog();
      folderBrowserDialog = new FolderBrowserDialog();
      toolStrip.SuspendLayout();
      panelSignature.SuspendLayout();
      ((ISupportInitialize)picSignature).BeginInit();
      panelStart.SuspendLayout();
      panelStartButtons.SuspendLayout();
      SuspendLayout();

      toolStrip.Items.AddRange(new ToolStripItem[] { butAccept, butCancel, sepSearch, butImportFile, butReadCard, butReadTacho, butSaveFiles, sepRemoveSource, butRemoveSource });
      toolStrip.Location = new Point(8, 8);
      toolStrip.Name = "toolStrip";
      toolStrip.Size = new Size(1022, 25);
      toolStrip.TabIndex = 6;

      butAccept.AutoToolTip = false;
      butAccept.Enabled = false;
      butAccept.Image = (Image)resources.GetObject("butAccept.Image");
      butAccept.ImageTransparentColor = Color.Magenta;
      butAccept.Name = "butAccept";
      butAccept.Size = new Size(57, 22);
      butAccept.Text = "Uložit";
      butAccept.Click += new EventHandler(allAccept);

      butCancel.AutoToolTip = false;
      butCancel.Image = (Image)resources.GetObject("butCancel.Image");
      butCancel.ImageTransparentColor = Color.Magenta;
      butCancel.Name = "butCancel";
      butCancel.Size = new Size(57, 22);
      butCancel.Text = "Zrušit";
      butCancel.Click += new EventHandler(sys_cancel);

      sepSearch.Name = "sepSearch";
      sepSearch.Size = new Size(6, 25);

      butImportFile.Image = (Image)resources.GetObject("butImportFile.Image");
      butImportFile.ImageTransparentColor = Color.Magenta;
      butImportFile.Name = "butImportFile";
      butImportFile.Size = new Size(121, 22);
      butImportFile.Text = "Importovat soubor";
      butImportFile.Click += new EventHandler(fileImport);

      butReadCard.Image = (Image)resources.GetObject("butReadCard.Image");
      butReadCard.ImageTransparentColor = Color.Magenta;
      butReadCard.Name = "butReadCard";
      butReadCard.Size = new Size(88, 22);
      butReadCard.Text = "Načíst kartu";
      butReadCard.Click += new EventHandler(cardRead);

      butReadTacho.Image = (Image)resources.GetObject("butReadTacho.Image");
      butReadTacho.ImageTransparentColor = Color.Magenta;
      butReadTacho.Name = "butReadTacho";
      butReadTacho.Size = new Size(188, 22);
      butReadTacho.Text = "Načíst data z tachografu";
      butReadTacho.Click += new EventHandler(tachoRead);

      butSaveFiles.Image = (Image)resources.GetObject("butSaveFiles.Image");
      butSaveFiles.ImageTransparentColor = Color.Magenta;
      butSaveFiles.Name = "butSaveFiles";
      butSaveFiles.Size = new Size(155, 22);
      butSaveFiles.Text = "Uložit soubory na disk";
      butSaveFiles.Visible = false;
      butSaveFiles.Click += new EventHandler(infoSave);

      sepRemoveSource.Name = "sepRemoveSource";
      sepRemoveSource.Size = new Size(6, 25);

      butRemoveSource.Checked = true;
      butRemoveSource.CheckOnClick = true;
      butRemoveSource.CheckState = CheckState.Checked;
      butRemoveSource.Image = (Image)resources.GetObject("butRemoveSource.Image");
      butRemoveSource.ImageTransparentColor = Color.Magenta;
      butRemoveSource.Name = "butRemoveSource";
      butRemoveSource.Size = new Size(210, 22);
      butRemoveSource.Text = "Odstranit zdrojové soubory";
      butRemoveSource.Visible = false;

      panelTop.Dock = DockStyle.Top;
      panelTop.Location = new Point(8, 33);
      panelTop.Name = "panelTop";
      panelTop.Padding = new Padding(0, 16, 0, 0);
      panelTop.Size = new Size(1022, 8);
      panelTop.TabIndex = 7;

      openFileDialog.DefaultExt = "ddd";
      openFileDialog.Filter = "Soubory tachografu (*.ddd)|*.ddd|Všechny soubory (*.*)|*.*";
      openFileDialog.Multiselect = true;

      dataScreen.BackColor = SystemColors.Window;
      dataScreen.Data = data;
      dataScreen.Dock = DockStyle.Fill;
      dataScreen.Location = new Point(8, 41);
      dataScreen.Margin = new Padding(4, 5, 4, 5);
      dataScreen.Name = "dataScreen";
      dataScreen.Size = new Size(1022, 545);
      dataScreen.TabIndex = 8;

      panelSignature.BackColor = Color.FromArgb(227, 242, 230);
      panelSignature.Controls.Add(picSignature);
      panelSignature.Controls.Add(txtSignature);
      panelSignature.Dock = DockStyle.Bottom;
      panelSignature.Location = new Point(8, 594);
      panelSignature.Name = "panelSignature";
      panelSignature.Size = new Size(1022, 37);
      panelSignature.TabIndex = 9;

      picSignature.Image = (Image)resources.GetObject("picSignature.Image");
      picSignature.ImeMode = ImeMode.NoControl;
      picSignature.Location = new Point(9, 6);
      picSignature.Name = "picSignature";
      picSignature.Size = new Size(26, 26);
      picSignature.TabIndex = 3;
      picSignature.TabStop = false;

      txtSignature.BackColor = Color.FromArgb(227, 242, 230);
      txtSignature.BorderStyle = BorderStyle.None;
      txtSignature.Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Pixel);
      txtSignature.Location = new Point(42, 9);
      txtSignature.Multiline = true;
      txtSignature.Name = "txtSignature";
      txtSignature.ReadOnly = true;
      txtSignature.Size = new Size(899, 20);
      txtSignature.TabIndex = 2;

      panelBottom.Dock = DockStyle.Bottom;
      panelBottom.Location = new Point(8, 586);
      panelBottom.Name = "panelBottom";
      panelBottom.Padding = new Padding(0, 16, 0, 0);
      panelBottom.Size = new Size(1022, 8);
      panelBottom.TabIndex = 10;

      panelStart.Controls.Add(panelStartButtons);
      panelStart.Dock = DockStyle.Fill;
      panelStart.Location = new Point(8, 41);
      panelStart.Name = "panelStart";
      panelStart.Size = new Size(1022, 545);
      panelStart.TabIndex = 11;
      panelStart.Resize += new EventHandler(startPanelResize);

      panelStartButtons.Controls.Add(btnReadTacho);
      panelStartButtons.Controls.Add(btnReadCard);
      panelStartButtons.Controls.Add(btnImportFile);
      panelStartButtons.Location = new Point(178, 135);
      panelStartButtons.Name = "panelStartButtons";
      panelStartButtons.Size = new Size(609, 240);
      panelStartButtons.TabIndex = 3;

      btnReadTacho.BackColor = Color.FromArgb(243, 252, 233);
      btnReadTacho.BorderWidth = 20;
      btnReadTacho.Caption = "Načíst data z tachografu";
      btnReadTacho.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
      btnReadTacho.ForeColor = Color.Black;
      btnReadTacho.IconHeight = 128;
      btnReadTacho.IconWidth = 128;
      btnReadTacho.Image = (Image)resources.GetObject("btnReadTacho.Image");
      btnReadTacho.Location = new Point(426, 13);
      btnReadTacho.Margin = new Padding(3, 4, 3, 4);
      btnReadTacho.Name = "btnReadTacho";
      btnReadTacho.Size = new Size(168, 218);
      btnReadTacho.TabIndex = 2;
      btnReadTacho.Click += new EventHandler(tachoRead);

      btnReadCard.BackColor = Color.FromArgb(243, 252, 233);
      btnReadCard.BorderWidth = 20;
      btnReadCard.Caption = "Načíst kartu";
      btnReadCard.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
      btnReadCard.ForeColor = Color.Black;
      btnReadCard.IconHeight = 128;
      btnReadCard.IconWidth = 128;
      btnReadCard.Image = (Image)resources.GetObject("btnReadCard.Image");
      btnReadCard.Location = new Point(219, 13);
      btnReadCard.Margin = new Padding(3, 4, 3, 4);
      btnReadCard.Name = "btnReadCard";
      btnReadCard.Size = new Size(168, 218);
      btnReadCard.TabIndex = 1;
      btnReadCard.Click += new EventHandler(cardRead);

      btnImportFile.BackColor = Color.FromArgb(243, 252, 233);
      btnImportFile.BorderWidth = 20;
      btnImportFile.Caption = "Importovat soubor";
      btnImportFile.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
      btnImportFile.ForeColor = Color.Black;
      btnImportFile.IconHeight = 128;
      btnImportFile.IconWidth = 128;
      btnImportFile.Image = (Image)resources.GetObject("btnImportFile.Image");
      btnImportFile.Location = new Point(11, 13);
      btnImportFile.Margin = new Padding(3, 4, 3, 4);
      btnImportFile.Name = "btnImportFile";
      btnImportFile.Size = new Size(168, 218);
      btnImportFile.TabIndex = 0;
      btnImportFile.Click += new EventHandler(fileImport);

      folderBrowserDialog.Description = "Vyberte složku pro uložení souborů";

      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = SystemColors.Window;
      ClientSize = new Size(1038, 639);
      Controls.Add(panelStart);
      Controls.Add(dataScreen);
      Controls.Add(panelBottom);
      Controls.Add(panelSignature);
      Controls.Add(panelTop);
      Controls.Add(toolStrip);
      Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Pixel);
      Icon = (Icon)resources.GetObject("$this.Icon");
      Name = "frmVycteniKartyII";
      Padding = new Padding(8);
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Vyčtení karty";
      Shown += new EventHandler(licenseCheck);
      toolStrip.ResumeLayout(false);
      toolStrip.PerformLayout();
      panelSignature.ResumeLayout(false);
      panelSignature.PerformLayout();
      ((ISupportInitialize)picSignature).EndInit();
      panelStart.ResumeLayout(false);
      panelStartButtons.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
