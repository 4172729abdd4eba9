/*
 * Writes the "XLV" area of a YangTai element, as a six-decimal string, to the result. The element
 * is wrapped, its sketch detached and deleted, and the inherited Check decides between measuring
 * and "0". Measuring sums the sketch projection, the default extension when rkb is true, a polygon
 * made from GetWidthVertix points when rkc is true, and the wall polygon. No lintel polygon is
 * used here.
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
    /// 扬台vbxlv计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "VBXLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiVbxlvCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // Nothing is written when the wrapper has no element.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // The local id still holds the sketch for DeleteElement after the property is
                // reset.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rkb())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rkc())
                {
                    // GetWidthVertix takes only the wrapped element, so this polygon does not
                    // depend on the list built so far.
                    var points = GetWidthVertix(db);
                    // GetPolygon turns those points into a polygon with the geometry factory from
                    // i.app.
                    var widthPolygon = GetPolygon(i.app.NewGeometry, points);
                    polygons.Add(widthPolygon);
                }
                // The wall polygon gets a snapshot that includes the width polygon when rkc was
                // true.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sketch 3, width polygon 0.6 and wall 0.4 give "4.000000".
                o.Properties["XLV"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["XLV"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rka()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiVbxlvCalculator.cs\""), new System.Exception(cs.v3("5513945415886502408335886345971750189318")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkb()
        {
            return cs.v4("YangTaiVbxlvCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkc()
        {
            // cs.v4 result for this file name, deciding whether the width polygon is counted.
            return cs.v4("YangTaiVbxlvCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkd()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiVbxlvCalculator.cs\""), new System.Exception(cs.v3("5512222925852391425335961132151450017874")));
        }
        #endregion
    }
}
