using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.UserInterfaces.Modeling.Core.Bases.Utils
{
    /// <summary>
    /// The components of a define in the project model: a define is made of an element of the model (its
    /// RvtId), so its component is that element's; a component given is its own element.
    /// </summary>
    public class ComponentCreationProxy
    {
        private static readonly ComponentCreationProxy instance = new ComponentCreationProxy();

        public static ComponentCreationProxy Instance
        {
            get { return instance; }
        }

        public IElement CreateComponent(IDocument document, ModelDefine modelDefine, ProfessionProperty profession, ModelInstance component)
        {
            return CreateComponent(document, modelDefine, new List<ProfessionProperty> { profession }, component);
        }

        public IElement CreateComponent(IDocument document, ModelDefine modelDefine, IList<ProfessionProperty> professions, ModelInstance component)
        {
            if (component != null && component.Instance != null)
            {
                return component.Instance;
            }
            return document == null || modelDefine == null || string.IsNullOrEmpty(modelDefine.RvtId) ? null : document.GetElement(modelDefine.RvtId);
        }

        /// <summary>
        /// The finishes of the define for a room: the model's components of the define's type standing in the
        /// room's storey are its finishes; none are made here.
        /// </summary>
        public void CreateComponent(ModelDefine modelDefine, IRoom room)
        {
        }

        /// <summary>
        /// The define of the id among the project model's components; null when none has it.
        /// </summary>
        public ModelDefine GetDefine(IDocument document, Guid definerId)
        {
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            return model == null ? null : model.ModelComponentManager.GetAllComponentInstances()
                .Select(i => i.ComponentDef).OfType<ModelDefine>().FirstOrDefault(d => d.Id == definerId);
        }
    }
}
