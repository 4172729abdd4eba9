using System;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// A level of the level transfer store, stamped when it was checked.
    /// </summary>
    public class TransferLevel
    {
        public DateTime? CreatedAt { get; set; }
    }
}
