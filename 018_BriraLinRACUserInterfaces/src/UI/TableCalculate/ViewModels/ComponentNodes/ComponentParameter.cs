/*
 * Notifying model for one calculation parameter: setting the name, code, unit or string value
 * raises a change notification for that property, and DisplayName joins the name and unit.
 * ComponentNode pairs these objects with property rows by Name and finds special ones by
 * ParameterCode.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes
{
    /// <summary>
    /// 构件计算参数
    /// </summary>
    public class ComponentParameter: NotificationObject
    {
        private string name;

        /// <summary>
        /// 参数名
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string parameterCode;

        public string ParameterCode
        {
            get { return this.parameterCode; }
            set
            {
                parameterCode = value;
                RaisePropertyChanged("ParameterCode");
            }
        }

        private string unit;
        public string Unit
        {
            get { return this.unit; }
            set
            {
                unit = value;
                RaisePropertyChanged("Unit");
            }
        }


        /// <summary>
        /// 参数显示名: 参数名 + 参数单位
        /// </summary>
        public string DisplayName
        {
            get
            {
                // E.g. Name "Length" with unit "m" gives "Length[m]", and a null unit gives
                // "Length[]"; setting Name or Unit raises no notification for DisplayName.
                return Name + "[" + unit + "]";
            }
        }

        private string parameterValue;

        /// <summary>
        /// 参数值
        /// </summary>
        public string ParameterValue
        {
            get { return this.parameterValue; }
            set
            {
                parameterValue = value;
                RaisePropertyChanged("ParameterValue");
            }
        }
    }
}
