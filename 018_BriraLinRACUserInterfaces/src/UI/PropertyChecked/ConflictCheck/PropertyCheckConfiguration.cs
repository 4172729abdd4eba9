namespace BriraLin.Services.ConflictCheck
{
    /// <summary>
    /// A property to check, by name, with the description the check shows for it.
    /// </summary>
    public class PropertyCheckConfiguration
    {
        public string PropertyName { get; set; }

        public string PropertyDescription { get; set; }
    }
}
