namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp
{
    /// <summary>
    /// The mode the method import window works in (its UiInitialize sets it; file until then).
    /// </summary>
    public static class MethodDefineModel
    {
        public static ModeDefine mode = ModeDefine.file;
    }
}
