using System;
using System.Linq;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// WIRecord. 
    /// Exchange of id-cards - withdrawal and insert.
    /// Use CAS_DO - field withdrawal. Use CAS_OD field insert.
    /// </summary>
    public class WIRecord : NormInterval, IComparable<WIRecord>
    {
        /// <summary>
        /// Fields ending in WDC describe the card taken out; those ending in InC describe the card
        /// put in afterwards.
        /// </summary>
        private string driver_wdc;
        private string driver_inc;
        private string drivercard_wdc;
        private string drivercard_inc;

        private string car;
        private long odo_wdc;
        private long odo_inc;
        private string slot_wdc;
        private string slot_inc;

        #region public property
        /// <summary>
        /// before card withdraw
        /// </summary>
        public string DriverWDC
        {
            get { return driver_wdc; }
            set { driver_wdc = value; }
        }
        /// <summary>
        /// after card insert
        /// </summary>
        public string DriverInC
        {
            get { return driver_inc; }
            set { driver_inc = value; }
        }
        /// <summary>
        /// before card withdraw
        /// </summary>
        public string DriverCardWDC
        {
            get { return drivercard_wdc; }
            set { drivercard_wdc = value; }
        }
        /// <summary>
        /// after card insert
        /// </summary>
        public string DriverCardInC
        {
            get { return drivercard_inc; }
            set { drivercard_inc = value; }
        }
        /// <summary>
        /// Vehicle registration number.
        /// </summary>
        public string Car
        {
            get { return car; }
            set { car = value; }
        }
        /// <summary>
        /// before card withdraw
        /// </summary>
        public long OdoWDC
        {
            get { return odo_wdc; }
            set
            {
                // Same cap as in IWRecord: values above 16000000 become -1.
                if (value > 16000000) odo_wdc = -1;
                else odo_wdc = value;
            }
        }
        /// <summary>
        /// after card insert
        /// </summary>
        public long OdoInC
        {
            get { return odo_inc; }
            set
            {
                if (value > 16000000) odo_inc = -1;
                else odo_inc = value;
            }
        }
        /// <summary>
        /// before card withdraw
        /// </summary>
        public string SlotWDC
        {
            get { return slot_wdc; }
            set { slot_wdc = value; }
        }
        /// <summary>
        /// after card insert
        /// </summary>
        public string SlotInC
        {
            get { return slot_inc; }
            set { slot_inc = value; }
        }
        #endregion public property
        /// <summary>
        /// IComparable for sorting method.
        /// Use CAS_OD from code base
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int CompareTo(WIRecord x)
        {
            // CAS_OD holds the withdrawal time, so exchanges sort by when the first card left.
            // Ties fall to SlotWDC, which the parameterless constructor does not set.
            if (CAS_OD == x.CAS_OD) return (String.Compare(SlotWDC, x.SlotWDC));
            return (CAS_OD.CompareTo(x.CAS_OD));
        }
        /// <summary>
        /// Create an empty record
        /// </summary>
        public WIRecord():base(DateTime.MinValue, DateTime.MinValue)
        {
            // Car and the slot fields stay null here; SetEmpty gives them empty strings instead.
            DriverCardWDC = String.Empty;
            DriverCardInC = String.Empty;
            DriverWDC = String.Empty;
            DriverInC = String.Empty;
        }
        /// <summary>
        /// Reset the record
        /// </summary>
        public void SetEmpty()
        {
            CAS_OD = DateTime.MinValue;
            CAS_DO = DateTime.MinValue;
            DriverWDC = String.Empty;
            DriverInC = String.Empty;
            DriverCardWDC = String.Empty;
            DriverCardInC = String.Empty;
            Car = String.Empty;
            // Goes through the setter; 0 is within range and kept.
            OdoWDC = 0;
            OdoInC = 0;
            SlotWDC = String.Empty;
            SlotInC = String.Empty;
        }
        /// <summary>
        /// Create record from withdraw and insert timeblocks
        /// </summary>
        /// <param name="withdraw">Timeblock with card withdraw.</param>
        /// <param name="insert">Timeblock with card insert.</param>
        public WIRecord(IWRecord withdraw, IWRecord insert)
            : base(withdraw.CAS_DO, insert.CAS_OD)
        {
            // The interval spans the gap between the two cards, from withdrawal end to insert
            // start. For example, withdrawal at 10:00 and insert at 10:15 give 10:00 to 10:15. The
            // plate comes from the insert side only.
            Car = insert.Car;

            DriverWDC = withdraw.Driver;
            DriverCardWDC = withdraw.DriverCard;
            // These are the withdrawn card's last odometer and the inserted card's first. Both
            // already passed the IWRecord cap, so -1 may arrive here and is kept.
            OdoWDC = withdraw.OdoEnd;
            SlotWDC = withdraw.Slot;

            DriverInC = insert.Driver;
            DriverCardInC = insert.DriverCard;
            OdoInC = insert.OdoStart;
            SlotInC = insert.Slot;
        }
    }//eof WIRecord
}
