/*
 * Compares error messages for de-duplication: two are equal when their Sum values match and their
 * message texts are equal.
 */
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.Models
{
    public class ErrorMessagesDistinct : IEqualityComparer<ErrorMessage>
    {
        public bool Equals(ErrorMessage x, ErrorMessage y)
        {
            if (x.Sum == y.Sum && x.Message.Equals(y.Message)) return true;

            return false;
        }

        public int GetHashCode(ErrorMessage x)
        {
            // Only the message is hashed, which Equals allows because equal items always share a
            // message.
            return x.Message.GetHashCode();
        }
    }
}
