/*
 * Builds a per-driver listing of shift entries within the interval CAS_OD to CAS_DO of the driver
 * control record, merged from the driver card and from vehicle unit readouts. MakeReport takes the
 * inputs, reloads the template, loads the user record, seeds user texts on first use and calls
 * UpdateReport. UpdateReport flushes pending user changes, writes header and footer, then merges,
 * sorts and prints one block per entry. ActiveItemClicked raises events or edits stored values and
 * ends with UpdateReport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>Представляет отчет.</summary>
    public class r954PlaceCardCar : milaBexReport
    {
        bbDBAppInfo m_info;
        bbKONTROLA m_kontrola;
        bbKONTROLARIDICI m_kridic;
        /// <summary>
        /// Driver data with card readouts, card shifts and per-vehicle readouts; UpdateReport reads
        /// VycteniKaret, Smeny, VycteniVozidel and Ridic.
        /// </summary>
        bbDataIVRidic m_driver;
        bbKONTROLAUZIVATEL m_kuser;
        /// <summary>
        /// Raised by the DB-backed click helpers and flushed by UpdateUser at the start of each
        /// rebuild.
        /// </summary>
        Boolean m_kuser_update;
        /// <summary>
        /// True when the visibletime flag is ticked; it picks the UTC label and is passed to the
        /// interval and date formatting.
        /// </summary>
        Boolean m_export_MEZ;

        /// <summary>Список рабочих периодов водителя.</summary>
        List<WorkPeriod> m_wps = new List<WorkPeriod>();

        /// <summary>Список смен водителя.</summary>
        bbDigitachSmeny m_Shifts = new bbDigitachSmeny();

        /// <summary>Создает экземпляр отчета.</summary>
        public r954PlaceCardCar()
        {
        }

        /// <summary>Создает экземпляр отчета.</summary>
        /// <param name="lng">Текущий язык.</param>
        public r954PlaceCardCar(bbLng lng)
        {
            // Loads the template at once; the parameterless constructor leaves it unset until
            // MakeReport.
            setTemplate();
        }

        /// <summary>Обновляет шаблон отчета.</summary>
        private void setTemplate()
        {
            // Called from the constructor and from MakeReport, so each run starts from a fresh
            // template.
            Template = bbReportItemDocument.LoadFromResource(Properties.Resources.r954PlaceCardCar);
            Template.Localize(this.GetType(), null);
        }

        /// <summary>Возвращает идентификатор отчета.</summary>
        public override String ReportID
        {
            get
            {
                return lornerex.Welmerio.Reports.Properties.Resources.r954ID;
            }
        }

        /// <summary>Возвращает имя отчета.</summary>
        public override String ReportName
        {
            get
            {
                return REPLNG.r954PlaceCardCar;
            }
        }

        /// <summary>Возвращает описание отчета.</summary>
        public override String ReportDescription
        {
            get
            {
                return Properties.Resources.r954description;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        public override String[] WorkGroups => new String[] { Properties.Resources.r954group };

        public override Image ReportIcon
        {
            get
            {
                return Properties.Resources.r903icon;
            }
        }

        /// <summary>Возвращает массив идентификаторов параметров, обязательных для работы отчета.</summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The four inputs MakeReport reads: Info, Kontrola, KontrolaRidici and DataRidic.
                return new milaBexReportParams.ReportParamType[4] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>Выполняет формирование отчета.</summary>
        /// <param name="reportparams">Данные отчета.</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            m_info = reportparams.Info;
            m_kontrola = reportparams.Kontrola;
            m_kridic = reportparams.KontrolaRidici;
            m_driver = reportparams.DataDriver;

            // The template is loaded before UpdateReport adds blocks to it.
            setTemplate();

            using (bbDBCommander c = m_info.Database.CreateCommander())
            {
                // Only the user is loaded; the commander is disposed right after.
                m_kuser = r9XX.LoadUser(c, m_kontrola);
            }

            // Pokud je zadna informace o ridici, dosadime vychozi
            if (m_kridic.Params.GetString(ReportID + Properties.Resources.paramsfirstinit) == String.Empty)
            {
                // First-run step, guarded by a flag in the driver control record's Params and
                // covering the place and user-name keys; the flag is then set so later runs skip
                // it.
                r9XX.FirstInitText(m_info, m_kontrola, m_kuser,
                    new String[] { Properties.Resources.param_misto_user, Properties.Resources.param_uziv_user },
                    ref m_kuser_update);

                m_kridic.Params.SetString(ReportID + Properties.Resources.paramsfirstinit, Properties.Resources.check);
            }

            UpdateReport();
        }

        /// <summary>Обновляет данные документа.</summary>
        public void UpdateReport()
        {
            // Updates
            if (m_kuser_update)
            {
                r9XX.UpdateUser(m_info, ref m_kuser, ref m_kuser_update);
            }

            // Vystup
            Pages.ClearDocument();
            // Cleared on every rebuild so entries don't pile up across clicks.
            m_wps.Clear();

            AddBlock(Properties.Resources.blockvystupkarta);
            // The holder item shows CJ of the control record.
            SetValue(Properties.Resources.drzitel, Properties.Resources.hodnota, m_kontrola.CJ);
            r9XX.UserSet(this, m_kuser);
            r9XX.SetValue(this, m_kuser, Properties.Resources.param_uziv_user);
            SetValue(Properties.Resources.firma, Properties.Resources.hodnota, m_kontrola.FRM_NAZEV);

            // A ticked flag under ReportID + paramsvisibletime chooses UTC; any other value
            // chooses local time.
            if (m_kridic.Params.GetString(ReportID + Properties.Resources.paramsvisibletime) == Properties.Resources.check)
            {
                m_export_MEZ = true;
                SetValue(Properties.Resources.vystupvisibletime, Properties.Resources.hodnota, REPLNG.strUTCtime);
            }
            else
            {
                m_export_MEZ = false;
                SetValue(Properties.Resources.vystupvisibletime, Properties.Resources.hodnota, REPLNG.strLOCALtime);
            }

            // The printed interval uses the same bounds as the filters below and the chosen time
            // mode.
            Fmt.SetReportInterval(this, m_kridic.CAS_OD, m_kridic.CAS_DO, m_export_MEZ);

            if (m_kridic != null)
            {
                // Driver name and card number come from the driver control record.
                SetValue(Properties.Resources.nazev, Properties.Resources.hodnota, m_kridic.STR_RIDIC);
                SetValue(Properties.Resources.paramscislokarty, Properties.Resources.hodnota, m_kridic.CISLOKARTY);
            }
            else
            {
                SetValue(Properties.Resources.nazev, Properties.Resources.hodnota, String.Empty);
                SetValue(Properties.Resources.paramscislokarty, Properties.Resources.hodnota, String.Empty);
            }

            // Подвал
            AddBlock(Properties.Resources.footservice);
            // The footer block is added before the entry blocks, so entries follow it.
            rXXX.FootService(this, m_info);

            // Card shifts are taken only when at least one card readout exists. Both bounds are
            // inclusive. Card entries carry strCard in the plate column and -1 as odometer.
            if (m_driver.VycteniKaret.Items.Count > 0)
            {
                foreach (AetrSmena bs in m_driver.Smeny.Items)
                {
                    if ((bs.Cas >= m_kridic.CAS_OD)
                        && (bs.Cas <= m_kridic.CAS_DO))
                    {
                        WorkPeriod dr = new WorkPeriod(bs.Cas, bs.Typ, bs.Stat, bs.Region, m_kridic.STR_RIDIC, Properties.Resources.strCard, -1);
                        // Duplicates are judged by Cas, Stat and Typ only; region, driver and
                        // odometer are not compared.
                        if (!m_wps.Exists(c => (c.Cas == bs.Cas)
                            && (c.Stat == bs.Stat) 
                            && (c.Typ == bs.Typ)))
                        {
                               m_wps.Add(dr);
                        }
                    }
                }
            }

            // Sorted with WorkPeriod's own ordering before the vehicle entries are merged in.
            m_wps.Sort();

            // Vozidla ridice
            if (m_driver.VycteniVozidel.Count > 0)
            {
                foreach (bbDigitachImportII bp in m_driver.VycteniVozidel)
                {
                    foreach (bbDigitachSmena bs in bp.Smeny.Items)
                    {
                        // Only shifts in the interval whose driver name equals this driver's
                        // STR_RIDIC are taken; the name comparison is exact.
                        if ((bs.Cas >= m_kridic.CAS_OD)
                            && (bs.Cas <= m_kridic.CAS_DO)
                            && (bs.Ridic.DBRidic.STR_RIDIC == m_driver.Ridic.STR_RIDIC))
                        {
                            // Vehicle entries carry the plate and the tachometer value; appending
                            // String.Empty turns the region into a string, so a null region prints
                            // as empty.
                            WorkPeriod cr = new WorkPeriod(bs.Cas, bs.Typ_STR, bs.Stat.ToStateCode(), bs.Region + String.Empty, bs.Ridic.DBRidic.STR_RIDIC, bp.Vozidlo.DBVozidlo.SPZ, bs.Tachometr);
                            // When a matching entry exists it is removed and the vehicle entry
                            // added, so vehicle data replaces the card entry.
                            WorkPeriod dr = rXXX.WorkPeriodFindItem(cr, m_wps);
                            if (dr == null)
                            {
                                m_wps.Add(cr);
                            }
                            else
                            {
                                m_wps.Remove(dr);
                                m_wps.Add(cr);
                            }
                        }
                    }
                }
            }

            // Sorted again because replaced and new entries were appended at the end.
            m_wps.Sort();

            if (m_wps.Count == 0)
            {
                // With no entries a single placeholder block is shown and no rows are added.
                AddBlock(Properties.Resources.r954novyjezdy);
                return;
            }

            foreach (WorkPeriod c in m_wps)
            {
                // Begin selects the block type: driving blocks for starts, break blocks otherwise.
                if (c.Begin)
                {
                    AddBlock(Properties.Resources.blockjezdy);
                }
                else
                {
                    AddBlock(Properties.Resources.blockprestavky);
                }

                // DateFinal gets the same UTC or local choice as the header label.
                SetValue(Properties.Resources.re02cas, Properties.Resources.hodnota, rXXX.DateFinal(c.Cas, m_export_MEZ).ToString());

                SetValue(Properties.Resources.re04typ, Properties.Resources.hodnota, rXXX.WorkPeriodGetText(c.Typ));
                SetValue(Properties.Resources.re03stat, Properties.Resources.hodnota, bbSTAT.STR_STAT(c.Stat));

                SetValue(Properties.Resources.vozn10, Properties.Resources.hodnota, c.Region);

                SetValue(Properties.Resources.vozspz, Properties.Resources.hodnota, c.SPZ);

                // Printed as is, so card entries show -1.
                SetValue(Properties.Resources.vozodo, Properties.Resources.hodnota, c.Odo.ToString());
            }
        }

        /// <summary>Создает пользовательское отображение элемента отчета.</summary>
        /// <param name="name">Имя элемента, для которого требуется отображение.</param>
        /// <returns>Пользовательское отображение элемента или null.</returns>
        /// <remarks>Используйте этот метод, если требуется создать отображения элемента этого отчета,
        /// которые не поддерживаются классом bbReportItem.</remarks>
        public override Image GetImage(String name)
        {
            if (name == Properties.Resources.fotoForma)
            {
                // Only fotoForma has a custom image; every other name returns null.
                return Properties.Resources.foto;
            }

            return null;
        }

        /// <summary>Обработка события изменения активного элемента отчета.</summary>
        /// <param name="item">Элемент активации.</param>
        /// <param name="userParams">Параметры события.</param>
        public override void ActiveItemClicked(bbReportItem item, Object userParams)
        {
            // jine
            if (item.Name == Properties.Resources.firma)
            {
                DoReportEvent(Properties.Resources.reportevent04, null);
            }
            if (item.Name == Properties.Resources.drzitel)
            {
                DoReportEvent(Properties.Resources.reportevent05, null);
            }

            // Vystup
            if (item.Name == Properties.Resources.vystupvisibletime)
            {
                // Time mode toggle, handed the driver control record and ReportID.
                r9XX.XComboUTC(m_kridic, ReportID);
            }
            if (item.Name == Properties.Resources.param_uziv_user)
            {
                // Both text items and the delete item update the user record and raise
                // m_kuser_update for the next rebuild.
                rXXX.XTextDB(m_info, m_kuser, Properties.Resources.param_uziv_user, ref m_kuser_update);
            }
            if (item.Name == Properties.Resources.vystupposlpoznamka)
            {
                rXXX.XTextDB(m_info, m_kuser, Properties.Resources.param_misto_user, ref m_kuser_update);
            }
            if (item.Name == Properties.Resources.vystupposlsmaz)
            {
                r9XX.ItemDeleteDB(m_info, m_kuser, Properties.Resources.param_misto_user, ref m_kuser_update);
            }

            if (item.Name == Properties.Resources.r954vgrouptime5min)
            {
                rXXX.XCheck(m_kridic, item.Name);
            }


            // Every click ends in a full rebuild, which first flushes pending user changes.
            UpdateReport();
        }
    }
}
