namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels
{
    /// <summary>
    /// Writes an object to a file.
    /// </summary>
    public interface ISerializer
    {
        void Serialize<T>(T value, string fileName);
    }
}
