/*
 * Wraps one DeMethodTemplate for editing. The scalar properties read and write the template, the
 * feature items are wrapped in QdFeatureDataView objects at construction, and the De items are
 * wrapped in DeDataView objects each time Refresh runs. Saving goes through ConfirmModifiedDatas,
 * which clears the template's method items and then hands the template, with its original
 * ComponentType, to the manager reached through the static MethodHandler. That handler is shared
 * by all instances and must be assigned before any instance confirms changes, and MethodDatas must
 * be assigned before Refresh.
 */
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.Windows.Input;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels
{
    /// <summary>
    /// 电构件算法模板类
    /// </summary>
    public class DeMethodTemplateView : NotificationObject, IMethodTemplateView
    {
        /// <summary>
        /// 算法模板管理
        /// </summary>
        private static IMethodTemplateManager _methodTemplateManager = null;
        /// <summary>
        /// 方法处理器的数据
        /// </summary>
        private static IMethodHandler _methodHandler = null;

        /// <summary>
        /// 电算法数据模板管理
        /// </summary>
        public static IMethodTemplateManager MethodTemplateManager
        {
            set { _methodTemplateManager = value; }
        }

        /// <summary>
        /// 方法处理器的数据
        /// </summary>
        public static IMethodHandler MethodHandler
        {
            // This setter is write-only and static, so the value is shared by every instance. It
            // is read only in ConfirmModifiedDatas, through its MethodTemplateManager.
            set { _methodHandler = value; }
        }

        /// <summary>
        /// Holds the write date as text, taken once in the constructor. Setting WriteDate changes
        /// only this string, not the template.
        /// </summary>
        private string _innerWriteDate;
        /// <summary>
        /// 模板数据
        /// </summary>
        private DeMethodTemplate _innerTemplate = null;

        /// <summary>
        /// 模板原始类型
        /// </summary>
        private ComponentType _originalTemplateType = null;

        /// <summary>
        /// 编号
        /// </summary>
        public int Id
        {
            get { return _innerTemplate.Id; }
            set
            {
                _innerTemplate.Id = value;
                RaisePropertyChanged("Id");
            }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public string WriteDate
        {
            get { return _innerWriteDate; }
            set
            {
                _innerWriteDate = value;
                RaisePropertyChanged("WriteDate");
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _innerTemplate.Name; }
            set
            {
                _innerTemplate.Name = value;
                RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// 算法说明
        /// </summary>
        public string MethodDescription
        {
            get { return _innerTemplate.MethodDescription; }
            set
            {
                _innerTemplate.MethodDescription = value;
                RaisePropertyChanged("MethodDescription");
            }
        }
        /// <summary>
        /// 自动判别条件
        /// </summary>
        public string AutoJudgeCondition
        {
            get { return _innerTemplate.AutoJudgeCondition; }
            set
            {
                _innerTemplate.AutoJudgeCondition = value;
                RaisePropertyChanged("AutoJudgeCondition");
            }
        }
        /// <summary>
        /// 编辑条件
        /// </summary>
        public ICommand EditConditionCommand { get; set; }

        /// <summary>
        /// 算法数据集合
        /// </summary>
        public List<IMethodDataView> MethodDatas { get; set; }
   
        /// <summary>
        /// 算法数据
        /// </summary>
        public IMethodDataView MethodData { get; set; }

        public List<QdFeatureDataView> FeatureViewDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeMethodTemplateView(DeMethodTemplate methodTemplate, ComponentType origType)
        {
            _innerTemplate = methodTemplate;
            _originalTemplateType = origType;
            // This is a snapshot: later changes to the template's WriteDate do not show in the
            // WriteDate property.
            _innerWriteDate = _innerTemplate.WriteDate.ToString();

            // One QdFeatureDataView is made per feature item in the template's order, then the
            // list is reordered by ProperlySort before the commands are created.
            FeatureViewDatas = new List<QdFeatureDataView>();
            foreach (QdMethodFeatureItem item in methodTemplate.MethodFeatureItems)
            {
                FeatureViewDatas.Add(new QdFeatureDataView(item));
            }

            FeatureViewDatas.ProperlySort();
            InitCommands();

        }
        /// <summary>
        /// 清空计算式数据
        /// </summary>
        private void ClearMethodData()
        {
            _innerTemplate.ClearMethodItems();
        }
        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitCommands()
        {
            EditConditionCommand = new DelegateCommand(() => { });
        }
          
        /// <summary>
        /// Exposes the wrapped template as its base type. It is the same object that the properties
        /// and ConfirmModifiedDatas change.
        /// </summary>
        public MethodTemplateBase InnerTemplate { get { return _innerTemplate; } }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // The constructor does not create MethodDatas, so a caller must assign a list before
            // calling Refresh. The list is emptied and refilled in place, so anyone holding it
            // keeps the same instance.
            MethodDatas.Clear();
            foreach (DeMethodDeItem de in _innerTemplate.MethodDeItems)
            {
                MethodDatas.Add(new DeDataView(de));
            }
        }
        /// <summary>
        /// 确认修改的数据
        /// </summary>
        public void ConfirmModifiedDatas()
        {
            // The items are cleared on the template before it is passed on, so the manager
            // receives it as ClearMethodItems leaves it. _originalTemplateType is passed exactly
            // as it was given to the constructor.
            ClearMethodData();
            // This throws if MethodHandler was never set, since the static field starts as null.
            _methodHandler.MethodTemplateManager.UpdateDeMethodTemplate(_originalTemplateType, _innerTemplate);
        }
    }
}
