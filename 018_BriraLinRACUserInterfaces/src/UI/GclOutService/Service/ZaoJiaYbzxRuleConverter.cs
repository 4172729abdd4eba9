namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.Service
{
    /// <summary>
    /// The cost view's second rule statisticser (the Ybzx rule set it converts to is another
    /// version's and has no counterpart in this product): it reads the components as the cost
    /// statisticser does.
    /// </summary>
    public class ZaoJiaYbzxRuleConverter : ZaoJiaStatisticser
    {
    }
}
