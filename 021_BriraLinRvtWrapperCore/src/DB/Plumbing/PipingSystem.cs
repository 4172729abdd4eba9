/*
 * Pipe system contract with three enums. It reads fixture units, flow, static pressure, connection
 * state and system type, plus the piping network as an element set. It has separate checks for a
 * missing flow server and a missing pressure-drop server.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Plumbing {

    /// <summary>
    /// Invalid is -1, so default(FlowConversionMode) is Valves.
    /// </summary>
    public enum FlowConversionMode {
        Invalid = -1,
        Valves = 0,
        Tanks = 1,
    }

    /// <summary>
    /// Matches DuctFlowConfigurationType for 0 to 2 and adds Demand as 3.
    /// </summary>
    public enum PipeFlowConfigurationType {
        Calculated = 0,
        Preset = 1,
        System = 2,
        Demand = 3,
    }

    public enum PipeSystemType {
        UndefinedSystemType = 0,
        SupplyHydronic = 7,
        ReturnHydronic = 8,
        Sanitary = 16,
        Vent = 17,
        DomesticHotWater = 19,
        DomesticColdWater = 20,
        OtherPipe = 22,
        FireProtectWet = 23,
        FireProtectDry = 24,
        FireProtectPreaction = 25,
        FireProtectOther = 26,
        Fitting = 28,
        Global = 29,
    }

    public interface IPipingSystem : IMEPSystem, IElement {
        double FixtureUnits {
            get; }
        double Flow {
            get; }
        bool IsWellConnected {
            get; }
        IElementSet PipingNetwork {
            get; }
        double StaticPressure {
            get; }
        PipeSystemType SystemType {
            get; }

        bool IsFlowServerMissing();
        bool IsPressureDropServerMissing();
    }
}
