namespace lornerex.Welmerio.Objects
{
    /// <summary>What a document (bbDOKUMENTY) is attached to.</summary>
    public enum bbDOKUMENTYTarget
    {
        Kontrola,
        KontrolaRidici,
        KontrolaVozidla
    }

    /// <summary>What a saved download held (bbDKEYDATA.SaveDataIV).</summary>
    public enum bbDkeyDataType
    {
        card,
        vehicle,
        Card = card,
        Vehicle = vehicle
    }

    /// <summary>Stored setups of the analogue-disc editor.</summary>
    public enum bbDATABLOCK_KOT_EDIT_SETUP_GROUP
    {
        Silva,
        Light,
        Custom1,
        Minimal,
        SCAN,
        THIN
    }
}
