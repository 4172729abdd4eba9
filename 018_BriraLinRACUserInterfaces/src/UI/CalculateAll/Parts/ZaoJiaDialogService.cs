using BriraLin.GclZaojiaAPI.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.ZaoJiaDlg
{
    /// <summary>
    /// The cost-program output the calculate-all dialog chose.
    /// </summary>
    public class ZaoJiaDialogService
    {
        public ZuofaMode CalculateMode { get; private set; }

        public void CalculateModeSelectedChanged(ZuofaMode mode)
        {
            CalculateMode = mode;
        }
    }
}
