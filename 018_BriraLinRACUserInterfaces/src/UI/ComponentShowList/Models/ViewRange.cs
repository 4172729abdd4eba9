/*
 * Pairs a document and its Revit plan view range with three level-and-offset planes for the
 * range's top, cut and bottom.
 */
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models
{
    public class ViewRange
    {
        private readonly Document _document;
        private readonly PlanViewRange _planViewRange;

        private readonly ViewPlaneEx _topEx;
        private readonly ViewPlaneEx _cutEx;
        private readonly ViewPlaneEx _bottomEx;
    }
}
