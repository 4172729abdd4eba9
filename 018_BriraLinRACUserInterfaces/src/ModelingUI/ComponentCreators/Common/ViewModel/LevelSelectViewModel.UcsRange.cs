using System.Text;
using System.Text.RegularExpressions;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.ViewModel
{
    public partial class LevelSelectViewModel
    {
        private static readonly Regex UcsRange = new Regex(@"^(?<prefix>\D*)(?<from>-?\d+)~\D*(?<to>-?\d+)(?<suffix>\D*)$");

        /// <summary>
        /// The floors a range name (UCS range) stands for, each followed by a comma: "楼层1~3"
        /// gives "楼层1,楼层2,楼层3,"; a name that is no range gives just itself.
        /// </summary>
        private string GetUCSRangeName(string name)
        {
            Match match = UcsRange.Match(name);
            if (!match.Success)
            {
                return name + ",";
            }
            int from = int.Parse(match.Groups["from"].Value);
            int to = int.Parse(match.Groups["to"].Value);
            var names = new StringBuilder();
            for (int i = System.Math.Min(from, to); i <= System.Math.Max(from, to); i++)
            {
                names.Append(match.Groups["prefix"].Value).Append(i).Append(match.Groups["suffix"].Value).Append(',');
            }
            return names.ToString();
        }
    }
}
