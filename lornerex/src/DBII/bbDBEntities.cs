namespace lornerex.DBII
{
    /// <summary>
    /// RemoveRecord is 0, so it is the default for an unset field.
    /// </summary>
    public enum bbDBCascadeDeleteMode
    {
        RemoveRecord,
        SetNull,
        /// <summary>
        /// Referencing rows are left as they are (bbDBAdministration.DeleteCascade touches only the
        /// other two modes).
        /// </summary>
        None
    }

    public enum bbDBIndexType
    {
        index,
        uniqueIndex,
        uniqueConstraint
    }
}
