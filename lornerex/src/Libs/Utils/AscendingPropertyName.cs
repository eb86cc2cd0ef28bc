namespace lornerex.Libs.Utils
{
    /// <summary>
    /// One sort key of bbPropertyComparer: property name and direction.
    /// </summary>
    public class AscendingPropertyName
    {
        public string PropertyName { get; }
        public bool Ascending { get; }

        public AscendingPropertyName(string propertyName, bool ascending)
        {
            PropertyName = propertyName;
            Ascending = ascending;
        }
    }
}
