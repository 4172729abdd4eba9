/*
 * Stores in "XBSE" the total area of several polygons derived from a YangTai element, as a string
 * with six decimals. The Revit element is wrapped, its sketch unlinked and deleted, and the
 * inherited Check must pass or "0" is written. rlg controls whether the sketch projection is
 * included, and rlh, within it, whether the default extension is. The lintel polygon and then the
 * wall polygon are added every time.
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
    /// 扬台sebxbse计算器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SEBXBSE")]
    public class YangTaiSebxbseCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // No underlying element means an early return with o unchanged.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // The saved id is what DeleteElement uses; SketchId itself is already invalid at
                // that point.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                // With rlg false, only the lintel and wall polygons are counted.
                if(rlg())
                {
                    polygons.Add(db.GetSketchProjection());
                    if(rlh())
                    {
                        polygons.Add(db.GetDefaultExtendProjection());
                    }
                }
                // ToArray freezes the list before the lintel polygon is made, so it is not part of
                // its own input.
                polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sees the lintel polygon in its snapshot because it is built afterwards.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sketch 4, extension 1, lintel 0.5 and wall 0.5 give "6.000000".
                o.Properties["XBSE"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["XBSE"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlg()
        {
            return cs.v4("YangTaiSebxbseCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlh()
        {
            // Read only after rlg returned true; a false rlh leaves the extension out.
            return cs.v4("YangTaiSebxbseCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rli()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSebxbseCalculator.cs\""), new System.Exception(cs.v3("5513683809468813607659366710500075970046")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlj()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSebxbseCalculator.cs\""), new System.Exception(cs.v3("5512331213995039523653601202363135145526")));
        }
        #endregion
    }
}
