/*
 * Vehicle watchdogs: a table of message texts, a readout watchdog that keeps its own message
 * record per vehicle, and four date checks and one mileage check that only fill info objects for
 * the bbWDDate and bbWDNumber bases. Each class reports the table VOZIDLO, through TABLENAME or
 * GetTABLENAME. The readout watchdog loads or inserts its message, recomputes its fields from the
 * vehicle and the type's config string, and writes the message back only when Changed is set.
 * Configure edits that config string through a dialog.
 */
using System;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using lornerex.App;
using System.Windows.Forms;

namespace lornerex.Welmerio.WatchDog
{
    /// <summary>
    /// Message texts used in ZPRAVA and TERMIN. strDo and strVycistDo are joined straight onto a
    /// short date string, with no separator added here.
    /// </summary>
    public static class bbWDVozidlo_LNG
    {
        public static bbL strDo = new bbL("do", bbConvert.bbNull);
        public static bbL strjeTrebakalibrovatTachograf = new bbL("je treba kalibrovat tachograf", bbConvert.bbNull);
        public static bbL strKonecPlatnostiEmisi = new bbL("Konec platnosti emisi", bbConvert.bbNull);
        public static bbL strKonecPlatnostiSTK = new bbL("Konec platnosti STK", bbConvert.bbNull);
        public static bbL strPravidelneVycteniVozidla = new bbL("Pravidelne vycteni tachografu", bbConvert.bbNull);
        public static bbL strVozidloJesteNebyloVycteno = new bbL("Vozidlo jeste nebylo vycteno", bbConvert.bbNull);
        public static bbL strVycistDo = new bbL("Vycist do", bbConvert.bbNull);
        public static bbL strPlanovanyServisVozidla = new bbL("Planovany servis vozidla", bbConvert.bbNull);
        public static bbL strServisPriStavuTachometru = new bbL("Servis pri stavu tachometru", bbConvert.bbNull);

    }
    /// <summary>
    /// Tachograph readout watchdog, one message per vehicle. It follows the same rules as the card
    /// readout but with a 90-day default period.
    /// </summary>
    public class bbWDVycteniVozidla : bbWD
    {
        public override string TABLENAME
        {
            get
            {
                return "VOZIDLO";
            }
        }
        /// <summary>
        /// Fills the dialog from the config with defaults 90, 7 and true. On OK it writes the three
        /// values back and replaces config, then returns true. Any other dialog result returns
        /// false and leaves config untouched. SetInt is given the raw text box contents together
        /// with the same defaults.
        /// </summary>
        public override bool Configure(ref string config)
        {
            using (frmWDCFGVycteniVozidla frm = new frmWDCFGVycteniVozidla())
            {
                bbWDParams p = new bbWDParams(config);

                frm.ePerioda.Text = p.GetInt("PERIODA", 90).ToString();
                frm.ePredstih.Text = p.GetInt("PREDSTIH", 7).ToString();
                frm.eNULL.Checked = p.GetBool("NULL_PLATI", true);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    p.SetInt("PERIODA", frm.ePerioda.Text, 90);
                    p.SetInt("PREDSTIH", frm.ePredstih.Text, 7);
                    p.SetBool("NULL_PLATI", frm.eNULL.Checked);
                    config = p.SaveToString();
                    return true;
                }
                return false;

            }
        }

        /// <summary>
        /// Any object that is not a bbVOZIDLO is ignored. The message is looked up by type, vehicle
        /// ID and user, so each pair of type and vehicle has one message per user.
        /// </summary>
        public override void ProcessObject(bbDBCommander cmd, bbWD_TYPE w, object obj)
        {
            bbVOZIDLO v = obj as bbVOZIDLO;
            if (v == null) return;
            bbWD_MESSAGES m = bbWD_MESSAGES.Load(cmd, w.ID_WD_TYPE, v.ID_VOZIDLA, w.ID_UZIVATEL);
            // A missing message is inserted at once with TERMIN empty, AKTIVNI true and
            // ZNEPLATNENO false. From then on it is an existing row, and later changes go through
            // the Update at the end.
            if (m == null)
            {
                m = new bbWD_MESSAGES();
                m.CLASSNAME = w.CLASSNAME;
                m.ID_UZIVATEL = w.ID_UZIVATEL;
                m.ID_WD_TYPE = w.ID_WD_TYPE;
                m.RADEK_ID = v.ID_VOZIDLA;
                m.ZNEPLATNENO = bbConvert.bbFalseString;
                m.AKTIVNI = bbConvert.bbTrueString;
                m.TERMIN = bbConvert.bbNull;
                cmd.Insert(m);
            }

            // Changed is reset after the load or insert. The Update at the end then runs only if
            // something sets Changed again after this point.
            m.Changed = false;

            // p holds the type's settings, and p2 holds the per-message state stored in
            // LAST_STATE.
            bbWDParams p = new bbWDParams(w.CONFIG);
            DateTime d = v.DAT_VYCTENI;
            // A date on or before 1990-01-01 means the vehicle has not been read yet.
            if (d.Date > new DateTime(1990, 1, 1))
            {
                bbWDParams p2 = new bbWDParams(m.LAST_STATE);
                // Only a new readout date clears ZNEPLATNENO. The 1990-01-01 fallback makes the
                // first real readout always count as new.
                if (p2.GetDate("DAT_VYCTENI", new DateTime(1990, 1, 1)).Date != v.DAT_VYCTENI.Date)
                {
                    m.ZNEPLATNENO = bbConvert.bbFalseString;
                    p2.SetDate("DAT_VYCTENI", v.DAT_VYCTENI.Date);
                    m.LAST_STATE = p2.SaveToString();

                }
                // The defaults match the dialog's, so a config that was never configured behaves
                // like PERIODA 90 and PREDSTIH 7.
                int periodaValue = p.GetInt("PERIODA", 90);
                int predstihValue = p.GetInt("PREDSTIH", 7);
                m.IDENTIFIKACE = v.SPZ;
                m.ZPRAVA = bbWDVozidlo_LNG.strPravidelneVycteniVozidla;
                DateTime? d2 = v.DAT_VYCTENI.Date;
                DateTime d3 = d2.Value.AddDays(periodaValue);
                // Example: readout on 1 January in a non-leap year with PERIODA 90 gives a due
                // date of 1 April. PREDSTIH 7 puts d4 at 25 March.
                DateTime d4 = d3.AddDays(-predstihValue);
                m.TERMIN = bbWDVozidlo_LNG.strVycistDo +
        d3.Date.ToShortDateString();

                // d4 is at midnight but is compared with the current time, so the message turns
                // active from the start of day d4. In the example, it becomes active from 00:00 on
                // 25 March onward.
                if (d4 < DateTime.Now)
                    m.AKTIVNI = bbConvert.bbTrueString;
                else
                    m.AKTIVNI = bbConvert.bbFalseString;
            }
            else // DAT_VYCTENI == NULL
            {
                // Unlike the driver version, this branch leaves TERMIN and LAST_STATE as they
                // were.
                m.IDENTIFIKACE = v.SPZ;
                m.ZPRAVA = bbWDVozidlo_LNG.strVozidloJesteNebyloVycteno;

                // A config never saved through the dialog has no NULL_PLATI, and it reads false
                // here.
                if (p.GetBool("NULL_PLATI", false))
                    m.AKTIVNI = bbConvert.bbTrueString;
                else
                    m.AKTIVNI = bbConvert.bbFalseString;
            }

            // Without Changed set, the message row is not written. This holds for a row that was
            // just inserted too.
            if (m.Changed) cmd.Update(m);
        }
    }
    /// <summary>
    /// Technical inspection end date for a vehicle, passed on to bbWDDate.
    /// </summary>
    public class bbWDVozidloPLAT_STK_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "VOZIDLO";
        }
        /// <summary>
        /// Copies the inspection date, message text, vehicle ID, identification and a TERMIN of
        /// strDo plus that date into info, then returns true.
        /// </summary>
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbVOZIDLO v = obj as bbVOZIDLO;
            if (obj == null) return false;
            info.DATETIME = v.PLAT_STK_DO;
            info.ZPRAVA = bbWDVozidlo_LNG.strKonecPlatnostiSTK;
            info.ID_RADEK = v.ID_VOZIDLA;
            // Shown as "SPZ / VYRCISVIN | ", the same in all vehicle date watchdogs.
            info.IDENTIFIKACE = v.SPZ + " / " + v.VYRCISVIN + " | ";
            info.TERMIN = bbWDVozidlo_LNG.strDo + info.DATETIME.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Technical emission end date for a vehicle, passed on to bbWDDate the same way as
    /// PLAT_STK_DO.
    /// </summary>
    public class bbWDVozidloPLAT_SME_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "VOZIDLO";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbVOZIDLO v = obj as bbVOZIDLO;
            if (obj == null) return false;
            // Only the date field and message text differ from the STK watchdog.
            info.DATETIME = v.PLAT_SME_DO;
            info.ZPRAVA = bbWDVozidlo_LNG.strKonecPlatnostiEmisi;
            info.ID_RADEK = v.ID_VOZIDLA;
            info.IDENTIFIKACE = v.SPZ + " / " + v.VYRCISVIN + " | ";
            info.TERMIN = bbWDVozidlo_LNG.strDo + info.DATETIME.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Tachograph calibration date for a vehicle, passed on to bbWDDate.
    /// </summary>
    public class bbWDVozidloDAT_KALIBRACE : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "VOZIDLO";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbVOZIDLO v = obj as bbVOZIDLO;
            if (obj == null) return false;
            // The date passed on is DAT_KALIBRACE itself, and the text reads as calibration being
            // needed by that date.
            info.DATETIME = v.DAT_KALIBRACE;
            info.ZPRAVA = bbWDVozidlo_LNG.strjeTrebakalibrovatTachograf;
            info.ID_RADEK = v.ID_VOZIDLA;
            info.IDENTIFIKACE = v.SPZ + " / " + v.VYRCISVIN + " | ";
            info.TERMIN = bbWDVozidlo_LNG.strDo + info.DATETIME.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Planned service date for a vehicle, passed on to bbWDDate.
    /// </summary>
    public class bbWDVozidloSERVIS : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "VOZIDLO";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbVOZIDLO v = obj as bbVOZIDLO;
            if (obj == null) return false;
            // This is a date-based service check; bbWDVozidloTacho covers service by mileage.
            info.DATETIME = v.DAT_SERVIS;
            info.ZPRAVA = bbWDVozidlo_LNG.strPlanovanyServisVozidla;
            info.ID_RADEK = v.ID_VOZIDLA;
            info.IDENTIFIKACE = v.SPZ + " / " + v.VYRCISVIN + " | ";
            info.TERMIN = bbWDVozidlo_LNG.strDo + info.DATETIME.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Service by mileage: STAV_TACHO is compared with TACHO_SERVIS. A zero in either one removes
    /// the message in bbWDNumber.
    /// </summary>
    public class bbWDVozidloTacho : bbWDNumber
    {
        public override string GetTABLENAME()
        {
            return "VOZIDLO";
        }
        /// <summary>
        /// Passes the current odometer reading as the actual value and the service reading as the
        /// alert value, along with the text, vehicle ID and identification.
        /// </summary>
        public override bool FillObjectInfo(object obj, bbDWNumberObjectInfo info)
        {
            bbVOZIDLO v = obj as bbVOZIDLO;
            if (obj == null) return false;
            info.ACTUAL_VALUE = v.STAV_TACHO;
            info.ALERT_VALUE = v.TACHO_SERVIS;
            info.ZPRAVA = bbWDVozidlo_LNG.strServisPriStavuTachometru;
            info.ID_RADEK = v.ID_VOZIDLA;
            info.IDENTIFIKACE = v.SPZ + " / " + v.VYRCISVIN + " | ";
            // Distance left until service. Example: 148500 against 150000 gives "1500 km". Past
            // the service mark the number turns negative.
            info.TERMIN = bbWDVozidlo_LNG.strDo
                + (info.ALERT_VALUE - info.ACTUAL_VALUE).ToString()
                +" km";
            return true;
        }
    }
}
