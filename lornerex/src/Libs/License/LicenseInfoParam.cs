namespace lornerex.Libs.License
{
    /// <summary>
    /// One licence parameter (name and value) as listed by LicenseInfo.ParamValues.
    /// </summary>
    public class LicenseInfoParam
    {
        public string Name { get; }
        public string Value { get; }

        public LicenseInfoParam(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
