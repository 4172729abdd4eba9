/*
 * Holds a property's name, code and enabled flag as plain get-set values.
 */
using System.Windows;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Models
{
    /// <summary>
    /// No change notification is raised, so WPF bindings to these properties do not see values
    /// changed after the binding first reads them.
    /// </summary>
    public class PropertyData 
    {
        /// <summary>
        /// These backing fields are reached only through the three properties. The strings start as
        /// null and the flag starts as false.
        /// </summary>
        private string pd_name;
        private string pm_code;
        private bool enable;

        /// <summary>
        /// 属性名称
        /// </summary>
        public string PropertyName
        {
            get
            {
                return this.pd_name;
            }
            set
            {
                this.pd_name = value;
            }
        }

        /// <summary>
        /// 属性代码
        /// </summary>
        public string PropertyCode
        {
            get
            {
                return this.pm_code;
            }
            set
            {
                this.pm_code = value;
            }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool IsEnable
        {
            get { return this.enable; }
            set
            {
                this.enable = value;
            }
        }
    }
}
