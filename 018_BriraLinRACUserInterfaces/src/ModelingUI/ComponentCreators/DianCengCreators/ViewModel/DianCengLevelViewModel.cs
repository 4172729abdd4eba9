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

        private void GetMaterialAndThickness()
        {
            // Level 0 or a missing manager skips the lookup, leaving material null and thickness
            // 0.
            if (_componentGroupManager == null || _levelNumber == 0)
                return;
            KeyValuePair<string, KeyValuePair<string, string>> materialAndThicknessExact = _componentGroupManager.GetMaterialAndThickness(typeof(Model.Components.HDGZJSJ).Name, _levelNumber);
            // Only an "Exact" match uses the stored values, and each empty part falls back on its
            // own, e.g. an empty thickness with a stored material gives that material and 100.0.
            if (materialAndThicknessExact.Key != null && materialAndThicknessExact.Key.ToString() == "Exact")
            {
                _material = string.IsNullOrEmpty(materialAndThicknessExact.Value.Key) ? "100G03" : materialAndThicknessExact.Value.Key;
                _thickness = string.IsNullOrEmpty(materialAndThicknessExact.Value.Value) ? 100.0 : Convert.ToDouble(materialAndThicknessExact.Value.Value);
            }
            else
            {
                _material = "100G03";
                _thickness = 100.0;
            }
        }
        
        /// <summary>
        /// The defaults are read once here; a later change to LevelNumber does not reload them.
        /// </summary>
        public DianCengLevelViewModel(IComponentGroupManager componentGroupManager, int levelNumber)
        {
            _componentGroupManager = componentGroupManager;
            _levelNumber = levelNumber;
            GetMaterialAndThickness();
        }
    }
}
