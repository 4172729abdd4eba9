using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The thicknesses a result is taken at (a decoration's layers) and its first number.
    /// </summary>
    public partial class InterResult
    {
        private readonly List<double> _thicknesses = new List<double>();

        /// <summary>
        /// The thicknesses the result is taken at, in order.
        /// </summary>
        public IList<double> Thicknesses
        {
            get { return _thicknesses; }
        }

        public void AddThickness(double thickness)
        {
            _thicknesses.Add(thickness);
        }

        /// <summary>
        /// Removes every thickness.
        /// </summary>
        public void RemoveThickness()
        {
            _thicknesses.Clear();
        }

        /// <summary>
        /// The first of the result's named values that is a number (in the order they were set);
        /// the result's value when none is.
        /// </summary>
        public double ObtainTheFirstNumberDouble()
        {
            foreach (var pair in this)
            {
                if (pair.Value is IConvertible && !(pair.Value is string) && !(pair.Value is bool))
                {
                    return Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                }
            }
            return Value;
        }
    }
}
