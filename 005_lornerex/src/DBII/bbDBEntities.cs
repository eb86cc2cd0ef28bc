namespace lornerex.DBII
{
    /// <summary>
    /// RemoveRecord is 0, so it is the default for an unset field.
    /// </summary>
    public enum bbDBCascadeDeleteMode
    {
        RemoveRecord,
        SetNull
    }

    public enum bbDBIndexType
    {
        index,
        uniqueIndex,
        uniqueConstraint
    }
}
