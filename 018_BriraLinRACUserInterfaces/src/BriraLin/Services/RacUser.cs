namespace BriraLin.Services
{
    /// <summary>
    /// A signed-in user of the account service, with the token the service issued.
    /// </summary>
    public class RacUser
    {
        public string Name { get; set; }

        public string Token { get; set; }
    }
}
