namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// What a method log entry is about: bill or quota items.
    /// </summary>
    public enum LogCategory
    {
        Qd,
        De,
    }
}
