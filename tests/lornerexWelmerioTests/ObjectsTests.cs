using System;
using System.Collections.Generic;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Objects;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    public class ObjectsTests
    {
        // Users: the administrator that the database version script creates can be neither
        // created again nor deleted, whatever the case of its login. Both guards run before the
        // commander is touched, so no database is needed.
        [Theory]
        [InlineData("SADMIN")]
        [InlineData("sadmin")]
        public void ProtectedAdministratorIsRefused(string login)
        {
            var u = new bbUZIVATEL { LOGIN = login, PASS = "x" };
            var del = Assert.ThrowsAny<Exception>(() => u.Delete(null!, true));
            Assert.IsNotType<NullReferenceException>(del);
            var ins = Assert.ThrowsAny<Exception>(() => u.Insert(null!, bbDBUpdateMode.MarkDatChange, false));
            Assert.IsNotType<NullReferenceException>(ins);
        }

        // Login: the stored password is the hash, recognised as such so that a save does not
        // hash it twice; an empty password stays empty.
        [Fact]
        public void PasswordHashIsStableAndRecognised()
        {
            string h = bbUZIVATEL.Hash("heslo");
            Assert.True(bbUZIVATEL.IsHashed(h));
            Assert.False(bbUZIVATEL.IsHashed("heslo"));
            Assert.Equal(h, bbUZIVATEL.Hash("heslo"));
            Assert.NotEqual(h, bbUZIVATEL.Hash("heslo2"));
            Assert.Equal(string.Empty, bbUZIVATEL.Hash(string.Empty));
        }

        // Services (watchdog): the date a message was last notified reads back as written,
        // here under an English culture, so the acknowledgement is not reset on the next run.
        [Fact]
        public void WatchdogStateDateReadsBack()
        {
            var kultura = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var stav = new lornerex.Welmerio.WatchDog.bbWDParams("");
                stav.SetDate("NOTIFIEDDATE", new DateTime(2024, 3, 16));
                var nacteny = new lornerex.Welmerio.WatchDog.bbWDParams(stav.SaveToString());
                Assert.Equal(new DateTime(2024, 3, 16), nacteny.GetDate("NOTIFIEDDATE", new DateTime(1990, 1, 1)));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = kultura;
            }
        }

        // Inspection: the carrier origin picklist offers the third country in the middle, stored
        // as the code that FIR_ZEME_STR_STAT names so.
        [Fact]
        public void CarrierOriginPicklistOffersTheThirdCountry()
        {
            var values = new List<bbDMComboValue>();
            new bbKontrolaFirZemeCombo().GetComboValues(values);
            Assert.Equal((string)bbKONTROLA_LNG.strFirZeme_TretiZeme, values[1].Value);
            Assert.Equal(values[1].Value, bbKONTROLA.FIR_ZEME_STR_STAT((string)values[1].Key));
        }
    }
}
