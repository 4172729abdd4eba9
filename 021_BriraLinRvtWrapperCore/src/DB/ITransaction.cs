/*
 * Declares a named transaction whose Start (with or without a name), Commit and RollBack each
 * return a TransactionStatus. Its failure handling options can be read and replaced.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ITransaction : IDisposable
	{
		TransactionStatus Commit();
		TransactionStatus RollBack();
		String GetName();
		void SetName(String name);
		TransactionStatus Start();
		TransactionStatus Start(String name);
		bool HasEnded();
		TransactionStatus GetStatus();
		IFailureHandlingOptions GetFailureHandlingOptions();
		void SetFailureHandlingOptions(IFailureHandlingOptions options);
	}
}
