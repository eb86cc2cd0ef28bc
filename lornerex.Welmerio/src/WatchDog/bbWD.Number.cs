/*
 * Base for watchdogs that raise a message when a number gets close to a limit. A subclass names
 * its table and maps each row object into a bbDWNumberObjectInfo. ProcessObject then keeps one
 * bbWD_MESSAGES row per watchdog type, row and user in step with that info. Configure edits the
 * PREDSTIH margin in the type's config string.
 */
using System;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using System.Data;
using System.Windows.Forms;

namespace lornerex.Welmerio.WatchDog
{
    public abstract class bbWDNumber : bbWD
    {
        public abstract string GetTABLENAME();

        /// <summary>
        /// Subclasses supply the name through GetTABLENAME; bbWDProcess compares it with "RIDIC" or
        /// "VOZIDLO" to decide which objects reach ProcessObject.
        /// </summary>
        public override string TABLENAME
        {
            get
            {
                return GetTABLENAME();
            }
        }

        public override bool Configure(ref string config)
        {
            using (frmWDCFGNumber frm = new frmWDCFGNumber())
            {
                bbWDParams p = new bbWDParams(config);

                frm.ePredstih.Text = p.GetInt("PREDSTIH",100).ToString();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    double i = 100;
                    // If the text does not parse under the invariant culture, the margin stays at
                    // 100 instead of failing the dialog.
                    try
                    {
                        i = Convert.ToDouble(frm.ePredstih.Text
                            , System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                    p.SetDouble("PREDSTIH", i);
                    config = p.SaveToString();
                    return true;
                }

                return false;
            }
        }
        public abstract bool FillObjectInfo(object obj,bbDWNumberObjectInfo info );

        public override void ProcessObject(bbDBCommander cmd, bbWD_TYPE w, object obj)
        {
            bbDWNumberObjectInfo o = new bbDWNumberObjectInfo();
            if (! FillObjectInfo(obj, o)) return ;

            bbWD_MESSAGES m = bbWD_MESSAGES.Load(cmd, w.ID_WD_TYPE, o.ID_RADEK, w.ID_UZIVATEL);
            // A zero actual or alert value means there is nothing to watch, so any existing
            // message is deleted and no new one is created.
            if (o.ACTUAL_VALUE == 0 || o.ALERT_VALUE == 0)
            {
                if (m != null) cmd.Delete(m);
                return;
            }
            else
            {
                if (m == null)
                {
                    m = new bbWD_MESSAGES();
                    m.CLASSNAME = w.CLASSNAME;
                    m.ID_UZIVATEL = w.ID_UZIVATEL;
                    m.ID_WD_TYPE = w.ID_WD_TYPE;
                    m.RADEK_ID = o.ID_RADEK;
                    m.ZNEPLATNENO = bbConvert.bbFalseString;
                    m.AKTIVNI = bbConvert.bbTrueString;
                    m.TERMIN = bbConvert.bbNull;
                    cmd.Insert(m);
                }
            }

            // Cleared after the possible Insert, so the final Update runs only if an assignment
            // below marks the message as changed.
            m.Changed = false;
            bbWDParams p = new bbWDParams(w.CONFIG);
            bbWDParams p2 = new bbWDParams(m.LAST_STATE);
            // A missing stored value reads as NaN, which never equals a double, so the first pass
            // always records the value; any change also resets ZNEPLATNENO.
            if (p2.GetDouble("actual_value", double.NaN) != o.ACTUAL_VALUE)
            {
                m.ZNEPLATNENO = bbConvert.bbFalseString;
                p2.SetDouble("actual_value", o.ACTUAL_VALUE);
                m.LAST_STATE = p2.SaveToString();

            }
            int predstih = p.GetInt("PREDSTIH", 100);
            m.IDENTIFIKACE = o.IDENTIFIKACE;
            m.ZPRAVA = o.ZPRAVA;
            m.TERMIN = o.TERMIN;

            // With ALERT_VALUE 500 and PREDSTIH 100, an actual value of 400 is active and 399 is
            // not.
            if (o.ACTUAL_VALUE >= o.ALERT_VALUE - predstih)
                m.AKTIVNI = bbConvert.bbTrueString;
            else
                m.AKTIVNI = bbConvert.bbFalseString;


            if (m.Changed) cmd.Update(m);

        }
    }
}
