/*
 * Adds a component type and an item count to the shared time total, and writes the count ahead of
 * the base total text.
 */
using System.Threading;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.Timer
{
    public class CalculationTimer : BaseTimer
    {
        protected readonly ComponentType TypeId;
        protected readonly int TotalCount;


        public CalculationTimer(ComponentType type, int totalCount)
        {
            this.TypeId = type;
            this.TotalCount = totalCount;
        }

        public override string ToString()
        {
            // With a count of 5 and 2.5 seconds recorded, this gives "TotalCount:5,TotalTime:2.5
            // seconds.".
            return string.Format("TotalCount:{0},{1}", this.TotalCount,
                                 base.ToString());
        }
    }
}
