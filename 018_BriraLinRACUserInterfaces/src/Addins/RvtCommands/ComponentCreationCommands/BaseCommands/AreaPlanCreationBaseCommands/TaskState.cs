/*
 * Five states with implicit values, None at 0 through End at 4. Because None is 0, a field of this
 * type holds None until something sets it. Inserting a member before End shifts every value after
 * it.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Microsoft.Practices.Prism.Regions;
using RevitDB = Autodesk.Revit.DB;
using RevitUI = Autodesk.Revit.UI;
using RevitCreation = Autodesk.Revit.Creation;
using BriraLin.RvtWrapper.Core;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaPlanCreationBaseCommands
{
    public enum TaskState
	{
		None,
		MockAction,
		ShowErrorMessage,
		GoOn,
		End
	}
}
