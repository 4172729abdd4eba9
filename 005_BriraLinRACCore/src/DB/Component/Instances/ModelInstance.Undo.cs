using System;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// What the undo records read of an instance, and the instance they make again.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>
        /// An instance made again with its id, of its define.
        /// </summary>
        public ModelInstance(RevitModelInstanceType revitType, Guid id, ModelDefine define, IComponentGroupManager systemInfo)
            : base(define)
        {
            Id = id;
        }

        /// <summary>
        /// The id of the instance's element (-1 without one).
        /// </summary>
        public int ElementId
        {
            get { return Instance == null ? -1 : Instance.Id.IntegerValue; }
        }

        /// <summary>
        /// Where the instance sits: its storey (by its define's layer), under no profession or speciality.
        /// </summary>
        public InstanceSpace ParentSpace
        {
            get { return new InstanceSpace(ComponentDef == null ? null : ComponentDef.LayerId.ToString()); }
        }
    }

    /// <summary>
    /// A place of instances, named, under its profession and speciality.
    /// </summary>
    public class InstanceSpace
    {
        public InstanceSpace(string name)
        {
            Name = name;
            ParentProfession = new InstanceSpacePart();
            ParentSpeciality = new InstanceSpacePart();
        }

        public string Name { get; private set; }

        public InstanceSpacePart ParentProfession { get; private set; }

        public InstanceSpacePart ParentSpeciality { get; private set; }
    }

    public class InstanceSpacePart
    {
        public string Name { get; set; }
    }
}
