/*
 * Sets "XLSD" in the result to the total area of polygons built for a YangTai element, formatted
 * with six decimals. The element is wrapped, its sketch reference removed and the sketch deleted,
 * and the inherited Check picks between measuring and "0". The sketch projection is always
 * counted. rkv adds the default extension, rkw adds a lintel polygon, and the wall polygon is
 * always added last.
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
    /// 扬台sdbxlsd计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SDBXLSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSdbxlsdCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // A missing element yields no "XLSD" entry, not "0".
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // The element must stop pointing at the sketch before DeleteElement runs; the id
                // is kept in the local variable.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                // The sketch projection always comes first, so the lintel and wall helpers always
                // get at least one polygon to work from.
                polygons.Add(db.GetSketchProjection());
                if(rkv())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rkw())
                {
                    // Takes a snapshot with one or two polygons and appends its result after them.
                    polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                }
                // The wall polygon sees every earlier polygon, including the lintel one when rkw
                // was true.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // With rkv and rkw false, sketch 9 and wall 0.5 give "9.500000".
                o.Properties["XLSD"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["XLSD"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rku()
        {
            // Throws InvalidOperationException with a message and an inner message taken from
            // cs.v3.
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdbxlsdCalculator.cs\""), new System.Exception(cs.v3("5512065668781739926383375235321459678856")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkv()
        {
            return cs.v4("YangTaiSdbxlsdCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkw()
        {
            // Same cs.v4 call as rkv, evaluated separately to gate the lintel polygon.
            return cs.v4("YangTaiSdbxlsdCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkx()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdbxlsdCalculator.cs\""), new System.Exception(cs.v3("5513683809458328548593696220766120215956")));
        }
        #endregion
    }
}
