namespace BriraLin.Services.Request
{
    /// <summary>
    /// The sign-in tokens the account service issued, by the address of the document signed in for.
    /// The account service (a server, another program) is not part of this build and issues no
    /// token: there is never one to read, so every sign-in gate stays shut.
    /// </summary>
    public class SecretParam
    {
        public SecretParam(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }

        /// <summary>
        /// The user last signed in for this address; null: nobody is signed in.
        /// </summary>
        public RacUser GetLatestSecret()
        {
            return null;
        }
    }
}
