using System;
using System.Collections.Generic;
using System.Linq;

using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Parametry tiskových sestav
    /// </summary>
    public partial class milaBexReportParams
    {
        /// <summary>
        /// Pøístup do databáze a aplikaèní zdroje
        /// </summary>
        private bbDBAppInfo appInfo = null;
        
        /// <summary>
        /// Àasový interval
        /// </summary>
        private DateTime casOd = DateTime.MinValue;
        /// <summary>
        /// Àasový interval
        /// </summary>
        private DateTime casDo = DateTime.MinValue;
        
        /// <summary>
        /// Øidiè
        /// </summary>
        private long idRidici = 0;
        /// <summary>
        /// Tisknout položky odpovídajících všem øidièùm?
        /// </summary>
        private bool idRidiciMultiple = false;
        
        /// <summary>
        /// Vozidlo
        /// </summary>
        private long idVozidla = 0;
        /// <summary>
        /// Firma
        /// </summary>
        private long idFirmy = 0;

        /// <summary>
        /// Doklad
        /// </summary>
        private long idDoklad = 0;
        /// <summary>
        /// Doklad
        /// </summary>
        private bbDOKLAD doklad = null;
        /// <summary>
        /// Seznam řidičů
        /// </summary>
        private List<bbRIDIC> listDrivers = null;
        /// <summary>
        /// Kontrola
        /// </summary>
        private bbKONTROLA kontrola = null;
        /// <summary>
        /// Kontrola řidiče
        /// </summary>
        private bbKONTROLARIDICI kontrolaRidici = null;
        /// <summary>
        /// Kontrola vozidla
        /// </summary>
        private bbKONTROLAVOZIDLA kontrolaVozidla = null;
        /// <summary>
        /// Data
        /// </summary>
        private bbDataIV data = null;
        /// <summary>
        /// Data
        /// </summary>
        private bbDataIVRidic dataDriver = null;
        /// <summary>
        /// Data
        /// </summary>
        private bbDataIVVozidlo dataCar = null;
        /// <summary>
        /// Operátor
        /// </summary>
        private long idUser = 0;
        
        /// <summary>
        /// Kontroluje, zda zadaný parametr existuje
        /// </summary>
        public bool CheckParam(ReportParamType type)
        {
            // MinValue and 0 mean "not set" for the value fields; the object fields count as set
            // when they are not null.
            switch (type)
            {
                case ReportParamType.AppInfo: return this.Info != null;
                // Both ends must be set, but their order is not checked here. An interval ending
                // before it starts still passes.
                case ReportParamType.Interval: return this.CAS_OD != DateTime.MinValue && this.CAS_DO != DateTime.MinValue;
                // A single driver ID or a non-empty driver list satisfies this. Because && binds
                // tighter than ||, a list is enough even when ID_RIDICI is 0.
                case ReportParamType.Ridic: return this.ID_RIDICI != 0 || this.ListDrivers != null && this.ListDrivers.Count > 0;
                case ReportParamType.Vozidlo: return this.ID_VOZIDLA != 0;
                case ReportParamType.Firma: return this.ID_FIRMY != 0;
                case ReportParamType.ID_DOKLAD: return this.ID_DOKLAD != 0;
                case ReportParamType.Doklad: return this.Doklad != null;
                case ReportParamType.Kontrola: return this.Kontrola != null;
                case ReportParamType.KontrolaRidici: return this.KontrolaRidici != null;
                case ReportParamType.KontrolaVozidla: return this.KontrolaVozidla != null;
                case ReportParamType.DATA: return this.DATA != null;
                case ReportParamType.DataRidic: return this.DataDriver != null;
                case ReportParamType.DataVozidlo: return this.DataCar != null;
                // Unlike Ridic, an empty but non-null list counts as present.
                case ReportParamType.ListDrivers: return this.ListDrivers != null;
                case ReportParamType.User: return this.ID_USER != 0;
                // Any enum value without a case throws, so adding a ReportParamType member also
                // needs a case here.
                default: throw new Exception(LNG.exceptionInvalidReportParameter + type.ToString());
            }
        }
        /// <summary>
        /// Pøístup do databáze a aplikaèní zdroje
        /// </summary>
        public bbDBAppInfo Info
        {
            get { return this.appInfo; }
            set { this.appInfo = value; }
        }
        /// <summary>
        /// Àasový interval
        /// </summary>
        public DateTime CAS_OD
        {
            get { return this.casOd; }
            set { this.casOd = value; }
        }
        /// <summary>
        /// Àasový interval
        /// </summary>
        public DateTime CAS_DO
        {
            get { return this.casDo; }
            set { this.casDo = value; }
        }
        /// <summary>
        /// Øidiè
        /// </summary>
        public long ID_RIDICI
        {
            get { return this.idRidici; }
            set { this.idRidici = value; }
        }
        /// <summary>
        /// Tisknout položky odpovídajících všem øidièùm?
        /// </summary>
        public bool ID_RIDICI_MULTIPLE
        {
            get { return this.idRidiciMultiple; }
            set { this.idRidiciMultiple = value; }
        }
        /// <summary>
        /// Vozidlo
        /// </summary>
        public long ID_VOZIDLA
        {
            get { return this.idVozidla; }
            set { this.idVozidla = value; }
        }
        /// <summary>
        /// Firma
        /// </summary>
        public long ID_FIRMY
        {
            get { return this.idFirmy; }
            set { this.idFirmy = value; }
        }
        /// <summary>
        /// Doklad
        /// </summary>
        public long ID_DOKLAD
        {
            get { return this.idDoklad; }
            set { this.idDoklad = value; }
        }
        /// <summary>
        /// Doklad
        /// </summary>
        public bbDOKLAD Doklad
        {
            get { return this.doklad; }
            set { this.doklad = value; }
        }
        /// <summary>
        /// Seznam řidičů
        /// </summary>
        public List<bbRIDIC> ListDrivers
        {
            get { return this.listDrivers; }
            set { this.listDrivers = value; }
        }
        /// <summary>
        /// Kontrola
        /// </summary>
        public bbKONTROLA Kontrola
        {
            get { return this.kontrola; }
            set { this.kontrola = value; }
        }
        /// <summary>
        /// Kontrola řidiče
        /// </summary>
        public bbKONTROLARIDICI KontrolaRidici
        {
            get { return this.kontrolaRidici; }
            set { this.kontrolaRidici = value; }
        }
        /// <summary>
        /// Kontrola vozidla
        /// </summary>
        public bbKONTROLAVOZIDLA KontrolaVozidla
        {
            get { return this.kontrolaVozidla; }
            set { this.kontrolaVozidla = value; }
        }
        /// <summary>
        /// Obecný reportovací formát
        /// </summary>
        public bbDataIV DATA
        {
            get { return this.data; }
            set { this.data = value; }
        }
        /// <summary>
        /// Obecný reportovací formát
        /// </summary>
        public bbDataIVRidic DataDriver
        {
            get { return this.dataDriver; }
            set { this.dataDriver = value; }
        }
        /// <summary>
        /// Obecný reportovací formát
        /// </summary>
        public bbDataIVVozidlo DataCar
        {
            get { return this.dataCar; }
            set { this.dataCar = value; }
        }
        /// <summary>
        /// Operátor
        /// </summary>
        public long ID_USER
        {
            get { return this.idUser; }
            set { this.idUser = value; }
        }
        /// <summary>
        /// Konstruktor parametrù
        /// </summary>
        public milaBexReportParams()
        { }
        /// <summary>
        /// Konstruktor parametrù
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        public milaBexReportParams(bbDBAppInfo info)
        {
            this.appInfo = info;
        }
        /// <summary>
        /// Konstruktor parametrù pro pracovní list øidièe
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        /// <param name="dataDriver">Data pracovního listu øidièe</param>
        public milaBexReportParams(bbDBAppInfo info, bbDataIVRidic dataDriver)
        {
            this.appInfo = info;
            // Requires dataDriver and dataDriver.Ridic to be non-null, or a NullReferenceException
            // is thrown. The interval and driver ID are copied from the loaded data so that
            // Interval and Ridic checks pass without asking the user.
            this.CAS_OD = dataDriver.CAS_OD;
            this.CAS_DO = dataDriver.CAS_DO;
            this.ID_RIDICI = dataDriver.Ridic.ID_RIDICI;
            this.dataDriver = dataDriver;
        }
        /// <summary>
        /// Konstruktor parametrù pro rychlou analýzu
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        /// <param name="data">Data rychlé analýzy</param>
        public milaBexReportParams(bbDBAppInfo info, bbDataIV data)
        {
            this.appInfo = info;
            this.DATA = data;
        }
        /// <summary>
        /// Konstruktor parametrù pro kontrolu øidièe
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        /// <param name="kontrola">Kontrola</param>
        /// <param name="kontrolaRidici">Kontrola øidièe</param>
        /// <param name="dataDriver">Data rychlé analýzy øidièe</param>
        public milaBexReportParams(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLARIDICI kontrolaRidici, bbDataIVRidic dataDriver)
        {
            this.appInfo = info;
            this.kontrola = kontrola;
            this.kontrolaRidici = kontrolaRidici;
            this.dataDriver = dataDriver;
        }
        /// <summary>
        /// Konstruktor parametrù pro kontrolu vozidla
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        /// <param name="kontrola">Kontrola</param>
        /// <param name="kontrolaVozidla">Kontrola vozidla</param>
        /// <param name="dataCar">Data rychlé analýzy vozidla</param>
        public milaBexReportParams(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAVOZIDLA kontrolaVozidla, bbDataIVVozidlo dataCar)
        {
            this.appInfo = info;
            this.kontrola = kontrola;
            this.kontrolaVozidla = kontrolaVozidla;
            this.dataCar = dataCar;
        }
        /// <summary>
        /// Konstruktor parametrù pro kontrolu indexù
        /// </summary>
        /// <param name="info">Pøístup do databáze</param>
        /// <param name="kontrola">Kontrola</param>
        public milaBexReportParams(bbDBAppInfo info, bbKONTROLA kontrola)
        {
            this.appInfo = info;
            this.kontrola = kontrola;
        }
        /// <summary>
        /// Zjistí, zda jsou v reportovacích parametrech zadány požadované položky
        /// </summary>
        /// <param name="requested">Požadované parametry</param>
        /// <returns>TRUE pokud jsou všechny položky v parametrech obsženy</returns>
        public bool Completed(ReportParamType[] requested)
        {
            // An empty array returns true. Checking stops at the first missing parameter, and an
            // unknown type throws from CheckParam.
            foreach (ReportParamType type in requested)
                if (!this.CheckParam(type))
                    return false;

            return true;
        }
        /// <summary>
        /// Doplní schází položky
        /// </summary>
        /// <param name="requested">Parametry doplnìné parametry</param>
        /// <returns>TRUE pokud je pøidání doplnìných parametrù v poøádku</returns>
        public bool CompleteParams(ReportParamType[] requested)
        {
            // When everything is already present, no dialog is shown and the method returns true.
            if (!this.Completed(requested))
            {
                // The selection dialog and the data loading both need database access, so a
                // missing appInfo is an error rather than a false result.
                if (this.appInfo == null) 
                    throw new Exception(LNG.exceptionReportAppInfo);
                
                using (frmREPSelect report = new frmREPSelect(this.appInfo, this, requested))
                {
                    if (report.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // DataRidic is tested first. If both DataRidic and DataVozidlo are
                        // requested, only driver data is loaded.
                        if (requested.Contains(ReportParamType.DataRidic))
                        {
                            // The start must be strictly before the end, and a driver must be
                            // chosen. Equal times or no driver return false without loading
                            // anything.
                            if (report.CASOD < report.CASDO && report.id_driver != 0)
                            {
                                TG_WAIT formWAiT = new TG_WAIT();
                                bbDataIVRidic dataRidic = new bbDataIVRidic();

                                // The wait form is hidden in finally, so it disappears even when
                                // Load throws. The exception still propagates to the caller.
                                try
                                {
                                    formWAiT.Log(REPLNG.r014building, 0);
                                    formWAiT.ProgressDisable();

                                    using (var commander = appInfo.Database.CreateCommander())
                                    {
                                        dataRidic.Load(commander, report.CASOD, report.CASDO, report.id_driver, 0);
                                    }

                                    // DataDriver is assigned only after a successful load, so a
                                    // failed load leaves the previous value untouched.
                                    this.DataDriver = dataRidic;
                                }
                                finally
                                {
                                    formWAiT.Hide();
                                }

                                // Returns true without calling Completed again on the requested
                                // parameters.
                                return true;
                            }
                            return false;
                        }
                        else if (requested.Contains(ReportParamType.DataVozidlo))
                        {
                            // Same rule as for drivers: a strictly increasing interval and a
                            // chosen vehicle, otherwise false.
                            if (report.CASOD < report.CASDO && report.id_car != 0)
                            {
                                TG_WAIT formWAiT = new TG_WAIT();
                                bbDataIVVozidlo dataVozidlo = new bbDataIVVozidlo();

                                try
                                {
                                    formWAiT.Log(REPLNG.r014building, 0);
                                    formWAiT.ProgressDisable();

                                    using (var commander = appInfo.Database.CreateCommander())
                                    {
                                        dataVozidlo.Load(commander, report.CASOD, report.CASDO, report.id_car, 0, false);
                                    }

                                    // DataCar is replaced only after Load returns normally.
                                    this.DataCar = dataVozidlo;
                                }
                                finally
                                {
                                    formWAiT.Hide();
                                }

                                return true;
                            }
                            return false;
                        }
                    }
                    else
                    {
                        // A cancelled dialog means the report must not be generated.
                        return false;
                    }
                }
            }
            // Reached when the parameters were already complete, or when the dialog was confirmed
            // and no data type was requested. In the second case the parameters are not
            // re-checked.
            return true;
        }
        /// <summary>
        /// Seznam pøedáních ID sestav
        /// </summary>
        public enum ReportParamType
        {
            /// <summary>
            /// Údaje o aplikaci a datové vrstvì
            /// </summary>
            AppInfo = 0,
            /// <summary>
            /// Intervalové hodnoty
            /// </summary>
            Interval = 1,
            /// <summary>
            /// Øidiè
            /// </summary>
            Ridic = 2,
            /// <summary>
            /// Vozidlo
            /// </summary>
            Vozidlo = 3,
            /// <summary>
            /// Firma
            /// </summary>
            Firma = 4,
            /// <summary>
            /// Doklad
            /// </summary>
            ID_DOKLAD = 5,
            /// <summary>
            /// Doklad
            /// </summary>
            Doklad = 6,
            /// <summary>
            /// Kontrola
            /// </summary>
            Kontrola = 7,
            /// <summary>
            /// Kontrola øidièe
            /// </summary>
            KontrolaRidici = 8,
            /// <summary>
            /// Kontrola vozidla
            /// </summary>
            KontrolaVozidla = 9,
            /// <summary>
            /// Data rychlé analýzy
            /// </summary>
            DATA = 10,
            /// <summary>
            /// Data rychlé analýzy øidièe
            /// </summary>
            DataRidic = 11,
            /// <summary>
            /// Data rychlé analýzy vozidla
            /// </summary>
            DataVozidlo = 12,
            /// <summary>
            /// Seznam døidièù
            /// </summary>
            ListDrivers = 13,
            /// <summary>
            /// Operátor
            /// </summary>
            User = 14
        }
    }
}
