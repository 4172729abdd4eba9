using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;

using System;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// A view of a building model, typically created in a non-perspective parallel projection. 
    /// </summary>
    [Mappings.WrapperMapping(typeof(global::Autodesk.Revit.DB.ViewPlan), typeof(IViewPlan), typeof(ViewPlan))]
    public class ViewPlan : View, IViewPlan
    {
        public ViewPlan(Autodesk.Revit.DB.ViewPlan viewPlan)
            : base(viewPlan)
        {
        }

        protected ViewPlan()
        {
        }

        #region Properties

        /// <summary>
        /// A reference to the parent Revit view object being wrapped
        /// </summary>
        public Autodesk.Revit.DB.ViewPlan RvtViewPlan => (Autodesk.Revit.DB.ViewPlan)RvtElement;

        /// <summary>
        /// Return the area scheme used for an area plan.
        /// </summary>
        /// <remarks>
        /// Non-area plan views will throw an error.
        /// You can use IsValidObject for detecting an invalid ViewPlan. 
        /// </remarks>
        public IAreaScheme AreaScheme => (IAreaScheme)Mappings.Wrap(RvtViewPlan.AreaScheme);

        #endregion

        #region Methods

        /// <summary>
        /// Returns the View Range of this plan view.
        /// </summary>
        public IPlanViewRange GetViewRange()
        {
            // Returns a new wrapper each time, so edits take effect only after they are passed to
            // SetViewRange.
            return new PlanViewRange(RvtViewPlan.GetViewRange());
        }

        /// <summary>
        /// Sets the View Range of this plan view.
        /// </summary>
        /// <param name="planViewRange">The ViewRange with new values.</param>
        public void SetViewRange(IPlanViewRange planViewRange)
        {
            // Only this library's PlanViewRange class can be passed; other IPlanViewRange
            // implementations throw InvalidCastException.
            RvtViewPlan.SetViewRange(((PlanViewRange)planViewRange).RvtPlanViewRange);
        }

        #endregion
    }
}
