/*
 * Groups child timers under one parent timer and renders them as a single log line. A caller
 * creates it with an extra message, adds children in print order, then calls ToString, which
 * writes this timer's own times and ratios, then each child's text, then the extra message. Being
 * a BaseTimer itself, a Timers can be nested inside another.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BriraLin.RAC.Core.Calculate.CalculateEngine.Timer
{
    /// <summary>
    /// 多个计时器
    /// </summary>
    public partial class Timers : BaseTimer
    {
        /// <summary>
        /// 额外的消息
        /// </summary>
        private readonly string _extraMessage;

        private IList<BaseTimer> _baseTimers;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="extraMessage">额外的消息</param>
        public Timers(string extraMessage)
        {
            _extraMessage = extraMessage;
            // The list is created once here; the private setter keeps outside code from replacing
            // it, though its contents can still change.
            BaseTimers = new List<BaseTimer>();
        }

        /// <summary>
        /// 本功能所有计时器。BriraLin.RAC.Core.CalculateEngine.Timers对象的集合
        /// </summary>
        public IList<BaseTimer> BaseTimers
        {
            get { return _baseTimers; }
            private set { _baseTimers = value; }
        }

        /// <summary>
        /// 添加一个计时器
        /// </summary>
        /// <param name="baseTimer">一个计时器</param>
        public void AddTimer(BaseTimer baseTimer)
        {
            BaseTimers.Add(baseTimer);
        }

        /// <summary>
        /// 转换成字符串，如果要统计用户功能，可以输出本信息到日志，以便补刷统计。
        /// </summary>
        public override string ToString()
        {
            // 设置格式化器
            NumberFormatInfo percent = new NumberFormatInfo();
            // Pattern 2 puts the percent sign before the number; these settings reach the ratio
            // values through their ToString calls.
            percent.PercentPositivePattern = 2;
            percent.PercentDecimalDigits = 2;

            StringBuilder stringInfo = new StringBuilder();
            foreach (BaseTimer baseTimer in BaseTimers)
            {
                // Child texts are joined with no separator, in the order they were added.
                stringInfo.Append(baseTimer.ToString());
            }
            return OperateTime.ToString(CultureInfo.CurrentCulture) + " " + Name + ": " + UseTime.TotalSeconds + "填充：" + Fill.ToString(percent) + "；" + BaseTime.TotalSeconds + "(" + BaseName + ") " + CalculateValue.ToString(percent) + "；" + CalculateTime.TotalSeconds + "(" + CalculateName + "算法) " +
                   Intersection.ToString(percent) + "；" + CalculateTime.TotalSeconds + "(相交计算算法) " + Filter.ToString(percent) + "；" + FilterTime.TotalSeconds + "(筛选算法)" + stringInfo + _extraMessage + "；";
        }
    }
}
