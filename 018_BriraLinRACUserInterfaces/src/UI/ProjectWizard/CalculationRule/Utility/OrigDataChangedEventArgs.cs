using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// The output row now shown and the rows shown before it.
    /// </summary>
    public class OrigDataChangedEventArgs : EventArgs
    {
        public OrigDataChangedEventArgs(ProjOutputFlexData current, IList<ProjOutputFlexData> previous)
        {
            Current = current;
            Previous = previous;
        }

        public ProjOutputFlexData Current { get; private set; }

        public IList<ProjOutputFlexData> Previous { get; private set; }
    }
}
