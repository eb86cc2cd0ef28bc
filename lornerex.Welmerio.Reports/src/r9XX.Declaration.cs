using System.Data.SqlClient;

using lornerex.Libs;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {
    }
}
