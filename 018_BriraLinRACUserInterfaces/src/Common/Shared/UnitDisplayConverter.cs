namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    /// <summary>
    /// The part of UnitDisplayConverter (Common/Converters) the report providers call: a converter
    /// made with the converters that show areas and volumes.
    /// </summary>
    public partial class UnitDisplayConverter
    {
        public UnitDisplayConverter(AreaUnitShowConverter areaConverter, VolumeUnitShowConverter volumeConverter)
        {
            AreaConverter = areaConverter;
            VolumeConverter = volumeConverter;
        }

        public AreaUnitShowConverter AreaConverter { get; private set; }

        public VolumeUnitShowConverter VolumeConverter { get; private set; }
    }
}
