namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Upholders
{
    /// <summary>
    /// A book of method templates: a rule database.
    /// </summary>
    public class MethodBook
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
