using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Quantity
{
    /// <summary>
    /// The quantities of one result by kind. The quantity Type names is the result's Value; the
    /// others are kept as the result's named values under their kind's name. A result that has not
    /// said its kind takes the kind of the first quantity written to it.
    /// </summary>
    public partial class QuantityUnit
    {
        private readonly InterResult _result;
        private QuantityType _type;

        public QuantityUnit(InterResult result)
        {
            _result = result;
            Msg = new Dictionary<string, object>();
        }

        /// <summary>
        /// The kind of quantity the result's Value is. Changing it keeps the old Value under the old
        /// kind and makes Value the quantity of the new kind (kept before, or the Value unchanged).
        /// </summary>
        public QuantityType Type
        {
            get { return _type; }
            set
            {
                if (value == _type)
                {
                    return;
                }
                if (_type != QuantityType.None)
                {
                    _result[_type.ToString()] = _result.Value;
                }
                var kept = value == QuantityType.None ? null : _result[value.ToString()] as double?;
                if (kept.HasValue)
                {
                    _result.Value = kept.Value;
                }
                _type = value;
            }
        }

        public double Length
        {
            get { return Get(QuantityType.Length); }
            set { Set(QuantityType.Length, value); }
        }

        public double Width
        {
            get { return Get(QuantityType.Width); }
            set { Set(QuantityType.Width, value); }
        }

        public double Height
        {
            get { return Get(QuantityType.Height); }
            set { Set(QuantityType.Height, value); }
        }

        public double Area
        {
            get { return Get(QuantityType.Area); }
            set { Set(QuantityType.Area, value); }
        }

        public double SideArea
        {
            get { return Get(QuantityType.SideArea); }
            set { Set(QuantityType.SideArea, value); }
        }

        public double Volume
        {
            get { return Get(QuantityType.Volume); }
            set { Set(QuantityType.Volume, value); }
        }

        /// <summary>
        /// Notes on how the quantities were found, by heading (the rows of each note).
        /// </summary>
        public IDictionary<string, object> Msg { get; private set; }

        /// <summary>
        /// Sets every quantity to zero.
        /// </summary>
        public void ClearToZero()
        {
            _result.Value = 0.0;
            foreach (QuantityType type in System.Enum.GetValues(typeof(QuantityType)))
            {
                if (type != QuantityType.None && _result[type.ToString()] != null)
                {
                    _result[type.ToString()] = 0.0;
                }
            }
        }

        private double Get(QuantityType type)
        {
            if (type == _type || _type == QuantityType.None)
            {
                return _result.Value;
            }
            return _result[type.ToString()] as double? ?? 0.0;
        }

        private void Set(QuantityType type, double value)
        {
            if (_type == QuantityType.None)
            {
                _type = type;
            }
            if (type == _type)
            {
                _result.Value = value;
            }
            else
            {
                _result[type.ToString()] = value;
            }
        }
    }
}
