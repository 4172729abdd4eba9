/*
 * Shows the component list for the tree node currently selected in the result check window. The
 * first component related to that node is looked up and its element statistics are gathered with
 * GetElemStaticInfos. Both go into a StatisticWindow, which is wrapped by a modal
 * ListOfComponentWindow over the active document.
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
    public class ShowListOfComponentWindow : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData Commanddata, ref string message, ElementSet elementSet)
        {
            var ret = Result.Succeeded;
            var uiDoc = Commanddata.Application.ActiveUIDocument;
            var doc = uiDoc.Document;
            var component = GetCurrentComponentDefSelection(Commanddata.Application);
            var staticInfos = GetElemStaticInfos(component);

            new ListOfComponentWindow(new StatisticWindow(component, staticInfos), doc).ShowDialog();

            return ret;
        }

        /// <summary>
        /// Returns null when the current node is not a BaseNode. First throws
        /// InvalidOperationException when the node has no related components, and nothing in this
        /// command catches it.
        /// </summary>
        private ComponentDefine GetCurrentComponentDefSelection(UIApplication application)
        {
            var curComponent = ResultCheckWindow.GetInstance(application).CurNoteTreeNode;

            BaseNode nodeInfo = curComponent as BaseNode;
            if (nodeInfo != null)
            {
                return nodeInfo.RelatedComponents.First();
            }

            return null;
        }

    }
}
