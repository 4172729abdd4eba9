
/*
 * Carries two settable options: a mode value and a statistics on/off flag.
 */
namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    public class AutoMethodOption
    {
        public AutoMethodMode Mode { get; set; }

        public bool DoStatistics { get; set; }
    }
}
