/*
 * Computes the "JGLSI" area for a YangTai element, exported as an IDeductionCalculator under the
 * key "SEBLSE". It wraps the element, deletes the sketch the element points to, and runs the
 * inherited Check. Here rlc decides whether the sketch projection is counted at all, and through
 * rld whether the default extension is. The lintel and wall polygons are always added, and their
 * areas are summed and written with six decimals.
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
    /// 扬台lbllc计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SEBLSE")]
    public class YangTaiLbllcCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // Without an underlying element the method leaves "JGLSI" unset; only a failed Check
            // writes "0".
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // The id saved above is still needed for DeleteElement after SketchId is set to
                // InvalidElementId.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                if(rlc())
                {
                    polygons.Add(db.GetSketchProjection());
                    // rld is only consulted when rlc is true, so the extension never counts
                    // without the sketch projection.
                    if(rld())
                    {
                        polygons.Add(db.GetDefaultExtendProjection());
                    }
                }
                // When rlc is false the list is still empty, so GetMinusLintel receives an empty
                // array.
                polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // With rlc false and lintel and wall areas of 1.2 and 3.4, the result is
                // "4.600000".
                o.Properties["JGLSI"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["JGLSI"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlc()
        {
            return cs.v4("YangTaiLbllcCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rld()
        {
            // Result of cs.v4 for this file name, read only inside the rlc branch.
            return cs.v4("YangTaiLbllcCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rle()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiLbllcCalculator.cs\""), new System.Exception(cs.v3("5512190223764585405916062685516365685138")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlf()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiLbllcCalculator.cs\""), new System.Exception(cs.v3("5513777012835746217914841152600822343820")));
        }
        #endregion
    }
}
