namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail
{
    /// <summary>
    /// The kind of an item of a method.
    /// </summary>
    public enum UnitProjectType
    {
        /// <summary>
        /// A bill or quota item of the work itself.
        /// </summary>
        Piece,

        /// <summary>
        /// A measure (措施) labour price item, which carries no template.
        /// </summary>
        MeasureLaborPrice
    }
}
