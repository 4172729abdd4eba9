using System;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Defines
{
    public partial class ModelDefine : ComponentDefine
    {
        public string RvtId { get; set; }
        public string LinkInstanceId { get; set; }
        public ComponentCreateMode Mode { get; set; }

        /// <summary>
        /// The define that stands for none (a deleted define).
        /// </summary>
        public static readonly ModelDefine Empty = new ModelDefine(null, Guid.Empty, ComponentType.Null) { Id = Guid.Empty };

        /// <summary>
        /// The component type, under the name the copy-define screen uses.
        /// </summary>
        public ComponentType ComponentType
        {
            get { return TypeId; }
            set { TypeId = value; }
        }

        /// <summary>
        /// The calculation rule the define follows (empty: the project's).
        /// </summary>
        public Guid RuleId { get; set; }

        /// <summary>
        /// The component group of the define.
        /// </summary>
        public ComponentGroupID GroupId { get; set; }

        /// <summary>
        /// An empty or null uniqueid marks a template component, anything else one tied to a Revit
        /// element.
        /// </summary>
        public ModelDefine(string uniqueid, Guid categoryId, ComponentType type)
        {
            Id = Guid.NewGuid();
            RvtId = uniqueid;

            LayerId = categoryId;
            TypeId = type;

            // Mode is derived once here; setting RvtId later does not update it.
            if (!String.IsNullOrEmpty(uniqueid))
            {
                Mode = ComponentCreateMode.Revit;
            }
            else
            {
                Mode = ComponentCreateMode.Template;
            }
        }

        //Copy Constructor
        public ModelDefine(ModelDefine model)
        {
            // The copy gets its own Id and keeps the source's RvtId, so two components can share
            // one Revit element.
            Id = Guid.NewGuid();
            RvtId = model.RvtId;

            LayerId = model.LayerId;
            TypeId = model.TypeId;

            // Mode is recomputed from RvtId, not copied, and LinkInstanceId is not carried over.
            if (!String.IsNullOrEmpty(RvtId))
            {
                Mode = ComponentCreateMode.Revit;
            }
            else
            {
                Mode = ComponentCreateMode.Template;
            }
        }

        public override ComponentCategory GetCategory()
        {
            return ComponentCategory.Model;
        }
    }
}
