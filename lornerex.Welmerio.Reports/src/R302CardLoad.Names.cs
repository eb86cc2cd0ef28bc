// Hidden names r302CardLoad reads on its own class (the first commit holds none of them):
// each text returns its own name; a template or image is a hidden resource and returns null.
namespace lornerex.Welmerio.Reports
{
    public partial class r302CardLoad
    {
        public const string CoordinateFormat = nameof(CoordinateFormat);
        public const string LatitudeItem = nameof(LatitudeItem);
        public const string LongitudeItem = nameof(LongitudeItem);
        public const string NoRecordsBlock = nameof(NoRecordsBlock);
        public const string OdometerItem = nameof(OdometerItem);
        public const string OperationItem = nameof(OperationItem);
        public const string PositionTimeItem = nameof(PositionTimeItem);
        public const string RecordBlock = nameof(RecordBlock);
        public const string RecordTimeItem = nameof(RecordTimeItem);
    }
}
