namespace BriraLin.RAC.Core.Core
{
    /// <summary>
    /// The component class models the filter's value list treats apart (trusses, railings, floors).
    /// No component class of this product has them, so the condition tab offers none (its
    /// ComponentClasses list is empty).
    /// </summary>
    public enum ComponentClassModel
    {
        Trusses,
        Railings,
        Floors
    }
}
