/*
 * Lists the current user's bbSVATEK holiday rows in the FastIIDatagrid and lets the user add, edit
 * and delete them, or bulk-insert fixed preset lists from the toolbar drop-down. The organisation
 * chosen in ctrlFirma is the state shared by most paths: NovySvatek, the grid's insert and update
 * handlers and the delete-all handler all read ctrlFirma.ValueLong at the moment they run and
 * write or match it as ID_FIRMY. The info field, set by the bbDBAppInfo constructor, supplies the
 * database and the user's ID_WEBGROUP, and each handler or NovySvatek call opens and disposes its
 * own commander. Every preset handler calls NovySvatek once per row and then refreshes the grid
 * once at the end.
 */
using System;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII
{
    public partial class frmFastIISvatky : Form
    {
        /// <summary>
        /// Holds the database and the logged-in user for every handler; only the bbDBAppInfo
        /// constructor assigns it, so with the bbLng constructor it stays null and any handler that
        /// reads info.Database or info.Uzivatel would throw NullReferenceException.
        /// </summary>
        public bbDBAppInfo info;

        /// <summary>
        /// Načte objekt ztzv. Current object.
        /// </summary>
        public bbSVATEK Svatek
        {
            // Reads the grid's current selection on each access rather than caching it, so the
            // result follows the row the user has just moved to.
            get
            {
                // The explicit null test and the "as" cast both give null: no row selected, or a
                // selected object of another type, both yield null, and callers must handle that
                // instead of expecting an exception.
                if (ffSvatky.SelectedObject == null)
                    return null;
                else
                    return ffSvatky.SelectedObject as bbSVATEK;
            }
        }

        /// <summary>
        /// The lng argument is not used; localisation below reads bbApp.Lng instead. This
        /// constructor neither sets info nor calls ffSvatky.Initialize, so the grid only carries
        /// its designer settings.
        /// </summary>
        public frmFastIISvatky(bbLng lng)
        {
            // Must come before Localize, because Localize walks this form's controls and they only
            // exist once InitializeComponent has created them.
            InitializeComponent();

            // Localises using the application-wide bbApp.Lng, the same call the other constructor
            // makes.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        /// <summary>
        /// The constructor used for normal work: it stores info, builds and localises the controls,
        /// sets the organisation caption and starts the grid in its look mode.
        /// </summary>
        public frmFastIISvatky(bbDBAppInfo info)
        {
            // info is assigned before anything else so that any grid event raised during the rest
            // of construction, including Initialize below, finds the database and user already
            // set; ffSvatky_OnLoadData dereferences info directly.
            this.info = info;

            // Creates every control and wires the grid and menu events to the handlers in this
            // class; until this runs, ctrlFirma and ffSvatky are null.
            InitializeComponent();

            // Same localisation step as the other constructor, run after the controls exist.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Set after Localize, so whatever Localize wrote to ctrlFirma.Text, this value is the
            // one that remains; ctrlFirma_OnActionInvoked writes the same value again on a refresh
            // action.
            ctrlFirma.Text = bbSVATEK.STR_VYCHOZI;

            // StartMode and State repeat the values the designer already assigns; they are set
            // again here just before Initialize so that the grid starts in look mode whatever the
            // designer holds.
            ffSvatky.StartMode = FastIIDatagrid.FormStartMode.Look;
            ffSvatky.State = FastIIDatagrid.FormWinState.Look;
            // Called last, after info, the controls and the grid modes are in place, so that the
            // grid initialises with everything its handlers need.
            ffSvatky.Initialize();
        }

        #region FFSvatky

        /// <summary>
        /// Supplies the full row set for the grid, which the designer puts in LoadFull data mode.
        /// The array is assigned inside the using block, so bl is filled before the commander is
        /// disposed; if Load throws, the exception leaves this handler and bl stays unassigned to
        /// the caller.
        /// </summary>
        private void ffSvatky_OnLoadData(out object[] bl)
        {
            // A fresh commander per load; it is disposed as soon as Load returns, so the returned
            // objects must not depend on it staying open.
            using (var commander = info.Database.CreateCommander())
            {
                // Load receives the user's ID_WEBGROUP and a literal 0, not ctrlFirma.ValueLong,
                // so picking another organisation in the filter does not change the arguments this
                // load is made with.
                bl = bbSVATEK.Load(commander, 0, info.Uzivatel.ID_WEBGROUP);
            }
        }

        /// <summary>
        /// Builds one bbSVATEK from the arguments plus the current web group and organisation, and
        /// inserts it unless AllreadyExists returns a non-null result. Every preset handler goes
        /// through here, one call per row, so re-running a preset skips each row that
        /// AllreadyExists reports instead of raising an error. Each call opens its own commander,
        /// so a preset of 50 calls opens and disposes 50 commanders; if one call throws, the
        /// exception leaves the preset handler and its later calls and RefreshData do not run.
        /// </summary>
        private void NovySvatek(int rok, int mesic, int den, string nazev, string lang)
        {
            // A new object per call, never reused, so each insert gets its own instance.
            bbSVATEK svatek = new bbSVATEK();

            // Web group comes from the logged-in user, the same value the load handler and the
            // delete-all handler use.
            svatek.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;
            // Read at call time, so a preset is filed under whatever organisation ctrlFirma holds
            // when the menu item is clicked; changing the selection between two clicks files the
            // two presets under different organisations.
            svatek.ID_FIRMY = ctrlFirma.ValueLong;
            // DEN, MESIC and ROK are stored as passed, with no range check here; the presets pass
            // ROK 0 for some rows and a specific year for others.
            svatek.DEN = den;
            svatek.MESIC = mesic;
            svatek.ROK = rok;
            // lang and nazev are stored unchanged; several presets pass the same label with
            // different lang values, so those rows differ at least in LANG.
            svatek.LANG = lang;
            svatek.NAZEV = nazev;
            
            // The existence check and the insert share this one commander, so both run against the
            // same connection before it is disposed.
            using (var commander = info.Database.CreateCommander())
            {
                // Insert happens only when AllreadyExists returns null; what fields it compares is
                // decided by bbSVATEK, so whether two presets that pass the same row both insert
                // it depends on that method.
                if (svatek.AllreadyExists(commander) == null)
                {
                    // Inserted with bbDBUpdateMode.MarkDatChange, unlike the grid's insert
                    // handler, which calls svatek.Insert(commander) with no mode argument.
                    commander.Insert(svatek, bbDBUpdateMode.MarkDatChange);
                }
            }
        }

        /// <summary>
        /// Inserts the Standardni preset: 50 NovySvatek calls with the same lang value, then one
        /// grid refresh. Calls are independent of each other, so their order only decides the order
        /// in which rows are inserted, not which rows end up present.
        /// </summary>
        private void fstPreddefinovanSvatkyStandardni_Click(object sender, EventArgs e)
        {
            // Years 2006 to 2016 get one row each, all with the SVATEK_VELIKONOCNI_PONDELI label:
            // 11 calls.
            NovySvatek(2006, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2007, 4, 09, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2008, 3, 24, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2009, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2010, 4, 05, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2011, 4, 25, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2012, 4, 09, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2013, 4, 01, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2014, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2015, 4, 06, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            // From 2017 to 2030 each year gets two rows, one SVATEK_VELIKOPONOCNI_PATEK and one
            // SVATEK_VELIKONOCNI_PONDELI, the Friday call first: 14 years times 2 gives 28 calls.
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2021, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2021, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2022, 4, 15, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2022, 4, 18, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2023, 4, 7, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2023, 4, 10, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2024, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2024, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2025, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2025, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2026, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2026, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2027, 3, 26, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2027, 3, 29, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2028, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2028, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2029, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2029, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);
            NovySvatek(2030, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK, Nl.s.U);
            NovySvatek(2030, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI, Nl.s.U);

            // These 11 rows are stored with ROK 0 instead of a year, unlike the 39 year-specific
            // calls above.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK, Nl.s.U);
            NovySvatek(0, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE, Nl.s.U);
            NovySvatek(0, 5, 8, Nl.lbl.SVATEK_OSVOBOZENI, Nl.s.U);
            NovySvatek(0, 7, 5, Nl.lbl.SVATEK_SVATEK_CYRILA_A_METODEJE, Nl.s.U);
            NovySvatek(0, 7, 6, Nl.lbl.SVATEK_UPALENI_JANA_HUSA, Nl.s.U);
            NovySvatek(0, 9, 28, Nl.lbl.SVATEK_SVATEK_VACLAVA, Nl.s.U);
            NovySvatek(0, 10, 28, Nl.lbl.SVATEK_VZNIK_CESKOSLOVENSKA, Nl.s.U);
            NovySvatek(0, 11, 17, Nl.lbl.SVATEK_SVATEK_SAMETOVA_REVOLUCE, Nl.s.U);
            NovySvatek(0, 12, 24, Nl.lbl.SVATEK_STEDRY_DEN, Nl.s.U);
            NovySvatek(0, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI, Nl.s.U);
            NovySvatek(0, 12, 26, Nl.lbl.SVATEK_DRUHY_SVATEK_VANOCNI, Nl.s.U);

            // Refreshed once after all inserts rather than per row, so the grid reloads a single
            // time; if any NovySvatek call above throws, this line is not reached and the grid
            // keeps showing the older data.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2006 menu preset: 48 year-specific rows followed by 15 rows with ROK 0,
        /// all passing the same lang value, then one refresh.
        /// </summary>
        private void fstPreddefinovanSvatky2006_Click(object sender, EventArgs e)
        {
            // Pairs of calls per year, the _V Friday label then the _V Monday label, for 2007 to
            // 2030: 24 years times 2 gives 48 calls.
            NovySvatek(2007, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2007, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2008, 3, 21, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2008, 3, 24, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2009, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2009, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2010, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2010, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2011, 4, 22, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2011, 4, 25, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2013, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2013, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2014, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2014, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2015, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2015, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2021, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2021, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2022, 4, 15, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2022, 4, 18, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2023, 4, 7, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2023, 4, 10, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2024, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2024, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2025, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2025, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2026, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2026, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2027, 3, 26, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2027, 3, 29, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2028, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2028, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2029, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2029, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);
            NovySvatek(2030, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_V, Nl.s.V);
            NovySvatek(2030, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_V, Nl.s.V);

            // ROK 0 rows; some of them, such as SVATEK_TRI_KRALOVE and
            // SVATEK_SVATEK_VSECH_SVATYCH, appear in no other ROK 0 block that passes this lang
            // value.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_V, Nl.s.V);
            NovySvatek(0, 1, 6, Nl.lbl.SVATEK_TRI_KRALOVE, Nl.s.V);
            NovySvatek(0, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_V, Nl.s.V);
            NovySvatek(0, 5, 8, Nl.lbl.SVATEK_OSVOBOZENI_V, Nl.s.V);
            NovySvatek(0, 7, 5, Nl.lbl.SVATEK_SVATEK_CYRILA_A_METODEJE_V, Nl.s.V);
            NovySvatek(0, 8, 29, Nl.lbl.SVATEK_VYROCI_TRAGEDIE_U_MNICHOVA, Nl.s.V);
            NovySvatek(0, 9, 1, Nl.lbl.SVATEK_DEN_VZNIKU_SAMOSTATNE_CSR, Nl.s.V);
            NovySvatek(0, 9, 15, Nl.lbl.SVATEK_SVATEK_SV_FILMKA, Nl.s.V);
            NovySvatek(0, 10, 28, Nl.lbl.SVATEK_VZNIK_CESKOSLOVENSKA_V, Nl.s.V);
            NovySvatek(0, 11, 1, Nl.lbl.SVATEK_SVATEK_VSECH_SVATYCH, Nl.s.V);
            NovySvatek(0, 11, 17, Nl.lbl.SVATEK_SVATEK_SAMETOVA_REVOLUCE_V, Nl.s.V);
            NovySvatek(0, 12, 24, Nl.lbl.SVATEK_STEDRY_DEN_V, Nl.s.V);
            NovySvatek(0, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_V, Nl.s.V);
            NovySvatek(0, 12, 26, Nl.lbl.SVATEK_DRUHY_SVATEK_VANOCNI_V, Nl.s.V);
            NovySvatek(0, 12, 30, Nl.lbl.SVATEK_PROSINCOVY_SVATEK_V, Nl.s.V);

            // Single refresh after the 63 calls above.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2007 menu preset, 101 NovySvatek calls with the same lang value. The
        /// rows are grouped by label rather than by year: first a ROK 0 row, then Friday rows for
        /// 2007 to 2018, Monday rows for the same years, then paired Friday and Monday rows from
        /// 2019 on, then SVATEK_DEN_MATEK and SVATEK_DEN_OTCU rows per year and a few ROK 0 rows.
        /// </summary>
        private void fstPreddefinovanSvatky2007_Click(object sender, EventArgs e)
        {
            // The only ROK 0 row before the year-specific blocks; its place in the list has no
            // effect, because each call inserts independently.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_W, Nl.s.W);
            NovySvatek(2007, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2008, 4, 11, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2009, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2010, 4, 9, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2011, 4, 8, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2013, 4, 5, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2014, 4, 11, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2015, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            // Second half of the split Easter block: Monday rows for 2007 to 2018, matching the
            // Friday rows above year for year.
            NovySvatek(2007, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2008, 4, 14, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2009, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2010, 4, 12, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            // The 2011 Monday row passes SVATEK_VELIKONOCNI_PONDELI_LEGACY instead of the _W label
            // used for the other years in this block, so its NAZEV differs from its neighbours.
            NovySvatek(2011, 4, 11, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_LEGACY, Nl.s.W);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2013, 4, 8, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2014, 4, 14, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2015, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            // From 2019 on the Friday and Monday rows are interleaved per year, 12 years times 2
            // gives 24 calls.
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2021, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2021, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2022, 4, 15, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2022, 4, 18, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2023, 4, 7, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2023, 4, 10, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2024, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2024, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2025, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2025, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2026, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2026, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2027, 3, 26, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2027, 3, 29, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2028, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2028, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2029, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2029, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);
            NovySvatek(2030, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.W);
            NovySvatek(2030, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.W);

            // One ROK 0 row and then 24 SVATEK_DEN_MATEK rows, one per year from 2007 to 2030.
            NovySvatek(0, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_W, Nl.s.W);
            NovySvatek(2007, 5, 17, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2008, 5, 22, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2009, 5, 21, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2010, 5, 20, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2011, 5, 19, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2012, 5, 17, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2013, 5, 16, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2014, 5, 22, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2015, 5, 21, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2016, 5, 5, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2017, 5, 25, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2018, 5, 10, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2019, 5, 30, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2020, 5, 21, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2021, 5, 13, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2022, 5, 26, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2023, 5, 18, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2024, 5, 9, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2025, 5, 29, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2026, 5, 14, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2027, 5, 6, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2028, 5, 25, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2029, 5, 10, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);
            NovySvatek(2030, 5, 30, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.W);

            // 24 SVATEK_DEN_OTCU rows, one per year from 2007 to 2030; the 2007 row passes the
            // _LEGACY label and the rest the plain one.
            NovySvatek(2007, 5, 28, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.W);
            NovySvatek(2008, 6, 2, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2009, 6, 1, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2010, 5, 31, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2011, 5, 30, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2012, 5, 28, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2013, 5, 27, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2014, 6, 2, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2015, 6, 1, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2016, 5, 16, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2017, 6, 5, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2018, 5, 21, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2019, 6, 10, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2020, 6, 1, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2021, 5, 24, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2022, 6, 6, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2023, 5, 29, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2024, 5, 20, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2025, 6, 9, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2026, 5, 25, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2027, 5, 17, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2028, 6, 5, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2029, 5, 21, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);
            NovySvatek(2030, 6, 10, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.W);

            // Three closing ROK 0 rows; the two Christmas labels here are the same _W labels the
            // Rok 2009 preset passes with another lang value.
            NovySvatek(0, 10, 3, Nl.lbl.SVATEK_DEN_JEDNOTY, Nl.s.W);
            NovySvatek(0, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_W, Nl.s.W);
            NovySvatek(0, 12, 26, Nl.lbl.SVATEK_DRUHY_SVATEK_VANOCNI_W, Nl.s.W);

            // One refresh after all 101 calls.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2009 menu preset, passing a lang value of its own. Much of its year list
        /// matches the Rok 2007 preset and reuses its _W labels, but because lang differs the rows
        /// it builds differ from those rows in LANG.
        /// </summary>
        private void fstPreddefinovanSvatky2009_Click(object sender, EventArgs e)
        {
            // Two ROK 0 rows first; the New Year row reuses the _W label from the Rok 2007 preset.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_W, Nl.s.X);
            NovySvatek(0, 1, 6, Nl.lbl.SVATEK_TRI_KRALOVE_X, Nl.s.X);
            // Friday rows for 2007 to 2018 and then Monday rows for the same years, the same split
            // layout as the Rok 2007 preset; here every Monday row, including 2011, passes the _W
            // label.
            NovySvatek(2007, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2008, 4, 11, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2009, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2010, 4, 9, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2011, 4, 8, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2013, 4, 5, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2014, 4, 11, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2015, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2007, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2008, 4, 14, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2009, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2010, 4, 12, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2011, 4, 11, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2013, 4, 8, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2014, 4, 14, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2015, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2021, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2021, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2022, 4, 15, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2022, 4, 18, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2023, 4, 7, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2023, 4, 10, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2024, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2024, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2025, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2025, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2026, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2026, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2027, 3, 26, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2027, 3, 29, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2028, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2028, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2029, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2029, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);
            NovySvatek(2030, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_W, Nl.s.X);
            NovySvatek(2030, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_W, Nl.s.X);

            // One ROK 0 row and then 24 SVATEK_DEN_MATEK rows, 2007 to 2030.
            NovySvatek(0, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_W, Nl.s.X);
            NovySvatek(2007, 5, 17, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2008, 5, 22, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2009, 5, 21, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2010, 5, 20, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2011, 5, 19, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2012, 5, 17, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2013, 5, 16, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2014, 5, 22, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2015, 5, 21, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2016, 5, 5, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2017, 5, 25, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2018, 5, 10, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2019, 5, 30, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2020, 5, 21, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2021, 5, 13, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2022, 5, 26, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2023, 5, 18, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2024, 5, 9, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2025, 5, 29, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2026, 5, 14, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2027, 5, 6, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2028, 5, 25, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2029, 5, 10, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);
            NovySvatek(2030, 5, 30, Nl.lbl.SVATEK_DEN_MATEK, Nl.s.X);

            // SVATEK_DEN_OTCU rows take the _LEGACY label for 2007 to 2015 (9 calls) and the plain
            // label for 2016 to 2030 (15 calls).
            NovySvatek(2007, 5, 28, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2008, 6, 2, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2009, 6, 1, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2010, 5, 31, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2011, 5, 30, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2012, 5, 28, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2013, 5, 27, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2014, 6, 2, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            NovySvatek(2015, 6, 1, Nl.lbl.SVATEK_DEN_OTCU_LEGACY, Nl.s.X);
            // A lone SVATEK_SVOBODA row for 2007 placed among the Father's-day rows; its position
            // does not matter, it is inserted like any other call.
            NovySvatek(2007, 6, 7, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2016, 5, 16, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2017, 6, 5, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2018, 5, 21, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2019, 6, 10, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2020, 6, 1, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2021, 5, 24, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2022, 6, 6, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2023, 5, 29, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2024, 5, 20, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2025, 6, 9, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2026, 5, 25, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2027, 5, 17, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2028, 6, 5, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2029, 5, 21, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);
            NovySvatek(2030, 6, 10, Nl.lbl.SVATEK_DEN_OTCU, Nl.s.X);

            // SVATEK_SVOBODA rows for 2008 to 2030, one per year, 23 calls, completing the series
            // started by the 2007 row above.
            NovySvatek(2008, 6, 12, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2009, 6, 11, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2010, 6, 10, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2011, 6, 9, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2012, 6, 7, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2013, 6, 6, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2014, 6, 12, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2015, 6, 11, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2016, 5, 26, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2017, 6, 15, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2018, 5, 31, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2019, 6, 20, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2020, 6, 11, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2021, 6, 3, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2022, 6, 16, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2023, 6, 8, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2024, 5, 30, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2025, 6, 19, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2026, 6, 4, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2027, 5, 27, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2028, 6, 15, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2029, 5, 31, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);
            NovySvatek(2030, 6, 20, Nl.lbl.SVATEK_SVOBODA, Nl.s.X);

            // Six ROK 0 rows close the preset.
            NovySvatek(0, 8, 15, Nl.lbl.SVATEK_NANEBEVZETI_PANNA_MARIE, Nl.s.X);
            NovySvatek(0, 10, 26, Nl.lbl.SVATEK_VZNIK_LIDOVECKE_RAKOUSKA, Nl.s.X);
            NovySvatek(0, 11, 1, Nl.lbl.SVATEK_SVATEK_VSECH_SVATYCH_X, Nl.s.X);
            NovySvatek(0, 12, 8, Nl.lbl.SVATEK_NEPOSKVRNENE_POCETI_PANNA_MARIE, Nl.s.X);
            NovySvatek(0, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_W, Nl.s.X);
            NovySvatek(0, 12, 26, Nl.lbl.SVATEK_DRUHY_SVATEK_VANOCNI_W, Nl.s.X);

            // One refresh after all inserts of this preset.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2010 menu preset: only 7 rows, all with ROK 0 and the same lang value,
        /// then a refresh.
        /// </summary>
        private void fstPreddefinovanSvatky2010_Click(object sender, EventArgs e)
        {
            // Two of these rows pass the same label SVATEK_LEDNOVY_SVATEK_Y on consecutive days of
            // the same month, so they differ only in DEN.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Y, Nl.s.Y);
            NovySvatek(0, 1, 10, Nl.lbl.SVATEK_LEDNOVY_SVATEK_Y, Nl.s.Y);
            NovySvatek(0, 1, 11, Nl.lbl.SVATEK_LEDNOVY_SVATEK_Y, Nl.s.Y);
            NovySvatek(0, 4, 23, Nl.lbl.SVATEK_DUBNOVY_SVATEK_Y, Nl.s.Y);
            NovySvatek(0, 5, 19, Nl.lbl.SVATEK_KVETNOVY_SVATEK_Y, Nl.s.Y);
            NovySvatek(0, 8, 30, Nl.lbl.SVATEK_SRPNOVY_SVATEK_Y, Nl.s.Y);
            NovySvatek(0, 10, 29, Nl.lbl.SVATEK_RIJNOVY_SVATEK_Y, Nl.s.Y);

            // Refresh after the 7 inserts.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2010 bez LP menu preset: 4 ROK 0 rows and 66 year-specific rows for 2010
        /// to 2020, all passing the same lang value, then one refresh.
        /// </summary>
        private void fstPreddefinovanSvatky2010_Bez_LP_Click(object sender, EventArgs e)
        {
            // The ROK 0 rows are listed first; the year-specific rows then follow in blocks of 11,
            // one block per label.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Z);
            NovySvatek(0, 3, 17, Nl.lbl.SVATEK_PRESUN_CASU, Nl.s.Z);
            NovySvatek(0, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Z);
            NovySvatek(0, 12, 26, Nl.lbl.SVATEK_DRUHY_SVATEK_VANOCNI_Z, Nl.s.Z);
            // Friday rows then Monday rows, 2010 to 2020, 11 calls each with the _Z labels.
            NovySvatek(2010, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2011, 4, 22, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2013, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2014, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2015, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Z);
            NovySvatek(2010, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2011, 4, 25, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2013, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2014, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2015, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Z);
            // SVATEK_SVATEK_PRACE_Z rows, one per year from 2010 to 2020, on a day that varies by
            // year instead of a ROK 0 row.
            NovySvatek(2010, 5, 3, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2011, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2012, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2013, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2014, 5, 5, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2015, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2016, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2017, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2018, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2019, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            NovySvatek(2020, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Z);
            // 33 SVATEK_SEDESATY_DEN rows: three separate 11-year runs, each in a different month,
            // all passing the same label, so each year gets three rows with this NAZEV.
            NovySvatek(2010, 6, 7, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2011, 6, 6, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2012, 6, 4, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2013, 6, 3, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2014, 6, 2, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2015, 6, 1, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2016, 6, 6, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2017, 6, 5, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2018, 6, 4, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2019, 6, 3, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2020, 6, 1, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2010, 8, 2, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2011, 8, 1, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2012, 8, 6, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2013, 8, 5, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2014, 8, 4, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2015, 8, 3, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2016, 8, 1, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2017, 8, 7, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2018, 8, 6, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2019, 8, 5, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2020, 8, 3, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2010, 10, 4, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2011, 10, 3, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2012, 10, 1, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2013, 10, 7, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2014, 10, 6, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2015, 10, 5, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2016, 10, 3, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2017, 10, 2, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2018, 10, 1, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2019, 10, 7, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);
            NovySvatek(2020, 10, 5, Nl.lbl.SVATEK_SEDESATY_DEN, Nl.s.Z);

            // One refresh after the 70 calls above.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2010 s LP menu preset: 1 ROK 0 row and 88 rows for 2010 to 2020, in
        /// eight blocks of 11, all passing a lang value that the Rok 2010 pro menu item handler and
        /// the Rok 2011 handler also pass.
        /// </summary>
        private void fstPreddefinovanSvatky2010_Vcetne_LP_Click(object sender, EventArgs e)
        {
            // The single ROK 0 row; the same call appears in the two other handlers that pass this
            // lang value.
            NovySvatek(0, 4, 29, Nl.lbl.SVATEK_SLATKOVY_TYDEN, Nl.s.Q);
            // Same Friday, Monday and SVATEK_SVATEK_PRACE_Z years and labels as the bez LP preset,
            // but passed with a different lang value, so they build rows differing at least in
            // LANG from that preset's rows.
            NovySvatek(2010, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2011, 4, 22, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2013, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2014, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2015, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2010, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2011, 4, 25, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2013, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2014, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2015, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2010, 5, 3, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2011, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2012, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2013, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2014, 5, 5, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2015, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2016, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2017, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2018, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2019, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2020, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            // SVATEK_NOVY_ROK_Z rows: 2011 gets two rows with this label on different days, and no
            // 2010 row is passed, so the block still has 11 calls.
            NovySvatek(2011, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2011, 1, 3, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2012, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2013, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2014, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2015, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2016, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2017, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2018, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2019, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2020, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            // 11 SVATEK_PRVNI_SVATEK_VANOCNI_Z rows whose day varies by year, one per year from
            // 2010 to 2020.
            NovySvatek(2010, 12, 27, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2011, 12, 26, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2012, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2013, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2014, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2015, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2016, 12, 26, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2017, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2018, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2019, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2020, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            // 11 SVATEK_SVATEK rows, one per year; each falls on a later day of the same month
            // than that year's row in the block above.
            NovySvatek(2010, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2011, 12, 27, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2012, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2013, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2014, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2015, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2016, 12, 27, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2017, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2018, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2019, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2020, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            // 11 SVATEK_JARNI_SVATEK rows, one per year from 2010 to 2020.
            NovySvatek(2010, 5, 31, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2011, 5, 30, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2012, 6, 4, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2013, 5, 27, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2014, 5, 26, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2015, 5, 25, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2016, 5, 30, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2017, 5, 29, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2018, 5, 28, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2019, 5, 27, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2020, 5, 25, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            // 11 SVATEK_DEN_DEMOKRACIE rows; the Rok 2011 handler passes the same days, while the
            // handler below passes different days for this label.
            NovySvatek(2010, 8, 30, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2011, 8, 29, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2012, 8, 27, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2013, 8, 26, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2014, 8, 25, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2015, 8, 31, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2016, 8, 29, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2017, 8, 28, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2018, 8, 27, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2019, 8, 26, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2020, 8, 31, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);

            // One refresh after the 89 calls above.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the menu preset wired to this handler, passing the same lang value as the s LP
        /// and Rok 2011 presets: 2 ROK 0 rows and 88 year-specific rows. Compared with the s LP
        /// preset it adds SVATEK_SVATEK_ANDREJE and SVATEK_NOVY_ROK_SIJIN rows, has no
        /// SVATEK_VELIKONOCNI_PONDELI_Z rows, and passes other days for SVATEK_DEN_DEMOKRACIE.
        /// </summary>
        private void fsPreddefinovanSvatky2010_Velikonocni_pondeli_pro_Tellaza_Click(object sender, EventArgs e)
        {
            // ROK 0 rows first; the second one is the same call as in the s LP and Rok 2011
            // presets, so running more than one of them for one organisation leaves it to
            // AllreadyExists whether it is inserted again.
            NovySvatek(0, 11, 30, Nl.lbl.SVATEK_SVATEK_ANDREJE, Nl.s.Q);
            NovySvatek(0, 4, 29, Nl.lbl.SVATEK_SLATKOVY_TYDEN, Nl.s.Q);
            NovySvatek(2010, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2011, 4, 22, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2013, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2014, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2015, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            // Friday rows above and SVATEK_SVATEK_PRACE_Z rows here use the same years and days as
            // the s LP preset.
            NovySvatek(2010, 5, 3, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2011, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2012, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2013, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2014, 5, 5, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2015, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2016, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2017, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2018, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2019, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2020, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            // SVATEK_DEN_DEMOKRACIE rows on days that differ from the s LP preset for every year,
            // so running both presets yields two rows per year with this label.
            NovySvatek(2010, 8, 2, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2011, 8, 1, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2012, 8, 6, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2013, 8, 5, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2014, 8, 4, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2015, 8, 3, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2016, 8, 1, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2017, 8, 7, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2018, 8, 6, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2019, 8, 5, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2020, 8, 3, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2011, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2011, 1, 3, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2012, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2013, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2014, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2015, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2016, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2017, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2018, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2019, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2020, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            // 11 SVATEK_NOVY_ROK_SIJIN rows, 2010 to 2020; no other handler here passes this
            // label.
            NovySvatek(2010, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2011, 1, 4, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2012, 1, 3, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2013, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2014, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2015, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2016, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2017, 1, 3, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2018, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2019, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2020, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_SIJIN, Nl.s.Q);
            NovySvatek(2010, 12, 27, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2011, 12, 26, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2012, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2013, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2014, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2015, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2016, 12, 26, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2017, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2018, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2019, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2020, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2010, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2011, 12, 27, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2012, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2013, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2014, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2015, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2016, 12, 27, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2017, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2018, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2019, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2020, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2010, 5, 31, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2011, 5, 30, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2012, 6, 4, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2013, 5, 27, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2014, 5, 26, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2015, 5, 25, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2016, 5, 30, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2017, 5, 29, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2018, 5, 28, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2019, 5, 27, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2020, 5, 25, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);

            // One refresh after the 90 calls above.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2011 menu preset: 3 ROK 0 rows and then the same 88 year-specific calls
        /// as the s LP preset, with the same lang value, then one refresh.
        /// </summary>
        private void fstPreddefinovanSvatky2011_Click(object sender, EventArgs e)
        {
            // Two ROK 0 rows that the s LP preset lacks come first; the third repeats the s LP ROK
            // 0 row.
            NovySvatek(0, 7, 12, Nl.lbl.SVATEK_CERVENCOVY_SVATEK, Nl.s.Q);
            NovySvatek(0, 3, 17, Nl.lbl.SVATEK_PRESUN_CASU, Nl.s.Q);
            NovySvatek(0, 4, 29, Nl.lbl.SVATEK_SLATKOVY_TYDEN, Nl.s.Q);
            // From here to the end of the list the calls repeat the s LP preset row for row, so
            // after one of the two presets has been run for an organisation, whether the other
            // inserts these rows again depends on AllreadyExists.
            NovySvatek(2010, 4, 2, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2011, 4, 22, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2012, 4, 6, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2013, 3, 29, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2014, 4, 18, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2015, 4, 3, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2016, 3, 25, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2017, 4, 14, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2018, 3, 30, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2019, 4, 19, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2020, 4, 10, Nl.lbl.SVATEK_VELIKOPONOCNI_PATEK_Z, Nl.s.Q);
            NovySvatek(2010, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2011, 4, 25, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2013, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2014, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2015, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_Z, Nl.s.Q);
            NovySvatek(2010, 5, 3, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2011, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2012, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2013, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2014, 5, 5, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2015, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2016, 5, 2, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2017, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2018, 5, 7, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2019, 5, 6, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2020, 5, 4, Nl.lbl.SVATEK_SVATEK_PRACE_Z, Nl.s.Q);
            NovySvatek(2011, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2011, 1, 3, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2012, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2013, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2014, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2015, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2016, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2017, 1, 2, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2018, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2019, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2020, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_Z, Nl.s.Q);
            NovySvatek(2010, 12, 27, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2011, 12, 26, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2012, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2013, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2014, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2015, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2016, 12, 26, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2017, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2018, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2019, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2020, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_Z, Nl.s.Q);
            NovySvatek(2010, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2011, 12, 27, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2012, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2013, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2014, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2015, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2016, 12, 27, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2017, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2018, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2019, 12, 26, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2020, 12, 28, Nl.lbl.SVATEK_SVATEK, Nl.s.Q);
            NovySvatek(2010, 5, 31, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2011, 5, 30, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2012, 6, 4, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2013, 5, 27, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2014, 5, 26, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2015, 5, 25, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2016, 5, 30, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2017, 5, 29, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2018, 5, 28, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2019, 5, 27, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2020, 5, 25, Nl.lbl.SVATEK_JARNI_SVATEK, Nl.s.Q);
            NovySvatek(2010, 8, 30, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2011, 8, 29, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2012, 8, 27, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2013, 8, 26, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2014, 8, 25, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2015, 8, 31, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2016, 8, 29, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2017, 8, 28, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2018, 8, 27, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2019, 8, 26, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);
            NovySvatek(2020, 8, 31, Nl.lbl.SVATEK_DEN_DEMOKRACIE, Nl.s.Q);

            // One refresh after the 91 calls above.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// Inserts the Rok 2012 menu preset: 8 ROK 0 rows and three 11-year blocks for 2010 to
        /// 2020, 41 calls with a lang value of its own, then a refresh.
        /// </summary>
        private void fstPreddefinovanSvatky2012_Click(object sender, EventArgs e)
        {
            // The ROK 0 rows use the _R labels, which no other preset passes.
            NovySvatek(0, 1, 1, Nl.lbl.SVATEK_NOVY_ROK_R, Nl.s.R);
            NovySvatek(0, 5, 1, Nl.lbl.SVATEK_SVATEK_PRACE_R, Nl.s.R);
            NovySvatek(0, 5, 3, Nl.lbl.SVATEK_KVETNOVY_SVATEK_R, Nl.s.R);
            NovySvatek(0, 8, 15, Nl.lbl.SVATEK_NANEBEVZETI_PANNA_MARIE_R, Nl.s.R);
            NovySvatek(0, 11, 1, Nl.lbl.SVATEK_SVATEK_VSECH_SVATYCH_R, Nl.s.R);
            NovySvatek(0, 11, 11, Nl.lbl.SVATEK_LISTOPADOVY_SVATEK_R, Nl.s.R);
            NovySvatek(0, 12, 25, Nl.lbl.SVATEK_PRVNI_SVATEK_VANOCNI_R, Nl.s.R);
            NovySvatek(0, 12, 26, Nl.lbl.SVATEK_DRUHY_SVATEK_VANOCNI_R, Nl.s.R);
            // SVATEK_VELIKONOCNI_NEDELE_R rows for each year, followed by the Monday rows; this is
            // the only preset here that passes a Sunday label.
            NovySvatek(2010, 4, 4, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2011, 4, 24, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2012, 4, 8, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2013, 3, 31, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2014, 4, 20, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2015, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2016, 3, 27, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2017, 4, 16, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2018, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2019, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2020, 4, 12, Nl.lbl.SVATEK_VELIKONOCNI_NEDELE_R, Nl.s.R);
            NovySvatek(2010, 4, 5, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2011, 4, 25, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2012, 4, 9, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2013, 4, 1, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2014, 4, 21, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2015, 4, 6, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2016, 3, 28, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2017, 4, 17, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2018, 4, 2, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2019, 4, 22, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            NovySvatek(2020, 4, 13, Nl.lbl.SVATEK_VELIKONOCNI_PONDELI_R, Nl.s.R);
            // 11 SVATEK_BOZI_TELO_R rows, one per year from 2010 to 2020.
            NovySvatek(2010, 6, 3, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2011, 6, 23, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2012, 6, 7, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2013, 5, 30, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2014, 6, 19, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2015, 6, 4, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2016, 5, 26, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2017, 6, 15, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2018, 5, 31, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2019, 6, 20, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);
            NovySvatek(2020, 6, 11, Nl.lbl.SVATEK_BOZI_TELO_R, Nl.s.R);

            // One refresh after all 41 calls.
            ffSvatky.RefreshData(false);
        }

        /// <summary>
        /// The conditions are ID_FIRMY and the user's ID_WEBGROUP. This removes every holiday of the
        /// selected organisation in that web group, whatever its LANG and whether it came from a
        /// preset or was entered by hand.
        /// </summary>
        private void fstVymazatSvatky_Click(object sender, EventArgs e)
        {
            // The condition has exactly two parts, so no LANG, ROK or NAZEV term narrows the
            // delete.
            bbDBSQLCondition sqlCond = new bbDBSQLCondition();
            // Uses the organisation selected at the moment of the click, just as the preset
            // handlers do when they insert.
            sqlCond.AndEqualsRef("ID_FIRMY", ctrlFirma.ValueLong);
            // Limits the delete to the current user's web group, matching the value NovySvatek and
            // ffSvatky_OnCreateNewObject write.
            sqlCond.AndEqualsRef("ID_WEBGROUP", info.Uzivatel.ID_WEBGROUP);

            // The commander is disposed right after the delete; there is no confirmation prompt in
            // this handler, the delete runs as soon as the item is clicked.
            using (var commander = info.Database.CreateCommander())
            {
                // Deletes by condition, not by loading the objects first, so rows not currently
                // shown in the grid are also removed if they match.
                commander.Delete<bbSVATEK>(sqlCond);
            }
            // Reloads the grid so it stops listing the deleted rows.
            ffSvatky.RefreshData(false);
        }



        /// <summary>
        /// Gives the grid a new, empty holiday for the edit panel; only the web group is filled
        /// here and ID_FIRMY is set later in ffSvatky_OnInsertNewObject.
        /// </summary>
        private void ffSvatky_OnCreateNewObject(out object bl)
        {
            // A new instance each time, so cancelling an edit leaves no shared object behind.
            bbSVATEK svatek = new bbSVATEK();

            // Same web group value NovySvatek and the delete-all condition use.
            svatek.ID_WEBGROUP = info.Uzivatel.ID_WEBGROUP;

            // Returned through the out parameter as object; the insert and update handlers cast it
            // back to bbSVATEK.
            bl = svatek;
        }

        /// <summary>
        /// Deletes the single object the grid passes in, with its own commander, by calling
        /// commander.Delete on it directly rather than building a condition.
        /// </summary>
        private void ffSvatky_OnDeleteObject(object bl)
        {
            // Disposed as soon as the delete returns; if Delete throws, the exception propagates
            // to the grid.
            using (var commander = info.Database.CreateCommander())
            {
                // Passed as object, without a cast to bbSVATEK, so this handler itself does not
                // depend on the object's type.
                commander.Delete(bl);
            }
        }

        /// <summary>
        /// Saves a new holiday from the grid's edit panel. Unlike NovySvatek it runs no
        /// AllreadyExists check and calls svatek.Insert(commander) directly, so it does not skip
        /// rows that already exist.
        /// </summary>
        private void ffSvatky_OnInsertNewObject(object bl)
        {
            // The "as" cast yields null if bl is not a bbSVATEK, and the next line would then
            // throw NullReferenceException; the grid is expected to pass an object created by
            // ffSvatky_OnCreateNewObject.
            bbSVATEK svatek = bl as bbSVATEK;

            // Taken from the filter at save time, not at creation time, so changing the
            // organisation while the edit panel is open files the row under the newer choice.
            svatek.ID_FIRMY = ctrlFirma.ValueLong;

            // One commander for this single insert, disposed afterwards.
            using (var commander = info.Database.CreateCommander())
            {
                // Inserts through the object's own Insert method rather than commander.Insert,
                // which NovySvatek uses with MarkDatChange.
                svatek.Insert(commander);
            }
        }

        /// <summary>
        /// Saves an edited holiday. ID_FIRMY is overwritten from the filter first, so saving a row
        /// while another organisation is selected moves that row to it.
        /// </summary>
        private void ffSvatky_OnUpdateObject(object bl)
        {
            // Same cast rule as the insert handler: a non-bbSVATEK object makes svatek null and
            // the next line throws.
            bbSVATEK svatek = bl as bbSVATEK;

            // Overwrites whatever ID_FIRMY the loaded row had with the current filter value.
            svatek.ID_FIRMY = ctrlFirma.ValueLong;

            using (var commander = info.Database.CreateCommander())
            {
                // Updates through the object's own Update method, on a commander disposed right
                // after.
                svatek.Update(commander);
            }
        }

        #endregion

        #region Filter

        /// <summary>
        /// Handles actions from the organisation reference control. The two tests are separate ifs
        /// rather than else-if, so an action value is checked against both; neither branch reloads
        /// the grid.
        /// </summary>
        private void ctrlFirma_OnActionInvoked(object sender, string action, object data)
        {
            // Compared with ==, which on strings is value equality, so any string equal to
            // Nl.par.REF_ID_FIRMY matches, not only the same instance.
            if (action == Nl.par.REF_ID_FIRMY)
            {
                // Asks FRM.GetFirma for an organisation, passing info and this form; a null result
                // leaves the current selection unchanged.
                bbFIRMA firma = FRM.GetFirma(info, false, 0, this);

                // Only a non-null result changes the control, so ValueLong keeps its earlier value
                // when nothing is returned.
                if (firma != null)
                {
                    // Stores firma.ID_FIRMY as the value read later through ctrlFirma.ValueLong,
                    // and shows ICO and NAZEV joined by Nl.s.ZNAK_MINUS; the firma object is
                    // passed along with them.
                    ctrlFirma.SetControlValue(firma.ID_FIRMY, firma.ICO + Nl.s.ZNAK_MINUS + firma.NAZEV, firma, false);
                }
            }

            // Tested even when the first branch ran, as a separate if.
            if (action == Nl.par.SLC_REFRESH_BTN)
            {
                // Writes back the same caption the constructor sets; this code changes only Text,
                // not ValueLong.
                ctrlFirma.Text = bbSVATEK.STR_VYCHOZI;
            }
        }    

        #endregion

      
    }
}
