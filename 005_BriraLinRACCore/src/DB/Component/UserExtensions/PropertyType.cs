namespace BriraLin.RAC.Core.DB.Component.UserExtensions
{
    /// <summary>
    /// The kind of a property value: a text or a number.
    /// </summary>
    public enum PropertyType
    {
        String = 0,
        NumbericType,
        Numeric = NumbericType
    }
}
