/*
 * Wraps a Revit hosted sweep type. HostObjAttributes stores the element, RvtHostedSweepType
 * exposes it again, and GutterType builds on this class.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.HostedSweepType), typeof(IHostedSweepType), typeof(HostedSweepType))]
    internal class HostedSweepType : HostObjAttributes, IHostedSweepType
    {

        #region Construction
        public HostedSweepType(Autodesk.Revit.DB.HostedSweepType hostedSweepType) : base(hostedSweepType)
        {}
        #endregion
        
        #region Properties Impl
        internal Autodesk.Revit.DB.HostedSweepType RvtHostedSweepType
        {
            get
            {
                // Returns null instead of throwing if the stored element is not a HostedSweepType.
                return RvtElement as Autodesk.Revit.DB.HostedSweepType;
            }
        }
        #endregion

    }
}
