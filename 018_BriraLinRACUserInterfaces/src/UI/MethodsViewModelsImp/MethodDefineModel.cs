namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    /// <summary>
    /// The mode the method import/export windows are working in (the one their UiInitialize was given).
    /// </summary>
    public static class MethodDefineModel
    {
        public static ModeDefine mode = ModeDefine.file;
    }
}
