using System.Text.RegularExpressions;

namespace BriraLin.RAC.Core.DB.Global
{
    /// <summary>
    /// The level of a cost item in its tree, read from its text: the parts of the outline number it
    /// begins with ("1.2.3 土方" is at level 3); a text without one is at level 1.
    /// </summary>
    public static class LevelFinder
    {
        private static readonly Regex OutlineNumber = new Regex(@"^\s*\d+(\.\d+)*");

        public static int Find(string text)
        {
            var match = OutlineNumber.Match(text ?? string.Empty);
            return match.Success ? match.Value.Split('.').Length : 1;
        }
    }
}
