namespace BriraLin.RAC.UserInterfaces.Models.ExtensionsEvent
{
    /// <summary>
    /// What a transaction does with the failures it meets: commits what it can, or rolls back.
    /// </summary>
    public enum TransactionFailureOption
    {
        CommitTransaction,
        RollBackTransaction
    }
}
