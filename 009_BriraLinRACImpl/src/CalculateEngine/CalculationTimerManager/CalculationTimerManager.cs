/*
 * Records named timers in the order they are added and writes each one's elapsed time, then the
 * sum of all of them, as one Debug entry in the framework log. The class is a shared composition
 * export, so one instance collects timers from every caller until Clear empties the list.
 * InitialRevitModel only stores the model reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.CalculateEngine.CalculationTimerManager
{
    [Export(typeof(ICalculationTimerManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class CalculationTimerManager:ICalculationTimerManager
    {
        /// <summary>
        /// Timers stay in the order they were added, and the summary lists them in that order. A
        /// timer added twice is listed twice and counted twice in the total.
        /// </summary>
        private readonly IList<BaseTimer> _list;
        private IRevitModel _revitModel;

        public CalculationTimerManager()
        {
            _list = new List<BaseTimer>();
        }

        /// <summary>
        /// The model whose calculation is timed.
        /// </summary>
        public void InitialRevitModel(IRevitModel revitModel)
        {
            _revitModel = revitModel;
        }

        public void AddTimer(BaseTimer timer)
        {
            _list.Add(timer);
        }

        public void SavetToLogger()
        {
            var builder = new StringBuilder();
            builder.AppendLine("计算用时统计:");
            foreach (var baseTimer in _list)
            {
                builder.AppendLine(string.Format(" {0}用时 {1}", baseTimer.Name, baseTimer.Elapsed));
            }
            // The sum starts from TimeSpan.Zero. Timers of 2 s and 3.5 s give 5.5 s, and an empty
            // list gives zero.
            var timespan = _list.Aggregate(default(TimeSpan), (total, eachTimer) => total.Add(eachTimer.Elapsed));
            builder.AppendLine(" 总用时 "+timespan);
            // The summary goes to the framework log at Debug level. Timers are kept until Clear is called,
            // so calling this twice repeats the earlier entries.
            FrameworkSetting.Logger.Debug(builder.ToString());
        }

        public void Clear()
        {
            _list.Clear();
        }
        /// <summary>
        /// Any product type other than Architecture or Structure falls through to the default path.
        /// </summary>
        private string GetSaveLoggerFileName(ProductType type)
        {
            switch (type)
            {
                case ProductType.Architecture:
                    return @"c:\ArcLogger.txt";
                case ProductType.Structure:
                    return @"c:\StrLogger.txt";
                default:
                    return @"c:\CalculatinLogger.txt";
            }
        }
    }
}
