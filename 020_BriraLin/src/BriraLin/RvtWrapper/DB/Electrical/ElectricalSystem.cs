/*
 * Exposes a Revit electrical circuit through the IElectricalSystem interface by forwarding each
 * property and method to the Revit ElectricalSystem held in the inherited _Ix object. Every member
 * first goes through ToRevitElectricalSystem and nothing is cached, so each read queries Revit
 * again and each write or circuit operation changes the live Revit element. The three enum
 * properties convert by numeric value. The methods that take wrapper arguments unwrap them with
 * rebase() and a cast to the concrete wrapper, then pass the result of fix() to Revit.
 */
namespace BriraLin.RvtWrapper.DB.Electrical
{
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Electrical;
    using BriraLin.RvtWrapper.Extensions;

    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Electrical.ElectricalSystem), typeof(IElectricalSystem), typeof(ElectricalSystem))]
    public class ElectricalSystem : MEPSystem, IElectricalSystem
    {
        /// <summary>
        /// This is a direct cast rather than `as`, so if _Ix is not a Revit ElectricalSystem, the
        /// first member access throws InvalidCastException instead of producing null.
        /// </summary>
        internal Autodesk.Revit.DB.Electrical.ElectricalSystem ToRevitElectricalSystem()
        {
            return (Autodesk.Revit.DB.Electrical.ElectricalSystem)this._Ix;
        }

        public double ApparentCurrent
        {
            get
            {
                // The value is read from Revit on every call, so two reads separated by a model
                // change can differ.
                return this.ToRevitElectricalSystem().ApparentCurrent;
            }
        }

        public double ApparentCurrentPhaseA
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentCurrentPhaseA;
            }
        }

        public double ApparentCurrentPhaseB
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentCurrentPhaseB;
            }
        }

        public double ApparentCurrentPhaseC
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentCurrentPhaseC;
            }
        }

        public double ApparentLoad
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentLoad;
            }
        }

        public double ApparentLoadPhaseA
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentLoadPhaseA;
            }
        }

        public double ApparentLoadPhaseB
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentLoadPhaseB;
            }
        }

        public double ApparentLoadPhaseC
        {
            get
            {
                return this.ToRevitElectricalSystem().ApparentLoadPhaseC;
            }
        }

        public bool BalancedLoad
        {
            get
            {
                return this.ToRevitElectricalSystem().BalancedLoad;
            }
        }

        public string CircuitNumber
        {
            get
            {
                return this.ToRevitElectricalSystem().CircuitNumber;
            }
        }

        public CircuitType CircuitType
        {
            get
            {
                // An enum-to-enum cast keeps the numeric value, not the name: a Revit value of 2
                // becomes whichever CircuitType member is 2, or an unnamed value if no member is.
                return ((CircuitType)this.ToRevitElectricalSystem().CircuitType);
            }
        }

        public int GroundConductorsNumber
        {
            get
            {
                return this.ToRevitElectricalSystem().GroundConductorsNumber;
            }
        }

        public int HotConductorsNumber
        {
            get
            {
                return this.ToRevitElectricalSystem().HotConductorsNumber;
            }
        }

        public double Length
        {
            get
            {
                return this.ToRevitElectricalSystem().Length;
            }
        }

        public string LoadClassifications
        {
            get
            {
                return this.ToRevitElectricalSystem().LoadClassifications;
            }
        }

        public string LoadName
        {
            get
            {
                return this.ToRevitElectricalSystem().LoadName;
            }
            set
            {
                // This writes straight into the Revit element, and the Revit API rejects document
                // changes outside an open transaction, so callers must start one first.
                this.ToRevitElectricalSystem().LoadName = value;
            }
        }

        public int NeutralConductorsNumber
        {
            get
            {
                return this.ToRevitElectricalSystem().NeutralConductorsNumber;
            }
        }

        public string PanelName
        {
            get
            {
                return this.ToRevitElectricalSystem().PanelName;
            }
        }

        public int PolesNumber
        {
            get
            {
                return this.ToRevitElectricalSystem().PolesNumber;
            }
        }

        public double PowerFactor
        {
            get
            {
                return this.ToRevitElectricalSystem().PowerFactor;
            }
        }

        public PowerFactorStateType PowerFactorState
        {
            get
            {
                // This converts by numeric value like CircuitType, so both enums must keep
                // matching underlying numbers.
                return ((PowerFactorStateType)this.ToRevitElectricalSystem().PowerFactorState);
            }
        }

        public double Rating
        {
            get
            {
                return this.ToRevitElectricalSystem().Rating;
            }
            set
            {
                // Like LoadName, this is a model write that needs an open transaction; the value
                // is passed through unchecked here, so any range limit is enforced by Revit.
                this.ToRevitElectricalSystem().Rating = value;
            }
        }

        public int RunsNumber
        {
            get
            {
                return this.ToRevitElectricalSystem().RunsNumber;
            }
        }

        public ElectricalSystemType SystemType
        {
            get
            {
                // This is also a numeric enum cast; see CircuitType.
                return ((ElectricalSystemType)this.ToRevitElectricalSystem().SystemType);
            }
        }

        public double TrueCurrent
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueCurrent;
            }
        }

        public double TrueCurrentPhaseA
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueCurrentPhaseA;
            }
        }

        public double TrueCurrentPhaseB
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueCurrentPhaseB;
            }
        }

        public double TrueCurrentPhaseC
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueCurrentPhaseC;
            }
        }

        public double TrueLoad
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueLoad;
            }
        }

        public double TrueLoadPhaseA
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueLoadPhaseA;
            }
        }

        public double TrueLoadPhaseB
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueLoadPhaseB;
            }
        }

        public double TrueLoadPhaseC
        {
            get
            {
                return this.ToRevitElectricalSystem().TrueLoadPhaseC;
            }
        }

        public double Voltage
        {
            get
            {
                return this.ToRevitElectricalSystem().Voltage;
            }
        }

        public double VoltageDrop
        {
            get
            {
                return this.ToRevitElectricalSystem().VoltageDrop;
            }
        }

        public string WireSizeString
        {
            get
            {
                return this.ToRevitElectricalSystem().WireSizeString;
            }
        }

        public bool AddToCircuit(IElementSet elementSet)
        {
            // The result of rebase() is cast to the concrete ElementSet wrapper, so an IElementSet
            // that does not come back as ElementSet throws InvalidCastException. The result of
            // fix() is what Revit receives, and Revit's bool result is returned unchanged.
            return this.ToRevitElectricalSystem().AddToCircuit(((ElementSet)elementSet.rebase()).fix());
        }

        public void DisconnectPanel()
        {
            // This detaches the circuit from its panel in the live model, so it also needs an open
            // transaction.
            this.ToRevitElectricalSystem().DisconnectPanel();
        }

        public void RemoveFromCircuit(IElementSet elementSet)
        {
            // This unwraps the set the same way as AddToCircuit and can throw the same
            // InvalidCastException; unlike AddToCircuit, it returns nothing.
            this.ToRevitElectricalSystem().RemoveFromCircuit(((ElementSet)elementSet.rebase()).fix());
        }

        public void SelectPanel(IFamilyInstance panel)
        {
            // The panel must rebase() to the FamilyInstance wrapper or the cast throws; the Revit
            // instance obtained through fix() becomes the circuit's panel.
            this.ToRevitElectricalSystem().SelectPanel(((FamilyInstance)panel.rebase()).fix());
        }
    }
}
