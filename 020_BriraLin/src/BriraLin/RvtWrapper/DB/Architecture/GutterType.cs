/*
 * Wraps a Revit gutter type. Construction and storage of the element come from HostedSweepType,
 * and RvtGutterType casts the stored element back to Revit's gutter type.
 */
using Autodesk.Revit.DB;
using RvtArch = Autodesk.Revit.DB.Architecture;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RvtWrapper.DB.Architecture;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    [TypeMatcher(typeof(RvtArch.GutterType), typeof(IGutterType), typeof(GutterType))]
    internal class GutterType : HostedSweepType, IGutterType
    {

        #region Construction
        public GutterType(RvtArch.GutterType gutterType)
            : base(gutterType)
        { }
        #endregion

        #region Properties Impl
        internal RvtArch.GutterType RvtGutterType
        {
            get
            {
                // The `as` cast returns null instead of throwing if the stored element is not a
                // Revit GutterType.
                return base.RvtElement as RvtArch.GutterType;
            }
        }
        #endregion

    }
}
