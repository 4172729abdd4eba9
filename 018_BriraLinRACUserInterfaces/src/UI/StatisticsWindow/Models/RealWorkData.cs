/*
 * Turns one collection of real-work models into a bindable statistics row with a list of per-rule
 * detail rows. The constructor copies the collection's header values, then fills RuleToInstances:
 * each add rule gives one row, and each subtract rule gives "-" rows for its primary and
 * association instances. RealWork sums the unlocked detail rows. RuleToInstancesView exposes the
 * same list to WPF bindings through its default collection view.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.Display;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models
{
    /// <summary>
    /// 工程量信息处理
    /// </summary>
    public class RealWorkData : DisplayObject
    {
        #region 字段
        private int _num;
        private string _componentName;

        private string _code;
        private string _workName;
        private string _workExpression;
        private double _work;
        private string _unit;
        private string _conversion;
        private string _fzbh;
        private ComponentType _componentType;
        private string _sxlx;
        /// <summary>
        /// Detail rows built by the constructor: add-rule rows come first, then the rows of the
        /// subtract rules in collection order.
        /// </summary>
        private List<RealWorkItemData> _ruleToInstances;
        /// <summary>
        /// Cached default view of RuleToInstances, created on the first read of
        /// RuleToInstancesView.
        /// </summary>
        private ListCollectionView _ruleToInstancesView;
        private ObservableCollection<MethodData> _methodViewDatas;
        #endregion

        #region Public 属性
        public int Num
        {
            get { return _num; }
            set
            {
                _num = value;
                OnPropertyChanged("Num");
            }
        }
        public string ComponentName
        {
            get { return _componentName; }
            set
            {
                _componentName = value;
                OnPropertyChanged("ComponentName");
            }
        }
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }
        public string WorkName
        {
            get { return _workName; }
            set
            {
                _workName = value;
                OnPropertyChanged("WorkName");
            }
        }
        public string WorkExpression
        {
            get { return _workExpression; }
            set
            {
                _workExpression = value;
                OnPropertyChanged("WorkExpression");
            }
        }
        public double Work
        {
            get { return _work; }
            set
            {
                _work = value;
                OnPropertyChanged("Work");
                // DisplayWork is derived from _work, so bindings to it are told to refresh as
                // well.
                OnPropertyChanged("DisplayWork");
            }
        }
        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                OnPropertyChanged("Unit");
            }
        }
        /// <summary>
        /// Formats to two decimals and appends the unit text, e.g. Work 3.5 with unit "m" gives
        /// "3.50m"; a null unit appends nothing.
        /// </summary>
        public string DisplayWork { get { return _work.ToString("0.00") + _unit; } }

        /// <summary>
        /// Computed on each read from the current detail rows, skipping locked ones: rows of 2.0,
        /// 3.0 (locked) and 1.5 give 3.5.
        /// </summary>
        public double RealWork { get { return RuleToInstances.Where(item => item.IsLocked == false).Sum(p => p.Work); } }
        public string Conversion
        {
            get { return _conversion; }
            set
            {
                _conversion = value;
                OnPropertyChanged("Conversion");
            }
        }
        public string FZBH
        {
            get { return _fzbh; }
            set
            {
                _fzbh = value;
                OnPropertyChanged("FZBH");
            }
        }
        public ComponentType ComponentType
        {
            get { return _componentType; }
            set
            {
                _componentType = value;
                OnPropertyChanged("ComponentType");
            }
        }
        public string Sxlx
        {
            get { return _sxlx; }
            set
            {
                _sxlx = value;
                OnPropertyChanged("Sxlx");
            }
        }
        public List<RealWorkItemData> RuleToInstances
        {
            get { return _ruleToInstances; }
            set
            {
                _ruleToInstances = value;
                OnPropertyChanged("RuleToInstances");
            }
        }
        public ListCollectionView RuleToInstancesView
        {
            get
            {
                // GetDefaultView returns the default view WPF keeps for that list, so sorting or
                // filtering through it affects every binding to the same list; the view is kept
                // after the first read.
                if (_ruleToInstancesView == null)
                    _ruleToInstancesView = CollectionViewSource.GetDefaultView(RuleToInstances) as ListCollectionView;
                return _ruleToInstancesView;
            }
        }
        public ObservableCollection<MethodData> MethodViewDatas
        {
            get { return _methodViewDatas; }
            set
            {
                _methodViewDatas = value;
                OnPropertyChanged("MethodViewDatas");
            }
        }
        #endregion

        #region Override Function
        /// <summary>
        /// Two rows are equal when both Id and JGBH match, whatever their other values; any object
        /// that is not a RealWorkData, including null, is unequal.
        /// </summary>
        public override bool Equals(object obj) { return obj is RealWorkData && (obj as RealWorkData).Id == Id && (obj as RealWorkData).JGBH == JGBH; }
        /// <summary>
        /// Hashes the same two keys joined by "|", so equal rows hash alike: Id x and JGBH y hash
        /// the string "x|y".
        /// </summary>
        public override int GetHashCode() { return (Id + "|" + JGBH).GetHashCode(); }
        #endregion
        #region 初始化
        public RealWorkData() { }
        /// <summary>
        /// 新加构造函数
        /// </summary>
        /// <param name="modelCollection">模型集合</param>
        public RealWorkData(RealWorkModelCollection modelCollection)
        {
            // A null collection leaves every property at its default, including a null
            // RuleToInstances.
            if (modelCollection == null)
                return;
            Code = modelCollection.Code;
            Conversion = modelCollection.Conversion;
            ComponentName = modelCollection.ComponentName;
            ComponentType = modelCollection.ComponentType;
            Sxlx = modelCollection.Sxlx;
            // FZBH holds the number of distinct RuleId values as text: models with rule ids A, A
            // and B give "2".
            FZBH = modelCollection.GroupBy(p => p.RuleId).Count().ToString();
            JGBH = modelCollection.JGBH;
            UnitInWords = modelCollection.UnitInWords;
            WorkExpression = modelCollection.WorkExpression;
            WorkName = modelCollection.WorkName;
            UnitWidget = modelCollection.UnitWidget;
            Work = modelCollection.Work;
            // Only add rules pass this filter, so the ternary always yields "" and each add rule
            // becomes exactly one row with no InstanceId set.
            RuleToInstances = modelCollection.Where(p => p.RuleParameter.SubOrAdd).Select(item => new RealWorkItemData(item, item.RuleParameter.SubOrAdd ? "" : "-")).ToList();
            // Subtract rules expand into one "-" row per primary instance and one per association
            // instance, each taking that instance's ComponentId and LocationInfo.
            var ruleSubToLintasnce = modelCollection.Where(p => p.RuleParameter.SubOrAdd == false);
            for (int i = 0; i < ruleSubToLintasnce.Count(); i++)
            {
                var item = ruleSubToLintasnce.ElementAt(i);
                // A bare "-" row is added only when the rule has neither primary nor association
                // instances: 2 primary and 1 association give 3 rows, 0 and 2 give 2 rows, and 0
                // and 0 give 1 row.
                if (item.PrimaryInstances.Count > 0)
                {
                    for (var j = 0; j < item.PrimaryInstances.Count; j++)
                    {
                        var p = item.PrimaryInstances.ElementAt(j);
                        var data = new RealWorkItemData(item, "-");
                        data.InstanceId = p.ComponentId;
                        data.LocationInfo = p.LocationInfo;
                        RuleToInstances.Add(data);
                    }
                }
                else if (item.AssociationInstances.Count == 0)
                    RuleToInstances.Add(new RealWorkItemData(item, "-"));

                // Association rows follow that rule's primary rows, so all rows of one subtract
                // rule stay together.
                if (item.AssociationInstances.Count > 0)
                {
                    for (var j = 0; j < item.AssociationInstances.Count; j++)
                    {
                        var p = item.AssociationInstances.ElementAt(j);
                        var data = new RealWorkItemData(item, "-");
                        data.InstanceId = p.ComponentId;
                        data.LocationInfo = p.LocationInfo;
                        RuleToInstances.Add(data);
                    }
                }
            }
        }
        #endregion
    }
}
