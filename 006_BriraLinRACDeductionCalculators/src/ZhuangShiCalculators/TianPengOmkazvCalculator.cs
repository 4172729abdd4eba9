/*
 * Builds the list of components to deduct for OMKAZV, returning an empty list unless every step
 * below succeeds. It takes the first enveloped RFCM component as the base, collects the edge line
 * of each ZSKC opening whose OP1 + OP2 equals 250, and clips those lines against the base's
 * ParameterFilter outline. Only when that gives a positive area and the base passes IsRectangular
 * does it return model instances with catalog 200, 240, 300, 360 or 450 and material "蒸压加气混凝土砌块"
 * or "其它".
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DataCore.Const;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Geometry;
using BriraLin.Framework;
using BriraLin.RAC.Utility;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// MEF export for ZSQM and OMKAZV with a new instance per request; it overrides only the
    /// selection of deduct components.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZSQM, PropertyCode.OMKAZV)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmkazvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            base.GetDeductComponents(options);
            IList<ModelInstance> deductComponents = new List<ModelInstance>();
            ICollection<ModelInstance> ToEnvelopedComponents = options.EnvelopedComponents;
            ClipperManager clipper = new ClipperManager
            {
                CuttingMethodType = ClipperLib.PolyFillType.pftNonZero,
                OpenClipperList1 = true,
                OpenDoubleType = false
            };
            // Only the first RFCM component is used as the base, and any further RFCM components
            // are ignored.
            var baseComponent = ToEnvelopedComponents.Where(p => p.CategoryName.Equals(GlobalOption.RFCM)).FirstOrDefault();
            if (baseComponent.IsNotNull())
            {
                // Openings come from all model instances, not just enveloped ones. Example: OP1
                // 100 and OP2 150 sum to 250 and qualify, while 120 and 120 do not.
                ICollection<ModelInstance> openings = options.ModelInstances.Where(p => p.CategoryName.Equals(GlobalOption.ZSKC) && (p.OP1 + p.OP2 == 250)).ToList();
                if (openings.Count() != 0)
                {
                    ClipperDateStruct<List<Line3d>> outLines = new ClipperDateStruct<List<Line3d>>
                    {
                        TData = new List<Line3d>()
                    };
                    foreach (var opening in openings)
                    {
                        var solid = GetStructureSolid(baseComponent, opening.Solid);
                        // Each opening's solid is first taken relative to the base, and its
                        // GetGeJiXian line is what gets clipped.
                        Line3d edgeLine = solid.GetGeJiXian();
                        outLines.TData.Add(edgeLine);
                    }
                    clipper.ClipperList = outLines.TData.ConvertOutLineInfoToPolygon();
                    clipper.ClipperList1 = ParameterFilter(baseComponent).ConvertOutLineInfoToPolygon();
                    double area = 0.0;
                    // Area stays 0 when the base has a JiChuGuHeType, which ends the method with
                    // an empty list.
                    if (!baseComponent.JiChuGuHeType.IsNotNull())
                    {
                        area = clipper.PolygonClipperAndCalarea();
                    }
                    if (area > 0.0)
                    {
                        bool Bl1 = baseComponent.IsRectangular(baseComponent.Solid, Vector3d.AxisZ, 0.1, area);
                        if (Bl1)
                        {
                            var JiChengC = new List<ModelInstance>();
                            foreach (var instance in options.ModelInstances)
                            {
                                // Candidates are not filtered by category here, only by catalog
                                // name; the first two names are compared with == and the rest
                                // through EqualsEx.
                                if (instance.CatalogName == "200" || instance.CatalogName == "240" || instance.CatalogName.EqualsEx("300", "360", "450"))
                                {
                                    JiChengC.Add(instance);
                                }
                            }
                            if (JiChengC.IsNotNull())
                            {
                                foreach (var candidate in JiChengC)
                                {
                                    // Only the two listed materials are kept; any other material,
                                    // including null, falls through the switch without being
                                    // added.
                                    switch (candidate.Category.MaterialName)
                                    {
                                        case "蒸压加气混凝土砌块":
                                        case "其它":
                                            deductComponents.Add(candidate);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return deductComponents;
        }
    }
}
