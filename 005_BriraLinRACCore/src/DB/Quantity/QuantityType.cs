namespace BriraLin.RAC.Core.DB.Quantity
{
    /// <summary>
    /// Which quantity of a component a value is: its length, width, height, area, side area or volume.
    /// None when a result has not said yet.
    /// </summary>
    public enum QuantityType
    {
        None = 0,
        Length,
        Width,
        Height,
        Area,
        SideArea,
        Volume
    }
}

namespace BriraLin.RAC.Core.DB.Quantity
{
    /// <summary>
    /// A quantity with its value (an area in mm², a volume in mm³ ...).
    /// </summary>
    public interface IQuantity
    {
        double Value { get; }
    }
}
