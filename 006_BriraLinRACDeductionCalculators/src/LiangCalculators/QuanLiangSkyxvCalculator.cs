/*
 * Ring-beam calculator exported under key SKYXV that chooses its own deducted components and then
 * runs the shared solid and curve deductions. GetDeductComponents scans the host floor's
 * assemblies whose component type lies between 50000 and 59999. Position-located assemblies that
 * match the link's location type contribute instances whose solids intersect the host. Assemblies
 * whose second common property marks them "过梁" pull in linear-located instances. The NonShared
 * policy gives each import its own instance.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RingBeam, "SKYXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangSkyxvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions options)
        {
            var fitredComponents = new List<ModelInstance>();

            foreach (var element in options.HostModelInstance.Floor.ElementSet.ElementAssemblies)
            {
                // Assemblies without a component type are skipped, and the range includes 50000
                // and 59999.
                if (element.Key.ComponentType != null)
                {
                    if ((int)element.Key.ComponentType >= 50000 && (int)element.Key.ComponentType <= 59999)
                    {
                        // The assembly and the link must both be Position-located; otherwise the
                        // assembly goes to the "过梁" test.
                        if (element.Key.LocationType == ComponentLocationType.Position && element.Key.LocationType == options.LinkModelInstance.Key.LocationType)
                        {
                            foreach (var curCompInstance in element.Instances)
                            {
                                // An instance is kept when its raw solid and the host solid have
                                // any intersection at tolerance 0.0.
                                var intersection = options.Service.RhinoDotNet.BrepUnion(new[] { options.HostModelInstance.Instance.SolidGenerator().Result }, new[] { curCompInstance.Instance.RawInstance().Solid() }, BooleanOperationsType.Intersect, 0.0);

                                if (intersection.Count > 0)
                                {
                                    fitredComponents.Add(curCompInstance);
                                }
                            }
                        }
                        else
                        {
                            // Reads the second common property by index, so the assembly needs at
                            // least two common properties and at least one instance.
                            if (element.Key.CommonProperties[1].Key == "构件名称" && element.Key.CommonProperties[1].Result == "过梁")
                            {
                                // containsName restarts for each "过梁" assembly and turns true at
                                // the linear instance named like this assembly's first instance.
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
                                                        // instances plus the rest of its assembly are added;
                                                        // for A (a1, a2) and B (b1 matching, b2), a1, a2 and
                                                        // b2 are added and later assemblies are not read.
                                                        if (conta.Name == element.Instances[0].Name)
                                                        {
                                                            containsName = true;

                                                            continue;
                                                        }
                                                    }

                                                    // Contains stops an instance reached from several
                                                    // "过梁" assemblies from being listed twice.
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
            // The volume step runs before DeductBan adds side area.
            DeductBanHdSolid(options, interResult);

            DeductBan(options, interResult);
        }
    }
}
