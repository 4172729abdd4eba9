/*
 * Stores one filter condition together with the symbol chosen for it, both as plain strings. The
 * accessors only read and write their fields, so no value is checked, trimmed or announced to a
 * view when it changes.
 */
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    ///     筛选条件数据项
    /// </summary>
    public partial class ConditionDataItem
    {
        /// <summary>
        ///     筛选条件
        /// </summary>
        private string condition;

        /// <summary>
        /// 符号选择
        /// </summary>
        private string symbol;

        /// <summary>
        ///     筛选条件
        /// </summary>
        public string Condition
        {
            get
            {
                return this.condition;
            }
            set
            {
                this.condition = value;
              
            }
        }

        /// <summary>
        ///     符号选择
        /// </summary>
        public string Symbol
        {
            get
            {
                return this.symbol;
            }
            set
            {
                // Any string is accepted here, including null or empty.
                this.symbol = value;
              
            }
        }
    }
}
