namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    /// <summary>
    /// The converter a UnitDisplayConverter shows volumes with (the report providers make one with
    /// it); nothing more is called on it.
    /// </summary>
    public class VolumeUnitShowConverter
    {
    }
}
