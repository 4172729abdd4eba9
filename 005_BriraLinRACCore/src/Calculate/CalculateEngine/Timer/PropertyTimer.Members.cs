using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.Timer
{
    /// <summary>
    /// Times the calculation of one property of one instance.
    /// </summary>
    public partial class PropertyTimer
    {
        public PropertyTimer()
            : base(ComponentType.Null, 0)
        {
            _dicoTime = new Dictionary<PropertyItem, TimeSpan>();
        }

        public ModelInstance ModelInstance { get; set; }

        public PropertyItem PropertyItem { get; set; }

        /// <summary>
        /// The host the time was taken in.
        /// </summary>
        public HostSystemTypeSettings HostSystemTypeSettings { get; set; }
    }
}
