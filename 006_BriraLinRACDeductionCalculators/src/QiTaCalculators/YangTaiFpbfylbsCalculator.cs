/*
 * Calculates a YangTai area and stores it in o.Properties under "LSI" as text with six decimals.
 * The Revit element is wrapped, its sketch reference is cleared and the sketch deleted, and the
 * inherited Check decides between measuring and writing "0". Measuring sums, in order, the Area of
 * the sketch projection, the default extension when rmb is true, a lintel polygon when rmc is
 * true, and the wall polygon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Model;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// 扬台fpbfylbs计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FPBFYLBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFpbfylbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // When db.Element is null nothing is written to o, not even "0".
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // The sketch id was copied just above; resetting SketchId first leaves the element
                // without a pointer to the deleted sketch.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rmb())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rmc())
                {
                    // GetMinusLintel gets the polygons collected up to here as an array copy, then
                    // its own result is appended.
                    polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                }
                // The wall polygon always comes last, after any lintel polygon, and is built from
                // all earlier polygons.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // For areas 8, 0.333 and 1 the total 9.333 is written as "9.333000".
                o.Properties["LSI"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["LSI"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rma()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbfylbsCalculator.cs\""), new System.Exception(cs.v3("5512024419460317525548874204775505532290")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rmb()
        {
            return cs.v4("YangTaiFpbfylbsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rmc()
        {
            // Same cs.v4 call as rmb, made at its own step to gate the lintel polygon.
            return cs.v4("YangTaiFpbfylbsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rmd()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbfylbsCalculator.cs\""), new System.Exception(cs.v3("5513137458965700745706767594451183885232")));
        }
        #endregion
    }
}
