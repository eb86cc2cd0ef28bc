/*
 * Static helpers for the r9XX report that load the objects of one check before the report runs and
 * keep them in sync. They load the check user, driver, co-driver, car and trailer, and write
 * incoming check parameters into their Params with type conversion. Parameters that cannot be
 * stored are recorded as notes on the check, and some values can be edited through small dialogs.
 * Objects reach each other through IDs: car to driver via ID_KRIDIC, driver to co-driver via
 * ID_KSPOLUJEZDEC, driver to car via ID_KVOZIDLO, and driver or car to trailer via ID_KPRIVES.
 * Load* methods use the caller's commander, while Update* and XCheckDB open their own commander
 * and dispose it when the using block ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {
        //NACITANIE OBJEKTOV (HLAVNA KONTROLA, VODIC, UZIVATEL, VOZIDLO) pred spustenim reportu

        public static void UpdateVOZIDLO(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, ref bbVOZIDLO car, ref bool carchange)
        {
            // Replaces car with the vehicle master record named by the selected car's ID_VOZIDLA.
            // The change flag is reset to false even though car is replaced.
            carchange = false;

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                car = bbVOZIDLO.LoadByID(cmd, selectcar.ID_VOZIDLA);
            }
        }
        public static void UpdateFirm(bbDBAppInfo info, ref bbFIRMA firm, long id)
        {
            // The firm reference is overwritten with whatever LoadByID returns for id.
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                firm = bbFIRMA.LoadByID(cmd, id);
            }
        }
        public static bbKONTROLAUZIVATEL LoadUser(bbDBCommander cmd, bbKONTROLA kontrola)
        {
            bbKONTROLAUZIVATEL user = new bbKONTROLAUZIVATEL();
            // The entry is looked up by both the check ID and the user ID. Params are loaded only
            // when a row is found, and a null result is returned unchanged.
            user = bbKONTROLAUZIVATEL.LoadByKontrolaUzivatel(cmd, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
            if (user != null)
            {
                user.ParamsLoad(cmd);
            }
            return user;
        }
        public static bbKONTROLARIDICI LoadCoDriver(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, ref long id_codriver)
        {
            bbKONTROLARIDICI selectcodriver = new bbKONTROLARIDICI();
            // A zero ID_KSPOLUJEZDEC means no co-driver, so the method returns null and sets the
            // id to 0. Otherwise the record and its params are loaded and the id is read from the
            // loaded record. There is no null check before ParamsLoad, so a non-zero ID must name
            // an existing row.
            if (selectdriver.ID_KSPOLUJEZDEC != 0)
            {
                selectcodriver = bbKONTROLARIDICI.LoadByID(cmd, selectdriver.ID_KSPOLUJEZDEC);
                selectcodriver.ParamsLoad(cmd);
                id_codriver = selectcodriver.ID_KONTROLARIDICI;
            }
            else
            {
                selectcodriver = null;
                id_codriver = 0;
            }
            return selectcodriver;
        }
        public static bbKONTROLARIDICI LoadDriver(bbDBCommander cmd, bbKONTROLAVOZIDLA selectcar, ref long id_driver)
        {
            bbKONTROLARIDICI selectdriver = new bbKONTROLARIDICI();
            // Same pattern as LoadCoDriver, following the selected car's ID_KRIDIC to its driver
            // entry.
            if (selectcar.ID_KRIDIC != 0)
            {
                selectdriver = bbKONTROLARIDICI.LoadByID(cmd, selectcar.ID_KRIDIC);
                selectdriver.ParamsLoad(cmd);
                id_driver = selectdriver.ID_KONTROLARIDICI;
            }
            else
            {
                selectdriver = null;
                id_driver = 0;
            }
            return selectdriver;
        }
        public static bbKONTROLAVOZIDLA LoadCar(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, ref long id_car)
        {
            bbKONTROLAVOZIDLA selectcar = new bbKONTROLAVOZIDLA();
            // The returned id is copied from the driver's ID_KVOZIDLO, not read from the loaded
            // record. When the row exists the two are the same value.
            if (selectdriver.ID_KVOZIDLO != 0)
            {
                selectcar = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KVOZIDLO);
                selectcar.ParamsLoad(cmd);
                id_car = selectdriver.ID_KVOZIDLO;
            }
            else
            {
                selectcar = null;
                id_car = 0;
            }
            return selectcar;
        }
        public static bbKONTROLAVOZIDLA LoadTrailer(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, ref long id_trailer)
        {
            bbKONTROLAVOZIDLA selecttrailer = new bbKONTROLAVOZIDLA();
            // Trailer linked to the driver through ID_KPRIVES; zero gives null and id 0.
            if (selectdriver.ID_KPRIVES != 0)
            {
                selecttrailer = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KPRIVES);
                selecttrailer.ParamsLoad(cmd);
                id_trailer = selectdriver.ID_KPRIVES;
            }
            else
            {
                selecttrailer = null;
                id_trailer = 0;
            }
            return selecttrailer;
        }
        public static bbKONTROLAVOZIDLA LoadTrailer(bbDBCommander cmd, bbKONTROLAVOZIDLA selectcar, ref long id_trailer)
        {
            bbKONTROLAVOZIDLA selecttrailer = new bbKONTROLAVOZIDLA();
            // Overload that follows the car's own ID_KPRIVES instead of the driver's.
            if (selectcar.ID_KPRIVES != 0)
            {
                selecttrailer = bbKONTROLAVOZIDLA.LoadByID(cmd, selectcar.ID_KPRIVES);
                selecttrailer.ParamsLoad(cmd);
                id_trailer = selectcar.ID_KPRIVES;
            }
            else
            {
                selecttrailer = null;
                id_trailer = 0;
            }
            return selecttrailer;
        }
        public static void UpdateCoDriver(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, ref bbKONTROLARIDICI selectcodriver, ref long id_codriver, ref bool codriverchange)
        {
            // Unlike LoadCoDriver there is no zero check here: whatever ID_KSPOLUJEZDEC holds is
            // looked up, and a missing row is tolerated by the ?. call. The id is copied from the
            // driver even when nothing was found, and the flag is set to true.
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                selectcodriver = bbKONTROLARIDICI.LoadByID(cmd, selectdriver.ID_KSPOLUJEZDEC);
                selectcodriver?.ParamsLoad(cmd);
                id_codriver = selectdriver.ID_KSPOLUJEZDEC;
                codriverchange = true;
            }

        }
        public static void UpdateDriver(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, ref bbKONTROLARIDICI selectdriver, ref long id_driver, ref bool driverchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Reloads the driver entry linked to the car and sets the change flag to true.
                selectdriver = bbKONTROLARIDICI.LoadByID(cmd, selectcar.ID_KRIDIC);
                selectdriver?.ParamsLoad(cmd);
                id_driver = selectcar.ID_KRIDIC;
                driverchange = true;
            }
        }
        public static void UpdateDriver(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, ref bbKONTROLARIDICI selectdriver, ref bbRIDIC driver, ref long id_driver, ref bool driverchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Also loads the driver master record through ID_RIDICI. When no driver entry is
                // found, the driver ref keeps its previous value rather than being cleared.
                selectdriver = bbKONTROLARIDICI.LoadByID(cmd, selectcar.ID_KRIDIC);
                selectdriver?.ParamsLoad(cmd);
                if (selectdriver != null)
                {
                    driver = bbRIDIC.LoadByID(cmd, selectdriver.ID_RIDICI);
                }

                id_driver = selectcar.ID_KRIDIC;
                driverchange = true;
            }
        }
        public static void UpdateCar(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, ref bbKONTROLAVOZIDLA selectcar, ref long id_car, ref bool carchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Reloads the car linked to the driver; here the change flag ends as false.
                selectcar = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KVOZIDLO);
                selectcar?.ParamsLoad(cmd);
                id_car = selectdriver.ID_KVOZIDLO;
                carchange = false;
            }
        }
        public static void UpdateCar(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, ref bbKONTROLAVOZIDLA selectcar, ref bbVOZIDLO car, ref long id_car, ref bool carchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // The vehicle master record is loaded only when the car entry exists; otherwise
                // car keeps its previous value.
                selectcar = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KVOZIDLO);
                selectcar?.ParamsLoad(cmd);
                if (selectcar != null)
                {
                    car = bbVOZIDLO.LoadByID(cmd, selectcar.ID_VOZIDLA);
                }
                id_car = selectdriver.ID_KVOZIDLO;
                carchange = false;
            }
        }
        public static void UpdateCar(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, ref bbKONTROLAVOZIDLA selectcar, ref bbDataIVVozidlo datacar, ref long id_car, ref bool carchange, long id_kontrola)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // ParamsLoad and the later datacar.Load both require a non-null car entry.
                selectcar = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KVOZIDLO);
                selectcar.ParamsLoad(cmd);
                id_car = selectdriver.ID_KVOZIDLO;
                // Fills datacar for the car's CAS_OD to CAS_DO window, the car id and the check
                // id.
                datacar.Load(cmd, selectcar.CAS_OD, selectcar.CAS_DO, id_car, id_kontrola, false);
                carchange = false;
            }
        }
        public static void UpdateTrailer(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, ref bbKONTROLAVOZIDLA selecttrailer, ref long id_trailer, ref bool trailerchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Trailer reload through the driver's ID_KPRIVES; the flag ends as false.
                selecttrailer = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KPRIVES);
                selecttrailer?.ParamsLoad(cmd);
                id_trailer = selectdriver.ID_KPRIVES;
                trailerchange = false;
            }
        }
        public static void UpdateTrailer(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, ref bbKONTROLAVOZIDLA selecttrailer, ref bbVOZIDLO trailer, ref long id_trailer, ref bool trailerchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // The trailer master record is loaded only when the trailer entry exists;
                // otherwise trailer keeps its previous value.
                selecttrailer = bbKONTROLAVOZIDLA.LoadByID(cmd, selectdriver.ID_KPRIVES);
                selecttrailer?.ParamsLoad(cmd);
                if (selecttrailer != null)
                {
                    trailer = bbVOZIDLO.LoadByID(cmd, selecttrailer.ID_VOZIDLA);
                }

                id_trailer = selectdriver.ID_KPRIVES;
                trailerchange = false;
            }
        }
        public static void UpdateTrailer(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, ref bbKONTROLAVOZIDLA selecttrailer, ref long id_trailer, ref bool trailerchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Trailer reload through the car's ID_KPRIVES instead of the driver's.
                selecttrailer = bbKONTROLAVOZIDLA.LoadByID(cmd, selectcar.ID_KPRIVES);
                selecttrailer?.ParamsLoad(cmd);
                id_trailer = selectcar.ID_KPRIVES;
                trailerchange = false;
            }
        }
        public static void UpdateTrailer(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, ref bbKONTROLAVOZIDLA selecttrailer, ref bbVOZIDLO trailer, ref long id_trailer, ref bool trailerchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                selecttrailer = bbKONTROLAVOZIDLA.LoadByID(cmd, selectcar.ID_KPRIVES);
                selecttrailer?.ParamsLoad(cmd);
                id_trailer = selectcar.ID_KPRIVES;
                trailerchange = false;
                // The master record is loaded after the flags are set, and only when a trailer
                // entry was found.
                if (selecttrailer != null) trailer = bbVOZIDLO.LoadByID(cmd, selecttrailer.ID_VOZIDLA);
            }
        }
        public static void UpdateUser(bbDBAppInfo info, ref bbKONTROLAUZIVATEL user, ref bool userchange)
        {
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // Reloads by the current object's own ID_KONTROLAUZIVATEL, so user must be
                // non-null on entry. The reloaded object replaces the caller's reference.
                user = bbKONTROLAUZIVATEL.LoadByID(cmd, user.ID_KONTROLAUZIVATEL);
                user.ParamsLoad(cmd);
                userchange = false;
            }
        }


        //PREDPRIPRAVENE FUNKCIE PRE GENERICKE PARAMETRE

        private static void SaveToRIDIC_PAR(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // The value is stored under the key Universal(ParamName). A null driver throws
                // here, and the catch uses the null test to tell a missing driver (info note) from
                // any other failure (reject note).
                selectdriver.Params.SetString(Universal(par.ParamName), par.ParamValue);

                // The raw ParamName is compared, and the same value is also stored under
                // RIDICI_SPZ_ZE_ZNACKY.
                if (par.ParamName == bm.RIDICI_SPZ_ODZNAK())
                {
                    selectdriver.Params.SetString(bm.RIDICI_SPZ_ZE_ZNACKY(), par.ParamValue);
                }
            }
            catch
            {
                if (selectdriver != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnodriver);
                }


            }
        }
        private static void SaveToVOZIDLO_PAR(bbDBCommander cmd, bbKONTROLAVOZIDLA selectcar, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Same pattern as SaveToRIDIC_PAR for a car entry, with the no-car info text.
                selectcar.Params.SetString(Universal(par.ParamName), par.ParamValue);
            }
            catch
            {
                if (selectcar != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnocar);
                }
            }
        }
        private static void SaveToUZIVATEL_PAR(bbDBCommander cmd, bbKONTROLAUZIVATEL selectuser, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Plain text value stored on the user entry under its Universal key.
                selectuser.Params.SetString(Universal(par.ParamName), par.ParamValue);
            }
            catch
            {
                if (selectuser != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnouser);
            }
        }
        private static void SaveToKONTROLA_PAR(bbDBCommander cmd, bbKONTROLA_PARAM par, bbKONTROLA kontrola)
        {
            try
            {
                // Plain text value stored on the check itself.
                kontrola.Params.SetString(Universal(par.ParamName), par.ParamValue);
            }
            catch
            {
                if (kontrola != null)
                {
                    KONTROLA_PARAMReject(cmd, kontrola, par);
                }
                ReportInfoSet(cmd, kontrola, par, REPLNG.r9xxnocheck);
            }
        }

        private static void SaveToRIDIC_CHK(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Only a value exactly equal to TRUE() becomes BOOLTRUE(). Any other value,
                // including BOOLTRUE() itself, clears the flag to an empty string, so the stored
                // flag is either BOOLTRUE() or empty.
                if (par.ParamValue == bm.TRUE())
                {
                    selectdriver.Params.SetString(Universal(par.ParamName), bm.BOOLTRUE());
                }
                else
                {
                    selectdriver.Params.SetString(Universal(par.ParamName), string.Empty);
                }
            }
            catch
            {
                if (selectdriver != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnodriver);
                }
            }
        }
        private static void SaveToVOZIDLO_CHK(bbDBCommander cmd, bbKONTROLAVOZIDLA selectcar, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // The car version also accepts BOOLTRUE() as input, so a value already in stored
                // form stays set.
                if (par.ParamValue == bm.TRUE() || par.ParamValue == bm.BOOLTRUE())
                {
                    selectcar.Params.SetString(Universal(par.ParamName), bm.BOOLTRUE());
                }
                else
                {
                    selectcar.Params.SetString(Universal(par.ParamName), string.Empty);
                }
            }
            catch
            {
                if (selectcar != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnocar);
                }
            }
        }
        private static void SaveToUZIVATEL_CHK(bbDBCommander cmd, bbKONTROLAUZIVATEL selectuser, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Same flag conversion as the driver version: only TRUE() sets it.
                if (par.ParamValue == bm.TRUE())
                {
                    selectuser.Params.SetString(Universal(par.ParamName), bm.BOOLTRUE());
                }
                else
                {
                    selectuser.Params.SetString(Universal(par.ParamName), string.Empty);
                }
            }
            catch
            {
                if (selectuser != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnouser);
                }
            }
        }
        private static void SaveToKONTROLA_CHK(bbDBCommander cmd, bbKONTROLA_PARAM par, bbKONTROLA kontrola)
        {
            try
            {
                // Flag on the check itself; the catch always writes a reject note and has no null
                // branch.
                if (par.ParamValue == bm.TRUE())
                {
                    kontrola.Params.SetString(Universal(par.ParamName), bm.BOOLTRUE());
                }
                else
                {
                    kontrola.Params.SetString(Universal(par.ParamName), string.Empty);

                }
            }
            catch
            {
                KONTROLA_PARAMReject(cmd, kontrola, par);
            }
        }

        private static void SaveToRIDIC_NUM(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                selectdriver.Params.SetDouble(Universal(par.ParamName), Convert.ToDouble(par.ParamValue));
            }
            catch
            {
                if (selectdriver != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnodriver);
                }


            }
        }
        private static void SaveToVOZIDLO_NUM(bbDBCommander cmd, bbKONTROLAVOZIDLA selectcar, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Numeric value for a car entry; parsing and failure handling are as in the driver
                // version.
                selectcar.Params.SetDouble(Universal(par.ParamName), Convert.ToDouble(par.ParamValue));
            }
            catch
            {
                if (selectcar != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnocar);
                }
            }
        }

        private static void SaveToRIDIC_DAT(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Convert.ToDateTime uses the current culture. A null value gives
                // DateTime.MinValue, the same value XDateClear uses to mean empty.
                selectdriver.Params.SetDateTime(Universal(par.ParamName), Convert.ToDateTime(par.ParamValue));
            }
            catch
            {
                if (selectdriver != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnodriver);
                }
            }
        }
        private static void SaveToKONTROLA_DAT(bbDBCommander cmd, bbKONTROLA_PARAM par, bbKONTROLA kontrola)
        {
            try
            {
                // Date stored on the check itself; unparsable text ends in the catch.
                kontrola.Params.SetDateTime(Universal(par.ParamName), Convert.ToDateTime(par.ParamValue));
            }
            catch
            {
                if (kontrola != null)
                {
                    KONTROLA_PARAMReject(cmd, kontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, kontrola, par, REPLNG.r9xxnocheck);
                }
            }
        }

        private static void SaveToUZIVATEL_IMG(bbDBCommander cmd, bbKONTROLAUZIVATEL selectuser, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // The path string is stored first, so it stays even when the size check or image
                // loading fails.
                selectuser.Params.SetString(Universal(par.ParamName), par.ParamValue);

                // Image.FromFile throws for a missing or unreadable file, which sends control to
                // the catch.
                using (MemoryStream ms = new MemoryStream())
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(par.ParamValue))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(par.ParamValue);
                    // The limit is 30720 bytes (30 × 1024), and the test is strict. A 40000-byte
                    // file gets the TOHIGH info note and no blob, while a file of exactly 30720
                    // bytes passes.
                    if (fileInfo != null && fileInfo.Length > 30720)
                    {
                        ReportInfoSet(cmd, selectkontrola, par, bm.TOHIGH());
                        return;
                    }
                    if (image != null)
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    selectuser.Params.SetBlobImage(Universal(par.ParamName), ms.ToArray());
                }
            }
            catch
            {
                if (selectuser != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnouser);
                }
            }
        }

        private static void SaveToKONTROLA_EUR(bbDBCommander cmd, bbKONTROLA kontrola, bbKONTROLA_PARAM par)
        {
            try
            {
                // The currency combo values fill the list. A value matches when the key equals the
                // text upper-cased, or the displayed value equals the exact text, and the first
                // match sets MENA to the key.
                List<bbDMComboValue> l = new List<bbDMComboValue>();
                new bbDM_MENA_COMBO().GetComboValues(l);
                foreach (bbDMComboValue c in l)
                {

                    if (c.Key.ToString() == par.ParamValue.ToUpper() || c.Value.ToString() == par.ParamValue)
                    {
                        kontrola.MENA = c.Key.ToString();
                        return;
                    }
                }
                // Reached only when no entry matched; MENA keeps its previous value and a BADMENA
                // note is added.
                ReportInfoSet(cmd, kontrola, par, bm.BADMENA());
            }
            catch
            {
                KONTROLA_PARAMReject(cmd, kontrola, par);
            }

        }
        private static void SaveToRIDIC_CARD_NUM(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // Each ';'-separated item is cut to its first four characters by Remove(4), and
                // each is followed by the kva0201C separator, the last one included. For example,
                // "12345678;ABCDEFGH" gives "1234" + sep + "ABCD" + sep. An item shorter than four
                // characters makes Remove throw, rejecting the whole parameter. The result always
                // goes under the fixed key RIDICI_CARD_NUMBER.
                string data = string.Empty;

                foreach (string item in par.ParamValue.Split(';'))
                {
                    data = data + item.Remove(4) + bm.kva0201C();
                }
                selectdriver.Params.SetString(bm.RIDICI_CARD_NUMBER(), data);
            }
            catch
            {
                KONTROLA_PARAMReject(cmd, selectkontrola, par);
            }
        }
        private static void SaveToRIDIC_REST(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // The RIDICI_REST_TYDEN1 value is put in front of the existing RIDICI_REST text
                // and the RIDICI_REST_TYDEN2 value after it, each joined with kva0202C. Whichever
                // arrives first, the first ends up at the front and the second at the end.
                // Existing text is kept, so repeated calls build on it.
                if (par.ParamName == bm.RIDICI_REST_TYDEN1())
                {
                    selectdriver.Params.SetString(bm.RIDICI_REST(), par.ParamValue + bm.kva0202C() + selectdriver.Params.GetString(bm.RIDICI_REST()));
                }
                if (par.ParamName == bm.RIDICI_REST_TYDEN2())
                {
                    selectdriver.Params.SetString(bm.RIDICI_REST(), selectdriver.Params.GetString(bm.RIDICI_REST()) + bm.kva0202C() + par.ParamValue);

                }
            }
            catch
            {
                if (selectdriver != null)
                {
                    KONTROLA_PARAMReject(cmd, selectkontrola, par);
                }
                else
                {
                    ReportInfoSet(cmd, selectkontrola, par, REPLNG.r9xxnodriver);
                }
            }
        }
        private static void DriverIdentification(bbDBCommander cmd, bbKONTROLARIDICI selectdriver, bbKONTROLA_PARAM par, bbKONTROLA selectkontrola)
        {
            try
            {
                // An empty value is skipped. Otherwise the driver master record is changed and
                // written at once with Update, unlike the other setters, which only change
                // in-memory Params. A null driver or a missing master row throws and ends in the
                // BADRODNECISLO note.
                if (par.ParamValue != string.Empty)
                {
                    bbRIDIC d = bbRIDIC.LoadByID(cmd, selectdriver.ID_RIDICI);
                    d.RODNECISLO = par.ParamValue;
                    d.Update(cmd);
                }
            }
            catch
            {
                ReportInfoSet(cmd, selectkontrola, par, bm.BADRODNECISLO());
            }

        }

        //KONTROLOVANIE NEPRIJATYCH PARAMETROV NA REPORTE 

        private static void KONTROLA_PARAMReject(bbDBCommander cmd, bbKONTROLA kontrola, bbKONTROLA_PARAM par)
        {
            // Appends to the check's note blob and never overwrites it. The entry holds the
            // Universal key, the raw name and the value, separated by POZNAMKA1 and POZNAMKA2 and
            // ended with POZNAMKA5. The note sits on the check even when the rejected parameter
            // was meant for a driver, car or user.
            kontrola.Params.SetBlobText(bm.RIDIC_UZIV_KONTROLA_POZNAMKA(), kontrola.Params.GetBlobText(bm.RIDIC_UZIV_KONTROLA_POZNAMKA())
                    + Universal(par.ParamName) + bm.RIDIC_UZIV_KONTROLA_POZNAMKA1() + par.ParamName + bm.RIDIC_UZIV_KONTROLA_POZNAMKA2() + par.ParamValue + bm.RIDIC_UZIV_KONTROLA_POZNAMKA5());
        }

        private static void ReportInfoSet(bbDBCommander cmd, bbKONTROLA kontrola, bbKONTROLA_PARAM par, string res)
        {
            // Same prefix as the reject note, followed by POZNAMKA3, the reason text res and the
            // kva0201C separator.
            kontrola.Params.SetBlobText(bm.RIDIC_UZIV_KONTROLA_POZNAMKA(), kontrola.Params.GetBlobText(bm.RIDIC_UZIV_KONTROLA_POZNAMKA())
    + Universal(par.ParamName) + bm.RIDIC_UZIV_KONTROLA_POZNAMKA1() + par.ParamName + bm.RIDIC_UZIV_KONTROLA_POZNAMKA2() + par.ParamValue + bm.RIDIC_UZIV_KONTROLA_POZNAMKA3() + res + bm.kva0201C());
        }

        // UPRAVA PARAMETROV, AK JE POTREBA (NAPR. NUMBER)


        public static void XNum(bbKONTROLARIDICI selectdriver, string item)
        {
            // The dialog opens with the current string value. The value is stored as a double only
            // when the dialog returns OK and the text passes IsNumber; otherwise the value is left
            // as it was and no message is shown.
            using (frmbbReportEditText frm = new frmbbReportEditText(selectdriver.Params.GetString(item)))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    if (IsNumber(frm.TEXT) == true)
                    {
                        selectdriver.Params.SetDouble(item, Convert.ToDouble(frm.TEXT));
                    }
            }
        }

        public static void XTextPreFill(bbKONTROLA kontrola, string item, string data)
        {
            // When the stored value is empty, the dialog offers data as a default; otherwise it
            // shows the existing value. Nothing is written unless the user confirms with OK, so
            // data never replaces an entry on its own.
            if (kontrola.Params.GetString(item) == string.Empty)
            {
                using (frmbbReportEditText frm = new(data))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        kontrola.Params.SetString(item, frm.TEXT);
                }
            }
            else
            {
                using (frmbbReportEditText frm = new(kontrola.Params.GetString(item)))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        kontrola.Params.SetString(item, frm.TEXT);
                }
            }
        }

        public static void XTextPreFill(bbKONTROLARIDICI selectdriver, string item, string data)
        {
            // Driver overload with the same prefill rule: data is offered only when the stored
            // value is empty.
            if (selectdriver.Params.GetString(item) == string.Empty)
            {
                using (frmbbReportEditText frm = new(data))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        selectdriver.Params.SetString(item, frm.TEXT);
                }
            }
            else
            {
                using (frmbbReportEditText frm = new(selectdriver.Params.GetString(item)))
                {
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        selectdriver.Params.SetString(item, frm.TEXT);
                }
            }
        }

        // PRE KAZDY PARAMETER SA ZAPISUJE HODNOTA

        public static void XCheckDB(bbDBAppInfo info, bbKONTROLARIDICI selectdriver, string name, ref bool selectdriverchange)
        {
            // The flag is set to true before the write, so it stays set even if the write throws.
            selectdriverchange = true;

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbKONTROLARIDICI_PAR p = new();
                p.ID_KONTROLARIDICI = selectdriver.ID_KONTROLARIDICI;
                p.KOD = name;
                // Toggles the value: an empty or whitespace-only value becomes BOOLTRUE(), and
                // anything else becomes empty. Only the parameter row for KOD name is written
                // through SetParam; the in-memory Params are not changed.
                if (selectdriver.Params.GetString(name).Trim() == string.Empty)
                {
                    p.HOD_ZNAKY = bm.BOOLTRUE();
                }
                else
                {
                    p.HOD_ZNAKY = string.Empty;
                }
                bbKONTROLARIDICI_PAR.SetParam(cmd, p);
            }
        }

        public static void XCheckDB(bbDBAppInfo info, bbKONTROLAVOZIDLA selectcar, string name, ref bool selectcarchange)
        {
            // Same toggle for a car entry, keyed by ID_KONTROLAVOZIDLA.
            selectcarchange = true;

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbKONTROLAVOZIDLA_PAR p = new();
                p.ID_KONTROLAVOZIDLA = selectcar.ID_KONTROLAVOZIDLA;
                p.KOD = name;
                if (selectcar.Params.GetString(name).Trim() == string.Empty)
                {
                    p.HOD_ZNAKY = bm.BOOLTRUE();
                }
                else
                {
                    p.HOD_ZNAKY = string.Empty;
                }
                bbKONTROLAVOZIDLA_PAR.SetParam(cmd, p);
            }
        }
        public static void XCheckDB(bbDBAppInfo info, bbKONTROLAUZIVATEL user, string name, ref bool userchange)
        {
            // Same toggle for the user entry, keyed by ID_KONTROLAUZIVATEL.
            userchange = true;

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                bbKONTROLAUZIVATEL_PAR p = new();
                p.ID_KONTROLAUZIVATEL = user.ID_KONTROLAUZIVATEL;
                p.KOD = name;
                if (user.Params.GetString(name).Trim() == string.Empty)
                {
                    p.HOD_ZNAKY = bm.BOOLTRUE();
                }
                else
                {
                    p.HOD_ZNAKY = string.Empty;
                }
                bbKONTROLAUZIVATEL_PAR.SetParam(cmd, p);
            }
        }
        public static void XDate(bbDBAppInfo info, string item, string type)
        {
            // Reads and writes the shared REPParams store keyed by item, not an entity's Params;
            // type is passed to the dialog.
            using (frmReportDate frm = new frmReportDate(REPParams.GetParam(item), type))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    REPParams.SetParam(item, frm.DATE);
                }
            }
        }
        public static void XDate(bbKONTROLA kontrola, string item)
        {
            // Edits a check date; the value changes only when the dialog returns OK.
            using (frmReportDate frm = new frmReportDate(kontrola.Params.GetDateTime(item)))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    kontrola.Params.SetDateTime(item, frm.date);
                }
            }
        }
        public static void XDate(bbKONTROLA kontrola, string item, string type)
        {
            // Same as the two-argument overload, but passes type to the dialog.
            using (frmReportDate frm = new frmReportDate(kontrola.Params.GetDateTime(item), type))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    kontrola.Params.SetDateTime(item, frm.date);
                }
            }
        }

        public static void XDateClear(bbKONTROLA kontrola, string name)
        {
            // DateTime.MinValue marks the date as empty.
            kontrola.Params.SetDateTime(name, DateTime.MinValue);
        }
        public static void XDateClear(bbKONTROLARIDICI selectdriver, string name)
        {
            // Clears a driver date with the same DateTime.MinValue marker.
            selectdriver.Params.SetDateTime(name, DateTime.MinValue);
        }
        public static void XDateClear(bbKONTROLAVOZIDLA selectcar, string name)
        {
            // Clears a car date with the same DateTime.MinValue marker.
            selectcar.Params.SetDateTime(name, DateTime.MinValue);
        }
        public static void XDate(bbKONTROLARIDICI selectdriver, string item)
        {
            // Edits a driver date; the value changes only when the dialog returns OK.
            using (frmReportDate frm = new frmReportDate(selectdriver.Params.GetDateTime(item)))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    selectdriver.Params.SetDateTime(item, frm.date);
                }
            }
        }
    }
}
