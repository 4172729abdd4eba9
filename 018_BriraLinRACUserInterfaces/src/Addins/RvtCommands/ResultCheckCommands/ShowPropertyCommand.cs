/*
 * Shows a detail window for the tree node currently selected in the result check window. Only a
 * BaseNode opens the window: its first related component and that component's element statistics
 * are passed to DetailInfoWindow. Any other node, or no node, returns Succeeded with nothing
 * shown.
 */
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.Addins.Commands;
using BriraLin.RAC.UserInterfaces.UI.ListOfComponent;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ResultCheckCommands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ShowPropertyCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            var curComponent = ResultCheckWindow.GetInstance(Commanddata.Application).CurNoteTreeNode;

            var uiDoc = Commanddata.Application.ActiveUIDocument;
            var doc = uiDoc.Document;

            DetailInfoWindow detailInfoUI;

            BaseNode nodeInfo = curComponent as BaseNode;
            if (nodeInfo != null)
            {
                // First throws InvalidOperationException when the node has no related components,
                // and nothing here catches it.
                ComponentDefine component = nodeInfo.RelatedComponents.First();
                var staticInfos = GetElemStaticInfos(component);

                detailInfoUI = new DetailInfoWindow(component, staticInfos);
                detailInfoUI.ShowDialog();

                return ret;
            }

            return ret;
        }

    }
}
