namespace BriraLin.RAC.Core.Message.Client
{
    /// <summary>
    /// A job the dialog asks of the model side, by name ("modelsync": bring the project model up to date
    /// with the document).
    /// </summary>
    public class RevitManageModelMessage
    {
        public RevitManageModelMessage(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
