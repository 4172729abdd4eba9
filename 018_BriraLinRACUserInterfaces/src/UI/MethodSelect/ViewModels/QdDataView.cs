using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using Microsoft.Practices.Prism.ViewModel;
namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels
{
    /// <summary>
    /// 清单计算式数据视图
    /// </summary>
    public class QdDataView:NotificationObject, IMethodDataView
    {
        /// <summary>
        /// 对象
        /// </summary>
        private QdMethodQdItem _innerData = null;
        /// <summary>
        /// A bill item keeps no type text and no conversions: the view holds them.
        /// </summary>
        private string _typeInfo;
        private string _deConversion;
        private string _assignConversion;
        /// <summary>
        /// 编号
        /// </summary>
        /// <remarks>
        /// Getters that read the item throw if the view was built with a null item, since the
        /// constructor accepts null without a check.
        /// </remarks>
        public int Id
        {
            get { return _innerData.MethodItemId; }
            set
            {
                // Writes go to the wrapped item at once; there is no undo or copy to return to.
                _innerData.MethodItemId = value;
                RaisePropertyChanged("Id");
            }
        }
        /// <summary>
        /// 编号文本
        /// </summary>
        public string NumberText
        {
            get { return _innerData.NumberText; }
            set
            {
                _innerData.NumberText = value;
                RaisePropertyChanged("NumberText");
            }
        }
        /// <summary>
        /// 类型信息
        /// </summary>
        public string TypeInfo
        {
            get { return _typeInfo; }
            set
            {
                _typeInfo = value;
                RaisePropertyChanged("TypeInfo");
            }
        }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjName
        {
            get { return _innerData.Name; }
            set
            {
                _innerData.Name = value;
                RaisePropertyChanged("ProjName");
            }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return _innerData.Unit; }
            set
            {
                _innerData.Unit = value;
                RaisePropertyChanged("Unit");
            }
        }
        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression
        {
            get { return _innerData.Expression; }
            set
            {
                _innerData.Expression = value;
                RaisePropertyChanged("Expression");
            }
        }
        /// <summary>
        /// 扣除工程量转换说明
        /// </summary>
        public string DeConversion
        {
            get { return _deConversion; }
            set
            {
                _deConversion = value;
                RaisePropertyChanged("DeConversion");
            }
        }
        /// <summary>
        /// 分摊工程量转换说明
        /// </summary>
        public string AssignConversion
        {
            get { return _assignConversion; }
            set
            {
                _assignConversion = value;
                RaisePropertyChanged("AssignConversion");
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public QdDataView(QdMethodQdItem methodItem)
        {
            // The item is held by reference, so edits made here change the same object that other
            // code holds.
            _innerData = methodItem;
        }
    }
}
