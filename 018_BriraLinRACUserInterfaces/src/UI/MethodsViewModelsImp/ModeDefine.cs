namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    public enum ModeDefine
    {
        /// <summary>
        /// This selects bill or quota, combined with define, instance, or parameter.
        /// </summary>
        QdDefine,
        QdInstance,
        QdParam,
        DeDefine,
        DeInstance,
        DeParam
    }
}
