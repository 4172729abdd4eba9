/*
 * Measures one area quantity for a YangTai element and writes it to the result under "LS" as a
 * six-decimal string. The element is wrapped, any sketch it refers to is detached and deleted, and
 * the inherited Check decides whether to measure. On success, four polygons are gathered in this
 * order and their Area values summed: the sketch projection, an optional default extension, an
 * optional lintel polygon and the wall polygon.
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
    /// 扬台fpbfls计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FPBFLS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFpbflsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // With no underlying element the method returns without writing "LS" at all; a failed
            // Check instead writes "0".
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // The id is kept before SketchId is reset, so the element stops referring to the
                // sketch that DeleteElement then removes.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rlp())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rlq())
                {
                    // ToArray hands over a snapshot of the polygons so far, so the lintel polygon
                    // is based on the sketch and, if added, the extension.
                    polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                }
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Areas 12.5, 1.25 and 0.5 give "14.250000"; without a format provider the current
                // culture picks the decimal separator.
                o.Properties["LS"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["LS"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlo()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbflsCalculator.cs\""), new System.Exception(cs.v3("5512500087488955521960592323166538982106")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlp()
        {
            // Result of cs.v4 for this file name; it decides whether the extension projection is
            // counted.
            return cs.v4("YangTaiFpbflsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlq()
        {
            return cs.v4("YangTaiFpbflsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlr()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbflsCalculator.cs\""), new System.Exception(cs.v3("5513683809420723263047632850447423589960")));
        }
        #endregion
    }
}
