using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The component a result is for and the errors its calculators logged on it.
    /// </summary>
    public partial class InterResult
    {
        private readonly List<string> _logErrors = new List<string>();

        /// <summary>
        /// The id of the component the result is for (Guid.Empty when not given).
        /// </summary>
        public Guid ComponentID { get; set; }

        public Guid GetComponentID()
        {
            return ComponentID;
        }

        /// <summary>
        /// The errors logged on the result, in order.
        /// </summary>
        public IList<string> LogErrors
        {
            get { return _logErrors; }
        }

        public void AddLogError(string message)
        {
            _logErrors.Add(message);
        }
    }
}
