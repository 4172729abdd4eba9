/*
 * Gives the framing calculators a success flag and six IFC quantities as typed views onto the
 * result's shared named values. Success reads and writes IsSucceed. Each quantity keeps its
 * CalculateResult under its own property name through the indexer, so SetValue, Add or the indexer
 * with that name replaces it.
 */
using BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The framing calculators' result: whether it succeeded, and the IFC quantities (length, width,
    /// height, areas) they report beside the value, kept as named values.
    /// </summary>
    public partial class InterResult
    {
        public bool Success
        {
            get { return IsSucceed; }
            set { IsSucceed = value; }
        }

        public CalculateResult IfcQuantityLength
        {
            // If the name was never set, or holds something other than a CalculateResult (for
            // example a double from AddValue), the getter gives null.
            get { return this["IfcQuantityLength"] as CalculateResult; }
            // Setting null stores a null entry. The getter then reads it as unset, but the key
            // still shows up when the result is enumerated.
            set { this["IfcQuantityLength"] = value; }
        }

        public CalculateResult IfcQuantityLength1
        {
            get { return this["IfcQuantityLength1"] as CalculateResult; }
            set { this["IfcQuantityLength1"] = value; }
        }

        public CalculateResult IfcQuantityWidth
        {
            get { return this["IfcQuantityWidth"] as CalculateResult; }
            set { this["IfcQuantityWidth"] = value; }
        }

        public CalculateResult IfcQuantityHeight
        {
            get { return this["IfcQuantityHeight"] as CalculateResult; }
            set { this["IfcQuantityHeight"] = value; }
        }

        public CalculateResult IfcQuantityArea2
        {
            get { return this["IfcQuantityArea2"] as CalculateResult; }
            set { this["IfcQuantityArea2"] = value; }
        }

        public CalculateResult IfcQuantityArea3
        {
            get { return this["IfcQuantityArea3"] as CalculateResult; }
            set { this["IfcQuantityArea3"] = value; }
        }
    }
}
