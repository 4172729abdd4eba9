using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The property codes the single-property adapters answer under, and the custom points
    /// (自定义点) known by element id, which those adapters look up.
    /// </summary>
    public static class TranConstants
    {
        public const string MC = "MC";
        public const string G = "G";
        public const string DGD = "DGD";
        public const string DIBG = "DIBG";
        public const string GJID = "GJID";
        public const string XTGJS = "XTGJS";
        public const string XTS = "XTS";

        /// <summary>The custom points placed in the model, by the id of the element that marks each.</summary>
        public static readonly List<CustomPointEntry> PointCollection = new List<CustomPointEntry>();
    }

    /// <summary>A custom point under the id of the element that marks it.</summary>
    public class CustomPointEntry
    {
        public IElementId Key { get; set; }

        public CustomPoint Value { get; set; }
    }

    /// <summary>A custom point: its name and heights (in millimetres).</summary>
    public class CustomPoint
    {
        public string PointName { get; set; }

        /// <summary>点的高: the point's Z coordinate.</summary>
        public double Z { get; set; }

        /// <summary>点的标高: the elevation of the point's level.</summary>
        public double Elevation { get; set; }

        /// <summary>点的离地高度: the point's height above its level.</summary>
        public double DistanceFromGround { get; set; }
    }
}
