using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The measures of an instance the finish deductions read (in mm, mm², mm³, from its solid) and
    /// where it comes from.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>The volume of the instance's solid, in mm³ (0 without one).</summary>
        public double Volume
        {
            get
            {
                var solid = Instance == null ? null : Solid;
                return solid == null ? 0.0 : solid.Volume * MmPerFoot * MmPerFoot * MmPerFoot;
            }
        }

        /// <summary>The length of the instance: the longer side of its plan box, in mm.</summary>
        public double Length
        {
            get
            {
                var size = BoxSize();
                return Math.Max(size[0], size[1]);
            }
        }

        /// <summary>The thickness of the instance: the shorter side of its plan box, in mm.</summary>
        public double Thickness
        {
            get
            {
                var size = BoxSize();
                return Math.Min(size[0], size[1]);
            }
        }

        /// <summary>The height of the instance: the vertical extent of its solid, in mm.</summary>
        public double Height
        {
            get { return BoxSize()[2]; }
        }

        /// <summary>The area of the instance before deductions: its plan area, in mm².</summary>
        public double OriginalArea
        {
            get { return ProjPlaneArea; }
        }

        /// <summary>
        /// Where the instance stands: its named value LocationID, else its level's id (empty
        /// without either).
        /// </summary>
        public string LocationID
        {
            get
            {
                var location = GetNamedValue("LocationID");
                return location != null ? location.ToString() : LevelID ?? string.Empty;
            }
        }

        /// <summary>How the instance was created (its creation mode).</summary>
        public string CreatedBy_App
        {
            get { return Mode.ToString(); }
        }

        /// <summary>The results calculated for the instance, each with its value.</summary>
        public IDictionary<InterResult, double> CreatedBy_Op
        {
            get
            {
                var results = AnalysisStatus == null || AnalysisStatus.Results == null
                    ? new List<InterResult>()
                    : AnalysisStatus.Results.Values.Where(r => r != null).ToList();
                return results.ToDictionary(r => r, r => r.Value);
            }
        }

        /// <summary>
        /// The edges of the instance's plan outline, each as its two end points (the loops of
        /// TessellatedLoopList10mm; none without a solid).
        /// </summary>
        public IList<XYZ[]> Lines
        {
            get
            {
                var lines = new List<XYZ[]>();
                foreach (var loop in TessellatedLoopList10mm)
                {
                    for (var i = 0; i < loop.Count; i++)
                    {
                        var next = loop[(i + 1) % loop.Count];
                        if (loop[i].DistanceTo(next) > 1e-9)
                        {
                            lines.Add(new[] { loop[i], next });
                        }
                    }
                }
                return lines;
            }
        }
    }
}
