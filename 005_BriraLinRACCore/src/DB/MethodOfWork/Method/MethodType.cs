namespace BriraLin.RAC.Core.DB.MethodOfWork.Method
{
    /// <summary>
    /// Explicit values, so the numbers must stay as they are.
    /// </summary>
    public enum MethodType
    {
        Instance = 0,
        Define = 1,
        Swl = 2,

        // Other spellings callers use for the work-quantity (实物量) kind.
        Work = Swl,
        Quantities = Swl,
    }
}
