/*
 * Calculates the "XLSE" value for a YangTai element, a six-decimal sum of polygon areas. After
 * wrapping the element and deleting the sketch it references, the inherited Check chooses between
 * that sum and "0". The sketch projection is always included. rll adds the default extension, rlm
 * adds a lintel polygon based on the polygons so far, and the wall polygon always closes the list.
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
    /// 扬台sebxlse计算器
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.YangTai, "SEBXLSE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiSebxlseCalculator : BaseYangTaiDeductionCalculator, IDeductionCalculator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var db = new BriraLin.RvtWrapper.Model.Element(i.application, i.document, i.revitElement);
            // Returns without a result entry when the element is missing; this is not the same as
            // the "0" of a failed Check.
            if(null == db || null == db.Element)
            {
                return ;
            }
            if (null != db.Element.SketchId)
            {
                ElementId id = db.Element.SketchId;
                // SketchId goes to InvalidElementId before the sketch is deleted by the id read on
                // the line above.
                db.Element.SketchId = ElementId.InvalidElementId;
                DeleteElement(i.document, id);
            }
            bool flag = Check(db);
            if(flag)
            {
                List<WPolygon> polygons = new List<WPolygon>();
                polygons.Add(db.GetSketchProjection());
                if(rll())
                {
                    polygons.Add(db.GetDefaultExtendProjection());
                }
                if(rlm())
                {
                    // The array given to GetMinusLintel holds the sketch projection and, if rll
                    // was true, the extension.
                    polygons.Add(GetMinusLintel(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                }
                // Built from a snapshot that includes the lintel polygon when rlm was true.
                polygons.Add(GetMinusWall(db, polygons.ToArray(), i.document, i.app.NewGeometry));
                // Sketch 7.5 and wall 0.25 with both gates false give "7.750000".
                o.Properties["XLSE"] = polygons.Sum(p => p.Area).ToString("F6");
            }
            else
            {
                // A failed Check writes plain "0" rather than six decimals.
                o.Properties["XLSE"] = "0";
            }
        }
        #region 业务逻辑保护
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rlk()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSebxlseCalculator.cs\""), new System.Exception(cs.v3("5512331214161245381654133680161749700856")));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rll()
        {
            return cs.v4("YangTaiSebxlseCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool rlm()
        {
            // Separate cs.v4 call for the same file name, gating the lintel polygon.
            return cs.v4("YangTaiSebxlseCalculator.cs");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rln()
        {
            throw new System.InvalidOperationException(cs.v3("\"QiTa\\YangTai\\YangTaiSebxlseCalculator.cs\""), new System.Exception(cs.v3("5513683809418937644707607605489765878146")));
        }
        #endregion
    }
}
