/*
 * Lists the status codes, 0 to 6, that transaction Start, Commit and RollBack calls return.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum TransactionStatus
	{
		Uninitialized = 0,
		Started = 1,
		RolledBack = 2,
		Committed = 3,
		Pending = 4,
		Error = 5,
		Proceed = 6
	}
}
