/*
 * Handles the shared button actions of FastII controls. The ID string, compared against Txts
 * constants, selects which picker dialog to open. The picked record is written back into the
 * sending control through SetControlValue as a value, a display text and the record object itself.
 * Pickers are opened without a parent form. If Sender is not a ctrlFastIIControl, the dialog still
 * appears but its result is dropped.
 */
using System;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.FastII;
using lornerex.Welmerio.UI;
using System.ComponentModel;

namespace lornerex.Welmerio.WELMERIO
{
    public static class FRM_FastII
    {
        /// <summary>
        /// Params is never read; info is handed to every dialog that is opened.
        /// </summary>
        public static void CommonAction(bbDBAppInfo info, object Sender, string ID, object Params)
        {
            // Example: an ID equal to Txts.Button_New gives the control a new GUID string with
            // null text and null object, opens no dialog, and the return skips every later
            // comparison.
            if (ID == Txts.Button_New)
            {
                if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                {
                    (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(Guid.NewGuid().ToString(), null, null);
                }
                return;
            }

            // Norma fills the control with Name as the value and Description as the text.
            if (ID == Txts.Button_Norma)
            {
                var Norm = FRM.GetNorma(info, null);
                if (Norm != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(Norm.Name, Norm.Description, Norm);
                    }
            }

            // Unlike the other branches, this one builds the state picker directly instead of
            // calling FRM.GetStat and shows it without an owner; on OK the control gets KOD as the
            // value and ZKRATKA as the text.
            if (ID == Txts.Button_Stat)
            {
                using (var f = new lornerex.Welmerio.WELMERIO.FastII.frmFastIIStaty(info))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                        if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                        {
                            (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(f.Stat.KOD, f.Stat.ZKRATKA, f.Stat);
                        }
                }
            }

            // Driver picker in select mode with no preset ID; the value is ID_RIDICI and the text
            // is STR_RIDIC.
            if (ID == Txts.Button_Ridic)
            {
                var _o = FRM.GetRidic(info, false, 0, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_RIDICI, _o.STR_RIDIC, _o);
                    }
            }

            // Company picker in select mode with ID 0; in non-Large mode both arguments are
            // ignored by FRM.GetFirma.
            if (ID == Txts.Button_Firma)
            {
                var _o = FRM.GetFirma(info, false, 0, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_FIRMY, _o.NAZEV, _o);
                    }
            }

            // Vehicles are shown by SPZ, and ID_VOZIDLA is stored as the value.
            if (ID == Txts.Button_Vehicle)
            {
                var _o = FRM.GetVozidlo(info, false, 0, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_VOZIDLA, _o.SPZ, _o);
                    }
            }

            if (ID == Txts.Button_SkupinaVozidel)
            {
                var _o = FRM.GetSkupina(info, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_SKUPINA, _o.NAZEV, _o);
                    }
            }

            if (ID == Txts.Button_Stredisko)
            {
                var _o = FRM.GetStredisko(info, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_STREDISKA, _o.NAZEV, _o);
                    }
            }

            if (ID == Txts.Button_Destinace)
            {
                var _o = FRM.GetDestinace(info, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_DESTINACE, _o.STR_DESTINACE, _o);
                    }
            }

            // ButtonMenu opens the user picker and stores ID_UZIVATEL with STR_UZIVATEL.
            if (ID == Txts.ButtonMenu)
            {
                var _o = FRM.GetUzivatel(info, null);
                if (_o != null)
                    if (Sender is lornerex.Libs.FastII.ctrlFastIIControl)
                    {
                        (Sender as lornerex.Libs.FastII.ctrlFastIIControl).SetControlValue(_o.ID_UZIVATEL, _o.STR_UZIVATEL, _o);
                    }
            }

        }
    }
}
