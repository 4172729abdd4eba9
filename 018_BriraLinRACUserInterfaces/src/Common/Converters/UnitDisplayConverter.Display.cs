using System;

namespace BriraLin.RAC.UserInterfaces.Common.Converters
{
    /// <summary>
    /// The kinds of quantity a value is shown as.
    /// </summary>
    public enum ConvertType
    {
        Length,
        Area,
        Volume,
        Width,
        Depth
    }

    /// <summary>
    /// The third part of UnitDisplayConverter: the unit a value is shown in by its kind, and a value shown
    /// with its unit.
    /// </summary>
    public partial class UnitDisplayConverter
    {
        /// <summary>
        /// Whether values are shown with their units.
        /// </summary>
        public bool ShowWithUnit { get; set; }

        /// <summary>
        /// The unit of lengths.
        /// </summary>
        public string DisplayUnitText
        {
            get { return GetDisplayUnit("长度"); }
        }

        /// <summary>
        /// The unit of the kind, and the kind's key.
        /// </summary>
        public Tuple<string, string> ConvertToStringByType(ConvertType type)
        {
            var key = type == ConvertType.Area ? "面积" : type == ConvertType.Volume ? "体积" : "长度";
            return Tuple.Create(GetDisplayUnit(key), key);
        }

        /// <summary>
        /// The value followed by the unit of its kind.
        /// </summary>
        public string Convert(string value, ConvertType type)
        {
            return value + ConvertToStringByType(type).Item1;
        }
    }
}
