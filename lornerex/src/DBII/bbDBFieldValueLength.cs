namespace lornerex.DBII;

/// <summary>
/// Named lengths for bbDBFieldValueAttribute (an int length).
/// </summary>
public static class bbDBFieldValueLength {
    public const int Normal = 50;
}
