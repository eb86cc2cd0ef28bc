using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Reflection;
using System.IO;

using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Definuje sestavu
    /// </summary>
    public abstract partial class milaBexReport : bbReport
    {
        /// <summary>
        /// ID sestavy
        /// </summary>
        public abstract string ReportID { get; }
        /// <summary>
        /// Název sestavy
        /// </summary>
        public abstract string ReportName { get; }
        /// <summary>
        /// Popis sestavy
        /// </summary>
        public abstract string ReportDescription { get; }
        /// <summary>
        /// Grupa sestavy
        /// </summary>
        public abstract milaBexReportGroupInfo ReportGroup { get; }
        /// <summary>
        /// Pracovní skupiny, pro které je sestava dostupná
        /// </summary>
        public abstract string[] WorkGroups { get; }
        /// <summary>
        /// Ikona sestavy
        /// </summary>
        public abstract System.Drawing.Image ReportIcon { get; }
        /// <summary>
        /// Seznam parametrù, které sestava vyžaduje
        /// </summary>
        public abstract milaBexReportParams.ReportParamType[] RequiredParams { get; }
        /// <summary>
        /// Vygeneruje report
        /// </summary>
        /// <param name="reportParams">Parametry</param>
        public abstract void MakeReport(milaBexReportParams reportParams);
        /// <summary>
        /// Pøepisovaná metoda provádí testování zda sestava odpovídá požadovanému jazyku.
        /// </summary>
        /// <param name="language">Požadovaný jazyk</param>
        /// <returns>Odpovídá sestava požadovanému jazyku</returns>
        protected virtual bool LanguageEnabledCode(string language)
        {
            // The default accepts every language. Override it to hide a report for other cultures.
            return true;
        }
        /// <summary>
        /// Provádí testování zda sestava odpovídá požadovanému jazyku.
        /// </summary>
        public bool LanguageEnabled
        {
            get
            {
                try
                {
                    // Uses the two-letter prefix of the thread culture, for example "cs-CZ" gives
                    // "cs". The invariant culture has an empty name, so Substring throws and the
                    // catch treats the report as enabled.
                    string lang = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Substring(0, 2);
                    return this.LanguageEnabledCode(lang);
                }
                catch
                {
                    // Any exception, including one thrown by an override, makes the report
                    // available rather than hiding it.
                    return true;
                }
            }
        }
        /// <summary>
        /// Testuje zda je sestava patøí do tako pojmenované pracovní skupiny.
        /// </summary>
        /// <param name="name">Název pracovní skupiny</param>
        /// <returns>Sestava je v zadané pracovní skupinì.</returns>
        public bool IsInWorkGroup(string name)
        {
            // Comparison trims and ignores case, so " dispečink " matches "DISPEČINK". A null
            // WorkGroups array or a null name throws.
            foreach (string group in this.WorkGroups)
                if (group.Trim().ToUpper() == name.Trim().ToUpper())
                    return true;
            return false;
        }
        
        /// <summary>
        /// Exportní struktura
        /// </summary>
        public class ExportData
        {
            /// <summary>
            /// Extenze souboru
            /// </summary>
            public string TYPE_EXTENSION = "pdf";
            /// <summary>
            /// ID sestavy
            /// </summary>
            public string REP_ID = "";
            /// <summary>
            /// Název sestavy
            /// </summary>
            public string REP_NAME = "";
            /// <summary>
            /// Kontext sestavy
            /// </summary>
            public string KONTEXT_ID = "";
            /// <summary>
            /// Název kontextu
            /// </summary>
            public string KONTEXT_NAME = "";
            /// <summary>
            /// Data souboru
            /// </summary>
            public byte[] FILE_DATA = null;
        }

        /// <summary>
        /// Vytvoøí archivní soubor s daty sestavy
        /// </summary>
        /// <param name="outputData">Seznam výstupních dat</param>
        /// <param name="kontext_id">ID kontextu</param>
        /// <param name="kontext_name">Název kontextu</param>
        public virtual void Archive(List<ExportData> outputData, string kontext_id = "", string kontext_name = "")
        {
            // The whole PDF is kept in memory. ToArray copies all written bytes regardless of the
            // stream position.
            MemoryStream saveStream = new MemoryStream();
            this.ExportToPdf(saveStream, true);

            ExportData data = new ExportData();
            data.TYPE_EXTENSION = "pdf";

            data.REP_ID = this.ReportID;
            data.REP_NAME = this.ReportName;

            data.KONTEXT_ID = kontext_id;
            data.KONTEXT_NAME = kontext_name;

            data.FILE_DATA = saveStream.ToArray();

            // The result is appended to the caller's list, and nothing is removed or replaced.
            outputData.Add(data);
        }
    }
    /// <summary>
    /// Třída popisující informace o reportu
    /// </summary>
    public partial class milaBexReportInfo
    {
        /// <summary>
        /// Konstruktor potomka sestavy
        /// </summary>
        /// <param name="reportType">Typ sestavy</param>
        public milaBexReportInfo(Type reportType)
        {
            // Metadata is read once, at construction. Later changes in the report class or in the
            // thread culture are not reflected in this object.
            this.reportType = reportType;
            this.Initialize();
        }
        /// <summary>
        /// Typ sestavy
        /// </summary>
        public Type ReportType
        {
            get { return this.reportType; }
            set { this.reportType = value; }
        }
        /// <summary>
        /// ID sestavy
        /// </summary>
        public string ReportID
        {
            get { return this.reportID; }
            set { this.reportID = value; }
        }
        /// <summary>
        /// Název sestavy
        /// </summary>
        public string ReportName
        {
            get { return this.reportName; }
            set { this.reportName = value; }
        }
        /// <summary>
        /// Popis sestavy
        /// </summary>
        public string ReportDescription
        {
            get { return this.reportDescription; }
            set { this.reportDescription = value; }
        }
        /// <summary>
        /// Skupina, do je zaøazena
        /// </summary>
        public milaBexReportGroupInfo ReportGroup
        {
            get { return this.reportGroup; }
            set { this.reportGroup = value; }
        }
        /// <summary>
        /// Ikona sestavy
        /// </summary>
        public System.Drawing.Image ReportIcon
        {
            get { return this.reportIcon; }
            set { this.reportIcon = value; }
        }
        /// <summary>
        /// Skupiny pro které je sestava dostupná
        /// </summary>
        public string[] WorkGroups
        {
            get { return this.workGroups; }
            set { this.workGroups = value; }
        }
        /// <summary>
        /// Dostupná pro konkrétní jazyk
        /// </summary>
        public bool LanguageEnabled
        {
            get { return this.languageEnabled; }
            set { this.languageEnabled = value; }
        }
        /// <summary>
        /// Potøebné vstupní parametry
        /// </summary>
        public milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return this.requiredParams; }
            set { this.requiredParams = value; }
        }
        /// <summary>
        /// Inicializuje hodnoty parametrù sestavy
        /// </summary>
        public void Initialize()
        {
            // A throwaway instance is created only to read its properties. The type needs a public
            // parameterless constructor. A type that is not a milaBexReport gives null here, and
            // the next line throws.
            milaBexReport rep = Activator.CreateInstance(this.reportType) as milaBexReport;
            
            this.ReportID = rep.ReportID;
            this.ReportName = rep.ReportName;
            this.ReportIcon = rep.ReportIcon;
            this.ReportGroup = rep.ReportGroup;
            // Evaluated under the culture of the current thread at this moment.
            this.LanguageEnabled = rep.LanguageEnabled;
            this.WorkGroups = rep.WorkGroups;
            this.ReportDescription = rep.ReportDescription;
            this.RequiredParams = rep.RequiredParams;
        }
        /// <summary>
        /// Testuje, zda sestava patří do zadané pracovní skupiny.
        /// </summary>
        /// <param name="name">Název pracovní skupiny</param>
        /// <returns>Sestava je v zadané pracovní skupině.</returns>
        public bool IsInWorkGroup(string name)
        {
            // Same trimmed, case-insensitive match as milaBexReport.IsInWorkGroup. WorkGroups must
            // not be null.
            foreach (string group in this.WorkGroups)
                if (group.Trim().ToUpper() == name.Trim().ToUpper())
                    return true;
            return false;
        }

        /// <summary>
        /// Typ sestavy
        /// </summary>
        private Type reportType = null;
        /// <summary>
        /// ID sestavy
        /// </summary>
        private string reportID = LNG.APPunknown;
        /// <summary>
        /// Název sestavy
        /// </summary>
        private string reportName = LNG.APPunknown;
        /// <summary>
        /// Popis sestavy
        /// </summary>
        private string reportDescription = LNG.APPunknown;
        /// <summary>
        /// Skupina, do které je zaøazena
        /// </summary>
        private milaBexReportGroupInfo reportGroup = null;
        /// <summary>
        /// Ikona sestavy
        /// </summary>
        private System.Drawing.Image reportIcon = null;
        /// <summary>
        /// Skupiny, pro které je sestava dostupná
        /// </summary>
        private string[] workGroups = null;
        /// <summary>
        /// Dostupná pro konkrétní jazyk
        /// </summary>
        private bool languageEnabled = true;
        /// <summary>
        /// Potøebné vstupní parametry
        /// </summary>
        private milaBexReportParams.ReportParamType[] requiredParams = null;
        
    }
    /// <summary>
    /// Skupiny sestav
    /// </summary>
    public abstract class milaBexReportGroupInfo
    {
        /// <summary>
        /// Pořadí sestavy
        /// </summary>
        public abstract int Order { get; }
        /// <summary>
        /// Název sestavy
        /// </summary>
        public abstract string GroupName { get; }
    }
    /// <summary>
    /// Jedna sestava, třída pro řazení sestav
    /// </summary>
    public class milaBexReportGroup: IComparable
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="groupName">Název skupiny</param>
        /// <param name="order">Pořadí ve skupině</param>
        public milaBexReportGroup(string groupName, int order)
        {
            this.name = groupName;
            this.order = order;
        }
        /// <summary>
        /// Název skupiny
        /// </summary>
        public string GroupName
        {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// Pořadí ve skupině
        /// </summary>
        public int Order
        {
            get { return this.order; }
            set { this.order = value; }
        }
        /// <summary>
        /// Sestavy spadající do skupiny
        /// </summary>
        public List<milaBexReportInfo> Reports
        {
            get { return this.reports; }
            set { this.reports = value; }
        }

        /// <summary>
        /// Název skupiny
        /// </summary>
        private string name = LNG.APPunknown;
        /// <summary>
        /// Sestavy patřící do skupiny
        /// </summary>
        private List<milaBexReportInfo> reports = new List<milaBexReportInfo>();
        /// <summary>
        /// Pořadí ve skupině
        /// </summary>
        private int order;

        /// <summary>
        /// Požadavek porovnání
        /// </summary>
        /// <param name="obj">Instance</param>
        /// <returns>Stav</returns>
        public int CompareTo(Object obj)
        {
            // Orders by Order only. A null or non-group argument throws NullReferenceException.
            // List.Sort is not stable, so groups with equal Order may come out in any relative
            // order.
            return this.order.CompareTo((obj as milaBexReportGroup).order);
        }
    }
    /// <summary>
    /// Výčet zatøíděných sestav podle skupin
    /// </summary>
    public class milaBexReportGroups
    {
        /// <summary>
        /// Zatøíděné sestavy
        /// </summary>
        public List<milaBexReportGroup> Groups
        {
            get { return this.groups; }
            set { this.groups = value; }
        }

        /// <summary>
        /// Zatøíděné sestavy
        /// </summary>
        private List<milaBexReportGroup> groups = new List<milaBexReportGroup>();

        /// <summary>
        /// Vrátí skupinu podle názvu
        /// </summary>
        /// <param name="groupName">Název skupiny</param>
        /// <returns>Instance skupiny</returns>
        public milaBexReportGroup FindByName(string groupName)
        {
            // Exact, case-sensitive match, unlike the workgroup test. "Tisk" and "TISK" become two
            // groups.
            foreach (milaBexReportGroup grp in this.groups)
                if (grp.GroupName == groupName)
                    return grp;
            return null;
        }
        /// <summary>
        /// Pøidá report do skupiny
        /// </summary>
        /// <param name="info">Informace o sestavì</param>
        public void AddReport(milaBexReportInfo info)
        {
            // The group is created by the first report that names it, and its Order comes from
            // that report. Later reports with the same name but a different Order do not change
            // it. A null ReportGroup throws.
            milaBexReportGroup grp = this.FindByName(info.ReportGroup.GroupName);
            if (grp == null)
            {
                grp = new milaBexReportGroup(info.ReportGroup.GroupName, info.ReportGroup.Order);
                this.Groups.Add(grp);
            }
            grp.Reports.Add(info);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public milaBexReportGroups()
        { }
    }
    /// <summary>
    /// Správa sestav
    /// </summary>
    public static class milaBexReportsManager
    {
        /// <summary>
        /// Vrátí seznam dostupných sestav
        /// </summary>
        public static List<milaBexReportInfo> Reports
        {
            // The list is rebuilt on every access. Every public subclass in the assembly of
            // milaBexReport is instantiated, so each one must be constructible without arguments,
            // and repeated calls cost a full reflection scan.
            get
            {
                List<milaBexReportInfo> info = new List<milaBexReportInfo>();

                Assembly current = typeof(milaBexReport).Assembly;
                foreach (Type type in current.GetExportedTypes())
                    if (type.IsSubclassOf(typeof(milaBexReport)))
                        info.Add(new milaBexReportInfo(type));

                return info;
            }
        }
        /// <summary>
        /// Vyhledá typ sestavy podle ID
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        public static milaBexReportInfo FindByReportID(string reportID)
        {
            // Calls Reports again, so every lookup re-instantiates all report types. With
            // duplicate IDs the first one in reflection order wins, and an unknown ID gives null.
            foreach (milaBexReportInfo info in Reports)
                if (info.ReportID == reportID)
                    return info;
            return null;
        }
        /// <summary>
        /// Vytvoøí report
        /// </summary>
        /// <param name="reportID">ID reportu</param>
        /// <param name="reportParams">Parametry</param>
        /// <returns></returns>
        public static milaBexReport CreateReport(string reportID, milaBexReportParams reportParams)
        {
            // Every call produces a new instance, and MakeReport has already run on the returned
            // report.
            milaBexReportInfo info = FindByReportID(reportID);
            if (info == null)
                throw new Exception(LNG.exceptionReportType + reportID);
            
            milaBexReport report = Activator.CreateInstance(info.ReportType) as milaBexReport;
            if (report == null)
                throw new Exception(LNG.exceptionReportCreate + reportID);

            report.MakeReport(reportParams);
            return report;
        }
        /// <summary>
        /// Vytvoøí report a zobrazí jej
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        /// <param name="reportID">ID reportu</param>
        /// <param name="prms">Parametry</param>
        public static void ShowReport(bbDBAppInfo info, string reportID, milaBexReportParams prms = null)
        {
            milaBexReportInfo reportInfo = FindByReportID(reportID);
            if (reportInfo == null)
                throw new Exception(LNG.exceptionReportType + reportID);
            
            milaBexReportParams reportParams = prms;
            if (reportParams == null)
                reportParams = new milaBexReportParams(info);
            // Stops silently when the user cancels or the requested data could not be loaded.
            if (!reportParams.CompleteParams(reportInfo.RequiredParams))
                return;

            // The driver already held in ID_RIDICI is removed from the list so that it is not
            // printed twice. The list belongs to the caller and is modified in place.
            // REP_P06_WorkShort keeps the list unchanged.
            if (reportParams.CheckParam(milaBexReportParams.ReportParamType.Ridic) && 
                reportParams.ListDrivers != null && reportID != LNG.REP_P06_WorkShort && reportParams.ListDrivers.Count > 0)
            {
                foreach (bbRIDIC driver in reportParams.ListDrivers)
                    if (driver.ID_RIDICI == reportParams.ID_RIDICI) 
                    {
                        reportParams.ListDrivers.Remove(driver);
                        // The break is required, because continuing the foreach after Remove would
                        // throw InvalidOperationException.
                        break;
                    }
            }
            
            // The condition is repeated because the removal above can empty the list. If the only
            // listed driver was the current one, the single-report branch is used.
            if (reportParams.CheckParam(milaBexReportParams.ReportParamType.Ridic) && 
                reportParams.ListDrivers != null && reportID != LNG.REP_P06_WorkShort && reportParams.ListDrivers.Count > 0)
            {
                // With no driver chosen, the first one from the list is used for the preview. For
                // example, list [A,B,C] with ID 0 previews A, leaves [B,C], and sets Multiprint to
                // 3.
                if (reportParams.ID_RIDICI == 0)
                {
                    reportParams.ID_RIDICI = reportParams.ListDrivers[0].ID_RIDICI;
                    reportParams.ListDrivers.RemoveAt(0);
                }

                milaBexReport report = CreateReport(reportInfo.ReportID, reportParams);
                using (frmbbReportPreview preview = new frmbbReportPreview(report, bbStorage.TemporaryCSVFile))
                {
                    // The count includes the previewed driver plus the remaining ones in the list.
                    preview.Multiprint = reportParams.ListDrivers.Count + 1;

                    // The other drivers are printed only when the preview is confirmed. Cancelling
                    // prints nothing more.
                    if (preview.ShowDialog() == DialogResult.OK)
                    {
                        using (TG_WAIT waitForm = new TG_WAIT())
                        {
                            int i = 1;
                            foreach (bbRIDIC driver in reportParams.ListDrivers)
                            {
                                // The shared parameters are overwritten for each driver, so
                                // afterwards ID_RIDICI holds the last driver's ID. Each driver
                                // gets a freshly generated report.
                                reportParams.ID_RIDICI = driver.ID_RIDICI;

                                waitForm.Log(REPLNG.strHromadnýTisk + " " + driver.STR_RIDIC, 1, reportParams.ListDrivers.Count, i);

                                report = CreateReport(reportInfo.ReportID, reportParams);
                                preview.PrintAnother(report);
                            }
                            waitForm.Hide();
                        }
                    }
                }
            }
            else
            {
                // Single report: shown in preview only, with no batch printing.
                using (frmbbReportPreview preview = new frmbbReportPreview(CreateReport(reportInfo.ReportID, reportParams), bbStorage.TemporaryCSVFile))
                    preview.ShowDialog();
            }
        }
        /// <summary>
        /// Vrací zatøíděné sestavy podle skupin
        /// </summary>
        /// <param name="workgroup">Pracovní skupina</param>
        /// <param name="all">Vracet i skryté sestavy</param>
        /// <param name="showedReports">Konfigurační øetìzec zobrazených sestav</param>
        /// <returns>Zatøítìné sestavy</returns>
        public static milaBexReportGroups GetGroupedReports(bbDBAppInfo info, string workgroup, bool all, string showedReports)
        {
            milaBexReportGroups grps = new milaBexReportGroups();
            foreach (milaBexReportInfo rep in Reports)
                if (rep.IsInWorkGroup(workgroup) && rep.LanguageEnabled && Array.IndexOf(showedReports.Split(';'), rep.ReportID) >= 0 | all)
                    grps.AddReport(rep);
            // Only the groups are sorted. Reports inside a group keep the order in which they were
            // found.
            grps.Groups.Sort();

            return grps;
        }
        /// <summary>
        /// Konfiguruje zobrazované sestavy
        /// </summary>
        /// <param name="workgroup">Pracovní skupina</param>
        /// <param name="configString">Konfigurační øetìzec</param>
        public static void ConfigureReports(bbDBAppInfo info, string workgroup, ref string configString)
        {
            // All reports of the workgroup and language are offered, regardless of the current
            // configuration. configString is replaced only when the dialog is confirmed.
            using (frmREPChoice choice = new frmREPChoice(GetGroupedReports(info, workgroup, true, ""), configString, workgroup))
                if (choice.ShowDialog() == DialogResult.OK)
                    configString = choice.ShowedReports;
        }
    }
}
