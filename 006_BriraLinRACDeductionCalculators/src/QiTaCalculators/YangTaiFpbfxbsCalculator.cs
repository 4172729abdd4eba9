/*
 * Computes an area quantity for a YangTai element and stores it in the result's Properties under
 * "XBS", formatted to six decimals. It wraps the Revit element, removes the sketch the element
 * points to, and calls the inherited Check; only if that passes are polygons collected and their
 * areas added. The order is fixed: sketch projection, default extension if rlx allows, lintel
 * polygon if rly allows, then the wall polygon.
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
    /// 扬台fpbfxbs计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "FPBFXBS")]
    public class YangTaiFpbfxbsCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // A missing element ends the call with "XBS" left unset, which differs from the "0"
            // written when Check fails.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // SketchId is cleared to InvalidElementId before deletion, using the id saved just
                // above, so no stale reference remains.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rlx())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rly())
                {
                    polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                }
                // Always runs, and receives every polygon added so far, including the lintel one
                // when rly returned true.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sum adds the Area of each polygon; a total of 3 comes out as "3.000000" in the
                // current culture.
                o.Properties["XBS"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["XBS"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlw()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbfxbsCalculator.cs\""), new System.Exception(cs.v3("5512431192001262435658541047775908710546")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlx()
        {
            return cs.v4("YangTaiFpbfxbsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rly()
        {
            // Called separately from rlx, with the same file name, to decide whether the lintel
            // polygon is added.
            return cs.v4("YangTaiFpbfxbsCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlz()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiFpbfxbsCalculator.cs\""), new System.Exception(cs.v3("5513777043131039049530287476437655969970")));
        }
        #endregion
    }
}
