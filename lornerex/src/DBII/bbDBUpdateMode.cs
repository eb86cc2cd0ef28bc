namespace lornerex.DBII
{
    /// <summary>
    /// MarkDatChange is 0, so an unset field gets the default behavior described below; Ignore and
    /// Copy must be chosen explicitly.
    /// </summary>
    public enum bbDBUpdateMode
    {
        /// <summary>
        /// Changes are applied and bbDataobject.HasChanges set to true (default behavior).
        /// </summary>
        MarkDatChange,

        /// <summary>
        /// Changes are ignored and object is not sent to database at save (update at save for this item is abolished).
        /// </summary>
        Ignore,

        /// <summary>
        /// do not use!
        /// Changes are ignored and object copy is sent to database. 
        /// When in record update mode, this results in TWO records in database.
        /// MarkDatChange must be set to false to apply these changes and prevent saving of the
        /// modified base record - original will remain unmodified, but a copy will' be made.
        /// When in import record mode, the update at save mode will result in import of either
        /// new record or update on existing record.
        /// </summary>
        Copy
    }
}
