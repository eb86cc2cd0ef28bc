/*
 * Static helpers that copy check data into the named items of a report. They cover the header, the
 * police unit, the driver, the vehicle and trailer lines, the driver tick rows and the ADR block
 * of a vehicle. Each method writes through the report passed in, so the class holds no state of
 * its own. Null vehicle objects lead to cleared or switched-off items.
 */
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// All members are static and take the target report as a parameter, so they act on that report
    /// and not on an instance of this class.
    /// </summary>
    class rPOLB : bbReport
    {
        /// <summary>
        /// CheckUser and Check must not be null, as they are read without tests; the check time is
        /// turned into local time and shown with the short date and time formats of the current
        /// culture.
        /// </summary>
        public static void SetHeader(bbReport report, bbKONTROLA Check, bbKONTROLAUZIVATEL CheckUser, bbKONTROLARIDICI CheckDriver, bbKONTROLAVOZIDLA CheckCar)
        {
            report.SetValue(REPSTR.strKPidicFce, REPSTR.strValue, CheckUser.Params.GetString(REPSTR.strKPidicFce));
            report.SetValue(REPSTR.xplace, REPSTR.strValue, Check.CJ);
            report.SetValue(REPSTR.xCountry, REPSTR.strValue, Check.MISTO_KONTROLY);
            report.SetValue(REPSTR.rIdateK, REPSTR.strValue, Check.CAS.ToLocalTime().ToShortDateString());
            report.SetValue(REPSTR.rItime, REPSTR.strValue, Check.CAS.ToLocalTime().ToShortTimeString());
            r9XX.SetValue(report, CheckDriver, new string[] { REPSTR.xRidicF, REPSTR.xRidicE });
            // With no vehicle, the two vehicle header items are switched off rather than filled.
            if (CheckCar != null)
            {
                r9XX.SetValueActive (report, CheckCar, new string[] { REPSTR.xKPidbF, REPSTR.xApolF });
            }
            else
            {
                r9XX.SetValueDeActive(report, new string[] { REPSTR.xKPidbF, REPSTR.xApolF });
            }
        }

        /// <summary>
        /// Fills the vehicle line from the country of registration, plate, make and type; with no
        /// vehicle, the line is emptied through r9XX.SetValueEmpty.
        /// </summary>
        public static void SetCar(bbReport report, bbKONTROLAVOZIDLA CheckCar)
        {
            if (CheckCar != null)
            {
                r9XX.SetValue(report, REPSTR.hkontrolao, new string[] { bbSTAT.STR_STAT(CheckCar.STATEVID), CheckCar.SPZ, CheckCar.ZNACKA, CheckCar.TYP });
            }
            else
            {
                r9XX.SetValueEmpty(report, REPSTR.hkontrolao);
            }
        }

        /// <summary>
        /// Trailer version of SetCar; it takes the country text from STATEVID_STR and, when the
        /// trailer is null, clears only the value of the header item.
        /// </summary>
        public static void SetTrailer(bbReport report, bbKONTROLAVOZIDLA CheckCar)
        {
            if (CheckCar != null)
            {
                r9XX.SetValue(report, REPSTR.hprivesk, new string[] { CheckCar.STATEVID_STR, CheckCar.SPZ, CheckCar.ZNACKA, CheckCar.TYP });
            }
            else
            {
                report.SetValue(REPSTR.hprivesk, REPSTR.strValue, string.Empty);
            }
        }

        /// <summary>
        /// Writes the police unit line from the name, street, city and postcode of the check.
        /// </summary>
        public static void SetPolice(bbReport report, bbKONTROLA Check)
        {
            r9XX.SetValue(report, REPSTR.hpolice, new string[] { Check.FRM_NAZEV, Check.FRM_ULICE, Check.FRM_MESTO, Check.FRM_PSC });
        }

        public static void SetDriver(bbReport report, bbKONTROLARIDICI CheckDriver)
        {
           r9XX.SetValue(report, REPSTR.hkontrolat, new string[] { CheckDriver.STR_RIDIC, CheckDriver.ULICE, CheckDriver.MESTO, CheckDriver.PSC });
        }

        /// <summary>
        /// Fills the eight fixed driver items, then 19 numbered rows, 13 to 31, whose item names
        /// are built from the row number between two fixed parts.
        /// </summary>
        public static void SetDriverItems(bbReport report, bbKONTROLARIDICI CheckDriver)
        {
            r9XX.SetValue(report, CheckDriver, new string[]
            {  REPSTR.rA001f60, REPSTR.rA002f66,REPSTR.rA003f65, REPSTR.rA004f72, REPSTR.rA005f69, REPSTR.rA006f67, REPSTR.rA007f69, REPSTR.rA008f71 });

            for (int i = 13; i <= 31; i++)
            {
                // A row counts as used when its first item has a stored value. For example, row 13
                // uses the key rA001f52 + "13" + rA001f56; if that value is non-empty, all three
                // of its items are shown as active.
                if (CheckDriver.Params.GetString(REPSTR.rA001f52 + i.ToString() + REPSTR.rA001f56) != string.Empty)
                {
                    r9XX.SetValueActive(report, CheckDriver, new string[]
                    { REPSTR.rA001f52 + i.ToString() + REPSTR.rA001f56 ,REPSTR.rA001f52 + i.ToString()  + REPSTR.rA001f52f60, REPSTR.rA001f52 + i.ToString() + REPSTR.rA001f72});
                }
                else
                {
                    // For an unused row, the first and last items are still filled from the stored
                    // values, and only the middle item is switched off.
                    r9XX.SetValue(report, CheckDriver, new string[]
                    { REPSTR.rA001f52 + i.ToString() + REPSTR.rA001f56, REPSTR.rA001f52 + i.ToString() + REPSTR.rA001f72 });

                    r9XX.SetValueDeActive(report, new string[]
                    { REPSTR.rA001f52 + i.ToString() + REPSTR.rA001f52f60 });
                }
            }
        }

        /// <summary>
        /// Needs both the vehicle of the check and the vehicle record: the plate, ADR number and
        /// expiry come from the first, and the VIN and ADR classes from the second.
        /// </summary>
        public static void SetAdr(bbReport report, bbKONTROLAVOZIDLA CheckCar, bbVOZIDLO Car)
        {
            if (CheckCar != null && Car != null)
            {
                report.SetValue(REPSTR.strSPZtt, REPSTR.strValue, CheckCar.SPZ);
                report.SetValue(REPSTR.rKontrolaJtt, REPSTR.strValue, CheckCar.ZNACKA + REPLNG.vin + Car.VYRCISVIN);
                report.SetValue(REPSTR.rKontrolaEtt, REPSTR.strValue, CheckCar.ADR_CISLO);
                report.SetValue(REPSTR.rKontrolaOtt, REPSTR.strValue, CheckCar.ADR_PLATNOST.ToLocalTime().ToShortDateString());
                // Each ADR class is ticked only when its field equals 1; 0 and any other value
                // leave the item empty.
                if (Car.ADR_EX2 == 1)
                {
                    report.SetValue(REPSTR.rKontrolaKtt, REPSTR.strValue, REPSTR.strX);
                }
                else
                {
                    report.SetValue(REPSTR.rKontrolaKtt, REPSTR.strValue, string.Empty);
                }
                if (Car.ADR_EX3 == 1)
                {
                    report.SetValue(REPSTR.rKontrolaQtt, REPSTR.strValue, REPSTR.strX);
                }
                else
                {
                    report.SetValue(REPSTR.rKontrolaQtt, REPSTR.strValue, string.Empty);
                }
                if (Car.ADR_FL == 1)
                {
                    report.SetValue(REPSTR.rKontrolaMtt, REPSTR.strValue, REPSTR.strX);
                }
                else
                {
                    report.SetValue(REPSTR.rKontrolaMtt, REPSTR.strValue, string.Empty);
                }
                if (Car.ADR_OX == 1)
                {
                    report.SetValue(REPSTR.rKontrolaLtt, REPSTR.strValue, REPSTR.strX);
                }
                else
                {
                    report.SetValue(REPSTR.rKontrolaLtt, REPSTR.strValue, string.Empty);
                }
                if (Car.ADR_AT == 1)
                {
                    report.SetValue(REPSTR.rKontrolaRtt, REPSTR.strValue, REPSTR.strX);
                }
                else
                {
                    report.SetValue(REPSTR.rKontrolaRtt, REPSTR.strValue, string.Empty);
                }
            }
            else
            {
                // If either vehicle object is null, all nine ADR items are cleared, so no values
                // from an earlier vehicle stay on the report.
                r9XX.SetValueEmpty(report, new string[]{
                    REPSTR.strSPZtt
                    , REPSTR.rKontrolaJtt
                    , REPSTR.rKontrolaEtt
                    , REPSTR.rKontrolaOtt
                    , REPSTR.rKontrolaKtt
                    , REPSTR.rKontrolaQtt
                    , REPSTR.rKontrolaMtt
                    , REPSTR.rKontrolaLtt
                    , REPSTR.rKontrolaRtt
                }
                );
            }
        }

    }
}
