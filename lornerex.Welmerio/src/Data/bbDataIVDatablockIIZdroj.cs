namespace lornerex.Welmerio.Data
{
    /// <summary>Where a data block comes from: card, vehicle unit, manual input or analogue disc.</summary>
    public enum bbDataIVDatablockIIZdroj
    {
        Karta,
        Vozidlo,
        Rucne,
        Kotoucek,
        // Named by the reports (r934, r937); no loader of 004 gives a block these sources.
        JinyDalekoCestny,
        SecondaryCarding
    }
}
