/*
 * Declares a named transaction group whose Start, Commit, RollBack and Assimilate each return a
 * TransactionStatus, along with checks for started and ended state.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ITransactionGroup : IDisposable
	{
		TransactionStatus Assimilate();
		TransactionStatus Commit();
		String GetName();
		TransactionStatus GetStatus();
		bool HasEnded();
		bool HasStarted();
		TransactionStatus RollBack();
		void SetName(String name);
		TransactionStatus Start();
		TransactionStatus Start(String name);
	}
}
