namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// The kind of value a filtered property or parameter holds.
    /// </summary>
    public enum InterfaceType
    {
        String,
        Integer,
        Double
    }
}
