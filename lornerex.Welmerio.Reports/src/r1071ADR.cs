/*
 * Reuses the ADR report unchanged under its own report ID and report group; the new ID also gives
 * it a separate first-initialization marker.
 */
using lornerex.App;

namespace lornerex.Welmerio.Reports

{
    public class r1071ADR : r1070ADR

    {
        public r1071ADR()
        {
        }

        public r1071ADR(bbLng lng) : base(lng)
        {
        }

        public override string ReportID
        {
            get
            {
                return $"{REPLNG.RID_1071ADR}";
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpKrajskeUrady();
            }
        }
    }

}
