/*
 * Puts the "YLBV" area of a YangTai element into the result as six-decimal text. After the element
 * is wrapped and any sketch it references is detached and deleted, the inherited Check decides
 * whether to measure or write "0". The sum covers the sketch projection, the default extension if
 * rkf allows, a polygon from GetLenghtVertix points if rkg allows, and the wall polygon. There is
 * no lintel step.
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
    /// 扬台vbylbv计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "VBYLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiVbylbvCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // If the wrapper has no element, o gets no "YLBV" entry.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // DeleteElement uses the id copied just above, and SketchId is reset first, so the
                // element never keeps a reference to the removed sketch.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rkf())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rkg())
                {
                    // GetLenghtVertix is given only db, so this polygon does not depend on the
                    // polygons already in the list.
                    var points = GetLenghtVertix(db);
                    // The points become a polygon through GetPolygon and the geometry factory
                    // i.app.NewGeometry.
                    var widthPolygon = GetPolygon(i.app.NewGeometry, points);
                    polygons.Add(widthPolygon);
                }
                // The wall polygon comes last and its snapshot holds every earlier polygon.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sketch 2.5, extension 0.5 and wall 1 give "4.000000"; the current culture sets
                // the separator.
                o.Properties["YLBV"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                o.Properties["YLBV"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rke()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiVbylbvCalculator.cs\""), new System.Exception(cs.v3("5513945415886502408335886125569107523214")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkf()
        {
            return cs.v4("YangTaiVbylbvCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rkg()
        {
            // Separate cs.v4 call gating the GetLenghtVertix polygon.
            return cs.v4("YangTaiVbylbvCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rkh()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiVbylbvCalculator.cs\""), new System.Exception(cs.v3("5512222925852391425335961132151450017874")));
        }
        #endregion
    }
}
