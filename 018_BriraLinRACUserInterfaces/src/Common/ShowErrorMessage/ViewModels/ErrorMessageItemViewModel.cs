/*
 * Holds one row of a check-result tree: an error code and texts, the element the error concerns,
 * and flags for whether the row is repaired or ignored. Rows nest, and a parent gathers children
 * through AddChilds and listens to their property changes, so that when every child is repaired
 * the parent marks itself repaired too. A parent with no element takes its repair availability
 * from its children. Repair runs through handlers attached to Reparied: RaiseRepairHandle calls
 * them and then flags the row. Ignoring a row is written through the UI service while a project is
 * open, and CheckAndRemoveInvaildElements empties rows whose element is no longer valid and raises
 * Destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Common;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels
{
    public partial class ErrorMessageItemViewModel : NotificationObject
    {
        readonly List<string> checkedElementidList;

        /// <summary>
        /// Childs is readonly and can be set only here, so every row starts with an empty, non-null
        /// child list, which AddChilds and the repair checks rely on.
        /// </summary>
        public ErrorMessageItemViewModel()
        {
            Childs = new List<ErrorMessageItemViewModel>();
        }

        private string _code;

        public string Code
        {
            get { return _code; }
            set { SetProperty(ref _code, value); }
        }

        /// <summary>
        /// 构件
        /// </summary>
        private IElement _element;

        /// <summary>
        /// 构件
        /// </summary>
        public IElement Element
        {
            get
            {
                return _element;
            }
            set
            {
                // ElementUniqueID follows Element: null gives an empty string, otherwise the
                // element's UniqueId. It is updated before the Element change is raised.
                ElementUniqueID = value == null ? "" : value.UniqueId;
                SetProperty(ref _element, value);
            }
        }
        /// <summary>
        /// 构件UiniqueID
        /// </summary>
        private string _elementUniqueID;

        /// <summary>
        /// 构件UiniqueID
        /// </summary>
        public string ElementUniqueID
        {
            get
            {
                return _elementUniqueID;
            }
            set { SetProperty(ref _elementUniqueID, value); }
        }

        private IList<IElement> _relationElements;

        public IList<IElement> RelationElements
        {
            get { return _relationElements; }
            set { SetProperty(ref _relationElements, value); }
        }

        /// <summary>
        /// 构件名称
        /// </summary>
        private string _elementName;

        /// <summary>
        /// 构件名称
        /// </summary>
        public string ElementName
        {
            get { return _elementName; }
            set { SetProperty(ref _elementName, value); }
        }

        /// <summary>
        /// 构件类别
        /// </summary>
        private string _elementCategory;

        /// <summary>
        /// 构件类别
        /// </summary>
        public string ElementCategory
        {
            get { return _elementCategory; }
            set { SetProperty(ref _elementCategory, value); }
        }
        /// <summary>
        /// 层名称
        /// </summary>
        private BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer _level;

        /// <summary>
        /// 层名称
        /// </summary>
        public BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer Level
        {
            get { return _level; }
            set { SetProperty(ref _level, value); }
        }
        /// <summary>
        /// 小类
        /// </summary>
        private string _errorLittleType;

        /// <summary>
        /// 小类
        /// </summary>
        public string ErrorLittleType
        {
            get { return _errorLittleType; }
            set { SetProperty(ref _errorLittleType, value); }
        }
        /// <summary>
        /// 大类
        /// </summary>
        private string _errorBigType;

        /// <summary>
        /// 大类
        /// </summary>
        public string ErrorBigType
        {
            get { return _errorBigType; }
            set { SetProperty(ref _errorBigType, value); }
        }
        /// <summary>
        /// 错误描述
        /// </summary>
        private string _errorDescription;

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorDescription
        {
            get { return _errorDescription; }
            set { SetProperty(ref _errorDescription, value); }
        }
        /// <summary>
        /// 依据
        /// </summary>
        private string _basis;

        /// <summary>
        /// 依据
        /// </summary>
        public string Basis
        {
            get { return _basis; }
            set { SetProperty(ref _basis, value); }
        }
        /// <summary>
        /// 需要删除
        /// </summary>
        public bool IsNeedDelete
        {
            get
            {
                // True only when an element is set and reports itself invalid. A row with no
                // element, such as a group row, returns false here, and also false from IsEnabled
                // and IsLocateEnable below.
                if (Element != null && Element.IsValidObject == false)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 可以编辑
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (Element != null && Element.IsValidObject == true)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 可以定位
        /// </summary>
        public bool IsLocateEnable
        {
            get
            {
                if (Element != null && Element.IsValidObject == true)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 可以修复
        /// </summary>
        public bool IsRepairEnable
        {
            get
            {
                // An element row can be repaired only while its element exists; a group
                // can be repaired if any child can, checked recursively.
                if (Element != null)
                {
                    return Element.IsValidObject;
                }
                else if (Childs != null && Childs.Count > 0)
                {
                    return Childs.Any(it => it.IsRepairEnable);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// These strings are passed to RaisePropertyChanged and compared in item_PropertyChanged,
        /// so they must match the property names exactly. IsEnabled depends only on Element, but
        /// IsRepaired and IsIgnore raise its change so bindings read it again.
        /// </summary>
        public const string IsEnabledPropertyName = "IsEnabled";
        public const string IsRepairedPropertyName = "IsRepaired";
        bool _isRepaired;
        /// <summary>
        /// 已经修复或删除
        /// </summary>
        public bool IsRepaired
        {
            get
            {
                return _isRepaired;
            }
            set
            {
                // Setting the current value does nothing, so there is no notification and no
                // cascade. Marking a row repaired clears an ignored flag through the IsIgnore
                // setter, which also writes that change through the service, before the repaired
                // change is raised.
                if (_isRepaired != value)
                {
                    _isRepaired = value;
                    if (value && _isIgnore)
                    {
                        IsIgnore = false;
                    }
                    RaisePropertyChanged(IsRepairedPropertyName);
                    RaisePropertyChanged(IsEnabledPropertyName);
                }
            }
        }

        bool _isIgnore;
        public bool IsIgnore
        {
            get
            {
                return _isIgnore;
            }
            set
            {
                // The flag is written through only on a real change, and only while projectId is
                // above zero. With no project open, the change stays in memory but the IsEnabled
                // notification is still raised.
                if (_isIgnore != value)
                {
                    _isIgnore = value;
                    if (AppData.projectId > 0)
                    {
                        AppViewModel.UIService.SetCheckResultIgnore(AppData.projectId, Code, Element, value, AppData.appUser.Account);
                    }
                    RaisePropertyChanged(IsEnabledPropertyName);
                }
            }
        }
        /// <summary>
        /// Add children through AddChilds. A child added straight to this list is not subscribed,
        /// so the parent does not follow that child's repaired state.
        /// </summary>
        public readonly IList<ErrorMessageItemViewModel> Childs;

        EventHandler _repairEventHandle;
        EventHandler _destroyedEventHandle;


        public void AddChilds(IEnumerable<ErrorMessageItemViewModel> items)
        {
            // Null or empty input returns at once. The same item passed twice is subscribed twice
            // and listed twice.
            if (items == null || items.Count() == 0) return;
            foreach (var item in items)
            {
                item.PropertyChanged += item_PropertyChanged;
                Childs.Add(item);
            }
        }

        void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Recomputed from all children on every child's IsRepaired change. For example, with
            // three children and two repaired the result is false; repairing the third gives true,
            // and un-repairing any one gives false again. The parent raises its own notifications
            // only when this result flips, and that can in turn update its own parent.
            if (e.PropertyName == IsRepairedPropertyName)
            {
                var allRepaired = Childs.All(child => child.IsRepaired);
                IsRepaired = allRepaired;//将同个构件的错误信息项目一起修复或不修复。
            }
        }

        /// <summary>
        /// 触发修复构件
        /// </summary>
        public void RaiseRepairHandle()
        {
            // With no handler attached, nothing happens and the row stays unrepaired. Otherwise
            // the handlers run first, and IsRepaired is set only after they return, so an
            // exception in a handler leaves the flag unchanged.
            if (_repairEventHandle != null)
            {
                _repairEventHandle(this, EventArgs.Empty);
                IsRepaired = true;
            }
        }

        /// <summary>
        /// The accessors store handlers in the private delegate fields, so that RaiseRepairHandle
        /// and CheckAndRemoveInvaildElements can invoke them directly.
        /// </summary>
        public event EventHandler Reparied
        {
            add { _repairEventHandle += value; }
            remove { _repairEventHandle -= value; }
        }

        public event EventHandler Destroyed
        {
            add { _destroyedEventHandle += value; }
            remove { _destroyedEventHandle -= value; }
        }
        string _ignoreText;
        public string IgnoreText
        {
            get { return _ignoreText; }
            private set { SetProperty(ref _ignoreText, value); }
        }

        string _repairText;
        public string RepairText
        {
            get { return _repairText; }
            private set { SetProperty(ref _repairText, value); }
        }

        string _locationText;
        public string LocationText
        {
            get { return _locationText; }
            private set { SetProperty(ref _locationText, value); }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CheckAndRemoveInvaildElements()
        {
            if (Element != null)
            {
                // An element no longer valid is taken as gone: the row drops its
                // children, removes the stored result and raises Destroyed.
                if (!Element.IsValidObject)
                {
                    // The children are cleared first, then the stored result for this project,
                    // element and account is removed, and only then is Destroyed raised. Unlike
                    // IsIgnore, the service call here is not gated on projectId. Copying the
                    // delegate into a local makes the null check and the call use the same handler
                    // list.
                    Childs.Clear();
                    AppViewModel.UIService.RemoveCheckResult(AppData.projectId, Element, AppData.appUser.Account);
                    var handle = _destroyedEventHandle;
                    if (handle != null)
                    {
                        handle(this, EventArgs.Empty);
                    }
                }
            }
        }


    }
}
