using lornerex.UI;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// Adds nothing to ValbevoTimeReal. The separate type gives the downloaded-day array its own
    /// element type.
    /// </summary>
    public class ValbevoDateOfDayDownloaded : ValbevoTimeReal
    {
    }
    public class ValbevoDateOfDayDownloadedRecordArray : ValbevoRecordArray<ValbevoDateOfDayDownloaded>
    {
        // For fileattributes only
        public override ValbevoRecordType GetRecordType()
        {
            return ValbevoRecordType.DateOfDayDownloaded;
        }
    }
}
