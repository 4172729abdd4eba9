using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// How a model instance is shown in the document: linked to the element showing it.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>
        /// The link of the instance to the element showing it (none before it is shown).
        /// </summary>
        public ModelLink ModelLink { get; set; }

        /// <summary>
        /// Whether the instance is shown by an element of its own in place of its built-in one.
        /// </summary>
        public bool ReplaceBuildInType { get; set; }

        /// <summary>
        /// The components the instance is made of: its children.
        /// </summary>
        public IList<ModelInstance> ComponentSets
        {
            get { return Children; }
        }
    }

    /// <summary>
    /// What a model instance's link is: shown by a model transform, or none.
    /// </summary>
    public enum ModelRelationType
    {
        None,
        Transformed
    }

    /// <summary>
    /// The states of a model instance's link: ready to show, shown.
    /// </summary>
    [Flags]
    public enum ModelStatus
    {
        None = 0,
        Ready = 1,
        Shown = 2
    }

    /// <summary>
    /// The link of a model instance (by id) to the element showing it: its relation, its state, the
    /// referenced element (as stored) and the room it is in; SaveProperties keeps the state reached.
    /// </summary>
    public class ModelLink
    {
        public ModelLink(Guid modelId)
        {
            ModelId = modelId;
        }

        public Guid ModelId { get; private set; }

        public ModelRelationType Relationship { get; set; }

        public ModelStatus Status { get; set; }

        public string RefElementId { get; set; }

        public string Room { get; set; }

        /// <summary>
        /// The state last saved.
        /// </summary>
        public ModelStatus SavedStatus { get; private set; }

        public void SaveProperties()
        {
            SavedStatus = Status;
        }
    }
}
