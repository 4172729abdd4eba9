namespace BriraLin.RAC.Core.DB.Property
{
    public partial class InterResult
    {
        /// <summary>
        /// The property the result is of (a part of a property's results).
        /// </summary>
        public ComponentProperty Property { get; set; }
    }
}
