namespace lornerex.Welmerio.Reports;

/// <summary>
/// См. "Инструкцию по размещению, использованию и хранению НСИ" <br />
/// <see href="https://sbis.ru/help/opendata/codelists"/>
/// </summary>
public partial class STK
{
    /// <summary>
    /// Returns the Relevance of the entry GetCaption finds for repid and kod.
    /// </summary>
    public static string GetRelevance(string repid, string kod)
    {
        return GetCaption(repid, kod).Relevance;
    }
}
