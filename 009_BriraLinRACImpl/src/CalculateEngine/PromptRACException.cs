using System;

namespace RAC.Domain.Exceptions
{
    /// <summary>
    /// An error whose message is shown to the user as it is.
    /// </summary>
    public class PromptRACException : Exception
    {
        public PromptRACException(string message)
            : base(message)
        {
        }
    }
}
