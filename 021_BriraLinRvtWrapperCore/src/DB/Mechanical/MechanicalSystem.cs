/*
 * Duct system contract and its system-type enum. It exposes flow, static pressure, connection
 * state and system type, its duct network as an element set, and a check for a missing
 * pressure-drop server.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Mechanical {

    /// <summary>
    /// UndefinedSystemType, Fitting and Global share the values 0, 28 and 29 with the same members
    /// of PipeSystemType.
    /// </summary>
    public enum DuctSystemType {
        UndefinedSystemType = 0,
        SupplyAir = 1,
        ReturnAir = 2,
        ExhaustAir = 3,
        OtherAir = 4,
        Fitting = 28,
        Global = 29,
    }

    public interface IMechanicalSystem : IMEPSystem, IElement {
        IElementSet DuctNetwork {
            get;
        }
        double Flow {
            get;
        }
        bool IsWellConnected {
            get;
        }

        double StaticPressure {
            get;
        }
        DuctSystemType SystemType {
            get;
        }
        bool IsPressureDropServerMissing();
    }
}
