/*
 * Edits a queue of disk records (bbDATABLOCK_KOT), each carrying a scanned bitmap, and shows the
 * current one on a zoomable 2D canvas. On that canvas the user corrects activity segments, km
 * graph points and speed markings produced by image analysis. The constructors either analyse a
 * list of new disks or load one stored block. Each edit goes through the disk's EDIT object,
 * usually after SaveState for undo, and is followed by SET_PARAMS, which refills the panels,
 * recomputes speeds, overspeeds and per-type sums, and reloads the _tnvUtil check shown on the
 * Graph tab. Mouse handlers keep the cursor's angle and radius around the disk centre in shared
 * fields that both drawing and editing read. Saving validates driver, vehicle and time overlap,
 * writes the block and removes it from the queue; the dialog closes when the queue is empty.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Libs.Graphics;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.ImageReading;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmKotoucky : Form
    {
        /// <summary>
        /// Version text built from two a.h values; nothing else in this class reads it.
        /// </summary>
        public static bbVersionText ver001 = new bbVersionText(a.h.믉뮷(), a.h.믉및());

        //Strings
        //---------------------------------------------------------------
        public static bbL strDataFaultButton = new bbL(a.h.바뮼(), a.h.믾());
        /// <summary>
        /// Localisable texts shown in message boxes, the wait window and the drawn hint line.
        /// GET_HINT returns strFaultDriver, strFaultCar and strFaultUNK, and AukceRychlisti shows
        /// them when a save is refused.
        /// </summary>
        public static bbL strDataFaultCaption = new bbL(a.h.믉믏(), a.h.믾());
        public static bbL strFaultCar = new bbL(a.h.믉반(), a.h.믾());
        public static bbL strFaultDriver = new bbL(a.h.믉믿(), a.h.믾());
        public static bbL strFaultUNK = new bbL(a.h.믉밅(), a.h.믾());
        public static bbL strDataKotouckuSePrekryvaji = new bbL(a.h.믉밄(), a.h.믾());
        public static bbL strNastav = new bbL(a.h.믉믹(), a.h.믾());
        public static bbL strTimeFaultButton1 = new bbL(a.h.믉믭(), a.h.믾());
        public static bbL strTimeFaultButton2 = new bbL(a.h.믉믕(), a.h.믾());
        public static bbL strTimeFaultCaption = new bbL(a.h.밢믌(), a.h.믾());
        public static bbL strTimeFaultText = new bbL(a.h.믉발(), a.h.믾());
        public static bbL strWaitLog = new bbL(a.h.믉밎(), a.h.믾());
        public static bbL strWaitText = new bbL(a.h.믉믻(), a.h.믾());
        public static bbL strProhledavaniKotoucku = new bbL(a.h.믉믈(), a.h.믾());


        //Settings
        //---------------------------------------------------------------
        public static bbAppSetting<double> SET_MIN_SPEED = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION, 0);
        /// <summary>
        /// Application-level speed thresholds. SET_SPEEDS copies them into each newly analysed
        /// disk, and GET_PARAMS writes the current disk's values back after a successful save, so
        /// they become the starting values for the next batch.
        /// </summary>
        public static bbAppSetting<double> SET_MIN_SPEED_RADIUS = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION, 0);
        public static bbAppSetting<double> SET_MAX_SPEED = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION, 0);
        public static bbAppSetting<double> SET_MAX_SPEED_RADIUS = new bbAppSetting<double>(bbAppSettingsValueContext.APPLICATION, 0);


        //
        //---------------------------------------------------------------


        TG_WAIT _wait = new TG_WAIT();

        /// <summary>
        /// _info provides the database, the user and the rights check; _kotoucky is the queue of
        /// disks still open in this form, and the save and close handlers shrink it.
        /// </summary>
        private bbDBAppInfo _info;                  //Info
        private List<bbDATABLOCK_KOT> _kotoucky;    //Data
        /// <summary>
        /// Control, driver and vehicle ids passed in by the constructor. The control id is stamped
        /// on every saved disk and decides whether the control's driver list or the archive day is
        /// updated.
        /// </summary>
        private long _ID_KONTROLA;
        private long _ID_RIDICI;
        private long _ID_VOZIDLO;

        /// <summary>
        /// Position in _kotoucky. The Kotoucek getter clamps it, so it can stay past the end after
        /// a disk is removed.
        /// </summary>
        private int _index;                 //Index Kotoučku
        /// <summary>
        /// _angle and _radius follow the mouse and are refreshed on every MouseMove. _angleSelected
        /// only changes on a left or middle click and is the angle that insert and range or marker
        /// commands apply to.
        /// </summary>
        private double _angle;              //Úhel k cursoru
        private double _angleSelected;      //Úhel vybraného místa
        private double _radius;             //Vzdálenost k cursoru
        /// <summary>
        /// Index into the current disk's EDIT.ACTIVITIES. Actual_activity wraps it with modulo, so
        /// any non-negative value is usable.
        /// </summary>
        private int _indexAk;               //Index zvýrazněné aktivity
        /// <summary>
        /// Runs the rule check for the current disk in SET_PARAMS. Its Aetr messages are drawn by
        /// DRAW_AETR, and its first error is shown by DRAW_POZADI.
        /// </summary>
        private bbDataIVRidic _tnvUtil = new bbDataIVRidic();     //Util pro zjištění TNV
        /// <summary>
        /// Set once per left-button drag so SaveState runs only on the first MouseMove of the drag,
        /// not on every step; MouseDown resets it.
        /// </summary>
        private bool _draging;              //Probíhá dragování aktivity?

        /// <summary>
        /// Time under the cursor, drawn in the top-left corner by DRAW_POZADI; MinValue until the
        /// mouse first moves.
        /// </summary>
        private DateTime _mousedatetime = DateTime.MinValue;

        /// <summary>
        /// True while SET_PARAMS fills controls. The TextChanged, ValueChanged and CheckedChanged
        /// handlers return early while it is set, so filling fields doesn't write back into the
        /// disk or recurse into SET_PARAMS.
        /// </summary>
        private bool _onInit;               //Probíhá inicializace dat
        /// <summary>
        /// World point of the previous MouseMove; the next MouseMove computes its angle from this
        /// point.
        /// </summary>
        private PointF _pressed = new PointF(0, 0);//Stisknutý bod v souřadnicích plátna

        //---------------------------------------------------------------

        public frmKotoucky(bbLng lng)
        {
            // Sets up only the controls and their localisation; no disk data is loaded and
            // _kotoucky stays null.
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ID_KONTROLA"></param>
        /// <param name="ID_RIDICI"></param>
        /// <param name="ID_VOZIDLA"></param>
        /// <param name="Kotoucky"></param>
        public frmKotoucky(bbDBAppInfo info, long ID_KONTROLA, long ID_RIDICI, long ID_VOZIDLA, List<bbDATABLOCK_KOT> Kotoucky)
        {
            // Insert mode: every disk in Kotoucky is analysed from its image, given the driver and
            // vehicle loaded from the ids (when non-zero), and then given the stored speed
            // thresholds.
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            _info = info;
            _kotoucky = Kotoucky;
            _ID_KONTROLA = ID_KONTROLA;
            _ID_RIDICI = ID_RIDICI;
            _ID_VOZIDLO = ID_VOZIDLA;

            // Clears the cached norms before any check runs, so norms cached earlier are not
            // reused here.
            _tnvUtil.Normy.AetrNormyResetCasch();

            bbRIDIC r = null;
            // The driver and vehicle are each loaded once, through a short-lived commander, and
            // then copied to every disk in the loop below; an id of 0 leaves the disks' own values
            // unchanged.
            if (ID_RIDICI != 0)
            {
                using (bbDBCommander c = info.Database.CreateCommander())
                    r = bbRIDIC.LoadByID(c, ID_RIDICI);
            }

            bbVOZIDLO v = null;
            if (ID_VOZIDLA != 0)
            {
                using (bbDBCommander c = info.Database.CreateCommander())
                    v = bbVOZIDLO.LoadByID(c, ID_VOZIDLA);
            }

            //Pre-načtení a příprava
            _wait.Text = strWaitText;
            foreach (bbDATABLOCK_KOT k in Kotoucky)
            {
                // Progress shows the one-based position of the disk out of Kotoucky.Count, e.g.
                // the second of five logs 2 with range 0..5.
                _wait.Log(strWaitLog + (Kotoucky.IndexOf(k) + 1), 0, Kotoucky.Count, Kotoucky.IndexOf(k) + 1);
                PREPARE_IMAGE_ANALYSE(k);

                if (r != null)
                {
                    k.ID_RIDICI = r.ID_RIDICI;
                    k.STR_RIDIC = r.STR_RIDIC;
                }

                if (v != null)
                {
                    k.ID_VOZIDLA = v.ID_VOZIDLA;
                    k.STR_VOZIDLO = v.SPZ;
                }
            }
            // The wait window can also be shown by REDO_PROGRESS during image reading; it is
            // hidden once after all disks are analysed.
            _wait.Hide();


            // Order matters: speeds must be on every disk before SET_PARAMS computes overspeeds,
            // and VIEW_CENTER needs the current disk's image size.
            SET_SPEEDS();
            SET_PARAMS();
            VIEW_CENTER();
            TOOLSETUP();
            ctrl2DViewer.Invalidate();
        }

        /// <summary>
        /// Edit
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ID_KONTROLA"></param>
        /// <param name="ID_DATABLOCK"></param>
        /// <param name="ReadOnly"></param>
        public frmKotoucky(bbDBAppInfo info, long ID_KONTROLA, long ID_DATABLOCK, bool ReadOnly)
        {
            // Edit mode: loads one stored block with its data and calls EDIT.Prepare. No image
            // analysis and no SET_SPEEDS run, so the stored activities, graph and speed thresholds
            // are kept.
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            _info = info;
            _ID_KONTROLA = ID_KONTROLA;
            _kotoucky = new List<bbDATABLOCK_KOT>();

            using (bbDBCommander c = info.Database.CreateCommander())
            {
                bbDATABLOCK_KOT k = bbDATABLOCK_KOT.Load_KOT(c, ID_DATABLOCK);
                k.LoadKotData(c);
                k.EDIT.Prepare();

                _kotoucky.Add(k);
            }

            // Read-only only disables the save button; TOOLSETUP still decides its visibility from
            // the user's rights.
            if (ReadOnly)
                toolStripButton1.Enabled = false;

            VIEW_CENTER();
            SET_PARAMS();
            TOOLSETUP();
        }

        private void TOOLSETUP()
        {
            // The three toolbar checks Activities (tbDisk_02), Graph (tbDisk_01) and Speeds
            // (tbDisk_03) work as modes. The activity panel is shared by the first two modes, the
            // activity-type buttons belong to Activities alone, and the speed panel and min/max
            // buttons belong to Speeds.
            panel01_1_1.Visible = tbDisk_02.Checked || tbDisk_01.Checked;
            panel02_1_1.Visible = tbDisk_02.Checked || tbDisk_01.Checked;

            tbDisk_02_01.Visible = tbDisk_02.Checked;
            tbDisk_02_02.Visible = tbDisk_02.Checked;
            tbDisk_02_03.Visible = tbDisk_02.Checked;
            tbDisk_02_04.Visible = tbDisk_02.Checked;
            toolStripSeparator5.Visible = tbDisk_02.Checked;
            tbDisk_04.Visible = tbDisk_02.Checked;
            tbDisk_05.Visible = tbDisk_02.Checked;

            panel01_1_2.Visible = tbDisk_03.Checked;
            panel01_2_2.Visible = tbDisk_03.Checked;
            btnSetMinSpeed.Visible = tbDisk_03.Checked;
            btnSetMaxSpeed.Visible = tbDisk_03.Checked;

            toolStripButton1.Visible = bbPRAVA.PravoEditaceKot(_info);
        }



        /// <summary>
        /// Načte do formuláře parametry aktuálního kotoučku
        /// </summary>
        private void GET_PARAMS()
        {
            // Copies the current disk's four speed values into the user level of the settings.
            // btnSave_Click calls it after a successful save.
            if (Kotoucek == null)
                return;

            SET_MIN_SPEED.Value_USER = Kotoucek.EDIT.SPEEDS.MIN_SPEED;
            SET_MIN_SPEED_RADIUS.Value_USER = Kotoucek.EDIT.SPEEDS.MIN_SPEED_RADIUS;

            SET_MAX_SPEED.Value_USER = Kotoucek.EDIT.SPEEDS.MAX_SPEED;
            SET_MAX_SPEED_RADIUS.Value_USER = Kotoucek.EDIT.SPEEDS.MAX_SPEED_RADIUS;
        }

        /// <summary>
        /// Nastaví kotoučkům rychlosti z uložených parametrů
        /// </summary>
        private void SET_SPEEDS()
        {
            // Overwrites the thresholds of every disk in the queue with the stored settings,
            // passing 40, 40, 90 and 60 to GetValue for min speed, min radius, max speed and max
            // radius.
            foreach (bbDATABLOCK_KOT k in _kotoucky)
            {
                k.EDIT.SPEEDS.MIN_SPEED = SET_MIN_SPEED.GetValue(40);
                k.EDIT.SPEEDS.MIN_SPEED_RADIUS = SET_MIN_SPEED_RADIUS.GetValue(40);
                k.EDIT.SPEEDS.MAX_SPEED = SET_MAX_SPEED.GetValue(90);
                k.EDIT.SPEEDS.MAX_SPEED_RADIUS = SET_MAX_SPEED_RADIUS.GetValue(60);
            }
        }

        //
        //------------------------------------------------------------

        /// <summary>
        /// Vrátí informaci o Kotouck
        /// </summary>
        public bbDATABLOCK_KOT Kotoucek
        {
            // Clamps _index into range and stores the clamped value. With 3 disks and _index 5 it
            // becomes 2; with an empty queue it becomes -1 and the getter returns null.
            get
            {
                if (_index < 0) _index = 0;
                if (_index >= _kotoucky.Count) _index = _kotoucky.Count - 1;

                if (_index == -1)
                    return null;

                return _kotoucky[_index];
            }
        }

        //
        //------------------------------------------------------------


        private void tbLeft_Click(object sender, System.EventArgs e)
        {
            // Previous disk. Stops at the first one, and refreshes the panels and canvas only when
            // the index actually changed.
            if (_index > 0)
            {
                _index--;
                SET_PARAMS();
                ctrl2DViewer.Invalidate();
            }
        }

        /// <summary>
        /// Next disk. Stops at the last one, at _kotoucky.Count - 1.
        /// </summary>
        private void tbRight_Click(object sender, System.EventArgs e)
        {
            if (_index < _kotoucky.Count - 1)
            {
                _index++;
                SET_PARAMS();
                ctrl2DViewer.Invalidate();
            }
        }

        /// <summary>
        /// Fits the view to the whole image in millimetres at 300 DPI, origin at the image's
        /// top-left, passing 5 as the last argument, as GET_KOTOUCEK_IMAGE also does.
        /// </summary>
        private void VIEW_CENTER()
        {
            if (Kotoucek == null)
                return;

            ctrl2DViewer.ViewFitToRect(0, 0,
                (float)bbConvert.PXtoMMbyDPI(Kotoucek.IMG.Width, 300),
                (float)bbConvert.PXtoMMbyDPI(Kotoucek.IMG.Height, 300), 5);
        }

        /// <summary>
        /// Vrací střed Kotoučku v mm
        /// </summary>
        private PointF Center
        {
            // Disk centre taken as the image centre, in the same millimetre world units that the
            // canvas and every radius in EDIT.SETUP use; (0,0) when no disk is open.
            get
            {
                if (Kotoucek == null)
                    return new PointF(0, 0);

                return new PointF(
                    (float)bbConvert.PXtoMMbyDPI(Kotoucek.IMG.Width / 2, 300),
                    (float)bbConvert.PXtoMMbyDPI(Kotoucek.IMG.Height / 2, 300));
            }
        }

        /// <summary>
        /// Čas vybraného místa
        /// </summary>
        private DateTime time
        {
            // Converts _angleSelected to a time through the current disk's EDIT.AngleToTime.
            get
            {
                if (Kotoucek == null)
                    return DateTime.MinValue;

                return Kotoucek.EDIT.AngleToTime(_angleSelected);
            }
        }

        /// <summary>
        /// Vratí aktuální aktivitu
        /// </summary>
        private bbDATABLOCK_KOT_EDIT_ACTIVITY Actual_activity
        {
            get
            {

                // Returns null for a disk without activities, which every activity command treats
                // as "do nothing".
                if (Kotoucek.EDIT.ACTIVITIES.Count == 0)
                    return null;

                // Wraps the stored index so it stays valid after activities are removed. With 5
                // activities, _indexAk 7 becomes 2 and is kept.
                _indexAk %= Kotoucek.EDIT.ACTIVITIES.Count;
                return Kotoucek.EDIT.ACTIVITIES[_indexAk];
            }
        }

        /// <summary>
        /// Nastaví stav checků
        /// </summary>
        private void SET_STATE_ACT()
        {
            // Mirrors the selected activity's type onto the four type buttons, so that at most one
            // of them is checked; with no activity all four are cleared.
            bbDATABLOCK_KOT_EDIT_ACTIVITY i = Actual_activity;

            if (i == null)
            {
                tbDisk_02_01.Checked = false;
                tbDisk_02_02.Checked = false;
                tbDisk_02_03.Checked = false;
                tbDisk_02_04.Checked = false;

                return;
            }

            tbDisk_02_01.Checked = i.TYP == a.h.바믥();
            tbDisk_02_02.Checked = i.TYP == a.h.바믠();
            tbDisk_02_03.Checked = i.TYP == a.h.바믑();
            tbDisk_02_04.Checked = i.TYP == a.h.바뮱();
        }

        /// <summary>
        /// Type commands share one pattern: SaveState before the change so Undo can restore it,
        /// SetActivityType, then repaint and SET_PARAMS so the lists and sums follow the new type.
        /// </summary>
        private void ACT_TO_MOVE(object sender, System.EventArgs e)
        {
            if (Actual_activity == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.SetActivityType(Actual_activity, a.h.바믥());
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        private void ACT_TO_STOP(object sender, System.EventArgs e)
        {
            if (Actual_activity == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.SetActivityType(Actual_activity, a.h.바믠());
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        private void ACT_TO_WORK(object sender, System.EventArgs e)
        {
            if (Actual_activity == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.SetActivityType(Actual_activity, a.h.바믑());
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        private void ACT_TO_SPEED(object sender, System.EventArgs e)
        {
            if (Actual_activity == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.SetActivityType(Actual_activity, a.h.바뮱());
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }


        /// <summary>
        /// Inserts an activity at the last clicked angle, not at the current cursor angle.
        /// </summary>
        private void ADD_ACT(object sender, System.EventArgs e)
        {
            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.VlozitAktivitu(_angleSelected);
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        /// <summary>
        /// Removes the selected activity. The Delete key also reaches this handler through
        /// ctrl2DViewer_KeyDown.
        /// </summary>
        private void REM_ACT(object sender, System.EventArgs e)
        {
            bbDATABLOCK_KOT_EDIT_ACTIVITY ac = Actual_activity;
            if (ac == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.OdstranitAktivitu(ac);
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        /// <summary>
        /// check01/02/03 make the three mode buttons behave like radio buttons, then reapply
        /// visibility and refresh the panels.
        /// </summary>
        private void check01_Click(object sender, System.EventArgs e)
        {
            tbDisk_02.Checked = true;
            tbDisk_01.Checked = false;
            tbDisk_03.Checked = false;

            ctrl2DViewer.Invalidate();

            TOOLSETUP();
            SET_PARAMS();
        }

        private void check02_Click(object sender, System.EventArgs e)
        {
            tbDisk_02.Checked = false;
            tbDisk_01.Checked = true;
            tbDisk_03.Checked = false;

            ctrl2DViewer.Invalidate();

            TOOLSETUP();
            SET_PARAMS();
        }

        private void check03_Click(object sender, System.EventArgs e)
        {
            tbDisk_02.Checked = false;
            tbDisk_01.Checked = false;
            tbDisk_03.Checked = true;

            ctrl2DViewer.Invalidate();

            TOOLSETUP();
            SET_PARAMS();
        }

        /// <summary>
        /// Moves the start of the graph range to the last clicked angle; DRAW_OBOR draws the range
        /// from ANGLE_START to ANGLE_END. The Home key calls this handler too.
        /// </summary>
        private void OBOROVAT_START(object sender, System.EventArgs e)
        {
            if (Kotoucek == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.ANGLE_START = _angleSelected;

            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        private void OBOROVAT_KONEC(object sender, System.EventArgs e)
        {
            if (Kotoucek == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.ANGLE_END = _angleSelected;

            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        /// <summary>
        /// Sets ANGLE_MIDNIGHT to the last clicked angle; DRAW_MIDNIGH draws the marker for it.
        /// </summary>
        private void NASTAV_PULNOC(object sender, System.EventArgs e)
        {
            if (Kotoucek == null)
                return;

            Kotoucek.EDIT.SaveState();
            Kotoucek.EDIT.ANGLE_MIDNIGHT = _angleSelected;

            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        /// <summary>
        /// Undo and Redo act on the current disk's EDIT state saved by SaveState; the panels are
        /// refreshed afterwards because the activities and graph may have changed.
        /// </summary>
        private void UNDO(object sender, System.EventArgs e)
        {
            Kotoucek.EDIT.Undo();
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        private void REDO(object sender, System.EventArgs e)
        {
            Kotoucek.EDIT.Redo();
            ctrl2DViewer.Invalidate();
            SET_PARAMS();
        }

        /// <summary>
        /// Progress callback handed to bbImageReading.ReadImage; it forwards the value to the wait
        /// window.
        /// </summary>
        private void REDO_PROGRESS(int i)
        {
            _wait.Log2(strProhledavaniKotoucku, i);
        }

        /// <summary>
        /// Runs image analysis on one disk and replaces its activities and graph points with the
        /// results, then calls EDIT.Prepare once both lists are filled.
        /// </summary>
        private void PREPARE_IMAGE_ANALYSE(bbDATABLOCK_KOT p)
        {
            ImageReading.bbImageReading ird = new ImageReading.bbImageReading();
            ird.ReadImage(p.IMG, p.EDIT.SETUP, REDO_PROGRESS);


            p.EDIT.ACTIVITIES.Clear();
            foreach (ImageReading.bbImageReading.Activity s in ird.Activities)
            {
                // Any activity type the reader returns that none of the checks below match keeps
                // the same type that Pohotovost gets.
                string type = a.h.바뮱();

                // The checks are independent ifs, not else-ifs; each reader type maps to one of
                // the four type strings that the ACT_TO_* handlers also use.
                if (s.Type == ImageReading.bbImageReading.ActivityType.Prestavka)
                    type = a.h.바믠();

                if (s.Type == ImageReading.bbImageReading.ActivityType.Prace)
                    type = a.h.바믑();

                if (s.Type == ImageReading.bbImageReading.ActivityType.Rizeni)
                    type = a.h.바믥();

                if (s.Type == ImageReading.bbImageReading.ActivityType.Pohotovost)
                    type = a.h.바뮱();

                bbDATABLOCK_KOT_EDIT_ACTIVITY ac = new bbDATABLOCK_KOT_EDIT_ACTIVITY();
                ac.TYP = type;
                ac.ANGLE = s.Angle;

                p.EDIT.ACTIVITIES.Add(ac);
            }

            // Top and bottom km points go into one GRAPH list. Activity angles are stored as read,
            // while km-point angles are mirrored as 360 - angle (30 becomes 330) and passed
            // through bbMath2D.OrezUhel; radii are converted from pixels to millimetres at 300
            // DPI.
            p.EDIT.GRAPH.Clear();
            foreach (ImageReading.bbImageReading.KmPoint s in ird.KmTopPoints)
            {
                bbDATABLOCK_KOT_GRAPH_POINT km_p = new bbDATABLOCK_KOT_GRAPH_POINT();
                km_p.ANGLE = bbMath2D.OrezUhel(360 - s.Angle);
                km_p.VALUE = bbConvert.PXtoMMbyDPI(s.Radius, 300);
                p.EDIT.GRAPH.Add(km_p);
            }
            foreach (ImageReading.bbImageReading.KmPoint s in ird.KmBotPoints)
            {
                bbDATABLOCK_KOT_GRAPH_POINT km_p = new bbDATABLOCK_KOT_GRAPH_POINT();
                km_p.ANGLE = bbMath2D.OrezUhel(360 - s.Angle);
                km_p.VALUE = bbConvert.PXtoMMbyDPI(s.Radius, 300);
                p.EDIT.GRAPH.Add(km_p);
            }

            p.EDIT.Prepare();
        }


        /// <summary>
        /// Re-runs analysis on the current disk, replacing its edited activities and graph; unlike
        /// the edit commands, it doesn't call SaveState first.
        /// </summary>
        private void REANALYZE(object sender, System.EventArgs e)
        {
            PREPARE_IMAGE_ANALYSE(Kotoucek);

            _wait.Hide();

            SET_PARAMS();
            ctrl2DViewer.Invalidate();
        }


        /// <summary>
        /// Toggles max-speed pick mode and clears min mode, so at most one is active. The next left
        /// click on the canvas then sets that radius, and MouseUp clears both modes.
        /// </summary>
        private void NASTAV_MAX(object sender, System.EventArgs e)
        {
            btnSetMinSpeed.Checked = false;
            btnSetMaxSpeed.Checked = !btnSetMaxSpeed.Checked;
        }

        private void NASTAV_MIN(object sender, System.EventArgs e)
        {
            btnSetMaxSpeed.Checked = false;
            btnSetMinSpeed.Checked = !btnSetMinSpeed.Checked;
        }

        /// <summary>
        /// Draws two text boxes anchored to screen corners. The top-left box shows the cursor time,
        /// plus the speed at the cursor radius in Speeds mode; the bottom-left box shows the
        /// GET_HINT message or, when there is none, the first rule-check error.
        /// </summary>
        private void DRAW_POZADI(Graphics g)
        {
            //Vykreslit zjištěné parametry
            PointF lu = ctrl2DViewer.ScreenToWorld(8, 8);
            // The corners are 8 px from the left, one 8 px down and one 24 px above the bottom.
            // The font size is the world width of 20 screen pixels, so the text keeps about the
            // same screen size at any zoom.
            PointF ld = ctrl2DViewer.ScreenToWorld(8, ctrl2DViewer.Height - 24);

            PointF s1 = ctrl2DViewer.ScreenToWorld(20, 0);

            float w = s1.X - lu.X;

            using (Font f = new Font(a.h.밢믓(), w, FontStyle.Regular, GraphicsUnit.Millimeter))
            {
                string txt1 = _mousedatetime.ToString(a.h.밢믬());
                if (tbDisk_03.Checked)
                    txt1 += a.h.밢뮨() + Kotoucek.EDIT.SPEEDS.RadiusToSpeed(_radius).ToString(a.h.바믔()) + a.h.밢밤();

                SizeF txt1s = g.MeasureString(txt1, f);
                g.FillRectangle(Brushes.Blue, lu.X, lu.Y, txt1s.Width, txt1s.Height);
                g.DrawString(txt1, f, Brushes.Yellow, lu);

                string txt2 = GET_HINT();
                if (txt2 == string.Empty)
                    if (_tnvUtil.Aetr != null)
                        if (_tnvUtil.Aetr.Messages.FirstError != null)
                            txt2 = _tnvUtil.Aetr.Messages.FirstError.ToString();

                if (txt2 != string.Empty)
                {
                    txt1s = g.MeasureString(txt2, f);
                    g.FillRectangle(Brushes.Yellow, ld.X, ld.Y, txt1s.Width, txt1s.Height);
                    g.DrawString(txt2, f, Brushes.Blue, ld);
                }
            }
        }

        /// <summary>
        /// Draws a red triangle outside the mode ring: its tip is ModeRadiusEnd + 7 from the centre
        /// along ANGLE_MIDNIGHT, and its other corners lie 7 units back at +170 and +190 degrees,
        /// so it points inward with a 20 degree spread. Y is subtracted because world Y grows
        /// downward.
        /// </summary>
        private void DRAW_MIDNIGH(Graphics g)
        {
            bbDATABLOCK_KOT t = Kotoucek;
            PointF c = Center;

            PointF[] pts = new PointF[3];

            PointF output = bbMath2D.AngleVect(Kotoucek.EDIT.ANGLE_MIDNIGHT);
            pts[0].X = c.X + output.X * (float)(Kotoucek.EDIT.SETUP.ModeRadiusEnd + 7);
            pts[0].Y = c.Y - output.Y * (float)(Kotoucek.EDIT.SETUP.ModeRadiusEnd + 7);

            output = bbMath2D.AngleVect(Kotoucek.EDIT.ANGLE_MIDNIGHT + 190);
            pts[1].X = pts[0].X + output.X * 7;
            pts[1].Y = pts[0].Y - output.Y * 7;

            output = bbMath2D.AngleVect(Kotoucek.EDIT.ANGLE_MIDNIGHT + 170);
            pts[2].X = pts[0].X + output.X * 7;
            pts[2].Y = pts[0].Y - output.Y * 7;

            using (SolidBrush sb = new SolidBrush(Color.FromArgb(128, Color.Red)))
                g.FillPolygon(sb, pts);
        }

        /// <summary>
        /// Highlights the selected activity with a semi-transparent blue band from its start angle
        /// to ActivityAngleEnd, just outside the mode ring, from ModeRadiusEnd to ModeRadiusEnd +
        /// 5.
        /// </summary>
        private void DRAW_ACT_ACT(Graphics g)
        {
            bbDATABLOCK_KOT_EDIT_ACTIVITY i = Actual_activity;
            if (i == null)
                return;

            //Vyplnit
            using (SolidBrush b = new SolidBrush(Color.FromArgb(127, Color.Blue)))
                bbBarArc.FillClc(g, b, Center, i.ANGLE, Kotoucek.EDIT.ActivityAngleEnd(i), Kotoucek.EDIT.SETUP.ModeRadiusEnd, Kotoucek.EDIT.SETUP.ModeRadiusEnd + 5);
        }

        /// <summary>
        /// Lime triangle marking _angleSelected, with its tip on ModeRadiusEnd and its other
        /// corners 5 units out at ±30 degrees, so it points at the disk centre.
        /// </summary>
        private void DRAW_ACT_MARKER(Graphics g)
        {
            bbDATABLOCK_KOT t = Kotoucek;
            PointF c = Center;

            PointF[] pts = new PointF[3];

            PointF output = bbMath2D.AngleVect(_angleSelected);
            pts[0].X = c.X + output.X * (float)Kotoucek.EDIT.SETUP.ModeRadiusEnd;
            pts[0].Y = c.Y - output.Y * (float)Kotoucek.EDIT.SETUP.ModeRadiusEnd;

            output = bbMath2D.AngleVect(_angleSelected + 30);
            pts[1].X = pts[0].X + output.X * 5;
            pts[1].Y = pts[0].Y - output.Y * 5;


            output = bbMath2D.AngleVect(_angleSelected - 30);
            pts[2].X = pts[0].X + output.X * 5;
            pts[2].Y = pts[0].Y - output.Y * 5;

            using (SolidBrush sb = new SolidBrush(Color.FromArgb(200, Color.Lime)))
                g.FillPolygon(sb, pts);
        }

        /// <summary>
        /// Fills each activity's span in its type colour. In Graph mode the band starts at
        /// KmRadiusEnd instead of KmRadiusStart so it leaves the km ring uncovered, and activities
        /// of the a.h.바믥() type get a silver fill over that ring instead.
        /// </summary>
        private void DRAW_ACT_ALL(Graphics g)
        {
            double radius_X = Kotoucek.EDIT.SETUP.KmRadiusStart;
            if (tbDisk_01.Checked)
                radius_X = Kotoucek.EDIT.SETUP.KmRadiusEnd;

            //Vyplnit
            foreach (bbDATABLOCK_KOT_EDIT_ACTIVITY s in Kotoucek.EDIT.ACTIVITIES)
            {
                // Activities of the a.h.바뮱() type, the one ACT_TO_SPEED sets and image analysis
                // uses as default, get no coloured band.
                if (s.TYP != a.h.바뮱())
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(200, lornerex.Welmerio.Design.Colors.ActivityToColor(s.TYP))))
                        bbBarArc.FillClc(
                            g,
                            b,
                            Center,
                            s.ANGLE,
                            Kotoucek.EDIT.ActivityAngleEnd(s),
                            radius_X,
                            Kotoucek.EDIT.SETUP.ModeRadiusEnd);

                if (tbDisk_01.Checked)
                    if (s.TYP == a.h.바믥())
                        using (SolidBrush b = new SolidBrush(Color.FromArgb(200, Color.Silver)))
                            bbBarArc.FillClc(
                                g,
                                b,
                                Center,
                                s.ANGLE,
                                Kotoucek.EDIT.ActivityAngleEnd(s),
                                Kotoucek.EDIT.SETUP.KmRadiusStart,
                                Kotoucek.EDIT.SETUP.KmRadiusEnd);
            }
        }

        /// <summary>
        /// Draws the graph range as a thin lime band just inside KmRadiusStart, plus a triangle at
        /// ANGLE_START that reaches out to ModeRadiusEnd and leans 2.5 degrees forward to show
        /// which end is the start.
        /// </summary>
        private void DRAW_OBOR(Graphics g)
        {
            //Rozsah grafu
            using (SolidBrush b = new SolidBrush(Color.FromArgb(127, Color.Lime)))
            {
                bbBarArc.FillClc(
                     g,
                     b,
                     Center,
                     Kotoucek.EDIT.ANGLE_START,
                     Kotoucek.EDIT.ANGLE_END,
                     Kotoucek.EDIT.SETUP.KmRadiusStart - 2,
                     Kotoucek.EDIT.SETUP.KmRadiusStart);


                //Značky okruhu
                PointF c = Center;
                PointF[] pts = new PointF[3];

                PointF output = bbMath2D.AngleVect(Kotoucek.EDIT.ANGLE_START);
                pts[0].X = c.X + output.X * (float)(Kotoucek.EDIT.SETUP.KmRadiusStart - 2);
                pts[0].Y = c.Y - output.Y * (float)(Kotoucek.EDIT.SETUP.KmRadiusStart - 2);
                pts[1].X = c.X + output.X * (float)Kotoucek.EDIT.SETUP.ModeRadiusEnd;
                pts[1].Y = c.Y - output.Y * (float)Kotoucek.EDIT.SETUP.ModeRadiusEnd;

                output = bbMath2D.AngleVect(Kotoucek.EDIT.ANGLE_START + 2.5);
                pts[2].X = c.X + output.X * (float)(Kotoucek.EDIT.SETUP.KmRadiusStart);
                pts[2].Y = c.Y - output.Y * (float)(Kotoucek.EDIT.SETUP.KmRadiusStart);
                g.FillPolygon(b, pts);
            }
        }

        /// <summary>
        /// When the cursor angle touches an activity start, draws a lime wedge from the centre out
        /// to ModeRadiusStart. Its narrow base spans ±10 degrees at radius 5, so it shows which
        /// boundary a left drag would move.
        /// </summary>
        private void DRAW_ACT_HIGHLIGHT(Graphics g)
        {
            //Pokud je nad kruhem
            bbDATABLOCK_KOT_EDIT_ACTIVITY ac = Kotoucek.EDIT.TouchActivityStart(_angle);
            if (ac != null)
            {
                PointF c = Center;
                PointF[] pts = new PointF[4];

                pts[0].X = c.X;
                pts[0].Y = c.Y;

                PointF output = bbMath2D.AngleVect(ac.ANGLE + 10);
                pts[1].X = c.X + (float)(output.X * 5);
                pts[1].Y = c.Y - (float)(output.Y * 5);

                output = bbMath2D.AngleVect(ac.ANGLE);
                pts[2].X = c.X + (float)(output.X * Kotoucek.EDIT.SETUP.ModeRadiusStart);
                pts[2].Y = c.Y - (float)(output.Y * Kotoucek.EDIT.SETUP.ModeRadiusStart);

                output = bbMath2D.AngleVect(ac.ANGLE - 10);
                pts[3].X = c.X + (float)(output.X * 5);
                pts[3].Y = c.Y - (float)(output.Y * 5);

                using (SolidBrush b = new SolidBrush(Color.FromArgb(128, Color.Lime)))
                    g.FillPolygon(b, pts);
            }
        }

        /// <summary>
        /// Graph mode only. Plots each GRAPH point that PointVJizde accepts and joins consecutive
        /// accepted points with a line in list order.
        /// </summary>
        private void DRAW_GRAPH(Graphics g)
        {
            //Jen pokud je zapnut editor grafu !!
            if (!tbDisk_01.Checked)
                return;

            // Edge points are drawn small and lime; the point under the cursor (TouchPoint) is
            // drawn red, which is the one a click would remove.
            PointF c = Center;

            // (0,0) marks "no previous point", so the first accepted point starts the line without
            // a segment.
            PointF oldpoint = new PointF(0, 0);
            bbDATABLOCK_KOT_GRAPH_POINT hp = Kotoucek.EDIT.TouchPoint(_angle, _radius);
            foreach (bbDATABLOCK_KOT_GRAPH_POINT s in Kotoucek.EDIT.GRAPH)
                if (Kotoucek.EDIT.PointVJizde(s.ANGLE, s.VALUE))
                {
                    PointF newpoint = bbMath2D.AngleVect(s.ANGLE);
                    newpoint.X = c.X + newpoint.X * (float)s.VALUE;
                    newpoint.Y = c.Y - newpoint.Y * (float)s.VALUE;

                    if (s.Edge)
                        g.FillEllipse(Brushes.Lime, newpoint.X - 0.1f, newpoint.Y - 0.1f, 0.2f, 0.2f);
                    else
                    if (s == hp)
                        g.FillEllipse(Brushes.Red, newpoint.X - 0.2f, newpoint.Y - 0.2f, 0.4f, 0.4f);
                    else
                        g.FillEllipse(Brushes.Blue, newpoint.X - 0.2f, newpoint.Y - 0.2f, 0.4f, 0.4f);

                    // A pen width of 0 draws one device pixel in GDI+, so the line stays thin at
                    // any zoom.
                    if (oldpoint != new PointF(0, 0))
                        using (Pen p = new Pen(Color.Lime, 0))
                            g.DrawLine(p, oldpoint, newpoint);

                    oldpoint = newpoint;
                }
        }

        /// <summary>
        /// Marks in orange, inside KmRadiusStart, the time overlap set by SetPrekryv, either by
        /// AukceRychlisti or by the caller that opened this form for an overlapping block. MinValue
        /// from GetPrekryv means no overlap is set.
        /// </summary>
        private void DRAW_PREKRYV(Graphics g)
        {
            DateTime palce_from, palce_to;
            Kotoucek.EDIT.GetPrekryv(out palce_from, out palce_to);
            if (palce_from == DateTime.MinValue)
                return;

            double angle1 = Kotoucek.EDIT.TimeToAngle(palce_from);
            double angle2 = Kotoucek.EDIT.TimeToAngle(palce_to);

            //Vyplnit
            using (SolidBrush b = new SolidBrush(Color.FromArgb(255, Color.Orange)))
                bbBarArc.FillClc(
                    g,
                    b,
                    Center,
                    angle1,
                    angle2,
                    Kotoucek.EDIT.SETUP.KmRadiusStart - 2,
                    Kotoucek.EDIT.SETUP.KmRadiusStart);
        }

        /// <summary>
        /// Draws each rule-check error as a yellow band, clamping its time range to the disk's
        /// CAS_OD..CAS_DO before converting to angles so errors that extend past the disk don't
        /// wrap around it.
        /// </summary>
        private void DRAW_AETR(Graphics g)
        {
            AetrIII.Aetr aetr = _tnvUtil.Aetr;
            if (aetr == null)
                return;

            double angle1, angle2;
            foreach (AetrMessage s in aetr.Messages)
                if (s.Error)
                {
                    //Ošetření zjištěných chyb
                    DateTime from = s.CAS_OD;
                    DateTime to = s.CAS_DO;

                    if (from < Kotoucek.CAS_OD) from = Kotoucek.CAS_OD;
                    if (to > Kotoucek.CAS_DO) to = Kotoucek.CAS_DO;

                    angle1 = Kotoucek.EDIT.TimeToAngle(from);
                    angle2 = Kotoucek.EDIT.TimeToAngle(to);

                    //Vyplnit
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(128, Color.Yellow)))
                        bbBarArc.FillClc(
                            g,
                            b,
                            Center,
                            angle1,
                            angle2,
                            Kotoucek.EDIT.SETUP.KmRadiusStart - 4,
                            Kotoucek.EDIT.SETUP.KmRadiusStart - 2);
                }
        }

        /// <summary>
        /// Speeds mode only. Shades the disk's time span between the min and max speed radii, then
        /// draws a cursor marker and every speed marker as 0.5 degree wedges from MAX_SPEED_RADIUS
        /// out to their radius.
        /// </summary>
        private void DRAW_SPEEDS(Graphics g)
        {
            if (!tbDisk_03.Checked)
                return;

            double angle1, angle2;

            angle1 = Kotoucek.EDIT.TimeToAngle(Kotoucek.CAS_OD);
            angle2 = Kotoucek.EDIT.TimeToAngle(Kotoucek.CAS_DO);
            //Vyplnit


            using (SolidBrush b = new SolidBrush(Color.FromArgb(128, Color.PeachPuff)))
                bbBarArc.FillClc(
                    g,
                    b,
                    Center,
                    angle1,
                    angle2,
                    Kotoucek.EDIT.SPEEDS.MIN_SPEED_RADIUS,
                    Kotoucek.EDIT.SPEEDS.MAX_SPEED_RADIUS);

            //Dodatečný marker na přesné okrouhlé hodnotě
            Color color = Color.Green;
            // Snaps the cursor angle to the nearest half degree: 37.3 gives 74.6, rounds to 75,
            // and becomes 37.5, so the wedge spans 37.25 to 37.75.
            double angle = Math.Round(_angle * 2) / 2;

            // The cursor marker turns red once the cursor lies beyond MAX_SPEED_RADIUS.
            if (_radius > Kotoucek.EDIT.SPEEDS.MAX_SPEED_RADIUS) color = Color.Red;
            using (SolidBrush b = new SolidBrush(Color.FromArgb(128, color)))
                bbBarArc.FillClc(
                    g,
                    b,
                    Center,
                    angle + 0.25,
                    angle - 0.25,
                    Kotoucek.EDIT.SPEEDS.MAX_SPEED_RADIUS,
                    _radius);

            // Each stored speed marker gets its own red wedge from MAX_SPEED_RADIUS to its own
            // radius.
            foreach (bbDATABLOCK_KOT_EDIT_SPEED s in Kotoucek.EDIT.SPEEDS)
                using (SolidBrush b = new SolidBrush(Color.FromArgb(128, Color.Red)))
                    bbBarArc.FillClc(
                        g,
                        b,
                        Center,
                        s.Angle + 0.25,
                        s.Angle - 0.25,
                        Kotoucek.EDIT.SPEEDS.MAX_SPEED_RADIUS,
                        s.Radius);
        }

        /// <summary>
        /// Paint order sets the layering: the image first, then the range, overlap, activities,
        /// errors, graph and speeds, then the selection and markers, and the text boxes last so
        /// nothing covers them.
        /// </summary>
        private void ctrl2DViewer_OnRenderView(Graphics g)
        {
            bbDATABLOCK_KOT t = Kotoucek;
            if (t == null)
                return;

            g.DrawImageUnscaled(t.IMG, 0, 0);

            DRAW_OBOR(g);
            DRAW_PREKRYV(g);
            DRAW_ACT_ALL(g);
            DRAW_AETR(g);
            DRAW_GRAPH(g);
            DRAW_SPEEDS(g);
            DRAW_ACT_ACT(g);
            DRAW_MIDNIGH(g);
            DRAW_ACT_MARKER(g);
            DRAW_ACT_HIGHLIGHT(g);
            DRAW_POZADI(g);



        }

        /// <summary>
        /// Left and middle clicks select. The activity under the angle becomes current (or index 0
        /// when none is hit), the list and type buttons are synced, and then the mode-specific edit
        /// runs.
        /// </summary>
        private void ctrl2DViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;

            _angleSelected = _angle;
            bbDATABLOCK_KOT_EDIT_ACTIVITY o = Kotoucek.EDIT.TouchActivity(_angleSelected);
            if (o != null)
                _indexAk = Kotoucek.EDIT.ACTIVITIES.IndexOf(o);
            else
                _indexAk = 0;

            // Keeps the activity list selection on the same index as the canvas selection.
            tlTahListActivity.SelectedIndex = _indexAk;

            _draging = false;
            SET_STATE_ACT();

            // In Graph mode a click inside the ride area toggles a point: it removes the touched
            // point or adds a new one at the cursor. SaveState runs before either change.
            if (tbDisk_01.Checked)
                if (Kotoucek.EDIT.PointVJizde(_angle, _radius))
                {
                    Kotoucek.EDIT.SaveState();

                    bbDATABLOCK_KOT_GRAPH_POINT p = Kotoucek.EDIT.TouchPoint(_angle, _radius);
                    if (p != null)
                        Kotoucek.EDIT.RemPoint(p);
                    else
                        Kotoucek.EDIT.AddPoint(_angle, _radius);

                    SET_PARAMS();
                    ctrl2DViewer.Invalidate();
                }


            // In Speeds mode a click either adds a speed marker at the cursor or, when a min or
            // max pick button is checked, sets that radius. The set radius is also copied to every
            // queued disk whose SET_BY_EDITOR is still false.
            if (tbDisk_03.Checked)
            {
                if (!btnSetMinSpeed.Checked && !btnSetMaxSpeed.Checked)
                {
                    Kotoucek.EDIT.SPEEDS.SET_BY_EDITOR = true;
                    Kotoucek.EDIT.SPEEDS.AddSpeed(_angle, _radius);
                    Invalidate();
                }

                if (btnSetMinSpeed.Checked)
                {
                    Kotoucek.EDIT.SPEEDS.SET_BY_EDITOR = true;
                    Kotoucek.EDIT.SPEEDS.MIN_SPEED_RADIUS = _radius;

                    foreach (bbDATABLOCK_KOT i in _kotoucky)
                        if (!i.EDIT.SPEEDS.SET_BY_EDITOR)
                            i.EDIT.SPEEDS.MIN_SPEED_RADIUS = _radius;

                    Invalidate();
                }

                if (btnSetMaxSpeed.Checked)
                {
                    Kotoucek.EDIT.SPEEDS.SET_BY_EDITOR = true;
                    Kotoucek.EDIT.SPEEDS.MAX_SPEED_RADIUS = _radius;

                    foreach (bbDATABLOCK_KOT i in _kotoucky)
                        if (!i.EDIT.SPEEDS.SET_BY_EDITOR)
                            i.EDIT.SPEEDS.MAX_SPEED_RADIUS = _radius;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Updates the cursor angle, radius and time. In Activities or Graph mode a left drag on an
        /// activity start moves that boundary, and in Speeds mode a left drag keeps adding speed
        /// markers.
        /// </summary>
        private void ctrl2DViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (Kotoucek == null)
                return;

            // output is the current world point, but the angle below is computed from _pressed,
            // the point stored by the previous call; Y is mirrored about the centre so angles grow
            // counter-clockwise on screen.
            PointF output = ctrl2DViewer.ScreenToWorld(e.X, e.Y);
            PointF middle = Center;

            //Najdi úhel
            double angle = Kotoucek.EDIT.RoundAngle(bbMath2D.PrimkaUhel(
                 middle.X,
                 middle.Y,
                 _pressed.X,
                 middle.Y + (middle.Y - _pressed.Y)
                 ));

            //Jen informace
            _mousedatetime = Kotoucek.EDIT.AngleToTime(_angle);

            // Radius is the distance from the disk centre to the current point, in the same units
            // as the SETUP radii.
            _radius = bbMath2D.DelkaUsecky(middle.X, middle.Y, output.X, output.Y);

            //Aktivity umí tahat ??
            if (tbDisk_02.Checked || tbDisk_01.Checked)
            {
                // The boundary is looked up at the stored _angle, and the move is by the
                // difference between the new and stored angles; _angle is only overwritten
                // afterwards, so the order of these steps matters.
                bbDATABLOCK_KOT_EDIT_ACTIVITY p = Kotoucek.EDIT.TouchActivityStart(_angle);
                if (p != null)
                    if (e.Button == MouseButtons.Left)
                    {
                        // SaveState runs only on the first step of a drag, so one Undo reverts the
                        // whole drag.
                        if (!_draging)
                        {
                            _draging = true;
                            Kotoucek.EDIT.SaveState();
                        }

                        Kotoucek.EDIT.MoveActivity(p, angle - _angle);
                    }
            }

            _angle = angle;
            _pressed = output;


            //(Pouze pokud je zapnuta správa rych
            if (tbDisk_03.Checked)
                if (e.Button == MouseButtons.Left)
                {
                    // Marks the disk as edited by hand, which stops later min/max propagation from
                    // other disks overwriting its thresholds.
                    Kotoucek.EDIT.SPEEDS.SET_BY_EDITOR = true;
                    Kotoucek.EDIT.SPEEDS.AddSpeed(_angle, _radius);
                    Invalidate();
                }


            ctrl2DViewer.Invalidate();
        }


        /// <summary>
        /// Min and max pick modes last for one click only; both are cleared on release and the
        /// panels are refreshed.
        /// </summary>
        private void ctrl2DViewer_MouseUp(object sender, MouseEventArgs e)
        {
            if (btnSetMinSpeed.Checked)
                btnSetMinSpeed.Checked = false;
            if (btnSetMaxSpeed.Checked)
                btnSetMaxSpeed.Checked = false;

            SET_PARAMS();
        }

        /// <summary>
        /// Nastaví stav "hodnot"
        /// </summary>
        private void SEL_SPEEDSET()
        {
            // Button captions show strNastav, a separator and the current threshold formatted by
            // an a.h format string.
            btnSetMaxSpeed.Text = strNastav + a.h.밢믜() +
                Kotoucek.EDIT.SPEEDS.MAX_SPEED.ToString(a.h.밢믊());

            btnSetMinSpeed.Text = strNastav + a.h.밢믜() +
                Kotoucek.EDIT.SPEEDS.MIN_SPEED.ToString(a.h.밢믊());
        }

        /// <summary>
        /// Refills every panel from the current disk and recomputes derived data. Callers must have
        /// a current disk, as every field below reads Kotoucek.
        /// </summary>
        private void SET_PARAMS()
        {
            try
            {
                // Set first and cleared in finally, so the change handlers stay quiet even if
                // filling fails part way.
                _onInit = true;

                tslInfo.Text = (_index + 1).ToString() + a.h.밢믆() + _kotoucky.Count.ToString();

                SEL_SPEEDSET();

                // A focused box is skipped: its TextChanged handler calls SET_PARAMS on each
                // keystroke, and rewriting its text would fight the user's typing.
                if (!txtTachometerStart.Focused)
                    txtTachometerStart.Text = Kotoucek.TACHSTART.ToString();

                if (!txtTachometerEnd.Focused)
                    txtTachometerEnd.Text = Kotoucek.TACHKONEC.ToString();

                txtKmTach.Text = Kotoucek.KM.ToString();
                txtKmGr.Text = Kotoucek.KM_GRAF.ToString();
                txtKomentar.Text = Kotoucek.POZNAMKA;


                //Rozdíl délky
                int dif = (int)Math.Round(Math.Abs(Kotoucek.KM_GRAF - Kotoucek.KM));
                // Difference between graph km and tacho km, rounded with banker's rounding: 9.5
                // becomes 10 and turns the box red, while 8.5 becomes 8 and doesn't.
                txtKM.Text = dif.ToString();
                if (dif >= 10)
                    txtKM.BackColor = Color.Red;
                else
                    txtKM.BackColor = SystemColors.Control;

                // Copies the disk's OSADKA_BOOL to every data item before speeds are recalculated.
                foreach (object o in Kotoucek.Data)
                    ((bbDATA)o).OSADKA_BOOL = Kotoucek.OSADKA_BOOL;

                // Speeds are recalculated before the thresholds are shown and overspeeds are
                // listed, so both reflect the latest edits.
                Kotoucek.CalculateSpeeds();

                txtMinSpeedValue.Text = Kotoucek.EDIT.SPEEDS.MIN_SPEED.ToString();
                txtMaxSpeedValue.Text = Kotoucek.EDIT.SPEEDS.MAX_SPEED.ToString();

                // The overspeed count is stored on the disk as PREKROCENI, so it is saved with the
                // block.
                List<bbDATABLOCK_KOT_EDIT_OVERSPEED> ov = Kotoucek.EDIT.GetOverspeeds();
                tlTahListOverspeed.FromObjects(ov);
                tlTahListOverspeed.PrepareRows();

                Kotoucek.PREKROCENI = ov.Count;


                tlTahListActivity.FromObjects(Kotoucek.Data);
                tlTahListActivity.PrepareRows();

                // Four summary rows, one per activity type, in a fixed order; each row's duration
                // and km are summed over the disk's data for that type.
                SUM_ITEM[] suma = new SUM_ITEM[4];

                suma[0] = new SUM_ITEM();
                suma[0].Empty = a.h.밢밞();
                suma[0].TYP = a.h.바믥();
                suma[0].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(a.h.바믥());
                suma[0].Delka = Kotoucek.Data.Sum(a.h.바믥());
                suma[0].KM = Kotoucek.Data.SumKm(a.h.바믥());

                suma[1] = new SUM_ITEM();
                suma[1].Empty = a.h.밢밑();
                suma[1].TYP = a.h.바믠();
                suma[1].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(a.h.바믠());
                suma[1].Delka = Kotoucek.Data.Sum(a.h.바믠());
                suma[1].KM = Kotoucek.Data.SumKm(a.h.바믠());

                suma[2] = new SUM_ITEM();
                suma[2].Empty = a.h.밢밙();
                suma[2].TYP = a.h.바믑();
                suma[2].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(a.h.바믑());
                suma[2].Delka = Kotoucek.Data.Sum(a.h.바믑());
                suma[2].KM = Kotoucek.Data.SumKm(a.h.바믑());

                suma[3] = new SUM_ITEM();
                suma[3].TYP = a.h.바뮱();
                suma[3].Empty = a.h.밢믚();
                suma[3].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(a.h.바뮱());
                suma[3].Delka = Kotoucek.Data.Sum(a.h.바뮱());
                suma[3].KM = Kotoucek.Data.SumKm(a.h.바뮱());

                tlTahList.FromObjects(suma);
                tlTahList.PrepareRows();



                //Základní informace
                //------------------------------------------------------
                diDatum.Value = Kotoucek.EDIT.DATE;
                // Disk times are converted to local time for display; CAS_OD and CAS_DO stay
                // unchanged on the disk.
                diFrom.Value = Kotoucek.CAS_OD.ToLocalTime();
                diTo.Value = Kotoucek.CAS_DO.ToLocalTime();

                //Řidič
                dbRidic.DBValue = Kotoucek.ID_RIDICI;
                dbRidic.Text = Kotoucek.STR_RIDIC;

                //Vozidlo
                dbVozidlo.DBValue = Kotoucek.ID_VOZIDLA;
                dbVozidlo.Text = Kotoucek.STR_VOZIDLO;

                chkBezKod.Checked = Kotoucek.OSADKA_BOOL;

                //Provést kontrolu TNV
                _tnvUtil.Load(_info, Kotoucek, dbRidic.DBValue, _ID_KONTROLA);

                //Načíst grafy
                diivMain.RemoveAll();

                // The Graph tab is cleared and rebuilt from _tnvUtil after its Load, with its
                // timeline range set to the disk's local start and end and 30 passed as the last
                // argument.
                diivMain.DataAdd(_tnvUtil, true);

                diivMain.Timeline.SetRange(Kotoucek.CAS_OD.ToLocalTime(), Kotoucek.CAS_DO.ToLocalTime(), 30);
                diivMain.Timeline.Data.Expand(_tnvUtil);
            }
            finally
            {
                // Runs even on an exception, so later user edits are not ignored.
                _onInit = false;
            }
        }

        /// <summary>
        /// Minimum speed typed by the user. It sets the current disk and every queued disk not yet
        /// edited by hand; text that doesn't parse, such as an empty box or "4a", puts 40 on the
        /// current disk alone.
        /// </summary>
        private void TachMinus_TextChanged(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            try
            {
                // Set before parsing, so the current disk counts as hand-edited even when parsing
                // fails.
                Kotoucek.EDIT.SPEEDS.SET_BY_EDITOR = true;
                Kotoucek.EDIT.SPEEDS.MIN_SPEED = Convert.ToDouble(txtMinSpeedValue.Text);

                foreach (bbDATABLOCK_KOT i in _kotoucky)
                    if (!i.EDIT.SPEEDS.SET_BY_EDITOR)
                        i.EDIT.SPEEDS.MIN_SPEED = Convert.ToDouble(txtMinSpeedValue.Text);
            }
            catch
            {
                Kotoucek.EDIT.SPEEDS.MIN_SPEED = 40;
            }

            SEL_SPEEDSET();
        }

        /// <summary>
        /// Maximum speed counterpart of TachMinus_TextChanged, with 90 used when the text doesn't
        /// parse.
        /// </summary>
        private void TachMinus_TextChanged_1(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            try
            {
                Kotoucek.EDIT.SPEEDS.SET_BY_EDITOR = true;
                Kotoucek.EDIT.SPEEDS.MAX_SPEED = Convert.ToDouble(txtMaxSpeedValue.Text);

                foreach (bbDATABLOCK_KOT i in _kotoucky)
                    if (!i.EDIT.SPEEDS.SET_BY_EDITOR)
                        i.EDIT.SPEEDS.MAX_SPEED = Convert.ToDouble(txtMaxSpeedValue.Text);
            }
            catch
            {
                Kotoucek.EDIT.SPEEDS.MAX_SPEED = 90;
            }

            SEL_SPEEDSET();

        }

        /// <summary>
        /// The chosen date goes into EDIT.DATE, and the panels and canvas are refreshed so times
        /// derived from angles follow it.
        /// </summary>
        private void diDatum_ValueChanged(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            if (Kotoucek == null)
                return;

            Kotoucek.EDIT.DATE = diDatum.Value;
            SET_PARAMS();
            ctrl2DViewer.Invalidate();
        }

        /// <summary>
        /// Tachometer start typed by the user; anything Convert.ToInt32 rejects, including empty
        /// text and overflow, stores 0.
        /// </summary>
        private void txtKMFrom_TextChanged(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            try
            {
                Kotoucek.TACHSTART = Convert.ToInt32(txtTachometerStart.Text);
            }
            catch
            {
                Kotoucek.TACHSTART = 0;
            }
            SET_PARAMS();
        }

        /// <summary>
        /// Tachometer end; same parsing rule as the start, with 0 on failure.
        /// </summary>
        private void txtKMTo_TextChanged(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            try
            {
                Kotoucek.TACHKONEC = Convert.ToInt32(txtTachometerEnd.Text);
            }
            catch
            {
                Kotoucek.TACHKONEC = 0;
            }
            SET_PARAMS();
        }

        /// <summary>
        /// Picks a driver for the current disk and fills the driver on every queued disk without
        /// one. It also copies the driver record's vehicle to every disk without a vehicle, after
        /// clearing the norm cache so the check reruns.
        /// </summary>
        private void TG_DB_SELECT(object sender, System.EventArgs e)
        {
            _tnvUtil.Normy.AetrNormyResetCasch();

            bbRIDIC s = FRM.GetRidic(_info, true, 0, this);
            if (s != null)
            {
                Kotoucek.ID_RIDICI = s.ID_RIDICI;
                Kotoucek.STR_RIDIC = s.STR_RIDIC;



                foreach (bbDATABLOCK_KOT k in _kotoucky)
                    if (k.ID_RIDICI == 0)
                    {
                        k.ID_RIDICI = s.ID_RIDICI;
                        k.STR_RIDIC = s.STR_RIDIC;
                    }

                foreach (bbDATABLOCK_KOT k in _kotoucky)
                    if (k.ID_VOZIDLA == 0)
                    {
                        k.ID_VOZIDLA = s.ID_VOZIDLA;
                        k.STR_VOZIDLO = s.STR_VOZIDLO;
                    }

                SET_PARAMS();
            }
        }

        /// <summary>
        /// Clears the current disk's driver only. GET_HINT then blocks saving until a driver is
        /// chosen again.
        /// </summary>
        private void TG_DB_CLEAR(object sender, System.EventArgs e)
        {
            _tnvUtil.Normy.AetrNormyResetCasch();

            Kotoucek.ID_RIDICI = 0;
            Kotoucek.STR_RIDIC = string.Empty;
            SET_PARAMS();
        }

        /// <summary>
        /// Clears the current disk's vehicle only; saving is blocked until a vehicle is set.
        /// </summary>
        private void TG_DB_V_CLEAR(object sender, System.EventArgs e)
        {
            Kotoucek.ID_VOZIDLA = 0;
            Kotoucek.STR_VOZIDLO = string.Empty;
            SET_PARAMS();
        }

        /// <summary>
        /// Picks a vehicle for the current disk and fills the same vehicle, with SPZ as its display
        /// text, on every queued disk that has none.
        /// </summary>
        private void TG_DB_V_SELECT(object sender, System.EventArgs e)
        {
            bbVOZIDLO v = FRM.GetVozidlo(_info, true, 0, this);
            if (v != null)
            {
                Kotoucek.ID_VOZIDLA = v.ID_VOZIDLA;
                Kotoucek.STR_VOZIDLO = v.SPZ;

                foreach (bbDATABLOCK_KOT k in _kotoucky)
                    if (k.ID_VOZIDLA == 0)
                    {
                        k.ID_VOZIDLA = v.ID_VOZIDLA;
                        k.STR_VOZIDLO = v.SPZ;
                    }

                SET_PARAMS();
            }
        }

        /// <summary>
        /// The "Without code" check sets OSADKA_BOOL on the current disk; SET_PARAMS then pushes it
        /// to the data items.
        /// </summary>
        private void NEW_OSADKA(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            Kotoucek.OSADKA_BOOL = chkBezKod.Checked;

            SET_PARAMS();
        }

        /// <summary>
        /// The wet road check isn't stored on the disk here; a change only refreshes the panels.
        /// </summary>
        private void TEST_CHANGE(object sender, System.EventArgs e)
        {
            if (_onInit)
                return;

            SET_PARAMS();
        }




        //Controlable analysis
        //------------------------------------------------------------
        private string GET_HINT()
        {
            // Returns the first problem found, in this order: no driver, then no vehicle, then any
            // data item of the a.h.밢믧() type. An empty string means the disk may be saved.
            if (Kotoucek.ID_RIDICI == 0)
                return strFaultDriver;

            if (Kotoucek.ID_VOZIDLA == 0)
                return strFaultCar;

            foreach (bbDATA i in Kotoucek.Data)
                if (i.TYP == a.h.밢믧())
                    return strFaultUNK;

            return string.Empty;
        }

        /// <summary>
        /// Saves the current disk and returns true, or returns false after showing why it can't.
        /// One commander serves the overlap check, the save and the follow-up writes, and the using
        /// block disposes it.
        /// </summary>
        private bool AukceRychlisti()
        {
            using (bbDBCommander c = _info.Database.CreateCommander())
            {
                // Stamps the owner, group, note text and control id before validating, so they are
                // set even when the save is refused.
                Kotoucek.ID_UZIVATEL = _info.Uzivatel.ID_UZIVATEL;
                Kotoucek.ID_WEBGROUP = _info.Uzivatel.ID_WEBGROUP;
                Kotoucek.POZNAMKA = txtKomentar.Text;
                Kotoucek.ID_KONTROLA = _ID_KONTROLA;

                // Missing driver or vehicle, or unknown data, stops the save before the database
                // is touched.
                string zprava = GET_HINT();
                if (zprava != string.Empty)
                {
                    TG_MESSAGE.Show(strDataFaultCaption, zprava, strDataFaultButton, null);
                    return false;
                }

                //Kontrola prekrytí
                bbDATABLOCK p = bbDATABLOCK.PrekryvDat(c, Kotoucek.ID_DATABLOCK, Kotoucek.ID_RIDICI, Kotoucek.ID_WEBGROUP, Kotoucek.ID_KONTROLA, Kotoucek.CAS_OD, Kotoucek.CAS_DO);
                // Another block overlapping this disk's time range blocks the save whatever the
                // user chooses. The overlap is marked on this disk and drawn by DRAW_PREKRYV.
                if (p != null)
                {
                    // For overlapping blocks of these two types only a notice is shown; other
                    // types also offer a second option that opens the overlapping block for
                    // editing.
                    if (p.TYP == a.h.바믚() || p.TYP == a.h.바믃())
                    {
                        TG_MESSAGE.Show(
                            strTimeFaultCaption,
                            strDataKotouckuSePrekryvaji,
                            strTimeFaultButton1,
                            null);
                    }
                    //Timehole!
                    else if (TG_MESSAGE.Show(
                        strTimeFaultCaption,
                        strTimeFaultText,
                        strTimeFaultButton1,
                        strTimeFaultButton2,
                        null) == TG_MESSAGE.TG_MESSAGE_RESULT.Option2)
                    {
                        //Editor kotoučku
                        if (p.TYP == a.h.바믞())
                        {
                            // A nested editor opens the overlapping disk with this disk's range
                            // marked as the overlap, so the user can correct either side.
                            using (frmKotoucky o = new frmKotoucky(_info, _ID_KONTROLA, p.ID_DATABLOCK, false))
                            {
                                o.Kotoucek.EDIT.SetPrekryv(Kotoucek.CAS_OD, Kotoucek.CAS_DO);
                                o.ShowDialog(this);
                            }
                        }

                        // Blocks of the a.h.바믨() type open in the manual-entry form instead, also
                        // with the overlap range marked.
                        if (p.TYP == a.h.바믨())
                        {
                            using (frmRucne o = new frmRucne(_info, _ID_KONTROLA, _ID_RIDICI, p.ID_DATABLOCK, false))
                            {
                                o.SetPrekryv(Kotoucek.CAS_OD, Kotoucek.CAS_DO);
                                o.ShowDialog(this);
                            }
                        }
                    }

                    Kotoucek.EDIT.SetPrekryv(p.CAS_OD, p.CAS_DO);
                    ctrl2DViewer.Invalidate();

                    return false;
                }

                // ID_DATABLOCK 0 means the block has never been stored, so it is inserted;
                // otherwise the existing record is updated. Each path writes its own log entry
                // with the start time and driver.
                if (Kotoucek.ID_DATABLOCK == 0)
                {
                    Kotoucek.Save(c);
                    bbLOG.Write(_info, bbLOG.K_UlozeniKotoucku, Kotoucek.CAS_OD.ToString(a.h.바믎()) + a.h.바믌() + Kotoucek.STR_RIDIC);
                }
                else
                {
                    Kotoucek.Update(c);
                    bbLOG.Write(_info, bbLOG.K_OpravaKotoucku, Kotoucek.CAS_OD.ToString(a.h.바믎()) + a.h.바믌() + Kotoucek.STR_RIDIC);
                }

                //Změnit záznam řidičů !!
                if (_ID_KONTROLA != 0)
                    bbKONTROLARIDICI.ZapisAktualizujRidice(c, _ID_KONTROLA, Kotoucek.ID_RIDICI, null);

                //Okamžitý algoritmus hledání změn
                if (_ID_KONTROLA == 0)
                    bbARCHIVACE.SetDay(c, _info.Uzivatel.ID_WEBGROUP, Kotoucek.CAS_OD, a.h.믢믉());

                // Also reached after the control's driver list or the archive day has been
                // updated, depending on whether a control id is set.
                return true;
            }
        }

        //Events
        //------------------------------------------------------------
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // When the save is refused, the disk stays in the queue and nothing else changes.
            if (!AukceRychlisti())
                return;

            // After a successful save the disk's thresholds become the stored defaults for the
            // next batch.
            GET_PARAMS();

            // Removes the saved disk from the queue. If it was the last one, the Kotoucek getter
            // clamps _index to the new last disk; with 3 disks and index 2, the count drops to 2
            // and the index to 1.
            _kotoucky.Remove(Kotoucek);
            if (_kotoucky.Count == 0)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            SET_PARAMS();
            ctrl2DViewer.Invalidate();
        }

        /// <summary>
        /// Drops the current disk unsaved. The dialog ends with Cancel only when the queue is
        /// empty, so disks saved earlier in the session stay saved.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            _kotoucky.Remove(Kotoucek);
            if (_kotoucky.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            SET_PARAMS();
            ctrl2DViewer.Invalidate();
        }

        /// <summary>
        /// Opens the analysis setup for the current disk and replaces EDIT.SETUP only when the
        /// dialog returns OK. The new setup applies to drawing at once; activities and graph are
        /// recomputed only by a later REANALYZE.
        /// </summary>
        private void toolStripButton3_Click(object sender, System.EventArgs e)
        {
            using (frmKotouckyEditSetup f = new frmKotouckyEditSetup(Kotoucek.EDIT.SETUP))
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    Kotoucek.EDIT.SETUP = f.Setup;
                    ctrl2DViewer.Invalidate();
                }
        }

        /// <summary>
        /// Selecting a row in the activity list makes it the current activity and repaints the
        /// highlight.
        /// </summary>
        private void treeControlAktivit_OnSelectRow(int index, Libs.Ctrls.TreeGridRow row)
        {
            _indexAk = index;
            ctrl2DViewer.Invalidate();
        }

        /// <summary>
        /// Keyboard shortcuts on the canvas: Home and End set the range ends, Delete removes the
        /// activity, and 0 to 3 on either key row set the activity type.
        /// </summary>
        private void ctrl2DViewer_KeyDown(object sender, KeyEventArgs e)
        {


            // These handlers ignore sender and e, so passing null is enough here.
            if (e.KeyCode == Keys.Home)
                OBOROVAT_START(null, null);

            if (e.KeyCode == Keys.End)
                OBOROVAT_KONEC(null, null);

            if (e.KeyCode == Keys.Delete)
                REM_ACT(null, null);

            if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0)
                ACT_TO_SPEED(null, null);

            if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
                ACT_TO_WORK(null, null);

            if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
                ACT_TO_STOP(null, null);

            if (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3)
                ACT_TO_MOVE(null, null);


            //--------------------
            if (Kotoucek == null)
                return;

            // Arrow keys step the activity list selection down or up by one row.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
                tlTahListActivity.SelectRow(tlTahListActivity.SelectedIndex - 1, false, true);

            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
                tlTahListActivity.SelectRow(tlTahListActivity.SelectedIndex + 1, false, true);
        }


        /// <summary>
        /// Marks every key as an input key so arrows and Home/End reach KeyDown instead of moving
        /// focus.
        /// </summary>
        private void ctrl2DViewer_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        /// <summary>
        /// Builds a report for the current disk with a cropped render of the canvas and shows it in
        /// a preview, with bbStorage.TemporaryCSVFile passed along.
        /// </summary>
        private void Export_Click(object sender, System.EventArgs e)
        {
            if (Kotoucek == null)
                return;

            using (frmbbReportPreview f = new frmbbReportPreview(new r008Kotoucek(_info, _ID_KONTROLA, Kotoucek, GET_KOTOUCEK_IMAGE()), bbStorage.TemporaryCSVFile))
                f.ShowDialog(this);
        }

        /// <summary>
        /// Saves the original scanned image as JPEG; none of the canvas overlays are included.
        /// </summary>
        private void SAVE_IMAGE_Click(object sender, System.EventArgs e)
        {
            if (Kotoucek == null)
                return;

            if (Kotoucek.IMG == null)
                return;

            // The file is written only when the dialog returns OK.
            if (SaveFileDialog1.ShowDialog(this) == DialogResult.OK)
                Kotoucek.IMG.Save(SaveFileDialog1.FileName, ImageFormat.Jpeg);
        }

        /// <summary>
        /// Renders the canvas, overlays included, into a 400 by 400 bitmap fitted to an 80 by 80
        /// unit square centred on the disk. The caller receives the bitmap and must dispose it.
        /// </summary>
        private Bitmap GET_KOTOUCEK_IMAGE()
        {
            PointF c = Center;

            // The bitmap is set as the render target before the view is fitted, and the render is
            // ended after drawing.
            Bitmap output = new Bitmap(400, 400);
            ctrl2DViewer.BitmapRenderBegin(output);
            ctrl2DViewer.ViewFitToRect(c.X - 40, c.Y - 40, 80, 80, 5);
            ctrl2DViewer.BitmapRender();
            ctrl2DViewer.BitmapRenderEnd();

            return output;
        }
    }
}
