using System;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.ZiDingYiCalculators
{
    /// <summary>
    /// The lengths of a custom (自定义) component.
    /// </summary>
    internal static class LengthFunctionHelper
    {
        /// <summary>
        /// The component's main length: the length of its location line; without one, the longer
        /// side of its box in plan; 0 without either.
        /// </summary>
        public static double GetMainLength(CalculatorOptions options)
        {
            var instance = options == null ? null : options.Component;
            var element = instance == null ? null : instance.Instance;
            if (element == null)
            {
                return 0.0;
            }
            var location = element.Location as ILocationCurve;
            if (location != null && location.Curve != null)
            {
                return location.Curve.Length;
            }
            var box = element.get_BoundingBox(null);
            if (box == null || box.Min == null || box.Max == null)
            {
                return 0.0;
            }
            return Math.Max(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y);
        }
    }
}
