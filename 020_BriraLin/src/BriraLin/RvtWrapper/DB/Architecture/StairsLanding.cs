/*
 * Wraps a Revit stairs landing as an Element that implements the core IStairsLanding interface.
 * Each method or property forwards to the Revit landing reached through the base element and wraps
 * any Revit result in a new wrapper. The TypeMatcher attribute records which Revit type, core
 * interface and wrapper class belong together.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.Architecture.StairsLanding), typeof(Core.DB.Architecture.IStairsLanding), typeof(StairsLanding))]
    internal class StairsLanding : Element, Core.DB.Architecture.IStairsLanding
    {
        #region Constructors

        public StairsLanding(Autodesk.Revit.DB.Architecture.StairsLanding stairsLanding)
            : base(stairsLanding)
        {
        }
        #endregion

        // IStairsLanding Methods

        public IList<Core.DB.IElementId> GetAllSupports()
        {
            // Cast turns each ElementId into IElementId, because a list of the concrete type is
            // not an IList of the interface.
            return RvtStairsLanding.GetAllSupports().Select(i => new ElementId(i)).Cast<Core.DB.IElementId>().ToList();
        }

        public Core.DB.ICurveLoop GetFootprintBoundary()
        {
            return new CurveLoop(RvtStairsLanding.GetFootprintBoundary());
        }

        public Core.DB.Architecture.IStairs GetStairs()
        {
            return new Stairs(RvtStairsLanding.GetStairs());
        }

        public Core.DB.ICurveLoop GetStairsPath()
        {
            return new CurveLoop(RvtStairsLanding.GetStairsPath());
        }

        #region IStairsLanding Properties

        public double BaseElevation
        {
            get { return RvtStairsLanding.BaseElevation; }
            // The only settable member here; thickness and the automatic flag are read-only.
            set { RvtStairsLanding.BaseElevation = value; }
        }

        public bool IsAutomaticLanding
        {
            get { return RvtStairsLanding.IsAutomaticLanding; }
        }

        public double Thickness
        {
            get { return RvtStairsLanding.Thickness; }
        }

        #endregion

        #region Implementation properties

        internal Autodesk.Revit.DB.Architecture.StairsLanding RvtStairsLanding
        {
            // The constructor accepts only a Revit StairsLanding, so this downcast of the base
            // element holds.
            get { return (Autodesk.Revit.DB.Architecture.StairsLanding) RvtElement; }
        }

        #endregion
    }
}
