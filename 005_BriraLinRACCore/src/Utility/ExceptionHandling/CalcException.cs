using System;

namespace BriraLin.RAC.Utility.ExceptionHandling
{
    /// <summary>
    /// A calculation problem found on a component (a missing or wrong property ...).
    /// </summary>
    public class CalcException : Exception
    {
        public CalcException(string message)
            : base(message)
        {
        }
    }
}
