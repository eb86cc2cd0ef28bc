/*
 * Static helpers for r9XX gather report settings from the user and place user, co-user and footer
 * data into report blocks. Most input helpers open a modal date, combo, numeric or file dialog and
 * write the result only when it returns OK, so a cancel leaves the stored value as it was. Results
 * go either into the in-memory Params of a check, driver, vehicle or user object, or into the
 * static REPParams store, or into the database as a parameter row keyed by record id and code. The
 * database variants raise their ref change flag before anything else, so the caller sees true even
 * after a cancel. On/off options are kept as Enums.ON or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using System.IO;
using lornerex.Welmerio.Forms;
using lornerex.DBII;
namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {
        /// <summary>
        /// Seeds the date dialog with the vehicle's current value for item and writes the chosen
        /// date back under the same key.
        /// </summary>
        public static void XDate(bbKONTROLAVOZIDLA selectcar, string item)
        {
            using (frmReportDate form = new frmReportDate(selectcar.Params.GetDateTime(item)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectcar.Params.SetDateTime(item, form.date);
                }
            }
        }
        /// <summary>
        /// Same as the vehicle version, but passes type to the dialog as an extra constructor
        /// argument and stores the date in the driver's Params.
        /// </summary>
        public static void XDate(bbKONTROLARIDICI selectdriver, string item, string type)
        {
            using (frmReportDate form = new frmReportDate(selectdriver.Params.GetDateTime(item), type))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectdriver.Params.SetDateTime(item, form.date);
                }
            }
        }
        public static void XDate(bbKONTROLAVOZIDLA selectcar, string item, string type)
        {
            using (frmReportDate form = new frmReportDate(selectcar.Params.GetDateTime(item), type))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectcar.Params.SetDateTime(item, form.date);
                }
            }
        }
        /// <summary>
        /// Writes the chosen date straight to the database as a vehicle parameter row, not to
        /// selectcar.Params. The in-memory value only seeds the dialog, so the caller must reload
        /// the vehicle to see the new date.
        /// </summary>
        public static void XDateDB(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, string name, ref bool carchange)
        {
            // Set before the dialog opens, so the flag is true even when the user cancels.
            carchange = true;
            using (frmReportDate form = new frmReportDate(selectcar.Params.GetDateTime(name)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // A row is identified by the vehicle id plus the code in KOD. Only HOD_DATUM
                    // is filled here; what SetParam does with the other value columns is decided
                    // inside SetParam.
                    bbKONTROLAVOZIDLA_PAR par = new bbKONTROLAVOZIDLA_PAR();
                    par.ID_KONTROLAVOZIDLA = selectcar.ID_KONTROLAVOZIDLA;
                    par.KOD = name;
                    par.HOD_DATUM = form.date;
                    using (bbDBCommander commander = info.Database.CreateCommander())
                    {
                        bbKONTROLAVOZIDLA_PAR.SetParam(commander, par);
                    }
                }
            }
        }
        /// <summary>
        /// Clears a stored date without a dialog. It writes DateTime.MinValue as the date for the
        /// code, and that value is the marker for "no date".
        /// </summary>
        public static void XDateDBDelete(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, string name, ref bool carchange)
        {
            carchange = true;
            bbKONTROLAVOZIDLA_PAR par = new bbKONTROLAVOZIDLA_PAR();
            par.ID_KONTROLAVOZIDLA = selectcar.ID_KONTROLAVOZIDLA;
            par.KOD = name;
            par.HOD_DATUM = DateTime.MinValue;
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLAVOZIDLA_PAR.SetParam(commander, par);
            }
        }
        /// <summary>
        /// The combo dialog gets only the key name, so the list of choices comes from
        /// frmReportCombo itself. The chosen text is stored under the same key.
        /// </summary>
        public static void XCombo(bbKONTROLA kontrola, string universalname)
        {
            using (frmReportCombo form = new frmReportCombo(universalname))
            {
                // ShowDialog throws on a form that is already visible, so Visible is cleared
                // before it is called.
                form.Visible = false;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    kontrola.Params.SetString(universalname, form.ITEM);
                }
            }
        }
        public static void XCombo(bbKONTROLARIDICI selectdriver, string universalname)
        {
            using (frmReportCombo form = new frmReportCombo(universalname))
            {
                form.Visible = false;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectdriver.Params.SetString(universalname, form.ITEM);
                }
            }
        }
        public static void XCombo(bbKONTROLAVOZIDLA selectcar, string universalname)
        {
            using (frmReportCombo form = new frmReportCombo(universalname))
            {
                form.Visible = false;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectcar.Params.SetString(universalname, form.ITEM);
                }
            }
        }
        /// <summary>
        /// Database variant for vehicles: the chosen text goes into HOD_ZNAKY of the vehicle
        /// parameter row for universalname. Unlike the in-memory variants, it does not hide the
        /// form before ShowDialog.
        /// </summary>
        public static void XComboDB(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, string universalname, ref bool selecttrailerchange)
        {
            selecttrailerchange = true;
            using (frmReportCombo form = new frmReportCombo(universalname))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    using (bbDBCommander commander = info.Database.CreateCommander())
                    {
                        bbKONTROLAVOZIDLA_PAR par = new bbKONTROLAVOZIDLA_PAR();
                        par.ID_KONTROLAVOZIDLA = selectcar.ID_KONTROLAVOZIDLA;
                        par.KOD = universalname;
                        par.HOD_ZNAKY = form.ITEM;
                        bbKONTROLAVOZIDLA_PAR.SetParam(commander, par);
                    }
                }
            }
        }
        /// <summary>
        /// Same as the vehicle database variant, but writes a user parameter row keyed by the user
        /// id.
        /// </summary>
        public static void XComboDB(bbDBAppInfo info, bbKONTROLAUZIVATEL user, string universalname, ref bool selectuserchange)
        {
            selectuserchange = true;
            using (frmReportCombo form = new frmReportCombo(universalname))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    using (bbDBCommander commander = info.Database.CreateCommander())
                    {
                        bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
                        par.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
                        par.KOD = universalname;
                        par.HOD_ZNAKY = form.ITEM;
                        bbKONTROLAUZIVATEL_PAR.SetParam(commander, par);
                    }
                }
            }
        }
        /// <summary>
        /// Shows a caller-supplied list of choices. If the user picks the entry equal to
        /// Enums.PRAZDNYVESTI, an empty string is stored instead, so that entry means "no value".
        /// </summary>
        public static void XCombo(bbKONTROLARIDICI selectdriver, string name, List<string> items)
        {
            using (frmReportCombo form = new frmReportCombo(name, items.ToArray()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.ITEM != Enums.PRAZDNYVESTI)
                    {
                        selectdriver.Params.SetString(name, form.ITEM);
                    }
                    else
                    {
                        selectdriver.Params.SetString(name, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// This overload detects the empty choice by its index (form.NUM against
        /// Enums.PRAZDNYVESTInumber), not by its text as the sibling overloads do. The result is
        /// the same only if that index points at the empty entry in items.
        /// </summary>
        public static void XCombo(bbKONTROLA kontrola, string name, List<string> items)
        {
            using (frmReportCombo form = new frmReportCombo(name, items.ToArray()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.NUM !=Enums.PRAZDNYVESTInumber)
                    {
                        kontrola.Params.SetString(name, form.ITEM);
                    }
                    else
                    {
                        kontrola.Params.SetString(name, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Stores into the static REPParams store, not into a check object. The empty entry is
        /// mapped to an empty string as in the other list overloads.
        /// </summary>
        public static void XCombo(bbDBAppInfo info, string name, List<string> items)
        {
            using (frmReportCombo form = new frmReportCombo(name, items.ToArray()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.ITEM != Enums.PRAZDNYVESTI)
                    {
                        REPParams.SetParam(name, form.ITEM);
                    }
                    else
                    {
                        REPParams.SetParam(name, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// The params overload lets callers pass choices inline, for example XCombo(k, name, a, b,
        /// c).
        /// </summary>
        public static void XCombo(bbKONTROLA kontrola, string name, params string[] items)
        {
            using (frmReportCombo form = new frmReportCombo(name, items))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.ITEM != Enums.PRAZDNYVESTI)
                    {
                        kontrola.Params.SetString(name, form.ITEM);
                    }
                    else
                    {
                        kontrola.Params.SetString(name, string.Empty);
                    }
                }
            }
        }
        public static void XCombo(bbKONTROLARIDICI selectdriver, string name, params string[] items)
        {
            using (frmReportCombo form = new frmReportCombo(name, items))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.ITEM != Enums.PRAZDNYVESTI)
                    {
                        selectdriver.Params.SetString(name, form.ITEM);
                    }
                    else
                    {
                        selectdriver.Params.SetString(name, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// A yes/no choice decided by index. When form.NUM equals Enums.ENABLEDnumber, Enums.ON is
        /// stored under reportid followed by REPLNG.strUsePresentSettings; any other choice stores
        /// an empty string. Each report therefore has its own key.
        /// </summary>
        public static void XComboUTC(bbDBAppInfo info, string reportid)
        {
            using (frmReportCombo form = new frmReportCombo(REPLNG.strHodnotystandartnizony))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.NUM == Enums.ENABLEDnumber)
                    {
                        REPParams.SetParam(reportid + REPLNG.strUsePresentSettings, Enums.ON);
                    }
                    else
                    {
                        REPParams.SetParam(reportid + REPLNG.strUsePresentSettings, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Driver-level copy of the same choice, stored in the driver's Params under the same
        /// composed key.
        /// </summary>
        public static void XComboUTC(bbKONTROLARIDICI selectdriver, string reportid)
        {
            using (frmReportCombo form = new frmReportCombo(REPLNG.strHodnotystandartnizony))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.NUM == Enums.ENABLEDnumber)
                    {
                        selectdriver.Params.SetString(reportid + REPLNG.strUsePresentSettings, Enums.ON);
                    }
                    else
                    {
                        selectdriver.Params.SetString(reportid + REPLNG.strUsePresentSettings, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Vehicle-level copy of the same choice.
        /// </summary>
        public static void XComboUTC(bbKONTROLAVOZIDLA selectcar, string reportid)
        {
            using (frmReportCombo form = new frmReportCombo(REPLNG.strHodnotystandartnizony))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.NUM == Enums.ENABLEDnumber)
                    {
                        selectcar.Params.SetString(reportid + REPLNG.strUsePresentSettings, Enums.ON);
                    }
                    else
                    {
                        selectcar.Params.SetString(reportid + REPLNG.strUsePresentSettings, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the selected currency text directly to the check's MENA property, not to Params.
        /// </summary>
        public static void XComboCurrency(bbKONTROLA kontrola)
        {
            using (frmReportCombo form = new frmReportCombo(REPLNG.Mena))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    kontrola.MENA = form.ITEM;
                }
            }
        }
        /// <summary>
        /// Opens the numeric dialog with the current value, the number 1.0 and the key name. The
        /// value read back from form.TIMESPAN is stored as a double under item.
        /// </summary>
        public static void XNumeric(bbKONTROLARIDICI selectdriver, string item)
        {
            using (frmReportNumeric form = new frmReportNumeric(selectdriver.Params.GetDouble(item), (double)1.0, item))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectdriver.Params.SetDouble(item, form.TIMESPAN);
                }
            }
        }
        /// <summary>
        /// Any exception, including one thrown while reading the current value or while the dialog
        /// runs, is caught and dropped. In that case the stored value stays unchanged.
        /// </summary>
        public static void XNumeric(bbKONTROLAVOZIDLA selectcar, string item)
        {
            try
            {
                using (frmReportNumeric form = new frmReportNumeric(selectcar.Params.GetDouble(item), (double)1.0, item))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        selectcar.Params.SetDouble(item, form.TIMESPAN);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Database variant: the number goes into HOD_CISLO of the vehicle parameter row. The flag
        /// is raised before the dialog, as in the other database helpers.
        /// </summary>
        public static void XNumericDB(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, string item, ref bool carchange)
        {
            carchange = true;
            using (frmReportNumeric form = new frmReportNumeric(selectcar.Params.GetDouble(item), (double)1.0, item))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    using (bbDBCommander commander = info.Database.CreateCommander())
                    {
                        bbKONTROLAVOZIDLA_PAR par = new bbKONTROLAVOZIDLA_PAR();
                        par.ID_KONTROLAVOZIDLA = selectcar.ID_KONTROLAVOZIDLA;
                        par.KOD = item;
                        par.HOD_CISLO = form.TIMESPAN;
                        bbKONTROLAVOZIDLA_PAR.SetParam(commander, par);
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick an image file and stores it as a user parameter row: the file path
        /// goes in HOD_ZNAKY and the image, re-encoded as PNG, goes in HOD_BLOB. Both flags are set
        /// first, so they are true even on cancel or rejection.
        /// </summary>
        public static void XFileDB(bbDBAppInfo info, bbKONTROLAUZIVATEL user, string name, ref Image logo, ref bool userchange, ref bool imagechange)
        {
            userchange = true;
            imagechange = true;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = REPLNG.FileLogoMaska;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    using (MemoryStream stream = new MemoryStream())
                    using (Image logon = Image.FromFile(ofd.FileName))
                    {
                        FileInfo fileInfo = new FileInfo(ofd.FileName);
                        // Files larger than 30 * 1024 = 30720 bytes are rejected with a message
                        // and nothing is stored; for example, a 40000-byte file is refused.
                        // Returning here disposes both the stream and the image through the using
                        // blocks. The file has already been decoded by Image.FromFile at this
                        // point.
                        if (fileInfo.Length > 30 * 1024)
                        {
                            TG_MESSAGE.Show(r100DokladLNG.informace, REPLNG.strSouborjeprilisvelky, r100DokladLNG.OK, null);
                            return;
                        }
                        if (logon != null)
                        {
                            // The image is re-encoded as PNG whatever format the source file had,
                            // so the stored blob is always PNG data.
                            logon.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        using (bbDBCommander commander = info.Database.CreateCommander())
                        {
                            bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
                            par.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
                            par.KOD = name;
                            par.HOD_ZNAKY = ofd.FileName;
                            par.HOD_BLOB = stream.ToArray();
                            bbKONTROLAUZIVATEL_PAR.SetParam(commander, par);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes the stored logo by writing the same code with an empty path and a null blob.
        /// </summary>
        public static void XFileDel(bbDBAppInfo info, bbKONTROLAUZIVATEL user, string name, ref bool userchange, ref bool imagechange)
        {
            userchange = true;
            imagechange = true;
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
                par.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
                par.KOD = name;
                par.HOD_ZNAKY = string.Empty;
                par.HOD_BLOB = null;
                bbKONTROLAUZIVATEL_PAR.SetParam(commander, par);
            }
        }
        /// <summary>
        /// Loads the image from the file path stored under name in the user's Params. Any failure,
        /// such as an empty path or a missing or unreadable file, returns null.
        /// </summary>
        public static Image GetImage(bbKONTROLAUZIVATEL user, string name)
        {
            try
            {
                return Image.FromFile(user.Params.GetString(name));
            }
            catch 
            { 
                return null; 
            }
        }
        /// <summary>
        /// Resets the caller's imagechange flag to false first. It then returns the blob image, or
        /// null if reading or decoding throws.
        /// </summary>
        public static Image GetImageBlob(bbKONTROLAUZIVATEL user, string kod, ref bool imagechange)
        {
            imagechange = false;
            try
            {
                return user.Params.GetBlobImage(kod);
            }
            catch 
            { 
                return null; 
            }
        }
        /// <summary>
        /// Does nothing when a parameter named Enums.AUTOSELECTEDPREFIXKOD plus name is non-empty
        /// for the driver. Otherwise it calls rXXX.XCheck with the norm name of actualresult put in
        /// front of name. Any exception is caught and dropped, for example one raised when
        /// actualresult or its Norma is null.
        /// </summary>
        public static void XCheckErr(AetrResult actualresult, bbKONTROLARIDICI selectdriver, string name)
        {
            try
            {
                if (selectdriver.Params.GetString(Enums.AUTOSELECTEDPREFIXKOD + name) != string.Empty)
                {
                    return;
                }
                rXXX.XCheck(selectdriver, actualresult.Norma.Name + name);
            }
            catch 
            { 
            }
        }
        /// <summary>
        /// Same auto-selected guard as above, but name is passed to rXXX.XCheck unchanged and
        /// exceptions are not caught.
        /// </summary>
        public static void XCheckErr(bbKONTROLARIDICI selectdriver, string name)
        {
            if (selectdriver.Params.GetString(Enums.AUTOSELECTEDPREFIXKOD + name) != string.Empty)
            {
                return;
            }
            rXXX.XCheck(selectdriver, name);
        }
        /// <summary>
        /// Toggles name between Enums.ON and empty. Only when it is switched on is othername
        /// cleared, which keeps the two options from being on together.
        /// </summary>
        public static void XCheckOtherClear(bbKONTROLARIDICI selectdriver, string name, string othername)
        {
            if (selectdriver.Params.GetString(name) == Enums.ON)
            {
                selectdriver.Params.SetString(name, string.Empty);
            }
            else
            {
                selectdriver.Params.SetString(name, Enums.ON);
                selectdriver.Params.SetString(othername, string.Empty);
            }
        }
        /// <summary>
        /// Same as the two-key driver toggle, but every key in othername is cleared when name is
        /// switched on; when name is switched off, the others are left alone.
        /// </summary>
        public static void XCheckOtherClear(bbKONTROLARIDICI selectdriver, string name, params string[] othername)
        {
            if (selectdriver.Params.GetString(name) == Enums.ON)
            {
                selectdriver.Params.SetString(name, string.Empty);
            }
            else
            {
                selectdriver.Params.SetString(name, Enums.ON);
                foreach (string v in othername)
                {
                    selectdriver.Params.SetString(v, string.Empty);
                }
            }
        }
        /// <summary>
        /// Unlike the driver versions, the keys in othername are cleared in both directions of the
        /// toggle, after name has been updated.
        /// </summary>
        public static void XCheckOtherClear(bbKONTROLA kontrola, string name, params string[] othername)
        {
            if (kontrola.Params.GetString(name) == Enums.ON)
            {
                kontrola.Params.SetString(name, string.Empty);
            }
            else
            {
                kontrola.Params.SetString(name, Enums.ON);
            }
            foreach (string v in othername)
            {
                kontrola.Params.SetString(v, string.Empty);
            }
        }
        /// <summary>
        /// As with the check version, othername is cleared whether name is switched on or off.
        /// </summary>
        public static void XCheckOtherClear(bbKONTROLAVOZIDLA selectcar, string name, string othername)
        {
            if (selectcar.Params.GetString(name) == Enums.ON)
            {
                selectcar.Params.SetString(name, string.Empty);
            }
            else
            {
                selectcar.Params.SetString(name, Enums.ON);
            }
            selectcar.Params.SetString(othername, string.Empty);
        }
        /// <summary>
        /// Vehicle version with several keys: name toggles, and every key in othername is cleared
        /// in both cases.
        /// </summary>
        public static void XCheckOtherClear(bbKONTROLAVOZIDLA selectcar, string name, params string[] othername)
        {
            if (selectcar.Params.GetString(name) == Enums.ON)
            {
                selectcar.Params.SetString(name, string.Empty);
            }
            else
            {
                selectcar.Params.SetString(name, Enums.ON);
            }
            foreach (string v in othername)
            {
                selectcar.Params.SetString(v, string.Empty);
            }
        }
        /// <summary>
        /// Stores value directly without a dialog, for choices already made elsewhere.
        /// </summary>
        public static void XLang(bbKONTROLARIDICI selectdriver, string name, string value)
        {
            selectdriver.Params.SetString(name, value);
        }
        /// <summary>
        /// Writes to the static REPParams store; the info argument is not read.
        /// </summary>
        public static void XLang(bbDBAppInfo info, string name, string value)
        {
            REPParams.SetParam(name, value);
        }
        /// <summary>
        /// Adds the footer block before setting its date item, since the item belongs to that
        /// block. The date is today's long date in the current culture.
        /// </summary>
        public static void FootService(bbReport rep)
        {
            rep.AddBlock(Enums.BLOKFOOT);
            rep.SetValue(Enums.BLOKFOOTDATE, Enums.TEXTITEM, DateTime.Today.ToLongDateString());
        }
        /// <summary>
        /// A non-empty BLOKFOOTSERVICE parameter on the user replaces the user's own display name.
        /// In that case the label is shown on a white background; otherwise it is hidden and
        /// transparent. If anything throws, Enums.ZEROSTR is shown with the label hidden.
        /// </summary>
        public static void UserSet(bbReport rep, bbKONTROLAUZIVATEL user)
        {
            try
            {
                if (user.Params.GetString(Enums.BLOKFOOTSERVICE) == string.Empty)
                {
                    rep.SetValue(Enums.BLOKUSER, Enums.TEXTITEM, user.STR_KONTROLAKONTROLAUZIVATEL);
                    rep.SetValue(Enums.BLOKUSERLABEL, Enums.VISIBILITYITEM, false);
                    rep.SetValue(Enums.BLOKUSERLABEL, Enums.BACKGROUNDCOLORITEM, Color.Transparent);
                }
                else
                {
                    rep.SetValue(Enums.BLOKUSER, Enums.TEXTITEM, user.Params.GetString(Enums.BLOKFOOTSERVICE));
                    rep.SetValue(Enums.BLOKUSERLABEL, Enums.VISIBILITYITEM, true);
                    rep.SetValue(Enums.BLOKUSERLABEL, Enums.BACKGROUNDCOLORITEM, Color.White);
                }
            }
            catch
            {
                rep.SetValue(Enums.BLOKUSER, Enums.TEXTITEM, Enums.ZEROSTR);
                rep.SetValue(Enums.BLOKUSERLABEL, Enums.VISIBILITYITEM, false);
                rep.SetValue(Enums.BLOKUSERLABEL, Enums.BACKGROUNDCOLORITEM, Color.Transparent);
            }
        }
        /// <summary>
        /// Three cases. With no service text, the user's own OSOBNICISLO is placed but both the
        /// value and its label are hidden. With service text but an empty BLOKUSERPERSNUMBER
        /// parameter, the value is blanked and the label hidden. Otherwise the parameter is shown
        /// with a visible white label. Exceptions are caught and leave the report as it is.
        /// </summary>
        public static void UserPersNumberSet(bbReport rep, bbKONTROLAUZIVATEL user)
        {
            try
            {
                if (user.Params.GetString(Enums.BLOKFOOTSERVICE) == string.Empty)
                {
                    rep.SetValue(Enums.BLOKUSERPERSNUMBER, Enums.TEXTITEM, user.OSOBNICISLO);
                    rep.SetValue(Enums.BLOKUSERPERSNUMBER, Enums.VISIBILITYITEM, false);
                    rep.SetValue(Enums.BLOKUSERPERSNUMBERLABEL, Enums.VISIBILITYITEM, false);
                    rep.SetValue(Enums.BLOKUSERPERSNUMBERLABEL, Enums.BACKGROUNDCOLORITEM, Color.Transparent);

                }
                else if (user.Params.GetString(Enums.BLOKUSERPERSNUMBER) == string.Empty)
                {
                    rep.SetValue(Enums.BLOKUSERPERSNUMBER, Enums.TEXTITEM, string.Empty);
                    rep.SetValue(Enums.BLOKUSERPERSNUMBERLABEL, Enums.VISIBILITYITEM, false);
                    rep.SetValue(Enums.BLOKUSERPERSNUMBERLABEL, Enums.BACKGROUNDCOLORITEM, Color.Transparent);
                }
                else
                {
                    rep.SetValue(Enums.BLOKUSERPERSNUMBER, Enums.TEXTITEM, user.Params.GetString(Enums.BLOKUSERPERSNUMBER));
                    rep.SetValue(Enums.BLOKUSERPERSNUMBERLABEL, Enums.VISIBILITYITEM, true);
                    rep.SetValue(Enums.BLOKUSERPERSNUMBERLABEL, Enums.BACKGROUNDCOLORITEM, Color.White);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// With a user, it writes the user's position and hands over to UserSet. With no user, the
        /// position is blanked and the check's BLOKFOOTSERVICE text is used instead.
        /// </summary>
        public static void UserSetPosition(bbReport rep, bbKONTROLA kontrola, bbKONTROLAUZIVATEL user)
        {
            if (user != null)
            {
                rep.SetValue(Enums.BLOKUSERPOSITION, Enums.TEXTITEM, user.POZICE);
                UserSet(rep, user);
                return;
            }
            rep.SetValue(Enums.BLOKUSERPOSITION, Enums.TEXTITEM, string.Empty);
            rep.SetValue(Enums.BLOKUSER, Enums.TEXTITEM, kontrola.Params.GetString(Enums.BLOKFOOTSERVICE));
            // Reads the text back from the report, so label visibility follows what was actually
            // placed in the block.
            if (rep.GetValue(Enums.BLOKUSER, Enums.TEXTITEM) != string.Empty)
            {
                rep.SetValue(Enums.BLOKUSERLABEL, Enums.VISIBILITYITEM, true);
                rep.SetValue(Enums.BLOKUSERLABEL, Enums.BACKGROUNDCOLORITEM, Color.White);
                return;
            }
            rep.SetValue(Enums.BLOKUSERLABEL, Enums.VISIBILITYITEM, false);
            rep.SetValue(Enums.BLOKUSERLABEL, Enums.BACKGROUNDCOLORITEM, Color.Transparent);
        }
        /// <summary>
        /// Clears a user parameter row completely by resetting its text, blob and date to empty,
        /// null and DateTime.MinValue.
        /// </summary>
        public static void ItemDeleteDB(bbDBAppInfo info, bbKONTROLAUZIVATEL user, string item, ref bool userchange)
        {
            userchange = true;
            using (bbDBCommander commander = info.Database.CreateCommander())
            {
                bbKONTROLAUZIVATEL_PAR par = new bbKONTROLAUZIVATEL_PAR();
                par.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
                par.KOD = item;
                par.HOD_ZNAKY = string.Empty;
                par.HOD_BLOB = null;
                par.HOD_DATUM = DateTime.MinValue;
                bbKONTROLAUZIVATEL_PAR.SetParam(commander, par);
            }
        }
        /// <summary>
        /// Joins the users' display names, adding Enums.COMMA after each one, including the last.
        /// When the result is longer than three characters, one character at index Length - 2 is
        /// removed. An empty array gives an empty string.
        /// </summary>
        public static string GetSTRCoUsers(bbKONTROLAUZIVATEL[] users)
        {
            if (users.Length > 0)
            {
                StringBuilder strb = new StringBuilder();
                foreach (bbKONTROLAUZIVATEL user in users)
                {
                    strb.Append(user.STR_KONTROLAKONTROLAUZIVATEL + Enums.COMMA);
                }
                if (strb.Length > 3)
                {
                    strb.Remove(strb.Length - 2, 1);
                }
                return strb.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// A non-empty USEROTHER text on the check replaces the generated co-user list and shows
        /// the BLOKPODEPSANCHECKUSERS block on white. Otherwise the block is hidden and item gets
        /// the joined co-user names, or empty when there are none.
        /// </summary>
        public static void CoUsersSet(bbReport rep, bbKONTROLA check, bbKONTROLAUZIVATEL[] cousers, string item)
        {
            if (check.Params.GetString(Enums.USEROTHER) == string.Empty)
            {
                if (cousers.Length > 0)
                {
                    rep.SetValue(item, Enums.TEXTITEM, GetSTRCoUsers(cousers));
                }
                else
                {
                    rep.SetValue(item, Enums.TEXTITEM, string.Empty);
                }
                rep.SetValue(Enums.BLOKPODEPSANCHECKUSERS, Enums.VISIBILITYITEM, false);
                rep.SetValue(Enums.BLOKPODEPSANCHECKUSERS, Enums.BACKGROUNDCOLORITEM, Color.Transparent);
            }
            else
            {
                rep.SetValue(item, Enums.TEXTITEM, check.Params.GetString(Enums.USEROTHER));
                rep.SetValue(Enums.BLOKPODEPSANCHECKUSERS, Enums.VISIBILITYITEM, true);
                rep.SetValue(Enums.BLOKPODEPSANCHECKUSERS, Enums.BACKGROUNDCOLORITEM, Color.White);
            }
        }
        /// <summary>
        /// Clears the override text and hides the block. After this, CoUsersSet falls back to the
        /// generated co-user list.
        /// </summary>
        public static void CoUsersClear(bbReport rep, bbKONTROLA check)
        {
            check.Params.SetString(Enums.USEROTHER, string.Empty);
            rep.SetValue(Enums.BLOKPODEPSANCHECKUSERS, Enums.VISIBILITYITEM, false);
            rep.SetValue(Enums.BLOKPODEPSANCHECKUSERS, Enums.BACKGROUNDCOLORITEM, Color.Transparent);
        }
        /// <summary>
        /// When the check has a NOPRESENT value, the text becomes the CONSTPARAMBEGINNOPRESENTINFO
        /// value, a space, the NOPRESENT value, Enums.SEPARATOR and then the param value. Otherwise
        /// it is just the param value. All values are read through GetParamOld.
        /// </summary>
        public static void UpdateNoPresentToCheck(bbReport rep, bbKONTROLA kontrola, string item, string param)
        {
            string nopresent = kontrola.GetParamOld(Enums.NOPRESENT);
            if (nopresent != string.Empty)
            {
                rep.SetValue(item, Enums.TEXTITEM, kontrola.GetParamOld(Enums.CONSTPARAMBEGINNOPRESENTINFO) + Enums.SPACE + nopresent + Enums.SEPARATOR + kontrola.GetParamOld(param));
            }
            else
            {
                rep.SetValue(item, Enums.TEXTITEM, kontrola.GetParamOld(param));
            }
        }
        /// <summary>
        /// Returns true for an empty string or for text that Convert.ToUInt32 accepts as a value
        /// from 0 to 4294967295. For example, "12" gives true, while "-1" or "abc" shows a warning
        /// that includes the text and gives false.
        /// </summary>
        public static bool IsNumber(string text)
        {
            if (text != string.Empty)
            {
                try
                {
                    uint zisla = Convert.ToUInt32(text);
                    return true;
                }
                catch
                {
                    TG_MESSAGE.Show(REPLNG.Varovani, REPLNG.strtextnelzeprevestnacastku + Enums.SPACE + text, Enums.OK, null);
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        public static string GetStrSum(uint sum)
        {
            string result = string.Empty;
            uint count = 0;
            for (
                int index = 0;
                index > 9;
                index++)
            {
                count++;
                if (sum / 10 < 0)
                {
                    break;
                }
            }
            return result;
        }
        private static string GetEmptyText(int value) {
            return string.Empty;
        }
    }
}
