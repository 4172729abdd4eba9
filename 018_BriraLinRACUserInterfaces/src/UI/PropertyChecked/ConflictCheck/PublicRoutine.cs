using System.Linq;

namespace BriraLin.RAC.ConflictCheck
{
    /// <summary>
    /// Checks of the text the property check grid holds.
    /// </summary>
    public class PublicRoutine
    {
        /// <summary>
        /// Whether a cell's text holds something besides blanks and separators (an empty row is left out).
        /// </summary>
        public bool JuageSepRepeat(string text)
        {
            return !string.IsNullOrEmpty(text) && text.Any(c => !char.IsWhiteSpace(c) && !char.IsSeparator(c) && c != ',' && c != ';' && c != '，' && c != '；');
        }
    }
}
