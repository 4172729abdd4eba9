/*
 * Wraps a Revit model arc, adding only a typed constructor to ModelCurve.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.ModelArc), typeof(IModelArc), typeof(ModelArc))]
    internal class ModelArc : ModelCurve, IModelArc
    {
        #region Construction
        public ModelArc(Autodesk.Revit.DB.ModelArc modelArc)
            : base(modelArc)
        { }
        #endregion
    }
}
