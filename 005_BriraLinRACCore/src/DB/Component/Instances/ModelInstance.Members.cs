using System;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        private IdDispatcher m_idDispatcher;

        /// <summary>
        /// The component type of the instance's define; Null without a define.
        /// </summary>
        public ComponentType ComponentType
        {
            get { return ComponentDef == null ? ComponentType.Null : ComponentDef.TypeId; }
        }

        /// <summary>
        /// The instance Id.
        /// </summary>
        public Guid Guid
        {
            get { return Id; }
        }

        /// <summary>
        /// The instance Id (another spelling of Id).
        /// </summary>
        public Guid ID
        {
            get { return Id; }
        }

        public string Name { get; set; }

        /// <summary>
        /// The Revit element the instance stands for.
        /// </summary>
        public IElement Instance { get; set; }

        public IElement Element
        {
            get { return Instance; }
            set { Instance = value; }
        }

        /// <summary>
        /// The element as a wall, or null when it is none.
        /// </summary>
        public IWall IWall
        {
            get { return Instance as IWall; }
        }

        /// <summary>
        /// The document of the Revit element, or null.
        /// </summary>
        public IDocument Document
        {
            get { return Instance == null ? null : Instance.Document; }
        }

        /// <summary>
        /// The Revit unique id (the same value as RvtId).
        /// </summary>
        public string UniqueId
        {
            get { return RvtId; }
            set { RvtId = value; }
        }

        /// <summary>
        /// Hands out ids for the objects made for this instance; the shared dispatcher unless one
        /// is set.
        /// </summary>
        public IdDispatcher IdDispatcher
        {
            get { return m_idDispatcher ?? IdDispatcher.Default; }
            set { m_idDispatcher = value; }
        }
    }
}
