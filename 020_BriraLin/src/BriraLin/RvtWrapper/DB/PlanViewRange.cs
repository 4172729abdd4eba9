/*
 * Wraps a Revit plan view range and forwards, for each plane, the level id and offset reads and
 * writes. PlanViewPlane is converted by a numeric enum cast, and element ids are wrapped or
 * unwrapped along the way.
 */
using System;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    internal class PlanViewRange : IPlanViewRange
    {
        #region Constructors

        internal PlanViewRange(Autodesk.Revit.DB.PlanViewRange planViewRange)
        { RvtPlanViewRange = planViewRange; }

        #endregion

        #region Members

        /// <summary>
        /// Returns a new ElementId wrapper around the level id Revit reports for that plane.
        /// </summary>
        public IElementId GetLevelId(PlanViewPlane planViewPlane)
        {
            return new ElementId(RvtPlanViewRange.GetLevelId((Autodesk.Revit.DB.PlanViewPlane)planViewPlane));
        }

        public Double GetOffset(PlanViewPlane planViewPlane)
        {
            return RvtPlanViewRange.GetOffset((Autodesk.Revit.DB.PlanViewPlane)planViewPlane);
        }

        /// <summary>
        /// id must be this library's ElementId wrapper. In Revit, a changed range affects a view
        /// only once it is applied back through ViewPlan.SetViewRange.
        /// </summary>
        public void SetLevelId(PlanViewPlane planViewPlane, IElementId id)
        {
            RvtPlanViewRange.SetLevelId((Autodesk.Revit.DB.PlanViewPlane)planViewPlane,
              (id as ElementId).RvtElementId);
        }

        /// <summary>
        /// The offset goes to Revit unconverted, so it must already be in Revit's internal length
        /// units.
        /// </summary>
        public void SetOffset(PlanViewPlane planViewPlane, Double offset)
        {
            RvtPlanViewRange.SetOffset((Autodesk.Revit.DB.PlanViewPlane)planViewPlane, offset);
        }

        #endregion

        #region Properties Impl

        internal Autodesk.Revit.DB.PlanViewRange RvtPlanViewRange { get; private set; }

        #endregion
    }
}
