/*
 * Runs a dialog that polls a smart-card reader on a timer, reads the inserted card into memory
 * when one appears, names a file after the parsed card, and writes the bytes to disk on Save or,
 * if auto-save is checked, right after the read. timeChecking_Tick drives a small state machine in
 * ectFlagControl from the PC/SC reader state flags. ReadCard fills dataContent and, through
 * goodFileName, strCardFileName, which btnSave_Click then checks against license rules and writes
 * out. The shared smartCard is created lazily by the first tick and disposed on closing. The
 * reader name and auto-save toggle are loaded in the bool constructor and stored on each save.
 */
#pragma warning disable SYSLIB0011

namespace lornerex.Welmerio.WELMERIO
{
  using lornerex;

  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using System.IO;

  using PCSC;

  using lornerex.App;
  using lornerex.Welmerio;
  using lornerex.Welmerio.Digitach;
  using lornerex.Welmerio.Digitach.CardII;
  using lornerex.Welmerio.Services;
  using lornerex.Welmerio.Bussiness;


  /// <summary>
  /// Card Readen form.
  /// </summary>
  public class frmCard : Form
  {

    /// <summary>
    /// Susiče s požadovanou kartou
    /// </summary>
    public static bbL strVlozteKartu
      = new bbL("Insert card", "");


    public static bbL strCekaniNaKartu
      = new bbL("Waiting for card", "");


    public static bbL strKartaBylaVyctena
      = new bbL("Card Read", "");


    public static bbL strCteckaNeniKDispozici
      = new bbL("Card reader is not available", "");

    public static bbL strProbihaCteni
      = new bbL("In progress ...", "");

    public static bbL strVnitrniChybaSmartCard
      = new bbL("Internal error SmartCard reader", "");

    public static bbL strChybaPriCteniKarty
      = new bbL("Read card error", "");

    /// <summary>
    /// Used as the exception message when a save under the TRUCKER license finds the stream is not
    /// a driver card.
    /// </summary>
    public static bbL strVycteniKartyZakazano
      = new bbL("Nelze získat data z karty. Pravděpodobnou příčinou je nedostatek práv pro vyčtení karty v domovské jurisdikci. Obraťte se na svého prodejce příslušného paušálního serveru.", "");

    /// <summary>
    /// Prefix of the save error; bbSym.intro and the rejected driver identification are appended to
    /// it.
    /// </summary>
    public static bbL strVycteniCislaZakazano
      = new bbL("Nelze získat data ze služebního čísla řidiče: ", "");


    public static bbL strNeniPripojenaCtecka
      = new bbL("K tomuto počítači není připojena žádná SmartCard čtečka nebo není aktivní technická podpora - PCSC.", "");


    public static bbL strVyberteCtecku
      = new bbL("Vyberte SmartCard čtečku pro čtení karty.", "");


    /// <summary>
    /// Remembered reader name; LoadSettings reads it with string.Empty as the fallback.
    /// </summary>
    public static bbAppSetting<string> SET_CardReader = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null)
      ;

    public static bbAppSetting<bool> SET_AutoSave = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false)
      ;


    /// <summary>
    /// Ulož hodnoty v parametrech
    /// </summary>
    void SaveSettings()
    {

      // Called only from btnSave_Click, inside a try that swallows failures, so a settings error
      // never blocks writing the card file.
      SET_CardReader.Value_USER = strCardReader;
      SET_AutoSave.Value_USER = btnAutoSave.Checked;


    }

    /// <summary>
    /// Načti hodnoty v parametrech
    /// </summary>
    void LoadSettings()
    {

      // Runs only from the bool constructor; the bbLng constructor leaves the reader name,
      // auto-save state and data path at their defaults.
      strCardReader = SET_CardReader.GetValue(string.Empty);

      btnAutoSave.Checked = SET_AutoSave.GetValue(false);

    }


    /// <summary>
    /// Bytes read from the card; null until the first ReadCard call, and btnSave_Click returns
    /// early while it is null.
    /// </summary>
    private MemoryStream dataContent = null;


    /// <summary>
    /// Jméno souboru, kam ukládat vyčtená data s karty
    /// </summary>
    [System.ComponentModel.DesignerSerializationVisibility
      (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public string CardFileName
    {
      // Set by goodFileName after each read and cleared when a save fails, so a failed save cannot
      // be repeated without a new read.
      get { return strCardFileName; }
      set { strCardFileName = value; }
    }

    bbVersionText txtCaption = new bbVersionText("Card reading", "Čtení dat z tachografické karty");


    private string strCardReader = string.Empty;

    private string strCardFileName = string.Empty;

    /// <summary>
    /// Passed unchanged to ValbevoCardReader.SaveToStream on every read.
    /// </summary>
    private bool controlMode;


    /// <summary>
    /// Konstruktor formu
    /// </summary>
    /// <param name="lng"></param>
    public frmCard(bbLng lng)
    {
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

    }

    /// <summary>
    /// Konstruktor formu
    /// </summary>

    public frmCard(bool controlMode)
    {

      this.controlMode = controlMode;
      InitializeComponent();
      bbLocalizationWinForms.Localize(bbApp.Lng, this, null);



      LoadSettings();

      // The Save button stays disabled until the tick completes a successful read.
      btnRead.Enabled = false;

      txtDataPath.Text = bbStorage.CardDataPath;

    }


    private void btnOpen_Click(object sender, EventArgs e)
    {
      // The "Close" button; Cancel closes the dialog when it is shown modally.
      DialogResult = DialogResult.Cancel;

    }

    private void btnSave_Click(object sender, EventArgs e)
    {



      // Both guards hold until a read has filled the stream and produced a file name.
      if (dataContent == null)
        return;

      if (CardFileName == string.Empty)
        return;

      try
      {

        this.SaveSettings();

      }
      catch
      {

      }


      try
      {

        // Under TRUCKER the stream is parsed again from the start; anything but a driver card is
        // rejected, and each generation block present (G1, G2) must have its driver identification
        // accepted by ENABLED_CARD_IDENT.
        if (bbLicense.TRUCKER)
        {
          dataContent.Position = 0;
          object card = dtCardII.LoadFromStream(dataContent);
          if (card is not dtCardII_DriverCard)

            throw new Exception(strVycteniKartyZakazano);


          dtCardII_DriverCard dc = card as dtCardII_DriverCard;

          if (dc.G1 != null)
            if (
                 !bbLicense.ENABLED_CARD_IDENT
                     (dc.G1.EF_Identification.CardIdentification.CardNumber.DriverIdentification))
              throw new Exception(strVycteniCislaZakazano
                                + bbSym.intro
                                + dc.G1.EF_Identification.CardIdentification.CardNumber.DriverIdentification);


          if (dc.G2 != null)
            if (
                 !bbLicense.ENABLED_CARD_IDENT
                     (dc.G2.EF_Identification.CardIdentification.CardNumber.DriverIdentification))
              throw new Exception(strVycteniCislaZakazano
                                + bbSym.intro
                                + dc.G2.EF_Identification.CardIdentification.CardNumber.DriverIdentification);


        }

        // FileMode.Create overwrites an existing file of the same name.
        using (FileStream fs = new FileStream(strCardFileName, FileMode.Create, FileAccess.Write))
          fs.Write(dataContent.ToArray(), 0, (int)dataContent.Length);


      // Reached only after the file is written; any exception above skips it and shows its message
      // instead.
      DialogResult = DialogResult.OK;
      }
      catch (Exception ex)
      {

        strCardFileName = string.Empty;

        MessageBox.Show(ex.Message);
      }




    }

    /// <summary>
    /// Read states: Vytvorit arms a first read on the next change, Nacekat waits for an unpowered
    /// card to retry, Zmeno stops automatic reads after a failed retry, and Vylozeno marks a
    /// finished read; only an empty reader or a setup error returns to Vytvorit.
    /// </summary>
    enum Ect :int
    {

      Vytvorit = 0,
      Nacekat = 1,
      Zmeno=2,
      Vylozeno=3   


    }
 

    private Ect ectFlagControl = Ect.Vytvorit;



    private void LoadReaders_ComboBox()
    {

      cmbReader.Items.Clear();

      // The list stays empty until the first tick has created the smart-card context.
      if (smartCard == null)
        return;


      try
      {
        string[] nn = bbSmartCard.GetReaders();
        
        if (nn != null)
          foreach (string n in nn)
            cmbReader.Items.Add(n);
      }
      catch (Exception ex)
      {
        // An enumeration error appears in the red label and leaves the list empty.
        lbDDD.Text = ex.Message;
      }
      
    }

    private void btnRefesh_Click(object sender, EventArgs e)
    {

      // Bound to the dropdown's DropDown event, so the readers are enumerated again each time the
      // list opens.
      LoadReaders_ComboBox();      
      
    }


    public void SetReaderNameValue(string value)
    {


      // Selects the exact match; with no match the selection is cleared, the text becomes empty,
      // and the tick then asks the user to choose a reader.
      for (int f = 0; f < cmbReader.Items.Count; f++)
        if ((string)cmbReader.Items[f] == value)
        {
          cmbReader.SelectedIndex = f;
          return;
        }

      cmbReader.SelectedIndex = -1;

    
    }





    private void cmbReader_SelectedValueChanged(object sender, EventArgs e)
    {

      // Bound to TextChanged; empty text is ignored, so clearing the list does not forget the
      // remembered reader.
      if ((cmbReader.Text != null) && (cmbReader.Text != string.Empty))
        strCardReader = cmbReader.Text;

    }

    /// <summary>
    /// Re-entrancy guard: Application.DoEvents in CardReader_OnLog can dispatch another tick during
    /// a read, and this flag makes that tick return at once.
    /// </summary>
    bool s_checking = false;

    private void timeChecking_Tick(object sender, EventArgs e)
    {

      if (s_checking)
        return;

      s_checking = true;

      try
      {

      if (smartCard == null)
      {

        try
        {
          // The first tick only creates the context and fills the list, then returns; reading
          // starts on later ticks, and a failure leaves smartCard null so the next tick retries.
          smartCard = new bbSmartCard();



          this.LoadReaders_ComboBox();
          SetReaderNameValue(strCardReader);

          return;

        }
        catch (Exception ex)
        {
          lbAAA.Text = strVnitrniChybaSmartCard;
          ectFlagControl = Ect.Vytvorit;
          lbDDD.Text = ex.Message;
          return;
        }

      }


      // Because an idle tick clears the list below, the following tick refills it here and
      // reselects the remembered reader.
      if (cmbReader.Items.Count == 0)
      {
        this.LoadReaders_ComboBox();
        if (cmbReader.Items.Count == 0)
        {
          lbAAA.Text = strNeniPripojenaCtecka;
          ectFlagControl = Ect.Vytvorit;
          return;
        }
        else
          SetReaderNameValue(strCardReader);


      }



      String readerName;

      // With a DropDownList style this is the selected item's text, empty when nothing is
      // selected.
      readerName = cmbReader.Text;

      if ((readerName == null) || (readerName == string.Empty))
      {

        lbAAA.Text = strVyberteCtecku;
        ectFlagControl = Ect.Vytvorit;
        return;
      }


      try
      {


        SCardReaderState readerState = bbSmartCard.GetReaderStatus(readerName);



        // When the state reports no Changed event the list is cleared next, so while idle the list
        // is rebuilt every other tick.
        slbReaderState.Text = readerState.ToString();


        //CROP dropdownlist při zavření rozbaleného okna ==
        // oprava chyby spojené s volání ListUp rozeditovaného controlu



        if (!readerState.IsEvent(SCRState.Changed))
          cmbReader.Items.Clear();


        //CROP dropdownlist při zavření rozbaleného okna ==

        
        // Kontrola - Audit čtečky, co je právě v ní

        if (
            (readerState.IsEvent(SCRState.Changed))
            && (readerState.IsEvent(SCRState.Unavailable))
           )
        {
          // Only the message changes here; ectFlagControl keeps its value.
          lbAAA.Text = strCteckaNeniKDispozici;


          return;

        }
        else

          // Kontrola - Audit čtečky, co je právě v ní
          if (
             
              (readerState.IsEvent(SCRState.Changed))
              && (readerState.IsEvent(SCRState.Empty))
             )
        {
          // An empty reader re-arms the first read and resets the progress bar and label through
          // CardReader_OnLog.
          lbAAA.Text = strVlozteKartu;
          ectFlagControl = Ect.Vytvorit;
          
          CardReader_OnLog(string.Empty, 0);
          lbDDD.Text = string.Empty;

          return;
        }

        else

          // Kontrola - Zamykání vyč, přípravy na prvé čtení
          if (
              (ectFlagControl == Ect.Vytvorit)
              &&
              (readerState.IsEvent(SCRState.Changed))
               && (!readerState.IsEvent(SCRState.InUse))
               && (!readerState.IsEvent(SCRState.Empty))
             )
          {

              try
              {
                // First read: a card is present and not held in use; success moves to Vylozeno so
                // later change events do not read again.
                lbAAA.Text = strProbihaCteni;

                btnRead.Enabled = false;

                this.ReadCard(readerName);

                lbAAA.Text = strKartaBylaVyctena;


                ectFlagControl = Ect.Vylozeno;

                // povol čtení
                btnRead.Enabled = true;

                // pokud autosave, tak proveď autosave
                if (btnAutoSave.Checked)
                  btnSave_Click(null, null);


              }
              catch
              {
                // A failed first read waits for the retry branch below, which needs the Unpowered
                // flag.
                lbAAA.Text = strCekaniNaKartu;
                ectFlagControl = Ect.Nacekat;
                return;
              }

          }


        if (
            
            (ectFlagControl == Ect.Nacekat)
            && (readerState.IsEvent(SCRState.Changed))
            && (readerState.IsEvent(SCRState.Unpowered))
            && (!readerState.IsEvent(SCRState.InUse))
            && (!readerState.IsEvent(SCRState.Empty))
           )
        {

              try
              {
                // Retry path: Nacekat plus a present, unpowered, not-in-use card; a second failure
                // moves to Zmeno and shows the error.
                lbAAA.Text = strProbihaCteni;

                btnRead.Enabled = false;

                this.ReadCard(readerName);

                lbAAA.Text = strKartaBylaVyctena;


                ectFlagControl = Ect.Vylozeno;

                // povol čtení
                btnRead.Enabled = true;

                // pokud autosave, tak proveď autosave
                if (btnAutoSave.Checked)
                  btnSave_Click(null, null);


              }
              catch (Exception ex)
              {
                CardReader_OnLog(string.Empty, 0);
                lbAAA.Text = strChybaPriCteniKarty;
                ectFlagControl = Ect.Zmeno;
                lbDDD.Text = ex.Message;
              }
        }









      }
      catch (Exception ex)
      {
        // A failure querying the reader state is shown in the state label; ectFlagControl is left
        // unchanged.
        this.slbReaderState.Text = ex.Message;
        return;
      }

      }
      finally
      {
        // Runs on every early return too, so polling resumes on the next tick.
        s_checking = false;
      }


    }


    private void ReadCard(string readerName)
    {

      
      // Uses its own bbSmartCard with protocol T0, separate from the shared smartCard, and always
      // disconnects; exceptions propagate to the tick's catch blocks.
      ValbevoCardReader cardReader = new ValbevoCardReader();

      cardReader.OnLog += CardReader_OnLog;

      

      // The previous read's data is dropped here, before connecting, even if this read then fails.
      dataContent = new MemoryStream();





      using (bbSmartCard localSmartCard = new bbSmartCard())
      {
        localSmartCard.Connect(readerName, SCardProtocol.T0);

        try
        {

          cardReader.SaveToStream(localSmartCard, dataContent, controlMode);

        }
        finally
        {
        localSmartCard.Disconnect();
        }

      }


      // A card that cannot be parsed throws here, so the read counts as failed although
      // dataContent already holds bytes.
      goodFileName();



      edtValueCardUpDataFileName.Text = Path.GetFileName(strCardFileName);


    }


    private void CardReader_OnLog(string s_log, int s_progress)
    {

      
      lbBBB.Text = s_log;
      // ProgressBar.Value throws if s_progress lies outside Minimum..Maximum (0..100 by default).
      prgsTransfer.Value = s_progress;

        // Keeps the form painting during a read; this is why timeChecking_Tick needs its
        // s_checking guard.
        Application.DoEvents();
      
    }


    private void goodFileName()
    {    
      dataContent.Position = 0;
      dtCardII cardII = dtCardII.LoadFromStream(dataContent);

      // Example: CardDataPath + bbSym.slash + the name generated from the parsed card, the same
      // folder shown in txtDataPath.
      this.strCardFileName = bbStorage.CardDataPath 
                           + bbSym.slash
                           + cardII.GenerateFileName();


    }





    private void frmReadCard_FormClosing(object sender, FormClosingEventArgs e)
    {

      smartCard?.Dispose();
      smartCard = null;

    }

    /// <summary>
    /// Only its null state gates reader enumeration; reads open their own connection.
    /// </summary>
    bbSmartCard smartCard = null;


    private System.ComponentModel.IContainer components = null;

    private ToolStrip toolStrip;
    private ToolStripButton btnRead;
    private ToolStripButton btnOpen;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton btnAutoSave;
    private ToolStripSeparator toolStripSeparator2;
    private Panel pnlMain;
    private Label lbAAA;
    private Label slbReaderState;
    private Label lbReader;
    private ComboBox cmbReader;
    private TextBox edtValueCardUpDataFileName;
    private TextBox txtDataPath;
    private Label lbFileName;
    private ProgressBar prgsTransfer;
    private Label lbDataPath;
    private Label lbDDD;
    private Label lbBBB;
    private Label lbProgress;
    private Timer timeChecking;


    protected override void Dispose(bool disposing)
    {
      // components holds the timer, so disposing it stops polling.
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }


    /// <summary>
    /// The "Save" button is bound to btnSave_Click, and the timer is enabled with its default
    /// interval, so polling begins as soon as messages are pumped.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCard));
      this.toolStrip = new ToolStrip();
      this.btnRead = new ToolStripButton();
      this.btnOpen = new ToolStripButton();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.btnAutoSave = new ToolStripButton();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.pnlMain = new Panel();
      this.lbAAA = new Label();
      this.slbReaderState = new Label();
      this.lbReader = new Label();
      this.cmbReader = new ComboBox();
      this.edtValueCardUpDataFileName = new TextBox();
      this.txtDataPath = new TextBox();
      this.lbFileName = new Label();
      this.prgsTransfer = new ProgressBar();
      this.lbDataPath = new Label();
      this.lbDDD = new Label();
      this.lbBBB = new Label();
      this.lbProgress = new Label();
      this.timeChecking = new Timer(this.components);
      this.toolStrip.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
      this.toolStrip.Items.AddRange(new ToolStripItem[] {
        this.btnRead,
        this.btnOpen,
        this.toolStripSeparator1,
        this.btnAutoSave});
      this.toolStrip.Location = new Point(10, 10);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new Size(676, 25);
      this.toolStrip.TabIndex = 3;
      this.toolStrip.Text = "toolStrip";
      // 
      // btnRead
      // 
      this.btnRead.Image = (Image)resources.GetObject("btnRead.Image");
      this.btnRead.ImageTransparentColor = Color.Magenta;
      this.btnRead.Name = "btnRead";
      this.btnRead.Size = new Size(114, 22);
      this.btnRead.Text = "Save";
      this.btnRead.Click += new EventHandler(this.btnSave_Click);
      // 
      // btnOpen
      // 
      this.btnOpen.Image = (Image)resources.GetObject("btnOpen.Image");
      this.btnOpen.ImageTransparentColor = Color.Magenta;
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.Size = new Size(53, 22);
      this.btnOpen.Text = "Close";
      this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(6, 25);
      // 
      // btnAutoSave
      // 
      this.btnAutoSave.CheckOnClick = true;
      this.btnAutoSave.Image = (Image)resources.GetObject("btnAutoSave.Image");
      this.btnAutoSave.ImageTransparentColor = Color.Magenta;
      this.btnAutoSave.Name = "btnAutoSave";
      this.btnAutoSave.Size = new Size(167, 22);
      this.btnAutoSave.Text = "Automatic save";
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new Size(6, 31);
      // 
      // pnlMain
      // 
      this.pnlMain.BackColor = SystemColors.Control;
      this.pnlMain.BackgroundImageLayout = ImageLayout.None;
      this.pnlMain.BorderStyle = BorderStyle.FixedSingle;
      this.pnlMain.Controls.Add(this.lbAAA);
      this.pnlMain.Controls.Add(this.slbReaderState);
      this.pnlMain.Controls.Add(this.lbReader);
      this.pnlMain.Controls.Add(this.cmbReader);
      this.pnlMain.Controls.Add(this.edtValueCardUpDataFileName);
      this.pnlMain.Controls.Add(this.txtDataPath);
      this.pnlMain.Controls.Add(this.lbFileName);
      this.pnlMain.Controls.Add(this.prgsTransfer);
      this.pnlMain.Controls.Add(this.lbDataPath);
      this.pnlMain.Controls.Add(this.lbDDD);
      this.pnlMain.Controls.Add(this.lbBBB);
      this.pnlMain.Controls.Add(this.lbProgress);
      this.pnlMain.Dock = DockStyle.Fill;
      this.pnlMain.Location = new Point(10, 35);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new Size(676, 317);
      this.pnlMain.TabIndex = 6;
      // 
      // lbAAA
      // 
      this.lbAAA.AutoSize = true;
      this.lbAAA.Font = new Font("Microsoft Sans Serif", 15.75F);
      this.lbAAA.ForeColor = Color.Blue;
      this.lbAAA.Location = new Point(21, 20);
      this.lbAAA.Name = "lbAAA";
      this.lbAAA.Size = new Size(126, 25);
      this.lbAAA.TabIndex = 14;
      this.lbAAA.Text = "Insert card";
      // 
      // slbReaderState
      // 
      this.slbReaderState.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.slbReaderState.ForeColor = SystemColors.GrayText;
      this.slbReaderState.ImeMode = ImeMode.NoControl;
      this.slbReaderState.Location = new Point(27, 108);
      this.slbReaderState.Name = "slbReaderState";
      this.slbReaderState.Size = new Size(619, 18);
      this.slbReaderState.TabIndex = 13;
      this.slbReaderState.Text = "-";
      this.slbReaderState.TextAlign = ContentAlignment.TopRight;
      // 
      // lbReader
      // 
      this.lbReader.AutoSize = true;
      this.lbReader.ImeMode = ImeMode.NoControl;
      this.lbReader.Location = new Point(24, 68);
      this.lbReader.Name = "lbReader";
      this.lbReader.Size = new Size(68, 13);
      this.lbReader.TabIndex = 12;
      this.lbReader.Text = "Card reader";
      // 
      // cmbReader
      // 
      this.cmbReader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.cmbReader.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cmbReader.FormattingEnabled = true;
      this.cmbReader.Location = new Point(26, 84);
      this.cmbReader.Name = "cmbReader";
      this.cmbReader.Size = new Size(620, 21);
      this.cmbReader.TabIndex = 11;
      this.cmbReader.DropDown += new EventHandler(this.btnRefesh_Click);
      this.cmbReader.TextChanged += new EventHandler(this.cmbReader_SelectedValueChanged);
      // 
      // edtValueCardUpDataFileName
      // 
      this.edtValueCardUpDataFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.edtValueCardUpDataFileName.BackColor = SystemColors.InactiveBorder;
      this.edtValueCardUpDataFileName.Enabled = false;
      this.edtValueCardUpDataFileName.Location = new Point(27, 237);
      this.edtValueCardUpDataFileName.Name = "edtValueCardUpDataFileName";
      this.edtValueCardUpDataFileName.ReadOnly = true;
      this.edtValueCardUpDataFileName.Size = new Size(620, 20);
      this.edtValueCardUpDataFileName.TabIndex = 10;
      // 
      // txtDataPath
      // 
      this.txtDataPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtDataPath.BackColor = SystemColors.InactiveBorder;
      this.txtDataPath.Enabled = false;
      this.txtDataPath.Location = new Point(27, 197);
      this.txtDataPath.Name = "txtDataPath";
      this.txtDataPath.ReadOnly = true;
      this.txtDataPath.Size = new Size(620, 20);
      this.txtDataPath.TabIndex = 10;
      // 
      // lbFileName
      // 
      this.lbFileName.AutoSize = true;
      this.lbFileName.Location = new Point(25, 221);
      this.lbFileName.Name = "lbFileName";
      this.lbFileName.Size = new Size(79, 13);
      this.lbFileName.TabIndex = 8;
      this.lbFileName.Text = "File name";
      // 
      // prgsTransfer
      // 
      this.prgsTransfer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.prgsTransfer.Location = new Point(27, 155);
      this.prgsTransfer.Name = "prgsTransfer";
      this.prgsTransfer.Size = new Size(619, 23);
      this.prgsTransfer.TabIndex = 9;
      // 
      // lbDataPath
      // 
      this.lbDataPath.AutoSize = true;
      this.lbDataPath.Location = new Point(25, 181);
      this.lbDataPath.Name = "lbDataPath";
      this.lbDataPath.Size = new Size(92, 13);
      this.lbDataPath.TabIndex = 8;
      this.lbDataPath.Text = "Data path";
      // 
      // lbDDD
      // 
      this.lbDDD.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.lbDDD.ForeColor = Color.Red;
      this.lbDDD.Location = new Point(27, 264);
      this.lbDDD.Name = "lbDDD";
      this.lbDDD.Size = new Size(619, 18);
      this.lbDDD.TabIndex = 8;
      this.lbDDD.Text = "-";
      this.lbDDD.TextAlign = ContentAlignment.TopRight;
      // 
      // lbBBB
      // 
      this.lbBBB.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.lbBBB.ForeColor = SystemColors.Highlight;
      this.lbBBB.Location = new Point(448, 139);
      this.lbBBB.Name = "lbBBB";
      this.lbBBB.Size = new Size(198, 13);
      this.lbBBB.TabIndex = 8;
      this.lbBBB.Text = "-";
      this.lbBBB.TextAlign = ContentAlignment.TopRight;
      // 
      // lbProgress
      // 
      this.lbProgress.AutoSize = true;
      this.lbProgress.Location = new Point(25, 139);
      this.lbProgress.Name = "lbProgress";
      this.lbProgress.Size = new Size(86, 13);
      this.lbProgress.TabIndex = 8;
      this.lbProgress.Text = "Progress";
      // 
      // timeChecking
      // 
      this.timeChecking.Enabled = true;
      this.timeChecking.Tick += new EventHandler(this.timeChecking_Tick);
      // 
      // frmCard
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = SystemColors.Control;
      this.ClientSize = new Size(696, 362);
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.toolStrip);
      this.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.Name = "frmCard";
      this.Padding = new Padding(10);
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Card reading";
      this.FormClosing += new FormClosingEventHandler(this.frmReadCard_FormClosing);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }


  }
}
