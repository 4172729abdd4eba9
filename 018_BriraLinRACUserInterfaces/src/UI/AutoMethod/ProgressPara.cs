using System;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod
{
    /// <summary>
    /// The progress hooks a progress window hands to the auto-method service: where to report the
    /// number of instances done, and how to ask the window to stop.
    /// </summary>
    public class ProgressPara
    {
        public ProgressPara(Action<int> report, Action cancel)
        {
            Report = report;
            Cancel = cancel;
        }

        public Action<int> Report { get; private set; }

        public Action Cancel { get; private set; }
    }
}
