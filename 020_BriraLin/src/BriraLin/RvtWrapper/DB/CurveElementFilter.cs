/*
 * Wraps Revit's curve element filter. Both constructors convert the wrapper CurveElementType to
 * Revit's enum by a numeric cast, and the getter casts back, so the two enums' member values must
 * line up.
 */
using System;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    internal class CurveElementFilter : ElementSlowFilter, ICurveElementFilter
    {

        #region Construction

        internal CurveElementFilter(BriraLin.RvtWrapper.Core.DB.CurveElementType curveElementType)
        {
            RvtCurveElementFilter = new Autodesk.Revit.DB.CurveElementFilter((Autodesk.Revit.DB.CurveElementType)curveElementType);
        }

        /// <summary>
        /// inverted is passed to Revit unchanged; when true, the Revit filter passes elements that
        /// are not of the given curve type.
        /// </summary>
        internal CurveElementFilter(BriraLin.RvtWrapper.Core.DB.CurveElementType curveElementType, Boolean inverted)
        {
            RvtCurveElementFilter = new Autodesk.Revit.DB.CurveElementFilter((Autodesk.Revit.DB.CurveElementType)curveElementType, inverted);
        }

        #endregion

        #region Properties Impl
        public CurveElementType CurveElementType
        {
            get
            {
                return (BriraLin.RvtWrapper.Core.DB.CurveElementType)RvtCurveElementFilter.CurveElementType;
            }
        }

        /// <summary>
        /// Assigned by the constructors, and read by CurveElementType.
        /// </summary>
        internal Autodesk.Revit.DB.CurveElementFilter RvtCurveElementFilter { get; set; }

        #endregion
    }
}
