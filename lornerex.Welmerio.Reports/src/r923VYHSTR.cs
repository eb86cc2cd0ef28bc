/*
 * Builds a driver-check report from a template: it fills in the checking user, the vehicle and
 * trailer, the chosen norms and result groups, and then lists the AETR messages in the check
 * interval, grouped by law and by message text. MakeReport stores the parameters, loads the user,
 * car and trailer through one commander, and calls UpdateReport. UpdateReport clears the pages and
 * rebuilds the whole document from the shared fields. ActiveItemClicked changes parameters or
 * database text when a report item is clicked, then calls UpdateReport again unless help asked for
 * no action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.DBII;
using lornerex.Libs.Utils;

using AP = lornerex.App;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report bound to one check and one driver check; every rebuild reads the current state of the
    /// fields below, so they must be set by MakeReport before UpdateReport or a click can run.
    /// </summary>
    public class r923VYHSTR : milaBexReport
    {
        private bbKONTROLA _kontrola;

        /// <summary>
        /// Per-driver check whose Params store the report's switches, and whose vehicle and trailer
        /// IDs decide when the car and trailer are reloaded.
        /// </summary>
        private bbKONTROLARIDICI _kontrolaRidici;

        private bbKONTROLAVOZIDLA _car;

        private bbKONTROLAVOZIDLA _trailer;

        private bbKONTROLAUZIVATEL _user;

        /// <summary>
        /// Driver data whose Aetr results and user messages supply the groups, norms and message
        /// lists; MakeReport replaces this empty instance with the one from the parameters.
        /// </summary>
        private bbDataIVRidic _data = new bbDataIVRidic();

        /// <summary>
        /// ID the car was last loaded for; UpdateReport reloads the car when it differs from
        /// ID_KVOZIDLO.
        /// </summary>
        private long _idCar = 0;

        /// <summary>
        /// Set when the car item is clicked; while it is true and a car is loaded, UpdateReport
        /// calls UpdateCar again even if the ID is unchanged.
        /// </summary>
        private bool _noHandCar = false;

        /// <summary>
        /// ID the trailer was last loaded for; compared with ID_KPRIVES in the same way as the car
        /// ID.
        /// </summary>
        private long _idTrailer = 0;

        /// <summary>
        /// Trailer counterpart of the car flag, set by clicking the trailer item.
        /// </summary>
        private bool _noHandTrailer = false;

        private bbDBAppInfo _db;

        /// <summary>
        /// Single norm chosen for the report; when null, the list in _norms is used for the
        /// captions and the messages instead.
        /// </summary>
        private AetrResult _norma;

        private AetrResults _norms = new AetrResults();

        private string _message = String.Empty;

        /// <summary>
        /// Chosen on each rebuild from the UTC parameter and passed to DateFinal for every date
        /// printed in the message rows.
        /// </summary>
        private bool _isUtc = false;

        /// <summary>
        /// Set by reference in the text-editing helpers; when true the next UpdateReport reloads
        /// the user first so the edited text shows.
        /// </summary>
        private bool _appliedUserDB = false;

        /// <summary>
        /// Set by reference by the help handler; when true the click skips the rebuild once.
        /// </summary>
        private bool _noAction = false;

        public r923VYHSTR() : base()
        {
        }

        /// <summary>
        /// Loads the report template from the embedded resource and localizes it for this type;
        /// MakeReport calls it again so each run starts from a fresh template.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r923VYHSTR);
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="lng"></param>

        public r923VYHSTR(AP.bbLng lng)
        {
            // Loads the template at construction; the parameterless constructor leaves loading to
            // MakeReport.
            LoadTemplate();
        }

        public override string ReportID
        {
            get
            {
                return APPREPREG.r923VYHSTR;
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r923VYHSTR;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return APPREPREG.r923VYHSTRn;
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[]
                {
                    REPLNG.APPREG_GROUP_REPORT_KR_R
                };
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return (new grpKontrolaRidice());
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return Resources.GetImage(Properties.Resources.ReportStandart_Raw);
            }
        }

        /// <summary>
        /// The host must supply these four parameters, which MakeReport reads as Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
			milaBexReportParams.ReportParamType.AppInfo,
			milaBexReportParams.ReportParamType.Kontrola,
			milaBexReportParams.ReportParamType.KontrolaRidici,
			milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="reportparams"></param>

        public override void MakeReport(milaBexReportParams reportparams)
        {
            _db = reportparams.Info;
            _kontrola = reportparams.Kontrola;
            _kontrolaRidici = reportparams.KontrolaRidici;
            _data = reportparams.DataDriver;
            // The commander lives only for the loads in this block; later reloads in UpdateReport
            // go through _db.
            using (bbDBCommander c = _db.Database.CreateCommander())
            {
                _user = r9XX.LoadUser(c, _kontrola);
                // The ref arguments record the loaded IDs, so UpdateReport later reloads only when
                // the driver check points at another car or trailer.
                _car = r9XX.LoadCar(c, _kontrolaRidici, ref _idCar);
                _trailer = r9XX.LoadTrailer(c, _kontrolaRidici, ref _idTrailer);
                // The ReportID+RM3 parameter works as a once-only marker: while it is empty, the
                // initial texts are set up, then it is set to TRUE so later runs on the same
                // driver check skip this step.
                if (_kontrolaRidici.Params.GetString(ReportID + REPRES.RM3) == String.Empty)
                {
                    r9XX.FirstInitText(_db, _kontrola, _user, new string[] { REPRES.TXT_907PO02_C, REPRES.TXT_907PO02 }, ref _appliedUserDB);
                    _kontrolaRidici.Params.SetString(ReportID + REPRES.RM3, REPRES.TRUE);
                }
            }
            LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document: it refreshes cached data, clears the pages, then adds
        /// blocks in template order (user, time zone and interval, check header, car, trailer,
        /// groups and norms, options, footer, messages, optional closing block). Blocks appear in
        /// the order of the AddBlock calls, so moving steps reorders the report.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            // Reload the user before clearing, so text edited from a click is shown in this
            // rebuild.
            if (_appliedUserDB == true)
            {
                r9XX.UpdateUser(_db, ref _user, ref _appliedUserDB);
            }
            if (_idCar != _kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(_db, _kontrolaRidici, ref _car, ref _idCar, ref _noHandCar);
            }
            // A clicked car is reloaded even when its ID has not changed; UpdateCar gets the flag
            // by reference.
            if (_noHandCar == true && _car != null)
            {
                r9XX.UpdateCar(_db, _kontrolaRidici, ref _car, ref _idCar, ref _noHandCar);
            }
            if (_idTrailer != _kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(_db, _kontrolaRidici, ref _trailer, ref _idTrailer, ref _noHandTrailer);
            }
            if (_noHandTrailer == true && _trailer != null)
            {
                r9XX.UpdateTrailer(_db, _kontrolaRidici, ref _trailer, ref _idTrailer, ref _noHandTrailer);
            }
            // All refreshing is done above; from here on the document is rebuilt from empty.
            Pages.ClearDocument();
            // b4 and b5 are read from the driver-check parameters and, with b6 always true, passed
            // to GetMsgs to filter the norm messages.
            bool b4 = rXXX.GetBool(_kontrolaRidici.Params.GetString(REPRES.RM9));
            bool b5 = rXXX.GetBool(_kontrolaRidici, REPRES.RM10);
            bool b6 = true;
            AddBlock(REPRES.BLK_USER);
            r9XX.SetValue(this, _user, REPRES.TXT_907PO02);
            // Any non-empty ReportID+UTC parameter selects UTC; the caption of the RD4 item shows
            // which mode is in use.
            if (_kontrolaRidici.Params.GetString(ReportID + REPRES.UTC) != String.Empty)
            {
                _isUtc = true;
                SetValue(REPRES.RD4, REPRES.CAP, REPRES.strUTC);
            }
            else
            {
                _isUtc = false;
                SetValue(REPRES.RD4, REPRES.CAP, REPRES.strLOCAL);
            }
            Fmt.SetReportInterval(this, _kontrolaRidici.CAS_OD, _kontrolaRidici.CAS_DO, _isUtc);
            r906.UpdateKon(this, _kontrola, _kontrolaRidici, _user, _car, _trailer);
            // Car and trailer blocks are added only when loaded; after each one, BLK_USER is
            // selected again before the next step.
            if (_car != null)
            {
                AddBlock(REPRES.RD6);
                SetValue(REPRES.RD3, REPRES.CAP, _car.SPZ);
                SelectBlock(REPRES.BLK_USER);
            }
            if (_trailer != null)
            {
                AddBlock(REPRES.RD11);
                SetValue(REPRES.RD10, REPRES.CAP, _trailer.SPZ);
                SelectBlock(REPRES.BLK_USER);
            }
            // Fills _norma and _norms by reference; the caption logic and the choice between the
            // two message branches below depend on them.
            rXXX.PrepareNorms(this, _data, _kontrolaRidici, ref _norma, ref _norms);
            foreach (AetrResultGroup group906 in _data.Aetr.Results.AetrResultGroups)
            {
                if (group906.Group.Name == REPRES.RM64)
                {
                    _ = group906.GroupResult;
                }
                if (group906.Group.Name == REPRES.RM59)
                {
                    _ = group906.GroupResult;
                }
            }
            SetValue(REPRES.RD8, REPRES.CHK, rXXX.AreGroups(this, _data));
            SetValue(REPRES.RD8, REPRES.CAP, REPLNG.GroupsRes + REPRES.SPACER3 + rXXX.GetGroupDescription(this, _data.Aetr.Results, _kontrolaRidici));
            // The RD9 checkbox is ticked whenever at least one norm is present.
            if (_norms.Count > 0)
            {
                SetValue(REPRES.RD9, REPRES.CHK, true);
            }
            else
            {
                SetValue(REPRES.RD9, REPRES.CHK, false);
            }
            // Caption priority: the single chosen norm, else the only norm in the list (and then
            // the checkbox is cleared again), else a joined description of all norms.
            if (_norma != null)
            {
                SetValue(REPRES.RD9, REPRES.CAP, REPLNG.Caption906 + REPRES.SPACER3 + _norma.Norma.Description);
            }
            else if (_norms.Count == 1)
            {
                SetValue(REPRES.RD9, REPRES.CHK, false);
                SetValue(REPRES.RD9, REPRES.CAP, REPLNG.Caption906 + REPRES.SPACER3 + _norms[0].Norma.Description);
            }
            else
            {
                SetValue(REPRES.RD9, REPRES.CAP, REPLNG.Caption906 + REPRES.SPACER3 + rXXX.GetNormsDescription(_norms));
            }
            AddBlock(REPRES.RD12);
            r9XX.SetValue(this, _kontrolaRidici, REPRES.CHECK_T, REPRES.CHECK_TER, REPRES.RM10, REPRES.RM9, REPRES.RM11);
            rXXX.FootService(this, _db);
            // An empty description means neither the CHECK_T nor the CHECK_TER option gives user
            // messages, and the user-message section at the end is skipped.
            string userDescription = rXXX.GetUserDescription(rXXX.GetBool(_kontrolaRidici.Params.GetString(REPRES.CHECK_T)), rXXX.GetBool(_kontrolaRidici.Params.GetString(REPRES.CHECK_TER)));

            // Last law and message text seen in the user-message loop, used to decide when a new
            // block starts; _errNum counts the detail rows within one text group.
            string _zakon = String.Empty;
            string _errmest = String.Empty;
            int _errNum = 0;

            // Comparer that sorts each message group before its rows are written; the keys added
            // to it set the sort order.
            bbPropertyComparer _bb = new bbPropertyComparer();

            _bb.Add(REPRES.TEXT_ERROR_CASE, true);

            // One chosen norm: its messages are listed. Otherwise the else branch does the same
            // for the whole norm list; the two loops are otherwise identical.
            if (_norma != null)
            {
                List<AetrMessages> msgx = rXXX.GetMsgs(new List<AetrMessages>(), _norma, _kontrolaRidici.CAS_OD, _kontrolaRidici.CAS_DO, b4, b5, b6);
                bool first = false;
                // Each entry of msgx is one law: it gets an RD13 block captioned with the law of
                // its first message, then one sub-group per distinct message text.
                foreach (var bodyseznam2 in msgx)
                {
                    AddBlock(REPRES.RD13);
                    SetValue(REPRES.RD17, REPRES.CAP, bodyseznam2[0].Zakon);
                    first = true;
                    foreach (var messls in rXXX.GetMsgsByText(bodyseznam2))
                    {
                        _bb.Add(REPRES.TEXT_ERROR_TEXT, true);
                        var comp1 = _bb.SortArray(messls.ToArray());
                        _errNum = 1;
                        // The first text of a law fills RD18 inside the RD13 block just added;
                        // each later text first adds an RD19 block. Warnings show the caption in
                        // gray.
                        if (first == true)
                        {
                            SetValue(REPRES.RD18, REPRES.CAP, rXXX.MessFinalText923(messls[0]));

                            if (messls[0].Warning == true)
                            {
                                SetValue(REPRES.RD18, REPRES.CAP_COLOR, Color.Gray);    //warning
                            }

                            first = false;
                        }
                        else
                        {
                            AddBlock(REPRES.RD19);

                            SetValue(REPRES.RD18, REPRES.CAP, rXXX.MessFinalText923(messls[0]));

                            if (messls[0].Warning == true)
                            {
                                SetValue(REPRES.RD18, REPRES.CAP_COLOR, Color.Gray);    //warning
                            }
                        }

                        // Detail rows are laid out two per row: 1 → RD14 and 2 → RD20 in the
                        // current block, then each odd count from 3 adds an RD22 block and fills
                        // RD14, and the even count fills RD20. For five messages: RD14, RD20, new
                        // RD22 with RD14, RD20, new RD22 with RD14.
                        foreach (AetrMessage messls2 in comp1)
                        {
                            if (_errNum == 1)
                            {
                                // Row text is severity, start, end (each shifted by DateFinal for
                                // UTC or local and formatted with GenFormatSystem1), then duration
                                // in seconds.
                                SetValue(REPRES.RD14, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(messls2.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(messls2.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(messls2.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(messls2) + REPRES.TEXT_SECONDS);
                            }
                            if (_errNum == 2)
                            {
                                SetValue(REPRES.RD20, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(messls2.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(messls2.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(messls2.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(messls2) + REPRES.TEXT_SECONDS);
                            }
                            if (_errNum > 2)
                            {
                                string itemName = String.Empty;
                                if (_errNum % 2 > 0)
                                {
                                    AddBlock(REPRES.RD22);

                                    itemName = REPRES.RD14;
                                }
                                else
                                {
                                    itemName = REPRES.RD20;
                                }

                                SetValue(itemName, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(messls2.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(messls2.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(messls2.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(messls2) + REPRES.TEXT_SECONDS);
                            }
                            // Counts the row just written, so the parity test above picks the slot
                            // for the next one.
                            _errNum = _errNum + 1;
                        }
                    }
                }
            }
            else
            {   //Zacatek pro pouziti nekolika norem
                List<AetrMessages> msgx = rXXX.GetMsgs(new List<AetrMessages>(), _norms, _kontrolaRidici.CAS_OD, _kontrolaRidici.CAS_DO, b4, b5, b6);
                bool first = false;
                // Same layout as the single-norm branch, with messages collected from every norm
                // in _norms.
                foreach (var bodyseznam2 in msgx)
                {
                    AddBlock(REPRES.RD13);
                    SetValue(REPRES.RD17, REPRES.CAP, bodyseznam2[0].Zakon);
                    first = true;
                    foreach (var messls in rXXX.GetMsgsByText(bodyseznam2))
                    {
                        _bb.Add(REPRES.TEXT_ERROR_TEXT, true);
                        var comp1 = _bb.SortArray(messls.ToArray());
                        _errNum = 1;
                        if (first == true)
                        {
                            SetValue(REPRES.RD18, REPRES.CAP, rXXX.MessFinalText923(messls[0]));

                            if (messls[0].Warning == true)
                            {
                                SetValue(REPRES.RD18, REPRES.CAP_COLOR, Color.Gray);    //warning
                            }

                            first = false;
                        }
                        else
                        {
                            AddBlock(REPRES.RD19);

                            SetValue(REPRES.RD18, REPRES.CAP, rXXX.MessFinalText923(messls[0]));

                            if (messls[0].Warning == true)
                            {
                                SetValue(REPRES.RD18, REPRES.CAP_COLOR, Color.Gray);    //warning
                            }
                        }

                        // Same two-per-row placement as the single-norm loop: RD14 for odd counts,
                        // RD20 for even, a new RD22 block before each odd count from 3.
                        foreach (AetrMessage messls2 in comp1)
                        {
                            if (_errNum == 1)
                            {
                                SetValue(REPRES.RD14, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(messls2.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(messls2.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(messls2.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(messls2) + REPRES.TEXT_SECONDS);
                            }
                            if (_errNum == 2)
                            {
                                SetValue(REPRES.RD20, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(messls2.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(messls2.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(messls2.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(messls2) + REPRES.TEXT_SECONDS);
                            }
                            if (_errNum > 2)
                            {
                                string itemName = String.Empty;
                                if (_errNum % 2 > 0)
                                {
                                    AddBlock(REPRES.RD22);

                                    itemName = REPRES.RD14;
                                }
                                else
                                {
                                    itemName = REPRES.RD20;
                                }

                                SetValue(itemName, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(messls2.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(messls2.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(messls2.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(messls2) + REPRES.TEXT_SECONDS);
                            }
                            _errNum = _errNum + 1;
                        }
                    }
                }
            }
            // User messages are not pre-grouped, so grouping is done here by comparing each sorted
            // message with the law and text of the previous one.
            if (userDescription.Length > 0)
            {
                AetrMessages userMessages = new AetrMessages();
                // The same CHECK_T and CHECK_TER options that built userDescription decide which
                // user messages in the interval are collected.
                rXXX.AddUserMess(userMessages, _data.Aetr.UserMessages, _kontrolaRidici.CAS_OD, _kontrolaRidici.CAS_DO, rXXX.GetBool(_kontrolaRidici, REPRES.CHECK_T), rXXX.GetBool(_kontrolaRidici, REPRES.CHECK_TER));
                _bb.Add(REPRES.TEXT_ERROR_USER, true);
                var sortedUserMessages = _bb.SortArray(userMessages.ToArray());
                foreach (AetrMessage userMessage in sortedUserMessages)
                {
                    // Increment first: the row counter continues from the previous message unless
                    // one of the two checks below resets it to 1.
                    _errNum = _errNum + 1;
                    // A new law opens an RD13 block holding both the law and the message text, so
                    // the text check below then sees the same text and adds no RD19 block.
                    if (userMessage.Zakon != _zakon)
                    {
                        _errNum = 1;
                        AddBlock(REPRES.RD13);
                        SetValue(REPRES.RD17, REPRES.CAP, userMessage.Zakon);
                        SetValue(REPRES.RD18, REPRES.CAP, rXXX.MessFinalText923(userMessage));
                        _zakon = userMessage.Zakon;
                        _errmest = rXXX.MessFinalText923(userMessage);
                    }
                    // Same law, new text: start an RD19 block and restart the row count, as for
                    // later texts in the norm loops.
                    if (_errmest != rXXX.MessFinalText923(userMessage) && userMessage.Zakon == _zakon)
                    {
                        _errNum = 1;
                        _errmest = rXXX.MessFinalText923(userMessage);
                        AddBlock(REPRES.RD19);
                        SetValue(REPRES.RD18, REPRES.CAP, _errmest);
                    }
                    // Same placement rule as the norm loops: 1 → RD14, 2 → RD20, odd counts from 3
                    // add an RD22 block.
                    if (_errNum == 1)
                    {
                        SetValue(REPRES.RD14, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(userMessage.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(userMessage.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(userMessage.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(userMessage) + REPRES.TEXT_SECONDS);
                    }
                    if (_errNum == 2)
                    {
                        SetValue(REPRES.RD20, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(userMessage.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(userMessage.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(userMessage.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(userMessage) + REPRES.TEXT_SECONDS);
                    }
                    if (_errNum > 2)
                    {
                        string itemName = String.Empty;
                        if (_errNum % 2 > 0)
                        {
                            AddBlock(REPRES.RD22);

                            itemName = REPRES.RD14;
                        }
                        else
                        {
                            itemName = REPRES.RD20;
                        }

                        SetValue(itemName, REPRES.CAP, REPRES.TXT_ZACZAP + rXXX.Zavaznost(userMessage.Zavaznost) + REPRES.TXT_DATUM_OD + rXXX.DateFinal(userMessage.CAS_OD, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_DO + rXXX.DateFinal(userMessage.CAS_DO, _isUtc).ToString(REPRES.GenFormatSystem1) + REPRES.TXT_DATUM_TRVANI + rXXX.MessLenghtErr(userMessage) + REPRES.TEXT_SECONDS);
                    }
                }
            }
            // The closing RD7 block is added only when the RM11 parameter is set.
            if (_kontrolaRidici.Params.GetString(REPRES.RM11) != String.Empty)
            {
                AddBlock(REPRES.RD7);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>

        public override Image GetImage(string name)
        {
            // Only RD15 has an image; any other name returns null.
            if (name == REPRES.RD15)
            {
                return Resources.GetImage(Properties.Resources.APPREG_REPORT_LINK_MAP10);
            }

            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="item"></param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPRES.RD23)
            {
                DoReportEvent(RPEVENTS.EV_TEST6, null);
            }
            if (item.Name == REPRES.TXT_USER)
            {
                DoReportEvent(RPEVENTS.EV_TEST3, null);
            }
            if (item.Name == REPRES.TXT_USER_OGL)
            {
                DoReportEvent(RPEVENTS.EV_TEST4, null);
            }
            // Besides the event, the car is marked so the next rebuild reloads it even if its ID
            // is unchanged; the trailer item below works the same way.
            if (item.Name == REPRES.RD3)
            {
                DoReportEvent(RPEVENTS.EV_TEST_RD3, null);
                _noHandCar = true;
            }
            if (item.Name == REPRES.RD10)
            {
                DoReportEvent(RPEVENTS.EV_TEST_RD10, null);
                _noHandTrailer = true;
            }
            // Each of these option items has its parameter changed by XCheck; the rebuild below
            // then re-reads it, for example into b4 and b5 or the user-message switches.
            if (item.Name == REPRES.RM9)
                rXXX.XCheck(_kontrolaRidici, item.Name);
            if (item.Name == REPRES.RM6)
                rXXX.XCheck(_kontrolaRidici, item.Name);
            if (item.Name == REPRES.CHECK_T)
                rXXX.XCheck(_kontrolaRidici, item.Name);
            if (item.Name == REPRES.CHECK_TER)
                rXXX.XCheck(_kontrolaRidici, item.Name);
            if (item.Name == REPRES.RM10)
                rXXX.XCheck(_kontrolaRidici, item.Name);
            if (item.Name == REPRES.RM11)
                rXXX.XCheck(_kontrolaRidici, item.Name);
            if (item.Name == REPRES.RD4)
                r9XX.XComboUTC(_kontrolaRidici, ReportID);
            if (item.Name == REPRES.RD8)
                rXXX.XGroupResult(ReportID, _kontrolaRidici);
            // Offers the norm list built from the current _norma and _norms, with the choice
            // stored under ReportID+RM5d for the next PrepareNorms.
            if (item.Name == REPRES.RD9)
                r9XX.XCombo(_kontrolaRidici, ReportID + REPRES.RM5d, rXXX.GetNormsList(ReportID, _norma, _norms));
            // These database-text handlers set _appliedUserDB by reference, so the rebuild reloads
            // the user.
            if (item.Name == REPRES.RM28)
                rXXX.XTextDB(_db, _user, REPRES.TXT_907PO02_C, ref _appliedUserDB);
            if (item.Name == REPRES.RM29)
                r9XX.ItemDeleteDB(_db, _user, REPRES.TXT_907PO02_C, ref _appliedUserDB);
            if (item.Name == REPRES.TXT_907PO02)
                rXXX.XTextDB(_db, _user, REPRES.TXT_907PO02, ref _appliedUserDB);
            // The help handler can set _noAction by reference to stop the rebuild below.
            if (item.Name == REPRES.RM0)
                rXXX.XHelp(REPRES.RM35b, ref _noAction);
			// A skipped rebuild clears the flag, so the next click rebuilds as usual.
			if (_noAction == false)
			{
				UpdateReport();
			}
			else
			{
				_noAction = false;
			}
		}
    }
}
