using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>
    /// The opening a deducted door makes in a floor finish: its size, the thickness of the finish at
    /// the opening, and whether the door is a thin double-leaf one (named values of the components).
    /// </summary>
    public partial class BaseDeductionCalculator
    {
        protected double _absoluteValue { get { return Measure("AbsoluteValue").ReferenceValue; } }

        /// <summary>
        /// The deducted door's width, thickness and height; zero when no door is deducted or it stands
        /// on another storey than the one named.
        /// </summary>
        protected void GetHostElementOpeningSize(string levelName, out double length, out double width, out double height)
        {
            length = width = height = 0.0;
            var door = Option == null ? null : Option.DeductComponent;
            if (door == null || (door.Level != null && door.Level.Name != levelName))
                return;
            length = door.GetNamedNumber("Width");
            width = door.GetNamedNumber("Thick");
            height = door.GetNamedNumber("Height");
        }

        /// <summary>A thin double-leaf door (its named value IsThinDoubleOpenDoor is set).</summary>
        protected bool IsThinDoubleOpenDoor(ModelInstance door)
        {
            return door != null && door.GetNamedNumber("IsThinDoubleOpenDoor") != 0.0;
        }

        /// <summary>The finish's thickness at an opening of that size (none without one).</summary>
        protected double GetBasedOpeningThick(double length, double height)
        {
            return length > 0 && height > 0 ? _baseOpeningThick : 0.0;
        }
    }
}
