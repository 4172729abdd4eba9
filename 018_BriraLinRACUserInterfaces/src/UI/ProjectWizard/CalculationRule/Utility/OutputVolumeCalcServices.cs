using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// Tells whoever listens that the output row shown has changed from the rows before.
    /// </summary>
    public static class OutputVolumeCalcServices
    {
        public static event EventHandler<OrigDataChangedEventArgs> OrigDataChanged;

        public static void NotifyOrigDataChanged(ProjOutputFlexData current, IList<ProjOutputFlexData> previous, object state)
        {
            var handler = OrigDataChanged;
            if (handler != null)
            {
                handler(state, new OrigDataChangedEventArgs(current, previous));
            }
        }
    }
}
