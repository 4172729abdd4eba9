/*
 * Process-wide holder of the choice-set tree collection. A single instance is created by the
 * static constructor and reached through Instance, which can also be replaced. ChoiceSets stays
 * null until some caller assigns it.
 */
using BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.Datas
{
    public class ChoiceSetsManager
    {
        #region Instances

        private static ChoiceSetsManager _intance;
        private ObservableCollection<ChoiceSetTreeViewModelData> _choiceSets;
        #endregion

        #region Constructors
        /// <summary>
        /// 私有构造函数
        /// </summary>
        private ChoiceSetsManager()
        {
        }
        static ChoiceSetsManager()
        {
            // The static constructor creates the instance before any static member is first used.
            _intance = new ChoiceSetsManager();
        }
        #endregion

        #region Properties
        /// <summary>
        /// 静态实例
        /// </summary>
        public static ChoiceSetsManager Instance
        {
            get { return ChoiceSetsManager._intance; }
            // Assigning here swaps the shared instance, so later readers of Instance see the new
            // object together with its ChoiceSets.
            set { ChoiceSetsManager._intance = value; }
        }


        public ObservableCollection<ChoiceSetTreeViewModelData> ChoiceSets
        {
            get { return _choiceSets; }
            // Replacing the collection does not move items from the old one; views bound to the
            // old collection keep showing it.
            set { _choiceSets = value; }
        }
        #endregion
    }
}
