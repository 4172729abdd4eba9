/*
 * A modeling shape stored as a pair: the text shown to the user and the code value the program
 * uses.
 */
namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Models
{
    /// <summary>
    /// 构件建模形状
    /// </summary>
    public class ComponentJmxz
    {
        public ComponentJmxz()
        {
        }

        /// <summary>
        /// The display text comes first and the code second, which is the reverse of the property
        /// order below.
        /// </summary>
        public ComponentJmxz(string displayValue, string value)
        {
            this.JmxzDisplayValue = displayValue;
            this.JmxzValue = value;
        }

        public string JmxzValue { get; set; }
        public string JmxzDisplayValue { get; set; }
    }
}
