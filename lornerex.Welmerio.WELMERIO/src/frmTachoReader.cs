/*
 * Runs a tachograph download over a serial port and saves the received vehicle and card bytes to
 * files. The communicate button saves the current choices, tears down any earlier reader, creates
 * a dtTachoReader on the chosen port, hooks its events and starts it with parameters built from
 * the check boxes, radio buttons and baud box. The reader's events fill the status labels and
 * progress bars, and OnDataCompleted takes the vehicle and card byte arrays and parses them to
 * build the file names. Save writes whichever arrays exist into the storage directories and closes
 * with OK, while closing the form stops and disposes the reader.
 */
using System;
using System.IO;
using System.Windows.Forms;

using lornerex.App;

using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.WELMERIO;

public partial class frmTachoReader : Form
{
    /// <summary>
    /// Current reader. Each communicate click replaces it, and ClearComunication sets it to null
    /// after disposing it.
    /// </summary>
    private dtTachoReader? dtReader;
    /// <summary>
    /// Set by OnDataCompleted. Null means no vehicle data was received, and btnOk_Click skips
    /// writing that file.
    /// </summary>
    private byte[]? VehicleData;
    private ValbevoDDPData? ddData;
    private byte[]? CardData;
    private dtCardII? card2Dri;

    /// <summary>
    /// Put in front of the packet count that OnStateChanged shows in lbCasPocet.
    /// </summary>
    public static bbL strDataText = new("Datum: ", "Data:");

    /// <summary>
    /// Texts that OnStateChanged shows in lbState, one for each reader data state.
    /// </summary>
    public static bbL StACTIVITIES = new("Činnosti", "Activities");
    public static bbL StACTIVITY = new("Aktivita", "Activity");
    public static bbL StCARDDRIVER = new("Karta řidiče", "Card driver");
    public static bbL StEND = new("Konec", "End");
    public static bbL StEVENTS = new("Události", "Events");
    public static bbL StINIT = new("Inicializace", "Initializing");
    public static bbL strOK = new("OK", "OK");
    public static bbL strUpozorneni = new("Upozornění", "Notification");
    public static bbL strVycitaniByloUkonceno = new("Stahování dat bylo ukončeno.", "Data downloading finished.");
    public static bbL StSPEED = new("Rychlost", "Speed");
    public static bbL StSTOP = new("Zastaveno", "Stopped");
    public static bbL StTECHDATA = new("Kalibrace", "Technical data");
    public static bbL StVIEW = new("Zobrazení", "Viewing");

    /// <summary>
    /// Stored user choices. SaveSettings writes them and LoadSettings copies them back into the
    /// controls.
    /// </summary>
    public static bbAppSetting<bool> SET_Events = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_Speeds = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_Techdata = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_Chipcard = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_Activities = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_ActAll = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_ActLast = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_ActMonth = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<bool> SET_Actinterval = new(default(bbAppSettingsValueContext), false);
    public static bbAppSetting<string> SET_COM = new(default(bbAppSettingsValueContext), null);
    public static bbAppSetting<string> SET_Bauds = new(default(bbAppSettingsValueContext), null);

    /// <summary>
    /// Called at the start of every communication, so the last choices used are kept even if the
    /// dialog is later cancelled.
    /// </summary>
    public void SaveSettings()
    {
        SET_Events.Value_USER = this.cbEvents.Checked;
        SET_Speeds.Value_USER = this.cbSpeeds.Checked;
        SET_Techdata.Value_USER = this.cbTechdata.Checked;
        SET_Chipcard.Value_USER = this.cbChipcard.Checked;
        SET_Activities.Value_USER = this.cbActivities.Checked;
        SET_ActAll.Value_USER = this.rbActAll.Checked;
        SET_ActLast.Value_USER = this.rbActLast.Checked;
        SET_ActMonth.Value_USER = this.rbActMonth.Checked;
        SET_Actinterval.Value_USER = this.rbActinterval.Checked;
        SET_COM.Value_USER = cbCOM.Text;
        SET_Bauds.Value_USER = cbBaud.Text;
    }

    /// <summary>
    /// The radio buttons share gbData, so checking one unchecks the others. Because they are set
    /// one after another, the last one that comes back true decides the selected range.
    /// </summary>
    public void LoadSettings()
    {
        this.cbEvents.Checked = SET_Events.GetValue(this.cbEvents.Checked);
        this.cbSpeeds.Checked = SET_Speeds.GetValue(this.cbSpeeds.Checked);
        this.cbTechdata.Checked = SET_Techdata.GetValue(this.cbTechdata.Checked);
        this.cbChipcard.Checked = SET_Chipcard.GetValue(this.cbChipcard.Checked);
        this.cbActivities.Checked = SET_Activities.GetValue(this.cbActivities.Checked);
        this.rbActAll.Checked = SET_ActAll.GetValue(this.rbActAll.Checked);
        this.rbActLast.Checked = SET_ActLast.GetValue(this.rbActLast.Checked);
        this.rbActMonth.Checked = SET_ActMonth.GetValue(this.rbActMonth.Checked);
        this.rbActinterval.Checked = SET_Actinterval.GetValue(this.rbActinterval.Checked);

        cbCOM.Text = SET_COM.GetValue(cbCOM.Text);
        cbBaud.Text = SET_Bauds.GetValue(cbBaud.Text);
    }

    /// <summary>
    /// Full paths that btnOk_Click wrote to. They are reset to empty if writing fails.
    /// </summary>
    public string VehicleFileName = string.Empty;
    public string CardFileName = string.Empty;

    /// <summary>
    /// Only builds and localizes the controls. The date pickers, stored settings and storage paths
    /// keep their designer values.
    /// </summary>
    public frmTachoReader(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    public frmTachoReader()
    {
        InitializeComponent();

        bbLocalizationWinForms.Localize(bbApp.Lng, this);

        // The interval starts as the last 14 days, ending now.
        this.dtpAO.Value = DateTime.Now.AddDays(-14);
        this.dtpAD.Value = DateTime.Now;

        this.LoadSettings();

        // Read-only directories. btnOk_Click joins them with the generated file names.
        this.tbVehiclePath.Text = bbStorage.VehicleDataPath;
        this.tbCardPath.Text = bbStorage.CardDataPath;
    }

    private void frmCardReader_FormClosed(object? sender, FormClosedEventArgs e)
    {
        this.ClearComunication();
    }

    /// <summary>
    /// Stops a running reader and disposes it. Disposing happens even if the reader is already
    /// inactive.
    /// </summary>
    private void ClearComunication()
    {
        dtTachoReader? reader = dtReader;
        if (reader != null)
        {
            if (reader.State != TachoReaderState.Inactive)
            {
                reader.Stop();
                // For one second after Stop, pending window messages and reader events are
                // processed before Dispose.
                DateTime DTT = DateTime.Now.AddMilliseconds(1000);
                while (DTT > DateTime.Now)
                {
                    Application.DoEvents();
                }
            }
            reader.Dispose();
            // DoEvents can run a new communicate click during the wait, so the field is cleared
            // only if it still holds this reader.
            if (dtReader == reader)
            {
                dtReader = null;
            }
        }
    }

    /// <summary>
    /// Builds the download parameters from the controls. With "from last download" selected, CAS_OD
    /// and CAS_DO stay unset and FromLastDownload is true.
    /// </summary>
    private dtTachoReaderParams GenerateReaderParams()
    {
        dtTachoReaderParams result = new();
        result.TechData = this.cbTechdata.Checked;
        result.Events = this.cbEvents.Checked;
        result.Speeds = this.cbSpeeds.Checked;
        result.ChipCard = this.cbChipcard.Checked;
        result.Activity = this.cbActivities.Checked;
        if(this.rbActinterval.Checked)
        {
            result.CAS_OD = dtpAO.Value;
            result.CAS_DO = dtpAD.Value;
        }
        if(this.rbActMonth.Checked)
        {
            // For example, if it is now 15 March, data is taken from 15 February up to now.
            result.CAS_OD = DateTime.Now.AddMonths(-1);
            result.CAS_DO = DateTime.Now;
        }
        if(this.rbActAll.Checked)
        {
            result.CAS_OD = DateTime.MinValue;
            result.CAS_DO = DateTime.Now;
        }
        result.FromLastDownload = this.rbActLast.Checked;
        // Baud text that is not a number, such as empty or "abc", makes Convert.ToInt32 throw, and
        // the speed falls back to 38400.
        try
        {
            result.StartSpeed = Convert.ToInt32(cbBaud.Text);
        }
        catch
        {
            result.StartSpeed = 38400;
        }
        return result;
    }

    /// <summary>
    /// Order matters here. The old reader must be cleared before a new one opens the port, and the
    /// handlers are attached before Start so no early event is missed. If Start throws, only its
    /// message is shown and the new reader stays in dtReader.
    /// </summary>
    private void btnComunicate_Click(object? sender, EventArgs e)
    {
        this.SaveSettings();
        this.ClearComunication();
        dtReader = new dtTachoReader(this.cbCOM.Text);
        dtReader.OnStateChanged += OnStateChanged;
        dtReader.OnLog += OnLog;
        dtReader.OnDataCompleted += OnDataCompleted;
        dtReader.OnReadingFinished += UnDataReadingFinished;
        try
        {
            dtReader.Start(GenerateReaderParams());
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    private void UnDataReadingFinished()
    {
        TG_MESSAGE.Show(strUpozorneni, strVycitaniByloUkonceno, strOK);
    }

    /// <summary>
    /// A null array clears the matching file name, so Save writes only what this run produced.
    /// </summary>
    private void OnDataCompleted()
    {
        VehicleData = dtReader.GetVehicleData();
        if (VehicleData != null)
        {
            ddData = new ValbevoDDPData();
            // The vehicle bytes are parsed only to build the file name. btnOk_Click writes the raw
            // array.
            ddData.LoadFromStream(new MemoryStream(VehicleData));
            this.tbFileName.Text = ddData.MakeFileName();
        }
        else
        {
            this.tbFileName.Text = string.Empty;
        }
        CardData = dtReader.GetCardData();
        if (CardData != null)
        {
            card2Dri = dtCardII.LoadFromBytes(CardData);
            this.tbCardFileName.Text = card2Dri.GenerateFileName();
        }
        else
        {
            this.tbCardFileName.Text = string.Empty;
        }
    }

    private void OnLog(string txt)
    {
        this.lbInfo.Text = txt;
    }

    /// <summary>
    /// Maps DataState to a status text. A state not listed keeps the previous text. The overall
    /// bar, the packet count and the day label are then refreshed.
    /// </summary>
    private void OnStateChanged()
    {
        if (dtReader.DataState == TachoReaderDataState.Stop)
        {
            this.lbState.Text = StSTOP;
        }
        if (dtReader.DataState == TachoReaderDataState.Init)
        {
            this.lbState.Text = StINIT;
        }
        if (dtReader.DataState == TachoReaderDataState.View)
        {
            this.lbState.Text = StVIEW;
        }
        if (dtReader.DataState == TachoReaderDataState.Activities)
        {
            this.lbState.Text = StACTIVITIES;
        }
        if (dtReader.DataState == TachoReaderDataState.Events)
        {
            this.lbState.Text = StEVENTS;
        }
        if (dtReader.DataState == TachoReaderDataState.Activity)
        {
            this.lbState.Text = StACTIVITY;
        }
        if (dtReader.DataState == TachoReaderDataState.Speed)
        {
            this.lbState.Text = StSPEED;
        }
        if (dtReader.DataState == TachoReaderDataState.TechData)
        {
            this.lbState.Text = StTECHDATA;
        }
        if (dtReader.DataState == TachoReaderDataState.CardDriver)
        {
            this.lbState.Text = StCARDDRIVER;
        }
        if (dtReader.DataState == TachoReaderDataState.EndReading)
        {
            this.lbState.Text = StEND;
        }
        this.pbSumProgress.Value = dtReader.Procent;
        this.lbCasPocet.Text = strDataText + dtReader.DataPacket.ToString();
        // ProgressBar.Value throws for values outside Minimum to Maximum, which is 0 to 100 here.
        // In that case the bar simply stays as it was.
        try
        {
            this.pbStateProgress.Value = dtReader.Procent2;
        }
        catch
        {
        }
        // In the Speed state, the second bar is recalculated from the packet count against 368.
        // For example, 184 packets gives 50. Counts above 368 go past 100, so the assignment is
        // caught and the bar stays as it was.
        if(dtReader.DataState == TachoReaderDataState.Speed)
        {
            double pr = (dtReader.DataPacket / 368d) * 100;
            try
            {
                this.pbStateProgress.Value = (int)Math.Round(pr);
            }
            catch
            {

            }
        }
        // DateTime.MinValue means no data day is known yet, so the empty-date text is shown
        // instead.
        if (dtReader.DataDay != DateTime.MinValue)
        {
            this.lbFileDate.Text = dtReader.DataDay.ToString(publicData.MainCultureInfo.DateTimeFormat.ShortDatePattern);
        }
        else
        {
            this.lbFileDate.Text = bbEmptyDateText.DataText;
        }
    }

    /// <summary>
    /// Setting DialogResult closes a modal form, and FormClosed then stops the reader.
    /// </summary>
    private void btnClose_Click(object? sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// With nothing received, the click does nothing and the form stays open.
    /// </summary>
    private void btnOk_Click(object? sender, EventArgs e)
    {
        if(this.VehicleData == null && this.CardData == null)
        {
            return;
        }
        try
        {
            if (this.VehicleData != null)
            {
                this.VehicleFileName = this.tbVehiclePath.Text + Path.DirectorySeparatorChar + this.tbFileName.Text;
                // FileMode.Create overwrites an existing file of the same name.
                using (FileStream fs = new(this.VehicleFileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(this.VehicleData, 0, this.VehicleData.Length);
                }
            }
            if (this.CardData != null)
            {
                this.CardFileName = this.tbCardPath.Text + Path.DirectorySeparatorChar + this.tbCardFileName.Text;
                using (FileStream fs = new(this.CardFileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(this.CardData, 0, this.CardData.Length);
                }
            }
            this.DialogResult = DialogResult.OK;
        }
        catch (Exception syserr)
        {
            this.VehicleFileName = string.Empty;
            this.CardFileName = string.Empty;
            MessageBox.Show(syserr.Message);
        }
    }
}
