/*
 * Sets up the roof-finish variant of the face-based component creation command. It returns
 * TypeResource.WuMian as the component type, along with the display label and transaction name
 * that the inherited creation flow uses. The parent instance under which the new component is
 * created comes from the current selection in the UI application.
 */
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Windows;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    [Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class WuMianCreationCommand : FaceComponentCreationBaseCommand
    {
        /// <summary>
        /// Loaded once per command instance when the object is built; only the roof-finish
        /// component types are listed here.
        /// </summary>
        private readonly IList<ComponentType> _allValidComponentTypes = TypeService.GetAnComponentTypes(ModelComponentType.WuMian);

        protected override ComponentType ComponentType { get { return TypeResource.WuMian; } }

        protected override string TypeName { get { return "屋面"; } }

        protected override string TransactionName { get { return "创建屋面"; } }

        /// <summary>
        /// The parent is the part the user has currently selected, read through the
        /// GetSelectedWuPart extension on the UI application.
        /// </summary>
        protected override ModelInstance GetParentInstance(UIApplication a)
        {
            return a.GetSelectedWuPart();
        }
    }
}
