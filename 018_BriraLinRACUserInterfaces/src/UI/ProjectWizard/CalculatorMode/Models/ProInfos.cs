namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models
{
    /// <summary>
    /// 项目信息: the project's name and the quota (定额) and bill (清单) rules shown on the calculation mode page.
    /// </summary>
    public class ProInfos
    {
        public string proName;
        public string ration;
        public string bill;
    }
}
