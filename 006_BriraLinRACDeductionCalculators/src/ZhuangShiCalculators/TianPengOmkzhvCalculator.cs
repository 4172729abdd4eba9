/*
 * Builds the deduct list for OMKZHV, using the first enveloped RFCM component as the base.
 * Enveloped ZSKZ columns of the five listed materials supply edge lines, which are clipped against
 * the base's ParameterFilter outline. When that gives a positive area and the base passes
 * IsRectangular, ZSKZ model instances with catalog 200, 240, 300 or 360 and material "蒸压加气混凝土砌块"
 * or "其它" are returned. Any failed step leaves the returned list empty.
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
using System;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// MEF export for ZSQM and OMKZHV, created anew for each request.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.ZSQM, PropertyCode.OMKZHV)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengOmkzhvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
            // Later RFCM components in the envelope are ignored; without one, the method returns
            // an empty list.
            var baseComponent = ToEnvelopedComponents.Where(p => p.CategoryName.Equals(GlobalOption.RFCM)).FirstOrDefault();
            if (baseComponent.IsNotNull())
            {
                // Unlike the OMKAZV selection, the edge sources here are enveloped ZSKZ columns
                // filtered by material, not openings taken from all model instances.
                var columns = ToEnvelopedComponents.Where(p => p.CategoryName.Equals(GlobalOption.ZSKZ) && p.Category.MaterialName.EqualsEx("混凝土", "石材", "金属", "石墨", "钢筋混泥土"));
                if (columns.Count() != 0)
                {
                    ClipperDateStruct<List<Line3d>> outLines = new ClipperDateStruct<List<Line3d>>
                    {
                        TData = new List<Line3d>()
                    };
                    foreach (var column in columns)
                    {
                        // The switch lists the same materials as the filter above, so every column
                        // that reaches it adds one edge line; the default branch is reached only
                        // if the two lists differ.
                        switch (column.Category.MaterialName)
                        {
                            case "混凝土":
                            case "石材":
                            case "金属":
                            case "石墨":
                            case "钢筋混泥土":
                                // The column solid is taken relative to the base before its
                                // GetGeJiXian line is read.
                                var solid = GetStructureSolid(baseComponent, column.Solid);
                                Line3d edgeLine = solid.GetGeJiXian();
                                outLines.TData.Add(edgeLine);
                                break;
                            default:
                                break;
                        }
                    }
                    clipper.ClipperList = outLines.TData.ConvertOutLineInfoToPolygon();
                    clipper.ClipperList1 = ParameterFilter(baseComponent).ConvertOutLineInfoToPolygon();
                    double area = 0.0;
                    // A base with a JiChuGuHeType skips clipping, so the area stays 0 and nothing
                    // is deducted.
                    if (!baseComponent.JiChuGuHeType.IsNotNull())
                    {
                        area = clipper.PolygonClipperAndCalarea();
                    }
                    if (area > 0.0)
                    {
                        // A false IsRectangular result returns the empty list even when the
                        // clipped area is positive.
                        bool Bl1 = baseComponent.IsRectangular(baseComponent.Solid, Vector3d.AxisZ, 0.1, area);
                        if (Bl1)
                        {
                            var JiChengC = new List<ModelInstance>();
                            foreach (var instance in options.ModelInstances)
                            {
                                // Selects only ZSKZ instances with catalog 200, 240, 300 or 360.
                                if (instance.CategoryName.Equals(GlobalOption.ZSKZ) && (instance.CatalogName.EqualsEx("200", "240") || instance.CatalogName.EqualsEx("300", "360")))
                                {
                                    JiChengC.Add(instance);
                                }
                            }
                            if (JiChengC.IsNotNull())
                            {
                                foreach (var candidate in JiChengC)
                                {
                                    // Catalog and category only pick candidates; the material
                                    // decides, and any material other than the two listed is
                                    // dropped.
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
