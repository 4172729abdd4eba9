using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.Core.Core.CalDbManager;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    /// <summary>
    /// Project output tree data plus conversion-id lookup.
    /// </summary>
    public interface IProjOutputDataService
    {
        ICalDbDataManager CalDbDataManager { get; }

        IComponentGroupManager GroupManager { get; }

        IList<ProjectOutputTreeNode> GetTreeDatas(bool isReload);

        void Save(ProjOutputFlexData node);

        void Save(IList<ProjectOutputTreeNode> nodes);

        void ClearData(bool isReload);

        /// <summary>
        /// The isAdd flag affects the max id returned for a new basic conversion.
        /// </summary>
        int GetBasicConversionMaxId(ComponentType type, bool isAdd);

        /// <summary>
        /// The output tree of the bill outputs and of the rebar deduction outputs.
        /// </summary>
        IList<ProjectOutputTreeNode> GetOutputTreeData();
        IList<ProjectOutputTreeNode> GetDeduTreeData();

        /// <summary>
        /// The saved outputs.
        /// </summary>
        IList<DispatchData> GetDisPatchDatas();

        /// <summary>
        /// Saves the outputs; returns the saved outputs.
        /// </summary>
        IList<DispatchData> SaveData(IList<DispatchData> datas);
    }
}
