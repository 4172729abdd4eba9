/*
 * Base for Revit dynamic updaters that show component models in the current document. Subclasses
 * supply Execute and GetUpdaterId. They call ShowComponent to create or refresh the Revit instance
 * of each ModelInstance and to record the result in its ModelLink status flags. Nothing here
 * assigns Document, so a subclass must set it before calling ShowComponent or DeleteChildren,
 * because both hand it to RvtManager. Name and additional information default to the runtime type
 * name, and change priority is always Elements.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using RvtWrapper;

namespace BriraLin.RAC.UserInterfaces.Addins.ShowUpdater
{
    public abstract class BaseShowUpdater : IUpdater
    {
        /// <summary>
        /// Set once by a constructor and readable by subclasses.
        /// </summary>
        protected readonly AddInId AddInId;

        /// <summary>
        /// The show updaters belong to this add-in (ShowUpdaterIds.AddInId).
        /// </summary>
        protected BaseShowUpdater()
            : this(ShowUpdaterIds.AddInId)
        {
        }

        protected BaseShowUpdater(AddInId addInId)
        {
            AddInId = addInId;
        }

        protected Document Document;

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Elements;
        }

        public abstract void Execute(UpdaterData data);

        public virtual string GetUpdaterName()
        {
            return this.GetType().Name;
        }

        public virtual string GetAdditionalInformation()
        {
            return this.GetType().Name;
        }

        public abstract UpdaterId GetUpdaterId();


        /// <summary>
        /// Virtual, so a subclass can replace the removal; the default removes the models through
        /// RvtManager in the current Document.
        /// </summary>
        protected virtual void DeleteChildren()
        {
            RvtManager.RemoveModelInDocument(Document);
        }


        /// <summary>
        /// For each non-null model, ShowComponent makes sure the model has a ModelLink for its own
        /// Id. It then either creates a new Revit instance or updates the existing one, and adds
        /// the Shown flag. Status flags are combined with |=, so earlier flags are kept.
        /// </summary>
        protected void ShowComponent(IList<ModelInstance> models)
        {
            foreach (var oneModel in models)
            {
                if (oneModel == null)
                    continue;

                // A link that is missing or carries another model's id is replaced, so the status
                // written below is stored on this model's own link.
                if (oneModel.ModelLink == null || oneModel.ModelLink.ModelId != oneModel.Id)
                {
                    oneModel.ModelLink = new ModelLink(oneModel.Id);
                }

                if (oneModel.ModelLink.Relationship == ModelTransform.Instance.ModelRelationType)
                {
                    //只要重新更新过变换矩阵，就重置模型连接状态为 “就绪”
                    oneModel.ModelLink.Status |= ModelStatus.Ready;
                    oneModel.ModelLink.SaveProperties();
                }

                // Any exception from creating or updating one model is swallowed here, so the
                // remaining models in the list are still processed.
                try
                {
                    // A new instance is created when type replacement is requested or no
                    // referenced element is recorded yet. Shown is added only if creation returned
                    // at least one id.
                    if (oneModel.ReplaceBuildInType || ElementIdConverter.IsDBNullValue(oneModel.ModelLink.RefElementId))
                    {
                        var ids = RvtManager.CreateModelInstance(Document, oneModel, false);
                        if (ids.Count > 0)
                        {
                            oneModel.ModelLink.Status |= ModelStatus.Shown;
                            oneModel.ModelLink.SaveProperties();
                        }

                    }
                    else
                    {
                        if (!oneModel.ReplaceBuildInType)
                        {
                            RvtManager.UpdateModelInstance(Document, oneModel);
                            oneModel.ModelLink.Status |= ModelStatus.Shown;
                            oneModel.ModelLink.SaveProperties();

                            // For each child that is a ModelInstance, the parent's Room is taken
                            // from that child, so with several children the last one wins, and the
                            // child is marked Shown too.
                            foreach (var item in oneModel.ComponentSets)
                            {
                                if (item is ModelInstance)
                                {
                                    oneModel.ModelLink.Room = (item as ModelInstance).ModelLink.Room;
                                    (item as ModelInstance).ModelLink.Status |= ModelStatus.Shown;
                                    oneModel.ModelLink.SaveProperties();
                                    (item as ModelInstance).ModelLink.SaveProperties();
                                }
                            }
                        }
                    }
                }
                catch
                { }
            }

        }
    }
}
