using lornerex.Welmerio.Data;
using lornerex.Welmerio.Design.DataIV;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    public class DataIVScreenTests
    {
        static bbDataIVVozidlo Vozidlo(string spz)
        {
            var v = new bbDataIVVozidlo();
            v.Vozidlo.SPZ = spz;
            return v;
        }

        // Evaluation (frmPlanovaniRidicu, card loading): loaded data goes on the time line and
        // becomes the selection; loading the same vehicle again replaces it; removing the
        // selection takes it off both the data and the time line.
        [Fact]
        public void LoadedVehicleIsShownSelectedReplacedAndRemoved()
        {
            using (var screen = new DataIVScreen())
            {
                var first = Vozidlo("1A2 3456");
                screen.DataLoad(first, addToGraph: true, updateGraphRange: true);
                Assert.Same(first, screen.SelectedVehicleData);
                Assert.True(screen.Normy.Data.IsVisible(first));

                var again = Vozidlo("1A2 3456");
                screen.DataLoad(again, addToGraph: true, updateGraphRange: false);
                Assert.Equal(new[] { again }, screen.Data.Vozidla);
                Assert.Same(again, screen.SelectedVehicleData);

                screen.DataRemoveSelected();
                Assert.Empty(screen.Data.Vozidla);
                Assert.False(screen.Normy.Data.IsVisible(again));
                Assert.Null(screen.SelectedVehicleData);
            }
        }

        // A loaded control card, when selected and removed, leaves the data as well.
        [Fact]
        public void LoadedControlCardIsRemoved()
        {
            using (var screen = new DataIVScreen())
            {
                var karta = new bbDataIVKKarta { CHIPID = "1234", KKARTA = new lornerex.Welmerio.Objects.bbKKARTY() };
                screen.DataLoad(karta, addToGraph: true, updateGraphRange: false);
                Assert.Equal(new[] { karta }, screen.Data.KKarty);

                screen.DataRemoveSelected();
                Assert.Empty(screen.Data.KKarty);
            }
        }
    }
}
