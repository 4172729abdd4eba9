/*
 * Duct contract with enums for flow configuration and loss method. The duct type can be replaced,
 * and the placeholder flag is read-only.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Mechanical {
    public enum DuctFlowConfigurationType {
        Calculated = 0,
        Preset = 1,
        System = 2,
    }

    /// <summary>
    /// Values 0, 4 and 6 match the same-named members of PipeLossMethodType, which also adds Table
    /// as 1.
    /// </summary>
    public enum DuctLossMethodType {
        NotDefined = 0,
        SpecificLoss = 4,
        Coefficient = 6,
    }


    public interface IDuct : IMEPCurve, IHostObject, IElement {
        /// <summary>
        /// Represents duct type of the duct. 
        /// </summary>
        IDuctType DuctType {
            get;
            set;
        }

        bool IsPlaceholder {
            get; }
    }
}
