/*
 * Fills "LSI" in the result with the summed area of several polygons derived from a YangTai
 * element, to six decimals. After the element is wrapped and its sketch deleted, the inherited
 * Check must pass or "0" is stored. rkm governs whether the sketch projection is counted, and rkn,
 * inside it, whether the default extension is. The lintel and wall polygons are always appended,
 * in that order.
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
    /// 扬台sdblsi计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SDBLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSdblsiCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // Returns with "LSI" unset when the wrapper has no element, in contrast to the "0" of
            // a failed Check.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // Clears the element's sketch reference first; the saved id lets DeleteElement
                // still find the sketch.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                // When false, the list stays empty and neither the sketch nor the extension is
                // counted.
                if(rkm())
                {
                    polygons.Add(db.GetSketchProjection());
                    if(rkn())
                    {
                        polygons.Add(db.GetDefaultExtendProjection());
                    }
                }
                // ToArray copies the current list, so GetMinusLintel never sees its own result or
                // the wall polygon.
                polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sketch 20, extension 1.5, lintel 0.75 and wall 2 give 24.25, written as
                // "24.250000".
                o.Properties["LSI"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["LSI"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkm()
        {
            return cs.v4("YangTaiSdblsiCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkn()
        {
            // Another cs.v4 result for this file name, read only when rkm was true.
            return cs.v4("YangTaiSdblsiCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rko()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdblsiCalculator.cs\""), new System.Exception(cs.v3("5513683809416332933390764690291701951636")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkp()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSdblsiCalculator.cs\""), new System.Exception(cs.v3("5512400256167264040335882136528140293846")));
        }
        #endregion
    }
}
