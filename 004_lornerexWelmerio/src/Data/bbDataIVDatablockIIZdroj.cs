namespace lornerex.Welmerio.Data
{
    /// <summary>Where a data block comes from: card, vehicle unit, manual input or analogue disc.</summary>
    public enum bbDataIVDatablockIIZdroj
    {
        Karta,
        Vozidlo,
        Rucne,
        Kotoucek
    }
}
