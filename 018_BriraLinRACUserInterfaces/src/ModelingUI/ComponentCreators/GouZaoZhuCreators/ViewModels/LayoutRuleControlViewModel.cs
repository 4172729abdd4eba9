/*
 * Supplies the rows of a grid of GouZaoZhuSizeData rules and removes the selected row. Initilize
 * fills RuleDatas from AutoLayoutDataHelper.GetGouZaoZhuData. Rows can also be assigned through
 * SizeDatas, which is another name for RuleDatas. DeleteLayoutRule and the grid both rely on
 * RuleDatas having been set by one of these paths.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.MefExtensions;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.ComponentCreator;
using BriraLin.RAC.Core.AutoLayoutDatas;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels
{
    /// <summary>
    /// NonShared gives each import its own instance, so deletions in one grid do not reach another.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LayoutRuleControlViewModel : NotificationObject
    {
        #region fields

        private IList<string> columnData;
        private IList<string> typeNames;
        private IList<double> mayaCha;
        private IList<double> wallThickRange;
        private IList<string> materials;
        private ObservableCollection<GouZaoZhuSizeData> ruleDatas;
        private IList<string> bianHaoList;
        private GouZaoZhuSizeData selectedItem;
        
        #endregion

        #region constructor
        public LayoutRuleControlViewModel()
        {
            
        }


        #endregion
        /// <summary>
        /// 定义获取的数据源
        /// </summary>
        
        private void InitializeRuleData()
        {
            // Every call builds a fresh collection and assigns the field directly, so no RuleDatas
            // change notification is raised and any earlier deletions are lost.
            ruleDatas = new ObservableCollection<GouZaoZhuSizeData>();
            // Rows are added in the order the helper returns them.
            foreach (GouZaoZhuSizeData gouziGjc in AutoLayoutDataHelper.GetGouZaoZhuData())
            {
                ruleDatas.Add(gouziGjc);
            }
        }

        public void Initilize()
        {
            // Rows are loaded before the column lists.
            InitializeRuleData();
            InitializeColumnData();
        }

        /// <summary>
        /// 列属性数据
        /// </summary>
        public IList<string> ColumnData
        {
            get { return columnData; }
            // Only this class can replace the column lists; the reference is compared, so
            // reassigning the same list raises nothing.
            private set { if (value != columnData) RaisePropertyChanged(() => ColumnData, () => columnData = value); }
        }

        /// <summary>
        /// 马牙槎数据
        /// </summary>
        public IList<double> MaYaCha
        {
            get { return mayaCha; }
            private set { if (value != mayaCha) RaisePropertyChanged(() => MaYaCha, () => mayaCha = value); }
        }
        /// <summary>
        /// 墙厚范围数据
        /// </summary>
        public IList<double> WallThickRange
        {
            get { return wallThickRange; }
            private set { if (value != wallThickRange) RaisePropertyChanged(() => WallThickRange, () => wallThickRange = value); }
        }

        /// <summary>
        /// 材质名称数据
        /// </summary>
        public IList<string> Materials
        {
            get { return materials; }
            private set { if (value != materials) RaisePropertyChanged(() => Materials, () => materials = value); }
        }

        public ObservableCollection<GouZaoZhuSizeData> RuleDatas
        {
            get { return ruleDatas; }
            // Publicly settable so that SizeDatas can replace the rows; the reference is compared,
            // not the contents.
            set { if (value != ruleDatas) RaisePropertyChanged(() => RuleDatas, () => ruleDatas = value); }
        }

        /// <summary>
        /// 所有构造柱编号数据集合
        /// </summary>
        public IList<string> BianHaoList
        {
            get { return bianHaoList; }
            private set { if (value != bianHaoList) RaisePropertyChanged(() => BianHaoList,() => bianHaoList = value); }
        }

        /// <summary>
        /// 代表DataGrid选中的项
        /// </summary>
        public GouZaoZhuSizeData SelectedItem
        {
            get { return selectedItem; }
            set { if (value != selectedItem) RaisePropertyChanged(() => SelectedItem, () => selectedItem = value); }
        }
        /// <summary>The size rules the grid shows (its rows).</summary>
        public ObservableCollection<GouZaoZhuSizeData> SizeDatas
        {
            // Both accessors delegate to RuleDatas, so a notification is raised under the
            // RuleDatas name only.
            get { return RuleDatas; }
            set { RuleDatas = value; }
        }

        /// <summary>The column lists of the grid; the rows are those set in SizeDatas.</summary>
        public void InitData(Autodesk.Revit.DB.Document doc)
        {
            // Rebuilds only the column lists; rows set earlier through SizeDatas or Initilize are
            // kept.
            InitializeColumnData();
        }

        /// <summary>Removes the selected rule.</summary>
        public void DeleteLayoutRule()
        {
            // With no selection nothing happens. If RuleDatas has never been set, this line throws
            // a NullReferenceException.
            if (SelectedItem != null)
            {
                // The ObservableCollection raises CollectionChanged, so the bound grid drops the
                // row. If the item is not in the collection, Remove returns false and nothing
                // changes. SelectedItem is not cleared here.
                RuleDatas.Remove(SelectedItem);
            }
        }

        #region private methods

        private void InitializeColumnData()
        {
 
        }

        #endregion

    }
}
