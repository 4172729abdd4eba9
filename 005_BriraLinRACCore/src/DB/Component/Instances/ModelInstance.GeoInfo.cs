using System;
using System.Globalization;
using BriraLin.RAC.Geometry.Calculate.DB.Component;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The instance's geometry as its box gives it (BBIsNullOrEmpty, BBVectorDelta).
        /// </summary>
        public InstanceGeoInfo GeoInfo
        {
            get { return new InstanceGeoInfo(BoundingBox); }
        }

        /// <summary>
        /// The instance's value under the code, converted to T: its calculated result (its text or
        /// its value) or else its element's parameter of that name; default(T) when it has none. The
        /// group (公共, the common values ...) names where the value is shown; a code names one value
        /// whatever its group.
        /// </summary>
        public T GetPropertyValue<T>(string code, string group)
        {
            object value = null;
            var result = AnalysisStatus == null ? null : AnalysisStatus.GetResult(code);
            if (result != null)
            {
                value = result.Text ?? (object)result.Value;
            }
            else
            {
                var parameter = Instance == null ? null : Instance.LookupParameter(code);
                if (parameter != null)
                {
                    value = parameter.AsString() ?? (object)parameter.AsDouble();
                }
            }
            if (value == null)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return default(T);
            }
        }
    }

    /// <summary>
    /// An instance's box: whether it has one with an extent, and its extent along X, Y and Z.
    /// </summary>
    public class InstanceGeoInfo
    {
        private readonly BoundingBox _box;

        public InstanceGeoInfo(BoundingBox box)
        {
            _box = box;
        }

        /// <summary>
        /// True without a box or with a box of no extent.
        /// </summary>
        public bool BBIsNullOrEmpty()
        {
            return _box == null || (_box.XMax - _box.XMin <= 0 && _box.YMax - _box.YMin <= 0 && _box.ZMax - _box.ZMin <= 0);
        }

        /// <summary>
        /// The box's extent (maximum less minimum) along X, Y and Z; zero without a box.
        /// </summary>
        public XYZ BBVectorDelta
        {
            get
            {
                return _box == null ? new XYZ(0, 0, 0) : new XYZ(_box.XMax - _box.XMin, _box.YMax - _box.YMin, _box.ZMax - _box.ZMin);
            }
        }
    }
}
