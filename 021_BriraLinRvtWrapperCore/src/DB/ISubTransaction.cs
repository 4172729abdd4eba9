/*
 * Declares a sub-transaction whose Start, Commit and RollBack each return a TransactionStatus,
 * along with checks for whether it has started or ended.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISubTransaction : IDisposable
    {
        TransactionStatus Commit();

        TransactionStatus GetStatus();

		bool HasEnded();

		bool HasStarted();

		TransactionStatus RollBack();

		TransactionStatus Start();
    }
}
