namespace AeccPartPublishingWizard
{
    /// <summary>
    /// A named property of a connection point (for example "Pipe Size")
    /// </summary>
    public class Property
    {
        public Property(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
