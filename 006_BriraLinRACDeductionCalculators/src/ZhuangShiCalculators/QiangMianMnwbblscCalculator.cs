/*
 * Builds cutting solids from the polygons stored under the BaoLu, Kong and ZhuangShi keys of the
 * options' geometry map, reshaping each polygon with HandleMine and extruding it by its own Thick
 * along RayEast, then removes them from the element under deduction. When the element's
 * IsHandleMine flag is set, each solid goes to the inherited DeductionSolid separately; otherwise
 * the solids are merged, subtracted once, and the new body and flags are written back.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.DeductionCalculators;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MiaoNiWaiQiangMian, "MNWBBLSC")]
    public class QiangMianMnwbblscCalculator : BaseZhuangShiDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The cast throws unless DeductionInter is a CreateElement; later steps read its solid
            // and flags, and HandleMine also receives it.
            var tesInter = (CreateElement)i.DeductionInter;
            List<Solid> subtractionSolids = new List<Solid>();

            // Each key is checked before it is read, so a map missing any of the three kinds just
            // adds no cutters.
            if (i.TSJGeometryMap.ContainsKey(GeometryType.BaoLu))
            {
                foreach (var item in i.TSJGeometryMap[GeometryType.BaoLu])
                {
                    Solid solid = GeometryFactory.CreatSolid(HandleMine(item, tesInter), item.Thick, RayEast.Instance());
                    subtractionSolids.Add(solid);
                }
            }

            if (i.TSJGeometryMap.ContainsKey(GeometryType.Kong))
            {
                foreach (var item in i.TSJGeometryMap[GeometryType.Kong])
                {
                    Solid solid = GeometryFactory.CreatSolid(HandleMine(item, tesInter), item.Thick, RayEast.Instance());
                    subtractionSolids.Add(solid);
                }
            }

            if (i.TSJGeometryMap.ContainsKey(GeometryType.ZhuangShi) && i.TSJGeometryMap[GeometryType.ZhuangShi].Count > 0)
            {
                foreach (var item in i.TSJGeometryMap[GeometryType.ZhuangShi])
                {
                    Solid solid = GeometryFactory.CreatSolid(HandleMine(item, tesInter), item.Thick, RayEast.Instance());
                    subtractionSolids.Add(solid);
                }
            }

            // IsHandleMine chooses between cutting with each solid through the base helper and the
            // single union-and-subtract path below.
            if (tesInter.IsHandleMine)
            {
                foreach (var item in subtractionSolids)
                {
                    DeductionSolid(o, item);
                }
            }
            else
            {
                // Merging first lets the element be cut by a single subtraction; the result then
                // replaces its geometry in o, and both flags mark it as deducted.
                Solid subtractionSolid = Solid.UnionMuch(subtractionSolids);

                var resultBody = Solid.SubtractOneBody(tesInter.Solid, subtractionSolid);            

                o.ChangeMineGeometryModel(resultBody, tesInter);
                o.IsDedeuction = true;
                tesInter.IsDedeucted = true;
            }
        }

        /// <summary>
        /// UnitedFactory is applied to the output of PolygonDestroyedRotations, so the two steps
        /// must run in this order.
        /// </summary>
        private Polygon HandleMine(ITypedPolygon item, CreateElement tesInter)
        {
            Polygon resultpPolygon;
            resultpPolygon = GeometryDeductionHelper.PolygonDestroyedRotations(item, tesInter);
            resultpPolygon = GeometryDeductionHelper.UnitedFactory(resultpPolygon, tesInter);
            return resultpPolygon;
        }
    }
}
