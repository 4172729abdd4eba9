using System.Runtime.CompilerServices;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule
{
    /// <summary>
    /// A property row's tick in the basic conversion window's property lists.
    /// </summary>
    public static class PropertyDataExtensions
    {
        private static readonly ConditionalWeakTable<PropertyData, StrongBox<bool>> ticks = new ConditionalWeakTable<PropertyData, StrongBox<bool>>();

        extension(PropertyData data)
        {
            public bool IsChecked
            {
                get { return ticks.GetValue(data, d => new StrongBox<bool>()).Value; }
                set { ticks.GetValue(data, d => new StrongBox<bool>()).Value = value; }
            }
        }
    }
}
