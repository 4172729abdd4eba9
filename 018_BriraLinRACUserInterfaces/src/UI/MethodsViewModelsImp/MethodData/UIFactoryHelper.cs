namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    public static class UIFactoryHelper
    {
        /// <summary>
        /// Whether the row is a quota row of the bill row's model items.
        /// </summary>
        public static bool MethodDataIsModel(MethodDataBase methodData)
        {
            return methodData is MethodDataDe;
        }
    }
}
