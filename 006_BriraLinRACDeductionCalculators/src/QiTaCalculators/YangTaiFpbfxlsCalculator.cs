/*
 * Produces the "XLS" area for a YangTai element. After wrapping the element and deleting any
 * sketch it references, the inherited Check gates the work: when it fails "XLS" is "0", otherwise
 * the areas of a list of polygons are summed and written with six decimals. The list starts with
 * the sketch projection and may gain the default extension and a lintel polygon, depending on rlt
 * and rlu. It always ends with the wall polygon.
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
    /// 扬台fpbfxls计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FPBFXLS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiFpbfxlsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // Returning here leaves o untouched, so "XLS" is absent rather than "0".
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                // Reading SketchId into id first is what keeps the id available after the property
                // is reset.
                ElementId id = db.Element.SketchId;
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rlt())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rlu())
                {
                    // The lintel polygon is computed from a copy of the list at this point,
                    // holding one or two polygons.
                    polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                }
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // With a sketch of 10.0 and a wall polygon of 2.5, and both gates false, the text
                // is "12.500000".
                o.Properties["XLS"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["XLS"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rls()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbfxlsCalculator.cs\""), new System.Exception(cs.v3("5513138370075633817437147685645745776048")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlt()
        {
            // Returns the cs.v4 result for this file name, checked once per run to gate the
            // extension projection.
            return cs.v4("YangTaiFpbfxlsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlu()
        {
            return cs.v4("YangTaiFpbfxlsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlv()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbfxlsCalculator.cs\""), new System.Exception(cs.v3("5512331214139726331451605314796648642955")));
        }
        #endregion
    }
}
