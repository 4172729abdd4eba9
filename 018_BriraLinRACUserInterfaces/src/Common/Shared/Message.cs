namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// A message between the add-in's view models: what it tells and what it carries.
    /// </summary>
    public class Message
    {
        public Message(MessageToken token, object content)
        {
            Token = token;
            Content = content;
        }

        public MessageToken Token { get; private set; }

        public object Content { get; private set; }
    }
}
