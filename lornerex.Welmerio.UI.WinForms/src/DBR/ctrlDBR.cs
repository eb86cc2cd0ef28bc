/*
 * Shows the tachograph download service as a tree in a WinForms user control and runs the menu
 * commands on the selected node. Start stores the database, the download service and the admin
 * flag, points the log view at the service's progress, and builds the tree through SystemRefresh.
 * That rebuild runs again after every command and whenever the log listener reports one of five
 * fixed messages. Each node carries a data object; OnRenderTree draws the node from that object's
 * type, and UpdateCommands enables buttons from the same object. Export walks companies, vehicles
 * and cards with ID filters and writes each stored file into a dated folder per company.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Extensions;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Services;
using lornerex.WelmerioIII.Core.Services.DBRIII;

namespace lornerex.Welmerio.UI.WinForms.DBR
{
    /// <summary>
    /// Component for DBR interface.
    /// </summary>
    public partial class ctrlDBR : UserControl
    {
        #region Context

        /// <summary>
        /// Created in Start with OnLogMessage as its callback, so messages reach the tree only
        /// after Start has run.
        /// </summary>
        bbAppLogUIListener logListener = null;

        /// <summary>
        /// Builds the designer layout, then the menu buttons, then hooks tree rendering and
        /// selection; the data stays empty until Start is called.
        /// </summary>
        public ctrlDBR()
        {
            InitializeComponent();

            // In designer mode the control keeps only the designer layout: no menu buttons are
            // created and no tree handlers are attached.
            if (DesignMode)
            { return; }

            Administration();

            treeView.RenderNode += OnRenderTree;
            treeView.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the menu buttons already exist when
        /// the control tree is localized.
        /// </summary>
        public ctrlDBR(
            bbLng lng
            ) :
            this()
        {
            // Localizes the whole control tree using the application's current language from
            // bbApp.Lng.
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// Database, service and admin flag are all set together in Start; until then dbrService is
        /// null and SystemRefresh does nothing.
        /// </summary>
        private bbDB database = null;
        private bbgDBRIII_ths dbrService = null;
        private bool hasAdminRights = false;

        /// <summary>
        /// Must run after construction for the tree to show any data; a second call replaces the
        /// stored context and log listener and rebuilds the tree.
        /// </summary>
        public void Start(
            bbDB db,
            bool adminRights
            )
        {
            if (DesignMode)
            { return; }

            database = db;
            dbrService = bbgServices.DBR;
            hasAdminRights = adminRights;

            // Points the log view at the service's progress messages so download activity appears
            // in the bottom pane.
            logView.Filter.Action = false;
            logView.Filter.SetSource(dbrService.Progress);

            logListener = new bbAppLogUIListener(OnLogMessage);
            // Fills the tree once at start; later rebuilds come from commands and from
            // OnLogMessage.
            SystemRefresh();
        }

        #endregion

        #region Administration

        /// <summary>
        /// Created in Administration; UpdateCommands reads them, so Administration must run before
        /// any selection or refresh.
        /// </summary>
        private UiMenuButton btnAdd;
        private UiMenuButton btnEdit;
        private UiMenuButton btnRemove;
        private UiMenuButton btnToggleWatch;
        private UiMenuButton btnSetupVehicle;

        private UiMenuButton btnExport;

        /// <summary>
        /// Rebuilds the menu from scratch: Add, Edit and Remove, a separator, Toggle watch and
        /// Download, another separator, then Export, in that left-to-right order.
        /// </summary>
        private void Administration()
        {
            // Clearing first keeps a repeated call from doubling the buttons.
            menuPanel.Controls.Clear();

            btnAdd = new UiMenuButton();
            {
                btnAdd.ButtonText = strAddCompany;
            }
            btnAdd.Click += OnClickAdd;
            menuPanel.Controls.Add(btnAdd);

            btnEdit = new UiMenuButton();
            {
                btnEdit.ButtonText = strEditCompany;
            }
            btnEdit.Click += OnClickEdit;
            menuPanel.Controls.Add(btnEdit);

            btnRemove = new UiMenuButton();
            {
                btnRemove.ButtonText = strRemove;
            }
            btnRemove.Click += OnClickRemove;
            menuPanel.Controls.Add(btnRemove);

            // A plain label, not a button, so it only spaces the watch group from the company
            // group and takes no clicks.
            var lblWatchSeparator = new Label()
            {
                Text = L.繉歖,
                AutoSize = true,
                Padding = new Padding(5, 0, 5, 0)
            };
            menuPanel.Controls.Add(lblWatchSeparator);

            btnToggleWatch = new UiMenuButton();
            {
                btnToggleWatch.ButtonText = strIgnoreWatch;
            }
            btnToggleWatch.Click += OnClickToggleWatch;
            menuPanel.Controls.Add(btnToggleWatch);

            btnSetupVehicle = new UiMenuButton();
            {
                btnSetupVehicle.ButtonText = strDownload;
            }
            btnSetupVehicle.Click += OnClickSetupVehicle;
            menuPanel.Controls.Add(btnSetupVehicle);

            // Separates the export button from the watch group in the same way.
            var lblExportSeparator = new Label()
            {
                Text = L.繉歖,
                AutoSize = true,
                Padding = new Padding(5, 0, 5, 0)
            };
            menuPanel.Controls.Add(lblExportSeparator);

            btnExport = new UiMenuButton();
            {
                btnExport.ButtonText = strExport;
            }
            btnExport.Click += OnClickExport;
            menuPanel.Controls.Add(btnExport);
        }

        #endregion

        #region Business logic

        /// <summary>
        /// Only plain messages (enType.message) whose text equals one of these five fixed strings rebuild the tree;
        /// every other message is ignored.
        /// </summary>
        private void OnLogMessage(bbAppLogMessage e)
        {
            // Only plain messages are checked; any other message type is ignored even when its
            // text matches.
            if (e.MessageType == bbAppLogMessage.enType.message)
            {
                // An exact string comparison against five fixed values; a message with any extra
                // text does not trigger a rebuild.
                if (e.Message == L.胻禆 ||
                    e.Message == L.胻禉 ||
                    e.Message == L.胻禊 ||
                    e.Message == L.胻碧 ||
                    e.Message == L.胻碾)
                {
                    // Runs on whatever thread the listener calls back on; the rebuild touches the
                    // tree and buttons directly.
                    SystemRefresh();
                }
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Discards the whole tree and rebuilds it from the service: a card-reader branch first,
        /// then a company branch holding each company's subtree, then refreshes the buttons.
        /// </summary>
        private void SystemRefresh()
        {
            // Before Start there is no service, so the tree and buttons stay as they are.
            if (dbrService == null)
            { return; }

            // BeginUpdate holds back repainting while many nodes are added; the finally makes sure
            // EndUpdate runs even if loading a company, vehicle or card throws.
            treeView.BeginUpdate();
            try
            {
                treeView.Root.Clear();

                // The readers branch node carries the service's Cards object, which OnRenderTree
                // draws as the card readers title.
                UiTreeNode utrReaders = treeView.Root.AddNode(L.胻篅, null, dbrService.Cards);

                List<bbgCardReader> rdrs = dbrService.Cards.GetReaders();
                bbDBRIIIFirma_ths[] fms = dbrService.FirmyGet();

                // Each reader is matched to the first company whose company card number equals the
                // chip serial in the reader; for example a reader holding a card whose serial
                // equals company B's card number is labelled with B's name.
                foreach (bbgCardReader rdr in rdrs)
                {
                    // Fallback label kept when no company's card number matches this reader.
                    string companyName = L.胻竜;
                    foreach (bbDBRIIIFirma_ths fm in fms)
                    {
                        // Companies with no card number are skipped, so an empty chip serial never
                        // matches them.
                        if (!string.IsNullOrEmpty(fm.CompanyCardNumber) &&
                            fm.CompanyCardNumber == rdr.CardChipSerialNumber)
                        {
                            companyName = fm.Name;
                            break;
                        }
                    }

                    // The node carries a ReaderItem so the renderer gets both the reader and the
                    // resolved company name without searching again.
                    utrReaders.AddNode(
                        L.胻笪 + rdr.ReaderName,
                        null,
                        new ReaderItem
                        {
                            Reader = rdr,
                            CompanyName = companyName
                        }
                        );
                }

                // The companies branch carries the service itself, which OnRenderTree draws as the
                // download-box remote title and Command_Export treats as export everything.
                var utrCompanies = treeView.Root.AddNode(L.胻竦, null, dbrService);

                foreach (bbDBRIIIFirma_ths fm in fms)
                {
                    Branch(utrCompanies, fm);
                }
            }
            finally
            {
                treeView.EndUpdate();
            }

            UpdateCommands();
        }

        /// <summary>
        /// Adds one company's subtree under p: the company node, then for non-server companies its
        /// downloader, a vehicles group with each vehicle and its data files, and a cards group
        /// with each card.
        /// </summary>
        private void Branch(
            UiTreeNode p,
            bbDBRIIIFirma_ths fm
            )
        {
            // Each node's first argument joins a fixed prefix with the record ID, so two
            // companies, vehicles or files never get the same value.
            UiTreeNode utrFirma = p.AddNode(
                L.胻竣 + fm.ID_DBRIII_FIRMA,
                null,
                fm
                );

            // Server-mode companies show only their own node, with no downloader, vehicles or
            // cards beneath.
            if (fm.Mode == bbDBRIIICompanyMode.server)
            { return; }

            utrFirma.AddNode(
                L.胻竴 + fm.ID_DBRIII_FIRMA,
                null,
                fm.Downloader
                );

            // Wrapped in VehiclesItem so the renderer can tell the vehicles group apart from the
            // company node, which carries the same company object.
            UiTreeNode utrFirmaVehicles = utrFirma.AddNode(
                L.胻竸 + fm.ID_DBRIII_FIRMA,
                null,
                new VehiclesItem
                {
                    Firma = fm
                }
                );

            bbDBRIIIVozidlo_ths[] vhcls = fm.VozidlaGet();
            foreach (bbDBRIIIVozidlo_ths vhcl in vhcls)
            {
                UiTreeNode utrVhcl = utrFirmaVehicles.AddNode(
                    L.胻竹 + vhcl.ID_DBRIII_VOZIDLO,
                    null,
                    vhcl
                    );

                // Each stored data record of the vehicle becomes a leaf under the vehicle node.
                foreach (bbDBRIIIVozidloData_ths data in vhcl.GetData())
                {
                    utrVhcl.AddNode(
                        L.胻竺 + data.ID_DBRIII_VOZIDLO_DATA,
                        null,
                        data
                        );
                }
            }

            // Wrapped in CardsItem for the same reason as the vehicles group.
            UiTreeNode utrFirmaCards = utrFirma.AddNode(
                L.胻竻 + fm.ID_DBRIII_FIRMA,
                null,
                new CardsItem
                {
                    Firma = fm
                }
                );

            bbDBRIIIKarta_ths[] kty = fm.KartyGet();
            foreach (bbDBRIIIKarta_ths kt in kty)
            {
                utrFirmaCards.AddNode(
                    L.胻竼 + kt.ID_DBRIII_KARTA,
                    null,
                    kt
                    );
            }
        }

        #endregion

        #region Selection

        /// <summary>
        /// Any change of selection only re-evaluates which buttons are usable.
        /// </summary>
        private void OnSelectionChanged(
            object? s,
            System.EventArgs e
            )
        {
            UpdateCommands();
        }

        /// <summary>
        /// Sets the button states from two inputs: whether commands are allowed at all, and the
        /// type of data object on the selected node.
        /// </summary>
        private void UpdateCommands()
        {
            // Null when nothing is selected, which disables every button that needs a target.
            object? tag = treeView.SelectedNode?.Data;
            // Changes are allowed only with admin rights and a company card reader present;
            // without either the control is read-only.
            bool hasCompany = hasAdminRights && bbgServices.Cards.GetFirstCompanyCardReaderName() != null;

            // The yellow read-only notice shows exactly when the buttons are locked.
            readOnlyPanel.Visible = !hasCompany;
            btnAdd.Enabled = hasCompany;
            btnEdit.Enabled = hasCompany && tag is bbDBRIIIFirma_ths;
            // Vehicles can be removed only when their connection state is notConfiguredOnServer;
            // cards, data files and companies have no such condition.
            btnRemove.Enabled = hasCompany && tag != null && (
                tag is bbDBRIIIKarta_ths ||
                tag is bbDBRIIIVozidloData_ths ||
                tag is bbDBRIIIFirma_ths ||
                (tag is bbDBRIIIVozidlo_ths vh && vh.ConnectionState == bbDBRIIIVozidloConnectionState.notConfiguredOnServer)
                );
            // Companies and the group nodes cannot be toggled; only cards, vehicles and vehicle
            // data files carry an ignore flag.
            btnToggleWatch.Enabled = hasCompany && tag != null && (
                tag is bbDBRIIIKarta_ths ||
                tag is bbDBRIIIVozidlo_ths ||
                tag is bbDBRIIIVozidloData_ths
                );
            // Hidden rather than disabled, so the download button appears only while a vehicle is
            // selected.
            btnSetupVehicle.Visible = hasCompany && tag is bbDBRIIIVozidlo_ths;
            // Export needs only the permission check; an unsupported selection is reported later
            // by Command_Export.
            btnExport.Enabled = hasCompany;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Creates a blank company from the service, lets the user fill it in, and adds it only if
        /// the dialog is confirmed; errors are shown in a message box.
        /// </summary>
        private void Command_Add()
        {
            treeView.ExpandNode(L.胻篅);

            try
            {
                bbDBRIIIFirma_ths fm = dbrService.NovaFirma();

                // A cancelled dialog returns before the company is added, but the finally-style
                // refresh below is also skipped by this return.
                if (!Properties(strNewCompanyProperties, fm))
                { return; }

                dbrService.PridejFirmu(fm);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    strErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }

            // Rebuilds the tree whether the add succeeded or failed, so it shows the service's
            // current state.
            SystemRefresh();
        }

        /// <summary>
        /// Edits the selected company in the properties dialog and writes it back only when the
        /// dialog is confirmed.
        /// </summary>
        private void Command_Edit()
        {
            bbDBRIIIFirma_ths? fm = treeView.SelectedNode?.Data as bbDBRIIIFirma_ths;
            // Does nothing when the selection is not a company node.
            if (fm == null)
            { return; }

            try
            {
                if (Properties(strEditCompanyProperties, fm))
                {
                    // The dialog edits fm in place, so saving writes the changed fields to the
                    // database.
                    fm.DBUpdate();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    strErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }

            SystemRefresh();
        }

        /// <summary>
        /// Removes or resets the selected item according to its type; async so that removing a
        /// whole company runs off the UI thread.
        /// </summary>
        private async void Command_Remove()
        {
            object? tag = treeView.SelectedNode?.Data;
            if (tag == null)
            { return; }

            try
            {
                // Cards and vehicles are deleted through their company, a data file is reset
                // rather than deleted, and a company is removed only after a Yes confirmation.
                switch (tag)
                {
                    case bbDBRIIIKarta_ths kt:
                        {
                            kt.Firma.Delete(kt);
                            break;
                        }
                    case bbDBRIIIVozidloData_ths data:
                        {
                            data.Reset();
                            break;
                        }
                    case bbDBRIIIFirma_ths fm:
                        {
                            if (MessageBox.Show(
                                strConfirmRemoveCompany,
                                strConfirmTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question
                                ) == DialogResult.Yes)
                            {
                                // The removal runs on a worker thread; an exception thrown there
                                // is rethrown at the await and shown by the catch below.
                                await Task.Run(() => dbrService.OdstranFirmu(fm, 120));
                            }

                            break;
                        }
                    case bbDBRIIIVozidlo_ths vhcl:
                        {
                            vhcl.Firma.DeleteVozidlo(vhcl);
                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    strErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }

            // After the await the continuation resumes on the UI thread, so the rebuild sees the
            // company already removed.
            SystemRefresh();
        }

        /// <summary>
        /// Flips the ignore flag of the selected vehicle, card or data file and saves it; other
        /// node types are left unchanged.
        /// </summary>
        private void Command_ToggleWatch()
        {
            object? tag = treeView.SelectedNode?.Data;
            if (tag == null)
            { return; }

            try
            {
                if (tag is bbDBRIIIVozidlo_ths vhcl)
                {
                    // Vehicles toggle through their own method instead of setting IGNORE directly
                    // as cards and data files do.
                    vhcl.SwitchIgnore();
                }
                else if (tag is bbDBRIIIKarta_ths kt)
                {
                    // Card and data-file toggles invert the flag in memory and then persist it.
                    kt.IGNORE = !kt.IGNORE;
                    kt.DBUpdate();
                }
                else if (tag is bbDBRIIIVozidloData_ths data)
                {
                    data.IGNORE = !data.IGNORE;
                    data.DBUpdate(false);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    strErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }

            SystemRefresh();
        }

        /// <summary>
        /// Opens the vehicle setup dialog for the selected vehicle and rebuilds the tree afterward.
        /// </summary>
        private void Command_SetupVehicle()
        {
            bbDBRIIIVozidlo_ths? vhcl = treeView.SelectedNode?.Data as bbDBRIIIVozidlo_ths;
            if (vhcl == null)
            { return; }

            try
            {
                DlgVehicleSetup.Show(this, vhcl);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    strErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }

            SystemRefresh();
        }

        /// <summary>
        /// Turns the selected node into four ID filters, asks for a folder and day range, then
        /// exports matching files and reports how many were written.
        /// </summary>
        private void Command_Export()
        {
            object? tag = treeView.SelectedNode?.Data;
            if (tag == null)
            { return; }

            try
            {
                // Zero means no filter at that level; a company selection sets only firma, so all
                // its vehicles, files and cards are exported.
                long firma = 0;
                long vhcl = 0;
                long data = 0;
                long karta = 0;

                bool exportSupported = false;
                string exportResult = "";
                // Selecting the companies branch leaves every filter at zero, which exports all
                // companies.
                if (tag is bbgDBRIII_ths)
                {
                    exportSupported = true;
                    exportResult = strExportAllData;
                }
                else
                {
                    bbDBRIIIFirma_ths fm = tag as bbDBRIIIFirma_ths;
                    if (fm != null)
                    {
                        exportSupported = true;
                        firma = fm.ID_DBRIII_FIRMA;
                        exportResult = strExportCompanyData + fm.Name;
                    }
                    else
                    {
                        bbDBRIIIVozidlo_ths vh = tag as bbDBRIIIVozidlo_ths;
                        if (vh != null)
                        {
                            exportSupported = true;
                            // A vehicle export sets karta to -1 instead of the wildcard 0, so
                            // cards are filtered by that ID rather than all cards of the company
                            // being exported; data stays 0, so all files of the vehicle pass.
                            karta = -1;
                            firma = vh.Firma.ID_DBRIII_FIRMA;
                            vhcl = vh.ID_DBRIII_VOZIDLO;
                            exportResult = strExportVehicleData + vh.RZ;
                        }
                        else
                        {
                            bbDBRIIIVozidloData_ths dt = tag as bbDBRIIIVozidloData_ths;
                            if (dt != null)
                            {
                                exportSupported = true;
                                // Same card filter as for a vehicle, with data narrowed to the one
                                // selected file.
                                karta = -1;
                                firma = dt.Vozidlo.Firma.ID_DBRIII_FIRMA;
                                vhcl = dt.Vozidlo.ID_DBRIII_VOZIDLO;
                                data = dt.ID_DBRIII_VOZIDLO_DATA;
                                exportResult = strExportFileData + dt.FILENAME;
                            }
                            else
                            {
                                bbDBRIIIKarta_ths kt = tag as bbDBRIIIKarta_ths;
                                if (kt != null)
                                {
                                    exportSupported = true;
                                    // A card export sets vhcl and data to -1 instead of 0, so
                                    // vehicle files are filtered by those IDs rather than all
                                    // being exported.
                                    vhcl = -1;
                                    data = -1;
                                    firma = kt.Firma.ID_DBRIII_FIRMA;
                                    karta = kt.ID_DBRIII_KARTA;
                                    exportResult = strExportCardData + kt.CISLOKARTY;
                                }
                            }
                        }
                    }
                }

                // Reached for the group nodes, the readers branch, readers and downloaders, none
                // of which set any filter.
                if (!exportSupported)
                {
                    MessageBox.Show(
                        strExportNotSupported,
                        strErrorTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );

                    return;
                }

                string? exportFolder;
                int exportDays;
                // A false result means the user cancelled, so nothing is written.
                if (!DlgExport.Show(this, out exportFolder, out exportDays, exportResult))
                { return; }

                int exportedCount = 0;
                // One commander is used for every load in the export and disposed once the export
                // ends, even if it throws.
                using (bbDBCommander cmdr = database.CreateCommander())
                {
                    exportedCount = ExportData(cmdr, firma, vhcl, data, karta, exportFolder, exportDays);
                }

                // The count covers vehicle and card files together, for example 3 vehicle files
                // and 2 card files report 5.
                MessageBox.Show(
                    strFilesExported + exportedCount.ToString() + strFilesExportedSuffix,
                    strExportCompleted,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    strErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        #endregion

        #region Presentation

        /// <summary>
        /// Returns the dialog's result and edits data in place; the callers save only on true.
        /// </summary>
        private bool Properties(string title, bbDBRIIIFirma_ths data) => DlgCompanyProperties.Show(this, title, data);

        #endregion

        #region Data presentation

        /// <summary>
        /// Draws each node from the type of its data object; a node with no data or an unmatched
        /// type is drawn with no text.
        /// </summary>
        private void OnRenderTree(
            object? s,
            RenderNodeEventArgs e
            )
        {
            if (e.Data == null)
            { return; }

            switch (e.Data)
            {
                // This object is the readers branch node added by SystemRefresh.
                case bbgCards_ths:
                    {
                        e.WriteString(
                            strCardReaders,
                            color: Color.Black
                            );
                        break;
                    }
                // One reader line: reader name, card type, chip serial and matched company, with
                // separators drawn in gray between them.
                case ReaderItem ri:
                    {
                        bbgCardReader rdr = ri.Reader;
                        string companyName = ri.CompanyName;
                        e.WriteString(
                            rdr.ReaderName ?? "",
                            color: Color.Black
                            );
                        e.WriteString(
                            L.胻碵,
                            color: Color.Gray
                            );
                        e.WriteString(
                            $"{rdr.CardType}",
                            color: Color.Blue
                            );
                        e.WriteString(
                            L.胻碵,
                            color: Color.Gray
                            );
                        e.WriteString(
                            rdr.CardChipSerialNumber ?? "",
                            color: Color.DarkGreen
                            );
                        e.WriteString(
                            L.胻碵,
                            color: Color.Gray
                            );
                        e.WriteString(
                            companyName ?? "",
                            color: Color.Black
                            );
                        break;
                    }
                // The companies branch node, which carries the service itself.
                case bbgDBRIII_ths:
                    {
                        e.WriteString(
                            strDownloadBoxRemote,
                            color: Color.Black
                            );
                        break;
                    }
                case bbDBRIIIFirma_ths fm:
                    {
                        PresentFirma(e, fm);
                        break;
                    }
                case bbDBRIIIDownloader_ths dn:
                    {
                        PresentDownloader(e, dn);
                        break;
                    }
                case VehiclesItem vi:
                    {
                        PresentVehicles(e, vi.Firma);
                        break;
                    }
                case bbDBRIIIVozidlo_ths vh:
                    {
                        PresentVozidlo(e, vh);
                        break;
                    }
                case bbDBRIIIVozidloData_ths dt:
                    {
                        PresentVozidloData(e, dt);
                        break;
                    }
                case CardsItem ci:
                    {
                        PresentKarty(e, ci.Firma);
                        break;
                    }
                case bbDBRIIIKarta_ths kt:
                    {
                        PresentKarta(e, kt);
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws a company as a data-state indicator, a system-state indicator for download-mode
        /// companies, and its name and two server states coloured by those states.
        /// </summary>
        private void PresentFirma(
            RenderNodeEventArgs e,
            bbDBRIIIFirma_ths fm
            )
        {
            // download-box state
            Color dboxIndicator = Color.Green;
            // Later checks override earlier ones, so server mode shows sky blue whatever the data
            // state, and error beats missing.
            if (fm.DataState == bbDBRIIIDataState.missing)
            { dboxIndicator = Color.Orange; }
            if (fm.DataState == bbDBRIIIDataState.error)
            { dboxIndicator = Color.Red; }
            if (fm.Mode == bbDBRIIICompanyMode.server)
            { dboxIndicator = Color.SkyBlue; }

            // Slot 0 holds the data indicator; slot 2 below holds the system indicator, the same
            // slot the downloader node uses.
            e.WriteIndicator(
                dboxIndicator,
                0
                );

            // system state
            if (fm.Mode == bbDBRIIICompanyMode.download &&
                fm.SystemState != bbDBRIIISystemState.disabled
                )
            {
                Color sysIndicator = Color.Green;
                if (fm.SystemState == bbDBRIIISystemState.warning)
                { sysIndicator = Color.Orange; }
                if (fm.SystemState == bbDBRIIISystemState.error)
                { sysIndicator = Color.Red; }

                e.WriteIndicator(
                    sysIndicator,
                    2
                    );
            }

            Color dboxTextColor = Color.Black;
            // Orange when both servers are idle or either is unknown; the following check turns it
            // red if either server reports an error.
            if ((fm.DBR00 == bbDBRIIIServerState.idle && fm.DBR01 == bbDBRIIIServerState.idle) ||
                fm.DBR00 == bbDBRIIIServerState.unknown ||
                fm.DBR01 == bbDBRIIIServerState.unknown)
            {
                dboxTextColor = Color.Orange;
            }
            if (fm.DBR00 == bbDBRIIIServerState.error ||
                fm.DBR01 == bbDBRIIIServerState.error)
            {
                dboxTextColor = Color.Red;
            }

            // Names are forced to exactly 32 characters so the server states line up: a 4-letter
            // name gets 28 dots, a 40-letter name is cut to its first 32.
            string name = fm.Name ?? "";
            if (name.Length > 32)
            {
                name = name.Substring(0, 32);
            }
            else if (name.Length < 32)
            {
                name = name.PadRight(32, '.');
            }

            e.WriteString(
                name,
                color: dboxTextColor
                );
            e.WriteString(
                L.胻碴 + fm.DBR00 + L.胻碶 + fm.DBR01 + L.胻碲,
                color: dboxTextColor
                );
        }

        /// <summary>
        /// Draws the downloader as a system-state indicator and its current state text; warning
        /// gives orange and error red over the default green.
        /// </summary>
        private void PresentDownloader(
            RenderNodeEventArgs e,
            bbDBRIIIDownloader_ths dn
            )
        {
            Color indicator = Color.Green;
            if (dn.SystemState == bbDBRIIISystemState.warning)
            { indicator = Color.Orange; }
            if (dn.SystemState == bbDBRIIISystemState.error)
            { indicator = Color.Red; }

            e.WriteIndicator(
                indicator,
                2
                );

            e.WriteString(
                strDownloadingState + dn.State,
                color: Color.Black
                );
        }

        /// <summary>
        /// The vehicles group's indicator comes from the company's vehicle data state, not from the
        /// vehicles themselves.
        /// </summary>
        private void PresentVehicles(
            RenderNodeEventArgs e,
            bbDBRIIIFirma_ths fm
            )
        {
            Color indicator = Color.Green;
            if (fm.DataStateVozidla == bbDBRIIIDataState.missing)
            { indicator = Color.Orange; }
            if (fm.DataStateVozidla == bbDBRIIIDataState.error)
            { indicator = Color.Red; }

            e.WriteIndicator(
                indicator,
                0
                );

            e.WriteString(
                strVehicles,
                color: Color.Navy
                );
        }

        /// <summary>
        /// Draws a vehicle as its data-state indicator followed by one line of fixed-width fields,
        /// in sky blue when the vehicle is ignored and navy otherwise.
        /// </summary>
        private void PresentVozidlo(
            RenderNodeEventArgs e,
            bbDBRIIIVozidlo_ths vh
            )
        {
            Color indicator = Color.Green;
            if (vh.DataState == bbDBRIIIDataState.missing)
            { indicator = Color.Orange; }
            if (vh.DataState == bbDBRIIIDataState.error)
            { indicator = Color.Red; }

            e.WriteIndicator(
                indicator,
                0
                );

            Color color = vh.IGNORE ? Color.SkyBlue : Color.Navy;

            StringBuilder info = new StringBuilder();
            info.Append(vh.Index.ToString(L.胻碟));
            info.Append(L.胻碸);
            // Padding each field to a fixed width keeps columns aligned across vehicle rows; the
            // plate is right-aligned in 7 characters and names are dotted out to 32.
            info.Append(vh.RZ.PadLeft(7));
            info.Append(L.胻碥);
            info.Append(vh.ConnectionState.ToString().PadRight(16, '.'));
            info.Append(' ');
            info.Append(vh.DriverName.PadRight(32, '.'));
            info.Append(' ');
            info.Append(vh.CoDriverName.PadRight(32, '.'));
            info.Append(L.胻賮);
            info.Append(vh.DownloadState.State.ToString().PadRight(12, '.'));
            info.Append(L.胻碔);
            info.Append(vh.PROTOCOL_T0_T1);
            info.Append(vh.DRIVERCARD_IGNORE ? L.胻碝 : L.胻碖);
            info.Append(L.胻碀);
            info.Append(vh.ERRORS.ToString(L.胻碂));
            info.Append(L.胻碘);
            info.Append(vh.Refresh.ToString(L.胻碑));
            info.Append(L.胻碵);
            info.Append(vh.LastActivity.ToLocalTime().ToString(L.胻碌));
            info.Append(L.胻碳);

            // An ignored vehicle shows the paused text in place of its value state, next download
            // and pending request.
            if (!vh.IGNORE)
            {
                info.Append(L.胻碗);
                info.Append(vh.ValueState);

                // The next download time is shown only while it is still in the future; both sides
                // of the comparison are UTC.
                if (vh.DownloadState.NextDownload > System.DateTime.UtcNow)
                {
                    info.Append($"{L.胻碞}{vh.DownloadState.NextDownload.ToLocalTime().ToString(L.胻碌)}{L.胻碲}");
                }

                // A pending request is shown with the seconds until its response.
                if (vh.Request.IsEmpty == false)
                {
                    info.Append($"{L.胻碣}{vh.GetSecondsToNextResponse()}{L.胻碠}{vh.Request}{L.胻碲}");
                }
            }
            else
            {
                info.Append(strPaused);
            }

            e.WriteString(
                info.ToString(),
                color: color
                );
        }

        /// <summary>
        /// Draws a downloaded file green, a not yet downloaded one orange, and any ignored one sky
        /// blue regardless of download state.
        /// </summary>
        private void PresentVozidloData(
            RenderNodeEventArgs e,
            bbDBRIIIVozidloData_ths dt
            )
        {
            Color indicator = dt.DOWNLOADED ? Color.Green : Color.Orange;
            if (dt.IGNORE)
            { indicator = Color.SkyBlue; }

            e.WriteIndicator(
                indicator,
                0
                );

            Color color = dt.IGNORE ? Color.SkyBlue : dt.DOWNLOADED ? Color.Green : Color.Orange;

            e.WriteString(
                $"{dt.PERIOD}{L.胻碵}{dt.FILENAME}",
                color: color
                );
        }

        /// <summary>
        /// Like the vehicles group, the cards group's indicator follows the company's card data
        /// state.
        /// </summary>
        private void PresentKarty(
            RenderNodeEventArgs e,
            bbDBRIIIFirma_ths fm
            )
        {
            Color indicator = Color.Green;
            if (fm.DataStateKarty == bbDBRIIIDataState.missing)
            { indicator = Color.Orange; }
            if (fm.DataStateKarty == bbDBRIIIDataState.error)
            { indicator = Color.Red; }

            e.WriteIndicator(
                indicator,
                0
                );

            e.WriteString(
                strCards,
                color: Color.Navy
                );
        }

        /// <summary>
        /// Draws a card with an indicator whose colour also colours its number, driver and dates,
        /// followed by its last and next download times.
        /// </summary>
        private void PresentKarta(
            RenderNodeEventArgs e,
            bbDBRIIIKarta_ths kt
            )
        {
            Color indicator = Color.Green;
            // Checked in order with each later match overriding: an overdue next download gives
            // yellow-green, missing data orange, error red, and ignore sky blue above all.
            if (kt.NEXT_CARD_DOWNLOAD < System.DateTime.UtcNow)
            { indicator = Color.YellowGreen; }
            if (kt.DataState == bbDBRIIIDataState.missing)
            { indicator = Color.Orange; }
            if (kt.DataState == bbDBRIIIDataState.error)
            { indicator = Color.Red; }
            if (kt.IGNORE)
            { indicator = Color.SkyBlue; }

            e.WriteIndicator(
                indicator,
                0
                );

            Color color = indicator;

            // The card number is dotted out on the left to 16 characters and the driver name on
            // the right to 48, with fixed widths so the dates line up.
            e.WriteString(
                kt.CISLOKARTY.PadLeft(16, '.'),
                color: color,
                width: L.胻碍
                );
            e.WriteString(
                L.胻碵,
                color: Color.Gray
                );
            e.WriteString(
                kt.RIDIC.PadRight(48, '.'),
                color: color,
                width: L.胻碆
                );

            e.WriteString(
                strLast,
                color: Color.Gray
                );
            e.WriteString(
                kt.LAST_CARD_DOWNLOAD.ToString(L.胻碅),
                color: color
                );

            e.WriteString(
                strNext,
                color: Color.Gray
                );
            e.WriteString(
                kt.NEXT_CARD_DOWNLOAD.ToString(L.胻碅),
                color: color
                );
        }

        #endregion

        #region Exporting

        /// <summary>
        /// Walks every company and, where the IDs pass the filters, writes each vehicle file and
        /// card file imported within the last days days to path, returning how many files were
        /// written.
        /// </summary>
        private int ExportData(
            bbDBCommander cmdr,
            long firma,
            long vhcl,
            long data,
            long karta,
            string path,
            int days
            )
        {
            int exported = 0;

            bbAppProgress_ths progress = new bbAppProgress_ths(
                L.胻碦,
                null
                );

            // One timestamp is taken for the whole export, so every file lands in the same dated
            // folder even if the export crosses midnight.
            DateTime now = DateTime.Now;

            // Clamps the range to 1 through 365 days: 0 becomes 1 and 400 becomes 365.
            if (days < 1)
            {
                days = 1;
            }
            if (days > 365)
            {
                days = 365;
            }

            // Only records imported after this UTC cutoff are loaded.
            System.DateTime importedOnAfter = System.DateTime.UtcNow.AddDays(-days);

            foreach (var fm in dbrService.FirmyGet())
            {
                if (firma == 0 || firma == fm.ID_DBRIII_FIRMA)
                {
                    foreach (var vh in fm.VozidlaGet())
                    {
                        if (vhcl == 0 || vhcl == vh.ID_DBRIII_VOZIDLO)
                        {
                            // Records are loaded straight from the database through cmdr rather
                            // than from the tree's cached objects.
                            foreach (var dt in bbDBRIII_VOZIDLO_DATA.Load(cmdr, vh.ID_DBRIII_VOZIDLO, importedOnAfter, true))
                            {
                                // Vehicle records are skipped unless downloaded and named; card
                                // records below have no such check.
                                if (dt.DOWNLOADED &&
                                    dt.FILENAME != "")
                                {
                                    if (data == 0 || data == dt.ID_DBRIII_VOZIDLO_DATA)
                                    {
                                        Export(
                                            progress,
                                            now,
                                            path,
                                            fm.Name,
                                            dt.FILENAME,
                                            dt.DATA
                                        );
                                        exported++;
                                    }
                                }
                            }
                        }
                    }

                    // Cards are visited for every company that passes the company filter,
                    // independently of the vehicle loop above.
                    foreach (var kt in fm.KartyGet())
                    {
                        if (karta == 0 || karta == kt.ID_DBRIII_KARTA)
                        {
                            foreach (var cardData in bbDBRIII_KARTA_DATA.Load(cmdr, kt.ID_DBRIII_KARTA, importedOnAfter, true))
                            {
                                Export(
                                    progress,
                                    now,
                                    path,
                                    fm.Name,
                                    cardData.FILENAME,
                                    cardData.DATA
                                );
                                exported++;
                            }
                        }
                    }
                }
            }

            return exported;
        }

        /// <summary>
        /// Writes one file to textPath, then a date folder, then a folder named after the company,
        /// and logs the written path to the progress.
        /// </summary>
        private void Export(
            bbAppProgress_ths progress,
            System.DateTime now,
            string textPath,
            string company,
            string fileName,
            byte[] data
            )
        {
            // The company name becomes a folder name, so it is passed through the file-name
            // canonicalizer first.
            company = company.Canonicalize_FileName();

            // In a custom date format a backslash escapes the next character, so each doubled
            // backslash yields one literal backslash and the date becomes nested year, month and
            // day folders on Windows.
            textPath = System.IO.Path.Combine(textPath, now.ToString("yyyy\\\\MM\\\\dd"));
            textPath = System.IO.Path.Combine(textPath, company);

            // Creates any missing folders along the path and does nothing when they already exist.
            System.IO.Directory.CreateDirectory(textPath);

            fileName = System.IO.Path.Combine(textPath, fileName);

            // An existing file of the same name in that folder is overwritten.
            System.IO.File.WriteAllBytes(fileName, data);

            progress.WriteMessage(strExportProgress + fileName, System.ConsoleColor.White);
        }

        #endregion

        #region Tree items

        /// <summary>
        /// Tree payload for a reader node, pairing the reader with the company name resolved in
        /// SystemRefresh.
        /// </summary>
        private class ReaderItem
        {
            public bbgCardReader Reader { get; set; }
            public string CompanyName { get; set; }
        }

        /// <summary>
        /// Marks the vehicles group of a company so rendering and the export switch do not treat it
        /// as the company itself.
        /// </summary>
        private class VehiclesItem
        {
            public bbDBRIIIFirma_ths Firma { get; set; }
        }

        /// <summary>
        /// Marks the cards group of a company in the same way.
        /// </summary>
        private class CardsItem
        {
            public bbDBRIIIFirma_ths Firma { get; set; }
        }

        #endregion
    }
}
