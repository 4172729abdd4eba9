using BriraLin.RAC.Core.Core.ComponentManager;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{
    /// <summary>
    /// One cushion layer of a foundation level, holding its material, thickness and edge distance;
    /// none of the setters raise change notifications.
    /// </summary>
    public class DianCengLevelViewModel
    {
        private readonly IComponentGroupManager _componentGroupManager;
        private bool _isLayout;
        private int _levelNumber =7;
        private string _material;
        private double _thickness;
        private string _edgeDistance;

        public bool IsLayout
        {
            get { return _isLayout; }
            set { _isLayout = value; }
        }

        public int LevelNumber
        {
            get { return _levelNumber; }
            set { _levelNumber = value; }
        }

        public string Material
        {
            get { return _material; }
            set { _material = value; }
        }

        public double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        public string EdgeDistance
        {
            get { return _edgeDistance; }
            set { _edgeDistance = value; }
        }

        public IList<string> Materials
        {
            // A new list is built on every read, so the lists are never shared between instances
            // or binding reads.
            get { return new List<string>() { "100G00", "100G01", "100G02", "100G03", "100G04", "100G05", "100G06", "100G07", "100G08"}; }
        }

        public IList<string> Thicknesses
        {
            // Thickness options are strings while Thickness is a double, so a binding has to
            // convert between them.
            get { return new List<string>() { "50.00", "100.00", "150.00", "200.00" }; }
        }

        public IList<string> EdgeDistances
        {
            get { return new List<string>() { "50", "100", "150", "200" }; }
        }

        /// <summary>The layer's place in the bedding, 1 on top (just under the foundation).</summary>
        public int DianCengOrder
        {
            get { return _levelNumber; }
            set { _levelNumber = value; }
        }

        /// <summary>The layer can be made: a material and a thickness above zero.</summary>
        public bool CanAdd
        {
            get
            {
                double edge;
                return !string.IsNullOrEmpty(_material) && _thickness > 0 && (string.IsNullOrEmpty(_edgeDistance) || double.TryParse(_edgeDistance, out edge));
            }
        }

        /// <summary>The edge distance in millimetres (0 when none is given).</summary>
        public double EdgeDistanceMm
        {
            get
            {
                double edge;
                return double.TryParse(_edgeDistance, out edge) ? edge : 0;
            }
        }

        /// <summary>
        /// A bedding layer of the given order, laid out, of the defaults (material 100G03, 100 mm
        /// thick, 100 mm beyond the foundation).
        /// </summary>
        /// <summary>The layer as its bedding component is named: order, material and thickness.</summary>
        public string Name
        {
            get { return "垫层" + DianCengOrder + " " + Material + " " + Thickness + "mm"; }
        }

        public DianCengLevelViewModel(int levelNumber)
        {
            _levelNumber = levelNumber;
            _isLayout = true;
            _material = "100G03";
            _thickness = 100.0;
            _edgeDistance = "100";
        }

        public DianCengLevelViewModel(IComponentGroupManager componentGroupManager, int levelNumber)
            : this(levelNumber)
        {
            _componentGroupManager = componentGroupManager;
        }
    }
}
