/*
 * Gives code inside this assembly the wrapped face as a Revit RevolvedFace, or null when the
 * stored face is of another kind.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using RvtOut = Autodesk.Revit.DB;
using Core = BriraLin.RvtWrapper.Core;

namespace Faces
{
    [Mappings.WrapperMapping(typeof(RvtOut.RevolvedFace), typeof(Core.DB.IRevolvedFace), typeof(RevolvedFaceWrapper))]
    internal class RevolvedFaceWrapper : BriraLin.RvtWrapper.DB.Face, Core.DB.IRevolvedFace
    {
        internal RvtOut.RevolvedFace RvtRevolvedFace
        {
            get { return I as RvtOut.RevolvedFace; }
        }
    }
}
