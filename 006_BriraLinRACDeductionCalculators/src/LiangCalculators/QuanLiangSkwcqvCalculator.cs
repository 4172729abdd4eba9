/*
 * Ring-beam calculator exported under key SKWCQV that chooses its own deducted components and then
 * runs the shared solid and curve deductions. GetDeductComponents first stores the options in
 * Option, because IntersectsHost reads the options property rather than a parameter. It scans the
 * host floor's assemblies whose component type lies between 50000 and 59999. Position-located ones
 * that match the link contribute instances intersecting the host, and "过梁" assemblies pull in
 * linear-located instances.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RingBeam, "SKWCQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSkwcqvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            // Must come before IntersectsHost is called, since that helper reaches the host and
            // service through the Option-backed property.
            Option = options;
            var fitredComponents = new List<ModelInstance>();

            foreach (var element in options.HostModelInstance.Floor.ElementSet.ElementAssemblies)
            {
                // Assemblies without a component type are skipped, and the range includes both
                // ends.
                if (element.Key.ComponentType != null)
                {
                    if ((int)element.Key.ComponentType >= 50000 && (int)element.Key.ComponentType <= 59999)
                    {
                        // Requires Position location on both the assembly and the link; anything
                        // else is tested as a "过梁" assembly.
                        if (element.Key.LocationType == ComponentLocationType.Position && element.Key.LocationType == options.LinkModelInstance.Key.LocationType)
                        {
                            foreach (var curCompInstance in element.Instances)
                            {
                                if (IntersectsHost(curCompInstance))
                                {
                                    fitredComponents.Add(curCompInstance);
                                }
                            }
                        }
                        else
                        {
                            // Indexes the second common property directly, so the assembly needs
                            // at least two common properties and at least one instance.
                            if (element.Key.CommonProperties[1].Key == "构件名称" && element.Key.CommonProperties[1].Result == "过梁")
                            {
                                // Turns true when a linear instance has the same name as this
                                // assembly's first instance, and stops the outer scan at the next
                                // assembly.
                                bool containsName = false;

                                foreach (var cur in options.HostModelInstance.Floor.ElementSet.ElementAssemblies)
                                {
                                    if (containsName)
                                    {
                                        break;
                                    }
                                    if (cur.Key.ComponentType != null)
                                    {
                                        if ((int)cur.Key.ComponentType >= 50000 && (int)cur.Key.ComponentType <= 59999)
                                        {
                                            if (cur.Key.LocationType == ComponentLocationType.LinearLocation)
                                            {
                                                foreach (var conta in cur.Instances)
                                                {
                                                    if (!containsName)
                                                    {
                                                        // The matching instance is skipped, and earlier
                                                        // instances plus the remainder of its assembly are
                                                        // added; for A (a1, a2) and B (b1 matching, b2) that
                                                        // gives a1, a2 and b2.
                                                        if (conta.Name == element.Instances[0].Name)
                                                        {
                                                            containsName = true;

                                                            continue;
                                                        }
                                                    }

                                                    // Keeps instances reached from several "过梁"
                                                    // assemblies from being added twice.
                                                    if (!fitredComponents.Contains(conta))
                                                    {
                                                        fitredComponents.Add(conta);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return fitredComponents;
        }

        public override void DedcutCompoent(CalculatorOptions options, InterResult interResult)
        {
            // Volume is reduced before DeductBan adds side area.
            DeductBanHdSolid(options, interResult);

            DeductBan(options, interResult);
        }

        #region Helper Methods

        /// <summary>
        /// 构件芯部是否存在墙柱
        /// </summary>
        /// <param name="compInstance"></param>
        /// <returns></returns>
        private bool IntersectsHost(ModelInstance compInstance)
        {
            // Intersects the host solid with the instance's raw solid at tolerance 0.0, using the
            // options stored at the start of GetDeductComponents.
            var result = options.Service.RhinoDotNet.BrepUnion(new[] { options.HostModelInstance.Instance.SolidGenerator().Result }, new[] { compInstance.Instance.RawInstance().Solid() }, BooleanOperationsType.Intersect, 0.0);

            // Any non-empty intersection result counts as touching.
            return result.Count > 0;
        }

        #endregion
    }
}
