/*
 * Driver watchdogs on the RIDIC table, with messages keyed by ID_RIDICI. bbWDVycteniKarty tracks
 * when each driver's card was last read. It activates a message as the next regular read comes
 * due, or when the card was never read. The bbWDDate subclasses each pass one date field of a
 * driver to bbWDDate through FillObjectInfo. bbWDRidic_LNG supplies their message texts and
 * deadline prefixes.
 */
using System;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using lornerex.App;
using System.Windows.Forms;

namespace lornerex.Welmerio.WatchDog
{
    /// <summary>
    /// Texts for message ZPRAVA and TERMIN values; strDo and strVycistDo are prefixes placed before
    /// a short date.
    /// </summary>
    public static class bbWDRidic_LNG
    {
        public static bbL strDatumObnovyKartyRidice = new bbL("Datum obnovy karty ridice",bbConvert.bbNull);
        public static bbL strDo = new bbL("do", bbConvert.bbNull);
        public static bbL strKartaJesteNebylaVyctena = new bbL("Karta jeste nebyla vyctena",bbConvert.bbNull);
        public static bbL strKonecPlatnostiObcanskehoPrukazu = new bbL("Konec platnosti obcanskeho prukazu",bbConvert.bbNull);
        public static bbL strKonecPlatnostiPasu = new bbL("Konec platnosti pasu",bbConvert.bbNull);
        public static bbL strKonecPlatnostiProfesnihoPrukazu = new bbL("Konec platnosti profesniho prukazu",bbConvert.bbNull);
        public static bbL strKonecPlatnostiRidicskehoPrukazu = new bbL("Konec platnosti ridicskeho prukazu",bbConvert.bbNull);
        public static bbL strKonecPlatnostiPrukazuADR = new bbL("Konec platnosti prukazu ADR",bbConvert.bbNull);
        public static bbL strPravidelneVycteniKarty = new bbL("Pravidelne vycteni karty",bbConvert.bbNull);
        public static bbL strVycistDo = new bbL("Vycist do", bbConvert.bbNull);
    }

    /// <summary>
    /// PERIODA is the number of days between required reads, and PREDSTIH is how many days before
    /// that deadline the message becomes active. NULL_PLATI decides whether a never-read card is
    /// active.
    /// </summary>
    public class bbWDVycteniKarty : bbWD
    {
        public override string TABLENAME
        {
            get
            {
                return "RIDIC";
            }
        }
        public override bool Configure(ref string config)
        {
            using (frmWDCFGVycteniKarty frm = new frmWDCFGVycteniKarty())
            {
                bbWDParams p = new bbWDParams(config);

                // These defaults (28, 7, true) show in the dialog when the config string lacks the
                // key.
                frm.ePerioda.Text = p.GetInt("PERIODA", 28).ToString();
                frm.ePredstih.Text = p.GetInt("PREDSTIH", 7).ToString();
                frm.eNULL.Checked = p.GetBool("NULL_PLATI", true);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    p.SetInt("PERIODA", frm.ePerioda.Text, 28);
                    p.SetInt("PREDSTIH", frm.ePredstih.Text, 7);
                    p.SetBool("NULL_PLATI", frm.eNULL.Checked);
                    config = p.SaveToString();
                    return true;
                }
                return false;

            }
        }

        public override void ProcessObject(bbDBCommander cmd, bbWD_TYPE w, object obj)
        {
            // Objects that are not bbRIDIC are ignored.
            bbRIDIC r = obj as bbRIDIC;
            if (r == null) return;
            bbWD_MESSAGES m = bbWD_MESSAGES.Load(cmd, w.ID_WD_TYPE, r.ID_RIDICI, w.ID_UZIVATEL);
            // The first time a driver is seen, a message is inserted as active with no deadline,
            // before its fields are computed below.
            if (m == null)
            {
                m = new bbWD_MESSAGES();
                m.CLASSNAME = w.CLASSNAME;
                m.ID_UZIVATEL = w.ID_UZIVATEL;
                m.ID_WD_TYPE = w.ID_WD_TYPE;
                m.RADEK_ID = r.ID_RIDICI;
                m.ZNEPLATNENO = bbConvert.bbFalseString;
                m.AKTIVNI = bbConvert.bbTrueString;
                m.TERMIN = bbConvert.bbNull;
                cmd.Insert(m);
            }

            // Cleared after the possible Insert, so the final Update runs only when something
            // below changes the message.
            m.Changed = false;

            bbWDParams p = new bbWDParams(w.CONFIG);
            DateTime d = r.DAT_VYCTENI;
            // A read date on or before 1 Jan 1990 counts as no reading and goes to the else
            // branch.
            if (d.Date > new DateTime(1990,1,1))
            {
                bbWDParams p2 = new bbWDParams(m.LAST_STATE);
                // LAST_STATE remembers the read date; a new reading stores the new date and resets
                // ZNEPLATNENO to false.
                if (p2.GetDate("DAT_VYCTENI",new DateTime(1990,1,1)).Date != r.DAT_VYCTENI.Date)
                {
                    m.ZNEPLATNENO = bbConvert.bbFalseString;
                    p2.SetDate("DAT_VYCTENI", r.DAT_VYCTENI.Date);
                    m.LAST_STATE = p2.SaveToString();

                }
                int periodaValue = p.GetInt("PERIODA", 28);
                int predstihValue = p.GetInt("PREDSTIH", 7);
                m.IDENTIFIKACE = r.STR_RIDIC;
                m.ZPRAVA = bbWDRidic_LNG.strPravidelneVycteniKarty;
                DateTime? d2 = r.DAT_VYCTENI.Date;
                // For a card read on day D with PERIODA 28 and PREDSTIH 7, TERMIN shows D+28 after
                // strVycistDo, and the message becomes active once now passes D+21.
                DateTime d3 = d2.Value.AddDays(periodaValue);
                DateTime d4 = d3.AddDays(-predstihValue);
                m.TERMIN = bbWDRidic_LNG.strVycistDo +
        d3.Date.ToShortDateString();

                if (d4 < DateTime.Now)
                    m.AKTIVNI = bbConvert.bbTrueString;
                else
                    m.AKTIVNI = bbConvert.bbFalseString;
            }
            else // DAT_VYCTENI == NULL
            {
                // Clearing LAST_STATE means a later first reading always differs from the 1990
                // default it is checked against, so that reading resets ZNEPLATNENO.
                m.IDENTIFIKACE = r.STR_RIDIC;
                m.ZPRAVA = bbWDRidic_LNG.strKartaJesteNebylaVyctena;
                m.TERMIN = bbConvert.bbNull;
                m.LAST_STATE = bbConvert.bbNull;

                // If the config has no NULL_PLATI key, this branch leaves the message inactive.
                if (p.GetBool("NULL_PLATI", false))
                    m.AKTIVNI = bbConvert.bbTrueString;
                else
                    m.AKTIVNI = bbConvert.bbFalseString;
            }
            if (m.Changed) cmd.Update(m);
        }
    }
    /// <summary>
    /// Watches the driver card renewal date DAT_OBNOVY; bbWDDate decides how the date becomes an
    /// active message.
    /// </summary>
    public  class bbWDRidicDAT_OBNOVY : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "RIDIC";
        }
        /// <summary>
        /// Fills in the date, message text, row id, driver label and a "do" plus short-date
        /// deadline; returning true passes the info on to bbWDDate.
        /// </summary>
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbRIDIC r = obj as bbRIDIC;
            if (obj == null) return false;
            info.DATETIME = r.DAT_OBNOVY;
            info.ZPRAVA = bbWDRidic_LNG.strDatumObnovyKartyRidice;
            info.ID_RADEK = r.ID_RIDICI;
            info.IDENTIFIKACE = r.STR_RIDIC;
            info.TERMIN =
                bbWDRidic_LNG.strDo +
                r.DAT_OBNOVY.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Same mapping as the class above, for PLAT_ADR_DO with the ADR text.
    /// </summary>
    public class bbWDRidicPLAT_ADR_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "RIDIC";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbRIDIC r = obj as bbRIDIC;
            if (obj == null) return false;
            info.DATETIME = r.PLAT_ADR_DO;
            info.ZPRAVA = bbWDRidic_LNG.strKonecPlatnostiPrukazuADR;
            info.ID_RADEK = r.ID_RIDICI;
            info.IDENTIFIKACE = r.STR_RIDIC;
            info.TERMIN =
                bbWDRidic_LNG.strDo +
                r.PLAT_ADR_DO.ToShortDateString();

            return true;
        }
        public static bbVersionText ver000 = new bbVersionText("1.0.0","Skladam se s tim ze se nepripocitavaji validity ke konci mesice");
    }
    /// <summary>
    /// Same mapping, for PLAT_OP_DO with the identity card text.
    /// </summary>
    public class bbWDRidicPLAT_OP_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "RIDIC";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbRIDIC r = obj as bbRIDIC;
            if (obj == null) return false;
            info.DATETIME = r.PLAT_OP_DO;
            info.ZPRAVA = bbWDRidic_LNG.strKonecPlatnostiObcanskehoPrukazu;
            info.ID_RADEK = r.ID_RIDICI;
            info.IDENTIFIKACE = r.STR_RIDIC;
            info.TERMIN =
                bbWDRidic_LNG.strDo +
                r.PLAT_OP_DO.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Same mapping, for PLAT_RP_DO with the driving licence text.
    /// </summary>
    public class bbWDRidicPLAT_RP_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "RIDIC";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbRIDIC r = obj as bbRIDIC;
            if (obj == null) return false;
            info.DATETIME = r.PLAT_RP_DO;
            info.ZPRAVA = bbWDRidic_LNG.strKonecPlatnostiRidicskehoPrukazu;
            info.ID_RADEK = r.ID_RIDICI;
            info.IDENTIFIKACE = r.STR_RIDIC;
            info.TERMIN =
                bbWDRidic_LNG.strDo +
                r.PLAT_RP_DO.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Same mapping, for PLAT_PASU_DO with the passport text.
    /// </summary>
    public class bbWDRidicPLAT_PASU_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "RIDIC";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbRIDIC r = obj as bbRIDIC;
            if (obj == null) return false;
            info.DATETIME = r.PLAT_PASU_DO;
            info.ZPRAVA = bbWDRidic_LNG.strKonecPlatnostiPasu;
            info.ID_RADEK = r.ID_RIDICI;
            info.IDENTIFIKACE = r.STR_RIDIC;
            info.TERMIN =
                bbWDRidic_LNG.strDo +
                r.PLAT_PASU_DO.ToShortDateString();

            return true;
        }
    }
    /// <summary>
    /// Same mapping, for PLAT_PP_DO with the professional licence text.
    /// </summary>
    public class bbWDRidicPLAT_PP_DO : bbWDDate
    {
        public override string GetTABLENAME()
        {
            return "RIDIC";
        }
        public override bool FillObjectInfo(object obj, bbDWDateObjectInfo info)
        {
            bbRIDIC r = obj as bbRIDIC;
            if (obj == null) return false;
            info.DATETIME = r.PLAT_PP_DO;
            info.ZPRAVA = bbWDRidic_LNG.strKonecPlatnostiProfesnihoPrukazu;
            info.ID_RADEK = r.ID_RIDICI;
            info.IDENTIFIKACE = r.STR_RIDIC;
            info.TERMIN =
                bbWDRidic_LNG.strDo +
                r.PLAT_PP_DO.ToShortDateString();

            return true;
        }
    }
}
