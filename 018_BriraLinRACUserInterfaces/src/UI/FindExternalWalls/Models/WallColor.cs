using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    /// <summary>
    /// The colour walls are shown in (exterior, interior).
    /// </summary>
    public class WallColor : IColor
    {
        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public byte Red
        {
            get { return R; }
        }

        public byte Green
        {
            get { return G; }
        }

        public byte Blue
        {
            get { return B; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The categories the exterior-wall window reads elements of.
    /// </summary>
    public static class EnumBuiltInCategory
    {
        public const BuiltInCategory OST_Walls = BuiltInCategory.OST_Walls;
    }

    /// <summary>
    /// A wall as an element to colour, with the line style its lines are drawn in.
    /// </summary>
    public class ElementList
    {
        public ElementList(IWall wall, string lineStyleName)
        {
            var wrapper = wall as BriraLin.RvtWrapper.DB.Element;
            ele = wrapper == null ? null : wrapper.RvtElement;
            LineStyleName = lineStyleName;
        }

        /// <summary>
        /// The wall's Revit element.
        /// </summary>
        public Autodesk.Revit.DB.Element ele { get; private set; }

        public string LineStyleName { get; private set; }
    }
}
