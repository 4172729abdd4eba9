using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The sizes of the opening being deducted from a wall finish, as the finish calculators read
    /// them: the opening's own values of those names (mm, mm²); the area is its face area and the
    /// count one opening when it has no such value, the curtain-wall height the finished wall's
    /// height. The current instance's settings read through its property and entity controllers.
    /// </summary>
    public partial class CalculatorOptions
    {
        public double MQHeight
        {
            get
            {
                var own = OpeningValue("MQHeight");
                if (own.HasValue || CurrentInstance == null || CurrentInstance.Instance == null)
                {
                    return own ?? 0.0;
                }
                var box = CurrentInstance.Solid == null ? null : CurrentInstance.Solid.GetBoundingBox();
                return box == null ? 0.0 : (box.Max.Z - box.Min.Z) * MmPerFoot;
            }
        }

        public double Area
        {
            get
            {
                var own = OpeningValue("Area");
                if (own.HasValue || DeductInstance == null)
                {
                    return own ?? 0.0;
                }
                var box = DeductInstance.Instance == null || DeductInstance.Solid == null ? null : DeductInstance.Solid.GetBoundingBox();
                if (box == null)
                {
                    return 0.0;
                }
                var width = System.Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y) * MmPerFoot;
                return width * (box.Max.Z - box.Min.Z) * MmPerFoot;
            }
        }

        public double DoorWindowCount
        {
            get { return OpeningValue("DoorWindowCount") ?? (DeductInstance == null ? 0.0 : 1.0); }
        }

        public double AOpenSideWidth { get { return OpeningValue("AOpenSideWidth") ?? 0.0; } }
        public double BOpenSideWidth { get { return OpeningValue("BOpenSideWidth") ?? 0.0; } }
        public double COpenSideWidth { get { return OpeningValue("COpenSideWidth") ?? 0.0; } }
        public double DOpenSideWidth { get { return OpeningValue("DOpenSideWidth") ?? 0.0; } }
        public double KOpenSideWidth { get { return OpeningValue("KOpenSideWidth") ?? 0.0; } }
        public double BOpenSideHeight { get { return OpeningValue("BOpenSideHeight") ?? 0.0; } }
        public double COpenSideHeight { get { return OpeningValue("COpenSideHeight") ?? 0.0; } }
        public double AOpenHeight { get { return OpeningValue("AOpenHeight") ?? 0.0; } }
        public double AOpenAddtionHeight { get { return OpeningValue("AOpenAddtionHeight") ?? 0.0; } }
        public double EOpenDownDirectlyWidth { get { return OpeningValue("EOpenDownDirectlyWidth") ?? 0.0; } }
        public double EOpenDownDirectlyHeight { get { return OpeningValue("EOpenDownDirectlyHeight") ?? 0.0; } }
        public double FOpenUpDirectlyArea { get { return OpeningValue("FOpenUpDirectlyArea") ?? 0.0; } }
        public double QDKWidth { get { return OpeningValue("QDKWidth") ?? 0.0; } }
        public double DDKWidth { get { return OpeningValue("DDKWidth") ?? 0.0; } }
        public double CDKWidth { get { return OpeningValue("CDKWidth") ?? 0.0; } }
        public double CDKHeight { get { return OpeningValue("CDKHeight") ?? 0.0; } }
        public double SideLandscape { get { return OpeningValue("SideLandscape") ?? 0.0; } }
        public double SbjCexsArea { get { return OpeningValue("SbjCexsArea") ?? 0.0; } }
        public double LandscapeAreaSbjCShu { get { return OpeningValue("LandscapeAreaSbjCShu") ?? 0.0; } }
        public double AzqmArea { get { return OpeningValue("AzqmArea") ?? 0.0; } }

        /// <summary>The current instance's settings.</summary>
        public PropertyController PropertyController
        {
            get { return new PropertyController(CurrentInstance); }
        }

        /// <summary>The current instance's entity values.</summary>
        public ShiTiController ShiTiController
        {
            get { return new ShiTiController(CurrentInstance); }
        }

        /// <summary>The current instance's measure of the name (0 without one).</summary>
        public double GetMeasureValueByName(string name)
        {
            return CurrentInstance == null ? 0.0 : CurrentInstance.GetNamedNumber(name);
        }

        private double? OpeningValue(string name)
        {
            var value = DeductInstance == null ? null : DeductInstance.GetNamedValue(name);
            return value == null ? (double?)null : DeductInstance.GetNamedNumber(name);
        }
    }

    /// <summary>
    /// The settings of an instance (its named values).
    /// </summary>
    public class PropertyController
    {
        private readonly ModelInstance _instance;

        public PropertyController(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The named setting as a number, or the default when absent.</summary>
        public double GetDoubleValue(object propertyType, string name, double defaultValue)
        {
            return _instance == null || _instance.GetNamedValue(name) == null ? defaultValue : _instance.GetNamedNumber(name);
        }
    }

    /// <summary>
    /// The entity values of an instance (its named values).
    /// </summary>
    public class ShiTiController
    {
        private readonly ModelInstance _instance;

        public ShiTiController(ModelInstance instance)
        {
            _instance = instance;
        }

        public EntityValue getPropertyValue(string name)
        {
            return new EntityValue(_instance == null ? null : _instance.GetNamedValue(name));
        }
    }

    /// <summary>An entity value.</summary>
    public class EntityValue
    {
        private readonly object _value;

        public EntityValue(object value)
        {
            _value = value;
        }

        public string getAsString()
        {
            return _value == null ? null : System.Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
