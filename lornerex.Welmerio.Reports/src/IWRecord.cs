using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// IWRecord - record type for
    /// WITHDRAWAL
    /// INSERTED
    /// </summary>
    public class IWRecord : NormInterval, IComparable<IWRecord>
    {
        /// <summary>
        /// Odometer fields are kept at or below 16000000. The setters below replace any larger
        /// value with -1.
        /// </summary>
        private long odo_start;
        private long odo_end;
        private string driver;
        private string drivercard;

        private string car;
        private string type;
        private string slot;
        /// <summary>
        /// Stays false except in the card-in-vehicle constructor, which copies it from the source
        /// record.
        /// </summary>
        private bool invalidwithdraw = false;

        /// <summary>
        /// Vehicle odometer at interval start.
        /// </summary>
        public long OdoStart
        {
            get { return odo_start; }
            set
            {
                // A reading above 16000000 is stored as -1. For example, 16000001 becomes -1 while
                // 16000000 is kept. Negative values pass through unchanged.
                if (value > 16000000) odo_start = -1;
                else odo_start = value;
            }
        }
        /// <summary>
        /// Vehicle odometer at interval end.
        /// </summary>
        public long OdoEnd
        {
            get { return odo_end; }
            set
            {
                // Same cap as OdoStart.
                if (value > 16000000) odo_end = -1;
                else odo_end = value;
            }
        }
        /// <summary>
        /// Driver name.
        /// </summary>
        public string Driver
        {
            get { return driver; }
            set { driver = value; }
        }
        /// <summary>
        /// Driver card.
        /// </summary>
        public string DriverCard
        {
            get { return drivercard; }
            set { drivercard = value; }
        }
        /// <summary>
        /// Vehicle plate.
        /// </summary>
        public string Car
        {
            get { return car; }
            set { car = value; }
        }
        /// <summary>
        /// Interval type string.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Card slot - icon "DRIVER|CO-DRIVER".
        /// </summary>
        public string Slot
        {
            get { return slot; }
            set { slot = value; }
        }
        /// <summary>
        /// Signs around other cards insert
        /// </summary>
        public bool InvalidWithDraw
        {
            get { return invalidwithdraw; }
            set { invalidwithdraw = value; }
        }
        /// <summary>
        /// Only the analog constructor sets this; records from other sources keep 0.
        /// </summary>
        private float odo_graph;
        /// <summary>
        /// Odometer for graph placement.
        /// </summary>
        public float OdoGraph
        {
            get { return odo_graph; }
            set { odo_graph = value; }
        }
        /// <summary>
        /// Create a record from date from and date to
        /// </summary>
        /// <param name="casod">From</param>
        /// <param name="casdo">To</param>
        public IWRecord(DateTime casod, DateTime casdo)
            : base(casod, casdo)
        {}
        /// <summary>
        /// Create a record from date from and date to. Sets interval type.
        /// </summary>
        /// <param name="casod">From</param>
        /// <param name="casdo">To</param>
        /// <param name="type">Interval type string constant</param>
        public IWRecord(DateTime casod, DateTime casdo, string type)
            : base(casod, casdo)
        {
            // Slot is left unset here and in the two-date constructor.
            Type = type;
        }
        /// <summary>
        /// record from Card vehicle record
        /// </summary>
        /// <param name="r"></param>
        public IWRecord(ValbevoCardVehicleRecord r)
            : base(r.VehicleFirstUse.Value, r.VehicleLastUse.Value)
        {
            // Vehicle-use records carry no driver name or card, so Driver and DriverCard stay
            // unset and the slot is unspecified.
            OdoStart = r.VehicleOdometerBegin.Value;
            OdoEnd = r.VehicleOdometerEnd.Value;
            Car = r.VehicleRegistration.VehicleRegistrationNumber.Value;
            Type = Reports.bm.sBsSingleWithdraw;
            Slot = Reports.bm.sSlotUnspecified;
        }
        /// <summary>
        /// record from Card driver record
        /// </summary>
        /// <param name="driver"></param>
        public IWRecord(bbDigitachVozidloNaKarte driver)
            : base(driver.Data.VehicleFirstUse.Value, driver.Data.VehicleLastUse.Value)
        {
            // Same mapping as the vehicle-record constructor, read through the Data wrapper.
            OdoStart = driver.Data.VehicleOdometerBegin.Value;
            OdoEnd = driver.Data.VehicleOdometerEnd.Value;
            Car = driver.Data.VehicleRegistration.VehicleRegistrationNumber.Value;
            Type = Reports.bm.sBsSingleWithdraw;
            Slot = Reports.bm.sSlotUnspecified;
        }
        /// <summary>
        /// record from Card car record
        /// </summary>
        /// <param name="car"></param>
        public IWRecord(bbDigitachKartaVeVozidle car)
            : base(car.IWRecord.CardInsertionTime.Value, car.IWRecord.CardWithdrawalTime.Value)
        {
            // Unlike the vehicle-use constructors, this one knows the holder, the card number and
            // the slot.
            OdoStart = car.IWRecord.VehicleOdometerValueAtInsertion.Value;
            OdoEnd = car.IWRecord.VehicleOdometerValueAtWithDrawal.Value;
            Driver = car.IWRecord.CardHolderName.ToString();
            DriverCard = car.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString();
            Type = Reports.bm.sBsDriverInsert;
            InvalidWithDraw = car.InvalidWithdrawal;
            // Only the driver and co-driver slot values map to a named slot; any other value falls
            // back to unspecified.
            if (car.IWRecord.CardSlotNumber.Value == ValbevoCardSlotNumberValue.DriverSlot) Slot = Reports.bm.sSlotDriver;
            else if (car.IWRecord.CardSlotNumber.Value == ValbevoCardSlotNumberValue.CoDriverSlot) Slot = Reports.bm.sSlotCoDriver;
            else Slot = Reports.bm.sSlotUnspecified;
        }
        /// <summary>
        /// Create from analog DataBlock.
        /// </summary>
        /// <param name="analog"></param>
        public IWRecord(bbDATABLOCK analog)
            : base(analog.CAS_OD, analog.CAS_DO)
        {
            // The uint cast keeps negative values from reaching the setter; anything still above
            // 16000000 is then stored as -1.
            OdoStart = (uint)(analog.TACHSTART);
            OdoEnd = (uint)(analog.TACHKONEC);
            Driver = analog.STR_RIDIC;
            Car = analog.STR_VOZIDLO;
            Type = Reports.bm.sBsAnalogBlock;
            Slot = Reports.bm.sSlotUnspecified;
            OdoGraph = analog.KM_GRAF;
        }
        /// <summary>
        /// IComparable for sorting method.
        /// Use CAS_OD from code base
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int CompareTo(IWRecord x)
        {
            // Records starting at the same moment are ordered by the Slot string, so Slot must be
            // set whenever start times can tie. x must not be null.
            if (CAS_OD == x.CAS_OD) return Slot.CompareTo(x.Slot);
            return (CAS_OD.CompareTo(x.CAS_OD));
        }//eof Compare To
    }
}
