using System;

namespace BriraLin.RAC.Core.Core.Model
{
    /// <summary>
    /// What the component views ask of the open calculate-all dialog.
    /// </summary>
    public static class ModelInstanceHelper
    {
        /// <summary>
        /// Whether the dialog's time filter is on and leaves no component (shown green); null while no
        /// dialog has been opened.
        /// </summary>
        public static Func<bool> IsTimeFilterEmpty { get; set; }
    }
}
