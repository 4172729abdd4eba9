/*
 * Derives the "XBSD" value for a YangTai element: a sum of polygon areas, written as text with six
 * decimals. First the Revit element is wrapped and any sketch it references is detached and
 * deleted; then the inherited Check decides whether to measure or to write "0". rkq gates the
 * sketch projection and rkr, nested, the default extension. The lintel polygon and the wall
 * polygon are always added after them.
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
    /// 扬台sdbxbsd计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SDBXBSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSdbxbsdCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // If the wrapper has no element the method stops before touching o.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // Order matters: id is taken first, then SketchId is reset, then the sketch is
                // deleted by that id.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                if(rkq())
                {
                    polygons.Add(db.GetSketchProjection());
                    // Only asked when rkq is true; with rkq false the extension is skipped
                    // regardless of rkr.
                    if(rkr())
                    {
                        polygons.Add(db.GetDefaultExtendProjection());
                    }
                }
                // Built from a copy of the list, which holds nothing when rkq was false.
                polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Built from every polygon before it, including the lintel one just added.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Four areas 5, 0.5, 0.125 and 1 give 6.625, stored as "6.625000" using
                // current-culture formatting.
                o.Properties["XBSD"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["XBSD"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkq()
        {
            return cs.v4("YangTaiSdbxbsdCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkr()
        {
            return cs.v4("YangTaiSdbxbsdCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rks()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdbxbsdCalculator.cs\""), new System.Exception(cs.v3("5513683809392111955036781130857921959050")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkt()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdbxbsdCalculator.cs\""), new System.Exception(cs.v3("5512400256138858823753819660225771379848")));
        }
        #endregion
    }
}
