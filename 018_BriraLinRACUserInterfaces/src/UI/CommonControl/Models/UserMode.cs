namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.Models
{
    /// <summary>
    /// 公用方式枚举
    /// </summary>
    public enum UserMode
    {
        /// <summary>
        /// This tells a shared control whether it is hosted by project output or by method
        /// maintenance.
        /// </summary>
        UseByProjectOutput,
        UseByMethodMaintain,
        // The formula editors' modes: the standard editor, and one that shows the object read-only.
        Standard,
        ObjectReadOnly
    }
}
