using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Common.UISetting;
using BriraLin.RAC.Modeling.Core.Utils.RevitApiUtils;
using BriraLin.RAC.Modeling.Core.Utils.BaseDLL;
using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory;
using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory.ComponentUpdating.GeometryUpdating;
using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory.ComponentUpdating.FacadeUpdating;
using BriraLin.RAC.Modeling.Core.Utils.LinqUtils;
using BriraLin.RAC.Modeling.Core.Manager.Role.Project;
using BriraLin.RAC.Modeling.Core.Utils.BaseDBHelper;
using BriraLin.RAC.Modeling.Core.DAO;
using ComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using BriraLin.RAC.Modeling.Core.Resource.Phase;
using BriraLin.RAC.UserInterfaces.Addins.AppUtils;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ProjectLayoutManager;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators;
using BriraLin.RAC.Geometry.Core.Books;
using BriraLin.RAC.Geometry.Core.Utils.TransactionUtils;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GuoLiangChuangTaiCommands
{
    /// <summary>
    /// Sill creation command; all layout behaviour comes from GuoLiangChuangTaiBaseCommand.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ChuangTaiCreationCommand : GuoLiangChuangTaiBaseCommand
    {
        /// <summary>
        /// This override selects which component type the inherited layout creates. Changing it
        /// makes the same command place a different component.
        /// </summary>
        protected override ComponentType LayoutComponentType { get { return ComponentType.GuoLiangChuangTai; } }
    }
}
