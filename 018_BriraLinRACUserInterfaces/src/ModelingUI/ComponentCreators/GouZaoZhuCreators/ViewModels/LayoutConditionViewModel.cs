/*
 * Holds the state of a form of six layout conditions: a check flag for each condition, numeric
 * thresholds, operator choices from two fixed two-item lists, and a choice among three wall-side
 * labels. Each bound property raises a change notification only when the new value differs from
 * the stored one. The public comparator delegates stay null until InitData runs, so it must be
 * called before any of them is invoked. Each comparator takes three doubles, computes x - 2z - y,
 * and tests that difference against its condition's threshold, reading the threshold at the moment
 * of the call rather than when the comparator was built.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so two forms never share one set
    /// of flags, thresholds and selections.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LayoutConditionViewModel : NotificationObject
    {

        #region fields

        /// <summary>
        /// The operator signs "&gt;" and "&gt;=" exposed through LessThan; the array behind it is
        /// fixed-size, so Add or Remove on the returned list throws NotSupportedException.
        /// </summary>
        private readonly IList<string> lessThan = new[] { ">", ">=" };
        /// <summary>
        /// The operator signs "&lt;" and "&lt;=" exposed through MoreThan; like lessThan, it is a
        /// fixed-size array.
        /// </summary>
        private readonly IList<string> moreThan = new[] { "<", "<=" };
        /// <summary>
        /// Three fixed wall-side labels exposed through WallSides; the chosen one is kept in
        /// wallSideSelectedItem.
        /// </summary>
        private readonly IList<string> wallSides = new[] { "内侧", "中轴线", "外侧" };

        /// <summary>
        /// Whether each of the six conditions is switched on; all start false.
        /// </summary>
        private bool firstRuleIsChecked;
        private bool secondRuleIsChecked;
        private bool thirdRuleIsChecked;
        private bool forthRuleIsChecked;
        private bool fifthRuleIsChecked;
        private bool sixthRuleIsChecked;

        /// <summary>
        /// Thresholds of conditions two to six, with two values for condition three; all start at 0
        /// until the form sets them.
        /// </summary>
        private double secondRuleText;
        private double thirdRuleTextOne;
        private double thirdRuleTextTwo;
        private double forthRuleText;
        private double fifthRuleText;
        private double sixthRuleText;

        #region Lambda表达式规则

        /// <summary>
        /// 第二条规则
        /// </summary>
        public Func<double,double,double,bool> SecondRuleComparator;

        /// <summary>
        /// 第三条规则L>a
        /// </summary>
        public Func<double,double,double,bool> ThirdRuleComparatorOne;

        /// <summary>
        /// 第三条规则L>=a
        /// </summary>
        public Func<double,double,double,bool> ThirdRuleComparatorTwo;

        /// <summary>
        /// 第四条规则
        /// </summary>
        public Func<double,double,double,bool> ForthRuleComparator;

        /// <summary>
        /// 第五条规则
        /// </summary>
        public Func<double,double,double,bool> FifthRuleComparator;

        /// <summary>
        /// 第六条规则
        /// </summary>
        public Func<double,double,double,bool> SixthRuleComparator;
        #endregion

        /// <summary>
        /// The operator sign chosen for each condition, null until the form selects one.
        /// </summary>
        private string secondRuleSelectedItem;
        private string thirdRuleSelectedItemOne;
        private string thirdRuleSelectedItemTwo;
        private string forthRuleSelectedItem;
        private string fifthRuleSelectedItem;
        private string sixthRuleSelectedItem;

        private IList<string> widthRange;
        private IList<string> thickRange;
        private IList<string> borderThickRange;
        private string wallSideSelectedItem;

        #endregion

        #region 构造器 公共方法

        public LayoutConditionViewModel()
        {
            
        }

        /// <summary>The storey whose beams the conditions are measured against.</summary>
        public string BeamLayer { get; set; }

        /// <summary>The storey whose slabs the conditions are measured against.</summary>
        public string PlankLayer { get; set; }

        /// <summary>The conditions' comparators, set once for the document.</summary>
        public void InitData(Autodesk.Revit.DB.Document doc)
        {
            // Comparators are attached with +=, so a second attach would chain a second lambda
            // onto each delegate. The null check keeps each comparator to a single lambda even
            // when InitData is called again.
            if (SecondRuleComparator == null)
            {
                InitializeComparators();
            }
        }

        #endregion

        #region 公共属性

        public bool FirstRuleIsChecked
        {
            get { return firstRuleIsChecked; }
            // Every setter in this region follows this pattern: equal values are ignored, so
            // assigning the current value raises no PropertyChanged.
            set { if (value != firstRuleIsChecked) RaisePropertyChanged(() => FirstRuleIsChecked, () => firstRuleIsChecked = value); }
        }

        public bool SecondRuleIsChecked
        {
            get { return secondRuleIsChecked; }
            set { if (value != secondRuleIsChecked) RaisePropertyChanged(() => SecondRuleIsChecked, () => secondRuleIsChecked = value); }
        }

        public bool ThirdRuleIsChecked
        {
            get { return thirdRuleIsChecked; }
            set { if (value != thirdRuleIsChecked) RaisePropertyChanged(() => ThirdRuleIsChecked, () => thirdRuleIsChecked = value); }
        }

        public bool ForthRuleIsChecked
        {
            get { return forthRuleIsChecked; }
            set { if (value != forthRuleIsChecked) RaisePropertyChanged(() => ForthRuleIsChecked, () => forthRuleIsChecked = value); }
        }

        public bool FifthRuleIsChecked
        {
            get { return fifthRuleIsChecked; }
            set { if (value != fifthRuleIsChecked) RaisePropertyChanged(() => FifthRuleIsChecked, () => fifthRuleIsChecked = value); }
        }

        public bool SixthRuleIsChecked
        {
            get { return sixthRuleIsChecked; }
            set { if (value != sixthRuleIsChecked) RaisePropertyChanged(() => SixthRuleIsChecked, () => sixthRuleIsChecked = value); }
        }


   

        public double SecondRuleText
        {
            get { return secondRuleText; }
            // Doubles are compared exactly, so only a value that differs by any amount raises a
            // notification.
            set { if (value != secondRuleText) RaisePropertyChanged(() => SecondRuleText, () => secondRuleText = value); }
        }

        public double ThirdRuleTextOne
        {
            get { return thirdRuleTextOne; }
            set { if (value != thirdRuleTextOne) RaisePropertyChanged(() => ThirdRuleTextOne, () => thirdRuleTextOne = value); }
        }

        public double ThirdRuleTextTwo
        {
            get { return thirdRuleTextTwo; }
            set { if (value != thirdRuleTextTwo) RaisePropertyChanged(() => ThirdRuleTextTwo, () => thirdRuleTextTwo = value); }
        }

        public double ForthRuleText
        {
            get { return forthRuleText; }
            set { if (value != forthRuleText) RaisePropertyChanged(() => ForthRuleText, () => forthRuleText = value); }
        }

        public double FifthRuleText
        {
            get { return fifthRuleText; }
            set { if (value != fifthRuleText) RaisePropertyChanged(() => FifthRuleText, () => fifthRuleText = value); }
        }

        public double SixthRuleText
        {
            get { return sixthRuleText; }
            set { if (value != sixthRuleText) RaisePropertyChanged(() => SixthRuleText, () => sixthRuleText = value); }
        }

        public string SecondRuleSelectedItem
        {
            get { return secondRuleSelectedItem; }
            set { if (value != secondRuleSelectedItem) RaisePropertyChanged(() => SecondRuleSelectedItem, () => secondRuleSelectedItem = value); }
        }

        public string ThirdRuleSelectedItemOne
        {
            get { return thirdRuleSelectedItemOne; }
            set { if (value != thirdRuleSelectedItemOne) RaisePropertyChanged(() => ThirdRuleSelectedItemOne, () => thirdRuleSelectedItemOne = value); }
        }

        public string ThirdRuleSelectedItemTwo
        {
            get { return thirdRuleSelectedItemTwo; }
            set { if (value != thirdRuleSelectedItemTwo) RaisePropertyChanged(() => ThirdRuleSelectedItemTwo, () => thirdRuleSelectedItemTwo = value); }
        }

        public string ForthRuleSelectedItem
        {
            get { return forthRuleSelectedItem; }
            set { if (value != forthRuleSelectedItem) RaisePropertyChanged(() => ForthRuleSelectedItem, () => forthRuleSelectedItem = value); }
        }

        public string FifthRuleSelectedItem
        {
            get { return fifthRuleSelectedItem; }
            set { if (value != fifthRuleSelectedItem) RaisePropertyChanged(() => FifthRuleSelectedItem, () => fifthRuleSelectedItem = value); }
        }

        public string SixthRuleSelectedItem
        {
            get { return sixthRuleSelectedItem; }
            set { if (value != sixthRuleSelectedItem) RaisePropertyChanged(() => SixthRuleSelectedItem, () => sixthRuleSelectedItem = value); }
        }

        /// <summary>
        /// Returns the same array instance on every call.
        /// </summary>
        public IList<string> LessThan
        {
            get { return lessThan; }
        }

        public IList<string> MoreThan
        {
            get { return moreThan; }
        }

        public IList<string> WallSides
        {
            get { return wallSides; }
        }

        public string WallSideSelectedItem
        {
            get { return wallSideSelectedItem; }
            set { if (value != wallSideSelectedItem) RaisePropertyChanged(() => WallSideSelectedItem, () => wallSideSelectedItem = value); }
        }
        #endregion

        private void InitializeComparators()
        {
            #region 比较器赋值

            // The lambdas capture this, so a threshold typed after InitData is still honoured.
            // Equality is exact on doubles: x=3000, y=200, z=50 gives 2700, which matches only a
            // SecondRuleText of exactly 2700.
            SecondRuleComparator += new Func<double, double, double, bool>((x, y, z) => x - z * 2 - y == SecondRuleText);
            // Strict and non-strict variants share the same difference; with 2700 and a threshold
            // of 2700, this one is false and ThirdRuleComparatorTwo is true.
            ThirdRuleComparatorOne += new Func<double, double, double, bool>((x, y, z) => (x - z * 2 - y) > ThirdRuleTextOne);
            ThirdRuleComparatorTwo += new Func<double, double, double, bool>((x, y, z) => (x - z * 2 - y) >= ThirdRuleTextTwo);
            // Reads the field rather than the property, with the same value. Example: x=3000,
            // y=200, z=50 gives 2700; with forthRuleText 300 the remainder is 2400 % 200 = 0, so
            // true. A fractional difference never yields 0.
            ForthRuleComparator += new Func<double, double, double, bool>((x, y, z) => ((x - z * 2 - y) - forthRuleText) % 200 == 0);
            // Same test with a step of 100: 2700 with fifthRuleText 250 leaves 2450 % 100 = 50, so
            // false.
            FifthRuleComparator += new Func<double, double, double, bool>((x, y, z) => ((x - z * 2 - y) - fifthRuleText) % 100 == 0);
            // True when the difference exceeds the threshold by at least 100: 2700 with
            // sixthRuleText 2500 leaves 200, so true.
            SixthRuleComparator += new Func<double, double, double, bool>((x, y, z) => ((x - z * 2 - y) - sixthRuleText) >= 100);
            #endregion
        }
    }
}
