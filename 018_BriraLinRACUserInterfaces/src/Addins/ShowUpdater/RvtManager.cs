using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;

namespace RvtWrapper
{
    /// <summary>
    /// Shows model instances as Revit elements of a document, through the component shows of their
    /// types, and removes them.
    /// </summary>
    public static class RvtManager
    {
        private static readonly IDictionary<Document, IList<ElementId>> shown = new Dictionary<Document, IList<ElementId>>();

        /// <summary>
        /// Shows the instance: the ids of the elements its type's show draws for it.
        /// </summary>
        public static IList<ElementId> CreateModelInstance(Document document, ModelInstance model, bool replace)
        {
            var ids = new List<ElementId>();
            var element = Show(model);
            // A show that draws the instance gives an element of its own; one that shows the instance by
            // its model element gives that element, which stays when the shown ones are removed.
            if (element != null && (model.Instance == null || element.Id.IntegerValue != model.Instance.Id.IntegerValue))
            {
                ids.Add(new ElementId(element.Id.IntegerValue));
                IList<ElementId> documentIds;
                if (!shown.TryGetValue(document, out documentIds))
                {
                    documentIds = new List<ElementId>();
                    shown.Add(document, documentIds);
                }
                documentIds.Add(ids[0]);
            }
            return ids;
        }

        /// <summary>
        /// Shows the instance again.
        /// </summary>
        public static void UpdateModelInstance(Document document, ModelInstance model)
        {
            Show(model);
        }

        /// <summary>
        /// Deletes the elements drawn in the document to show instances.
        /// </summary>
        public static void RemoveModelInDocument(Document document)
        {
            IList<ElementId> documentIds;
            if (shown.TryGetValue(document, out documentIds))
            {
                document.Delete(documentIds.ToList());
                shown.Remove(document);
            }
        }

        private static BriraLin.RvtWrapper.Core.DB.IElement Show(ModelInstance model)
        {
            var show = MefContainer.Container.GetExportedValue<IComponentShowFactory>().GetProduct(model.ComponentType);
            return show == null ? null : show.Show(model);
        }
    }

    /// <summary>
    /// The model transform: the relation its transformed models are linked by.
    /// </summary>
    public class ModelTransform
    {
        private static readonly ModelTransform instance = new ModelTransform();

        public static ModelTransform Instance
        {
            get { return instance; }
        }

        public ModelRelationType ModelRelationType
        {
            get { return ModelRelationType.Transformed; }
        }
    }

    /// <summary>
    /// Element ids as stored: a null or empty one stands for none.
    /// </summary>
    public static class ElementIdConverter
    {
        public static bool IsDBNullValue(string storedId)
        {
            return string.IsNullOrEmpty(storedId);
        }
    }
}
