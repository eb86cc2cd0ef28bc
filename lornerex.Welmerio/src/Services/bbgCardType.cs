namespace lornerex.Welmerio.Services
{
    /// <summary>Kind of tachograph card found in a reader (None while the reader is empty).</summary>
    public enum bbgCardType
    {
        None,
        Unknown,
        DriverCard,
        WorkshopCard,
        ControlCard,
        CompanyCard,
        ManufactoringCard
    }
}
