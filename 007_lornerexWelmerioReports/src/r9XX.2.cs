using System.Data.SqlClient;

using lornerex.Libs;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Objects.Reports;
using lornerex.Welmerio.Objects.Report;
using lornerex.Welmerio.Objects.Constants;

namespace lornerex.Welmerio.Reports
{
    public partial class r9XX : bbReport
    {
    }
}
