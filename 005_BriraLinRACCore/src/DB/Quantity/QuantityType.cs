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
