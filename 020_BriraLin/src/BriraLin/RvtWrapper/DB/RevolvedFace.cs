/*
 * Wraps a Revit revolved face as IRevolvedFace, with the attribute pairing the Revit, interface
 * and wrapper types.
 */
namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.RevolvedFace), typeof (BriraLin.RvtWrapper.Core.DB.IRevolvedFace),typeof(RevolvedFace))]
    internal class RevolvedFace : Face, BriraLin.RvtWrapper.Core.DB.IRevolvedFace
    {
        internal Autodesk.Revit.DB.RevolvedFace RvtRevolvedFace
        {
            // Casts the base class's stored API object back to RevolvedFace.
            get { return (Autodesk.Revit.DB.RevolvedFace)RvtAPIObject; }
        }

        public RevolvedFace(Autodesk.Revit.DB.RevolvedFace revolvedFace) : base(revolvedFace)
        {
        }
    }
}
