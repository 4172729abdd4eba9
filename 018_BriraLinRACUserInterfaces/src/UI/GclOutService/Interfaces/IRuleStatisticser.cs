/*
 * Reads a named property from a component instance and lists, for a model instance, the quantity
 * combination items that act as its output rules.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.Calculate.CalculateEngine;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Interfaces
{
    public interface IRuleStatisticser
    {
        ComponentProperty GetProperty(ComponentInstance instance,string name);

        IList<QuantitiesCombinationItem> GetOutputRules(ModelInstance instance);
    }
}
