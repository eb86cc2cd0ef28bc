/*
 * Lists a set of drivers, one row block each, under a header that shows the firm name from the
 * stored report parameters. Each row copies the driver's identity, contact, address and card
 * fields. Five document validity dates are then checked against today and marked red if expired,
 * orange if they expire within 30 days, and black otherwise. Clicking the firm name lets it be
 * edited, and any click rebuilds the whole list.
 */
using System;
using System.Drawing;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{

    public class r201DriverList : bbReport
    {

        /// <summary>
        /// A null list leaves the fields set but builds nothing.
        /// </summary>
        public r201DriverList(bbDBAppInfo info, object[] ridici)
        {
            this.database = info;
            this.ridiciAKTUALNI = ridici;
            if (ridici == null) return;
            MakeReport();
        }

        /// <summary>
        /// Loads only the localized template, with no drivers to list.
        /// </summary>
        public r201DriverList(App.bbLng lng)
        {
            createReport();
        }

        private bbDBAppInfo database;
        private object[] ridiciAKTUALNI;

        void createReport()
        {
            // set report template
            this.Template = bbReportItemDocument.LoadFromResource(lornerex.Reports.REPBLL.r201DriverList);
            this.Template.Localize(this.GetType());
        }

        public void MakeReport()
        {
            // Reloading the template gives each rebuild from ActiveItemClicked an unfilled
            // starting point.
            createReport();
            AddBlock(BLLCommon.bm.Document);
            // An empty stored firm name falls back to the default caption from
            // REPLNG.initFirmName.
            if (REPParams.GetParam(BLLCommon.bm.strFirmName) == string.Empty)
            {
                SetValue(BLLCommon.bm.strFirmName, BLLCommon.bm.Value, REPLNG.initFirmName);
            }
            else
            {
                SetValue(BLLCommon.bm.strFirmName, BLLCommon.bm.Value, REPParams.GetParam(BLLCommon.bm.strFirmName));
            }

            AddBlock(BLLCommon.bm.ReportFooter);
            SetValue(BLLCommon.bm.ReportBuildDate, BLLCommon.bm.Value, System.DateTime.Today.ToLongDateString());

            // Ridici
            foreach (bbRIDIC ridic in ridiciAKTUALNI)
            {
                AddBlock(BLLCommon.bm.RowItemDriver);
                SetValue(BLLCommon.bm.strRidicID, BLLCommon.bm.Value, ridic.STR_RIDIC);
                SetValue(BLLCommon.bm.strOSOBNICISLO, BLLCommon.bm.Value, ridic.OSOBNICISLO);

                SetValue(BLLCommon.bm.strVehName, BLLCommon.bm.Value, ridic.STR_VOZIDLO);
                SetValue(BLLCommon.bm.OsobaFirma, BLLCommon.bm.Value, ridic.STR_FIRMA);
                SetValue(BLLCommon.bm.OsobaTelefon, BLLCommon.bm.Value, ridic.TELEFON);

                SetValue(BLLCommon.bm.RowItemNarozeni, BLLCommon.bm.Value, ridic.DATNAROZ.ToShortDateString());
                SetValue(BLLCommon.bm.OsobaNastupu, BLLCommon.bm.Value, ridic.DAT_NASTUPU.ToShortDateString());

                SetValue(BLLCommon.bm.RowItemPasu, BLLCommon.bm.Value, ridic.CISLOPASU);
                SetValue(BLLCommon.bm.RowItemOP, BLLCommon.bm.Value, ridic.CISLO_OP);
                SetValue(BLLCommon.bm.RowItemRP, BLLCommon.bm.Value, ridic.CISLO_RP);
                SetValue(BLLCommon.bm.strOSOBPP, BLLCommon.bm.Value, ridic.CISLO_PP);

                SetValue(BLLCommon.bm.RowItemAdresaUlice, BLLCommon.bm.Value, ridic.ULICE);
                SetValue(BLLCommon.bm.RowItemAdresaMesto, BLLCommon.bm.Value, ridic.MESTO);
                SetValue(BLLCommon.bm.RowItemAdresaPsc, BLLCommon.bm.Value, ridic.PSC);
                SetValue(BLLCommon.bm.RowItemAdresaStat, BLLCommon.bm.Value, ridic.STAT);

                SetValue(BLLCommon.bm.RowItemKartaCislo, BLLCommon.bm.Value, ridic.CISLOKARTY);
                SetValue(BLLCommon.bm.strKartaType, BLLCommon.bm.Value, ridic.STR_TYP_KARTY);
                SetValue(BLLCommon.bm.RowItemKartaObnova, BLLCommon.bm.Value, ridic.DAT_OBNOVY.ToShortDateString());

                // The raw dates are written first. The checks below then change each field's
                // caption and colour, or overwrite its value with ErrorDetection.
                SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.Value, ridic.PLAT_OP_DO.ToShortDateString());
                SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.Value, ridic.PLAT_RP_DO.ToShortDateString());
                SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.Value, ridic.PLAT_PASU_DO.ToShortDateString());
                SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.Value, ridic.PLAT_PP_DO.ToShortDateString());
                SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.Value, ridic.PLAT_ADR_DO.ToShortDateString());

                // A date later than the fixed cutoff counts as set. On or before today it gets the
                // PlatiDo caption in red. Within 30 days ahead it gets PlatiDo in orange,
                // otherwise the DateTo caption in black. Example: 15 days ahead is orange, 41 days
                // ahead is black.
                if (ridic.PLAT_OP_DO > new DateTime(1950, 1, 1))
                {
                    // DateTime.Today is midnight, so a date exactly today is red. TotalDays can be
                    // fractional, so 30.5 days ahead falls through to black.
                    if (ridic.PLAT_OP_DO <= DateTime.Today)
                    {
                        SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Red);
                    }
                    else if ((ridic.PLAT_OP_DO - DateTime.Today).TotalDays <= 30)
                    {
                        SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Orange);
                    }
                    else
                    {
                        SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.Caption, BLLCommon.bm.DateTo);
                        SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Black);
                    }
                }
                else
                {
                    // At or before the cutoff the value text is replaced by ErrorDetection; the
                    // caption and colour keep their template defaults.
                    SetValue(BLLCommon.bm.strOppDateTo, BLLCommon.bm.Value, BLLCommon.bm.ErrorDetection);
                }

                // Same three-way rule as above, applied to the RP validity date.
                if (ridic.PLAT_RP_DO > new DateTime(1950, 1, 1))
                {
                    if (ridic.PLAT_RP_DO <= DateTime.Today)
                    {
                        SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Red);
                    }
                    else if ((ridic.PLAT_RP_DO - DateTime.Today).TotalDays <= 30)
                    {
                        SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Orange);
                    }
                    else
                    {
                        SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.Caption, BLLCommon.bm.DateTo);
                        SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Black);
                    }
                }
                else
                {
                    SetValue(BLLCommon.bm.strRpDateTo, BLLCommon.bm.Value, BLLCommon.bm.ErrorDetection);
                }

                // Same rule for the passport validity date.
                if (ridic.PLAT_PASU_DO > new DateTime(1950, 1, 1))
                {
                    if (ridic.PLAT_PASU_DO <= DateTime.Today)
                    {
                        SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Red);
                    }
                    else if ((ridic.PLAT_PASU_DO - DateTime.Today).TotalDays <= 30)
                    {
                        SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Orange);
                    }
                    else
                    {
                        SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.Caption, BLLCommon.bm.DateTo);
                        SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Black);
                    }
                }
                else
                {
                    SetValue(BLLCommon.bm.strPasuDateTo, BLLCommon.bm.Value, BLLCommon.bm.ErrorDetection);
                }

                // Same rule for the PP validity date.
                if (ridic.PLAT_PP_DO > new DateTime(1950, 1, 1))
                {
                    if (ridic.PLAT_PP_DO <= DateTime.Today)
                    {
                        SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Red);
                    }
                    else if ((ridic.PLAT_PP_DO - DateTime.Today).TotalDays <= 30)
                    {
                        SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Orange);
                    }
                    else
                    {
                        SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.Caption, BLLCommon.bm.DateTo);
                        SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Black);
                    }
                }
                else
                {
                    SetValue(BLLCommon.bm.strPpDateTo, BLLCommon.bm.Value, BLLCommon.bm.ErrorDetection);
                }
                // Same rule for the address validity date.
                if (ridic.PLAT_ADR_DO > new DateTime(1950, 1, 1))
                {
                    if (ridic.PLAT_ADR_DO <= DateTime.Today)
                    {
                        SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Red);
                    }
                    else if ((ridic.PLAT_ADR_DO - DateTime.Today).TotalDays <= 30)
                    {
                        SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.Caption, BLLCommon.bm.PlatiDo);
                        SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Orange);
                    }
                    else
                    {
                        SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.Caption, BLLCommon.bm.DateTo);
                        SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.ForeColor, System.Drawing.Color.Black);
                    }
                }
                else
                {
                    SetValue(BLLCommon.bm.strAdresaDateTo, BLLCommon.bm.Value, BLLCommon.bm.ErrorDetection);
                }
            }
        }

        /// <summary>
        /// Only rmImage1 maps to an icon, the driver icon; other names get null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == BLLCommon.bm.rmImage1)
            {
                return REPICO.DriverIcon;
            }
            return null;
        }


        /// <summary>
        /// A click on the firm name lets rXXX.XText change the stored firm parameter. Every click,
        /// whichever item, then rebuilds the list, so the new name shows in the header.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == BLLCommon.bm.strFirmName)
            {
                rXXX.XText(database, item.Name);
            }
            MakeReport();
        }



    }
}
