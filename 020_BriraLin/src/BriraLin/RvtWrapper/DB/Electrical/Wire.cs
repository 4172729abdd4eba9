/*
 * Wraps a Revit electrical wire for the IWire interface, forwarding conductor counts, wiring type
 * and connectors to the Revit Wire obtained through RvtWire. Setters write into the live element,
 * so they need an open Revit transaction.
 */
namespace BriraLin.RvtWrapper.DB.Electrical
{
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Electrical;
    using BriraLin.RvtWrapper.Extensions;

    public class Wire : HostObject, IWire
    {
        public IConnectorManager ConnectorManager
        {
            get
            {
                // A new ConnectorManager wrapper is built on every read, so two reads return
                // distinct objects that are unequal by reference.
                return new ConnectorManager(this.RvtWire.ConnectorManager);
            }
        }

        public int GroundConductorNum
        {
            get
            {
                return this.RvtWire.GroundConductorNum;
            }
            set
            {
                this.RvtWire.GroundConductorNum = value;
            }
        }

        public int HotConductorNum
        {
            get
            {
                return this.RvtWire.HotConductorNum;
            }
            set
            {
                this.RvtWire.HotConductorNum = value;
            }
        }

        public int NeutralConductorNum
        {
            get
            {
                return this.RvtWire.NeutralConductorNum;
            }
            set
            {
                this.RvtWire.NeutralConductorNum = value;
            }
        }

        public WiringType WiringType
        {
            get
            {
                return ((WiringType)this.RvtWire.WiringType);
            }
            set
            {
                // The value is converted back by numeric value, mirroring the getter.
                this.RvtWire.WiringType = (Autodesk.Revit.DB.Electrical.WiringType)value;
            }
        }

        public Autodesk.Revit.DB.Electrical.Wire RvtWire
        {
            get
            {
                // This is a direct cast, so an underlying object of the wrong type throws
                // InvalidCastException when used.
                return (Autodesk.Revit.DB.Electrical.Wire)this._Ix;
            }
        }
    }
}
