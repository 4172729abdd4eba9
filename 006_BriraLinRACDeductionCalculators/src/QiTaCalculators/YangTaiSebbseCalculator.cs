/*
 * Computes the "BBSE" area of a YangTai element and writes it as six-decimal text. The wrapper is
 * built, the sketch the element points to is detached and deleted, and the inherited Check decides
 * whether to measure or to write "0". When measuring, rky decides whether the sketch projection is
 * in the list, and via rkz whether the default extension is. A lintel polygon and a wall polygon
 * are then always added, and all areas summed.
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
    /// 扬台sebbse计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SEBBSE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSebbseCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // Leaving here writes nothing, so the result has no "BBSE" key for an element-less
            // wrapper.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // SketchId is reset before the delete so the element holds no id of a removed
                // sketch; id keeps the value.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                if(rky())
                {
                    polygons.Add(db.GetSketchProjection());
                    // Checked only inside the rky branch.
                    if(rkz())
                    {
                        polygons.Add(db.GetDefaultExtendProjection());
                    }
                }
                // May receive an empty array when rky was false.
                polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // The wall polygon is built after the lintel polygon and sees it in its snapshot.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Lintel 2 and wall 0.5, with rky false, sum to 2.5 and print as "2.500000".
                o.Properties["BBSE"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["BBSE"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rky()
        {
            return cs.v4("YangTaiSebbseCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkz()
        {
            // cs.v4 result for this file name; it matters only when rky returned true.
            return cs.v4("YangTaiSebbseCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rla()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSebbseCalculator.cs\""), new System.Exception(cs.v3("5513683809544245003914841152600822343820")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlb()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSebbseCalculator.cs\""), new System.Exception(cs.v3("5512331213965755018885017894377974556668")));
        }
        #endregion
    }
}
