namespace lornerex.Welmerio.Reports
{
    public partial class NormInterval
    {
        /// <summary>
        /// Set on an interval that is kept for the calculation but gets no row of its own in the
        /// report (r052VUseCardForeign skips it). Off by default.
        /// </summary>
        public bool StopReport { get; set; }
    }
}
