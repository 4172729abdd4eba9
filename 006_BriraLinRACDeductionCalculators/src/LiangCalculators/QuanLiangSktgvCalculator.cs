/*
 * Ring-beam calculator exported under key SKTGV that derives from BaseDeductionCalculator
 * directly, so it supplies only the component selection and keeps the base deduction.
 * GetDeductComponents scans the host floor's assemblies whose component type lies between 50000
 * and 59999. Position-located assemblies matching the link's location type contribute instances
 * whose solids intersect the host, and assemblies whose second common property marks them "过梁"
 * pull in linear-located instances. The NonShared policy gives each import its own instance.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RingBeam, "SKTGV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSktgvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            var filteredComponents = new List<ModelInstance>();

            foreach (var element in options.HostModelInstance.Floor.ElementSet.ElementAssemblies)
            {
                // Assemblies without a component type are skipped, and the range check includes
                // 50000 and 59999.
                if (element.Key.ComponentType != null)
                {
                    if ((int)element.Key.ComponentType >= 50000 && (int)element.Key.ComponentType <= 59999)
                    {
                        // Only when both the assembly and the link are Position-located; otherwise
                        // the assembly goes to the "过梁" test.
                        if (element.Key.LocationType == ComponentLocationType.Position && element.Key.LocationType == options.LinkModelInstance.Key.LocationType)
                        {
                            foreach (var curComponentInstance in element.Instances)
                            {
                                // interResult here is a local list of intersection results, not a
                                // quantity; any non-empty result keeps the instance.
                                var interResult = options.Service.RhinoDotNet.BrepUnion(new[] { options.HostModelInstance.Instance.SolidGenerator().Result }, new[] { curComponentInstance.Instance.RawInstance().Solid() }, BooleanOperationsType.Intersect, 0.0);

                                if (interResult.Count > 0)
                                {
                                    filteredComponents.Add(curComponentInstance);
                                }
                            }
                        }
                        else
                        {
                            // Reads the second common property by index, so the assembly needs at
                            // least two common properties and at least one instance.
                            if (element.Key.CommonProperties[1].Key == "构件名称" && element.Key.CommonProperties[1].Result == "过梁")
                            {
                                // Turns true once a linear instance has the same name as this
                                // assembly's first instance.
                                bool containsName = false;

                                foreach (var cur in options.HostModelInstance.Floor.ElementSet.ElementAssemblies)
                                {
                                    if (containsName)
                                    {
                                        // After a match, the scan stops as the next assembly
                                        // begins.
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
                                                        // instances plus the rest of its assembly are added;
                                                        // for A (a1, a2) and B (b1 matching, b2), a1, a2 and
                                                        // b2 are added.
                                                        if (conta.Name == element.Instances[0].Name)
                                                        {
                                                            containsName = true;

                                                            continue;
                                                        }
                                                    }

                                                    // Prevents duplicates when several "过梁" assemblies
                                                    // reach the same instance.
                                                    if (!filteredComponents.Contains(conta))
                                                    {
                                                        filteredComponents.Add(conta);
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

            return filteredComponents;
        }
    }
}
