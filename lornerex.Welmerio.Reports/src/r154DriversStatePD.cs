namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Declares no members and does not derive from milaBexReport.
    /// </summary>
    public class r154DriversStatePD 
    { 
    }
}
