namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// A property known by its name.
    /// </summary>
    public class StandardProperty
    {
        public StandardProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Whether the two are the same property (the same name).
        /// </summary>
        public bool IsEquals(StandardProperty other)
        {
            return other != null && other.Name == Name;
        }
    }

    /// <summary>
    /// The standard properties every component has.
    /// </summary>
    public static class StandardProperties
    {
        public static readonly StandardProperty Id = new StandardProperty("Id");
        public static readonly StandardProperty Thick = new StandardProperty("Thick");
    }
}
