/*
 * Holds the state of the A付 creation dialog for the view to bind to: each property setter stores
 * its value and raises PropertyChanged, and the OK command only records a positive DialogResult.
 * MEF creates one shared instance through the private importing constructor, which stores the
 * group manager, builds the command and fills in defaults. Because the instance is shared, the
 * defaults are applied once, and values a user changes carry over to later views that import it;
 * TuFangCreationView clears DialogResult when it receives the model.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.TuFangCreators.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Core.Core.ComponentManager;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;

    /// <summary>
    /// A付创建界面viewmodel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "RAC团队所有类库,开启后编译严重滞后")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "RAC团队所有类库,开启后编译严重滞后")]
    [SuppressMessage("Microsoft.Maintainability", "CA1503:AvoidExcessiveComplexity", Justification = "VIEW MODEL只供VIEW调用")]
    public class TuFangCreationViewModel:NotificationObject
    {
        #region 构造函数



        /// <summary>
        /// 构造函数
        /// </summary>
        [ImportingConstructor]
        private TuFangCreationViewModel(IComponentGroupManager componentGroupManager)
        {
            // MEF calls this private constructor through ImportingConstructor and supplies the
            // group manager; with CreationPolicy.Shared this runs once per container, not once per
            // window.
            m_ComponentGroupManager = componentGroupManager;
            // The command passes the window as its parameter, but DoOnOkOperation does not use it;
            // it only sets DialogResult, and nothing here closes the window.
            OnOkCommand = new DelegateCommand<Window>(DoOnOkOperation);
            // Defaults are set after the command exists; each setter raises PropertyChanged,
            // though no view is bound yet at this point.
            DoOnLoadingOperation();
        }

        /// <summary>
        /// 加载时的初始化方法
        /// </summary>
        private void DoOnLoadingOperation()
        {
            // All five component checkboxes start ticked, so by default every listed component
            // kind is selected.
            IsDuJiChecked = true;
            IsTiaoJiChecked = true;
            IsJiChuLiangChecked = true;
            IsFaBanChecked = true;
            IsKengJiChecked = true;

            Name = "A付";
            // The working-face width is kept as text, so "0.8" is not parsed or validated in this
            // class; FangPoXiShu and WaTuShenDu get no default and stay null.
            GongZuoMianKuan = "0.8";
            // Only IsAutoCreating is set, so IsHandedCreating stays false. The two are separate
            // fields, and setting one never changes the other here.
            IsAutoCreating = true;
        }

        /// <summary>
        /// 确定按钮操作事件
        /// </summary>
        private void DoOnOkOperation(Window wnd)
        {
            // DialogResult has no change notification, so a binding to it will not see this
            // change; code must read the property directly. Nothing in this class sets it to
            // false.
            DialogResult = true;
        }
        #endregion

        #region 字段
        private readonly IComponentGroupManager m_ComponentGroupManager;

        private string m_Name;

        private string m_GongZuoMianKuan;

        private string m_FangPoXiShu;

        private string m_WaTuShenDu;

        private bool m_IsDuJiChecked;

        private bool m_IsTiaoJiChecked;

        private bool m_IsJiChuLiangChecked;

        private bool m_IsFaBanChecked;

        private bool m_IsKengJiChecked;

        private bool m_IsAutoCreating;

        private bool m_IsHandedCreating;

        /// <summary>
        /// The three item lists are never assigned in this class, so they stay null until a caller
        /// sets the matching property.
        /// </summary>
        private IList<string> m_HwtItems;

        private IList<string> m_FpxsItems;

        private IList<string> m_GzmkItems;

        #endregion

        #region 公共属性

        /// <summary>
        /// 【确定】按钮命令
        /// </summary>
        public DelegateCommand<Window> OnOkCommand { get; set; }

        /// <summary>
        /// A付名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                // Setters assign and notify unconditionally, even when the value is unchanged. The
                // string passed to RaisePropertyChanged must match the property name exactly, or
                // bound controls will not refresh.
                m_Name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// A付的工作区宽
        /// </summary>
        public string GongZuoMianKuan
        {
            get { return m_GongZuoMianKuan; }
            set
            {
                m_GongZuoMianKuan = value;
                RaisePropertyChanged("GongZuoMianKuan");
            }
        }

        /// <summary>
        /// A付的坡比系数
        /// </summary>
        public string FangPoXiShu
        {
            get { return m_FangPoXiShu; }
            set
            {
                m_FangPoXiShu = value;
                RaisePropertyChanged("FangPoXiShu");
            }
        }

        /// <summary>
        /// A付的挖土深度
        /// </summary>
        public string WaTuShenDu
        {
            get { return m_WaTuShenDu; }
            set
            {
                m_WaTuShenDu = value;
                RaisePropertyChanged("WaTuShenDu");
            }
        }
        /// <summary>
        /// A付的独基构件是否创建
        /// </summary>
        public bool IsDuJiChecked
        {
            get { return m_IsDuJiChecked; }
            set
            {
                m_IsDuJiChecked = value;
                RaisePropertyChanged("IsDuJiChecked");
            }
        }

        /// <summary>
        /// A付的条基构件是否创建
        /// </summary>
        public bool IsTiaoJiChecked
        {
            get { return m_IsTiaoJiChecked; }
            set
            {
                m_IsTiaoJiChecked = value;
                RaisePropertyChanged("IsTiaoJiChecked");
            }
        }

        /// <summary>
        /// A付的基础梁构件是否创建
        /// </summary>
        public bool IsJiChuLiangChecked
        {
            get { return m_IsJiChuLiangChecked; }
            set
            {
                m_IsJiChuLiangChecked = value;
                RaisePropertyChanged("IsJiChuLiangChecked");
            }
        }

        /// <summary>
        /// A付的筏板构件是否创建
        /// </summary>
        public bool IsFaBanChecked
        {
            get { return m_IsFaBanChecked; }
            set
            {
                m_IsFaBanChecked = value;
                RaisePropertyChanged("IsFaBanChecked");
            }
        }

        /// <summary>
        /// A付的坑井构件是否创建
        /// </summary>
        public bool IsKengJiChecked
        {
            get { return m_IsKengJiChecked; }
            set
            {
                m_IsKengJiChecked = value;
                RaisePropertyChanged("IsKengJiChecked");
            }
        }

        /// <summary>
        /// A付是否自动创建
        /// </summary>
        public bool IsAutoCreating
        {
            get { return m_IsAutoCreating; }
            set
            {
                m_IsAutoCreating = value;
                RaisePropertyChanged("IsAutoCreating");
            }
        }

        /// <summary>
        /// A付是否手工创建
        /// </summary>
        public bool IsHandedCreating
        {
            get { return m_IsHandedCreating; }
            set
            {
                m_IsHandedCreating = value;
                RaisePropertyChanged("IsHandedCreating");
            }
        }

        /// <summary>
        /// A付创建的返回值
        /// </summary>
        public bool? DialogResult { get; set; }

        /// <summary>
        /// A付的Hwt下拉项
        /// </summary>
        public IList<string> HwtItems
        {
            // Only replacing the list raises a HwtItems notification; edits to the list itself
            // reach bound controls only if the list object reports collection changes.
            get { return m_HwtItems; }
            set
            {
                m_HwtItems = value;
                RaisePropertyChanged("HwtItems");
            }
        }

        /// <summary>
        /// A付的坡比系数
        /// </summary>
        public IList<string> FpxsItems
        {
            get { return m_FpxsItems; }
            set
            {
                m_FpxsItems = value;
                RaisePropertyChanged("FpxsItems");
            }
        }

        /// <summary>
        /// A付的工作面宽
        /// </summary>
        public IList<string> GzmkItems
        {
            get { return m_GzmkItems; }
            set
            {
                m_GzmkItems = value;
                RaisePropertyChanged("GzmkItems");
            }
        }
        #endregion
    }
}
