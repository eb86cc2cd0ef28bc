using lornerex.Welmerio.Digitach;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    /// <summary>
    /// A vehicle unit's event record names the cards in the driver and co-driver slots at the
    /// event's begin and end; the imported event keeps each one in its place (reports 181, 944, TLCars).
    /// </summary>
    public class DigitachEventSlotsTests
    {
        [Fact]
        public void VehicleUnitEventKeepsTheFourSlots()
        {
            var import = new bbDigitachImportII();
            import.Zdroj.Typ = bbDigitachImportIIZdroj.TypZdroje.Vozidlo;
            import.Vozidla.LoadVozidlo("1A2 3456", "VIN1", "CZ", true);
            var data = new ValbevoDDPData { VuEventsAndFaults = new ValbevoDDP_031_VuEventsAndFaults() };
            var r = new ValbevoVuEventRecord();
            r.CardNumberDriverSlotBegin.CardNumber.DriverIdentification = "D1";
            r.CardNumberCodriverSlotBegin.CardNumber.DriverIdentification = "C1";
            r.CardNumberDriverSlotEnd.CardNumber.DriverIdentification = "D2";
            r.CardNumberCodriverSlotEnd.CardNumber.DriverIdentification = "C2";
            data.VuEventsAndFaults.VuEventData.VuEventRecords.Add(r);

            import.Udalosti.Load(import, data);

            var e = Assert.Single(import.Udalosti.Items);
            Assert.Equal("D1", e.RidicVzniku.DBRidic.IDENT);
            Assert.Equal("C1", e.SpolujezdecVzniku.DBRidic.IDENT);
            Assert.Equal("D2", e.RidicKonce.DBRidic.IDENT);
            Assert.Equal("C2", e.SpolujezdecKonce.DBRidic.IDENT);
            Assert.Equal("1A2 3456", e.Vozidlo.DBVozidlo.SPZ);
        }

        // An added interval that covers a stored one takes its place whole: 07:00-13:00 over a
        // stored 08:00-12:00 stays 07:00-13:00.
        [Fact]
        public void AddedIntervalCoveringAStoredOneKeepsItsEnds()
        {
            var den = new System.DateTime(2024, 3, 4);
            var intervaly = new bbDigitachIntervals();
            intervaly.AddInterval(new bbDigitachInterval(den.AddHours(8), den.AddHours(12)));
            intervaly.AddInterval(new bbDigitachInterval(den.AddHours(7), den.AddHours(13)));

            var i = Assert.Single(intervaly.Items);
            Assert.Equal((den.AddHours(7), den.AddHours(13)), (i.CAS_OD, i.CAS_DO));
        }
    }
}
