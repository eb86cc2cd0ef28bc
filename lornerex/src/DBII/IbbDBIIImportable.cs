
namespace lornerex.DBII
{
    /// <summary>
    /// Implementation of record import functionality.
    /// Allows for finding an existing record that matches imported record.
    /// </summary>
    public interface IbbDBIIImportable
    {
        /// <summary>
        /// Finds an existing row in database that matches imported record.
        /// goal is to find row that has the same values as the imported record, the most.
        /// non-matching conditions are created for each differing value, and optional conditions for non-differing values.
        /// all conditions must encapsulate null comparisons
        /// </summary>
        object AllreadyExists(bbDBCommander cmd);
    }
}
