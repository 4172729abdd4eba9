/*
 * Wraps a host model curve on top of the CurveElement wrapper. It adds the reference-line flag and
 * the call that turns the curve into a reference line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ModelCurve and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ModelCurve), typeof(IModelCurve), typeof(ModelCurve))]
    public class ModelCurve : CurveElement, IModelCurve
    {
        public ModelCurve(DB.ModelCurve modelCurve)
            : base(modelCurve)
        {
        }

        protected ModelCurve()
            : base((DB.CurveElement)null)
        {
        }

        public DB.ModelCurve RvtModelCurve => (DB.ModelCurve)RvtElement;

        public bool IsReferenceLine => RvtModelCurve.IsReferenceLine;

        /// <summary>
        /// Acts on the held host element, and IsReferenceLine forwards to that same element.
        /// </summary>
        public void ChangeToReferenceLine() => RvtModelCurve.ChangeToReferenceLine();
    }
}
