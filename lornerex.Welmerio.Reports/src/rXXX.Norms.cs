using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    // The norm choice of rXXX.PrepareNorms (rXXX.PrepareNorms.cs) reads the favourite norm and the report's
    // norm-list setting; the other steps it names stand in rXXX.Lookups.cs (PermitGroup, GetResult,
    // ParseResults, ParseResult, NoResult).
    public partial class rXXX
    {
        static bool containsResult(AetrResults results, AetrResult result)
        {
            return results.Contains(result);
        }

        /// <summary>
        /// True when the report lists the real time rather than a norm (its norm-list setting),
        /// so no norm is taken for it by default.
        /// </summary>
        static bool noNormList(string reportid)
        {
            return REPParams.GetParam(reportid + ReportStrings.NormListCode()) == (string)REPLNG.r906normlisttime;
        }

        /// <summary>
        /// The local code of the report's favourite norm; empty (any code) when none is stored
        /// or known.
        /// </summary>
        static string getActualResultNorma(milaBexReport rep)
        {
            string favourite = REPParams.GetParam(rep.ReportID + Rp._FAVOURITE_NORMFORRESULT);
            foreach (AetrNorma n in AetrManager.Normy)
                if (favourite != string.Empty && n.Description == favourite)
                    return n.LocCode;
            return string.Empty;
        }
    }
}
