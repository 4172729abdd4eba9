namespace BriraLin.RAC.Core.DB.EO
{
    /// <summary>
    /// A drawing plane of a component, as the output screen's component tree lists them.
    /// </summary>
    public class EOComponentDrawPlane
    {
        public string Name { get; set; }
    }
}
