/*
 * Adds a name and a description to CalculateData in an abstract base; ModelFilter is a concrete
 * form that adds nothing.
 */
namespace BriraLin.RAC.UserInterfaces.UI.DataFilters.Models.DataFilter
{
    using BriraLin.RAC.UserInterfaces.Common.Converters;

    internal abstract class ModelFilterBase : CalculateData
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }

    internal class ModelFilter : ModelFilterBase
    {
    }
}
