/*
 * Electrical circuit contract with its circuit-type and system-type enums. Current and load are
 * each given as apparent and true values, and each of those as a total plus phases A, B and C. The
 * system also reports conductor counts, panel, rating, voltage and wire data. Membership changes
 * go through AddToCircuit and RemoveFromCircuit with element sets, and the panel link goes through
 * SelectPanel and DisconnectPanel.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Electrical {
    /// <summary>
    /// No explicit values, so Circuit is 0, Spare 1 and Space 2, and Circuit is the default.
    /// </summary>
    public enum CircuitType {
        Circuit,
        Spare,
        Space,
    }

    /// <summary>
    /// Values are sparse (0, 5, 6, 9 to 14, 30, 31), so casting an arbitrary int can produce an
    /// unnamed value; test against members rather than numeric ranges.
    /// </summary>
    public enum ElectricalSystemType {
        UndefinedSystemType = 0,
        Data = 5,
        PowerCircuit = 6,
        Telephone = 9,
        Security = 10,
        FireAlarm = 11,
        NurseCall = 12,
        Controls = 13,
        Communication = 14,
        PowerBalanced = 30,
        PowerUnBalanced = 31,
    }

    public interface IElectricalSystem : IMEPSystem, IElement {
        double ApparentCurrent {
            get; }
        double ApparentCurrentPhaseA {
            get; }
        double ApparentCurrentPhaseB {
            get; }
        double ApparentCurrentPhaseC {
            get; }
        double ApparentLoad {
            get; }
        double ApparentLoadPhaseA {
            get; }
        double ApparentLoadPhaseB {
            get; }
        double ApparentLoadPhaseC {
            get; }
        bool BalancedLoad {
            get; }
        string CircuitNumber {
            get; }
        CircuitType CircuitType {
            get; }
        /// <summary>
        /// Conductor counts are read-only here, while IWire exposes the same three counts as
        /// settable.
        /// </summary>
        int GroundConductorsNumber {
            get; }
        int HotConductorsNumber {
            get; }
        double Length {
            get; }
        string LoadClassifications {
            get; }
        string LoadName {
            get;
            set; }
        int NeutralConductorsNumber {
            get; }
        string PanelName {
            get; }
        int PolesNumber {
            get; }
        double PowerFactor {
            get; }
        PowerFactorStateType PowerFactorState {
            get; }
        double Rating {
            get;
            set; }
        int RunsNumber {
            get; }
        ElectricalSystemType SystemType {
            get; }
        double TrueCurrent {
            get; }
        double TrueCurrentPhaseA {
            get; }
        double TrueCurrentPhaseB {
            get; }
        double TrueCurrentPhaseC {
            get; }
        double TrueLoad {
            get; }
        double TrueLoadPhaseA {
            get; }
        double TrueLoadPhaseB {
            get; }
        double TrueLoadPhaseC {
            get; }
        double Voltage {
            get; }
        double VoltageDrop {
            get; }
        string WireSizeString {
            get; }
        /// <summary>
        /// Returns a bool while RemoveFromCircuit returns nothing, so only additions report an
        /// outcome to the caller.
        /// </summary>
        bool AddToCircuit(IElementSet elementSet);
        void DisconnectPanel();
        void RemoveFromCircuit(IElementSet elementSet);
        void SelectPanel(IFamilyInstance panel);
    }
}
