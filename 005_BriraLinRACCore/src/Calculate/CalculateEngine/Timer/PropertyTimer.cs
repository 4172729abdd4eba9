/*
 * Keeps a separate running time for each property on top of the count and total it inherits. The
 * AddTime(PropertyItem, TimeSpan) overload only updates the per-property dictionary and never
 * touches the inherited total. ToString writes one comma-separated row per property, then the
 * inherited count and total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.Timer
{
    public partial class PropertyTimer : CalculationTimer
    {
        //属性（或构件属性名称）对应的求解时间
        private readonly IDictionary<PropertyItem, TimeSpan> _dicoTime;

        public void AddTime(PropertyItem name, TimeSpan ts)
        {
            lock (_dicoTime)
            {
                // Items with a null or empty Name are ignored. The item itself must be non-null,
                // because its Name is read.
                if (string.IsNullOrEmpty(name.Name)) return;
                // The first time a property is seen it gets a zero entry, so the addition below
                // always has a value to add to.
                if (!_dicoTime.ContainsKey(name))
                    _dicoTime.Add(name, TimeSpan.Zero);
                // For example, 1.5 s and then 0.5 s for the same item leave 2 s in its entry.
                _dicoTime[name] = _dicoTime[name].Add(ts);
            }
        }

        public override string ToString()
        {
            // Each row is Code, Name and fractional seconds. The trailing base.ToString() is
            // CalculationTimer's, so the count appears again before the total.
            return string.Format("TotalCount:{0}", this.TotalCount) +
                   "构件属性编号,属性名称,求解时间(s)\r\n" +
                   string.Join("\r\n",
                               _dicoTime.Select(a =>
                                                a.Key.Code + "," +
                                                a.Key.Name + "," +
                                                a.Value.TotalSeconds)) +
                   "\r\n" + base.ToString();
        }
    }
}
