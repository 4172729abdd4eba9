/*
 * Drives a component filter window inside Revit. It keeps three injected child view models for the
 * type, value and condition choices. When any of its own bound properties changes, other than the
 * names listed in the handler, it clears earlier results and then either queues a refilter on the
 * UIApplication Idling event or reloads the stored results. FillResult writes matches into the
 * ModelTransferElement tables, keyed by _revitModelManager.SelectedIndex and the chosen element
 * type, and can colour groups by level. The find commands step through the matches, push element
 * ids to the Revit selection and update ResultString. Initialize must run before any command or
 * handler, because it sets UiApp and UiDoc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common.Utility;
using BriraLin.RvtWrapper.Core;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BuiltInParameter = Autodesk.Revit.DB.BuiltInParameter;
using Element = Autodesk.Revit.DB.Element;
using ElementType = Autodesk.Revit.DB.ElementType;
using Level = BriraLin.RAC.Core.DB.Component.Levels.Level;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ComponentFilterViewModel : NotificationObject
    {
        /// <summary>
        /// Set only by Initialize and null until then; every command and the PropertyChanged
        /// handler read it.
        /// </summary>
        public UIApplication UiApp;
        /// <summary>
        /// The active document taken from UiApp in Initialize; the find commands write their
        /// results into its Selection.
        /// </summary>
        public UIDocument UiDoc;
        /// <summary>
        /// The three child view models come from the constructor and are exposed through private
        /// setters, so they stay fixed for the life of this shared instance.
        /// </summary>
        private ComponentFilterTypeViewModel _componentFilterType;
        private ComponentFilterValueViewModel _componentFilterValue;
        private ComponentFilterConditionViewModel _componentFilterCondition;

        /// <summary>
        /// Supplies the document, SelectedIndex (the first index into every ModelTransferElement
        /// table), the component manager and the summary view.
        /// </summary>
        private readonly IRevitModelManager _revitModelManager;
        private readonly IComponentGroupManager _componentGroupManager;
        /// <summary>
        /// Replaced on every GetAllElements call with the manager returned by
        /// GetDeepCopyComponentManager.
        /// </summary>
        private IModelComponentManager _modelComponentManager;

        private UnitDisplayConverter _unitDisplayConvertet;
        private bool _isHighLight;
        private bool _isIntersectFind;
        private bool _canOptionShowSelect;
        private bool _showDop;
        private bool _isTurnOnDop;
        private bool _isTransform;
        /// <summary>
        /// Transform sets it and Run reads it to decide whether to show the summary dialog.
        /// ClearTransferSelectionElement and the PropertyChanged handler reset it.
        /// </summary>
        public bool WindowShowFlag;

        /// <summary>
        /// The list the find commands step through. FillResult replaces it only in intersect mode;
        /// otherwise the PropertyChanged handler fills it from the stored results.
        /// </summary>
        private IList<MiddleModel> _collsionElements;
        /// <summary>
        /// Every match from the last FillResult; its Count is the total shown in the find messages.
        /// </summary>
        private IList<MiddleModel> _filterElements;
        /// <summary>
        /// Distinct category or family names wrapped as MiddleModel, built by
        /// GetRevitFilterElements.
        /// </summary>
        private IList<MiddleModel> _revitFilterElements;
        /// <summary>
        /// After FillResult it is the same list object as _filterElements, so IsSelect flags set
        /// through it are seen through both fields.
        /// </summary>
        private IList<MiddleModel> _selectPreviouslyMiddleModels;
        /// <summary>
        /// The elements pushed to the Revit selection so far; FillResult leaves it null when
        /// nothing matched.
        /// </summary>
        private IList<MiddleModel> _selectAllElements;
        /// <summary>
        /// The last full, non-intersect result; it is the base that intersect mode narrows and the
        /// source of ids for FindLast and OutResultToSelection.
        /// </summary>
        private IList<MiddleModel> _findOutElementList;
        /// <summary>
        /// Non-null once FindNext has stepped past the last element; FindNext then does nothing
        /// until FindLast or a property change clears it.
        /// </summary>
        private MiddleModel _reachTheEnd;
        /// <summary>
        /// How many elements FindNext has stepped through, which is also the 1-based position of
        /// the last one reached.
        /// </summary>
        private int _selectIndex;
        private bool _isAllOrNoSelect;
        private bool _isSelectOrNo;
        private IList<string> _optionShow;
        private string _selectedOptionShow;
        private string _resultString;
        private bool _isMouseOver;
        private DelegateCommand _findLastCommand;
        private DelegateCommand _findNextCommand;
        private DelegateCommand _findAllCommand;
        private DelegateCommand<Window> _sureCommand;
        private DelegateCommand _outResultToSelectionCommand;

        /// <summary>
        /// MEF builds one shared instance through this constructor, so the same object serves every
        /// opening of the window and Initialize resets its state.
        /// </summary>
        [ImportingConstructor]
        public ComponentFilterViewModel(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager, 
            ComponentFilterTypeViewModel componentFilterType, ComponentFilterValueViewModel componentFilterValue,
            ComponentFilterConditionViewModel componentFilterCondition)
        {
            _revitModelManager = revitModelManager;
            _componentGroupManager = componentGroupManager;
            ComponentFilterType = componentFilterType;
            ComponentFilterValue = componentFilterValue;
            ComponentFilterCondition = componentFilterCondition;
            // The handler is subscribed only after the child view models are assigned, so their
            // change notifications never reach it while UiApp is still null.
            PropertyChanged += ComponentFilterViewModel_PropertyChanged;

            // This assignment and the OptionShow one below do raise PropertyChanged, but the
            // handler returns early for both names.
            ResultString = string.Empty;
            _isMouseOver = true;
            OptionShow = new List<String>();
        }


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="uiApp">UiApplication</param>
        public void Initialize(UIApplication uiApp)
        {
            UiApp = uiApp;
            UiDoc = UiApp.ActiveUIDocument;
            // Points NativeProvider at the current document so GetAllRevitElements and Transform
            // read elements from it.
            NativeProvider.Document = _revitModelManager.Document;
            ClearAllData();
        }

        /// <summary>
        /// 设置构件筛选的主体类型，如墙、门、窗、柱子等
        /// </summary>
        public ComponentFilterTypeViewModel ComponentFilterType
        {
            get { return _componentFilterType; }
            private set
            {
                // Notifies only when a different instance is assigned.
                if (_componentFilterType != value)
                {
                    _componentFilterType = value;
                    RaisePropertyChanged(() => ComponentFilterType);
                }
            }
        }

        /// <summary>
        /// 设置构件筛选的条件类型
        /// </summary>
        public ComponentFilterValueViewModel ComponentFilterValue
        {
            get { return _componentFilterValue; }
            private set
            {
                if (_componentFilterValue != value)
                {
                    _componentFilterValue = value;
                    RaisePropertyChanged(() => ComponentFilterValue);
                }
            }
        }

        /// <summary>
        /// 设置构件筛选的规则描述，如数值比较关系
        /// </summary>
        public ComponentFilterConditionViewModel ComponentFilterCondition
        {
            get { return _componentFilterCondition; }
            private set
            {
                if (_componentFilterCondition != value)
                {
                    _componentFilterCondition = value;
                    RaisePropertyChanged(() => ComponentFilterCondition);
                }
            }
        }

        /// <summary>
        /// 高亮显示
        /// </summary>
        public bool IsHighLight
        {
            get { return _isHighLight; }
            set
            {
                // The handler returns early for this name, so a toggle only takes effect at the
                // next FillResult.
                _isHighLight = value;
                RaisePropertyChanged(() => IsHighLight);
            }
        }

        /// <summary>
        /// 求证交集
        /// </summary>
        public bool IsIntersectFind
        {
            get { return _isIntersectFind; }
            set
            {
                // The name is not in the handler's early-return list. Turning it on first loads
                // _findOutElementList, and any change then clears results and starts a refilter.
                _isIntersectFind = value;
                RaisePropertyChanged(() => IsIntersectFind);
            }
        }

        /// <summary>
        /// Written only by GetRevitFilterElements; the property has no setter.
        /// </summary>
        public bool CanOptionShowSelect
        {
            get { return _canOptionShowSelect; }
        }

        /// <summary>
        /// 显示在哪个界面选项的数据源
        /// </summary>
        public IList<String> OptionShow
        {
            get { return _optionShow; }
            set
            {
                _optionShow = value;
                RaisePropertyChanged(() => OptionShow);
            }
        }

        /// <summary>
        /// 显示在哪个界面选项的数据源选中的值
        /// </summary>
        public String SelectedOptionShow
        {
            get { return _selectedOptionShow; }
            set
            {
                _selectedOptionShow = value; 
                RaisePropertyChanged(() => SelectedOptionShow);
            }
        }

        public string ResultString
        {
            get { return _resultString; }
            set {_resultString = value; RaisePropertyChanged(()=>ResultString);}
        }

        /// <summary>
        /// 是否启用变换
        /// </summary>
        public bool IsTransform
        {
            get { return _isTransform; }
            set
            {
                _isTransform = value;
                RaisePropertyChanged(() => IsTransform);
                // Picks slot 1 when the chosen TypeId equals ComponentFilterTypes.WuZhuang and
                // slot 0 otherwise, independent of SelectedIndex.
                var index = ComponentFilterType.ElementType.TypeId == ComponentFilterTypes.WuZhuang ? 1 : 0;
                // Runs on every assignment, even when the value does not change. Clear empties
                // every entry under that index, not just the one for the current element type.
                ModelTransferElement.ModelResultElements[index].Clear();
                ModelTransferElement.LevelResultElements[index].Clear();
            }
        }

        public DelegateCommand FindLastCommand
        {
            get { return _findLastCommand; }
            set
            {
                _findLastCommand = value;
                RaisePropertyChanged(()=>FindLastCommand);
            }
        }

        public DelegateCommand FindNextCommand
        {
            get { return _findNextCommand; }
            set
            {
                _findNextCommand = value;
                RaisePropertyChanged(()=>FindNextCommand);
            }
        }

        public DelegateCommand FindAllCommand
        {
            get { return _findAllCommand; }
            set
            {
                _findAllCommand = value;
                RaisePropertyChanged(()=>FindAllCommand);
            }
        }

        public DelegateCommand<Window> SureCommand
        {
            get { return _sureCommand; }
            set
            {
                _sureCommand = value;
                RaisePropertyChanged(()=>SureCommand);
            }
        }

        public DelegateCommand OutResultToSelectionCommand
        {
            get { return _outResultToSelectionCommand; }
            set
            {
                _outResultToSelectionCommand = value;
                RaisePropertyChanged(()=>OutResultToSelectionCommand);
            }
        }

        /// <summary>
        /// 查找上个构件
        /// </summary>
        public void FindLastCommandExcute()
        {
            // The message is built from the counts as they stand before this command changes
            // anything.
            this.ResultString =
                _collsionElements.Any()
                    ? string.Format("{0}个符合条件的构件，第{1}个", this._collsionElements.Count,
                        this._selectIndex)
                    : string.Format("没有符合条件的构件");

            if (!_selectPreviouslyMiddleModels.Any()) return;
            _selectAllElements = _selectPreviouslyMiddleModels;
            _isSelectOrNo = true;
            _isAllOrNoSelect = true;
            UiDoc.Selection.SetElementIds(_findOutElementList.Select(el => el.ModelInstance.ToElementId()).ToList());
            ResultString = string.Format("共{0}个符合条件的构件，已经定位至构件第{1}个。",
                    _filterElements.Count, _selectIndex);
            // Clearing the end marker lets FindNext step again.
            _reachTheEnd = null;
        }

        /// <summary>
        /// 查找下个构件
        /// </summary>
        public void FindNextCommandExcute()
        {
            //已经查找到了最后一个的时候,还能继续按的问题
            if (_reachTheEnd != null)
            {
                // Asks bound controls to query CanExecute again, then leaves the selection
                // unchanged.
                _findNextCommand.RaiseCanExecuteChanged();
                return;
            }
            this.ResultString =
                _collsionElements.Any()
                    ? string.Format("{0}个符合条件的构件，第{1}个", this._collsionElements.Count,
                        this._selectIndex)
                    : string.Format("没有符合条件的构件");

            // Only the first candidate is used: to test for an empty list and to test whether
            // stepping has already begun.
            var includeElement = this._collsionElements.FirstOrDefault();
            if (includeElement == null)
                return;
            // Swaps an empty list for a fresh one; a non-empty list is kept as it is.
            _selectAllElements = _selectAllElements.Any() ? _selectAllElements : new List<MiddleModel>();
            // Taken when the accumulated selection already holds the first candidate. It reselects
            // those ids and marks the next entries IsSelect without advancing. GetRange throws
            // when _selectIndex plus the count passes the end of the list.
            if (_selectAllElements.Any() && _selectAllElements.ToList().Contains(includeElement))
            {
                UiDoc.Selection.SetElementIds(_selectAllElements.Select(el => el.ModelInstance.ToElementId()).ToList());
                var i = _selectAllElements.Count;
                // ToList copies only the list; the MiddleModel objects are shared, so the IsSelect
                // flags stay on the originals.
                _selectPreviouslyMiddleModels.ToList().GetRange(_selectIndex, i).ForEach(el => el.IsSelect = true);
                _selectAllElements = _selectPreviouslyMiddleModels;
                return;
            }
            _isAllOrNoSelect = false;
            if (_selectIndex < _collsionElements.Count)
            {
                // Example: with 5 candidates and _selectIndex 0, this makes it 1, reads candidate
                // 0, marks it selected and adds it, so the message reports position 1 of 5.
                ++_selectIndex;
                var ie = _collsionElements[_selectIndex - 1];
                // Assumes each candidate also appears by Id in the previous match list;
                // FirstOrDefault would otherwise return null here.
                this._selectPreviouslyMiddleModels.FirstOrDefault(
                   el => el.ModelInstance.Id == ie.ModelInstance.Id).IsSelect = true;
                _selectAllElements.Add(ie);
            }
            else
                _reachTheEnd = _collsionElements[_selectIndex - 1];

            UiDoc.Selection.SetElementIds(_selectAllElements.Select(el => el.ModelInstance.ToElementId()).ToList());

            ResultString = string.Format("共{0}个符合条件的构件，已经定位至构件第{1}个。",
                    _filterElements.Count, _selectIndex);

            // select_index过大时的处理
            if (_selectAllElements.Count == 0)
                return;
            // Leaves IsTransform on for the next Run pass, and the setter also clears the result
            // table for its slot.
            IsTransform = true;
        }

        /// <summary>
        /// 查询所有构件
        /// </summary>
        public void FindAllCommandExcute()
        {
            ResultString = _collsionElements.Any()
                    ? string.Format("{0}个符合条件的构件，第{1}个", this._collsionElements.Count,
                        this._selectIndex)
                    : string.Format("没有符合条件的构件");

            // Refilters synchronously from the current choices instead of waiting for Idling.
            FillResult(GetCommonPropertyValueFilterElements());

            // This tests _collsionElements, which FillResult replaces only in intersect mode;
            // otherwise it still holds the list the PropertyChanged handler set.
            if (!this._collsionElements.Any())
            {
                IsTransform = false;
                return;
            }
            // Both fields now refer to the same list, and the index jumps to the count. Example:
            // with 7 candidates the message reports position 7 of 7.
            _selectAllElements = this._collsionElements;
            _selectIndex = this._collsionElements.Count;
            UiDoc.Selection.SetElementIds(_selectAllElements.Select(el => el.ModelInstance.ToElementId()).ToList());
            ResultString = _collsionElements.Any()
                    ? string.Format("{0}个符合条件的构件，第{1}个", this._collsionElements.Count,
                        this._selectIndex)
                    : string.Format("没有符合条件的构件");
            // The setter also clears the result table for its slot.
            IsTransform = false;
        }

        /// <summary>
        /// 确认，清空数据
        /// </summary>
        /// <param name="window"> </param>
        public void SureCommandExcute(Window window)
        {
            //清空操作
            ClearAllData();
            // ClearAllData runs first, so shared tables and transfer data are reset before the
            // window closes.
            window.Close();
        }

        public void OutResultToSelectionCommandExecute()
        {
            // The guard tests the stepped selection, but the ids sent come from
            // _findOutElementList, the full last result.
            if (_selectAllElements == null || !_selectAllElements.Any())
                return;

            ComponentExternalCommand.SetSelectionElementIdsWithoutSingle(Enumerable.Select(this._findOutElementList, el => el.ModelInstance.ToElementId()).ToList(), UiDoc);
        }

        private void ClearAllData()
        {
            IsHighLight = false;
            IsTransform = false;
            // Unlike the two assignments above it, this name is not in the handler's early-return
            // list, so it also runs the handler's full reset and refilter path.
            IsIntersectFind = false;
            // Clears only the entry for the current slot and element type, whereas the IsTransform
            // setter clears the whole slot.
            ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
            ModelTransferElement.LevelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
            ClearTransferSelectionElement();
        }

        private void ClearTransferSelectionElement()
        {
            WindowShowFlag = false;
            // The model transfer list is always emptied, but the level transfer list only when
            // slot 0 is selected.
            if (ModelTransferElement.ModelTransferDB.Elements.Any())
                 ModelTransferElement.ModelTransferDB.Elements.Clear();

            if (ModelTransferElement.LevelTransferDB.Elements.Any() && _revitModelManager.SelectedIndex == 0)
                ModelTransferElement.LevelTransferDB.Elements.Clear();
        }

        /// <summary>
        /// 返回所有实体
        /// </summary>
        /// <returns></returns>
        private IList<ModelInstance> GetAllElements()
        {
            //清空工作集中元素。
            _modelComponentManager = _revitModelManager.GetDeepCopyComponentManager();
            // Fetches a new manager on every call.
            var all = _modelComponentManager.GetAllComponentInstances();
            // A side effect: the stored result for the current slot and type is emptied.
            // FillResult's highlight pass calls this after storing its result, so that stored
            // entry is cleared there.
            ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
            return all;
        }

        /// <summary>
        /// 返回所有的Revit元素
        /// </summary>
        private IList<IElement> GetAllRevitElements()
        {
            return NativeProvider.Elements().ToList();
        }

        /// <summary>
        /// 模糊字符串
        /// </summary>
        /// <param name="temp">字符串</param>
        /// <returns>返回</returns>
        private string KeepComplexWithUpper(string temp)
        {
            // Trims the text and removes every double quote. Example: `  "Wall A" ` becomes `Wall
            // A`.
            return temp.Trim().Replace("\"", string.Empty);
        }

        /// <summary>
        /// 求解并且转换为对应类型的Element类型
        /// </summary>
        private void GetRevitFilterElements()
        {
            var allRevitElements = GetAllRevitElements();

            // With both family name and category text blank, it groups by category name. Because
            // the filter already requires that name to equal the chosen type's name, this yields
            // at most one entry, and two named categories are excluded.
            if (string.IsNullOrWhiteSpace(ComponentFilterValue.FamilyNameString) && string.IsNullOrWhiteSpace(ComponentFilterValue.FamilyCategoryString))
            {
                // ReSharper disable PossibleNullReferenceException
                _revitFilterElements = allRevitElements.Where(e => e.Category.Name == ComponentFilterType.ElementType.Name && e.Category.Name != "内建模型" && e.Category.Name != "体量")
                    .GroupBy(e => e.Category.Name).Select(k => k.Key)
                    .Select(str => new MiddleModel { ElementTypeString = str, IsSelect = false })
                    .Where(t => t.ElementTypeString != null).ToList();
                // True only when UiApp.IsCloudView() returns true and no names were found.
                _canOptionShowSelect = UiApp.IsCloudView() && !_revitFilterElements.Any();
                return;
            }
            // Otherwise it groups by the family name parameter and drops null names. Example:
            // walls in families A, A and B give two entries, A and B.
            _revitFilterElements = allRevitElements.Where(e => e.Category.Name == ComponentFilterType.ElementType.Name)
                .GroupBy(e => e.get_Parameter((BriraLin.RvtWrapper.Core.DB.BuiltInParameter)BuiltInParameter.ALL_MODEL_FAMILY_NAME).AsString())
                .Select(k => k.Key)
                .Where(t => t!= null)
                .Select(str => new MiddleModel { ElementTypeString = str, IsSelect = false }).ToList();
            // ReSharper restore PossibleNullReferenceException
            _canOptionShowSelect = UiApp.IsCloudView() && !_revitFilterElements.Any();
        }

        /// <summary>
        /// 根据通用属性筛选构件
        /// </summary>
        /// <returns>筛选后的构件</returns>
        private IList<MiddleModel> GetCommonPropertyValueFilterElements()
        {
            // Returns an empty list rather than null whenever a choice is missing.
            if (null == ComponentFilterCondition || null == ComponentFilterValue || null == ComponentFilterType)
                return new List<MiddleModel>();

            // 未选择构件类型的情况
            if (null == ComponentFilterType.ElementType || ToolRepository.AssemblyTypes.Contains(ComponentFilterType.ElementType))
                return new List<MiddleModel>();

            // Keeps instances whose Type equals the chosen TypeId and wraps each in a MiddleModel.
            return GetAllElements()
                .Where(e => e.Type == ComponentFilterType.ElementType.TypeId)
                .Select(d => new MiddleModel { ModelInstance = d })
                .ToList();
        }

        /// <summary>
        /// 求解
        /// </summary>
        public void Run(object arg1, IdlingEventArgs arg2)
        {
            // Unlike the commands, this checks _collsionElements for null, because Run can fire
            // before any list exists.
            ResultString = _collsionElements == null ? string.Empty : _collsionElements.Any()
                ? string.Format("{0}个符合条件的构件，第{1}个", this._collsionElements.Count,
                    this._selectIndex)
                : string.Format("没有符合条件的构件");

            // Detaches itself so each subscription runs once. The handler adds filterHandler
            // before Run, so on the same Idling raise the refilter runs first.
            UiApp.Idling -= Run;
            // For types other than WuZhuang, it wraps the stored results for the slot and type and
            // sends them through Transform.
            if (IsTransform && ComponentFilterType.ElementType.TypeId != ComponentFilterTypes.WuZhuang)
            {
                ModelTransferElement.ModelTransferDB.Elements.Clear();
                IList<MiddleModel> elements = ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Select(e => new MiddleModel(e)).ToList();

                Transform(elements);
            }
            else if (IsTransform && ComponentFilterType.ElementType.TypeId == ComponentFilterTypes.WuZhuang)
            {
                ModelTransferElement.ModelTransferDB.Elements.Clear();
                List<MiddleModel> elements = new List<MiddleModel>();
                if (ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex].ContainsKey(ComponentType.Ban))
                    elements.AddRange(ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentType.Ban].Select(e => new MiddleModel { ModelInstance = e }));
                if (ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex].ContainsKey(ComponentType.Qiang))
                    elements.AddRange(ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentType.Qiang].Select(e => new MiddleModel { ModelInstance = e }));
                if (ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex].ContainsKey(ComponentType.Zhu))
                    elements.AddRange(ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentType.Zhu].Select(e => new MiddleModel { ModelInstance = e }));
                if (ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex].ContainsKey(ComponentType.Liang))
                    elements.AddRange(ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentType.Liang].Select(e => new MiddleModel { ModelInstance = e }));
                // Intersect uses MiddleModel's equality to keep only elements that are also in the
                // last full result.
                if (IsIntersectFind)
                    elements = elements.Intersect(_findOutElementList).ToList();
                if (elements.Count > 0)
                {
                    elements.ToList().ForEach(el => ModelTransferElement.ModelTransferDB.Elements.Add(el.ModelInstance as IRevitElement));
                }
            }
            // The summary dialog is fetched only for slot 0, shown only when Transform set
            // WindowShowFlag, and the transfer state is cleared afterwards.
            if (_revitModelManager.SelectedIndex == 0)
            {

                var dialog = _revitModelManager.GetDataSummaryView();
                if (WindowShowFlag) dialog.Show();
                ClearTransferSelectionElement();
            }
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="elements">筛选后的数据</param>
        private void FillResult(IEnumerable<MiddleModel> elements)
        {
            // Resets the selection and position at the start of every fill, so the find commands
            // start over.
            _selectAllElements = null;

            var enumerable = elements.ToList();
            _selectIndex = 0;
            // Intersect mode is used only when a previous full result exists; otherwise the
            // non-intersect path below runs.
            if (IsIntersectFind && _findOutElementList != null && _findOutElementList.Any())
            {
                #region 带交集查找

                // Example: if the last result holds ids {1,2,3} and the candidates are {2,3,4},
                // the matches become {2,3}. If 2 is already IsSelect, only {3} is left to step
                // through.
                var instanceOutIds = _findOutElementList.Select(e => e.ModelInstance.Id).ToArray();
                _filterElements = enumerable.Where(e => instanceOutIds.Contains(e.ModelInstance.Id)).ToList();
                if (_filterElements.Any())
                    _selectAllElements = new List<MiddleModel>();
                _collsionElements = _filterElements.Where(e => !e.IsSelect).ToList();

                #endregion
            }
            else
            {
                #region 获取符合条件的Element

                _filterElements = enumerable;
                // Only the non-intersect path replaces the base, so repeated intersect searches
                // keep narrowing against the same full result.
                _findOutElementList = _filterElements;
                ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType] =
                    _findOutElementList.Select(e => e.ModelInstance)
                        .Cast<ModelInstance>()
                        .ToList();

                // Removes earlier colour marks before any new highlighting.
                LevelCubeWrap.Instance.ClearAll();

                if (_filterElements.Any())
                {
                    // Two assignments: the value ends true for the next Run, and each one runs the
                    // setter's slot clear.
                    IsTransform = false;
                    IsTransform = true;
                    _selectAllElements = new List<MiddleModel>();
                    ModelTransferElement.LevelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType] =
                        _findOutElementList.Select(r => r.ModelInstance).ToList();
                }
                else
                    _selectAllElements = null;
                _selectIndex = 0;
                #endregion
            }

            // Shares the list object, so flags set during stepping apply to _filterElements too.
            _selectPreviouslyMiddleModels = _filterElements;


            // Highlighting runs only for slot 0, with IsHighLight on and at least one match;
            // otherwise the transfer data is cleared.
            if (_revitModelManager.SelectedIndex == 0 && IsHighLight && _filterElements.Any())
            {
                IList<ModelInstance> modelInstances = GetAllElements();
                // Narrows every instance to the category Id of the chosen type before matching by
                // Id.
                modelInstances = modelInstances.Where(e => e.Category == _componentGroupManager.GetComponentType(ComponentFilterType.ElementType).Id).ToList();
                var m = from ele in _filterElements.Select(e => e.ModelInstance)
                        join w in modelInstances on ele.Id equals w.Id
                        select new { ele, w };
                foreach (var entry in m)
                {
                    // IsDirty stays set on the instance, so a match already processed creates no
                    // second level.
                    if (entry.ele.IsDirty)
                        continue;
                    entry.ele.IsDirty = true;
                    // Stores the created level under the instance Id. The level name comes from
                    // FAMILY_LEVEL_PARAM, and the type name comes from the parent's type when
                    // there is a parent.
                    _instanceLevels[entry.w.Id] = UiApp.CheckDocument().CreateLevel(new Level(entry.ele.GetParameterValue(BuiltInParameter.FAMILY_LEVEL_PARAM).ToString()), _componentGroupManager.GetComponentType((entry.ele.Parent ?? entry.ele).Type).Name, entry.ele.GetParameterValue(BuiltInParameter.FAMILY_LEVEL_PARAM).ToString());
                }
                // Groups every instance of the category, not just the matches, by LevelOf; a group
                // key can be null.
                foreach (var group in modelInstances.GroupBy(e => LevelOf(e), e => e))
                {
                    if (!group.Any())
                        continue;
                    IList<ModelInstance> groupElements = group.Select(re => re).ToList();
                    IList<IBasicGraphicElement> outList;
                    BriraLin.RAC.Core.DB.Component.LevelType type;
                    // Mixed only when the key's Name equals ComponentName.QiTaHunHe; a null key or
                    // any other name gives Normal.
                    type = group.Key == null ? (BriraLin.RAC.Core.DB.Component.LevelType.Normal) : (group.Key.Name == ComponentName.QiTaHunHe ? BriraLin.RAC.Core.DB.Component.LevelType.Mixed : BriraLin.RAC.Core.DB.Component.LevelType.Normal);
                    // Sums Price across the group, counting a missing value as 0.
                    decimal price = group.Sum(el => el.GetParameterValue(ParameterName.Price) == null ? 0 : Convert.ToDecimal(el.GetParameterValue(ParameterName.Price)));
                    // Sums weight from ParameterName.WuZhuangJunZhong for WuZhuang instances and
                    // from ParameterName.Weight for all others, with a missing value counted as 0.
                    double weight = group.Sum(el => el.GetParameterValue(el.Type == ComponentFilterTypes.WuZhuang ? ParameterName.WuZhuangJunZhong : ParameterName.Weight) == null ? 0 : Convert.ToDouble(el.GetParameterValue(el.Type == ComponentFilterTypes.WuZhuang ? ParameterName.WuZhuangJunZhong : ParameterName.Weight)));
                    // Clamps the price to 5 through 800 for the colour call. Example: 3.2 becomes
                    // 5, 1200 becomes 800 and 250.5 stays. The unclamped sum goes along as text.
                    float theVaule = (float)price;
                    if (theVaule < 5)
                    {
                        theVaule = 5;
                    }
                    else if (theVaule > 800)
                    {
                        theVaule = 800;
                    }

                    UiApp.SetColorOutLineByLevel(groupElements.Select(re => re).ToList(), out outList, UiApp, type, ComponentFilterType.ElementType.Name, theVaule, price.ToString(), weight, groupElements, -3);
                    // Both level types append outList to the level results for the slot and type.
                    if (outList.Any())
                    {
                        if (type == BriraLin.RAC.Core.DB.Component.LevelType.Normal)
                            ModelTransferElement.LevelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].AddRange(outList.Select(re => re as ModelInstance));
                        if (type == BriraLin.RAC.Core.DB.Component.LevelType.Mixed)
                            ModelTransferElement.LevelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].AddRange(outList.Select(re => re as ModelInstance));
                    }
                }
            }
            else
            {
                this.UiApp.ClearTransferData();
            }

        }

        #region 变换
        /// <summary>
        /// 变换文件
        /// </summary>
        /// <param name="elements">数据源</param>
        private void Transform(IEnumerable<MiddleModel> elements)
        {
            // Converts each instance to a native element and adds every one to ModelTransferDB.
            var revitElements = elements.Select(el => NativeProvider.GetElementFromInstance(el.ModelInstance)).ToList();
            revitElements.ForEach(el => ModelTransferElement.ModelTransferDB.Elements.Add(el));
            // Example: for codes A, B and C with B already in LevelComponentInfoDB, A and C are
            // transformed and B is reassigned from its storable object.
            var wouldTransform = revitElements.Where(e => !ModelTransferElement.LevelComponentInfoDB.Elements.ToList().Exists(ele => ele.CustomCode == e.CustomCode)).ToList();
            ModelTransferElement.LevelComponentInfoDB.Elements.AssignFrom(revitElements.Where(e => ModelTransferElement.LevelComponentInfoDB.Elements.ToList().Exists(ele => ele.CustomCode == e.CustomCode)).Select(el => el.GenerateStorableObject<ComponentStageTemplate>()));
            ComponentStageHandler cStageHandler =new ComponentStageHandler();
            cStageHandler.TransformElements(wouldTransform);
            //数据实体的保存
            ModelTransferElement.LevelTransferDB.SaveAllChanges();
            ModelTransferElement.LevelComponentInfoDB.SaveAllChanges();
            ModelTransferElement.LevelComponentInfoDB = new ComponentInfoDB();
            // When no level carries CheckLevel.CreatedAt, the level database is replaced and
            // WindowShowFlag stays as it was.
            if (ModelTransferElement.LevelTransferDB.Levels.All(l => l.CreatedAt != CheckLevel.CreatedAt)){
                ModelTransferElement.LevelTransferDB = new LevelTransferDB();
                return;
            }
            // For slot 1 the level database is replaced but the method goes on.
            if (_revitModelManager.SelectedIndex == 1)
            {
                ModelTransferElement.LevelTransferDB = new LevelTransferDB();
            }
            // For the four listed types the flag depends on the first transfer element's
            // CategoryId, so ModelTransferDB must not be empty here.
            if (ComponentFilterType.ElementType.TypeId == ComponentType.Ban ||
                ComponentFilterType.ElementType.TypeId == ComponentType.Qiang ||
                ComponentFilterType.ElementType.TypeId == ComponentType.Zhu ||
                ComponentFilterType.ElementType.TypeId == ComponentType.Liang)
                WindowShowFlag = ComponentFilterType.ElementType.TypeId == ModelTransferElement.ModelTransferDB.Elements.First().CategoryId;
        }
        #endregion

        /// <summary>
        /// 下拉菜单项改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComponentFilterViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each name in this list returns before any reset. Any other name, including
            // IsIntersectFind and the child view model properties, falls through to the reset.
            if (e.PropertyName == "IsTransform")
                return;

            // Turning intersection on sets the base to the stored results for the slot and type.
            // If that entry exists but is empty, every instance is used instead; if there is no
            // entry, the base is left unchanged.
            if (e.PropertyName == "IsIntersectFind" && IsIntersectFind)
            {
                if (ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex].ContainsKey(ComponentFilterType.ElementType) && ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Any())
                    _findOutElementList = ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Select(m => new MiddleModel(m)).ToList();

                if (ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex].ContainsKey(ComponentFilterType.ElementType) && !ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Any())
                    _findOutElementList = GetAllElements().Select(m => new MiddleModel(m)).ToList();
            }
            if (e.PropertyName == "CanOptionShowSelect")
                return;

            if (e.PropertyName == "OptionShow")
                return;

            if (e.PropertyName == "SelectedOptionShow")
                return;

            if (e.PropertyName == "ResultString")
                return;

            if (e.PropertyName == "FindLastCommand")
                return;

            if (e.PropertyName == "FindNextCommand")
                return;

            if (e.PropertyName == "FindAllCommand")
                return;

            if (e.PropertyName == "SureCommand")
                return;

            if (e.PropertyName == "OutResultToSelectionCommand")
                return;

            if (e.PropertyName == "IsHighLight")
                return;

            //清除返回部分
                UiApp.ClearTransferData();
                // The setter clears the whole slot, and the next two lines clear the entry for the
                // current type.
                IsTransform = false;
                ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
                ModelTransferElement.LevelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
                _filterElements = new List<MiddleModel>();
                _collsionElements = new List<MiddleModel>();
                // The reset message depends on the slot, 1 or any other.
                var text = _revitModelManager.SelectedIndex == 1 ? "已完成重选，定位于第:0" : "共0个符合条件的构件。";
                ResultString = text;
            
            // Lets FindNext step again after the reset.
            _reachTheEnd = null;

            // These condition and value choices need a refilter, which is deferred to the Idling
            // event so it runs in Revit's API context. Other choices reuse the stored results.
            if ((ComponentFilterConditionViewModel.TypeHolder == _componentFilterCondition.CurrentTypeHolder &&
                 ComponentFilterCondition.SelectedTypedName != TypedNameSelector.FAMILYLIBRARYELEMENT)
                || (ComponentFilterValueViewModel.TypeHolder == _componentFilterCondition.CurrentTypeHolder &&
                    ComponentFilterValue.SelectedTypedName != TypedNameSelector.FAMILYLIBRARYELEMENT))
            {
                // Assigned null first so the lambda can refer to itself when it unsubscribes.
                EventHandler<IdlingEventArgs> filterHandler = null;
                filterHandler = (arg1, arg2) =>
                {
                    this.UiApp.Idling -= filterHandler;
                    ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
                    ModelTransferElement.LevelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Clear();
                    FillResult(GetCommonPropertyValueFilterElements());
                };
                this.UiApp.Idling += filterHandler;
                this.UiApp.Idling += Run;
            }
            else
            {
                // Rebuilds the step list from stored results without refiltering, and rebuilds the
                // name list when the chosen value name is ComponentCommonName.TYPE.
                _collsionElements = ModelTransferElement.ModelResultElements[_revitModelManager.SelectedIndex][ComponentFilterType.ElementType].Select(m => new MiddleModel(m)).ToList();
                if (ComponentFilterValue.SelectedChoosedName == ComponentCommonName.TYPE)
                    GetRevitFilterElements();
                ResultString = _collsionElements.Any()
                    ? string.Format("{0}个符合条件的构件，第{1}个", this._collsionElements.Count,
                        this._selectIndex)
                    : string.Format("没有符合条件的构件");
            }

            //更改筛选项的时候还原图圆颜色
            LevelCubeWrap.Instance.ClearAll();
            WindowShowFlag = false;

            // Clears the CreatedAt marker that Transform checks against CheckLevel.CreatedAt, so
            // an earlier pass cannot make the next Transform go past that check.
            if (ModelTransferElement.LevelTransferDB.Levels.Any(l => l.CreatedAt == CheckLevel.CreatedAt))
                ModelTransferElement.LevelTransferDB.Levels.Where(l => l.CreatedAt == CheckLevel.CreatedAt).AsParallel().ForAll(l => l.CreatedAt = null);
            // Empties the transfer lists so the next Run starts from nothing.
            if (ModelTransferElement.ModelTransferDB.Elements.Any())
                ModelTransferElement.ModelTransferDB.Elements.Clear();
            if (ModelTransferElement.LevelComponentInfoDB.Elements.Any())
                ModelTransferElement.LevelComponentInfoDB.Elements.Clear();
        }
    }
}
