using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    // Names r934UNKAct calls for steps rXXX and r9XX hold under other names: the user block of the
    // report (r9XX.UserSet) and the report's help (XHelp).
    public partial class rXXX
    {
        public static void SaveUser(bbReport rep, bbKONTROLAUZIVATEL user) => r9XX.UserSet(rep, user);

        public static void Open(bbDBAppInfo info, string help, ref bool noupdate) => XHelp(help, ref noupdate);

        public static void Open(string help, ref bool noupdate) => XHelp(help, ref noupdate);
    }
}
