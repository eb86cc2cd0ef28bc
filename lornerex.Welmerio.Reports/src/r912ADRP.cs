/*
 * Builds and re-renders an interactive check form for one driver control, drawn from a resource
 * template. MakeReport reads the app info, the control and the driver control from the parameters.
 * It then loads the user, car and trailer records through one database commander and seeds the
 * user's name fields the first time this report is opened for that driver control. UpdateReport
 * rebuilds every page from scratch. Before it lays out the blocks, it re-syncs the user, car and
 * trailer whenever a changed flag is set or a stored link id no longer matches the driver control.
 * ActiveItemClicked is the only writer of most flags: it dispatches on the clicked item's name to
 * raise events, edit texts or toggle grouped check boxes, then re-renders unless a help dialog was
 * shown.
 */
using System.Text;
using System.Drawing;
using lornerex.Libs.Report;
using lornerex.App;
using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    public class r912ADRP:milaBexReport
    {
        #region PRIVATE
        #region FORM
        /// <summary>
        /// Control record supplied by the caller; read for the user, header and police sections.
        /// </summary>
        private bbKONTROLA kontrola = null;
        private bbDBAppInfo info = null;        
        /// <summary>
        /// Link record between the driver control and the car, or null when none is loaded; vehicle
        /// data is read through its ID_VOZIDLA.
        /// </summary>
        private bbKONTROLAVOZIDLA carControl = null;
        /// <summary>
        /// Link record for the trailer, or null; kept separate from carControl so each can be
        /// reloaded on its own.
        /// </summary>
        private bbKONTROLAVOZIDLA trailerControl = null;        
        private bbKONTROLARIDICI driverControl = null;
        private bbKONTROLAUZIVATEL user = null;
        /// <summary>
        /// Car record loaded by carControl.ID_VOZIDLA; it stays null when carControl is null.
        /// </summary>
        private bbVOZIDLO car = null;
        private bbVOZIDLO trailer = null;
        /// <summary>
        /// Set through ref by FirstInitText and XTextDB and also handed by ref to UpdateUser, which
        /// UpdateReport calls only while this is true.
        /// </summary>
        private bool userChanged = false;
        /// <summary>
        /// Set true by the vehicle-search click and passed by ref to XTextDB for car fields; while
        /// true and carControl is not null, UpdateReport calls UpdateCar and reloads the car
        /// record.
        /// </summary>
        private bool carChanged = false;
        /// <summary>
        /// Car link id recorded by LoadCar or UpdateCar; UpdateReport compares it with
        /// driverControl.ID_KVOZIDLO to notice a car link changed outside this report.
        /// </summary>
        private long carId = 0;
        private bool trailerChanged = false;
        /// <summary>
        /// Trailer counterpart of carId, compared with driverControl.ID_KPRIVES.
        /// </summary>
        private long trailerId = 0;
        /// <summary>
        /// Passed by ref to XHelp; when true after a click, the re-render is skipped once and the
        /// flag is reset to false.
        /// </summary>
        private bool helpShown = false;

        #endregion
        #endregion


        #region CONSTRUCTOR
        /// <summary>
        /// Leaves Template unset; MakeReport loads it through FncInit before rendering.
        /// </summary>
        public r912ADRP()
        {
        }

        /// <summary>
        /// Loads the template at construction time.
        /// </summary>
        public r912ADRP(bbLng lng)
        {
            this.FncInit();
        }
        #endregion

        #region INIT
        /// <summary>
        /// Replaces Template with a fresh copy from the resource and localizes it for this type, so
        /// each call discards any earlier content.
        /// </summary>
        private void FncInit()
        {
            this.Template=bbReportItemDocument.LoadFromResource(Resource.R912ADRP);
            this.Template.Localize(this.GetType(), null);
        }
        #endregion

        #region REPORT PROPERTIES
        public override string ReportID
        {
            get
            {
                // Also the prefix of the completion key stored in driverControl.Params.
                return bbStrings.R912ADRP;
            }
        }

        public override string ReportName
        {
            get
            {
                return (string)REPLNG.str902adr;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return bbStrings.R912ADRP_inf;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                // A new group object is created on every read.
                return new grpCSPSD();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                // A new one-element array is built on each read, so callers cannot alter a shared
                // instance.
                string[] ret={ bbStrings.GR_171 };
                return ret;
            }
        }

        /// <summary>
        /// Returns true only for the language equal to bbStrings.ImageLng_CS; any other value gives
        /// false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            if (language == bbStrings.ImageLng_CS)
                return true;

            return false;
        }

        public override Image ReportIcon
        {
            get
            {
                return Resource.FormCheckIcon;
            }
        }
        #endregion

        #region REPORT CONTROLS
        /// <summary>
        /// Lists exactly the three parameters MakeReport reads; it uses Info, Kontrola and
        /// KontrolaRidici without null checks.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                milaBexReportParams.ReportParamType[] ret =
                { 
                    milaBexReportParams.ReportParamType.AppInfo
                    , milaBexReportParams.ReportParamType.Kontrola
                    , milaBexReportParams.ReportParamType.KontrolaRidici
                };
                return ret;
            }
        }

        /// <summary>
        /// The order matters: the fields are assigned first, then records are loaded, the user text
        /// is seeded, and only then is the template reloaded and filled.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.info = reportparams.Info;            
            this.kontrola = reportparams.Kontrola;
            this.driverControl = reportparams.KontrolaRidici;

            // One commander serves all initial loads and is disposed before the seeding and
            // rendering steps.
            using (bbDBCommander df = this.info.Database.CreateCommander())
            {
                this.user = r9XX.LoadUser(df, this.kontrola);

                // carId and trailerId go by ref, so the loaders can store the link ids that
                // UpdateReport later compares against the driver control.
                this.carControl = r9XX.LoadCar(df, driverControl, ref this.carId);
                this.trailerControl = r9XX.LoadTrailer(df, driverControl, ref this.trailerId);

                // The car and trailer records load only when a link exists; otherwise car and
                // trailer keep their previous value, null on a first run.
                if(this.carControl!=null)
                this.car = bbVOZIDLO.LoadByID(df, this.carControl.ID_VOZIDLA); 
                
                if(this.trailerControl != null)
                this.trailer = bbVOZIDLO.LoadByID(df, this.trailerControl.ID_VOZIDLA);
            }

            // An empty value under ReportID + bbStrings._completed means the seeding has not run
            // for this driver control. Writing bbStrings.true_n afterwards makes any later
            // MakeReport on the same driver control skip FirstInitText, so user edits are not
            // overwritten.
            if (this.driverControl.Params.GetString(this.ReportID + bbStrings._completed) == string.Empty)
            {
                r9XX.FirstInitText(this.info, this.kontrola, this.user
                    , new string[] { bbStrings.dtpIVRidic_NAME_CLOV, bbStrings.dtpIVRidic_NAME_POLI }
                    , ref this.userChanged);

                this.driverControl.Params.SetString(this.ReportID + bbStrings._completed, bbStrings.true_n);
            }

            // The template is reloaded here even when the lng constructor already loaded it, so a
            // repeated MakeReport starts from a clean template.
            this.FncInit();
            this.UpdateReport();
        }

        /// <summary>
        /// Called at the end of MakeReport and after most clicks; each run clears the pages and
        /// re-adds all blocks, so repeated calls do not stack content.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            this.Pages.ClearDocument();

            // Pending user edits are handed to UpdateUser before the user values are written into
            // the form by UserSet below.
            if (this.userChanged == true)
            {
                r9XX.UpdateUser(this.info, ref this.user, ref this.userChanged);
            }

            // This catches a car link switched elsewhere, for example when ID_KVOZIDLO becomes 7
            // while carId still holds 5; UpdateCar receives carId, carControl and carChanged by
            // ref.
            if(this.carId != this.driverControl.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this.info, this.driverControl, ref this.carControl, ref this.carId, ref this.carChanged);
            }

            // This is reached after the vehicle-search click or a car text edit; the car record is
            // reloaded from the current carControl so the header and car sections show it.
            if(this.carChanged == true && this.carControl != null)
            {
                r9XX.UpdateCar(this.info, this.driverControl, ref this.carControl, ref this.carId, ref this.carChanged);

                using (bbDBCommander df = this.info.Database.CreateCommander())
                {
                    this.car = bbVOZIDLO.LoadByID(df, this.carControl.ID_VOZIDLA);
                }
            }

            // The trailer record is reloaded in the same branch, and it becomes null when
            // UpdateTrailer leaves trailerControl null.
            if(this.trailerId != this.driverControl.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(this.info, this.driverControl, ref this.trailerControl, ref this.trailerId, ref this.trailerChanged);

                using (bbDBCommander df = this.info.Database.CreateCommander())
                {
                    this.trailer = this.trailerControl != null ? bbVOZIDLO.LoadByID(df, this.trailerControl.ID_VOZIDLA) : null;
                }
            }

            // This is reached after the trailer-search click; the null check on trailerControl
            // guards the ID_VOZIDLA read in the reload.
            if(this.trailerChanged == true && this.trailerControl != null)
            {
                r9XX.UpdateTrailer(this.info, this.driverControl, ref this.trailerControl, ref this.trailerId, ref this.trailerChanged);

                using(bbDBCommander df = this.info.Database.CreateCommander())
                {
                    this.trailer = bbVOZIDLO.LoadByID(df, this.trailerControl.ID_VOZIDLA);
                }
            }

            // The control block is added before the rPOLB setters that fill it, and the two Auos
            // blocks follow, so this sequence fixes the page layout.
            this.AddBlock(bbStrings.Block_Control);

            rPOLB.SetHeader(this, this.kontrola, this.user, this.driverControl, this.carControl);
            rPOLB.SetCar(this, this.carControl);
            rPOLB.SetTrailer(this, this.trailerControl);

            rPOLB.SetPolice(this, this.kontrola);
            rPOLB.SetDriver(this, this.driverControl);
            rPOLB.SetDriverItems(this, this.driverControl);            

            this.AddBlock(bbStrings.Block_Auos1);
            this.AddBlock(bbStrings.Block_Auos2);

            // User values and the STANDARD text are written last, after the Auos blocks exist.
            r9XX.UserSet(this, this.user);
            r9XX.SetValue(this, this.driverControl, bbStrings.dtpKIVRidic_STANDARD);
        }

        /// <summary>
        /// Each branch is a separate if, not else-if, so every comparison runs on each click. A
        /// re-render follows unless helpShown was set.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if(item.Name == bbStrings.xLabel_1)
            {
                // The two event labels only raise report events and set no flag, so the following
                // UpdateReport re-syncs only through the id comparisons.
                this.DoReportEvent(bbStrings.KONTROLA_POISNEWPOISTENI, null);
            }

            if(item.Name == bbStrings.xLabel_2)
            {
                this.DoReportEvent(bbStrings.KONTROLA_NEWNUMBERCUST, null);
            }

            if(item.Name == bbStrings.xLabel_3)
            {
                this.DoReportEvent(bbStrings.WORKITEMS_VOZIDLOFIND, null);
                // The flag is set after the event returns, so the UpdateReport at the end of this
                // method reloads the car from whatever link is now current.
                this.carChanged = true;
            }
            
            if(item.Name == bbStrings.xLabel_4)
            {
                this.DoReportEvent(bbStrings.WORKITEMS_PRIVESFIND, null);
                // Same pattern for the trailer: the event is raised, then the flag makes the
                // trailer record reload.
                this.trailerChanged = true;
            }

            if(item.Name == bbStrings.true_d3)
            {
                this.DoReportEvent(bbStrings.WORKITEMS_CHOSSISFIND, null);
            }

            if(item.Name == bbStrings.dtpIVRidic_NAME_POLI)
            {
                // Name fields are edited on the user record with DB-backed editing; userChanged
                // tells UpdateReport to call UpdateUser.
                rXXX.XTextDB(this.info, this.user, item.Name, ref this.userChanged);
            }

            if(item.Name == bbStrings.dtpKICar_MARKA_TYP)
            {
                // Car text fields edit carControl, which may be null if no car link was loaded.
                rXXX.XTextDB(this.info, this.carControl, item.Name, ref this.carChanged);
            }

            if(item.Name == bbStrings.dtpKICar_COR_OBJEMMOTORU)
            {
                rXXX.XTextDB(this.info, this.carControl, item.Name, ref this.carChanged);
            }

            if(item.Name == bbStrings.dtpKIVRidic_stkp_omezidlo)
            {
                // Plain XText edits a value stored on driverControl and sets no changed flag.
                rXXX.XText(this.driverControl, item.Name);
            }

            if(item.Name == bbStrings.dtpKIVRidic_POM_VOZIDLO)
            {
                rXXX.XText(this.driverControl, item.Name);
            }

            if(item.Name == bbStrings.dtpKIVRidic_STANDARD)
            {
                rXXX.XText(this.driverControl, item.Name);
            }

            if(item.Name == bbStrings.Label4)
            {
                // The Label4 item edits the user's NAME_CLOV field rather than a field named after
                // the label.
                rXXX.XTextDB(this.info, this.user, bbStrings.dtpIVRidic_NAME_CLOV, ref this.userChanged);
            }

            if(item.Name == bbStrings.xEditItem)
            {
                // Clicking xEditItem deletes the NAME_CLOV value through ItemDeleteDB and flags
                // the user as changed.
                r9XX.ItemDeleteDB(this.info, this.user, bbStrings.dtpIVRidic_NAME_CLOV, ref this.userChanged);
            }

            if(item.Name == bbStrings.dtpKICAR_TAXIBOOLEAN)
            {
                // Check boxes form exclusive groups: clicking one passes its own name plus the
                // partners that XCheckOtherClear receives to clear.
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICar_USTRIDIC);
            }

            if(item.Name == bbStrings.dtpKICar_USTRIDIC)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICAR_TAXIBOOLEAN);
            }

            if(item.Name == bbStrings.dtpKPRIVES_TAXIBOOLEAN)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKPRIVES_USTRIDIC, bbStrings.dtpKPRIVES_USTRIDICOPER });
            }

            if(item.Name == bbStrings.dtpKPRIVES_USTRIDIC)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKPRIVES_TAXIBOOLEAN, bbStrings.dtpKPRIVES_USTRIDICOPER });
            }

            if(item.Name == bbStrings.dtpKPRIVES_USTRIDICOPER)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKPRIVES_TAXIBOOLEAN, bbStrings.dtpKPRIVES_USTRIDIC });
            }

            if(item.Name == bbStrings.dtpKICarPm_AU)
            {
                // The lists are not symmetric: clicking AU names both D and DA, while clicking D
                // names only DA and clicking DA names only D, so AU is not among the partners
                // passed by either.
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKICarPm_D, bbStrings.dtpKICarPm_DA });
            }

            if(item.Name == bbStrings.dtpKICarPm_D)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPm_DA);
            }

            if(item.Name == bbStrings.dtpKICarPm_DA)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPm_D);
            }

            if(item.Name == bbStrings.dtpKICarPr_C)
            {
                // The C/BE/ANE, D/DE/BNE and E/CE/ABNE car groups, and the matching trailer groups
                // below, follow that same asymmetric pattern.
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKICarPr_BE, bbStrings.dtpKICarPr_ANE });
            }

            if(item.Name == bbStrings.dtpKICarPr_BE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPr_ANE);
            }

            if(item.Name == bbStrings.dtpKICarPr_ANE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPr_BE);
            }

            if(item.Name == bbStrings.dtpKICarPr_D)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKICarPr_DE, bbStrings.dtpKICarPr_BNE });
            }

            if(item.Name == bbStrings.dtpKICarPr_DE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPr_BNE);
            }

            if(item.Name == bbStrings.dtpKICarPr_BNE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPr_DE);
            }

            if(item.Name == bbStrings.dtpKICarPr_E)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] {bbStrings.dtpKICarPr_CE, bbStrings.dtpKICarPr_ABNE});
            }

            if(item.Name == bbStrings.dtpKICarPr_CE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPr_ABNE);
            }

            if(item.Name == bbStrings.dtpKICarPr_ABNE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKICarPr_CE);
            }

            if(item.Name == bbStrings.dtpKPRIVES_C)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKPRIVES_BE, bbStrings.dtpKPRIVES_ANE });
            }

            if(item.Name == bbStrings.dtpKPRIVES_BE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKPRIVES_ANE);
            }

            if(item.Name == bbStrings.dtpKPRIVES_ANE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKPRIVES_BE);
            }

            if(item.Name == bbStrings.dtpKPRIVES_D)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKPRIVES_DE, bbStrings.dtpKPRIVES_BNE });
            }

            if(item.Name == bbStrings.dtpKPRIVES_DE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKPRIVES_BNE);
            }

            if(item.Name == bbStrings.dtpKPRIVES_BNE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKPRIVES_DE);
            }

            if(item.Name == bbStrings.dtpKPRIVES_E)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKPRIVES_CE, bbStrings.dtpKPRIVES_ABNE });
            }

            if(item.Name == bbStrings.dtpKPRIVES_CE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKPRIVES_ABNE);
            }

            if(item.Name == bbStrings.dtpKPRIVES_ABNE)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKPRIVES_CE);
            }

            if(item.Name == bbStrings.dtpKADR_01)
            {
                // ADR rows 01 to 12 each have a main box and A and N boxes; the main box names
                // both A and N, while A and N name only each other.
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_01A, bbStrings.dtpKADR_01N });
            }

            if(item.Name == bbStrings.dtpKADR_01A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_01N);
            }

            if(item.Name == bbStrings.dtpKADR_01N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_01A);
            }

            if(item.Name == bbStrings.dtpKADR_02)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_02A, bbStrings.dtpKADR_02N });
            }

            if(item.Name == bbStrings.dtpKADR_02A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_02N);
            }

            if(item.Name == bbStrings.dtpKADR_02N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_02A);
            }

            if(item.Name == bbStrings.dtpKADR_03)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_03A, bbStrings.dtpKADR_03N });
            }

            if(item.Name == bbStrings.dtpKADR_03A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_03N);
            }

            if(item.Name == bbStrings.dtpKADR_03N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_03A);
            }

            if(item.Name == bbStrings.dtpKADR_04)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_04A, bbStrings.dtpKADR_04N });
            }

            if(item.Name == bbStrings.dtpKADR_04A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_04N);
            }

            if(item.Name == bbStrings.dtpKADR_04N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_04A);
            }

            if(item.Name == bbStrings.dtpKADR_05)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_05A, bbStrings.dtpKADR_05N });
            }

            if(item.Name == bbStrings.dtpKADR_05A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_05N);
            }

            if(item.Name == bbStrings.dtpKADR_05N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_05A);
            }

            if(item.Name == bbStrings.dtpKADR_06)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_06A, bbStrings.dtpKADR_06N });
            }

            if(item.Name == bbStrings.dtpKADR_06A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_06N);
            }

            if(item.Name == bbStrings.dtpKADR_06N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_06A);
            }

            if(item.Name == bbStrings.dtpKADR_07)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_07A, bbStrings.dtpKADR_07N });
            }

            if(item.Name == bbStrings.dtpKADR_07A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_07N);
            }

            if(item.Name == bbStrings.dtpKADR_07N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_07A);
            }

            if(item.Name == bbStrings.dtpKADR_08)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_08A, bbStrings.dtpKADR_08N });
            }

            if(item.Name == bbStrings.dtpKADR_08A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_08N);
            }

            if(item.Name == bbStrings.dtpKADR_08N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_08A);
            }

            if(item.Name == bbStrings.dtpKADR_09)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_09A, bbStrings.dtpKADR_09N });
            }

            if(item.Name == bbStrings.dtpKADR_09A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_09N);
            }

            if(item.Name == bbStrings.dtpKADR_09N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_09A);
            }

            if(item.Name == bbStrings.dtpKADR_10)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_10A, bbStrings.dtpKADR_10N });
            }

            if(item.Name == bbStrings.dtpKADR_10A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_10N);
            }

            if(item.Name == bbStrings.dtpKADR_10N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_10A);
            }

            if(item.Name == bbStrings.dtpKADR_11)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_11A, bbStrings.dtpKADR_11N });
            }

            if(item.Name == bbStrings.dtpKADR_11A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_11N);
            }

            if(item.Name == bbStrings.dtpKADR_11N)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_11A);
            }

            if(item.Name == bbStrings.dtpKADR_12)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKADR_12A, bbStrings.dtpKADR_12N });
            }

            if(item.Name == bbStrings.dtpKADR_12A)
            {
                r9XX.XCheckOtherClear(this.driverControl, item.Name, bbStrings.dtpKADR_12N);
            }

            if(item.Name == bbStrings.dtpKADR_12N)
            {
                // Here the single partner is wrapped in an array, unlike the other A/N pairs,
                // which pass a plain string.
                r9XX.XCheckOtherClear(this.driverControl, item.Name, new string[] { bbStrings.dtpKADR_12A });
            }

            if(item.Name == bbStrings.dtpKIVRidic_ADR_A)
            {
                // The three ADR_A, ADR_N and ADR_X boxes each name both of the other two, so this
                // group is fully symmetric.
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKIVRidic_ADR_N, bbStrings.dtpKIVRidic_ADR_X });
            }

            if(item.Name == bbStrings.dtpKIVRidic_ADR_N)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKIVRidic_ADR_A, bbStrings.dtpKIVRidic_ADR_X });
            }

            if(item.Name == bbStrings.dtpKIVRidic_ADR_X)
            {
                r9XX.XCheckOtherClear(
                    this.driverControl
                    , item.Name
                    , new string[] { bbStrings.dtpKIVRidic_ADR_A, bbStrings.dtpKIVRidic_ADR_N });
            }
    
            if(item.Name == bbStrings.true_help)
            {
                // Both help items go through XHelp with different help keys and may set helpShown.
                rXXX.XHelp(bbStrings.H_KONTROLAPOZN, ref this.helpShown);
            }

            if(item.Name == bbStrings.destributorButton)
            {
                rXXX.XHelp(bbStrings.H_POZNPOK, ref this.helpShown);
            }

            // Skipping the re-render after help leaves the current pages unchanged; resetting the
            // flag makes the next click re-render normally.
            if(!this.helpShown)
            {
                this.UpdateReport();
            }
            else
            {
                this.helpShown = false;
            }
        }
        #endregion
    }
}
