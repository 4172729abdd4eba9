/*
 * Writes a six-decimal "BBSD" area for a YangTai element into the result. The element is wrapped,
 * any sketch it refers to is detached and deleted, and the inherited Check chooses between "0" and
 * measuring. Measuring collects the sketch projection only when rki is true, and the default
 * extension only when rkj is also true. It then always adds a lintel polygon and a wall polygon,
 * each built from the polygons before it, and sums their Area.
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
    /// 扬台sdbbsd计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SDBBSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSdbbsdCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // A null db.Element returns early with no "BBSD" entry at all.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // Resetting SketchId before deletion means the element no longer points at the
                // sketch being removed; id still holds it.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                if(rki())
                {
                    polygons.Add(db.GetSketchProjection());
                    // Nested under rki: the extension can only join when the sketch projection is
                    // already in the list.
                    if(rkj())
                    {
                        polygons.Add(db.GetDefaultExtendProjection());
                    }
                }
                // Receives a snapshot of zero, one or two polygons depending on the two gates.
                polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // The snapshot now includes the lintel polygon, so the wall polygon is built from
                // everything added before it.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Lintel and wall areas of 6 and 0.25, with rki false, give "6.250000".
                o.Properties["BBSD"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["BBSD"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rki()
        {
            return cs.v4("YangTaiSdbbsdCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkj()
        {
            return cs.v4("YangTaiSdbbsdCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkk()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdbbsdCalculator.cs\""), new System.Exception(cs.v3("5513683809465416433467422645641184764198")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkl()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdbbsdCalculator.cs\""), new System.Exception(cs.v3("5512405939665737477382629227252986762564")));
        }
        #endregion
    }
}
