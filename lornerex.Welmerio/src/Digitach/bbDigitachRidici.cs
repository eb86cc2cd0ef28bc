/*
 * Collects the drivers and card insertion periods found in a tachograph import, then writes new or
 * changed drivers to the database. Drivers come from a driver card through the Load overloads, or
 * from vehicle unit downloads. In the downloads, each card insertion record also registers its
 * driver through LoadRidic, which merges repeated idents into one entry. bbDigitachKartaVeVozidle
 * wraps one insertion record with bounds rounded to the minute, which SparujVlozeniKarty later
 * matches against time intervals, pairing each record at most once. Save walks the collected
 * drivers and stores each one through bbDigitachRidic.Save, subject to the licence driver limit.
 */
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachRidic
    {
        /// <summary>
        /// Cache for Unknown; it stays null until the property is first read.
        /// </summary>
        static bbDigitachRidic unknownRidic;
        /// <summary>
        /// Placeholder driver built on first access and reused afterwards. Its IDENT is the
        /// a.cz.닋뉾() value, which LoadRidic also uses for an ident equal to a.cz.늍().
        /// bbDigitachRidici.Save skips drivers with this ident.
        /// </summary>
        public static bbDigitachRidic Unknown
        {
            get
            {
                if (unknownRidic != null)
                {
                    return unknownRidic;
                }

                unknownRidic = new bbDigitachRidic();
                unknownRidic.DBRidic.IDENT = a.cz.닋뉾();
                unknownRidic.DBRidic.PRIJMENI = a.cz.늡();
                return unknownRidic;
            }
        }

        public bbDigitachRidic()
        {
        }

        /// <summary>
        /// Licence check before inserting a driver in card mode. A negative limit allows none, zero
        /// means unlimited, and otherwise the group's current count must stay below the limit: with
        /// a limit of 5, a count of 4 gives true and a count of 5 gives false.
        /// </summary>
        bool JeMistoProRidice(bbDBCommander cmd, long ID_WEBGROUP)
        {
            if (bbLicense.LimitDrivers < 0)
            {
                return false;
            }
            if (bbLicense.LimitDrivers == 0)
            {
                return true;
            }
            return bbRIDIC.Count(cmd, ID_WEBGROUP) < bbLicense.LimitDrivers;
        }

        /// <summary>
        /// Matches this driver against the database and stores it. When no row exists, the driver
        /// may be inserted. When a row exists, it is refreshed only if this read-out is newer. In
        /// both cases DBRidic ends up as the record the caller should use.
        /// </summary>
        public void Save(bbDBCommander cmd, long ID_SKUPINA, long ID_WEBGROUP, bool cardMode, bool insertAll)
        {
            // The group is assigned before the existence lookup and the insert, so both work on
            // the record with this group set.
            this.DBRidic.ID_WEBGROUP = ID_WEBGROUP;

            bbRIDIC h = this.DBRidic.AllreadyExists(cmd) as bbRIDIC;
            if (h == null)
            {
                // In card mode a missing driver must be stored, so a full licence raises an
                // exception instead of silently dropping it. Outside card mode, a driver is
                // inserted only when the licence is unlimited and insertAll is set. Otherwise
                // ID_RIDICI is set to 0 and nothing is written.
                if (cardMode)
                {
                    if (JeMistoProRidice(cmd, ID_WEBGROUP))
                    {
                        this.DBRidic.Insert(cmd, ID_SKUPINA);
                    }
                    else
                    {
                        throw new Exception(bbDigitachImportLNG.strNeniMistoProUlozeniRidice);
                    }
                }
                else if (bbLicense.LimitDrivers == 0 && insertAll)
                    this.DBRidic.Insert(cmd, ID_SKUPINA);
                else
                    this.DBRidic.ID_RIDICI = 0;
            }
            else
            {
                // A stored read-out date that fails the range check, or lies more than a day in
                // the future, is reset to a fixed early date, so any real read-out compares as
                // newer below.
                if (!bbDigitachDataRange.CheckTime(h.DAT_VYCTENI) || h.DAT_VYCTENI > DateTime.Now.AddDays(1))
                {
                    h.DAT_VYCTENI = new DateTime(1990, 1, 1);
                }
                // Card details are copied only from a newer read-out, so loading an older file
                // never overwrites fresher card data. Visibility can only be switched on here,
                // never off.
                if (h.DAT_VYCTENI < DBRidic.DAT_VYCTENI)
                {
                    h.DAT_VYCTENI = DBRidic.DAT_VYCTENI;
                    h.CISLOKARTY = DBRidic.CISLOKARTY;
                    h.DAT_VYD_KARTY = DBRidic.DAT_VYD_KARTY;
                    h.DAT_OBNOVY = DBRidic.DAT_OBNOVY;
                    h.TYPKARTY = DBRidic.TYPKARTY;
                    if (DBRidic.VISIBLE_BOOL)
                    {
                        h.VISIBLE_BOOL = true;
                    }
                    h.Update(cmd);
                }

                // The stored row replaces the in-memory record, so later code works with the
                // database identity rather than the freshly loaded copy.
                DBRidic = h;
            }
        }

        /// <summary>
        /// Fills the driver from a driver card. First-generation data is converted to the
        /// second-generation shapes, so the same fields are kept either way. When both generations
        /// are present, the second block runs last and its values win. The read-out date is the
        /// import's download time, which Save compares against the stored one.
        /// </summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard c)
        {
            if (c.G1 != null)
            {
                IdentifikaceKartyRidice = dtCardII_EF_Identification_DriverCard_G2.From_G1(c.G1.EF_Identification);
                RidicskeOpravneni = dtCardII_EF_Driving_Licence_Info_DriverCard_G2.From_G1(c.G1.EF_Driving_Licence_Info);

                DBRidic.IDENT = c.G1.EF_Identification.CardIdentification.CardNumber.DriverIdentification;
                DBRidic.CISLOKARTY = c.G1.EF_Identification.CardIdentification.CardNumber.ToString();
                DBRidic.TYPKARTY = a.cz.늦();
                DBRidic.VISIBLE_BOOL = true;
                DBRidic.JMENO = c.G1.EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderFirstName.Name;
                DBRidic.PRIJMENI = c.G1.EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderSurname.Name;
                DBRidic.DATNAROZ = c.G1.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value();
                DBRidic.STATPRISL = c.G1.EF_Identification.CardIdentification.CardIssuingMemberState.ToStateCode();
                DBRidic.CISLO_RP = c.G1.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber;
                DBRidic.DAT_VYD_KARTY = c.G1.EF_Identification.CardIdentification.CardIssueDate.Value;
                DBRidic.DAT_OBNOVY = c.G1.EF_Identification.CardIdentification.CardExpiryDate.Value;
                DBRidic.DAT_VYCTENI = import.DataRange.CasStazeni;
            }
            if (c.G2 != null)
            {
                IdentifikaceKartyRidice = c.G2.EF_Identification;
                RidicskeOpravneni = c.G2.EF_Driving_Licence_Info;

                DBRidic.IDENT = c.G2.EF_Identification.CardIdentification.CardNumber.DriverIdentification;
                DBRidic.CISLOKARTY = c.G2.EF_Identification.CardIdentification.CardNumber.ToString();
                DBRidic.TYPKARTY = a.cz.늦();
                DBRidic.VISIBLE_BOOL = true;
                DBRidic.JMENO = c.G2.EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderFirstName.Name;
                DBRidic.PRIJMENI = c.G2.EF_Identification.DriverCardHolderIdentification.CardHolderName.HolderSurname.Name;
                DBRidic.DATNAROZ = c.G2.EF_Identification.DriverCardHolderIdentification.CardHolderBirthDate.Value();
                DBRidic.STATPRISL = c.G2.EF_Identification.CardIdentification.CardIssuingMemberState.ToStateCode();
                DBRidic.CISLO_RP = c.G2.EF_Driving_Licence_Info.CardDrivingLicenceInformation.DrivingLicenseNumber;
                DBRidic.DAT_VYD_KARTY = c.G2.EF_Identification.CardIdentification.CardIssueDate.Value;
                DBRidic.DAT_OBNOVY = c.G2.EF_Identification.CardIdentification.CardExpiryDate.Value;
                DBRidic.DAT_VYCTENI = import.DataRange.CasStazeni;
            }
        }

        /// <summary>
        /// Database record that Load fills and Save inserts, updates or replaces with the existing
        /// row.
        /// </summary>
        public bbRIDIC DBRidic = new bbRIDIC();
        /// <summary>
        /// Card identification kept in second-generation form, which is converted when the card was
        /// first generation.
        /// </summary>
        public dtCardII_EF_Identification_DriverCard_G2 IdentifikaceKartyRidice;
        public dtCardII_EF_Driving_Licence_Info_DriverCard_G2 RidicskeOpravneni;
    }

    /// <summary>
    /// Záznam o vložení karty do vozidla.
    /// </summary>
    public class bbDigitachKartaVeVozidle : IComparable<bbDigitachKartaVeVozidle>
    {
        /// <summary>
        /// Bounds default to the widest range until Load sets them from the insertion record,
        /// rounded to the minute.
        /// </summary>
        internal DateTime CAS_OD = DateTime.MinValue;
        internal DateTime CAS_DO = DateTime.MaxValue;

        /// <summary>
        /// Source insertion/withdrawal record; the comparison, lookup and pairing methods read its
        /// card number, times and slot.
        /// </summary>
        public ValbevoVuCardIWRecord_G2 IWRecord;

        /// <summary>
        /// Set by SparujVlozeniKarty so that one insertion record is paired with at most one
        /// interval.
        /// </summary>
        public bool Sparovano = false;
        /// <summary>
        /// True when the withdrawal time failed the range check and was replaced by the download
        /// time, possibly clipped later.
        /// </summary>
        public bool InvalidWithdrawal = false;
        public bbDigitachRidic Ridic;

        /// <summary>
        /// Orders records by insertion time, and by withdrawal time when those are equal. A record
        /// without IWRecord compares equal to anything.
        /// </summary>
        public int CompareTo(bbDigitachKartaVeVozidle other)
        {
            if (IWRecord == null || other.IWRecord == null)
            {
                return 0;
            }

            int a = IWRecord.CardInsertionTime.Value.CompareTo(other.IWRecord.CardInsertionTime.Value);
            if (a != 0)
            {
                return a;
            }
            else
            {
                return IWRecord.CardWithdrawalTime.Value.CompareTo(other.IWRecord.CardWithdrawalTime.Value);
            }
        }

        public override string ToString()
        {
            string sss = CAS_OD.ToString() + a.cz.늰뉥() + CAS_DO.ToString();

            if (Ridic != null)
            {
                sss = sss + a.cz.닌늣() + Ridic.ToString();
            }
            if (Sparovano)
            {
                sss += a.cz.늴뉳();
            }
            if (InvalidWithdrawal)
            {
                sss += a.cz.늴늯();
            }
            return sss;
        }
    }

    /// <summary>
    /// Per-import collection of drivers and of card insertion periods. Both lists are shared by the
    /// loaders and by the pairing and lookup methods.
    /// </summary>
    public class bbDigitachRidici
    {
        public List<bbDigitachRidic> Items = new List<bbDigitachRidic>();
        public List<bbDigitachKartaVeVozidle> KartyVeVozidle = new List<bbDigitachKartaVeVozidle>();

        /// <summary>
        /// Linear search that returns the first driver with this ident, or null.
        /// </summary>
        public bbDigitachRidic FindByIdent(string ident)
        {
            foreach (bbDigitachRidic i in this.Items)
            {
                if (i.DBRidic.IDENT == ident)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the single entry for an ident, creating it if needed. An existing entry only has
        /// its empty fields filled, so the first non-empty value for a field is kept. str_ridic
        /// always receives the driver's STR_RIDIC.
        /// </summary>
        public bbDigitachRidic LoadRidic(string ident, string fullcardnumber, ref string str_ridic, DateTime dat_naroz, string jmeno, string prijmeni, string stat, string typKarty, string cisloRP, bool visible)
        {
            str_ridic = string.Empty;
            // An ident equal to a.cz.늍() is mapped to the Unknown ident, so such records collapse
            // into one entry that Save skips.
            if (ident == a.cz.늍())
            {
                ident = a.cz.닋뉾();
            }

            bbDigitachRidic y = this.FindByIdent(ident);
            if (y != null)
            {
                // The name is replaced only while the stored surname is still blank or just
                // repeats the ident. This lets a later record carrying the real name overwrite the
                // fallback.
                if (y.DBRidic.PRIJMENI == a.cz.늍() || y.DBRidic.PRIJMENI == ident)
                {
                    y.DBRidic.PRIJMENI = prijmeni;
                    y.DBRidic.JMENO = jmeno;
                }
                if (y.ToString().Trim() == string.Empty)
                {
                    y.DBRidic.PRIJMENI = ident;
                }
                if (y.DBRidic.STATPRISL == a.cz.늍())
                {
                    y.DBRidic.STATPRISL = stat;
                }
                // The driving licence number is filled only when the stored one is blank and the
                // new one is not.
                if (y.DBRidic.CISLO_RP.Trim() == a.cz.늍() && cisloRP.Trim() != a.cz.늍())
                {
                    y.DBRidic.CISLO_RP = cisloRP;
                }
                if (y.DBRidic.TYPKARTY.Trim() == a.cz.늍())
                {
                    y.DBRidic.TYPKARTY = typKarty;
                }

                str_ridic = y.DBRidic.STR_RIDIC;
                // Visibility is only ever raised; a hidden record never hides a driver already
                // marked visible.
                if (visible)
                {
                    y.DBRidic.VISIBLE_BOOL = true;
                }
                return y;
            }
            else
            {
                y = new bbDigitachRidic();
                y.DBRidic.IDENT = ident;
                y.DBRidic.CISLOKARTY = fullcardnumber;
                y.DBRidic.TYPKARTY = typKarty;
                y.DBRidic.VISIBLE_BOOL = false;   //jeste se muze ukazat, pokud se ukaze ze to by idičem vozidla
                y.DBRidic.JMENO = jmeno;
                y.DBRidic.PRIJMENI = prijmeni;
                y.DBRidic.DATNAROZ = dat_naroz;
                y.DBRidic.STATPRISL = stat;
                y.DBRidic.CISLO_RP = cisloRP;
                y.DBRidic.VISIBLE_BOOL = visible;
                // If the driver has no STR_RIDIC text, the surname falls back to the ident, so the
                // entry is not left nameless.
                if (y.DBRidic.STR_RIDIC.Trim() == string.Empty)
                {
                    y.DBRidic.PRIJMENI = ident;
                }
                this.Items.Add(y);
                str_ridic = y.DBRidic.STR_RIDIC;
                return y;
            }
        }

        /// <summary>
        /// Registers a driver known only from a full card number, such as a work-period record. The
        /// name, birth date and licence number are left at their placeholders for a later fuller
        /// record to fill.
        /// </summary>
        public bbDigitachRidic LoadRidic(ValbevoFullCardNumber fullCardNumber, bool visible)
        {
            string str_ridic = a.cz.늍();
            return LoadRidic(fullCardNumber.CardNumber.DriverIdentification, fullCardNumber.CardNumber.ToString(), ref str_ridic, DateTime.MinValue, a.cz.늍(), a.cz.늍(), fullCardNumber.CardIssuingMemberState.ToStateCode(), fullCardNumber.CardType.StringCode, a.cz.늍(), visible);
        }


        /// <summary>
        /// Returns the first unpaired insertion in the given slot whose bounds fully contain the
        /// interval, and marks it paired. For example, a record spanning 08:00 to 10:01 matches
        /// 08:15–09:30 but not 07:59–09:00. A repeated call with the same interval moves on to the
        /// next match, or returns null.
        /// </summary>
        public bbDigitachKartaVeVozidle SparujVlozeniKarty(DateTime CAS_OD, DateTime CAS_DO, ValbevoCardSlotNumberValue slot)
        {
            foreach (bbDigitachKartaVeVozidle kvv in this.KartyVeVozidle)
            {
                if (kvv.IWRecord.CardSlotNumber.Value == slot)
                {
                    if (!kvv.Sparovano)
                    {
                        if (CAS_OD >= kvv.CAS_OD && CAS_DO <= kvv.CAS_DO)
                        {
                            kvv.Sparovano = true;
                            return kvv;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Detects a duplicate insertion record by card number, card generation, insertion time,
        /// slot and withdrawal time. With ignoreWithdrawal the withdrawal time is left out, so a
        /// record whose withdrawal was replaced still matches its original.
        /// </summary>
        public bool IWRecordAllreadyExists(ValbevoVuCardIWRecord_G2 rec, bool ignoreWithdrawal)
        {
            if (!ignoreWithdrawal)
            {
                foreach (bbDigitachKartaVeVozidle kvv in this.KartyVeVozidle)
                {
                    if (kvv.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString() == rec.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString())
                    {
                        if (kvv.IWRecord.FullCardNumberAndGeneration.Generation.Value == rec.FullCardNumberAndGeneration.Generation.Value)
                        {
                            if (kvv.IWRecord.CardInsertionTime.Value == rec.CardInsertionTime.Value)
                            {
                                if (kvv.IWRecord.CardWithdrawalTime.Value == rec.CardWithdrawalTime.Value)
                                {
                                    if (kvv.IWRecord.CardSlotNumber.Value == rec.CardSlotNumber.Value)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            else
            {
                foreach (bbDigitachKartaVeVozidle kvv in this.KartyVeVozidle)
                {
                    if (kvv.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString() == rec.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString())
                    {
                        if (kvv.IWRecord.FullCardNumberAndGeneration.Generation.Value == rec.FullCardNumberAndGeneration.Generation.Value)
                        {
                            if (kvv.IWRecord.CardInsertionTime.Value == rec.CardInsertionTime.Value)
                            {
                                if (kvv.IWRecord.CardSlotNumber.Value == rec.CardSlotNumber.Value)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Latest withdrawal time in a slot. If the slot has none, or the latest is not after
        /// minimum, defValue is returned instead.
        /// </summary>
        public DateTime PosledniVyjmutiKarty(ValbevoCardSlotNumberValue slot, DateTime minimum, DateTime defValue)
        {
            DateTime ddd = DateTime.MinValue;
            foreach (bbDigitachKartaVeVozidle kvv in this.KartyVeVozidle)
            {
                if (kvv.IWRecord.CardSlotNumber.Value == slot && kvv.IWRecord.CardWithdrawalTime.Value > ddd)
                {
                    ddd = kvv.IWRecord.CardWithdrawalTime.Value;
                }
            }
            if (ddd <= minimum)
            {
                ddd = defValue;
            }

            return ddd;
        }

        /// <summary>
        /// Each call adds a new driver without checking for an existing ident.
        /// </summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard data)
        {
            bbDigitachRidic b = new bbDigitachRidic();
            b.Load(import, data);
            this.Items.Add(b);
        }

        /// <summary>
        /// Gathers insertion records from all three data generations, converting the
        /// first-generation ones. It then builds the insertion periods in two passes: records with
        /// a valid withdrawal time are added first, and the others are added afterwards, clipped
        /// against them.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            List<ValbevoVuCardIWRecord_G2> vuCardIWRecord_G2s = new List<ValbevoVuCardIWRecord_G2>();

            foreach (ValbevoDDP_030_VuActivities g1 in data.VuActivities)
            {
                foreach (ValbevoVuCardIWRecord g2 in g1.VuCardIWData.VuCardIWRecords)
                {
                    vuCardIWRecord_G2s.Add(ValbevoVuCardIWRecord_G2.FromG1(g2));
                }
            }

            foreach (ValbevoDDP_030_VuActivities_G2 g2 in data.VuActivities_G2)
            {
                foreach (ValbevoVuCardIWRecord_G2 cardiw in g2.VuCardIWRecordArray.Records)
                {
                    vuCardIWRecord_G2s.Add(cardiw);
                }
            }

            foreach (ValbevoDDP_030_VuActivities_G2_2 g22 in data.VuActivities_G2_2)
            {
                foreach (ValbevoVuCardIWRecord_G2 cardiw in g22.VuCardIWRecordArray.Records)
                {
                    vuCardIWRecord_G2s.Add(cardiw);
                }
            }

            // Records with a replaced withdrawal time wait here until every valid record is in the
            // list, so they can be clipped against it.
            List<bbDigitachKartaVeVozidle> a_invalid = new List<bbDigitachKartaVeVozidle>();
            foreach (ValbevoVuCardIWRecord_G2 cardiw in vuCardIWRecord_G2s)
            {
                // Exact duplicates, such as the same record appearing in several downloads, are
                // skipped.
                if (IWRecordAllreadyExists(cardiw, false) == false)
                {
                    bool shorted = false;
                    // An out-of-range withdrawal time means the card was still inserted or the
                    // time is unusable, so the download time stands in as the end.
                    if (bbDigitachDataRange.CheckTime(cardiw.CardWithdrawalTime.Value) == false)
                    {
                        cardiw.CardWithdrawalTime.Value = import.DataRange.CasStazeni;
                        shorted = true;
                    }

                    string str_ridic = a.cz.늍();
                    // Every card seen in the vehicle becomes a driver entry, hidden unless another
                    // source marks it visible.
                    bbDigitachRidic ridic = this.LoadRidic(cardiw.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification, cardiw.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString(), ref str_ridic, DateTime.MinValue, cardiw.CardHolderName.HolderFirstName.Name, cardiw.CardHolderName.HolderSurname.Name, cardiw.FullCardNumberAndGeneration.FullCardNumber.CardIssuingMemberState.ToStateCode(), cardiw.FullCardNumberAndGeneration.FullCardNumber.CardType.StringCode, a.cz.늍(), false);

                    bbDigitachKartaVeVozidle ss = new bbDigitachKartaVeVozidle();
                    ss.Ridic = ridic;
                    ss.IWRecord = cardiw;
                    ss.InvalidWithdrawal = shorted;

                    DateTime insertionTime = cardiw.CardInsertionTime.Value;
                    // The start is truncated to the minute, for example 08:14:37 becomes 08:14:00.
                    ss.CAS_OD = new DateTime(insertionTime.Year, insertionTime.Month, insertionTime.Day, insertionTime.Hour, insertionTime.Minute, 0);

                    DateTime withdrawalTime = cardiw.CardWithdrawalTime.Value;
                    // The end is truncated and then moved one minute on, so the withdrawal minute
                    // is covered: 10:05:20 becomes 10:06:00.
                    ss.CAS_DO = new DateTime(withdrawalTime.Year, withdrawalTime.Month, withdrawalTime.Day, withdrawalTime.Hour, withdrawalTime.Minute, 0).AddMinutes(1);

                    if (!shorted)
                    {
                        this.KartyVeVozidle.Add(ss);
                    }
                    else
                    {
                        a_invalid.Add(ss);
                    }
                }
            }

            // A replaced withdrawal is kept only if no record with the same card, insertion time
            // and slot exists. Its end is cut back to the earliest later insertion in the same
            // slot. For example, an insertion at 08:00 whose end became the 18:00 download,
            // followed by an insertion at 12:30 in that slot, ends at 12:30 with CAS_DO 12:31.
            foreach (bbDigitachKartaVeVozidle item in a_invalid)
            {
                if (IWRecordAllreadyExists(item.IWRecord, true) == false)
                {
                    foreach (bbDigitachKartaVeVozidle insertedKvv in this.KartyVeVozidle)
                    {
                        if (insertedKvv.IWRecord.CardSlotNumber.Value == item.IWRecord.CardSlotNumber.Value)
                        {
                            if (insertedKvv.IWRecord.CardInsertionTime.Value > item.IWRecord.CardInsertionTime.Value)
                            {
                                if (item.IWRecord.CardWithdrawalTime.Value > insertedKvv.IWRecord.CardInsertionTime.Value)
                                {
                                    item.IWRecord.CardWithdrawalTime.Value = insertedKvv.IWRecord.CardInsertionTime.Value;

                                    DateTime withdrawalTime = item.IWRecord.CardWithdrawalTime.Value;
                                    item.CAS_DO = new DateTime(withdrawalTime.Year, withdrawalTime.Month, withdrawalTime.Day, withdrawalTime.Hour, withdrawalTime.Minute, 0).AddMinutes(1);
                                }
                            }
                        }
                    }
                    // Added items join the list, so the next deferred items are clipped against
                    // them too.
                    this.KartyVeVozidle.Add(item);
                }
            }
        }

        /// <summary>
        /// Stores every collected driver except those carrying the Unknown ident.
        /// </summary>
        public void Save(bbDBCommander cmd, long ID_SKUPINA, long ID_WEBGROUP, bool cardMode, bool insertAll)
        {
            foreach (bbDigitachRidic ridic in this.Items)
            {
                if (ridic.DBRidic.IDENT != a.cz.닋뉾())
                {
                    ridic.Save(cmd, ID_SKUPINA, ID_WEBGROUP, cardMode, insertAll);
                }
            }
        }
    }
}
