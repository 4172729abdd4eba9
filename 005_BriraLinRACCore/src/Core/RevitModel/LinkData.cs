using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// A model's link of a family type parameter to a component property (the rule manager takes the
    /// property an opening is deducted by from it).
    /// </summary>
    public class LinkData
    {
        /// <summary>
        /// The component property the family type parameter stands for.
        /// </summary>
        public ComponentProperty ComponentPropertyByTypeParameter { get; set; }
    }
}
