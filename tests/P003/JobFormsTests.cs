using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WELMERIO;
using Xunit;

namespace WELMERIO.Tests.P003
{
    // Jobs 5, 18 and 21: the windows frmMainII opens come up, as it opens them, before any database
    // call (card loading with nothing forced, the evaluation window, both export windows).
    public class JobFormsTests
    {
        public static TheoryData<string> Forms => new TheoryData<string> { "VycteniKartyII", "PlanovaniRidicu", "DataKeKontrole", "DatabaseExport" };

        [Theory, MemberData(nameof(Forms))]
        public void Job_window_opens(string name)
        {
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            info.Uzivatel = new bbUZIVATEL();
            Func<Form> open = name switch
            {
                "VycteniKartyII" => () => new frmVycteniKartyII(info, 0, false, false, false),
                "PlanovaniRidicu" => () => new frmPlanovaniRidicu(info, 0, null, null),
                "DataKeKontrole" => () => new frmDataKeKontrole(info),
                _ => () => new frmDatabaseExport(info),
            };
            using (var f = open())
                Assert.NotEmpty(f.Controls);
        }
    }
}
