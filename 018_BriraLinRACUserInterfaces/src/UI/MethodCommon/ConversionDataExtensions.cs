using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    public static class ConversionDataExtensions
    {
        /// <summary>
        /// The conversion options of a component type: each quantity of it (a property bill and quota expressions
        /// use) in its unit and in tens and hundreds of it, with the expression that converts the quantity into that
        /// unit (e.g. "TJ/10" for 10m3).
        /// </summary>
        public static IList<ConversionData> GetConversionDatas(this IRevitModelManager manager, ComponentType componentType)
        {
            var groups = MefContainer.Container.GetExportedValue<IComponentGroupManager>();
            var options = new List<ConversionData>();
            foreach (var property in (groups.GetProperties(componentType) ?? new List<PropertyItem>()).Where(p => p.UseInBillRationExp).OrderBy(p => p.OrderIndex))
            {
                foreach (var factor in new[] { 1, 10, 100 })
                {
                    options.Add(new ConversionData
                    {
                        PropertyName = property.Name,
                        PropertyCode = property.Code,
                        Unit = (factor == 1 ? string.Empty : factor.ToString()) + property.Unit,
                        ConversionExpression = factor == 1 ? property.Code : property.Code + "/" + factor
                    });
                }
            }
            return options;
        }
    }
}
