namespace lornerex.App.Datamodel
{
    /// <summary>
    /// A type registered in bbDatamodel with the properties its data-model attributes describe.
    /// </summary>
    internal class _DMType
    {
        public Type Type { get; }
        public Info.bbDMClassDescription Description { get; }

        public _DMType(Type type)
        {
            Type = type;
            Description = new Info.bbDMClassDescription(type);
        }

        public List<Info.bbDMPropertyDescription> Values() => Description.properties();
    }
}
