using System.Globalization;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// A looked-up value that tells whether it was found, and its text.
    /// </summary>
    public interface IResult
    {
        bool IsSuccess { get; }

        string FormattedValue { get; }
    }

    /// <summary>
    /// A value put together from several lookups, appended in order: each lookup that found a value
    /// replaces the value so far (the later, more particular, one wins); a required lookup that found
    /// none makes the whole fail. Without any value found it is no success.
    /// </summary>
    public class MultipleResult : InterResult, IResult
    {
        private bool m_found;
        private bool m_failed;

        public bool IsSuccess
        {
            get { return m_found && !m_failed; }
        }

        /// <summary>
        /// The text of the value: its text where it has one, else its number; empty without a value.
        /// </summary>
        public string FormattedValue
        {
            get
            {
                if (!m_found)
                {
                    return string.Empty;
                }
                return Text ?? Value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public void AppendResult(InterResult result)
        {
            AppendResult(result, true);
        }

        public void AppendResult(InterResult result, bool isRequired)
        {
            var multiple = result as MultipleResult;
            var found = result != null && (multiple == null ? result.IsSucceed : multiple.m_found);
            if (!found)
            {
                m_failed |= isRequired;
                IsSucceed = IsSuccess;
                return;
            }
            Value = result.Value;
            Text = result.Text;
            m_found = true;
            IsSucceed = IsSuccess;
        }
    }

    /// <summary>
    /// Makes the looked-up result of a put-together value.
    /// </summary>
    public static class InterResultFactory
    {
        public static IResult Create(MultipleResult result)
        {
            return result;
        }
    }
}
