/*
 * Holds the quantities output for one component instance. It keeps the instance as an untyped
 * object, a flag that only the constructor sets, and a detail list that callers can read but not
 * replace.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    public class OutputQuantities
    {
        private bool _isQD;

        private IList<OutputItemDetail> _outputDetailList;

        public OutputQuantities(bool isQD)
        {
            this.IsQd = isQD;
        }
        /// <summary>
        /// 输出工程量所属的构件实例
        /// </summary>
        public object Param { get; set; }

        /// <summary>
        /// 是否是清单序列输出
        /// </summary>
        public bool IsQd
        {
            get { return _isQD; }
            // The setter is private, so the constructor is the only place this flag can be set.
            private set { _isQD = value; }
        }

        public IList<OutputItemDetail> OutputDetailList
        {
            get { return _outputDetailList; }
            private set { _outputDetailList = value; }
        }
    }
}
