/*
 * Holds one detail row of a real-work statistic, built from a single RealWorkModel with a number
 * text supplied by the caller. The constructor copies name, unit, quantity, rule code and
 * location, and marks subtract rules in the expression text. Callers may then overwrite InstanceId
 * and LocationInfo for a specific instance.
 */
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using System;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    public class RealWorkItemData:DisplayObject
    {
        #region 字段
        string _num;
        string _elementName;
        string _layerInfo;
        string _unit;
        double _work;

        string _gjbh;
        string _locationInfo;
        string _expression;
        Guid _instanceId;
        string _sxlx;
        int _elementId;
        #endregion
        #region Public 属性
        public string Num { get { return _num; } set { _num = value; OnPropertyChanged("Num"); } }
        public string ElementName { get { return _elementName; } set { _elementName = value; OnPropertyChanged("ElementName"); } }
        public string LayerInfo { get { return _layerInfo; } set { _layerInfo = value; OnPropertyChanged("LayerInfo"); } }
        public string Unit { get { return _unit; } set { _unit = value; OnPropertyChanged("Unit"); } }
        /// <summary>
        /// DisplayWork is derived from _work, so its binding is refreshed too.
        /// </summary>
        public double Work { get { return _work; } set { _work = value; OnPropertyChanged("Work"); OnPropertyChanged("DisplayWork"); } }

        /// <summary>
        /// Quantity to two decimals followed by the unit text, e.g. 12 and "m2" give "12.00m2".
        /// </summary>
        public string DisplayWork { get { return _work.ToString("0.00") + _unit; } }
        public string Gjbh { get { return _gjbh; } set { _gjbh = value; OnPropertyChanged("Gjbh"); } }
        public string LocationInfo { get { return _locationInfo; } set { _locationInfo = value; OnPropertyChanged("LocationInfo"); } }
        public string Expression { get { return _expression; } set { _expression = value; OnPropertyChanged("Expression"); } }
        public Guid InstanceId { get { return _instanceId; } set { _instanceId = value; OnPropertyChanged("InstanceId"); } }
        public string Sxlx { get { return _sxlx; } set { _sxlx = value; OnPropertyChanged("Sxlx"); } }
        public int ElementId { get { return _elementId; } set { _elementId = value; OnPropertyChanged("ElementId"); } }
        #endregion
        #region 初始化
        /// <summary>
        /// 增加无参构造函数
        /// </summary>

        public RealWorkItemData() { }


        /// <summary>
        /// num is stored as given; RealWorkData passes "" for add rules and "-" for subtract rules.
        /// InstanceId keeps its default unless the caller sets it.
        /// </summary>
        public RealWorkItemData(RealWorkModel oneRealWorkModel, string num)
        {
            Num = num;
            ElementName = oneRealWorkModel.ComponentName;
            Unit = oneRealWorkModel.UnitInWords;
            Work = oneRealWorkModel.Work;
            Gjbh = oneRealWorkModel.RuleParameter.Gjbh;
            JGBH = oneRealWorkModel.JGBH;
            LocationInfo = oneRealWorkModel.LocationInfo;
            // Wraps the expression in parentheses and marks subtract rules: "L*H" with SubOrAdd
            // false gives "(L*H)  Delete", and with SubOrAdd true gives "(L*H)".
            Expression = "(" + oneRealWorkModel.WorkExpression + ")" + (oneRealWorkModel.RuleParameter.SubOrAdd ? "" : "  Delete");
        }
        #endregion
    }
}
