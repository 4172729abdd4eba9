using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>The document of a model as its analyses read it: its finished level and its instances by kind.</summary>
    public class RevitModelDocument
    {
        private readonly IRevitModel _model;

        public RevitModelDocument(IRevitModel model)
        {
            _model = model;
        }

        /// <summary>The level of the finished floor: the document's level at elevation 0, else its lowest (null without levels).</summary>
        public ILevel Level_Finished
        {
            get
            {
                var levels = _model.ModelDoc == null ? new List<ILevel>() : _model.ModelDoc.GetAllElements().OfType<ILevel>().OrderBy(l => l.Elevation).ToList();
                return levels.FirstOrDefault(l => System.Math.Abs(l.Elevation) < 1e-9) ?? levels.FirstOrDefault();
            }
        }

        /// <summary>The model's instances, a group for each kind.</summary>
        public IList<Instances> Instances
        {
            get
            {
                var manager = _model.ModelComponentManager;
                var all = manager == null ? new List<ModelInstance>() : manager.GetAllComponentInstances() ?? new List<ModelInstance>();
                return all.GroupBy(i => i.ComponentType).Select(g => new Instances(this, g.Key, g.ToList())).ToList();
            }
        }

        /// <summary>The instances of the group whose elements are family instances.</summary>
        public IList<ModelInstance> GetFamilySymbolElements(Instances group, FamilySymbolTypeAllFlag flag)
        {
            return group.Members.Where(i => i.Instance is IFamilyInstance).ToList();
        }
    }

    /// <summary>The instances of a model of one kind.</summary>
    public class Instances
    {
        public Instances(RevitModelDocument model, ComponentType type, IList<ModelInstance> members)
        {
            Model = model;
            Type = type;
            Members = members;
        }

        public RevitModelDocument Model { get; private set; }

        public ComponentType Type { get; private set; }

        public IList<ModelInstance> Members { get; private set; }
    }

    /// <summary>Which of a group's instances are taken: those that are family instances.</summary>
    public enum FamilySymbolTypeAllFlag
    {
        IncludeFamilyInstance
    }
}
