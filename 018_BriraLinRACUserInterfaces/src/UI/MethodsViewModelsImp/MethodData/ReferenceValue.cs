namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    /// A field of a row of another table that a method property takes its value from.
    /// </summary>
    public class ReferenceValue
    {
        public int? PropertyId { get; set; }

        public string Field { get; set; }
    }
}
