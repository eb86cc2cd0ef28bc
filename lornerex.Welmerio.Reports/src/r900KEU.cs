/*
 * Renders one inspection record for a driver into a two-block report template and lets the user
 * edit it by clicking active items. MakeReport takes the records from the report parameters, loads
 * the related user, centre, car and trailer through one database commander, runs a one-time setup
 * per driver row, then reloads the template and calls UpdateReport. UpdateReport switches the
 * global language to the one stored for this report, reloads cached records whose flags or ids say
 * they are stale, clears the pages and refills BLOCK1 and BLOCK2, then restores the language.
 * ActiveItemClicked changes the inspection, driver or user records according to the clicked item's
 * name and then redraws through UpdateReport, except after a help popup. The fields are shared
 * state between these three methods, so MakeReport must run before either of the others.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Besides the loaded records, the fields hold the change flags and the wrapped notes text that
    /// the click handlers and UpdateReport hand to each other.
    /// </summary>
    public class r900KEU : milaBexReport
    {

        /// <summary>
        /// Inspection header from the parameters; click handlers change its POKUTA, MENA,
        /// POCET_POKUT and FIR_* values in place.
        /// </summary>
        bbKONTROLA _kontrola;
        /// <summary>
        /// Supplies the Database that MakeReport opens a commander on, and is handed to every
        /// helper that writes user or vehicle data.
        /// </summary>
        bbDBAppInfo _info;
        /// <summary>
        /// Driver row of the inspection; its Params bag holds this report's check states, language
        /// code, notes and first-run marker.
        /// </summary>
        bbKONTROLARIDICI _kontrolaridici;
        /// <summary>
        /// Car and trailer records are replaced through ref arguments in UpdateReport when the
        /// driver row points to another vehicle or a rebuild flag is set.
        /// </summary>
        bbKONTROLAVOZIDLA _kontrolavozidlaCAR;
        bbKONTROLAVOZIDLA _kontrolavozidlaTRAILER;
        /// <summary>
        /// MakeReport overwrites this with reportparams.DataDriver; block two reads its Aetr
        /// messages.
        /// </summary>
        bbDataIVRidic _dataridic = new bbDataIVRidic();
        milaBexReportParams _params;
        bbKONTROLAUZIVATEL[] _uzivatele;
        /// <summary>
        /// User row tied to the inspection; it supplies the signature image and saved co-signer
        /// text, and UpdateUser may replace it by ref.
        /// </summary>
        bbKONTROLAUZIVATEL _kontrolauzivatel;

        /// <summary>
        /// Centre of the inspection's user, found through that user's ID_STREDISKA, and passed to
        /// SetValueZam.
        /// </summary>
        bbSTREDISKO _stredisko;

        /// <summary>
        /// Ids of the vehicles currently loaded, filled by LoadCar and LoadTrailer; UpdateReport
        /// compares them with ID_KVOZIDLO and ID_KPRIVES to detect a vehicle change.
        /// </summary>
        long _carid;
        long _trailerid;

        /// <summary>
        /// When PrepareNorms leaves this non-null, it takes precedence over _results for both the
        /// caption and the error list.
        /// </summary>
        AetrResult _result;

        /// <summary>
        /// Set by clicks on car or trailer items (and by the odometer edit for the car) so the next
        /// UpdateReport calls the update helper for that vehicle.
        /// </summary>
        bool _rebuildCAR;
        bool _rebuildTRAILER;

        AetrResults _results = new AetrResults();

        /// <summary>
        /// Set by helpers when the user record or its signature image has to be read again;
        /// UpdateReport checks them on every redraw.
        /// </summary>
        bool _updateUser;
        bool _updateSignature;

        /// <summary>
        /// Returned by GetImage for the signature parameter name; when null, the OBR_PODPISU item
        /// is shown unchecked.
        /// </summary>
        System.Drawing.Image _image_signature;

        /// <summary>
        /// Set by XHelp so that the click which opened a help text skips one redraw;
        /// ActiveItemClicked clears it again.
        /// </summary>
        bool _help;

        /// <summary>
        /// Filled by the message-table SetValue call in block one and passed on to SetZL in block
        /// two.
        /// </summary>
        int _unread;

        /// <summary>
        /// The two parts of the wrapped notes text: the first goes to POZNAMKY in BLOCK1, the
        /// remainder to UNDER_COMMENT in BLOCK2.
        /// </summary>
        string _strANOTE = string.Empty;
        string _strBNOTE = string.Empty;


        public r900KEU()
        {
        }

        /// <summary>
        /// Loads the template at once; the parameterless constructor leaves Template unset until
        /// MakeReport calls DoInit.
        /// </summary>
        public r900KEU(lornerex.App.bbLng lng)
        {
            DoInit();
        }

        /// <summary>
        /// Builds a fresh template from the embedded resource on every call and localizes it to the
        /// current language, discarding any values set before.
        /// </summary>
        private void DoInit()
        {
            Template = Libs.Report.bbReportItemDocument.LoadFromResource(global::Reports.r900KEUTemplate.ReportTemplate);
            Template.Localize(GetType());
        }


        /// <summary>
        /// Also used as the prefix of Params keys (ReportID + ID_PARAMETR, ReportID + ID_LANG), so
        /// a different value would no longer find settings already stored under the old one.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return r900KU.ReportID;
            }
        }

        public override string ReportName
        {
            get { return REPLNG.str900kontrolaeu; }
        }

        public override string ReportDescription
        {
            get
            {
                return r900KU.ReportData;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new Reports.grpExpired();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { r900KU.ReportGroupW };
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::Reports.r000.__Ridic;
            }
        }


        /// <summary>
        /// These four kinds match exactly what MakeReport reads: Info, Kontrola, KontrolaRidici and
        /// DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,milaBexReportParams.ReportParamType.DataRidic};
            }
        }


        /// <summary>
        /// Stores the parameters, loads every dependent record, then rebuilds the template and
        /// draws it; the other members assume these fields are set.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            _info = reportparams.Info;
            _kontrola = reportparams.Kontrola;
            _kontrolaridici = reportparams.KontrolaRidici;
            _dataridic = reportparams.DataDriver;
            _params = reportparams;

            // All loads share this commander, which is disposed when the block ends; the signature
            // image is read afterwards without it.
            using (lornerex.DBII.bbDBCommander cm = _info.Database.CreateCommander())
            {
                // Must come first, because the user lookup two lines down needs its ID_UZIVATEL.
                _kontrolauzivatel = r9XX.LoadUser(cm, _kontrola);

                _uzivatele = Objects.bbKONTROLAUZIVATEL.Load(cm, _kontrola.ID_KONTROLA, _kontrola.ID_UZIVATEL);
                bbUZIVATEL U = Objects.bbUZIVATEL.LoadByID(cm, _kontrolauzivatel.ID_UZIVATEL);
                _stredisko = bbSTREDISKO.LoadByID(cm, U.ID_STREDISKA);

                // LoadCar and LoadTrailer write the loaded ids into _carid and _trailerid, which
                // UpdateReport later compares against the driver row.
                _kontrolavozidlaCAR = r9XX.LoadCar(cm, _kontrolaridici, ref _carid);
                _kontrolavozidlaTRAILER = r9XX.LoadTrailer(cm, _kontrolaridici, ref _trailerid);

                // An empty marker means this report has not yet been set up for this driver row;
                // FirstInit receives the signature-text keys and the signature image key and may
                // raise both update flags, then the marker is set to TRUE so later MakeReport
                // calls skip this block, and ROZ_OP_INFO_DOTAZ starts out TRUE.
                if (_kontrolaridici.Params.GetString(ReportID + REPL.ID_PARAMETR) == string.Empty)
                {
                    r9XX.FirstInit(_info, _kontrola, _kontrolauzivatel,
                        new[] { REPL.CHKSIG1, REPL.CHKSIG2,
                            REPL.CHKSIG3,REPL.CHKSIG4,REPLNG.strvzorTextDalsiPodpisujici},
                        new[] { PARAM.uzivNazevObrPodpisu },
                        ref _updateUser, ref _updateSignature);
                    _kontrolaridici.Params.SetString(ReportID + REPL.ID_PARAMETR, BOOLEAN.TRUE);
                    _kontrolaridici.Params.SetString(REPL.ROZ_OP_INFO_DOTAZ, BOOLEAN.TRUE);
                }

            }

            // Can set _updateSignature, which makes the first UpdateReport read the image again.
            _image_signature = r9XX.GetImageBlob(_kontrolauzivatel, PARAM.uzivNazevObrPodpisu, ref _updateSignature);

            // Reloaded here so that UpdateReport fills a clean template.
            DoInit();
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the current field state; called once by MakeReport and
        /// after every click that is not a help popup.
        /// </summary>
        public void UpdateReport()
        {

            rXXX.TestExpiredGroup(this);

            // Saved so that the last line of this method can put the global language back after
            // the report's own language was applied.
            string myLngCode = bbApp.Lng.LOC_CODE_CURRENT;

            // An empty stored code (set by the system-language item) keeps the application's
            // current language.
            string lngCode = _kontrolaridici.Params.GetString(ReportID + REPL.ID_LANG);
            if (lngCode != string.Empty) bbApp.Lng.LOC_CODE_CURRENT = lngCode;

            // Localizing after the switch makes the template texts follow the report's language.
            Template.Localize(GetType());
            // The same key list is passed again at the end of block two; keep the two lists in
            // step.
            r9XX.SetValueParams(_kontrolaridici, new string[] {
                REPL.ROZ_INFO_ODR, REPL.ROZ_INFO_OKR, REPL.ROZ_INFO_OKVS, REPL.ROZ_INFO_DIO, REPL.ROZ_INFO_DOKR,
                REPL.XZZnalost, REPL.ROZ_INFO_PKOL, REPL.ROZ_INFO_PKOU, REPL.ROZ_INFO_VSTUP,
                REPL.ROZ_INFO_ERR1, REPL.ROZ_INFO_ERR2, REPL.ROZ_INFO_ERR3, REPL.ROZ_INFO_ERR4, REPL.ROZ_INFO_ERR5 });


            if (_updateUser == true) r9XX.UpdateUser(_info, ref _kontrolauzivatel, ref _updateUser);
            if (_updateSignature == true) _image_signature = r9XX.GetImageBlob(_kontrolauzivatel, PARAM.uzivNazevObrPodpisu, ref _updateSignature);
            // The car is reloaded when the driver row now names another vehicle; if a click also
            // set _rebuildCAR, the next line calls UpdateCar again, so one redraw can call it
            // twice.
            if (_carid != _kontrolaridici.ID_KVOZIDLO) r9XX.UpdateCar(_info, _kontrolaridici, ref _kontrolavozidlaCAR, ref _carid, ref _rebuildCAR);
            if (_rebuildCAR == true && _kontrolavozidlaCAR != null) r9XX.UpdateCar(_info, _kontrolaridici, ref _kontrolavozidlaCAR, ref _carid, ref _rebuildCAR);


            // Same rule for the trailer, driven by ID_KPRIVES and _rebuildTRAILER.
            if (_trailerid != _kontrolaridici.ID_KPRIVES) r9XX.UpdateTrailer(_info, _kontrolaridici, ref _kontrolavozidlaTRAILER, ref _trailerid, ref _rebuildTRAILER);
            if (_rebuildTRAILER == true && _kontrolavozidlaTRAILER != null) r9XX.UpdateTrailer(_info, _kontrolaridici, ref _kontrolavozidlaTRAILER, ref _trailerid, ref _rebuildTRAILER);


            string errors = string.Empty;

            // The pages are cleared so every call draws from scratch; BLOCK1 is added before
            // BLOCK2, and SelectBlock decides which block the following SetValue calls write into.
            Pages.ClearDocument();

            AddBlock(REPL.BLOCK1);
            AddBlock(REPL.BLOCK2);
            SelectBlock(REPL.BLOCK1);

            r9XX.UpdateLang(this, lngCode,
                new string[] {
                    REPLNG.strODORAF,REPLNG.strODORTECH,REPLNG.strODORLOGIC,REPLNG.strODORBRZ,
                    });


            // The checkbox reflects only whether a signature image is loaded.
            if (_image_signature == null) SetValue(REPL.OBR_PODPISU, REPL.UCHECKED, false);
            else SetValue(REPL.OBR_PODPISU, REPL.UCHECKED, true);

            // PrepareNorms fills either _result or _results; the caption uses the single norm's
            // description when there is one and the combined description otherwise.
            rXXX.PrepareNorms(this, _dataridic, _kontrolaridici, ref _result, ref _results);
            if (_result != null) SetValue(REPL.T_MENV, REPL.UCAPTIONTEXT, _result.Norma.Description + REPLNG.strcaption3821);
            else SetValue(REPL.T_MENV, REPL.UCAPTIONTEXT, rXXX.GetNormsDescription(_results) + REPLNG.strcaption3821);
            r9XX.SetValueZam(this, _stredisko, _kontrolauzivatel);



            r9XX.SetFormInfo(this, _info, _kontrola, _kontrolaridici, _kontrolauzivatel);
            // Fine amount and currency are written here but may be overwritten further down when
            // the fine flag is not set.
            SetValue(REPL.RPOKUTA, REPL.UCAPTIONTEXT, _kontrola.POKUTA.ToString());
            SetValue(REPL.R_MENA, REPL.UCAPTIONTEXT, _kontrola.MENA);

            // if something uded -> SHOW
            if ((_kontrola.MENA.Trim() != string.Empty) || (_kontrola.POKUTA > 0)) SetValue(REPL.OBRMENA, REPL.UCHECKED, true);
            else SetValue(REPL.OBRMENA, REPL.UCHECKED, false);

            // The co-signer item is shown checked only under this culture name; the user's saved
            // text replaces its caption when it is not empty.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name == REPL.LANG_CS_CZ)
            {
                SetValue(REPLNG.strvzorTextDalsiPodpisujici, REPL.UCHECKED, true);
                string zop = _kontrolauzivatel.Params.GetString(REPLNG.strvzorTextDalsiPodpisujici);
                if (zop != string.Empty) SetValue(REPLNG.strvzorTextDalsiPodpisujici, REPL.UCAPTIONTEXT, zop);
            }

            // Unless ZAM_OPER_PRUS is TRUE, this overrides what was written above: the fine
            // caption becomes strFindWord and the fine, currency and OBRMENA items are unchecked,
            // so it has to stay after those lines.
            if (_kontrolaridici.Params.GetString(REPL.ZAM_OPER_PRUS) != BOOLEAN.TRUE)
            {
                SetValue(REPL.RPOKUTA, REPL.UCAPTIONTEXT, REPLNG.strFindWord);
                SetValue(REPL.RPOKUTA, REPL.UCHECKED, false);
                SetValue(REPL.R_MENA, REPL.UCAPTIONTEXT, string.Empty);
                SetValue(REPL.R_MENA, REPL.UCHECKED, false);
                SetValue(REPL.OBRMENA, REPL.UCHECKED, false);
            }


            r9XX.SetValue(this, _kontrolavozidlaCAR, _kontrolavozidlaTRAILER);
            r9XX.SetValue(this, _kontrola);

            SetValue(REPL.MAN_ICO, REPL.UCAPTIONTEXT, _kontrola.FRM_ICO_NOGUID);
            r9XX.SetValue(this, _kontrolaridici);
            // PERSON shows the first non-null of the ID card number and the passport number.
            if (_kontrolaridici != null) r9XX.SetValueTableFirstNotNull(this, REPL.PERSON, _kontrolaridici.CISLO_OP,_kontrolaridici.CISLOPASU);
            else r9XX.SetValueDeActive(this, REPL.PERSON);

            r9XX.SetValue(this, _kontrola, _kontrolaridici);

            // errors section
            AetrMessages msg = new AetrMessages();
            // Errors come from the same source as the caption: the single result when present,
            // otherwise the collection.
            if (_result != null) msg = r9XX.GetErrors(_result, _kontrolaridici);
            else msg = r9XX.GetErrors(_results, _kontrolaridici);
            // Fills errors and _unread by ref; both feed the block two call below, which can add
            // more to errors.
            r9XX.SetValue(this, msg, _kontrolaridici, ref _unread, ref errors);


            SelectBlock(REPL.BLOCK2);
            // Only messages between the driver row's CAS_OD and CAS_DO are passed on.
            r9XX.SetZL(this, _dataridic.Aetr.Messages.GetMessages(_kontrolaridici.CAS_OD, _kontrolaridici.CAS_DO), _kontrola, _kontrolaridici, _unread, ref errors);

            r9XX.SetValue(this, _kontrolaridici, new string[] {
                REPL.ROZ_INFO_ODR, REPL.ROZ_INFO_OKR, REPL.ROZ_INFO_OKVS, REPL.ROZ_INFO_DIO, REPL.ROZ_INFO_DOKR,
                REPL.XZZnalost, REPL.ROZ_INFO_PKOL, REPL.ROZ_INFO_PKOU, REPL.ROZ_INFO_VSTUP,
                REPL.ROZ_INFO_ERR1, REPL.ROZ_INFO_ERR2, REPL.ROZ_INFO_ERR3, REPL.ROZ_INFO_ERR4, REPL.ROZ_INFO_ERR5 });


            // Collected errors, then the strOBView text, are placed in front of the user's notes;
            // without errors only the notes are wrapped.
            if (errors != string.Empty)
            {
                IOB(errors + REPLNG.strOBView + _kontrolaridici.Params.GetString(REPL.POZNAMKY), ref _strANOTE, ref _strBNOTE, 10, 145);
            }
            else IOB(_kontrolaridici.Params.GetString(REPL.POZNAMKY), ref _strANOTE, ref _strBNOTE, 10, 145);



            // Puts the global language back to the code saved at the start of the method.
            lornerex.App.bbApp.Lng.LOC_CODE_CURRENT = myLngCode;
        }

        /// <summary>
        /// WrapText splits txt into anote and bnote using the given rows and cols; the comment area
        /// gets a Transparent background when text spilled into bnote and Silver otherwise, then
        /// anote is written to BLOCK1 and bnote to BLOCK2.
        /// </summary>
        private void IOB(string txt, ref string anote, ref string bnote, int rows, int cols)
        {
            r9XX.WrapText(txt, ref anote, ref bnote, rows, cols);

            if (bnote != string.Empty) SetValue(REPL.BLOCK1, REPL.R_COMMENT, REPL.UBACKCOLOR, Color.Transparent);
            else SetValue(REPL.BLOCK1, REPL.R_COMMENT, REPL.UBACKCOLOR, Color.Silver);

            SetValue(REPL.BLOCK1, REPL.POZNAMKY, REPL.UCAPTIONTEXT, anote);
            SetValue(REPL.BLOCK2, REPL.UNDER_COMMENT, REPL.UCAPTIONTEXT, bnote);

        }


        /// <summary>
        /// Returns the signature image for its parameter name only; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == PARAM.uzivNazevObrPodpisu)
            {
                return _image_signature;
            }
            return null;
        }




        /// <summary>
        /// Asks for the fine in a numeric dialog seeded with the current POKUTA; on OK, a positive
        /// amount (say 500) sets ZAM_OPER_PRUS to TRUE, clears ZAM_OPER_DOTAZ and sets POCET_POKUT
        /// to 1, while zero or less clears the flag and sets the count to 0. Cancel changes
        /// nothing.
        /// </summary>
        private void frmUzivatelKontroly_Chng_DR()
        {
            using (frmReportNumeric frmCISLO = new frmReportNumeric(_kontrola.POKUTA, 1, REPLNG.strFormNumericTitle))
            {
                if (frmCISLO.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        _kontrola.POKUTA = frmCISLO.TIMESPAN;
                        if (_kontrola.POKUTA > 0)
                        {
                            _kontrolaridici.Params.SetString(REPL.ZAM_OPER_PRUS, BOOLEAN.TRUE);
                            _kontrolaridici.Params.SetString(REPL.ZAM_OPER_DOTAZ, string.Empty);
                            _kontrola.POCET_POKUT = 1;
                        }
                        else
                        {
                            _kontrolaridici.Params.SetString(REPL.ZAM_OPER_PRUS, string.Empty);
                            _kontrola.POCET_POKUT = 0;
                        }
                    }
                    catch
                    {
                        // If reading or assigning the amount throws, the flag and the count are
                        // reset as for a zero fine.
                        _kontrolaridici.Params.SetString(REPL.ZAM_OPER_PRUS, string.Empty);
                        _kontrola.POCET_POKUT = 0;
                    }
                }
            }
        }




        /// <summary>
        /// Each test below is a separate if rather than an else-if, so an item whose name equals
        /// several constants runs every matching handler; a redraw follows at the end unless a help
        /// text was shown.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {

            // Language items are recognised by LockID and store their own name as the language
            // code; MB_LANG_SYS stores an empty code, which UpdateReport treats as keep the
            // current language.
            if (item.LockID == REPL.ID_LANG) r9XX.XLang(_kontrolaridici, ReportID + REPL.ID_LANG, item.Name);
            if (item.Name == REPL.MB_LANG_SYS) r9XX.XLang(_kontrolaridici, ReportID + REPL.ID_LANG, string.Empty);

            // These items only raise host events (VERIFY or PEDIT) and change no field here.
            if (item.Name == REPL.EKON_TYP_KON || item.Name == REPL.MAN_ICO || item.Name == REPL.ROZ_TIME || item.Name == REPL.E_OC || item.Name == REPL.E_OP || item.Name == REPL.E_NACESTI) DoReportEvent(bbEvents.VERIFY.ToString(), null);
            if (item.Name == REPL.EKON_NAME_DRIVER || item.Name == REPL.EKON_SURNAME_DRIVER || item.Name == REPL.STR_DATUM_VLOZENI || item.Name == REPL.STR_DATUM_ZAPISU || item.Name == REPL.PERSON || item.Name == REPL.DAT_SESS_END || item.Name == REPL.ID_UZIVATEL || item.Name == REPL.KONTROLA_DTB || item.Name == REPL.ID_EVIDENCE || item.Name == REPL.STR_DATUM_AKTUALIZACE) DoReportEvent(bbEvents.PEDIT.ToString(), null);

            // Besides raising the CAR event, the rebuild flag makes the next UpdateReport call
            // UpdateCar for the car.
            if (item.Name == REPL.EKD_CAR || item.Name == REPL.EKD_CAR_LICENSE || item.Name == REPL.EKD_CAR_STATE || item.Name == REPL.EKD_CAR_REGION || item.Name == REPL.EKD_CAR_STK || item.Name == REPL.EKD_CAR_RPM)
            {
                DoReportEvent(bbEvents.CAR.ToString(), null);
                _rebuildCAR = true;
            }
            if (item.Name == REPL.EKD_TRAILER || item.Name == REPL.EKD_TRAILER_LICENSE || item.Name == REPL.EKD_TRAILER_STATE || item.Name == REPL.EKD_TRAILER_REGION)
            {
                DoReportEvent(bbEvents.TRAILER.ToString(), null);
                _rebuildTRAILER = true;
            }

            if (item.Name == REPL.EKON_DIAG_PROG) DoReportEvent(bbEvents.TDI.ToString(), null);

            if (item.Name == REPL.ROZ_OP1 || item.Name == REPL.ROZ_OP2 || item.Name == REPL.ROZ_OP3 || item.Name == REPL.ROZ_OP4) DoReportEvent(bbEvents.OP.ToString(), null);


            // Picking a signature file and deleting it both update the image reference and the
            // user and signature flags.
            if (item.Name == PARAM.uzivNazevObrPodpisu) r9XX.XFileDB(_info, _kontrolauzivatel, item.Name, ref _image_signature, ref _updateUser, ref _updateSignature);
            if (item.Name == REPL.OBR_PODPISU) r9XX.XFileDel(_info, _kontrolauzivatel, PARAM.uzivNazevObrPodpisu, ref _updateSignature, ref _updateUser);

            // Each signature-text item stores its text in the user record under its own name.
            if (item.Name == REPL.CHKSIG1) rXXX.XTextDB(_info, _kontrolauzivatel, item.Name, ref _updateUser);
            if (item.Name == REPL.CHKSIG2) rXXX.XTextDB(_info, _kontrolauzivatel, item.Name, ref _updateUser);
            if (item.Name == REPL.CHKSIG3) rXXX.XTextDB(_info, _kontrolauzivatel, item.Name, ref _updateUser);
            if (item.Name == REPL.CHKSIG4) rXXX.XTextDB(_info, _kontrolauzivatel, item.Name, ref _updateUser);



            // TXTSIG5 edits the user text stored under uzivIdtPasPodpisujiciOs, and TXTSIG5CLEAR
            // deletes that entry.
            if (item.Name == REPL.TXTSIG5) rXXX.XTextDB(_info, _kontrolauzivatel, PARAM.uzivIdtPasPodpisujiciOs, ref _updateUser);

            if (item.Name == REPL.TXTSIG5CLEAR) r9XX.ItemDeleteDB(_info, _kontrolauzivatel, PARAM.uzivIdtPasPodpisujiciOs, ref _updateUser);


            if (item.Name == REPL.NOTE1) rXXX.XText(_kontrolaridici, item.Name);
            if (item.Name == REPL.NOTE2) rXXX.XText(_kontrolaridici, item.Name);
            if (item.Name == REPL.NOTE3) rXXX.XText(_kontrolaridici, item.Name);

            // The odometer value is written to the car record, and _rebuildCAR makes the next
            // redraw call UpdateCar.
            if (item.Name == REPL.ODOMETER) r9XX.XNumericDB(_info, _kontrolavozidlaCAR, item.Name, ref _rebuildCAR);
            // Entering the ID card expiry date (stored under CISLO_OP) clears ROZ_OP_INFO_DOTAZ
            // when the date is real, that is not DateTime.MinValue.
            if (item.Name == REPL.ROZ_OP_INFO_DAT || item.Name == REPL.ROZ_OP_INFO_DATUM)
            {
                r9XX.XDate(_kontrolaridici, REPL.CISLO_OP, REPLNG.strDatumVypr); // date
                if (_kontrolaridici.Params.GetDateTime(REPL.CISLO_OP) != DateTime.MinValue) _kontrolaridici.Params.SetString(REPL.ROZ_OP_INFO_DOTAZ, string.Empty);
            }
            if (item.Name == REPLNG.strvzorTextDalsiPodpisujici) r9XX.XComboDB(_info, _kontrolauzivatel, item.Name, ref _updateUser);
            // The reverse rule: ticking ROZ_OP_INFO_DOTAZ resets the stored date to
            // DateTime.MinValue, so the date and this flag are not both kept.
            if (item.Name == REPL.ROZ_OP_INFO_DOTAZ)
            {
                rXXX.XCheck(_kontrolaridici, item.Name);
                if (_kontrolaridici.Params.GetString(REPL.ROZ_OP_INFO_DOTAZ) == BOOLEAN.TRUE) _kontrolaridici.Params.SetDateTime(REPL.CISLO_OP, DateTime.MinValue);
            }

            // text attributes
            if (item.Name == REPL.POZNAMKY) rXXX.XText(_kontrolaridici, item.Name);
            if (item.Name == REPL.T_OBOR) rXXX.XText(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_TEXT) rXXX.XText(_kontrolaridici, item.Name);


            if (item.Name == REPL.ZAR) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.XStav_RYCHLOST) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.XStav_CINNOST) rXXX.XCheck(_kontrolaridici, item.Name);


            // Opens the fine dialog, which also updates ZAM_OPER_PRUS, ZAM_OPER_DOTAZ and
            // POCET_POKUT.
            if (item.Name == REPL.RPOKUTA)
            {
                frmUzivatelKontroly_Chng_DR();
            }
            if (item.Name == REPL.R_MENA)
            {
                r9XX.XComboCurrency(_kontrola);
            }



            // Clears the fine completely: currency, amount, fine flag and count.
            if (item.Name == REPL.OBRMENA)
            {
                _kontrola.MENA = string.Empty;
                _kontrola.POKUTA = 0;
                _kontrolaridici.Params.SetString(REPL.ZAM_OPER_PRUS, string.Empty);
                _kontrola.POCET_POKUT = 0;
            }

            // value attributes

            if (item.Name == REPL.CHK4) rXXX.XCheck(_kontrolaridici, item.Name);



            // ZAM_OPER_PRUS and ZAM_OPER_DOTAZ each pass the other key to XCheckOtherClear.
            if (item.Name == REPL.ZAM_OPER_PRUS)
            {
                r9XX.XCheckOtherClear(_kontrolaridici, item.Name, REPL.ZAM_OPER_DOTAZ);
            }

            if (item.Name == REPL.CHK16) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK17) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ZAM_OPER_DOTAZ)
            {
                r9XX.XCheckOtherClear(_kontrolaridici, item.Name, REPL.ZAM_OPER_PRUS);
            }

            // Toggle pair: if FIR_VNITROSTATNI is OK it becomes BAD; otherwise it becomes OK and
            // FIR_MEZINARODNI becomes BAD, so after a click at most one of the two is OK, and both
            // may be BAD.
            if (item.Name == REPL.LAB_WORKSTATION_CAR)
            {
                if (_kontrola.FIR_VNITROSTATNI == BOOLEAN.PDATA_OK_VALUE) _kontrola.FIR_VNITROSTATNI = BOOLEAN.PDATA_BAD_VALUE;
                else { _kontrola.FIR_VNITROSTATNI = BOOLEAN.PDATA_OK_VALUE; _kontrola.FIR_MEZINARODNI = BOOLEAN.PDATA_BAD_VALUE; }
            }

            if (item.Name == REPL.LAB_WORKSTATION_INT)
            {
                if (_kontrola.FIR_MEZINARODNI == BOOLEAN.PDATA_OK_VALUE) _kontrola.FIR_MEZINARODNI = BOOLEAN.PDATA_BAD_VALUE;
                else { _kontrola.FIR_MEZINARODNI = BOOLEAN.PDATA_OK_VALUE; _kontrola.FIR_VNITROSTATNI = BOOLEAN.PDATA_BAD_VALUE; }
            }

            // Same toggle rule for the pair FIR_ZBOZI and FIR_OSOBY.
            if (item.Name == REPL.CHK18)
            {
                if (_kontrola.FIR_ZBOZI == BOOLEAN.PDATA_OK_VALUE) _kontrola.FIR_ZBOZI = BOOLEAN.PDATA_BAD_VALUE;
                else { _kontrola.FIR_ZBOZI = BOOLEAN.PDATA_OK_VALUE; _kontrola.FIR_OSOBY = BOOLEAN.PDATA_BAD_VALUE; }
            }

            if (item.Name == REPL.CHK20)
            {
                if (_kontrola.FIR_OSOBY == BOOLEAN.PDATA_OK_VALUE) _kontrola.FIR_OSOBY = BOOLEAN.PDATA_BAD_VALUE;
                else { _kontrola.FIR_OSOBY = BOOLEAN.PDATA_OK_VALUE; _kontrola.FIR_ZBOZI = BOOLEAN.PDATA_BAD_VALUE; }
            }

            // Three-way group: each item passes the other two keys to XCheckOtherClear.
            if (item.Name == REPL.FIR_LEG_RO)
            {
                r9XX.XCheckOtherClear(_kontrola, item.Name, REPL.FIR_LEG_PO, REPL.FIR_ILLEG);
            }

            if (item.Name == REPL.FIR_LEG_PO)
            {
                r9XX.XCheckOtherClear(_kontrola, item.Name, REPL.FIR_LEG_RO, REPL.FIR_ILLEG);
            }

            if (item.Name == REPL.FIR_ILLEG)
            {
                r9XX.XCheckOtherClear(_kontrola, item.Name, REPL.FIR_LEG_RO, REPL.FIR_LEG_PO);
            }

            if (item.Name == REPL.RE) rXXX.XCheck(_kontrolaridici, item.Name);
            // These keys are the ones listed for SetValueParams and for the final SetValue call in
            // UpdateReport.
            if (item.Name == REPL.ROZ_INFO_ODR) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_OKR) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_OKVS) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_DIO) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_DOKR) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_PKOL) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_PKOU) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_VSTUP) r9XX.XCheckErr(_kontrolaridici, item.Name);

            if (item.Name == REPL.CHK23) rXXX.XCheck(_kontrolaridici, item.Name);


            if (item.Name == REPL.E7000) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.EKON_TYP_GEN) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.EKON_TYP_DIC) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.EKON_TYP_SPZ) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.EL1) rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == REPL.COMMISSIONING) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ODOMETER_VALID) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.SPEED_MEASURE_VALID) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.TIME_TEST) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.TACHO_MODEL) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.REG_SN_BODY) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.REG_SN) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.REG_SN_KALIBRACE) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.TACHOGRAF) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.BUILD_SN) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.XStav_MEZERA) rXXX.XCheck(_kontrolaridici, item.Name);



            if (item.Name == REPL.ROZ_INFO_ERR1) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_ERR2) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_ERR3) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_ERR4) r9XX.XCheckErr(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_ERR5) r9XX.XCheckErr(_kontrolaridici, item.Name);


            if (item.Name == REPL.ROZ_MISTO_NARODNOSTI) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_MISTO) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_DATUMNAROZENI) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_NARODNOST) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_ADRESA) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_RODCISLO) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_CISLO_OP) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_CISLOPASU) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_PRIVCISLO) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_POJPRUKAZ) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_DRUPRUKAZ) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_JUMPRUKAZ) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_ZAPSIC) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_VYDANOD) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_VYDANODATUM) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_KVALIFIK) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_KVALIFIKDATUM) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_TEXTVERIFIED) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.ROZ_INFO_EMIT) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK1) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK2) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK3) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK5) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK6) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK7) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK8) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK9) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK10) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK11) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK12) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK13) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK14) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK15) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK19) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK21) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK22) rXXX.XCheck(_kontrolaridici, item.Name);
            if (item.Name == REPL.CHK24) rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == REPL.BLOCKOB) rXXX.XCheck(_kontrolaridici, item.Name);

            // Help items show a text through XHelp, which sets _help so that no redraw follows
            // this click.
            if (item.Name == REPL.OB_CBVEST1) rXXX.XHelp(REPLNG.strOB_CBVEST, ref _help);
            if (item.Name == REPL.OB_CBVEST2) rXXX.XHelp(REPLNG.strOB_CBPLACE1, ref _help);
            if (item.Name == REPL.OB_CBVEST3) rXXX.XHelp(REPLNG.strOB_CBPLACE2, ref _help);
            if (item.Name == REPL.OB_CBVEST1_DR) rXXX.XHelp(REPLNG.strOB_CBPLACE2, ref _help);
            if (item.Name == REPL.OB_CBVEST4) rXXX.XHelp(REPLNG.strOB_CBPLACE4, ref _help);
            if (item.Name == REPL.OB_CBVEST20 || item.Name == REPL.OB_CBVEST21 || item.Name == REPL.OB_CBVEST22) rXXX.XHelp(REPLNG.strOB_CBPLACE3, ref _help);



            // A redraw follows every click except a help popup; clearing _help here makes the next
            // click redraw again.
            if (_help == false)
            {
                UpdateReport();
            }
            else _help = false;

        }

    }


}
