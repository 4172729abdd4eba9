/*
 * Defines a component property kind that adds nothing beyond passing its code to
 * ComponentProperty.
 */
namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// 统计属性：由构件的子构件汇总得到的属性。
    /// </summary>
    public class StatisticsProperty : ComponentProperty
    {
        public StatisticsProperty(string code)
            : base(code)
        {
        }
    }
}
