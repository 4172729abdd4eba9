/*
 * Registers this class as the wrapper for host ModelLine objects under IModelLine. All of its
 * behaviour is inherited from ModelCurve.
 */
using System.Runtime.CompilerServices;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.ModelLine), typeof(BriraLin.RvtWrapper.Core.DB.IModelLine), typeof(ModelLine))]
    internal class ModelLine : ModelCurve, BriraLin.RvtWrapper.Core.DB.IModelLine
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModelLine(Autodesk.Revit.DB.ModelCurve modelCurve)
            : base(modelCurve)
        {            
        }        
    }
}
