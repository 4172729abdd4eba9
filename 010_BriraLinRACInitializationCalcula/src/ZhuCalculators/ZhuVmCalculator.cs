/*
 * Initialization calculator, exported under "Vm", whose only action is a reset when a slab-system
 * component contains category-505017 geometry. For versions 1.0.0, 1.0.1 and 2.0 it counts such
 * elements and calls ResetAllPropertyValue(component) if there is at least one. For 3.0 it calls
 * ResetAllPropertyValue(component, true) on finding the first one. Version 4.0 and any other
 * version change nothing, and every path returns null.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.InitializationCalculators;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.SlabSystem, "Vm"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuVmCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        
        public InterResult Calculate(CalculatorOptions c)
        {
            var prototypeInfo = c.PrototypeInfo;
            string currentVersion = prototypeInfo.Version;

            switch (currentVersion)
            {

                case "1.0.0":
                case "1.0.1":
                case "2.0":
                    int columnCount = c.Component.GeometryElementsSummary.Count(w => w.CName == 505017);
                    if (columnCount > 0)//存在柱对象
                    {
                        this.ResetAllPropertyValue(c.Component);
                    }

                    break;

                case "3.0":

                    foreach (var g in c.Component.GeometryElementsSummary)
                    {
                        switch (g.CName)
                        {
                            case 505017://柱
                                // Returning here means the reset runs at most once, however many
                                // 505017 elements exist.
                                this.ResetAllPropertyValue(c.Component, true);
                                return null;
                            default:
                                break;

                        }
                    }
                    return null;

                case "4.0":

                    return null;
            }
            return null;
        }
    }
}
