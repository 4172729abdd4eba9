/*
 * Narrows the base class's deduction candidates to the kinds of element the SKBV deduction for
 * STBLTS uses. Each candidate is resolved through Document to its underlying Revit element and
 * kept or dropped by its category. Wall covers, non-sloped roofs, floors, ceilings and stair
 * landings survive, and stairs survive only under a condition.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Element = Autodesk.Revit.DB.Element;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STBLTS, "SKBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSkbvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions input)
        {
            IList<ModelInstance> instances = base.GetDeductComponents(input);
            // A null or empty base list is returned as is, so callers can still receive null.
            if (instances == null || instances.Count == 0)
                return instances;
            List<ModelInstance> tmpInstances = new List<ModelInstance>();
            foreach (var ins in instances)
            {
                IElement landingElem = Document.GetElement(ins.Reference);
                Element eEle = (Autodesk.Revit.DB.Element)landingElem.InnerElement();
                // Elements that cannot be unwrapped or have no valid category are dropped.
                if (eEle == null || eEle.Category == null)
                    continue;
                ElementId cateId = eEle.Category.Id;
                if (cateId == null || cateId == ElementId.InvalidElementId)
                    continue;
                // Wall covers are kept before the category check, whatever their category.
                if (IsWallCover(eEle))
                {
                    tmpInstances.Add(ins);
                    continue;
                }

                IElementId eid = Document.GetElement(cateId).Id;
                if (eid == null)
                    continue;
                // The category's element id is compared numerically with BuiltInCategory values;
                // categories not matched below are dropped.
                int id = eid.AsInteger();
                if (id == (int)BuiltInCategory.OST_Roofs)
                {
                    RoofInstanceData rIn = ins as RoofInstanceData;
                    // Roofs are kept only if they are RoofInstanceData and not sloped.
                    if (rIn == null || rIn.IsSlopeType)
                        continue;
                    tmpInstances.Add(ins);
                }
                else if (id == (int)BuiltInCategory.OST_Floors || id == (int)BuiltInCategory.OST_Ceilings)
                {
                    tmpInstances.Add(ins);
                }
                else if (id == (int)BuiltInCategory.OST_Stairs)
                {
                    // Stairs are kept only if the option to ignore landing marks is set or the
                    // whole input list, not just the kept part, contains at least one stairs
                    // landing; e.g. a stair plus a landing keeps both, while a stair alone is
                    // dropped unless the option is on.
                    var landingInstances = instances.Where(instance => { IElement ee = Document.GetElement(instance.Reference); Element ele = (Autodesk.Revit.DB.Element)ee.InnerElement(); return ee.IsValidObject && ele != null && ele.Category != null && ele.Category.Id != null && (int)ele.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StairsLandings; });
                    if (input.IgnoreStairsLandingMark || landingInstances.Count() > 0)
                        tmpInstances.Add(ins);
                }
                else if (id == (int)BuiltInCategory.OST_StairsLandings)
                {
                    tmpInstances.Add(ins);
                }
            }

            return tmpInstances;
        }

        /// <summary>
        /// 墙面防水
        /// </summary>
        private IElement GetWallCover(IElementId coverCatId)
        {
            return null;
        }
    }
}
