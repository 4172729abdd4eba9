using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.DeductionCalculators;

namespace BriraLin.RAC.Revit.Calculator.Common
{
    /// <summary>A message given beside a calculation's results.</summary>
    public class MessageInstance
    {
        public MessageInstance(ModelInstance component, string text)
        {
            Component = component;
            Text = text;
        }

        public ModelInstance Component { get; private set; }
        public string Text { get; private set; }
    }

    /// <summary>Turns what a calculation found into messages.</summary>
    public static class ResultAdapter
    {
        /// <summary>A message that the component has none of the type around it (none when it has).</summary>
        public static IEnumerable<object> NotExist(ModelInstance component, ComponentType type, string text)
        {
            return NotExist(component, new[] { type }, text);
        }

        /// <summary>A message that the component has none of the types around it (none when it has).</summary>
        public static IEnumerable<object> NotExist(ModelInstance component, ComponentType[] types, string text)
        {
            var present = component.GetCBComponents().Any(c => types.Contains(c.ComponentType));
            return present ? new object[0] : new object[] { new MessageInstance(component, text) };
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public static class RelatedComponentExtensions
    {
        /// <summary>The components that meet the instance.</summary>
        public static IList<ModelInstance> GetCBComponents(this ModelInstance instance)
        {
            return CurrentModel.GetIntersectComponents(instance);
        }

        /// <summary>The components of the type that meet the instance.</summary>
        public static IList<ModelInstance> GetCBComponents(this ModelInstance instance, ComponentType type)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(c => c.ComponentType == type).ToList();
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>Whether trimmed parts are extended (they are not).</summary>
        protected bool isExtend;
    }
}
