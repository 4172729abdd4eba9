/*
 * Builds the data behind a statistics view from the method items in _mergedQdWorkResult. The items
 * are grouped once by Qd model into QdWorkDatas, and once by (Qd model, De model) pair into
 * DeWorkDatas, with a summed material list for each pair in QdDeWorkItemDatas. UpdateQdViewModel()
 * drives this: it clears QdDeWorkItemDatas, fills fresh collections through the two private
 * grouping methods, and numbers the requirement items inside each work item. Only then does it
 * swap the new collections into the properties that raise change notifications. Selecting an entry
 * in QdWorkData, DeWorkData or DeMeasureWorkData rebuilds the matching ListCollectionView over
 * that entry's WorkItemDatas. The class is exported through MEF with a NonShared policy, so each
 * import gets its own instance and state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RevitView;
using BriraLin.RAC.Loader;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ParametersDefination;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.MsProject;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.UserControls;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.GclOutService;
using BriraLin.Framework;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Service;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Win32;
using System.Windows.Data;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Controls;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using System.Windows;
using System.Windows.Threading;
using BriraLin.RAC.Core.DB.Component.Instances;
using MessageBox = System.Windows.MessageBox;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class QdWorkViewModel : NotificationObject
    {
        #region Properties 全局属性

        /// <summary>
        /// The four radio flags only store their value: each setter ignores an equal value and
        /// raises no PropertyChanged, so a bound view sees a change only when it reads the property
        /// again.
        /// </summary>
        bool _qdRadioIsChecked = false;

        public bool QdRadioIsChecked
        {
            get { return _qdRadioIsChecked; }
            set
            {
                if (_qdRadioIsChecked == value) return;
                _qdRadioIsChecked = value;
               
            }
        }
        bool _qdqdRadioIsChecked = false;

        public bool QdQdRadioIsChecked
        {
            get { return _qdqdRadioIsChecked; }
            set
            {
                if (_qdqdRadioIsChecked == value) return;
                _qdqdRadioIsChecked = value;
              
            }
        }
        bool _qdDeRadioIsChecked = false;

        public bool QdDeRadioIsChecked
        {
            get { return _qdDeRadioIsChecked; }
            set
            {
                if (_qdDeRadioIsChecked == value) return;
                _qdDeRadioIsChecked = value;
               
            }
        }
        private bool _qdDeMeasureRadioIsChecked;

        public bool QdDeMeasureRadioIsChecked
        {
            get { return _qdDeMeasureRadioIsChecked; }
            set
            {
                if (_qdDeMeasureRadioIsChecked == value) return;
                _qdDeMeasureRadioIsChecked = value;
              
            }
        }

        /// <summary>
        /// Like the radio flags, this setter stores the control without raising PropertyChanged.
        /// </summary>
        QingDanControl _qingDanControl;

        /// <summary>
        /// 计算界面
        /// </summary>
        public QingDanControl QingDanControl
        {
            get { return _qingDanControl; }
            set
            {
                if (_qingDanControl == value) return;
                _qingDanControl = value;
              
            }
        }

        /// <summary>
        /// UpdateQdViewModel replaces this collection wholesale rather than editing it in place;
        /// the setter raises PropertyChanged so a bound grid rebinds to the new collection.
        /// </summary>
        private ObservableCollection<QdWorkData> _qdWorkDatas = new ObservableCollection<QdWorkData>();

        /// <summary>
        /// 清单工程量计算界面，计算工作对象集合
        /// </summary>
        public ObservableCollection<QdWorkData> QdWorkDatas
        {
            get { return this._qdWorkDatas; }
            set
            {
                if (_qdWorkDatas == value) return;
                _qdWorkDatas = value;
                RaisePropertyChanged("QdWorkDatas");
               
            }
        }      
        private QdWorkData _qdWorkData;

        /// <summary>
        /// 清单过滤树，选择的清单工程量过滤对象 
        /// </summary>
        public QdWorkData QdWorkData
        {
            get { return _qdWorkData; }
            set
            {
                if (_qdWorkData == value) return;
                _qdWorkData = value;
                // A new ListCollectionView is built over the selected entry's WorkItemDatas on
                // every selection change, so grouping, sorting or filtering set on the previous
                // view is not carried over; a null selection clears the view.
                WorkItemDatasInQdWork = _qdWorkData == null ? null : new ListCollectionView(_qdWorkData.WorkItemDatas);
              
            }
        }
        
        /// <summary>
        /// 选择的标识符过滤树工作
        /// </summary>
        ListCollectionView _workItemDatasInQdWork;
        
        /// <summary>
        /// 清单过滤树，选择的标识符过滤树工作 
        /// </summary>
        public ListCollectionView WorkItemDatasInQdWork
        {
            get { return _workItemDatasInQdWork; }
            set
            {
                if (_workItemDatasInQdWork == value) return;
                // This setter stores the view without raising PropertyChanged, so a binding picks
                // up the view built on selection only when it reads the property again.
                _workItemDatasInQdWork = value;
               
            }
        }

        WorkItemData _selectedWorkItemData;
        
        /// <summary>
        /// 选择在清单过滤树中的工料机工作项
        /// </summary>
        public WorkItemData SelectedWorkItemData
        {
            get { return _selectedWorkItemData; }
            set
            {
                // Stores the selected work item without raising PropertyChanged.
                if (_selectedWorkItemData == value) return;
                _selectedWorkItemData = value;
               
            }
        }
        
        /// <summary>
        /// This collection is filled in place rather than replaced: UpdateQdViewModel clears it and
        /// UpdateQdDeViewModel appends one entry per Qd/De pair. Its setter raises no notification.
        /// </summary>
        private ObservableCollection<QdDeWorkItemData> _qdDeWorkItemDatas = new ObservableCollection<QdDeWorkItemData>();

        /// <summary>
        /// 清单定额工程量计算界面，工料机工程量集合工作 
        /// </summary>
        public ObservableCollection<QdDeWorkItemData> QdDeWorkItemDatas
        {
            get { return this._qdDeWorkItemDatas; }
            set
            {
                if (_qdDeWorkItemDatas == value) return;
                _qdDeWorkItemDatas = value;
              
            }
        }

        private ObservableCollection<QdDeWorkData> _deWorkDatas = new ObservableCollection<QdDeWorkData>();

        /// <summary>
        /// 清单定额工程量计算界面，定额数据集合
        /// </summary>
        public ObservableCollection<QdDeWorkData> DeWorkDatas
        {
            get { return this._deWorkDatas; }
            set
            {
                if (_deWorkDatas == value) return;
                _deWorkDatas = value;
                // Raising PropertyChanged here is what makes a bound view show the DeWorkDatas
                // published at the end of UpdateQdViewModel.
                RaisePropertyChanged("DeWorkDatas");
               
            }
        }
        private QdDeWorkData _deWorkData;

        /// <summary>
        /// 清单定额过滤树工作，选择的定额工程量计算过滤 
        /// </summary>
        public QdDeWorkData DeWorkData
        {
            get { return _deWorkData; }
            set
            {
                if (_deWorkData == value) return;
                _deWorkData = value;
                // Same pattern as QdWorkData: each selection gets a fresh view over that pair's
                // WorkItemDatas, and null clears it.
                WorkItemDatasInDeWork = _deWorkData == null ? null : new ListCollectionView(_deWorkData.WorkItemDatas);
              
            }
        }
        

        /// <summary>
        /// 选择清单过滤树中的标识符
        /// </summary>
        ListCollectionView _workItemDatasInDeWork;

        /// <summary>
        /// 清单定额过滤树工作，选择的清单过滤树中的标识符 
        /// </summary>
        public ListCollectionView WorkItemDatasInDeWork
        {
            get { return _workItemDatasInDeWork; }
            set
            {
                if (_workItemDatasInDeWork == value) return;
                _workItemDatasInDeWork = value;
              
            }
        }

        private ObservableCollection<QdDeWorkData> _deMeasureWorkDatas = new ObservableCollection<QdDeWorkData>();

        /// <summary>
        /// 清单工料机工程量计算界面，定额数据集合 
        /// </summary>
        public ObservableCollection<QdDeWorkData> DeMeasureWorkDatas
        {
            get { return _deMeasureWorkDatas; }
            set
            {
                // The setter stores the collection without raising PropertyChanged, so a replaced
                // collection reaches a binding only on its next read.
                if (_deMeasureWorkDatas == value) return;
                _deMeasureWorkDatas = value;
               
            }
        }

        private QdDeWorkData _deMeasureWorkData;

        /// <summary>
        /// 清单工料机过滤树工作，选择的定额过滤对象 
        /// </summary>
        public QdDeWorkData DeMeasureWorkData
        {
            get { return _deMeasureWorkData; }
            set
            {
                if (_deMeasureWorkData == value) return;
                _deMeasureWorkData = value;
                // Same pattern as QdWorkData: each selection gets a fresh view over its
                // WorkItemDatas, and null clears it.
                WorkItemDatasInDeMeasureWork = _deMeasureWorkData == null ? null : new ListCollectionView(_deMeasureWorkData.WorkItemDatas);
               
            }
        }
        /// <summary>
        /// 选择清单工料机过滤树中的工料机工作项
        /// </summary>
        ListCollectionView _workItemDatasInDeMeasureWork;

        /// <summary>
        /// 清单工料机过滤树工作，选择的清单工料机过滤树中的工料机 
        /// </summary>
        public ListCollectionView WorkItemDatasInDeMeasureWork
        {
            get { return _workItemDatasInDeMeasureWork; }
            set
            {
                if (_workItemDatasInDeMeasureWork == value) return;
                _workItemDatasInDeMeasureWork = value;
               
            }
        }

        /// <summary>
        /// These three fields are exposed through getter-only properties, so they can only be
        /// assigned inside the class.
        /// </summary>
        private StatisticsManager _statisticsManager;
        private IMethodItemSummary _methodItemSummary;
        private IRevitModelManager _revitModelManager;

        public StatisticsManager StatisticsManager
        {
            get { return _statisticsManager; }
        }
        public IMethodItemSummary MethodItemSummary
        {
            get { return _methodItemSummary; }
        }
        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
        }
        
        #endregion

        #region Methods Approach 全局方法
        /// <summary>
        /// Both commands have private setters and are only assigned from within the class.
        /// </summary>
        public ICommand CollaspeGroupRowCommand { get; private set; }
        public ICommand ExpandGroupRowCommand { get; private set; }
              
        private void CollspseRow(ListCollectionView a)
        {
        } 
        
        #endregion //Approach

        #region Commands

        private void ViewLastResultCommand_Execute()
        {
            // The command handler only delegates to ViewLastResult.
            ViewLastResult();
            
        }

        private StatisticsHelper _statisticsHelper;

        public StatisticsHelper StatisticsHelper
        {
            get { return _statisticsHelper; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// 执行统计
        /// </summary>
        public void Statistics()
        {
           
        }

        /// <summary>
        /// 统计给定的构件
        /// </summary>
        public void StatisticsParts(List<ModelInstance> fcInsts)
        {
           
        }

        /// <summary>
        /// 查看最终统计的工料
        /// </summary>
        public void ViewLastResult()
        {
            
        }

      
        /// <summary>
        /// 更新清单工程量界面数据
        /// </summary>
        public void UpdateQdViewModel()
        {
            // While _mergedQdWorkResult is null nothing is rebuilt, and the properties keep their
            // previous collections.
            if (_mergedQdWorkResult != null)
            {
                // Results go into new local collections and are published only at the end, so
                // bound views never see groups that are not yet numbered.
                ObservableCollection<QdWorkData> qdWorkDatas = new ObservableCollection<QdWorkData>();
                ObservableCollection<QdDeWorkData> deWorkDatas = new ObservableCollection<QdDeWorkData>();
               

                //根据构件标识分组为清单界面数据
                UpdateQdViewModel(_mergedQdWorkResult.ItemCollection, qdWorkDatas);

                //二次分组为定额界面数据
                QdDeWorkItemDatas.Clear();
                // QdDeWorkItemDatas is cleared just before this call because UpdateQdDeViewModel
                // appends to the live collection; without the clear, each update would add another
                // copy of every material entry.
                UpdateQdDeViewModel(_mergedQdWorkResult.ItemCollection, deWorkDatas);

                // i is reset to 1 for every work item below, so numbering restarts in each work
                // item.
                int i = new int();
                #region 分配序号

                foreach (var qdWork in qdWorkDatas)
	            {                    
                    foreach (var workItem in qdWork.WorkItemDatas)
                    {
                        // The work item's list is split into requirement items (IsRq true) and the
                        // rest. Each part is sorted with its default comparer, and the list is
                        // refilled with requirement items first, followed by the others.
                        List<MethodItemModel> filteredRqs = new List<MethodItemModel>();
                        List<MethodItemModel> filteredNotes = new List<MethodItemModel>();
                        //分配序号
                        foreach (var item in workItem.TreeRqMethodItems)
                        {
                            if (item.IsRq.Equals(true))
                                filteredRqs.Add(item);

                            else
                                filteredNotes.Add(item);
                        }
                        filteredNotes.Sort();
                        filteredRqs.Sort();
                        workItem.TreeRqMethodItems.Clear();
                        // Only requirement items receive an Index. For example, three sorted
                        // requirement items get "1", "2", "3", while items with IsRq false keep
                        // whatever Index they already had.
                        i = 1;
                        foreach (var item in filteredRqs)
                        {
                            item.Index = i.ToString();
                            workItem.TreeRqMethodItems.Add(item);                            
                            i++;
                      }
                        foreach (var item in filteredNotes)
                        {                            
                            workItem.TreeRqMethodItems.Add(item);
                            i++;
                        }
                    }              
	            }
                
                // The De groups get the same requirement-first ordering and numbering, plus a
                // second level of numbers for each requirement item's collected entries.
                foreach (var deWork in deWorkDatas)
	            {
                     foreach (var workItem in deWork.WorkItemDatas)
                    {                       
                        List<MethodItemModel> filteredRqs = new List<MethodItemModel>();
                        List<MethodItemModel> filteredNotes = new List<MethodItemModel>();
                        //分配序号
                        foreach (var item in workItem.TreeRqMethodItems)
                        {
                            if (item.IsRq.Equals(true))
                                filteredRqs.Add(item);

                            else
                                filteredNotes.Add(item);
                        }
                        filteredNotes.Sort();
                        filteredRqs.Sort();
                        workItem.TreeRqMethodItems.Clear();
                        i = 1;
                        foreach (var item in filteredRqs)
                        {
                            item.Index = i.ToString();
                            workItem.TreeRqMethodItems.Add(item);
                            i++;

                            // The collected entries of a numbered requirement item are numbered
                            // under it in their current order. With item Index "2", three entries
                            // become "2.1", "2.2" and "2.3".
                            if (item.CollectQds.Any())
                            {
                                int j = 1;
                                double dj = 0;
                                foreach (var pvf in item.CollectQds)
                                {
                                    dj = j;
                                    pvf.Index = item.Index + "." + dj.ToString();
                                    j++;
                                }
                                // The sort runs after numbering, so it can reorder entries whose
                                // numbers reflect their order before the sort.
                                item.CollectQds.Sort();
                            }
                        }
                        foreach (var item in filteredNotes)
                        {
                            workItem.TreeRqMethodItems.Add(item);
                            i++;
                        }
                    }
	            }
                

                #endregion

                // These two assignments raise PropertyChanged, which is what refreshes the bound
                // views with the rebuilt and numbered data.
                QdWorkDatas = qdWorkDatas;
                DeWorkDatas = deWorkDatas;
            }
        }
        /// <summary>
        /// 更新清单工程量界面数据
        /// </summary>
        private void UpdateQdViewModel(MethodItemQdModelCollection mergedQdWorkResult, ObservableCollection<QdWorkData> qdWorkDatas)
        {
            //第一次按照清单进行分类
            var categories = new Dictionary<QingDanModel, MethodItemQdModelCollection>();
           
            // Items are bucketed by GetQd.GetQdModel. The Any check uses Equals, while the indexer
            // uses the dictionary's hash-based lookup, so QingDanModel's Equals and GetHashCode
            // must agree. If they do not, the indexer throws KeyNotFoundException, and because
            // this loop is outside the try, that exception reaches the caller.
            foreach (var methodItem in mergedQdWorkResult)
            {
                if (!categories.Keys.Any(g => g.Equals(methodItem.GetQd.GetQdModel)))
                {
                    MethodItemQdModelCollection items = new MethodItemQdModelCollection();
                    items.Add(methodItem);
                    categories.Add(methodItem.GetQd.GetQdModel, items);
                }
                else
                {
                    var items = categories[methodItem.GetQd.GetQdModel];
                    items.Add(methodItem);
                    categories[methodItem.GetQd.GetQdModel] = items;
                }
            }
            // Any exception while building groups is swallowed. Groups already added to
            // qdWorkDatas stay, later ones are dropped, and the caller still publishes the partial
            // result.
            try
            {
                //处理每个清单组
                foreach (var qdGroup in categories)
                {                    
                    // The QdWorkData receives the whole bucket for its Qd model, alongside the
                    // per-work-item split built below.
                    var qdWorkData = new QdWorkData(qdGroup.Key, qdGroup.Value);
                    //再按照标识符进行第二次分组过滤工作,清单分组
                    foreach (var workItemData in qdGroup.Value.GroupBy(data=>data.GetQd.WorkItemModel))
                    {
                        WorkItemData tempData = new WorkItemData(workItemData.Key);
                        foreach (var methodItemModel in workItemData)
                        {
                            if (methodItemModel.IsRq)
                                tempData.TreeRqMethodItems.Add(methodItemModel);
                            else
                                tempData.TreeNoteMethodItems.Add(methodItemModel);
                        }
                        qdWorkData.WorkItemDatas.Add(tempData);
                    }                   
                    
                    qdWorkDatas.Add(qdWorkData);
                }
            }
            catch { }

            
        }
        /// <summary>
        /// Buckets items by their (Qd model, De model) pair. It fills deWorkDatas with one
        /// QdDeWorkData per pair, split by work item, and appends one summed material entry per
        /// pair to QdDeWorkItemDatas.
        /// </summary>
        private void UpdateQdDeViewModel(MethodItemQdModelCollection mergedQdWorkResult, ObservableCollection<QdDeWorkData> deWorkDatas)
        {            
            //第一次按照清单定额进行分类
            var categories = new Dictionary<QdDeWorkData, MethodItemQdModelCollection>();
            // An exception anywhere in this block is swallowed: pairs already processed keep their
            // entries, and the rest are skipped. A pair can therefore appear in deWorkDatas
            // without its material entry if the failure happens in the material step.
            try
            {
                foreach (var methodItem in mergedQdWorkResult)
                {
                    // Keys are new QdDeWorkData objects, so a match is found by comparing both
                    // parts of CalculationObject against the item's Qd and De models. Every item
                    // triggers a linear scan over the existing keys.
                    if (!categories.Keys.Any(g => g.CalculationObject.Item1.Equals(methodItem.GetQd.GetQdModel) && g.CalculationObject.Item2.Equals(methodItem.GetDe.GetDeModel)))
                    {
                        MethodItemQdModelCollection items = new MethodItemQdModelCollection();
                        items.Add(methodItem);
                        // The key object created for the first item of a pair is the same
                        // QdDeWorkData later published in deWorkDatas.
                        var categoryKey = new QdDeWorkData(methodItem.GetQd.GetQdModel, methodItem.GetDe.GetDeModel);
                        categories.Add(categoryKey, items);
                    }
                    else
                    {
                        foreach (var item in categories.Keys)
                        {
                            // The scan stops at the first key whose pair matches, and the item is
                            // added to that key's bucket; the bucket is modified in place, so no
                            // reassignment is needed.
                            if (item.CalculationObject.Item1.Equals(methodItem.GetQd.GetQdModel) && item.CalculationObject.Item2.Equals(methodItem.GetDe.GetDeModel))
                            {

                                var items = categories[item];
                                items.Add(methodItem);
                                break;
                            }
                        }
                    }
                }
                foreach (var qddeGroup in categories)
                {
                    #region 定额界面数据

                    var qdDeData = qddeGroup.Key;

                    // Each pair is split by work item in the same way as the Qd grouping, with
                    // requirement items and the others kept apart.
                    foreach (var workItemData in qddeGroup.Value.GroupBy(data => data.GetQd.WorkItemModel))
                    {
                        WorkItemData tempData = new WorkItemData(workItemData.Key);
                        foreach (var methodItemModel in workItemData)
                        {
                            if (methodItemModel.IsRq)
                                tempData.TreeRqMethodItems.Add(methodItemModel);
                            else
                                tempData.TreeNoteMethodItems.Add(methodItemModel);
                        }
                        qdDeData.WorkItemDatas.Add(tempData);
                    }
                    deWorkDatas.Add(qdDeData);
                    #endregion

                    #region 工料机数据

                    // One material entry is built per pair, carrying the same CalculationObject as
                    // the pair's QdDeWorkData so the two can be matched.
                    QdDeWorkItemData qdDeWorkItemData = new QdDeWorkItemData();

                    qdDeWorkItemData.CalculationObject = qddeGroup.Key.CalculationObject;

                    IList<MethodItemDe> tempMethodItemDes = new List<MethodItemDe>();

                    // Only requirement items contribute materials; each collected entry yields one
                    // MethodItemDe through Two.GetDe.
                    var rqItems = qddeGroup.Value.Where(g=>g.IsRq);

                    foreach (var item in rqItems)
                    {

                        ICollection<hj<MethodItemModel, MethodItemQd>> collects = item.CollectQds;

                        foreach (var collectItem in collects)
                        {
                            tempMethodItemDes.Add(collectItem.Two.GetDe);
                        }

                    }

                    // Materials are merged when code, name, unit and type all match; the
                    // anonymous-type key compares these four members by value.
                    var categoriesDesGroup = from c in tempMethodItemDes
                                             group c by new { c.ItemCode, c.ItemName, c.ItemUnit, c.ItemType } into g
                                             select new
                                             {
                                                 Key1 = g.Key,
                                                 Value = g
                                             };

                    foreach (var item in categoriesDesGroup)
                    {
                        // For example, two merged entries with TotalCount 2.5 and 1.5 give 4.0.
                        // The sum is written into ItemAmout of the group's first MethodItemDe, so
                        // that object is changed in place and stands for the whole group.
                        decimal result1 = item.Value.Sum(des => des.TotalCount);
                        MethodItemDe methodItemDe = item.Value.First();
                        methodItemDe.ItemAmout = result1;
                        qdDeWorkItemData.MethodItemDes.Add(methodItemDe);

                    }
                    // The entry is added straight to the live QdDeWorkItemDatas rather than to a
                    // local collection, which is why the caller clears it first.
                    QdDeWorkItemDatas.Add(qdDeWorkItemData);

                    #endregion

                }
            }
            catch { }


        }        

        /// <summary>
        /// The private setter means only code inside this class can assign the viewer.
        /// </summary>
        public IExcelSourceViewer QdWorkExcelSourceViewer { get; private set; }
        #endregion
    }
}
