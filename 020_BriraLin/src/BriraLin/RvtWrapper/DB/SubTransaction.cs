/*
 * Wraps a host sub-transaction and keeps the host object in its own property instead of an
 * APIObject base. Status results are cast from the host enum by integer value, and Dispose
 * forwards to the host, so a using block disposes the host sub-transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host SubTransaction and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.SubTransaction), typeof(ISubTransaction), typeof(SubTransaction))]
    public class SubTransaction : ISubTransaction
    {
        public DB.SubTransaction RvtSubTransaction { get; private set; }

        public SubTransaction(DB.SubTransaction subTransaction)
        {
            RvtSubTransaction = subTransaction;
        }

        /// <summary>
        /// Unwraps the document with ToRvtDb_Document, a direct cast that throws if the unwrapped
        /// object is not a host Document; Start is not called here.
        /// </summary>
        public SubTransaction(IDocument document)
            : this(new DB.SubTransaction(document.ToRvtDb_Document()))
        {
        }

        public TransactionStatus Commit() => (TransactionStatus)RvtSubTransaction.Commit();

        public TransactionStatus GetStatus() => (TransactionStatus)RvtSubTransaction.GetStatus();

        public bool HasEnded() => RvtSubTransaction.HasEnded();

        public bool HasStarted() => RvtSubTransaction.HasStarted();

        public TransactionStatus RollBack() => (TransactionStatus)RvtSubTransaction.RollBack();

        public TransactionStatus Start() => (TransactionStatus)RvtSubTransaction.Start();

        public void Dispose() => RvtSubTransaction.Dispose();
    }
}
