namespace BriraLin.Framework.ServiceModel
{
    /// <summary>
    /// Makes the agent of a results service. There is no results server in this product: the agent
    /// made answers that nothing is stored and keeps nothing (see RvtProject).
    /// </summary>
    public sealed class RevitRepositoryAgentFactory
    {
        private static readonly RevitRepositoryAgentFactory instance = new RevitRepositoryAgentFactory();

        public static RevitRepositoryAgentFactory Instance
        {
            get { return instance; }
        }

        public T CreateServiceAgent<T>(string address) where T : new()
        {
            return new T();
        }
    }
}
