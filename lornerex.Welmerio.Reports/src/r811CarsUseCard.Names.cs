// Hidden names r811CarsUseCard reads (the first commit holds none): each returns its own name.
namespace lornerex.Welmerio.Reports
{
    public partial class r811CarsUseCard
    {
        static class bbStorage
        {
            public const string Checked = nameof(Checked);
            public const string True = nameof(True);
        }
    }
}
